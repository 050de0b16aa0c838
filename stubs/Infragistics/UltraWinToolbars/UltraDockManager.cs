// Stand-in for the Infragistics dock manager (UltraDockManager, DockAreaPane, DockableGroupPane, DockableControlPane,
// their events and layout persistence): docked panes that can be closed, shown again, resized by splitter bars and
// grouped in tabs, on System.Windows.Forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinDock
{
	public enum DockedLocation { DockedLeft, DockedRight }

	/// <summary>How a group shows its panes: stacked top to bottom, side by side, or one at a time under tabs.</summary>
	public enum ChildPaneStyle { VerticalSplit, HorizontalSplit, TabGroup }

	public enum AnimationSpeed { VerySlow }

	public enum DragWindowStyle { LayeredWindow }

	public class PaneEventArgs : EventArgs
	{
		public PaneEventArgs(DockablePaneBase pane) { Pane = pane; }
		public DockablePaneBase Pane { get; private set; }
	}

	public class CancelablePaneEventArgs : CancelEventArgs
	{
		public CancelablePaneEventArgs(DockablePaneBase pane) { Pane = pane; }
		public DockablePaneBase Pane { get; private set; }
	}

	public class InitializePaneEventArgs : EventArgs
	{
		public InitializePaneEventArgs(DockablePaneBase pane) { Pane = pane; }
		public DockablePaneBase Pane { get; private set; }
	}

	public class ControlPaneEventArgs : EventArgs
	{
		public ControlPaneEventArgs(DockableControlPane pane) { Pane = pane; }
		public DockableControlPane Pane { get; private set; }
	}

	public class CancelableControlPaneEventArgs : CancelEventArgs
	{
		public CancelableControlPaneEventArgs(DockableControlPane pane) { Pane = pane; }
		public DockableControlPane Pane { get; private set; }
	}

	/// <summary>The panes on both sides of a splitter bar.</summary>
	public class PanesEventArgs : EventArgs
	{
		public PanesEventArgs(DockablePaneBase[] panes) { Panes = panes; }
		public DockablePaneBase[] Panes { get; private set; }
	}

	public class CancelablePanesEventArgs : CancelEventArgs
	{
		public CancelablePanesEventArgs(DockablePaneBase[] panes) { Panes = panes; }
		public DockablePaneBase[] Panes { get; private set; }
	}

	public delegate void PaneEventHandler(object sender, PaneEventArgs e);
	public delegate void CancelablePaneEventHandler(object sender, CancelablePaneEventArgs e);
	public delegate void InitializePaneEventHandler(object sender, InitializePaneEventArgs e);
	public delegate void ControlPaneEventHandler(object sender, ControlPaneEventArgs e);
	public delegate void CancelableControlPaneEventHandler(object sender, CancelableControlPaneEventArgs e);
	public delegate void PanesEventHandler(object sender, PanesEventArgs e);
	public delegate void CancelablePanesEventHandler(object sender, CancelablePanesEventArgs e);

	public class PaneSettings
	{
		public Appearance TabAppearance { get; set; }
	}

	/// <summary>A pane: a control pane, a group of panes or a whole docked area.</summary>
	public abstract class DockablePaneBase
	{
		internal readonly Guid Id;
		internal DockableGroupPane Parent;

		internal DockablePaneBase(Guid id)
		{
			Id = id;
		}

		/// <summary>Height in a stacked group, width side by side; a docked area's width (left, right) or height.</summary>
		public Size Size { get; set; }

		internal virtual UltraDockManager Manager { get { return Parent == null ? null : Parent.Manager; } }

		/// <summary>Whether the pane (or, for a group, any of its panes) is open.</summary>
		internal abstract bool IsShown { get; }

		internal abstract void SetClosed(bool closed);

		/// <summary>Opens the pane again after it was closed.</summary>
		public void Show()
		{
			SetClosed(false);
			if (Manager != null)
				Manager.UpdateAreas();
		}

		public void Close()
		{
			SetClosed(true);
			if (Manager != null)
				Manager.UpdateAreas();
		}

		/// <summary>Brings the pane to the front of its tab groups and gives its control the focus.</summary>
		public void Activate()
		{
			for (DockablePaneBase p = this; p.Parent != null; p = p.Parent)
				if (p.Parent.ChildPaneStyle == ChildPaneStyle.TabGroup)
					p.Parent.SelectedTabIndex = p.Parent.Panes.IndexOf(p);
			UltraDockManager m = Manager;
			if (m != null)
			{
				m.ActivePane = this as DockableControlPane;
				m.UpdateAreas();
			}
			DockableControlPane cp = this as DockableControlPane;
			if (cp == null || cp.Control == null || !IsShown)
				return;
			if (cp.Control.CanSelect)
				cp.Control.Select();
			else
				cp.Control.SelectNextControl(null, true, true, true, false);
		}
	}

	/// <summary>A pane showing one control under a caption.</summary>
	public class DockableControlPane : DockablePaneBase
	{
		private string text;

		public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : base(id)
		{
			Settings = new PaneSettings();
		}

		public Control Control { get; set; }
		public string Key { get; set; }
		public Rectangle OriginalControlBounds { get; set; }
		public PaneSettings Settings { get; private set; }

		/// <summary>The caption and tab text.</summary>
		public string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (Manager != null)
					Manager.UpdateAreas();
			}
		}

		internal bool Closed;

		internal override bool IsShown { get { return !Closed; } }

		internal override void SetClosed(bool closed)
		{
			Closed = closed;
		}

		/// <summary>The DockableWindow that holds the control.</summary>
		internal DockableWindow Window { get { return Control == null ? null : Control.Parent as DockableWindow; } }
	}

	/// <summary>A group of panes laid out by ChildPaneStyle.</summary>
	public class DockableGroupPane : DockablePaneBase
	{
		public DockableGroupPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) : this(id) { }

		internal DockableGroupPane(Guid id) : base(id)
		{
			Panes = new DockablePanesCollection(this);
		}

		public ChildPaneStyle ChildPaneStyle { get; set; }
		public DockablePanesCollection Panes { get; private set; }
		/// <summary>The pane shown in a tab group.</summary>
		public int SelectedTabIndex { get; set; }

		internal override bool IsShown
		{
			get
			{
				foreach (DockablePaneBase p in Panes)
					if (p.IsShown)
						return true;
				return false;
			}
		}

		internal override void SetClosed(bool closed)
		{
			foreach (DockablePaneBase p in Panes)
				p.SetClosed(closed);
		}
	}

	/// <summary>The panes docked on one side of the host; shown by the WindowDockingArea that holds their controls.</summary>
	public class DockAreaPane : DockableGroupPane
	{
		internal UltraDockManager Owner;

		/// <summary>The side comes from the docking area (Dock) that holds the panes' controls.</summary>
		public DockAreaPane(DockedLocation dockedLocation, Guid id) : base(id) { }

		public Guid DockedBefore { get; set; }
		public Point FloatingLocation { get; set; }

		internal override UltraDockManager Manager { get { return Owner; } }
	}

	public class DockablePanesCollection : IEnumerable<DockablePaneBase>
	{
		private readonly List<DockablePaneBase> list = new List<DockablePaneBase>();
		private readonly DockableGroupPane owner;

		internal DockablePanesCollection(DockableGroupPane owner) { this.owner = owner; }

		public int Count { get { return list.Count; } }
		public DockablePaneBase this[int index] { get { return list[index]; } }

		public int IndexOf(DockablePaneBase pane) { return list.IndexOf(pane); }

		public void AddRange(DockablePaneBase[] panes)
		{
			foreach (DockablePaneBase p in panes)
			{
				p.Parent = owner;
				list.Add(p);
			}
		}

		public IEnumerator<DockablePaneBase> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class DockAreasCollection : IEnumerable<DockAreaPane>
	{
		private readonly List<DockAreaPane> list = new List<DockAreaPane>();
		private readonly UltraDockManager owner;

		internal DockAreasCollection(UltraDockManager owner) { this.owner = owner; }

		public int Count { get { return list.Count; } }
		public DockAreaPane this[int index] { get { return list[index]; } }

		public void AddRange(DockAreaPane[] areas)
		{
			foreach (DockAreaPane a in areas)
			{
				a.Owner = owner;
				list.Add(a);
			}
		}

		public IEnumerator<DockAreaPane> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>All control panes of a dock manager, by key or index.</summary>
	public class ControlPanesCollection : IEnumerable<DockableControlPane>
	{
		private readonly List<DockableControlPane> list;

		internal ControlPanesCollection(List<DockableControlPane> list) { this.list = list; }

		public int Count { get { return list.Count; } }
		public DockableControlPane this[int index] { get { return list[index]; } }

		public DockableControlPane this[string key]
		{
			get
			{
				DockableControlPane pane = list.Find(p => string.Equals(p.Key, key, StringComparison.OrdinalIgnoreCase));
				if (pane == null)
					throw new ArgumentException("No pane with key '" + key + "'.", "key");
				return pane;
			}
		}

		public IEnumerator<DockableControlPane> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	/// <summary>Docks panes of controls on the sides of HostControl and saves which are open and their sizes.</summary>
	public class UltraDockManager : Component, ISupportInitialize
	{
		private const int LayoutMagic = 0x4B445349; // "ISDK"
		private int initCount;
		private Appearance splitterBarAppearance;
		private DockableControlPane activePane;
		internal readonly List<WindowDockingArea> Areas = new List<WindowDockingArea>();

		public UltraDockManager()
		{
			DockAreas = new DockAreasCollection(this);
		}

		public UltraDockManager(IContainer container) : this()
		{
			if (container != null)
				container.Add(this);
		}

		public event CancelablePaneEventHandler BeforeDockChangeStart;
		public event PaneEventHandler AfterDockChange;
		public event InitializePaneEventHandler InitializePane;
		public event CancelablePanesEventHandler BeforeSplitterDrag;
		public event PanesEventHandler AfterSplitterDrag;
		public event CancelableControlPaneEventHandler BeforeShowFlyout;
		public event ControlPaneEventHandler AfterHideFlyout;

		public DockAreasCollection DockAreas { get; private set; }
		public Control HostControl { get; set; }
		public AnimationSpeed AnimationSpeed { get; set; }
		public DragWindowStyle DragWindowStyle { get; set; }

		/// <summary>Colours of the splitter bars (BackColor fills them).</summary>
		public Appearance SplitterBarAppearance
		{
			get
			{
				if (splitterBarAppearance == null)
				{
					splitterBarAppearance = new Appearance();
					splitterBarAppearance.Changed += delegate { InvalidateAreas(); };
				}
				return splitterBarAppearance;
			}
		}

		public ControlPanesCollection ControlPanes
		{
			get
			{
				List<DockableControlPane> list = new List<DockableControlPane>();
				foreach (DockablePaneBase p in AllPanes())
					if (p is DockableControlPane)
						list.Add((DockableControlPane)p);
				return new ControlPanesCollection(list);
			}
		}

		/// <summary>The pane of the control, or null.</summary>
		public DockablePaneBase PaneFromControl(Control control)
		{
			foreach (DockableControlPane p in ControlPanes)
				if (p.Control == control)
					return p;
			return null;
		}

		internal DockableControlPane ActivePane
		{
			get { return activePane; }
			set { activePane = value; InvalidateAreas(); }
		}

		void ISupportInitialize.BeginInit()
		{
			initCount++;
		}

		void ISupportInitialize.EndInit()
		{
			if (initCount > 0)
				initCount--;
			if (initCount != 0)
				return;
			InitializePaneEventHandler h = InitializePane;
			foreach (DockablePaneBase p in AllPanes())
				if (h != null)
					h(this, new InitializePaneEventArgs(p));
			UpdateAreas();
		}

		/// <summary>
		/// Writes the layout (for each pane by id: open or closed, size, selected tab) as one length-prefixed block, so
		/// that another writer may follow in the same stream.
		/// </summary>
		public void SaveAsBinary(Stream stream)
		{
			List<DockablePaneBase> panes = AllPanes();
			LayoutBlock.Write(stream, LayoutMagic, w =>
			{
				w.Write(panes.Count);
				foreach (DockablePaneBase p in panes)
				{
					DockableControlPane cp = p as DockableControlPane;
					DockableGroupPane gp = p as DockableGroupPane;
					w.Write(p.Id.ToByteArray());
					w.Write(cp != null && cp.Closed);
					w.Write(p.Size.Width);
					w.Write(p.Size.Height);
					w.Write(gp == null ? -1 : gp.SelectedTabIndex);
				}
			});
		}

		/// <summary>Reads exactly one block written by SaveAsBinary and applies it to the panes of the same ids.</summary>
		public void LoadFromBinary(Stream stream)
		{
			Dictionary<Guid, DockablePaneBase> byId = new Dictionary<Guid, DockablePaneBase>();
			foreach (DockablePaneBase p in AllPanes())
				byId[p.Id] = p;
			using (BinaryReader r = LayoutBlock.Read(stream, LayoutMagic, "dock layout"))
			{
				int count = r.ReadInt32();
				for (int i = 0; i < count; i++)
				{
					Guid id = new Guid(r.ReadBytes(16));
					bool closed = r.ReadBoolean();
					Size size = new Size(r.ReadInt32(), r.ReadInt32());
					int selected = r.ReadInt32();
					DockablePaneBase p;
					if (!byId.TryGetValue(id, out p))
						continue;
					p.Size = size;
					if (p is DockableControlPane)
						((DockableControlPane)p).Closed = closed;
					else
						((DockableGroupPane)p).SelectedTabIndex = selected;
				}
			}
			UpdateAreas();
		}

		/// <summary>Every pane, depth first (areas, groups, control panes).</summary>
		internal List<DockablePaneBase> AllPanes()
		{
			List<DockablePaneBase> list = new List<DockablePaneBase>();
			foreach (DockAreaPane a in DockAreas)
				Collect(a, list);
			return list;
		}

		private static void Collect(DockablePaneBase pane, List<DockablePaneBase> list)
		{
			list.Add(pane);
			DockableGroupPane g = pane as DockableGroupPane;
			if (g != null)
				foreach (DockablePaneBase p in g.Panes)
					Collect(p, list);
		}

		/// <summary>The dock area pane whose controls the docking area holds.</summary>
		internal DockAreaPane AreaPaneOf(WindowDockingArea area)
		{
			foreach (DockAreaPane a in DockAreas)
			{
				List<DockablePaneBase> panes = new List<DockablePaneBase>();
				Collect(a, panes);
				foreach (DockablePaneBase p in panes)
				{
					DockableControlPane cp = p as DockableControlPane;
					if (cp != null && cp.Control != null && area.Contains(cp.Control))
						return a;
				}
			}
			return null;
		}

		/// <summary>Shows each docking area while one of its panes is open, sized by its pane, and lays it out.</summary>
		internal void UpdateAreas()
		{
			if (initCount > 0)
				return;
			foreach (WindowDockingArea area in Areas)
			{
				DockAreaPane a = AreaPaneOf(area);
				if (a == null)
					continue;
				bool shown = a.IsShown;
				if (shown)
				{
					if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
						area.Width = a.Size.Width + WindowDockingArea.SplitterWidth;
					else if (area.Dock == DockStyle.Top || area.Dock == DockStyle.Bottom)
						area.Height = a.Size.Height + WindowDockingArea.SplitterWidth;
				}
				area.Visible = shown;
				area.PerformLayout();
				area.Invalidate(true);
			}
		}

		private void InvalidateAreas()
		{
			foreach (WindowDockingArea area in Areas)
				area.Invalidate(true);
		}

		internal bool OnBeforeSplitterDrag(DockablePaneBase[] panes)
		{
			CancelablePanesEventArgs e = new CancelablePanesEventArgs(panes);
			if (BeforeSplitterDrag != null)
				BeforeSplitterDrag(this, e);
			return !e.Cancel;
		}

		internal void OnAfterSplitterDrag(DockablePaneBase[] panes)
		{
			if (AfterSplitterDrag != null)
				AfterSplitterDrag(this, new PanesEventArgs(panes));
		}
	}
}
