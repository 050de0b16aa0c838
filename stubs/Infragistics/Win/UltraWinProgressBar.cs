// Stand-in for Infragistics.Win.UltraWinProgressBar (UltraProgressBar), a progress bar drawn with GDI+ on a plain Control.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ProgressBarStyle { Default, Continuous, Segmented }

	/// <summary>A bar filled from Minimum to Value; Text shows "[Formatted]" as the percentage.</summary>
	public class UltraProgressBar : Control, ISupportInitialize
	{
		private int minimum;
		private int maximum = 100;
		private int value;
		private UIElementBorderStyle borderStyle;
		private ProgressBarStyle style;

		public UltraProgressBar()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			base.Text = "[Formatted]";
		}

		public int Minimum { get { return minimum; } set { minimum = value; if (maximum < minimum) maximum = minimum; Value = this.value; } }
		public int Maximum { get { return maximum; } set { maximum = value; if (minimum > maximum) minimum = maximum; Value = this.value; } }

		public int Value
		{
			get { return value; }
			set
			{
				int v = Math.Max(minimum, Math.Min(maximum, value));
				if (v == this.value)
					return;
				this.value = v;
				Invalidate();
			}
		}

		public UIElementBorderStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public ProgressBarStyle Style { get { return style; } set { style = value; Invalidate(); } }
		/// <summary>
		/// Stored only, since this stub always paints its own bar. In Infragistics, true draws the
		/// bar with the system theme.
		/// </summary>
		public bool SupportThemes { get; set; }

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			Invalidate();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DrawBar(e.Graphics, ClientRectangle, value, minimum, maximum, Text, Font, ForeColor, BackColor, borderStyle, style, null);
		}

		/// <summary>The text shown for a value: "[Formatted]" in text becomes the percentage.</summary>
		internal static string FormatText(string text, int value, int minimum, int maximum)
		{
			int percent = maximum > minimum ? (int)Math.Round(100.0 * (value - minimum) / (maximum - minimum)) : 0;
			return (text ?? string.Empty).Replace("[Formatted]", percent + "%").Replace("[Value]", value.ToString()).Replace("[Percent]", percent.ToString());
		}

		/// <summary>Draws a bar for value into bounds with this bar's settings (used by the grid to draw cells).</summary>
		public void DrawBar(Graphics g, Rectangle bounds, int value)
		{
			DrawBar(g, bounds, Math.Max(minimum, Math.Min(maximum, value)), minimum, maximum, Text, Font, ForeColor, BackColor, borderStyle, style, null);
		}

		internal static void DrawBar(Graphics g, Rectangle r, int value, int min, int max, string text, Font font, Color fore, Color back,
			UIElementBorderStyle border, ProgressBarStyle style, Appearance fill)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			using (Brush b = new SolidBrush(back))
				g.FillRectangle(b, r);
			Rectangle inner = r;
			if (border != UIElementBorderStyle.None)
				inner.Inflate(-1, -1);
			int width = max > min ? (int)((long)inner.Width * (value - min) / (max - min)) : 0;
			Rectangle done = new Rectangle(inner.X, inner.Y, width, inner.Height);
			if (fill != null && !fill.BackColor.IsEmpty)
				fill.DrawBackground(g, done, SystemColors.Highlight);
			else
				using (Brush b = new SolidBrush(SystemColors.Highlight))
					g.FillRectangle(b, done);
			if (style == ProgressBarStyle.Segmented && inner.Height > 2)
			{
				int step = Math.Max(4, inner.Height * 2 / 3 + 2);
				using (Pen p = new Pen(back))
					for (int x = inner.X + step; x < done.Right; x += step)
						g.DrawLine(p, x, inner.Y, x, inner.Bottom - 1);
			}
			if (border != UIElementBorderStyle.None)
				ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			string s = FormatText(text, value, min, max);
			if (s.Length > 0)
			{
				Color textColor = fill != null && !fill.ForeColor.IsEmpty ? fill.ForeColor : fore;
				TextRenderer.DrawText(g, s, font, r, textColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
