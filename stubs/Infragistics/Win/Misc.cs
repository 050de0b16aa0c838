// Stand-in for Infragistics.Win.Misc: UltraLabel, UltraButton and UltraDropDownButton, painted with their Appearance
// on plain System.Windows.Forms controls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Painting shared by the stand-in controls of this assembly.</summary>
	internal static class AppearancePainter
	{
		/// <summary>Draws an image and text into r, aligned as the appearance says; returns nothing.</summary>
		public static void DrawContent(Graphics g, Rectangle r, Appearance app, string text, Font font, Color fore, bool enabled,
			HAlign defaultH, VAlign defaultV, Image image, Size imageSize, bool wrap)
		{
			HAlign h = app != null && app.TextHAlign != HAlign.Default ? app.TextHAlign : defaultH;
			VAlign v = app != null && app.TextVAlign != VAlign.Default ? app.TextVAlign : defaultV;
			if (image != null)
			{
				Size s = imageSize.Width > 0 && imageSize.Height > 0 ? imageSize : image.Size;
				int y = v == VAlign.Top ? r.Y : v == VAlign.Bottom ? r.Bottom - s.Height : r.Y + (r.Height - s.Height) / 2;
				int x = string.IsNullOrEmpty(text)
					? (h == HAlign.Right ? r.Right - s.Width : h == HAlign.Left ? r.X : r.X + (r.Width - s.Width) / 2)
					: r.X;
				Rectangle ir = new Rectangle(x, y, s.Width, s.Height);
				if (enabled)
					g.DrawImage(image, ir);
				else
					ControlPaint.DrawImageDisabled(g, image, x, y, Color.Empty);
				if (!string.IsNullOrEmpty(text))
				{
					r.X += s.Width + 2;
					r.Width -= s.Width + 2;
				}
			}
			if (string.IsNullOrEmpty(text) || r.Width <= 0 || r.Height <= 0)
				return;
			TextFormatFlags flags = (app ?? new Appearance()).GetTextFormatFlags(defaultH, defaultV);
			flags |= wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
			Color c = app != null && !app.ForeColor.IsEmpty ? app.ForeColor : fore;
			if (!enabled)
				c = SystemColors.GrayText;
			TextRenderer.DrawText(g, text, font, r, c, flags);
		}
	}
}

namespace Infragistics.Win.Misc
{
	public enum SplitButtonDisplayStyle { DropdownButtonOnRight, DropDownButtonOnly, DropDownOnly }

	/// <summary>A label that paints its Appearance (colours, gradient, image, alignment) and wraps its text.</summary>
	public class UltraLabel : Control, ISupportInitialize
	{
		private Appearance appearance;

