// Stand-in for the Infragistics toolbar tools (ToolBase, ButtonTool, StateButtonTool, PopupMenuTool,
// ControlContainerTool, their shared and instance properties and the tools collection), on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public enum ToolDisplayStyle { DefaultForToolType, ImageAndText }

	public enum StateButtonMenuDisplayStyle { WhenInMenus, DisplayToolImage }

	/// <summary>Holds the Appearance of a tool's images (large or small).</summary>
	public class ToolAppearances
	{
		public Appearance Appearance { get; set; }

		internal Image Image
		{
			get { return Appearance == null ? null : Appearance.GetImage(); }
		}
	}

	/// <summary>Properties shared by every place a tool (its root in the manager's Tools) appears.</summary>
	public class SharedProps
	{
		private readonly ToolBase owner;
		private string caption;
		private bool enabled = true;
		private Shortcut shortcut;
		private ToolDisplayStyle displayStyle;
		private int width;

		internal SharedProps(ToolBase owner)
		{
			this.owner = owner;
			AppearancesLarge = new ToolAppearances();
			AppearancesSmall = new ToolAppearances();
		}

		public string Caption { get { return caption; } set { caption = value; owner.RefreshViews(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; owner.RefreshViews(); } }
		public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; owner.RefreshViews(); } }
		public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; owner.RefreshViews(); } }
		public int Width { get { return width; } set { width = value; owner.RefreshViews(); } }
		public ToolAppearances AppearancesLarge { get; private set; }
		public ToolAppearances AppearancesSmall { get; private set; }
	}

	/// <summary>Properties of one placement of a tool (on a toolbar or in a menu).</summary>
	public class InstanceProps
	{
		/// <summary>A separator goes before this tool.</summary>
		public bool IsFirstInGroup { get; set; }
		public int Width { get; set; }
	}

	/// <summary>What a ToolStripItem built for a tool shows.</summary>
	internal sealed class ToolView
	{
		internal ToolBase Tool;
		internal bool InMenu;
		internal bool OnMenuBar;
	}

	/// <summary>
	/// A tool. The one in the manager's Tools is the root; a tool of the same key on a toolbar or in a popup is an
	/// instance of it and shows (and changes) the root's SharedProps and state.
	/// </summary>
	public abstract class ToolBase
	{
		private readonly SharedProps sharedProps;
		internal ToolsCollection OwnerCollection;
		internal readonly List<ToolStripItem> Views = new List<ToolStripItem>();

		protected ToolBase(string key)
		{
			Key = key;
			sharedProps = new SharedProps(this);
			InstanceProps = new InstanceProps();
		}

		public string Key { get; private set; }

		public SharedProps SharedProps { get { return Root.sharedProps; } }

		public SharedProps SharedPropsInternal { get { return SharedProps; } }

		public InstanceProps InstanceProps { get; private set; }

		/// <summary>Position in the collection holding this tool (the manager's Tools for a root).</summary>
		public int Index { get { return OwnerCollection == null ? -1 : OwnerCollection.IndexOf(this); } }

		internal UltraToolbarsManager Manager { get { return OwnerCollection == null ? null : OwnerCollection.Manager; } }

		internal bool IsRoot { get { return OwnerCollection != null && OwnerCollection.IsRoot; } }

		/// <summary>The manager's tool with this key; the tool itself while it has none.</summary>
		internal ToolBase Root
		{
			get
			{
				if (IsRoot)
					return this;
				UltraToolbarsManager m = Manager;
				if (m != null)
				{
					int i = m.Tools.IndexOf(Key);
					if (i >= 0 && m.Tools[i].GetType() == GetType())
						return m.Tools[i];
				}
				return this;
			}
		}

		/// <summary>A new instance of this tool (same type and key) for a toolbar or popup.</summary>
		internal abstract ToolBase CreateInstance();

		/// <summary>Makes the item that shows this tool in a menu or on a toolbar.</summary>
		internal virtual ToolStripItem CreateItem(UltraToolbarsManager m, bool inMenu, bool onMenuBar)
		{
			ToolStripItem item = inMenu ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
			item.Click += delegate { m.OnItemClick(this); };
			return item;
		}

		/// <summary>Shows the root's shared properties on every item built for this tool.</summary>
		internal void RefreshViews()
		{
			ToolBase root = Root;
			UltraToolbarsManager m = root.Manager;
			foreach (ToolStripItem item in root.Views.ToArray())
			{
				if (item.IsDisposed)
					root.Views.Remove(item);
				else if (m != null)
					m.UpdateItem(item);
			}
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key) : base(key) { }

		internal override ToolBase CreateInstance() { return new ButtonTool(Key); }
	}

	/// <summary>A button that stays down when checked; in an option set checking one unchecks the others.</summary>
	public class StateButtonTool : ToolBase
	{
		private bool isChecked;
		private string optionSetKey;

		public StateButtonTool(string key) : this(key, "") { }

		public StateButtonTool(string key, string optionSetKey) : base(key)
		{
			this.optionSetKey = optionSetKey;
		}

		private StateButtonTool RootState { get { return (Root as StateButtonTool) ?? this; } }

		public string OptionSetKey { get { return RootState.optionSetKey; } set { RootState.optionSetKey = value; } }

		public StateButtonMenuDisplayStyle MenuDisplayStyle { get; set; }

		/// <summary>Shared by all instances. A change made in code raises the manager's ToolClick for this tool.</summary>
		public bool Checked
		{
			get { return RootState.isChecked; }
			set
			{
				if (SetChecked(value))
				{
					UltraToolbarsManager m = RootState.Manager;
					if (m != null)
						m.RaiseToolClick(this, true);
				}
			}
		}

		/// <summary>Sets the state (unchecking the rest of the option set); false when it was already so.</summary>
		internal bool SetChecked(bool value)
		{
			StateButtonTool root = RootState;
			if (root.isChecked == value)
				return false;
			root.isChecked = value;
			UltraToolbarsManager m = root.Manager;
			if (value && m != null && !string.IsNullOrEmpty(root.optionSetKey))
			{
				foreach (ToolBase t in m.Tools)
				{
					StateButtonTool other = t as StateButtonTool;
					if (other != null && other != root && other.isChecked && other.optionSetKey == root.optionSetKey)
					{
						other.isChecked = false;
						other.RefreshViews();
					}
				}
			}
			root.RefreshViews();
			return true;
		}

		/// <summary>A click toggles the state; a checked tool of an option set without AllowAllUp stays down.</summary>
		internal bool Toggle()
		{
			StateButtonTool root = RootState;
			if (root.isChecked && root.Manager != null && !root.Manager.OptionSets.AllowsAllUp(root.optionSetKey))
				return false;
			return SetChecked(!root.isChecked);
		}

		internal override ToolBase CreateInstance() { return new StateButtonTool(Key, optionSetKey); }
	}

	/// <summary>A menu of tools: a drop-down on a toolbar, a submenu in a menu, a context menu or a button's popup.</summary>
	public class PopupMenuTool : ToolBase
	{
		private readonly ToolsCollection tools;

		public PopupMenuTool(string key) : base(key)
		{
			tools = new ToolsCollection(this);
		}

		/// <summary>The tools of the root popup (an instance shows those).</summary>
		public ToolsCollection Tools { get { return ((Root as PopupMenuTool) ?? this).tools; } }

		/// <summary>Counts changes of the tools, so that built menus know when to refill.</summary>
		internal int Version;

		internal override ToolBase CreateInstance() { return new PopupMenuTool(Key); }

		internal override ToolStripItem CreateItem(UltraToolbarsManager m, bool inMenu, bool onMenuBar)
		{
			ToolStripDropDownItem item = inMenu || onMenuBar ? (ToolStripDropDownItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
			m.AttachPopup(item, this);
			return item;
		}
	}

	/// <summary>Hosts a control (e.g. a progress bar) on a toolbar.</summary>
	public class ControlContainerTool : ToolBase
	{
		private Control control;

		public ControlContainerTool(string key) : base(key) { }

		public Control Control
		{
			get { return ((Root as ControlContainerTool) ?? this).control; }
			set { ((Root as ControlContainerTool) ?? this).control = value; RefreshViews(); }
		}

		internal override ToolBase CreateInstance() { return new ControlContainerTool(Key); }

		internal override ToolStripItem CreateItem(UltraToolbarsManager m, bool inMenu, bool onMenuBar)
		{
			Control c = Control;
			if (inMenu || c == null)
				return new ToolStripLabel();
			ToolStripControlHost host = new ToolStripControlHost(c);
			host.AutoSize = false;
			int width = InstanceProps.Width > 0 ? InstanceProps.Width : SharedProps.Width;
			host.Size = new Size(width > 0 ? width : c.Width, c.Height);
			return host;
		}
	}

	/// <summary>
	/// Tools by key or index. The manager's collection holds the root tools; a toolbar's or popup's holds instances.
	/// </summary>
	public class ToolsCollection : IEnumerable<ToolBase>
	{
		private readonly List<ToolBase> list = new List<ToolBase>();
		private readonly UltraToolbarsManager manager;
		private readonly UltraToolbar toolbar;
		private readonly PopupMenuTool popup;

		internal ToolsCollection(UltraToolbarsManager manager) { this.manager = manager; }
		internal ToolsCollection(UltraToolbar toolbar) { this.toolbar = toolbar; }
		internal ToolsCollection(PopupMenuTool popup) { this.popup = popup; }

		internal bool IsRoot { get { return manager != null; } }

		internal UltraToolbarsManager Manager
		{
			get
			{
				if (manager != null)
					return manager;
				if (toolbar != null)
					return toolbar.Manager;
				return popup.Manager;
			}
		}

		public int Count { get { return list.Count; } }

		public ToolBase this[int index] { get { return list[index]; } }

		public ToolBase this[string key]
		{
			get
			{
				int i = IndexOf(key);
				if (i < 0)
					throw new ArgumentException("No tool with key '" + key + "'.", "key");
				return list[i];
			}
		}

		public int IndexOf(string key)
		{
			return list.FindIndex(t => string.Equals(t.Key, key, StringComparison.OrdinalIgnoreCase));
		}

		internal int IndexOf(ToolBase tool)
		{
			return list.IndexOf(tool);
		}

		/// <summary>Adds a tool (a root tool's key must be new to the manager).</summary>
		public int Add(ToolBase tool)
		{
			if (tool == null)
				throw new ArgumentNullException("tool");
			if (IsRoot && IndexOf(tool.Key) >= 0)
				throw new ArgumentException("A tool with key '" + tool.Key + "' already exists.", "tool");
			tool.OwnerCollection = this;
			list.Add(tool);
			Changed();
			return list.Count - 1;
		}

		public void AddRange(ToolBase[] tools)
		{
			foreach (ToolBase t in tools)
				Add(t);
		}

		/// <summary>Places an instance of the manager's tool with this key here.</summary>
		public ToolBase AddTool(string key)
		{
			UltraToolbarsManager m = Manager;
			if (IsRoot || m == null)
				throw new InvalidOperationException("AddTool needs a toolbar or popup of a toolbars manager.");
			ToolBase instance = m.Tools[key].CreateInstance();
			Add(instance);
			return instance;
		}

		/// <summary>Removes the tool; removing a root tool also removes its instances everywhere.</summary>
		public void RemoveAt(int index)
		{
			ToolBase tool = list[index];
			list.RemoveAt(index);
			tool.OwnerCollection = null;
			if (IsRoot)
				manager.RemoveInstances(tool.Key);
			Changed();
		}

		internal void RemoveKey(string key)
		{
			for (int i = list.Count - 1; i >= 0; i--)
				if (string.Equals(list[i].Key, key, StringComparison.OrdinalIgnoreCase))
				{
					list[i].OwnerCollection = null;
					list.RemoveAt(i);
					if (popup != null)
						popup.Version++;
				}
		}

		private void Changed()
		{
			if (popup != null)
				popup.Version++;
			UltraToolbarsManager m = Manager;
			if (m != null)
				m.StructureChanged();
		}

		public IEnumerator<ToolBase> GetEnumerator()
		{
			return ((IEnumerable<ToolBase>)list.ToArray()).GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
