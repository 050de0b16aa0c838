// Stand-in for the Infragistics.Win core: Appearance, FontData, ValueListItem, Office2003Colors, the shared enums
// and IPopupItemProvider, written from the program's callers on plain System.Windows.Forms / System.Drawing.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum DefaultableBoolean { Default, True, False }

	public enum DropDownStyle { Default, DropDown, DropDownList }

	public enum GradientStyle { Default, None, Vertical, Horizontal, GlassTop }

	public enum HAlign { Default, Left, Center, Right }

	public enum VAlign { Default, Top, Middle, Bottom }

	public enum UIElementButtonStyle { Default, Flat, FlatBorderless, FlatBottom, Office2003ToolbarButton, WindowsXPCaptionButton, WindowsXPCommandButton }

	public enum UIElementBorderStyle { Default, None, Solid }

	public enum Alpha { Default, Opaque, Transparent }

	public enum ValueListSortStyle { None, Ascending, Descending }

	/// <summary>Something that can show a popup menu by key, e.g. a toolbars manager for an UltraDropDownButton.</summary>
	public interface IPopupItemProvider
	{
		/// <summary>Shows the popup whose key is popupItemKey at screenLocation; false when there is none.</summary>
		bool ShowPopup(string popupItemKey, Control owner, Point screenLocation);
	}

	/// <summary>Font settings of an Appearance; unset parts (Default, null, 0) keep the control's font.</summary>
	[Serializable]
	public class FontData
	{
		private DefaultableBoolean bold;
		private DefaultableBoolean italic;
		private string name;
		private float sizeInPoints;

		[NonSerialized]
		private EventHandler changed;

		internal event EventHandler Changed { add { changed += value; } remove { changed -= value; } }

		public DefaultableBoolean Bold { get { return bold; } set { bold = value; OnChanged(); } }
		public DefaultableBoolean Italic { get { return italic; } set { italic = value; OnChanged(); } }
		public string Name { get { return name; } set { name = value; OnChanged(); } }
		public float SizeInPoints { get { return sizeInPoints; } set { sizeInPoints = value; OnChanged(); } }

		private void OnChanged()
		{
			if (changed != null)
				changed(this, EventArgs.Empty);
		}

		internal bool IsDefault
		{
			get { return bold == DefaultableBoolean.Default && italic == DefaultableBoolean.Default && string.IsNullOrEmpty(name) && sizeInPoints <= 0; }
		}

		/// <summary>The font these settings give on top of baseFont (baseFont itself when nothing is set).</summary>
		public Font GetFont(Font baseFont)
		{
			if (IsDefault || baseFont == null)
				return baseFont;
			FontStyle style = baseFont.Style;
			if (bold != DefaultableBoolean.Default)
				style = bold == DefaultableBoolean.True ? style | FontStyle.Bold : style & ~FontStyle.Bold;
			if (italic != DefaultableBoolean.Default)
				style = italic == DefaultableBoolean.True ? style | FontStyle.Italic : style & ~FontStyle.Italic;
			string family = string.IsNullOrEmpty(name) ? baseFont.FontFamily.Name : name;
			float size = sizeInPoints > 0 ? sizeInPoints : baseFont.SizeInPoints;
			try
			{
				return new Font(family, size, style, GraphicsUnit.Point);
			}
			catch (ArgumentException)
			{
				return new Font(baseFont.FontFamily, size, style, GraphicsUnit.Point);
			}
		}
	}

	/// <summary>Colours, gradient, alignment, font and image of an element. Unset colours are Color.Empty.</summary>
	public class Appearance
	{
		private Color backColor = Color.Empty;
		private Color backColor2 = Color.Empty;
		private Color foreColor = Color.Empty;
		private Color borderColor = Color.Empty;
		private GradientStyle backGradientStyle;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private object image;
		private Alpha themedElementAlpha;
		private readonly FontData fontData = new FontData();

		/// <summary>Raised when any setting (font settings included) changes.</summary>
		public event EventHandler Changed;

		public Appearance()
		{
			fontData.Changed += delegate { OnChanged(); };
		}

		public Color BackColor { get { return backColor; } set { backColor = value; OnChanged(); } }
		public Color BackColor2 { get { return backColor2; } set { backColor2 = value; OnChanged(); } }
		public GradientStyle BackGradientStyle { get { return backGradientStyle; } set { backGradientStyle = value; OnChanged(); } }
		public Color ForeColor { get { return foreColor; } set { foreColor = value; OnChanged(); } }
		public Color BorderColor { get { return borderColor; } set { borderColor = value; OnChanged(); } }
		public HAlign TextHAlign { get { return textHAlign; } set { textHAlign = value; OnChanged(); } }
		public VAlign TextVAlign { get { return textVAlign; } set { textVAlign = value; OnChanged(); } }
		/// <summary>An Image (or anything else, which is not drawn).</summary>
		public object Image { get { return image; } set { image = value; OnChanged(); } }
		public Alpha ThemedElementAlpha { get { return themedElementAlpha; } set { themedElementAlpha = value; OnChanged(); } }
		public FontData FontData { get { return fontData; } }

		private void OnChanged()
		{
			EventHandler h = Changed;
			if (h != null)
				h(this, EventArgs.Empty);
		}

		/// <summary>Gives control c the colours and font that are set here (unset ones are left as they are).</summary>
		public void ApplyTo(Control c)
		{
			if (c == null)
				return;
			if (!backColor.IsEmpty)
			{
				try { c.BackColor = backColor; }
				catch (ArgumentException) { } // a transparent colour on a control that can't show one
			}
			if (!foreColor.IsEmpty)
				c.ForeColor = foreColor;
			if (!fontData.IsDefault)
			{
				c.Font = fontData.GetFont(c.Font);
			}
		}

		/// <summary>The image to draw, or null.</summary>
		public Image GetImage()
		{
			return image as Image;
		}

		/// <summary>Fills r with the back colour (and gradient to BackColor2); fallback is used when no back colour is set.</summary>
		public void DrawBackground(Graphics g, Rectangle r, Color fallback)
		{
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Color c1 = backColor.IsEmpty ? fallback : backColor;
			if (c1.IsEmpty || c1.A == 0)
				return;
			if (backColor2.IsEmpty || backGradientStyle == GradientStyle.None || backGradientStyle == GradientStyle.Default)
			{
				using (Brush b = new SolidBrush(c1))
					g.FillRectangle(b, r);
				return;
			}
			if (backGradientStyle == GradientStyle.GlassTop)
			{
				// Glass: the upper half lighter, the lower half from BackColor to BackColor2.
				using (Brush b = new LinearGradientBrush(r, c1, backColor2, LinearGradientMode.Vertical))
					g.FillRectangle(b, r);
				Rectangle top = new Rectangle(r.X, r.Y, r.Width, Math.Max(1, r.Height / 2));
				using (Brush b = new SolidBrush(Color.FromArgb(80, Color.White)))
					g.FillRectangle(b, top);
				return;
			}
			LinearGradientMode mode = backGradientStyle == GradientStyle.Horizontal ? LinearGradientMode.Horizontal : LinearGradientMode.Vertical;
			using (Brush b = new LinearGradientBrush(r, c1, backColor2, mode))
				g.FillRectangle(b, r);
		}

		/// <summary>Draws a one-pixel border inside r in BorderColor, when one is set.</summary>
		public void DrawBorder(Graphics g, Rectangle r)
		{
			if (borderColor.IsEmpty || r.Width <= 0 || r.Height <= 0)
				return;
			using (Pen p = new Pen(borderColor))
				g.DrawRectangle(p, r.X, r.Y, r.Width - 1, r.Height - 1);
		}

		/// <summary>TextRenderer flags for TextHAlign / TextVAlign (the defaults when unset).</summary>
		public TextFormatFlags GetTextFormatFlags(HAlign defaultH, VAlign defaultV)
		{
			HAlign h = textHAlign == HAlign.Default ? defaultH : textHAlign;
			VAlign v = textVAlign == VAlign.Default ? defaultV : textVAlign;
			TextFormatFlags f = TextFormatFlags.EndEllipsis;
			if (h == HAlign.Center) f |= TextFormatFlags.HorizontalCenter;
			else if (h == HAlign.Right) f |= TextFormatFlags.Right;
			else f |= TextFormatFlags.Left;
			if (v == VAlign.Middle) f |= TextFormatFlags.VerticalCenter;
			else if (v == VAlign.Bottom) f |= TextFormatFlags.Bottom;
			else f |= TextFormatFlags.Top;
			return f;
		}
	}

	/// <summary>An entry of a value list (combo editor items): a data value shown as DisplayText.</summary>
	public class ValueListItem
	{
		private object dataValue;
		private string displayText;

		internal event EventHandler Changed;

		public ValueListItem() { }
		public ValueListItem(object dataValue) { this.dataValue = dataValue; }
		public ValueListItem(object dataValue, string displayText) { this.dataValue = dataValue; this.displayText = displayText; }

		public object DataValue { get { return dataValue; } set { dataValue = value; OnChanged(); } }
		/// <summary>The text shown; the data value's text when none is set.</summary>
		public string DisplayText
		{
			get { return displayText ?? (dataValue == null ? string.Empty : dataValue.ToString()); }
			set { displayText = value; OnChanged(); }
		}
		public object Tag { get; set; }

		private void OnChanged()
		{
			if (Changed != null)
				Changed(this, EventArgs.Empty);
		}

		public override string ToString()
		{
			return DisplayText;
		}
	}

	/// <summary>Colours of the Office 2003 (blue) scheme.</summary>
	public static class Office2003Colors
	{
		public static Color OutlookNavPaneCurrentGroupHeaderGradientLight { get { return Color.FromArgb(89, 135, 214); } }
		public static Color OutlookNavPaneCurrentGroupHeaderGradientDark { get { return Color.FromArgb(4, 57, 148); } }
		public static Color OutlookNavPaneCurrentGroupHeaderForecolor { get { return Color.White; } }
		public static Color DockAreaGradientDark { get { return Color.FromArgb(158, 190, 245); } }
	}
}
