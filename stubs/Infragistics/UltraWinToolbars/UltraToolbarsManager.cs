// Stand-in for the Infragistics toolbars manager (UltraToolbarsManager, UltraToolbar, UltraToolbarsDockArea, OptionSet,
// their events and layout persistence): the main menu bar is a MenuStrip, other toolbars are ToolStrips, popup tools are
// drop-down or context menus, on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolbarStyle { Office2003, OfficeXP }

	public enum MenuAnimationStyle { Slide }

	public enum DockedPosition { Left, Right, Top, Bottom }

	public class ToolClickEventArgs : EventArgs
	{
		public ToolClickEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public class BeforeToolDropdownEventArgs : EventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public class ToolDropdownEventArgs : EventArgs
	{
		public ToolDropdownEventArgs(ToolBase tool) { Tool = tool; }
		public ToolBase Tool { get; private set; }
	}

	public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs { }

	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);

	/// <summary>A group of state buttons of which at most one is checked.</summary>
	public class OptionSet
	{
		public OptionSet(string key)
		{
			Key = key;
			AllowAllUp = true;
		}

		public string Key { get; private set; }

		/// <summary>Whether the checked button may be unchecked by clicking it, leaving none checked.</summary>
		public bool AllowAllUp { get; set; }
	}

	public class OptionSetsCollection
	{
		private readonly List<OptionSet> list = new List<OptionSet>();

		public int Add(OptionSet optionSet)
		{
			list.Add(optionSet);
			return list.Count - 1;
		}

		internal bool AllowsAllUp(string key)
		{
			if (string.IsNullOrEmpty(key))
				return true;
			OptionSet set = list.Find(o => string.Equals(o.Key, key, StringComparison.OrdinalIgnoreCase));
			return set == null || set.AllowAllUp;
		}
	}

	/// <summary>A toolbar: the main menu bar or a tool strip in the top dock area.</summary>
	public class UltraToolbar
	{
		private string text;
		private bool visible = true;

		public UltraToolbar(string key)
		{
			Key = key;
			Tools = new ToolsCollection(this);
		}

		public string Key { get; private set; }
		public ToolsCollection Tools { get; private set; }
		public bool IsMainMenuBar { get; set; }
		public int DockedRow { get; set; }
		public int DockedColumn { get; set; }
		public Point FloatingLocation { get; set; }
		public Size FloatingSize { get; set; }

		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (Strip != null)
					Strip.Text = value;
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				if (Manager != null)
					Manager.LayoutToolbars();
			}
		}

		internal UltraToolbarsManager Manager;
		internal ToolStrip Strip;
	}

	public class ToolbarsCollection : IEnumerable<UltraToolbar>
	{
		private readonly List<UltraToolbar> list = new List<UltraToolbar>();
		private readonly UltraToolbarsManager manager;

		internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

		public int Count { get { return list.Count; } }

		public UltraToolbar this[int index] { get { return list[index]; } }

		public UltraToolbar this[string key]
		{
			get
			{
				int i = IndexOf(key);
				if (i < 0)
					throw new ArgumentException("No toolbar with key '" + key + "'.", "key");
				return list[i];
			}
		}

		public int IndexOf(string key)
		{
			return list.FindIndex(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		public void AddRange(UltraToolbar[] toolbars)
		{
			foreach (UltraToolbar t in toolbars)
			{
				t.Manager = manager;
				list.Add(t);
			}
			manager.StructureChanged();
		}

		public IEnumerator<UltraToolbar> GetEnumerator() { return list.GetEnumerator(); }

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>A side of the container that holds the manager's toolbars (the top one holds them all).</summary>
	public class UltraToolbarsDockArea : Control
	{
		private DockedPosition dockedPosition;
		private UltraToolbarsManager toolbarsManager;

		public UltraToolbarsDockArea()
		{
			SetStyle(ControlStyles.Selectable, false);
		}

		public DockedPosition DockedPosition
		{
			get { return dockedPosition; }
			set
			{
				dockedPosition = value;
				Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
					: value == DockedPosition.Bottom ? DockStyle.Bottom : DockStyle.Top;
			}
		}

		public UltraToolbarsManager ToolbarsManager
		{
			get { return toolbarsManager; }
			set
			{
				if (toolbarsManager != null)
					toolbarsManager.DockAreas.Remove(this);
				toolbarsManager = value;
				if (value != null)
					value.DockAreas.Add(this);
			}
		}

		/// <summary>The strip's width for its items, and the height of its tallest item.</summary>
		private static Size StripSize(ToolStrip strip)
		{
			int height = 0;
			foreach (ToolStripItem item in strip.Items)
				if (item.Available)
					height = Math.Max(height, item.GetPreferredSize(Size.Empty).Height + item.Margin.Vertical);
			return new Size(strip.GetPreferredSize(Size.Empty).Width, height + strip.Padding.Vertical + 2);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			if (toolbarsManager != null)
				toolbarsManager.EnsureBuilt();
		}

		/// <summary>Places the visible strips in rows (DockedRow), left to right (DockedColumn), and fits the area to them.</summary>
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			List<UltraToolbar> bars = new List<UltraToolbar>();
			if (toolbarsManager != null)
				foreach (UltraToolbar t in toolbarsManager.Toolbars)
					if (t.Strip != null && t.Strip.Parent == this && t.Visible)
						bars.Add(t);
			bars.Sort((a, b) => a.DockedRow != b.DockedRow ? a.DockedRow.CompareTo(b.DockedRow) : a.DockedColumn.CompareTo(b.DockedColumn));
			int y = 0, x = 0, rowHeight = 0, row = int.MinValue;
			SuspendLayout();
			foreach (UltraToolbar t in bars)
			{
				Size pref = StripSize(t.Strip);
				int width = t.IsMainMenuBar ? Math.Max(ClientSize.Width, pref.Width) : pref.Width;
				// A new row for a new DockedRow, or when the toolbar doesn't fit beside the ones before it.
				if (t.DockedRow != row || (x > 0 && x + width > ClientSize.Width))
				{
					y += rowHeight;
					x = 0;
					rowHeight = 0;
					row = t.DockedRow;
				}
				t.Strip.Bounds = new Rectangle(x, y, width, pref.Height);
				x += width;
				rowHeight = Math.Max(rowHeight, pref.Height);
			}
			ResumeLayout(false);
			int extent = y + rowHeight;
			if (Dock == DockStyle.Left || Dock == DockStyle.Right)
			{
				if (bars.Count == 0 && Width != 0)
					Width = 0;
			}
			else if (Height != extent)
				Height = extent;
		}
	}

	/// <summary>
	/// A saved layout of the toolbars or dock manager: a magic number, the length, then the data, so that another writer
	/// may follow in the same stream.
	/// </summary>
	internal static class LayoutBlock
	{
		internal static void Write(Stream stream, int magic, Action<BinaryWriter> write)
		{
			MemoryStream block = new MemoryStream();
			using (BinaryWriter w = new BinaryWriter(block))
				write(w);
			byte[] data = block.ToArray();
			BinaryWriter header = new BinaryWriter(stream);
			header.Write(magic);
			header.Write(data.Length);
			header.Write(data);
			header.Flush();
		}

		/// <summary>Reads exactly one block; what names the layout in the errors.</summary>
		internal static BinaryReader Read(Stream stream, int magic, string what)
		{
			byte[] head = ReadExactly(stream, 8);
			if (BitConverter.ToInt32(head, 0) != magic)
				throw new InvalidDataException("The stream holds no " + what + ".");
			int length = BitConverter.ToInt32(head, 4);
			if (length < 0)
				throw new InvalidDataException("The " + what + " is damaged.");
			return new BinaryReader(new MemoryStream(ReadExactly(stream, length)));
		}

		private static byte[] ReadExactly(Stream stream, int count)
		{
			byte[] buffer = new byte[count];
			int done = 0;
			while (done < count)
			{
				int n = stream.Read(buffer, done, count - done);
				if (n <= 0)
					throw new EndOfStreamException("The layout ends early.");
				done += n;
			}
			return buffer;
		}
	}

	/// <summary>
	/// Holds the tools (Tools, the roots) and toolbars, builds their strips in the dock areas, shows popups as menus and
	/// raises ToolClick when a tool is clicked.
	/// </summary>
	public class UltraToolbarsManager : Component, ISupportInitialize, IPopupItemProvider
	{
		private const int LayoutMagic = 0x42545349; // "ISTB"
		private int initCount;
		private int updateCount;
		private bool built;
		private bool dirty;
		private bool useLargeImagesOnToolbar = true;
		private ContextMenuStrip toolbarsMenu;
		private readonly Dictionary<string, ContextMenuStrip> popupMenus = new Dictionary<string, ContextMenuStrip>(StringComparer.OrdinalIgnoreCase);
		internal readonly List<UltraToolbarsDockArea> DockAreas = new List<UltraToolbarsDockArea>();

		public UltraToolbarsManager()
		{
			Tools = new ToolsCollection(this);
			Toolbars = new ToolbarsCollection(this);
			OptionSets = new OptionSetsCollection();
			ImageSizeLarge = new Size(32, 32);
		}

		public UltraToolbarsManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolDropdownEventHandler AfterToolCloseup;
		public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;
		public event EventHandler AfterCustomizeDialogClosed;

		public ToolsCollection Tools { get; private set; }
		public ToolbarsCollection Toolbars { get; private set; }
		public OptionSetsCollection OptionSets { get; private set; }
		public Control DockWithinContainer { get; set; }
		public int ShowFullMenusDelay { get; set; }
		public ToolbarStyle Style { get; set; }
		public MenuAnimationStyle MenuAnimationStyle { get; set; }
		public Size ImageSizeLarge { get; set; }

		/// <summary>Toolbar buttons show the large images (ImageSizeLarge) rather than the small ones.</summary>
		public bool UseLargeImagesOnToolbar
		{
			get { return useLargeImagesOnToolbar; }
			set
			{
				useLargeImagesOnToolbar = value;
				foreach (UltraToolbar bar in Toolbars)
					if (bar.Strip != null && !bar.IsMainMenuBar)
						bar.Strip.ImageScalingSize = value ? ImageSizeLarge : new Size(16, 16);
				foreach (ToolBase tool in Tools)
					tool.RefreshViews();
				LayoutToolbars();
			}
		}

		void ISupportInitialize.BeginInit()
		{
			initCount++;
		}

		void ISupportInitialize.EndInit()
		{
			if (initCount > 0)
				initCount--;
			if (initCount == 0)
				Rebuild();
		}

		/// <summary>Holds back rebuilding the strips until EndUpdate.</summary>
		public void BeginUpdate()
		{
			updateCount++;
		}

		public void EndUpdate()
		{
			if (updateCount > 0)
				updateCount--;
			if (updateCount == 0 && dirty)
				Rebuild();
		}

		/// <summary>Shows popup tool popupMenuKey as a context menu of control.</summary>
		public void SetContextMenuUltra(Control control, string popupMenuKey)
		{
			control.ContextMenuStrip = string.IsNullOrEmpty(popupMenuKey) ? null : GetPopupMenu(popupMenuKey);
		}

		/// <summary>Shows the popup tool popupItemKey at screenLocation (for an UltraDropDownButton).</summary>
		public bool ShowPopup(string popupItemKey, Control owner, Point screenLocation)
		{
			int i = Tools.IndexOf(popupItemKey);
			if (i < 0 || !(Tools[i] is PopupMenuTool))
				return false;
			ContextMenuStrip menu = GetPopupMenu(popupItemKey);
			if (owner != null)
				menu.Show(owner, owner.PointToClient(screenLocation));
			else
				menu.Show(screenLocation);
			return true;
		}

		/// <summary>
		/// Writes the toolbars' layout (visibility, row and column of each toolbar by key) as one length-prefixed block,
		/// so that another writer may follow in the same stream.
		/// </summary>
		public void SaveAsBinary(Stream stream, bool saveUserCustomizations)
		{
			LayoutBlock.Write(stream, LayoutMagic, w =>
			{
				w.Write(saveUserCustomizations);
				w.Write(Toolbars.Count);
				foreach (UltraToolbar t in Toolbars)
				{
					w.Write(t.Key);
					w.Write(t.Visible);
					w.Write(t.DockedRow);
					w.Write(t.DockedColumn);
				}
			});
		}

		/// <summary>Reads exactly one block written by SaveAsBinary and applies it to the toolbars of the same keys.</summary>
		public void LoadFromBinary(Stream stream)
		{
			using (BinaryReader r = LayoutBlock.Read(stream, LayoutMagic, "toolbars layout"))
			{
				r.ReadBoolean();
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					string key = r.ReadString();
					bool visible = r.ReadBoolean();
					int row = r.ReadInt32();
					int column = r.ReadInt32();
					int index = Toolbars.IndexOf(key);
					if (index < 0)
						continue;
					UltraToolbar t = Toolbars[index];
					t.DockedRow = row;
					t.DockedColumn = column;
					t.Visible = visible;
				}
			}
			LayoutToolbars();
		}

		internal void RaiseToolClick(ToolBase tool, bool fromCode)
		{
			if (fromCode && initCount > 0)
				return;
			ToolClickEventHandler h = ToolClick;
			if (h != null)
				h(this, new ToolClickEventArgs(tool));
		}

		internal void OnItemClick(ToolBase tool)
		{
			StateButtonTool state = tool as StateButtonTool;
			if (state != null && !state.Toggle())
				return;
			RaiseToolClick(tool, false);
		}

		/// <summary>Removes the instances of a root tool that is being removed from all toolbars and popups.</summary>
		internal void RemoveInstances(string key)
		{
			foreach (UltraToolbar t in Toolbars)
				t.Tools.RemoveKey(key);
			foreach (ToolBase tool in Tools)
			{
				PopupMenuTool popup = tool as PopupMenuTool;
				if (popup != null)
					popup.Tools.RemoveKey(key);
			}
		}

		internal void StructureChanged()
		{
			if (built && initCount == 0 && updateCount == 0)
				Rebuild();
			else
				dirty = true;
		}

		internal void EnsureBuilt()
		{
			if (!built && initCount == 0)
				Rebuild();
		}

		/// <summary>Builds a strip for every toolbar in the top dock area.</summary>
		private void Rebuild()
		{
			built = true;
			dirty = false;
			UltraToolbarsDockArea top = DockAreas.Find(a => a.DockedPosition == DockedPosition.Top);
			foreach (UltraToolbar bar in Toolbars)
			{
				if (bar.Strip == null)
				{
					bar.Strip = bar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
					bar.Strip.Text = bar.Text;
					bar.Strip.Dock = DockStyle.None;
					bar.Strip.AutoSize = false;
					bar.Strip.ContextMenuStrip = GetToolbarsMenu();
					if (bar.IsMainMenuBar && DockWithinContainer is Form)
						((Form)DockWithinContainer).MainMenuStrip = (MenuStrip)bar.Strip;
				}
				ToolStrip strip = bar.Strip;
				strip.SuspendLayout();
				ClearItems(strip.Items);
				if (!bar.IsMainMenuBar)
					strip.ImageScalingSize = useLargeImagesOnToolbar ? ImageSizeLarge : new Size(16, 16);
				AddItems(strip.Items, bar.Tools, false, bar.IsMainMenuBar, 0);
				strip.ResumeLayout();
				if (top != null && strip.Parent != top)
					top.Controls.Add(strip);
			}
			if (top != null)
				top.ContextMenuStrip = GetToolbarsMenu();
			LayoutToolbars();
		}

		internal void LayoutToolbars()
		{
			foreach (UltraToolbar bar in Toolbars)
				if (bar.Strip != null)
					bar.Strip.Visible = bar.Visible;
			foreach (UltraToolbarsDockArea area in DockAreas)
				area.PerformLayout();
		}

		/// <summary>Adds an item (and a separator before a group) for each tool; submenus are filled too.</summary>
		private void AddItems(ToolStripItemCollection items, ToolsCollection tools, bool inMenu, bool onMenuBar, int depth)
		{
			foreach (ToolBase tool in tools)
			{
				if (tool.InstanceProps.IsFirstInGroup && items.Count > 0)
					items.Add(new ToolStripSeparator());
				ToolStripItem item = tool.CreateItem(this, inMenu, onMenuBar);
				item.Tag = new ToolView { Tool = tool, InMenu = inMenu, OnMenuBar = onMenuBar };
				tool.Root.Views.Add(item);
				// Shown before it is added: a menu item's shortcut takes effect when the item joins its menu.
				UpdateItem(item);
				PopupMenuTool popup = tool as PopupMenuTool;
				if (popup != null && depth < 8)
					AddItems(((ToolStripDropDownItem)item).DropDownItems, popup.Tools, true, false, depth + 1);
				items.Add(item);
			}
		}

		/// <summary>Removes items (and their submenus) from the tools they show.</summary>
		private static void ClearItems(ToolStripItemCollection items)
		{
			foreach (ToolStripItem item in items)
			{
				ToolView view = item.Tag as ToolView;
				if (view != null)
					view.Tool.Root.Views.Remove(item);
				ToolStripDropDownItem drop = item as ToolStripDropDownItem;
				if (drop != null && drop.HasDropDownItems)
					ClearItems(drop.DropDownItems);
			}
			items.Clear();
		}

		private void FillPopup(ToolStripItemCollection items, PopupMenuTool popup)
		{
			ClearItems(items);
			AddItems(items, popup.Tools, true, false, 0);
		}

		/// <summary>Shows the tool's shared caption, state, image and shortcut on the item.</summary>
		internal void UpdateItem(ToolStripItem item)
		{
			ToolView view = item.Tag as ToolView;
			if (view == null)
				return;
			ToolBase root = view.Tool.Root;
			SharedProps props = root.SharedProps;
			string caption = props.Caption ?? root.Key;
			item.Enabled = props.Enabled;
			if (item is ToolStripControlHost)
			{
				((ToolStripControlHost)item).Control.Enabled = props.Enabled;
				return;
			}
			item.Text = caption;
			item.ToolTipText = caption.Replace("&&", "\u0001").Replace("&", "").Replace("\u0001", "&");
			StateButtonTool state = root as StateButtonTool;
			if (state != null)
			{
				if (item is ToolStripMenuItem)
					((ToolStripMenuItem)item).Checked = state.Checked;
				else if (item is ToolStripButton)
					((ToolStripButton)item).Checked = state.Checked;
			}
			if (view.OnMenuBar)
				return;
			Image small = props.AppearancesSmall.Image, large = props.AppearancesLarge.Image;
			Image image = view.InMenu || !useLargeImagesOnToolbar ? small ?? large : large ?? small;
			item.Image = image;
			if (view.InMenu)
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem != null && !(root is PopupMenuTool))
				{
					try
					{
						menuItem.ShortcutKeys = (Keys)props.Shortcut;
					}
					catch (InvalidEnumArgumentException)
					{
						menuItem.ShortcutKeys = Keys.None;
					}
				}
			}
			else
				item.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text
					: props.DisplayStyle == ToolDisplayStyle.ImageAndText ? ToolStripItemDisplayStyle.ImageAndText : ToolStripItemDisplayStyle.Image;
		}

		/// <summary>Refills a popup's menu on opening when its tools changed, and raises BeforeToolDropdown / AfterToolCloseup in pairs.</summary>
		internal void AttachPopup(ToolStripDropDownItem item, PopupMenuTool popup)
		{
			bool open = false;
			int version = ((PopupMenuTool)popup.Root).Version;
			item.DropDownOpening += delegate
			{
				PopupMenuTool root = (PopupMenuTool)popup.Root;
				if (root.Version != version)
				{
					version = root.Version;
					FillPopup(item.DropDownItems, root);
				}
				if (!open)
				{
					open = true;
					OnBeforeToolDropdown(popup);
				}
			};
			item.DropDownClosed += delegate
			{
				if (open)
				{
					open = false;
					OnAfterToolCloseup(popup);
				}
			};
		}

		private ContextMenuStrip GetPopupMenu(string key)
		{
			ContextMenuStrip menu;
			if (popupMenus.TryGetValue(key, out menu))
				return menu;
			menu = new ContextMenuStrip();
			popupMenus[key] = menu;
			bool open = false;
			PopupMenuTool shown = null;
			int version = -1;
			menu.Opening += delegate(object sender, CancelEventArgs e)
			{
				int i = Tools.IndexOf(key);
				PopupMenuTool popup = i < 0 ? null : Tools[i] as PopupMenuTool;
				if (popup == null)
				{
					e.Cancel = true;
					return;
				}
				if (popup != shown || popup.Version != version)
				{
					shown = popup;
					version = popup.Version;
					FillPopup(menu.Items, popup);
				}
				if (!open)
				{
					open = true;
					OnBeforeToolDropdown(shown);
				}
			};
			menu.Closed += delegate
			{
				if (open)
				{
					open = false;
					OnAfterToolCloseup(shown);
				}
			};
			return menu;
		}

		/// <summary>The toolbars' context menu: one checkable entry per toolbar (except the menu bar) to show or hide it.</summary>
		private ContextMenuStrip GetToolbarsMenu()
		{
			if (toolbarsMenu != null)
				return toolbarsMenu;
			toolbarsMenu = new ContextMenuStrip();
			toolbarsMenu.Opening += delegate(object sender, CancelEventArgs e)
			{
				toolbarsMenu.Items.Clear();
				foreach (UltraToolbar bar in Toolbars)
				{
					if (bar.IsMainMenuBar)
						continue;
					UltraToolbar target = bar;
					ToolStripMenuItem item = new ToolStripMenuItem(bar.Text ?? bar.Key);
					item.Checked = bar.Visible;
					item.Click += delegate { target.Visible = !target.Visible; };
					toolbarsMenu.Items.Add(item);
				}
				e.Cancel = toolbarsMenu.Items.Count == 0;
			};
			return toolbarsMenu;
		}

		private void OnBeforeToolDropdown(ToolBase tool)
		{
			BeforeToolDropdownEventHandler h = BeforeToolDropdown;
			if (h != null)
				h(this, new BeforeToolDropdownEventArgs(tool));
		}

		private void OnAfterToolCloseup(ToolBase tool)
		{
			ToolDropdownEventHandler h = AfterToolCloseup;
			if (h != null)
				h(this, new ToolDropdownEventArgs(tool));
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				foreach (ContextMenuStrip menu in popupMenus.Values)
					menu.Dispose();
				popupMenus.Clear();
				if (toolbarsMenu != null)
					toolbarsMenu.Dispose();
				toolbarsMenu = null;
			}
			base.Dispose(disposing);
		}
	}
}
