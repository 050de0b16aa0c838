// Stand-in for Infragistics.Win.UltraWinExplorerBar: UltraExplorerBar with groups and items, drawn on a plain Control.
// OutlookNavigator style: the selected group's items above, a button per group below; other styles list every group.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public enum UltraExplorerBarStyle { Default, ExplorerBar, OutlookNavigator }

	public enum GroupStyle { Default, LargeImagesWithText }

	public enum ItemStyle { Default, StateButton }

	public delegate void ActiveItemChangedEventHandler(object sender, ItemEventArgs e);

	public class ItemEventArgs : EventArgs
	{
		public ItemEventArgs(UltraExplorerBarItem item) { Item = item; }
		public UltraExplorerBarItem Item { get; private set; }
	}

	/// <summary>The Appearance of one size of an item.</summary>
	public class ItemAppearances
	{
		public Appearance Appearance { get; set; }
	}

	public class UltraExplorerBarGroupSettings
	{
		/// <summary>
		/// This stub never reads it when drawing, so LargeImagesWithText looks the same as Default.
		/// In Infragistics it lays items out as large images with their text.
		/// </summary>
		public GroupStyle Style { get; set; }
	}

	public class UltraExplorerBarItemSettings
	{
		private readonly ItemAppearances appearancesLarge = new ItemAppearances();
		public ItemStyle Style { get; set; }
		/// <summary>The appearance (image) used when items are drawn large.</summary>
		public ItemAppearances AppearancesLarge { get { return appearancesLarge; } }
	}

	/// <summary>An entry of a group; a click makes it the bar's active (and, as a state button, checked) item.</summary>
	public class UltraExplorerBarItem
	{
		private string text = string.Empty;
		private bool isChecked;
		private readonly UltraExplorerBarItemSettings settings = new UltraExplorerBarItemSettings();

		public UltraExplorerBarItem() { }
		public UltraExplorerBarItem(string key) { Key = key; }

		public string Key { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; Refresh(); } }
		public bool Checked { get { return isChecked; } set { isChecked = value; Refresh(); } }
		public UltraExplorerBarItemSettings Settings { get { return settings; } }
		public UltraExplorerBarGroup Group { get; internal set; }

		private void Refresh()
		{
			if (Group != null && Group.ExplorerBar != null)
				Group.ExplorerBar.Invalidate();
		}
	}

	public class UltraExplorerBarItemsCollection : IEnumerable
	{
		private readonly UltraExplorerBarGroup owner;
		private readonly List<UltraExplorerBarItem> items = new List<UltraExplorerBarItem>();

		internal UltraExplorerBarItemsCollection(UltraExplorerBarGroup owner) { this.owner = owner; }

		public int Count { get { return items.Count; } }
		public UltraExplorerBarItem this[int index] { get { return items[index]; } }
		public UltraExplorerBarItem this[string key] { get { return items.Find(i => i.Key == key); } }

		public void AddRange(UltraExplorerBarItem[] range)
		{
			foreach (UltraExplorerBarItem item in range)
			{
				item.Group = owner;
				items.Add(item);
			}
			if (owner.ExplorerBar != null)
				owner.ExplorerBar.Invalidate();
		}

		public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
	}

	/// <summary>A group of items with a header.</summary>
	public class UltraExplorerBarGroup
	{
		private string text = string.Empty;
		private readonly UltraExplorerBarItemsCollection items;

		public UltraExplorerBarGroup() { items = new UltraExplorerBarItemsCollection(this); }
		public UltraExplorerBarGroup(string key) : this() { Key = key; }

		public string Key { get; set; }
		public string Text { get { return text; } set { text = value ?? string.Empty; if (ExplorerBar != null) ExplorerBar.Invalidate(); } }
		public UltraExplorerBarItemsCollection Items { get { return items; } }
		public UltraExplorerBar ExplorerBar { get; internal set; }
	}

	public class UltraExplorerBarGroupsCollection : IEnumerable
	{
		private readonly UltraExplorerBar owner;
		private readonly List<UltraExplorerBarGroup> groups = new List<UltraExplorerBarGroup>();

		internal UltraExplorerBarGroupsCollection(UltraExplorerBar owner) { this.owner = owner; }

		public int Count { get { return groups.Count; } }
		public UltraExplorerBarGroup this[int index] { get { return groups[index]; } }
		public UltraExplorerBarGroup this[string key] { get { return groups.Find(g => g.Key == key); } }

		public void AddRange(UltraExplorerBarGroup[] range)
		{
			foreach (UltraExplorerBarGroup g in range)
			{
				g.ExplorerBar = owner;
				groups.Add(g);
			}
			owner.Invalidate();
		}

		public IEnumerator GetEnumerator() { return groups.GetEnumerator(); }
	}

	/// <summary>A navigation bar of groups and items; clicking an item raises ActiveItemChanged.</summary>
	public class UltraExplorerBar : Control, ISupportInitialize
	{
		private const int HeaderHeight = 26;
		private readonly UltraExplorerBarGroupsCollection groups;
		private readonly UltraExplorerBarGroupSettings groupSettings = new UltraExplorerBarGroupSettings();
		private readonly UltraExplorerBarItemSettings itemSettings = new UltraExplorerBarItemSettings();
		private Appearance appearance;
		private UltraExplorerBarGroup selectedGroup;
		private UltraExplorerBarItem activeItem;
		private object hot;

		public UltraExplorerBar()
		{
			groups = new UltraExplorerBarGroupsCollection(this);
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			BackColor = SystemColors.Window;
		}

		public event ActiveItemChangedEventHandler ActiveItemChanged;

		public UltraExplorerBarGroupsCollection Groups { get { return groups; } }
		public UltraExplorerBarGroupSettings GroupSettings { get { return groupSettings; } }
		public UltraExplorerBarItemSettings ItemSettings { get { return itemSettings; } }
		public UltraExplorerBarStyle Style { get; set; }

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
			Invalidate();
		}

		/// <summary>The group whose items are shown (OutlookNavigator style): the first one until another is clicked.</summary>
		public UltraExplorerBarGroup SelectedGroup
		{
			get { return selectedGroup != null && selectedGroup.ExplorerBar == this ? selectedGroup : (groups.Count > 0 ? groups[0] : null); }
			set { selectedGroup = value; Invalidate(); }
		}

		/// <summary>The item last clicked; setting it raises ActiveItemChanged.</summary>
		public UltraExplorerBarItem ActiveItem
		{
			get { return activeItem; }
			set
			{
				if (value == activeItem)
					return;
				activeItem = value;
				Invalidate();
				if (value != null && ActiveItemChanged != null)
					ActiveItemChanged(this, new ItemEventArgs(value));
			}
		}

		/// <summary>The item with this key in any group (null when there is none).</summary>
		public UltraExplorerBarItem GetItemByKey(string key)
		{
			foreach (UltraExplorerBarGroup g in groups)
			{
				UltraExplorerBarItem item = g.Items[key];
				if (item != null)
					return item;
			}
			return null;
		}

		private int ItemHeight(UltraExplorerBarItem item)
		{
			Image img = ItemImage(item);
			int text = Font.Height + 6;
			return img != null ? Math.Max(text, img.Height + 6) : text;
		}

		private static Image ItemImage(UltraExplorerBarItem item)
		{
			Appearance a = item.Settings.AppearancesLarge.Appearance;
			return a != null ? a.GetImage() : null;
		}

		/// <summary>Headers and items with their rectangles, in drawing order.</summary>
		private List<KeyValuePair<object, Rectangle>> LayoutElements()
		{
			List<KeyValuePair<object, Rectangle>> list = new List<KeyValuePair<object, Rectangle>>();
			Rectangle r = ClientRectangle;
			r.Inflate(-1, -1);
			if (Style == UltraExplorerBarStyle.OutlookNavigator)
			{
				UltraExplorerBarGroup sel = SelectedGroup;
				int bottom = r.Bottom - groups.Count * HeaderHeight;
				for (int i = 0; i < groups.Count; i++)
					list.Add(new KeyValuePair<object, Rectangle>(groups[i], new Rectangle(r.X, bottom + i * HeaderHeight, r.Width, HeaderHeight)));
				int y = r.Y + HeaderHeight;
				if (sel != null)
					foreach (UltraExplorerBarItem item in sel.Items)
					{
						int h = ItemHeight(item);
						if (y + h > bottom)
							break;
						list.Add(new KeyValuePair<object, Rectangle>(item, new Rectangle(r.X + 2, y + 2, r.Width - 4, h)));
						y += h + 2;
					}
				return list;
			}
			// Outside OutlookNavigator style, this stub lays out every group expanded, and a
			// header click only sets SelectedGroup. In Infragistics' ExplorerBar style, a header
			// click expands or collapses the group.
			int top = r.Y;
			foreach (UltraExplorerBarGroup g in groups)
			{
				list.Add(new KeyValuePair<object, Rectangle>(g, new Rectangle(r.X, top, r.Width, HeaderHeight)));
				top += HeaderHeight + 2;
				foreach (UltraExplorerBarItem item in g.Items)
				{
					int h = ItemHeight(item);
					list.Add(new KeyValuePair<object, Rectangle>(item, new Rectangle(r.X + 2, top, r.Width - 4, h)));
					top += h + 2;
				}
			}
			return list;
		}

		private object HitTest(Point p)
		{
			foreach (KeyValuePair<object, Rectangle> e in LayoutElements())
				if (e.Value.Contains(p))
					return e.Key;
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			object h = HitTest(e.Location);
			if (h != hot) { hot = h; Invalidate(); }
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			hot = null;
			Invalidate();
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			if (e.Button != MouseButtons.Left)
				return;
			object hit = HitTest(e.Location);
			UltraExplorerBarGroup g = hit as UltraExplorerBarGroup;
			if (g != null)
			{
				SelectedGroup = g;
				return;
			}
			UltraExplorerBarItem item = hit as UltraExplorerBarItem;
			if (item == null)
				return;
			if (itemSettings.Style == ItemStyle.StateButton)
			{
				// The items act as one set of option buttons: the clicked one alone is checked.
				foreach (UltraExplorerBarGroup grp in groups)
					foreach (UltraExplorerBarItem i in grp.Items)
						i.Checked = i == item;
			}
			ActiveItem = item;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			Rectangle client = ClientRectangle;
			if (appearance != null)
				appearance.DrawBackground(g, client, Color.Empty);
			Color headLight = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			Color headDark = Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			Color headFore = Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			Appearance header = new Appearance();
			header.BackColor = headLight;
			header.BackColor2 = headDark;
			header.BackGradientStyle = GradientStyle.Vertical;
			Font bold = new Font(Font, FontStyle.Bold);
			try
			{
				if (Style == UltraExplorerBarStyle.OutlookNavigator && SelectedGroup != null)
				{
					Rectangle title = new Rectangle(client.X + 1, client.Y + 1, client.Width - 2, HeaderHeight - 2);
					header.DrawBackground(g, title, Color.Empty);
					TextRenderer.DrawText(g, SelectedGroup.Text, bold, title, headFore, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
				}
				foreach (KeyValuePair<object, Rectangle> el in LayoutElements())
				{
					Rectangle r = el.Value;
					UltraExplorerBarGroup grp = el.Key as UltraExplorerBarGroup;
					if (grp != null)
					{
						bool selected = Style == UltraExplorerBarStyle.OutlookNavigator && grp == SelectedGroup;
						Appearance a = new Appearance();
						a.BackColor = selected || el.Key == hot ? ControlPaint.LightLight(headLight) : SystemColors.Control;
						a.BackColor2 = selected || el.Key == hot ? headLight : SystemColors.ControlDark;
						a.BackGradientStyle = GradientStyle.Vertical;
						a.DrawBackground(g, r, Color.Empty);
						g.DrawLine(SystemPens.ControlDarkDark, r.Left, r.Top, r.Right, r.Top);
						TextRenderer.DrawText(g, grp.Text, bold, Rectangle.Inflate(r, -6, 0), SystemColors.ControlText,
							TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
						continue;
					}
					UltraExplorerBarItem item = (UltraExplorerBarItem)el.Key;
					if (item.Checked || item == hot)
					{
						using (Brush b = new SolidBrush(item.Checked ? Color.FromArgb(255, 213, 140) : Color.FromArgb(255, 244, 204)))
							g.FillRectangle(b, r);
						g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
					}
					Image img = ItemImage(item);
					int x = r.X + 3;
					if (img != null)
					{
						g.DrawImage(img, x, r.Y + (r.Height - img.Height) / 2, img.Width, img.Height);
						x += img.Width + 4;
					}
					TextRenderer.DrawText(g, item.Text, Font, new Rectangle(x, r.Y, r.Right - x, r.Height), Enabled ? ForeColor : SystemColors.GrayText,
						TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
				}
			}
			finally { bold.Dispose(); }
			if (appearance != null)
				appearance.DrawBorder(g, client);
			base.OnPaint(e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
