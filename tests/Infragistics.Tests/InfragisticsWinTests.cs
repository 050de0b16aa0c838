using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>InfragisticsWin: the masked-edit engine through ParsedMask, CustomColor, UltraComponentBase's PropertyChanged.</summary>
	public class InfragisticsWinTests
	{
		public InfragisticsWinTests()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
		}

		[Fact]
		public void NumberMaskGroupsDigitsAndFillsTheFraction()
		{
			ParsedMask mask = new ParsedMask("-nnn,nnn.nn");
			int matched;
			Assert.Equal("1,234.5", mask.ApplyMask("1234.5", MaskMode.IncludeLiterals, '_', ' ', out matched));
			Assert.Equal(5, matched);
			Assert.Equal("___1,234.5_", mask.ApplyMask("1234.5", MaskMode.IncludeBoth, '_', ' '));
			Assert.Equal("-12.25", mask.ApplyMask("-12.25", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("123425", mask.ApplyMask("1,234.25", MaskMode.Raw, '_', ' '));
		}

		[Fact]
		public void DateMaskPadsPartsAndRefusesAMonthOutOfRange()
		{
			ParsedMask mask = new ParsedMask("mm/dd/yyyy");
			Assert.Equal("01/05/2024", mask.ApplyMask("1/5/2024", MaskMode.IncludeLiterals, '_', ' '));
			Assert.Equal("__/05/2024", mask.ApplyMask("13/5/2024", MaskMode.IncludeBoth, '_', ' '));
			Assert.Equal("12:05 PM", new ParsedMask("hh:mm tt").ApplyMask("12:5 PM", MaskMode.IncludeLiterals, '_', ' '));
		}

		[Fact]
		public void CustomColorKeepsItsIndexAndResetsToWhite()
		{
			CustomColor byIndex = new CustomColor(7);
			Assert.Equal(Color.FromArgb(0xffffff), byIndex.Color);
			CustomColor red = new CustomColor(Color.Red, 3);
			Assert.True(red.ColorShouldSerialize);
			red.Reset();
			Assert.False(red.ColorShouldSerialize);
			Assert.Equal(3, red.Index);
		}

		private class Manager : UltraComponentControlManagerBase
		{
			public int Invalidated;
			protected override void InvalidateControls() { Invalidated++; }
			protected override void DirtyChildElements() { }
			protected override void ChangeControlsVisibleState() { }
			protected override void ChangeControlsEnabledState() { }
		}

		[Fact]
		public void ComponentRaisesPropertyChangedOncePerChange()
		{
			Manager m = new Manager();
			var ids = new System.Collections.Generic.List<Enum>();
			m.PropertyChanged += (s, e) => ids.Add(e.ChangeInfo.PropId);
			m.AlphaBlendMode = AlphaBlendMode.Disabled;
			m.AlphaBlendMode = AlphaBlendMode.Disabled;
			m.SupportThemes = false;
			Assert.Equal(new Enum[] { UltraControlPropIds.AlphaBlendMode, UltraControlPropIds.SupportThemes }, ids);
			Assert.Equal(2, m.Invalidated);
		}
	}
}