		public UltraLabel()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
				| ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.Selectable, false);
			TabStop = false;
		}

		public Appearance Appearance
		{
			get { if (appearance == null) Appearance = new Appearance(); return appearance; }
			set
			{
				if (appearance == value)
					return;
				if (appearance != null) appearance.Changed -= AppearanceChanged;
				appearance = value;
				if (appearance != null) appearance.Changed += AppearanceChanged;
				AppearanceChanged(this, EventArgs.Empty);
			}
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			if (appearance != null && !appearance.FontData.IsDefault)
				Font = appearance.FontData.GetFont(Font);
			AdjustSize();
			Invalidate();
		}

		public override bool AutoSize
		{
			get { return base.AutoSize; }
			set { base.AutoSize = value; AdjustSize(); }
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			Size s = TextRenderer.MeasureText(string.IsNullOrEmpty(Text) ? " " : Text, Font);
			Image img = appearance != null ? appearance.GetImage() : null;
			if (img != null)
				s = new Size(s.Width + img.Width + 2, Math.Max(s.Height, img.Height));
			return new Size(s.Width + Padding.Horizontal + 2, s.Height + Padding.Vertical + 2);
		}

		private void AdjustSize()
		{
			if (AutoSize && Dock == DockStyle.None)
				Size = GetPreferredSize(Size.Empty);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			AdjustSize();
			Invalidate();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			AdjustSize();
			Invalidate();
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			base.OnPaintBackground(e);
			if (appearance != null && !appearance.BackColor.IsEmpty)
				appearance.DrawBackground(e.Graphics, ClientRectangle, Color.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Rectangle r = ClientRectangle;
			if (appearance != null)
				appearance.DrawBorder(e.Graphics, r);
			r = new Rectangle(r.X + Padding.Left + 1, r.Y + Padding.Top + 1, r.Width - Padding.Horizontal - 2, r.Height - Padding.Vertical - 2);
			AppearancePainter.DrawContent(e.Graphics, r, appearance, Text, Font, ForeColor, Enabled, HAlign.Left, VAlign.Top,
				appearance != null ? appearance.GetImage() : null, Size.Empty, !AutoSize);
			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A push button painted with its Appearance; usable as a form's AcceptButton or CancelButton.</summary>
	public class UltraButton : Button, ISupportInitialize
	{
		private Appearance appearance;
		private Appearance pressedAppearance;
		private bool pressed;
		private bool hot;
		private bool acceptsFocus = true;
		private UIElementButtonStyle buttonStyle;

		public UltraButton()
		{
			// This stub derives from the Windows Forms Button. The public UltraButton is an
			// Infragistics control that is not a Button, and it implements IButtonControl itself.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
		}

		public Appearance Appearance
		{
			get { if (appearance == null) Appearance = new Appearance(); return appearance; }
			set
			{
				if (appearance == value)
					return;
				if (appearance != null) appearance.Changed -= AppearanceChanged;
				appearance = value;
				if (appearance != null) appearance.Changed += AppearanceChanged;
				AppearanceChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>The appearance used while the button is held down (over Appearance).</summary>
		public Appearance PressedAppearance
		{
			get { if (pressedAppearance == null) pressedAppearance = new Appearance(); return pressedAppearance; }
			set { pressedAppearance = value; Invalidate(); }
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			if (appearance != null && !appearance.FontData.IsDefault)
				Font = appearance.FontData.GetFont(Font);
			Invalidate();
		}

		public UIElementButtonStyle ButtonStyle { get { return buttonStyle; } set { buttonStyle = value; Invalidate(); } }
		public Size ImageSize { get; set; }
		public bool ShowFocusRect { get; set; } = true;
		public bool ShowOutline { get; set; } = true;
		/// <summary>
		/// SupportThemes is stored but never read in this stub. In the public UltraButton, true
		/// lets the button paint with the operating system's theme.
		/// </summary>
		public bool SupportThemes { get; set; } = true;
		/// <summary>The colour of the image that is drawn transparent (Color.Empty: none).</summary>
		public Color ImageTransparentColor { get; set; } = Color.Empty;

		/// <summary>False: the button takes no focus when clicked or tabbed to.</summary>
		public bool AcceptsFocus
		{
			get { return acceptsFocus; }
			set { acceptsFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left) { pressed = true; Invalidate(); }
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			pressed = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			hot = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			hot = false;
			pressed = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			Invalidate();
		}

		/// <summary>The appearance to paint with now: PressedAppearance's set values over Appearance while pressed.</summary>
		internal Appearance CurrentAppearance
		{
			get
			{
				if (!pressed || pressedAppearance == null)
					return appearance;
				Appearance a = new Appearance();
				Appearance b = appearance ?? a;
				Appearance p = pressedAppearance;
				a.BackColor = p.BackColor.IsEmpty ? b.BackColor : p.BackColor;
				a.BackColor2 = p.BackColor2.IsEmpty ? b.BackColor2 : p.BackColor2;
				a.BackGradientStyle = p.BackGradientStyle == GradientStyle.Default ? b.BackGradientStyle : p.BackGradientStyle;
				a.ForeColor = p.ForeColor.IsEmpty ? b.ForeColor : p.ForeColor;
				a.BorderColor = p.BorderColor.IsEmpty ? b.BorderColor : p.BorderColor;
				a.TextHAlign = p.TextHAlign == HAlign.Default ? b.TextHAlign : p.TextHAlign;
				a.TextVAlign = p.TextVAlign == VAlign.Default ? b.TextVAlign : p.TextVAlign;
				a.Image = p.Image ?? b.Image;
				return a;
			}
		}

		private Image transparentSource;
		private Image transparentImage;

		internal Image CurrentImage(Appearance a)
		{
			Image img = a != null ? a.GetImage() : null;
			if (img == null || ImageTransparentColor.IsEmpty)
				return img;
			if (img != transparentSource)
			{
				Bitmap bmp = new Bitmap(img);
				bmp.MakeTransparent(ImageTransparentColor);
				transparentSource = img;
				transparentImage = bmp;
			}
			return transparentImage;
		}

		/// <summary>Paints background and border for the button style; returns the content rectangle.</summary>
		internal Rectangle PaintFrame(Graphics g, Appearance a)
		{
			Rectangle r = ClientRectangle;
			Color back = BackColor;
			if (pressed) back = ControlPaint.Dark(back, 0.05f);
			else if (hot && Enabled) back = ControlPaint.Light(back, 0.5f);
			using (Brush b = new SolidBrush(back))
				g.FillRectangle(b, r);
			if (a != null)
			{
				a.DrawBackground(g, r, Color.Empty);
				if (pressed && (a.BackColor2 != Color.Empty))
					using (Brush b = new SolidBrush(Color.FromArgb(40, Color.Black)))
						g.FillRectangle(b, r);
			}
			bool borderless = buttonStyle == UIElementButtonStyle.FlatBorderless && !hot && !pressed;
			if (a != null && !a.BorderColor.IsEmpty)
				a.DrawBorder(g, r);
			else if (!borderless)
			{
				if (buttonStyle == UIElementButtonStyle.Default || buttonStyle == UIElementButtonStyle.WindowsXPCommandButton)
					ControlPaint.DrawBorder3D(g, r, pressed ? Border3DStyle.Sunken : Border3DStyle.Raised);
				else if (buttonStyle == UIElementButtonStyle.FlatBottom)
					g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom - 1, r.Right - 1, r.Bottom - 1);
				else
					ControlPaint.DrawBorder(g, r, SystemColors.ControlDark, ButtonBorderStyle.Solid);
			}
			if (ShowOutline && IsDefault && Enabled && !borderless)
				ControlPaint.DrawBorder(g, r, SystemColors.WindowFrame, ButtonBorderStyle.Solid);
			r.Inflate(-3, -3);
			if (pressed) r.Offset(1, 1);
			return r;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Appearance a = CurrentAppearance;
			Rectangle r = PaintFrame(e.Graphics, a);
			AppearancePainter.DrawContent(e.Graphics, r, a, Text, Font, ForeColor, Enabled, HAlign.Center, VAlign.Middle,
				CurrentImage(a), ImageSize, true);
			if (ShowFocusRect && Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
			// ButtonBase.OnPaint is not called: it would draw the system look over this one.
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}

	/// <summary>A button that opens its PopupItemProvider's popup menu PopupItemKey (the whole button, or its arrow part).</summary>
	public class UltraDropDownButton : UltraButton
	{
		private const int ArrowWidth = 14;
		private SplitButtonDisplayStyle style;

		public UltraDropDownButton()
		{
			ShowOutline = false;
		}

		public SplitButtonDisplayStyle Style { get { return style; } set { style = value; Invalidate(); } }
		public string PopupItemKey { get; set; }
		public IPopupItemProvider PopupItemProvider { get; set; }
		public DefaultableBoolean RightAlignPopup { get; set; }

		private bool mouseInArrow;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			mouseInArrow = style != SplitButtonDisplayStyle.DropdownButtonOnRight || e.X >= Width - ArrowWidth;
			base.OnMouseDown(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			mouseInArrow = false;
			if (e.KeyCode == Keys.Down || e.KeyCode == Keys.F4)
			{
				ShowPopup();
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}

		/// <summary>A click opens the popup, unless it is on the main part of a split button (or from the keyboard on one).</summary>
		protected override void OnClick(EventArgs e)
		{
			bool drop = style != SplitButtonDisplayStyle.DropdownButtonOnRight || mouseInArrow;
			mouseInArrow = false;
			if (drop && ShowPopup())
				return;
			base.OnClick(e);
		}

		/// <summary>Shows popup PopupItemKey of the PopupItemProvider under the button's lower left corner.</summary>
		private bool ShowPopup()
		{
			if (PopupItemProvider == null || string.IsNullOrEmpty(PopupItemKey))
				return false;
			return PopupItemProvider.ShowPopup(PopupItemKey, this, PointToScreen(new Point(0, Height)));
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Appearance a = CurrentAppearance;
			Rectangle r = PaintFrame(e.Graphics, a);
			Rectangle text = new Rectangle(r.X, r.Y, Math.Max(0, r.Width - ArrowWidth), r.Height);
			AppearancePainter.DrawContent(e.Graphics, text, a, Text, Font, ForeColor, Enabled, HAlign.Center, VAlign.Middle,
				CurrentImage(a), ImageSize, false);
			Color c = a != null && !a.ForeColor.IsEmpty ? a.ForeColor : ForeColor;
			int cx = r.Right - ArrowWidth / 2, cy = r.Y + r.Height / 2;
			using (Brush b = new SolidBrush(Enabled ? c : SystemColors.GrayText))
				e.Graphics.FillPolygon(b, new[] { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) });
			if (style == SplitButtonDisplayStyle.DropdownButtonOnRight)
				using (Pen p = new Pen(Color.FromArgb(128, c)))
					e.Graphics.DrawLine(p, r.Right - ArrowWidth, r.Y + 1, r.Right - ArrowWidth, r.Bottom - 2);
			if (ShowFocusRect && Focused && ShowFocusCues)
				ControlPaint.DrawFocusRectangle(e.Graphics, Rectangle.Inflate(ClientRectangle, -3, -3));
		}
	}
}
