using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>005: UltraNumericEditor on a shown form: limits, value, refusal of a value out of range.</summary>
	public class UltraWinEditorsTests
	{
		[Fact]
		public void ValueWithinLimitsIsKeptAndShownAndAValueOutsideIsRefused()
		{
			Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			using (Form form = new Form())
			{
				UltraNumericEditor editor = new UltraNumericEditor();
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
