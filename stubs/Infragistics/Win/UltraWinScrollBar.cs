// Stand-in for Infragistics.Win.UltraWinScrollBar: UltraScrollBar, a control hosting a System.Windows.Forms
// horizontal or vertical scroll bar (as ScrollBarInfo.Orientation says) and passing on its Scroll event.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>The range, steps, position and orientation of an UltraScrollBar.</summary>
	public class ScrollBarInfo
	{
		private readonly UltraScrollBar owner;
		internal int minimum;
		internal int maximum = 100;
		internal int smallChange = 1;
		internal int largeChange = 10;
		internal int value;
		internal bool enabled = true;
		internal Orientation orientation = Orientation.Horizontal;

		internal ScrollBarInfo(UltraScrollBar owner) { this.owner = owner; }

		public int Minimum { get { return minimum; } set { minimum = value; if (maximum < value) maximum = value; owner.Apply(); } }
		public int Maximum { get { return maximum; } set { maximum = value; if (minimum > value) minimum = value; owner.Apply(); } }
		public int SmallChange { get { return smallChange; } set { smallChange = Math.Max(0, value); owner.Apply(); } }
		public int LargeChange { get { return largeChange; } set { largeChange = Math.Max(0, value); owner.Apply(); } }
		/// <summary>The position, kept within Minimum..Maximum.</summary>
		public int Value { get { return value; } set { this.value = value; owner.Apply(); } }
		public bool Enabled { get { return enabled; } set { enabled = value; owner.Apply(); } }
		public Orientation Orientation { get { return orientation; } set { orientation = value; owner.Apply(); } }
	}

	/// <summary>A scroll bar; Scroll is raised with the new position (e.NewValue) as the user scrolls.</summary>
	public class UltraScrollBar : Control, ISupportInitialize
	{
		private readonly ScrollBarInfo info;
		private ScrollBar bar;
		private bool applying;

		public UltraScrollBar()
		{
			info = new ScrollBarInfo(this);
			Size = new Size(100, 17);
			Apply();
		}

		public event ScrollEventHandler Scroll;

		public ScrollBarInfo ScrollBarInfo { get { return info; } }
		public Size NonAutoSize { get; set; }

		public int Minimum { get { return info.Minimum; } set { info.Minimum = value; } }
		public int Maximum { get { return info.Maximum; } set { info.Maximum = value; } }
		public int SmallChange { get { return info.SmallChange; } set { info.SmallChange = value; } }
		public int LargeChange { get { return info.LargeChange; } set { info.LargeChange = value; } }
		public int Value { get { return info.Value; } set { info.Value = value; } }

		/// <summary>Brings the hosted scroll bar in line with ScrollBarInfo (a new one when the orientation changes).</summary>
		internal void Apply()
		{
			info.value = Math.Max(info.minimum, Math.Min(info.maximum, info.value));
			bool vertical = info.orientation == Orientation.Vertical;
			if (bar == null || (bar is VScrollBar) != vertical)
			{
				if (bar != null)
				{
					Controls.Remove(bar);
					bar.Dispose();
				}
				bar = vertical ? (ScrollBar)new VScrollBar() : new HScrollBar();
				bar.Dock = DockStyle.Fill;
				bar.Scroll += BarScroll;
				Controls.Add(bar);
			}
			applying = true;
			try
			{
				// Widen the range first so that no intermediate value is out of range.
				bar.Minimum = Math.Min(bar.Minimum, info.minimum);
				bar.Maximum = Math.Max(bar.Maximum, info.maximum);
				bar.Value = info.value;
				bar.Minimum = info.minimum;
				bar.Maximum = info.maximum;
				bar.SmallChange = info.smallChange;
				bar.LargeChange = info.largeChange;
				bar.Value = info.value;
				bar.Enabled = info.enabled;
			}
			finally { applying = false; }
		}

		private void BarScroll(object sender, ScrollEventArgs e)
		{
			if (applying)
				return;
			info.value = e.NewValue;
			if (Scroll != null)
				Scroll(this, e);
		}

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
