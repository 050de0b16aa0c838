// Stand-in for Infragistics.Win.UltraWinStatusBar: UltraStatusBar with keyed panels (text or progress bar), drawn on a
// plain Control docked at the bottom.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
	public enum PanelStyle { Default, Text, ProgressBar }

	/// <summary>Space kept free inside the status bar's edges.</summary>
	public class UIElementMargins
	{
		public UIElementMargins() { }

		public UIElementMargins(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }
		public int Top { get; set; }
		public int Right { get; set; }
		public int Bottom { get; set; }
	}

	/// <summary>The bar shown by a panel of style ProgressBar.</summary>
	public class StatusPanelProgressBarInfo
	{
		private readonly UltraStatusPanel owner;
		private int minimum;
		private int maximum = 100;
		private int value;

		internal StatusPanelProgressBarInfo(UltraStatusPanel owner) { this.owner = owner; }

		public int Minimum { get { return minimum; } set { minimum = value; owner.Refresh(); } }
		public int Maximum { get { return maximum; } set { maximum = value; owner.Refresh(); } }
		/// <summary>The position, kept within Minimum..Maximum.</summary>
		public int Value { get { return value; } set { this.value = Math.Max(minimum, Math.Min(maximum, value)); owner.Refresh(); } }
		/// <summary>Colours of the filled part.</summary>
		public Appearance Appearance { get; set; }
	}

	/// <summary>A panel of the status bar: text, or a progress bar.</summary>
	public class UltraStatusPanel
	{
		private string text = string.Empty;
		private int width = 100;
		private readonly StatusPanelProgressBarInfo progressBarInfo;

		public UltraStatusPanel() { progressBarInfo = new StatusPanelProgressBarInfo(this); }

		public string Key { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; Refresh(); } }
		public string ToolTipText { get; set; }
		public DefaultableBoolean WrapText { get; set; }
		public PanelStyle Style { get; set; }
		public int Width { get { return width; } set { width = value; if (StatusBar != null) StatusBar.Invalidate(); } }
		public StatusPanelProgressBarInfo ProgressBarInfo { get { return progressBarInfo; } }
		public UltraStatusBar StatusBar { get; internal set; }

		internal void Refresh()
		{
			if (StatusBar != null)
				StatusBar.Invalidate();
		}
	}

	public class StatusPanelsCollection : IEnumerable
	{
		private readonly UltraStatusBar owner;
		private readonly List<UltraStatusPanel> panels = new List<UltraStatusPanel>();

		internal StatusPanelsCollection(UltraStatusBar owner) { this.owner = owner; }

		public int Count { get { return panels.Count; } }
		/// <summary>
		/// In this stub the keyed indexer below gives null for a key that no panel has, unlike
		/// Infragistics, whose keyed collections throw for an unknown key.
		/// </summary>
		public UltraStatusPanel this[int index] { get { return panels[index]; } }
		/// <summary>The panel with this key (null when there is none).</summary>
		public UltraStatusPanel this[string key] { get { return panels.Find(p => p.Key == key); } }

		public void AddRange(UltraStatusPanel[] range)
		{
			foreach (UltraStatusPanel p in range)
			{
				p.StatusBar = owner;
				panels.Add(p);
			}
			owner.Invalidate();
		}

		public IEnumerator GetEnumerator() { return panels.GetEnumerator(); }
	}

	/// <summary>A status bar of panels laid out left to right; a panel's tooltip shows under the mouse.</summary>
	public class UltraStatusBar : Control, ISupportInitialize
	{
		private readonly StatusPanelsCollection panels;
		private UIElementMargins padding = new UIElementMargins();
		private Appearance appearance;
		private readonly ToolTip toolTip = new ToolTip();
		private UltraStatusPanel tipPanel;

		public UltraStatusBar()
		{
			panels = new StatusPanelsCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			Dock = DockStyle.Bottom;
			Height = 23;
		}

		public StatusPanelsCollection Panels { get { return panels; } }

		public new UIElementMargins Padding
		{
			get { return padding; }
			set { padding = value ?? new UIElementMargins(); Invalidate(); }
		}

		public Appearance Appearance
		{
			get { if (appearance == null) Appearance = new Appearance(); return appearance; }
			set
			{
				if (appearance != null) appearance.Changed -= AppearanceChanged;
				appearance = value;
				if (appearance != null) appearance.Changed += AppearanceChanged;
				AppearanceChanged(this, EventArgs.Empty);
			}
		}

		private void AppearanceChanged(object sender, EventArgs e)
		{
			if (appearance != null)
				appearance.ApplyTo(this);
			Invalidate();
		}

		/// <summary>Each panel's rectangle, left to right; the last panel takes the room that is left.</summary>
		private Rectangle[] PanelBounds()
		{
			Rectangle r = ClientRectangle;
			r = new Rectangle(r.X + padding.Left + 2, r.Y + padding.Top + 2, r.Width - padding.Left - padding.Right - 4, r.Height - padding.Top - padding.Bottom - 4);
			Rectangle[] result = new Rectangle[panels.Count];
			int x = r.X;
			for (int i = 0; i < panels.Count; i++)
			{
				int w = i == panels.Count - 1 ? Math.Max(panels[i].Width, r.Right - x) : panels[i].Width;
				result[i] = new Rectangle(x, r.Y, Math.Max(0, w), Math.Max(0, r.Height));
				x += w + 2;
			}
			return result;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Rectangle[] bounds = PanelBounds();
			UltraStatusPanel hit = null;
			for (int i = 0; i < bounds.Length; i++)
				if (bounds[i].Contains(e.Location))
					hit = panels[i];
			if (hit == tipPanel)
				return;
			tipPanel = hit;
			toolTip.SetToolTip(this, hit != null ? hit.ToolTipText : null);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if (appearance != null)
				appearance.DrawBackground(g, ClientRectangle, BackColor);
			Rectangle[] bounds = PanelBounds();
			for (int i = 0; i < bounds.Length; i++)
			{
				UltraStatusPanel p = panels[i];
				Rectangle r = bounds[i];
				if (r.Width <= 0)
					continue;
				ControlPaint.DrawBorder3D(g, r, Border3DStyle.SunkenOuter);
				Rectangle inner = Rectangle.Inflate(r, -2, -2);
				if (p.Style == PanelStyle.ProgressBar)
				{
					StatusPanelProgressBarInfo info = p.ProgressBarInfo;
					Infragistics.Win.UltraWinProgressBar.UltraProgressBar.DrawBar(g, inner, info.Value, info.Minimum, info.Maximum, "[Formatted]",
						Font, ForeColor, SystemColors.Window, UIElementBorderStyle.None, Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Default, info.Appearance);
					continue;
				}
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis
					| (p.WrapText == DefaultableBoolean.True ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine);
				TextRenderer.DrawText(g, p.Text, Font, inner, Enabled ? ForeColor : SystemColors.GrayText, flags);
			}
			base.OnPaint(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				toolTip.Dispose();
			base.Dispose(disposing);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
