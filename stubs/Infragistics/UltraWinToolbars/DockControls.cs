// Stand-in for the Infragistics dock manager's controls (WindowDockingArea, DockableWindow, UnpinnedTabArea,
// AutoHideControl): panels that show the docked panes' controls, with captions, tabs and splitter bars.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A docked side of the host: lays out the windows of its dock area's open panes.</summary>
	public class WindowDockingArea : Control
	{
		internal const int SplitterWidth = 5;
		private const int TabHeight = 20;

		private sealed class Bar
		{
			internal Rectangle Bounds;
			internal DockablePaneBase A, B; // B null: the area's edge, A the area pane
			internal bool Vertical;          // a vertical bar, dragged sideways
		}

		private UltraDockManager owner;
		private readonly List<Bar> bars = new List<Bar>();
		private readonly List<KeyValuePair<Rectangle, DockablePaneBase>> tabs = new List<KeyValuePair<Rectangle, DockablePaneBase>>();
		private readonly Dictionary<DockablePaneBase, Rectangle> rects = new Dictionary<DockablePaneBase, Rectangle>();
		private Bar drag;
		private Point dragStart;

		public WindowDockingArea()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public UltraDockManager Owner
		{
			get { return owner; }
			set
			{
				if (owner != null)
					owner.Areas.Remove(this);
				owner = value;
				if (value != null)
					value.Areas.Add(this);
			}
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			bars.Clear();
			tabs.Clear();
			rects.Clear();
			DockAreaPane area = owner == null ? null : owner.AreaPaneOf(this);
			if (area == null)
				return;
			Rectangle r = ClientRectangle;
			Rectangle edge = Rectangle.Empty;
			switch (Dock)
			{
				case DockStyle.Left: edge = new Rectangle(r.Right - SplitterWidth, r.Y, SplitterWidth, r.Height); r.Width -= SplitterWidth; break;
				case DockStyle.Right: edge = new Rectangle(r.X, r.Y, SplitterWidth, r.Height); r.X += SplitterWidth; r.Width -= SplitterWidth; break;
				case DockStyle.Top: edge = new Rectangle(r.X, r.Bottom - SplitterWidth, r.Width, SplitterWidth); r.Height -= SplitterWidth; break;
				case DockStyle.Bottom: edge = new Rectangle(r.X, r.Y, r.Width, SplitterWidth); r.Y += SplitterWidth; r.Height -= SplitterWidth; break;
			}
			if (!edge.IsEmpty)
				bars.Add(new Bar { Bounds = edge, A = area, Vertical = Dock == DockStyle.Left || Dock == DockStyle.Right });
			SuspendLayout();
			ArrangeGroup(area, r);
			ResumeLayout(false);
		}

		private void ArrangeGroup(DockableGroupPane group, Rectangle r)
		{
			rects[group] = r;
			List<DockablePaneBase> shown = new List<DockablePaneBase>();
			foreach (DockablePaneBase p in group.Panes)
			{
				if (p.IsShown)
					shown.Add(p);
				else
					Hide(p);
			}
			if (shown.Count == 0)
				return;
			if (group.ChildPaneStyle == ChildPaneStyle.TabGroup)
			{
				DockablePaneBase selected = group.SelectedTabIndex >= 0 && group.SelectedTabIndex < group.Panes.Count
					&& group.Panes[group.SelectedTabIndex].IsShown ? group.Panes[group.SelectedTabIndex] : shown[0];
				Rectangle content = r;
				if (shown.Count > 1)
				{
					content.Height = Math.Max(0, r.Height - TabHeight);
					int x = r.X;
					foreach (DockablePaneBase p in shown)
					{
						int w = TextRenderer.MeasureText(TabText(p), Font).Width + 12;
						tabs.Add(new KeyValuePair<Rectangle, DockablePaneBase>(new Rectangle(x, content.Bottom, w, TabHeight), p));
						x += w;
					}
				}
				foreach (DockablePaneBase p in shown)
				{
					if (p == selected)
						Arrange(p, content);
					else
						Hide(p);
				}
				return;
			}
			bool stacked = group.ChildPaneStyle == ChildPaneStyle.VerticalSplit;
			int start = stacked ? r.Y : r.X;
			int end = stacked ? r.Bottom : r.Right;
			int available = Math.Max(0, end - start - SplitterWidth * (shown.Count - 1));
			long total = 0;
			foreach (DockablePaneBase p in shown)
				total += Weight(p, stacked);
			int pos = start;
			for (int i = 0; i < shown.Count; i++)
			{
				int extent = i == shown.Count - 1 ? Math.Max(0, end - pos) : (int)(available * Weight(shown[i], stacked) / total);
				Arrange(shown[i], stacked ? new Rectangle(r.X, pos, r.Width, extent) : new Rectangle(pos, r.Y, extent, r.Height));
				pos += extent;
				if (i < shown.Count - 1)
				{
					bars.Add(new Bar
					{
						Bounds = stacked ? new Rectangle(r.X, pos, r.Width, SplitterWidth) : new Rectangle(pos, r.Y, SplitterWidth, r.Height),
						A = shown[i],
						B = shown[i + 1],
						Vertical = !stacked
					});
					pos += SplitterWidth;
				}
			}
		}

		private static long Weight(DockablePaneBase p, bool stacked)
		{
			return Math.Max(1, stacked ? p.Size.Height : p.Size.Width);
		}

		private static string TabText(DockablePaneBase p)
		{
			DockableControlPane cp = p as DockableControlPane;
			return cp == null ? "" : cp.Text ?? cp.Key ?? "";
		}

		private void Arrange(DockablePaneBase pane, Rectangle r)
		{
			DockableGroupPane group = pane as DockableGroupPane;
			if (group != null)
			{
				ArrangeGroup(group, r);
				return;
			}
			rects[pane] = r;
			DockableWindow window = ((DockableControlPane)pane).Window;
			if (window == null)
				return;
			window.Bounds = r;
			window.Visible = true;
			window.Invalidate();
		}

		private static void Hide(DockablePaneBase pane)
		{
			DockableGroupPane group = pane as DockableGroupPane;
			if (group != null)
			{
				foreach (DockablePaneBase p in group.Panes)
					Hide(p);
				return;
			}
			DockableWindow window = ((DockableControlPane)pane).Window;
			if (window != null)
				window.Visible = false;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Color barColor = owner != null && !owner.SplitterBarAppearance.BackColor.IsEmpty ? owner.SplitterBarAppearance.BackColor : SystemColors.Control;
			using (Brush b = new SolidBrush(barColor))
				foreach (Bar bar in bars)
					e.Graphics.FillRectangle(b, bar.Bounds);
			foreach (KeyValuePair<Rectangle, DockablePaneBase> tab in tabs)
			{
				DockableGroupPane group = tab.Value.Parent;
				bool selected = group != null && group.SelectedTabIndex == group.Panes.IndexOf(tab.Value);
				Rectangle r = tab.Key;
				e.Graphics.FillRectangle(selected ? SystemBrushes.Window : SystemBrushes.ControlLight, r);
				e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
				TextRenderer.DrawText(e.Graphics, TabText(tab.Value), Font, r, SystemColors.ControlText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
			}
		}

		private Bar BarAt(Point p)
		{
			return bars.Find(b => b.Bounds.Contains(p));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Bar bar = drag ?? BarAt(e.Location);
			Cursor = bar == null ? Cursors.Default : bar.Vertical ? Cursors.VSplit : Cursors.HSplit;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left || owner == null)
				return;
			foreach (KeyValuePair<Rectangle, DockablePaneBase> tab in tabs)
				if (tab.Key.Contains(e.Location))
				{
					tab.Value.Activate();
					return;
				}
			Bar bar = BarAt(e.Location);
			if (bar != null && owner.OnBeforeSplitterDrag(Panes(bar)))
			{
				drag = bar;
				dragStart = e.Location;
				Capture = true;
			}
		}

		/// <summary>Moves the dragged bar: resizes the area (edge) or the panes on both sides of the bar.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Bar bar = drag;
			if (bar == null)
				return;
			drag = null;
			Capture = false;
			int delta = bar.Vertical ? e.X - dragStart.X : e.Y - dragStart.Y;
			if (bar.B == null)
			{
				if (Dock == DockStyle.Right || Dock == DockStyle.Bottom)
					delta = -delta;
				Control host = Parent;
				int limit = host == null ? int.MaxValue : Math.Max(24, (bar.Vertical ? host.ClientSize.Width : host.ClientSize.Height) - 48);
				Size s = bar.A.Size;
				int extent = Math.Min(limit, Math.Max(24, (bar.Vertical ? Width : Height) - SplitterWidth + delta));
				bar.A.Size = bar.Vertical ? new Size(extent, s.Height) : new Size(s.Width, extent);
			}
			else
			{
				// The panes of the group take their current extents, so only the two beside the bar change.
				foreach (DockablePaneBase p in bar.A.Parent.Panes)
				{
					Rectangle r;
					if (rects.TryGetValue(p, out r))
						p.Size = r.Size;
				}
				Rectangle ra = rects[bar.A], rb = rects[bar.B];
				int a = bar.Vertical ? ra.Width : ra.Height, b = bar.Vertical ? rb.Width : rb.Height;
				delta = Math.Max(24 - a, Math.Min(b - 24, delta));
				bar.A.Size = bar.Vertical ? new Size(a + delta, ra.Height) : new Size(ra.Width, a + delta);
				bar.B.Size = bar.Vertical ? new Size(b - delta, rb.Height) : new Size(rb.Width, b - delta);
			}
			owner.UpdateAreas();
			owner.OnAfterSplitterDrag(Panes(bar));
		}

		private static DockablePaneBase[] Panes(Bar bar)
		{
			return bar.B == null ? new[] { bar.A } : new[] { bar.A, bar.B };
		}
	}

	/// <summary>The window of one control pane: a caption with the pane's text and a close button above the control.</summary>
	public class DockableWindow : Control
	{
		internal const int CaptionHeight = 18;

		public DockableWindow()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		public UltraDockManager Owner { get; set; }

		private DockableControlPane Pane
		{
			get
			{
				if (Owner == null)
					return null;
				foreach (DockableControlPane p in Owner.ControlPanes)
					if (p.Control != null && p.Control.Parent == this)
						return p;
				return null;
			}
		}

		/// <summary>
		/// This stub's caption has only a close button. The dock manager's pane captions also offer
		/// a pin button, which unpins the pane to an auto-hide tab.
		/// </summary>
		private Rectangle CloseBox
		{
			get { return new Rectangle(Width - CaptionHeight, 1, CaptionHeight - 2, CaptionHeight - 2); }
		}

		/// <summary>The pane's control fills the window below the caption.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			foreach (Control c in Controls)
			{
				if (c.Dock != DockStyle.None)
					c.Dock = DockStyle.None;
				c.Bounds = new Rectangle(0, CaptionHeight, Width, Math.Max(0, Height - CaptionHeight));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			DockableControlPane pane = Pane;
			bool active = pane != null && Owner.ActivePane == pane;
			Rectangle caption = new Rectangle(0, 0, Width, CaptionHeight);
			Color back = active ? SystemColors.ActiveCaption : SystemColors.InactiveCaption;
			Color fore = active ? SystemColors.ActiveCaptionText : SystemColors.InactiveCaptionText;
			using (Brush b = new SolidBrush(back))
				e.Graphics.FillRectangle(b, caption);
			string text = pane == null ? Text : pane.Text ?? pane.Key;
			TextRenderer.DrawText(e.Graphics, text, Font, new Rectangle(3, 0, Width - CaptionHeight - 3, CaptionHeight), fore,
				TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
			Rectangle x = CloseBox;
			using (Pen p = new Pen(fore, 1.5f))
			{
				e.Graphics.DrawLine(p, x.X + 4, x.Y + 4, x.Right - 4, x.Bottom - 4);
				e.Graphics.DrawLine(p, x.Right - 4, x.Y + 4, x.X + 4, x.Bottom - 4);
			}
		}

		/// <summary>The close button closes the pane; elsewhere on the caption a click activates it.</summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			DockableControlPane pane = Pane;
			if (pane == null || e.Button != MouseButtons.Left || e.Y >= CaptionHeight)
				return;
			if (CloseBox.Contains(e.Location))
				pane.Close();
			else
				pane.Activate();
		}
	}

	/// <summary>The strip of tabs for unpinned panes on one side (panes are never unpinned here, so it stays empty).</summary>
	public class UnpinnedTabArea : Control
	{
		public UnpinnedTabArea()
		{
			SetStyle(ControlStyles.Selectable, false);
		}

		public UltraDockManager Owner { get; set; }
	}

	/// <summary>Where an unpinned pane flies out (hidden: panes are never unpinned here).</summary>
	public class AutoHideControl : Control
	{
		public AutoHideControl()
		{
			SetStyle(ControlStyles.Selectable, false);
			Visible = false;
		}

		public UltraDockManager Owner { get; set; }
	}
}
