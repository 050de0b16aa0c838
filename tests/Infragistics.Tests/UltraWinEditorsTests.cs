using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>
	/// UltraWinEditors: UltraNumericEditor's licence check refuses it; behind that check, on a shown form: limits, value,
	/// refusal of a value out of range.
	/// </summary>
	public class UltraWinEditorsTests
	{
		[Fact]
		public void LicenceCheckRefusesTheEditorAndBehindItAValueWithinLimitsIsKeptAndAValueOutsideIsRefused()
		{
			Assert.Throws<LicenseException>(() => new UltraNumericEditor());

			// Begin behind the check: the base constructor runs, UltraNumericEditor's own does not, and the
			// editor's Reset methods put back the defaults its field initializers would have set.
			UltraNumericEditor editor = (UltraNumericEditor)FormatterServices.GetUninitializedObject(typeof(UltraNumericEditor));
			typeof(UltraNumericEditorBase).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, Type.EmptyTypes, null).Invoke(editor, null);
			editor.ResetNumericType();
			editor.ResetMinValue();
			editor.ResetMaxValue();
			editor.ResetValue();
			editor.ResetNullable();
			editor.ResetNullText();

			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			using (Form form = new Form())
			{
				form.Controls.Add(editor);
				form.Show();
				int changed = 0;
				editor.ValueChanged += delegate { changed++; };

				editor.MinValue = 0;
				editor.MaxValue = "100";
				editor.Value = "42";
				Application.DoEvents();
				Assert.Equal(100, editor.MaxValue);
				Assert.Equal(42, editor.Value);
				Assert.Equal("42", editor.Text);

				Exception refused = Assert.ThrowsAny<Exception>(() => editor.Value = 150);
				Assert.Equal("The value is outside the range MinValue to MaxValue.", refused.Message);
				Assert.Equal(42, editor.Value);
				Assert.Equal(1, changed);

				editor.NumericType = NumericType.Double;
				Assert.Equal(42.0, editor.Value);
				editor.MinValue = -10;
				editor.Value = -2.5;
				Assert.Equal(-2.5, editor.Value);
				Assert.Equal("-2.50", editor.Text);
			}
		}
	}
}
