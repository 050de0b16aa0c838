// Stand-in for Infragistics.Win.UltraWinTabControl: UltraTabControl with UltraTab, UltraTabPageControl and
// UltraTabSharedControlsPage, on a plain Control that draws its tab headers (none in Wizard style).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public enum UltraTabControlStyle { Default, Wizard }

	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(UltraTab previousSelectedTab, UltraTab tab)
		{
			PreviousSelectedTab = previousSelectedTab;
			Tab = tab;
		}

		public UltraTab PreviousSelectedTab { get; private set; }
		public UltraTab Tab { get; private set; }
	}

	/// <summary>A tab of an UltraTabControl, showing its TabPage when selected.</summary>
	public class UltraTab
	{
		private string text = string.Empty;
		private UltraTabPageControl tabPage;

		public UltraTab() { }
		public UltraTab(string key) { Key = key; }
		public UltraTab(bool designerCreated) { }

		public string Key { get; set; }

		public string Text
		{
			get { return text; }
			set { text = value ?? string.Empty; if (TabControl != null) TabControl.Invalidate(); }
		}

		public UltraTabPageControl TabPage
		{
			get { return tabPage; }
			set
			{
				if (tabPage != null && tabPage.Tab == this) tabPage.Tab = null;
				tabPage = value;
				if (tabPage != null) tabPage.Tab = this;
				if (TabControl != null) TabControl.PerformLayout();
			}
		}

		/// <summary>The tab control this tab belongs to.</summary>
		public UltraTabControl TabControl { get; internal set; }

		public int Index { get { return TabControl == null ? -1 : TabControl.Tabs.IndexOf(this); } }

		/// <summary>True when this is the tab shown; setting it true selects the tab.</summary>
		public bool Selected
		{
			get { return TabControl != null && TabControl.SelectedTab == this; }
			set
			{
				if (TabControl == null)
					return;
				if (value)
					TabControl.SelectedTab = this;
				else if (TabControl.SelectedTab == this)
					TabControl.SelectedTab = null;
			}
		}

		public override string ToString()
		{
			return text;
		}
	}

	/// <summary>The tabs of an UltraTabControl, by index or by key.</summary>
	public class UltraTabsCollection : IEnumerable
	{
		private readonly UltraTabControl owner;
		private readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControl owner)
		{
			this.owner = owner;
		}

		public int Count { get { return tabs.Count; } }
		public UltraTab this[int index] { get { return tabs[index]; } }

		/// <summary>The tab with this key (null when there is none).</summary>
		public UltraTab this[string key]
		{
			get
			{
				foreach (UltraTab t in tabs)
					if (t.Key == key)
						return t;
				return null;
			}
		}

		public int IndexOf(UltraTab tab)
		{
			return tabs.IndexOf(tab);
		}

		public UltraTab Add(string key, string text)
		{
			UltraTab tab = new UltraTab(key);
			tab.Text = text;
			AddRange(new[] { tab });
			return tab;
		}

		public void AddRange(UltraTab[] range)
		{
			foreach (UltraTab tab in range)
			{
				tab.TabControl = owner;
				tabs.Add(tab);
			}
			owner.TabsAdded();
		}

		public IEnumerator GetEnumerator()
		{
			return tabs.GetEnumerator();
		}
	}

	/// <summary>The page of one tab: a container shown when its tab is selected.</summary>
	public class UltraTabPageControl : Panel
	{
		/// <summary>The tab whose page this is.</summary>
		public UltraTab Tab { get; internal set; }
	}

	/// <summary>The page of controls shared by all tabs.</summary>
	public class UltraTabSharedControlsPage : Panel
	{
	}

	/// <summary>Pages switched by tabs; the tab headers are drawn across the top (Wizard style shows none).</summary>
	public class UltraTabControl : Control, ISupportInitialize
	{
		private const int HeaderHeight = 22;
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private UltraTabControlStyle style;
		private UltraTabSharedControlsPage sharedControlsPage;

		public UltraTabControl()
		{
			tabs = new UltraTabsCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			Size = new Size(200, 100);
		}

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabsCollection Tabs { get { return tabs; } }

		public UltraTabControlStyle Style
		{
			get { return style; }
			set { style = value; PerformLayout(); Invalidate(); }
		}

		/// <summary>The page of controls shared by all tabs (kept out of sight when it has none).</summary>
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return sharedControlsPage; }
			set { sharedControlsPage = value; PerformLayout(); }
		}

		/// <summary>
		/// ShowToolTips and SupportThemes are only stored in this stub. No tab tooltips are shown,
		/// and headers are drawn the same either way, unlike Infragistics, which uses these
		/// settings to show tooltips and themed headers.
		/// </summary>
		public bool ShowToolTips { get; set; }
		public bool SupportThemes { get; set; }

		/// <summary>The tab shown; setting it shows its page and raises SelectedTabChanged.</summary>
		public UltraTab SelectedTab
		{
			get { return selectedTab; }
			set
			{
				if (value == selectedTab || (value != null && value.TabControl != this))
					return;
				UltraTab previous = selectedTab;
				selectedTab = value;
				PerformLayout();
				Invalidate();
				if (SelectedTabChanged != null)
					SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, value));
			}
		}

		/// <summary>The active tab: the selected one.</summary>
		public UltraTab ActiveTab
		{
			// In this stub ActiveTab is simply SelectedTab. In Infragistics the active tab, the
			// one with focus, can differ from the selected tab.
			get { return selectedTab; }
			set { SelectedTab = value; }
		}

		internal void TabsAdded()
		{
			if (selectedTab == null && tabs.Count > 0)
				SelectedTab = tabs[0];
			else
				PerformLayout();
			Invalidate();
		}

		private bool ShowHeaders { get { return style != UltraTabControlStyle.Wizard; } }

		/// <summary>The area the selected page fills.</summary>
		public override Rectangle DisplayRectangle
		{
			get
			{
				Rectangle r = ClientRectangle;
				if (!ShowHeaders)
					return r;
				return new Rectangle(r.X + 1, r.Y + HeaderHeight + 1, Math.Max(0, r.Width - 2), Math.Max(0, r.Height - HeaderHeight - 2));
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			PerformLayout();
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle display = DisplayRectangle;
			Control[] children = new Control[Controls.Count];
			Controls.CopyTo(children, 0);
			foreach (Control c in children)
			{
				// In this stub the shared controls page is always hidden, so its controls appear
				// on no tab. In Infragistics they are shown on every tab.
				if (c is UltraTabSharedControlsPage)
				{
					c.Visible = false;
					continue;
				}
				UltraTabPageControl page = c as UltraTabPageControl;
				if (page == null)
					continue;
				if (selectedTab != null && selectedTab.TabPage == page)
				{
					page.Bounds = display;
					page.Visible = true;
				}
				else
					page.Visible = false;
			}
		}

		private Rectangle HeaderBounds(int index, Graphics g)
		{
			int x = 2;
			for (int i = 0; i < tabs.Count; i++)
			{
				int w = TextRenderer.MeasureText(g, tabs[i].Text, Font).Width + 16;
				if (i == index)
					return new Rectangle(x, 2, w, HeaderHeight - 1);
				x += w;
			}
			return Rectangle.Empty;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (!ShowHeaders || e.Button != MouseButtons.Left || e.Y > HeaderHeight)
				return;
			using (Graphics g = CreateGraphics())
				for (int i = 0; i < tabs.Count; i++)
					if (HeaderBounds(i, g).Contains(e.Location))
					{
						SelectedTab = tabs[i];
						break;
					}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!ShowHeaders)
				return;
			Graphics g = e.Graphics;
			ControlPaint.DrawBorder(g, Rectangle.Inflate(DisplayRectangle, 1, 1), SystemColors.ControlDark, ButtonBorderStyle.Solid);
			for (int i = 0; i < tabs.Count; i++)
			{
				Rectangle r = HeaderBounds(i, g);
				bool sel = tabs[i] == selectedTab;
				if (!sel)
					r = new Rectangle(r.X, r.Y + 2, r.Width, r.Height - 2);
				using (Brush b = new SolidBrush(sel ? SystemColors.Window : SystemColors.Control))
					g.FillRectangle(b, r);
				g.DrawLine(SystemPens.ControlDark, r.Left, r.Bottom, r.Left, r.Top);
				g.DrawLine(SystemPens.ControlDark, r.Left, r.Top, r.Right, r.Top);
				g.DrawLine(SystemPens.ControlDark, r.Right, r.Top, r.Right, r.Bottom);
				TextRenderer.DrawText(g, tabs[i].Text, Font, r, Enabled ? ForeColor : SystemColors.GrayText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
			}
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
