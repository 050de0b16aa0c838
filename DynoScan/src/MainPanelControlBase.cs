using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DynoScan
{
	/// <summary>
	/// Base of the screens' main panels. The child windows of a screen are stacked from top to
	/// bottom in the order they were added, with a splitter between two windows so the user can
	/// share the height between them; the first window fills what is left.
	/// </summary>
	public class MainPanelControlBase : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Smallest height a window can be given by a splitter.
		/// </summary>
		private const int MinWindowHeight = 40;

		private System.ComponentModel.Container components = null;
		private ArrayList windows = new ArrayList();
		private ArrayList splitters = new ArrayList();
		private int lastHeight = 0;

		public MainPanelControlBase()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.Name = "MainPanelControlBase";
			this.Size = new System.Drawing.Size(600, 400);
		}
		#endregion

		/// <summary>
		/// Adds a window below the others. The callers add it to Controls first; a window not yet
		/// in Controls is added here.
		/// </summary>
		protected void AddWindow(Control window)
		{
			if (window == null || windows.Contains(window))
				return;

			if (!Controls.Contains(window))
				Controls.Add(window);

			// A splitter goes between the last window and the new one.
			if (windows.Count > 0)
			{
				Splitter splitter = new Splitter();
				splitter.Dock = DockStyle.Bottom;
				splitter.Height = 4;
				splitter.MinSize = MinWindowHeight;
				splitter.MinExtra = MinWindowHeight;
				splitter.BackColor = SystemColors.ControlDark;
				Controls.Add(splitter);
				splitters.Add(splitter);
			}
			windows.Add(window);

			// A new window shows the grid font chosen in Options, as the open ones do.
			LiveDataControlBase dataControl = window as LiveDataControlBase;
			if (dataControl != null)
				dataControl.SetFontData(MainApp.Options.FontData, MainApp.Options.FontColor);

			ArrangeWindows();
		}

		/// <summary>
		/// Removes the window and the splitter above it (below it for the top window) and
		/// disposes the window. A window that is not in this panel is ignored.
		/// </summary>
		public void DeleteWindow(Control window)
		{
			int index = windows.IndexOf(window);
			if (index < 0)
				return;

			SuspendLayout();
			windows.RemoveAt(index);
			Controls.Remove(window);

			if (splitters.Count > 0)
			{
				int splitterIndex = (index > 0) ? index - 1 : 0;
				Splitter splitter = (Splitter)splitters[splitterIndex];
				splitters.RemoveAt(splitterIndex);
				Controls.Remove(splitter);
				splitter.Dispose();
			}
			window.Dispose();

			ArrangeWindows();
			ResumeLayout(true);
		}

		/// <summary>
		/// Removes and disposes every window of this panel.
		/// </summary>
		public void ClearWindows()
		{
			SuspendLayout();
			while (windows.Count > 0)
			{
				Control window = (Control)windows[windows.Count - 1];
				windows.RemoveAt(windows.Count - 1);
				Controls.Remove(window);
				window.Dispose();
			}
			foreach (Splitter splitter in splitters)
			{
				Controls.Remove(splitter);
				splitter.Dispose();
			}
			splitters.Clear();
			ResumeLayout(true);
		}

		/// <summary>
		/// Docks the windows in order: each but the first at the bottom, with its splitter above
		/// it, and the first one filling the rest; every window gets the same share of the height.
		/// </summary>
		private void ArrangeWindows()
		{
			SuspendLayout();

			int count = windows.Count;
			int share = 0;
			if (count > 0)
			{
				int splitterHeight = 0;
				foreach (Splitter splitter in splitters)
					splitterHeight += splitter.Height;
				share = Math.Max(MinWindowHeight, (ClientSize.Height - splitterHeight) / count);
			}

			// Docking runs from the highest child index down, so the top window gets index 0 and
			// the bottom window, docked first at the bottom edge, the highest of them; other
			// children (toolbar dock areas) stay above and are docked first, at the edges. The
			// windows thus stand in Controls from the top down, the order in which the saved
			// layout lists and reopens them.
			int childIndex = 0;
			for (int i = 0; i < count; i++)
			{
				Control window = (Control)windows[i];
				if (i == 0)
				{
					window.Dock = DockStyle.Fill;
				}
				else
				{
					window.Dock = DockStyle.Bottom;
					window.Height = share;
					Controls.SetChildIndex((Control)splitters[i - 1], childIndex++);
				}
				Controls.SetChildIndex(window, childIndex++);
			}

			ResumeLayout(true);
		}

		/// <summary>
		/// Keeps the windows' shares of the height when the panel is resized, so they follow the
		/// main window and keep what the user set with the splitters.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);

			int height = ClientSize.Height;
			if (height <= 0)
				return;

			if (lastHeight > 0 && height != lastHeight)
			{
				for (int i = 1; i < windows.Count; i++)
				{
					Control window = (Control)windows[i];
					window.Height = Math.Max(MinWindowHeight, (int)((long)window.Height * height / lastHeight));
				}
			}
			lastHeight = height;
		}
	}
}
