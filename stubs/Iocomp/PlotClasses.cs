// Stand-in for the Iocomp plot library's plot objects (Iocomp.Classes): axes, channel traces, data cursor, labels, legends, data views.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Iocomp.Instrumentation.Plotting;
using Iocomp.Types;

namespace Iocomp.Classes
{
	/// <summary>
	/// A piece of a plot. Changing it asks the plot that holds it for a redraw.
	/// </summary>
	public abstract class PlotPart
	{
		internal PlotPart Parent;

		internal virtual Plot Plot
		{
			get { return Parent == null ? null : Parent.Plot; }
		}

		protected void Set<T>(ref T field, T value)
		{
			if (!EqualityComparer<T>.Default.Equals(field, value))
			{
				field = value;
				Changed();
			}
		}

		internal void Changed()
		{
			Plot plot = Plot;
			if (plot != null)
			{
				plot.RequestRedraw();
			}
		}
	}

	/// <summary>
	/// An object held in one of a plot's collections.
	/// </summary>
	public abstract class PlotObject : PlotPart
	{
		internal Plot Owner;
		private string titleText;
		private bool visible = true;
		private int dockOrder;

		internal override Plot Plot
		{
			get { return Owner; }
		}

		public string Name { get; set; }
		public bool UserCanEdit { get; set; }

		public virtual string TitleText
		{
			get { return titleText; }
			set { Set(ref titleText, value); }
		}

		public bool Visible
		{
			get { return visible; }
			set { Set(ref visible, value); }
		}

		public int DockOrder
		{
			get { return dockOrder; }
			set { Set(ref dockOrder, value); }
		}
	}

	/// <summary>
	/// A plot's list of objects of one kind, by index or by name.
	/// </summary>
	public class PlotCollection<T> : IEnumerable<T> where T : PlotObject
	{
		internal readonly List<T> Items = new List<T>();
		private readonly Plot plot;

		internal PlotCollection(Plot plot)
		{
			this.plot = plot;
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public T this[int index]
		{
			get { return Items[index]; }
		}

		/// <summary>The first object with this name, or null.</summary>
		public T this[string name]
		{
			get { return Items.Find(item => item.Name == name); }
		}

		public int Add(T item)
		{
			item.Owner = plot;
			Items.Add(item);
			plot.RequestRedraw();
			return Items.Count - 1;
		}

		public void Clear()
		{
			foreach (T item in Items)
			{
				item.Owner = null;
			}
			Items.Clear();
			plot.RequestRedraw();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// The objects of a collection seen as one derived type (Channels.Trace[i], DataCursors.Channel[i]).
	/// </summary>
	public class PlotCast<T> where T : class
	{
		private readonly IList list;

		internal PlotCast(IList list)
		{
			this.list = list;
		}

		public T this[int index]
		{
			get { return (T)list[index]; }
		}
	}

	public class PlotChannelCollection : PlotCollection<PlotChannelBase>
	{
		internal PlotChannelCollection(Plot plot) : base(plot)
		{
			Trace = new PlotCast<PlotChannelTrace>(Items);
		}

		public PlotCast<PlotChannelTrace> Trace { get; private set; }
	}

	public class PlotDataCursorCollection : PlotCollection<PlotDataCursorChannel>
	{
		internal PlotDataCursorCollection(Plot plot) : base(plot)
		{
			Channel = new PlotCast<PlotDataCursorChannel>(Items);
		}

		public PlotCast<PlotDataCursorChannel> Channel { get; private set; }
	}

	public class PlotBackground : PlotPart
	{
		private Color gradientStartColor = SystemColors.Window;
		private Color gradientStopColor = SystemColors.Window;
		private PlotBrushStyle style;

		internal PlotBackground(Plot plot)
		{
			owner = plot;
		}

		private readonly Plot owner;

		internal override Plot Plot
		{
			get { return owner; }
		}

		public Color GradientStartColor
		{
			get { return gradientStartColor; }
			set { Set(ref gradientStartColor, value); }
		}

		public Color GradientStopColor
		{
			get { return gradientStopColor; }
			set { Set(ref gradientStopColor, value); }
		}

		public PlotBrushStyle Style
		{
			get { return style; }
			set { Set(ref style, value); }
		}
	}

	/// <summary>
	/// The range an axis shows: Min to Min + Span. A lower limit on Min applies while it is enabled.
	/// </summary>
	public class PlotScaleRange : PlotPart
	{
		private double min;
		private double span = 10.0;

		internal PlotScaleRange(PlotPart parent)
		{
			Parent = parent;
		}

		public double Min
		{
			get { return min; }
			set
			{
				if (LimitMinLowerEnabled && value < LimitMinLowerValue)
				{
					value = LimitMinLowerValue;
				}
				Set(ref min, value);
			}
		}

		public double Span
		{
			get { return span; }
			set { Set(ref span, value); }
		}

		public double Max
		{
			get { return min + span; }
			set { Span = value - min; }
		}

		public bool LimitMinLowerEnabled { get; set; }
		public double LimitMinLowerValue { get; set; }
		public double LimitMaxUpperValue { get; set; }
		public bool LimitSpanUpperEnabled { get; set; }
		public bool LimitSpanLowerEnabled { get; set; }

		/// <summary>The span used for drawing and conversions, never zero.</summary>
		internal double SafeSpan
		{
			get { return span > 0 ? span : (span < 0 ? -span : 1.0); }
		}
	}

	public class PlotTextFormatting : PlotPart
	{
		private int precision = 2;

		internal PlotTextFormatting(PlotPart parent)
		{
			Parent = parent;
		}

		/// <summary>Digits after the decimal point.</summary>
		public int Precision
		{
			get { return precision; }
			set { Set(ref precision, Math.Max(0, Math.Min(15, value))); }
		}

		public string GetText(double value)
		{
			return value.ToString("F" + precision, CultureInfo.CurrentCulture);
		}
	}

	public class PlotScaleDisplay : PlotPart
	{
		internal PlotScaleDisplay(PlotPart parent)
		{
			Parent = parent;
			TextFormatting = new PlotTextFormatting(this);
		}

		public PlotTextFormatting TextFormatting { get; private set; }
	}

	public class PlotAxisTitle : PlotPart
	{
		private string text;
		private bool visible = true;
		private int marginSpacing = 4;

		internal PlotAxisTitle(PlotPart parent)
		{
			Parent = parent;
		}

		public string Text
		{
			get { return text; }
			set { Set(ref text, value); }
		}

		public bool Visible
		{
			get { return visible; }
			set { Set(ref visible, value); }
		}

		/// <summary>Pixels between the title and the scale labels.</summary>
		public int MarginSpacing
		{
			get { return marginSpacing; }
			set { Set(ref marginSpacing, value); }
		}
	}

	public class PlotGridLines : PlotPart
	{
		private bool visible = true;

		internal PlotGridLines(PlotPart parent)
		{
			Parent = parent;
		}

		public bool Visible
		{
			get { return visible; }
			set { Set(ref visible, value); }
		}
	}

	public class PlotAxisTracking
	{
		private readonly PlotAxis axis;

		internal PlotAxisTracking(PlotAxis axis)
		{
			this.axis = axis;
		}

		/// <summary>Rescales the axis to the extent of all data drawn against it.</summary>
		public void ZoomToFitAll()
		{
			axis.ZoomToFit();
		}
	}

	public abstract class PlotAxis : PlotObject
	{
		private Color color = Color.White;

		protected PlotAxis()
		{
			ScaleRange = new PlotScaleRange(this);
			ScaleDisplay = new PlotScaleDisplay(this);
			Title = new PlotAxisTitle(this);
			GridLines = new PlotGridLines(this);
			Tracking = new PlotAxisTracking(this);
		}

		public PlotScaleRange ScaleRange { get; private set; }
		public PlotScaleDisplay ScaleDisplay { get; private set; }
		public PlotAxisTitle Title { get; private set; }
		public PlotGridLines GridLines { get; private set; }
		public PlotAxisTracking Tracking { get; private set; }

		public PlotTextFormatting TextFormatting
		{
			get { return ScaleDisplay.TextFormatting; }
		}

		public Color Color
		{
			get { return color; }
			set { Set(ref color, value); }
		}

		public double Min
		{
			get { return ScaleRange.Min; }
			set { ScaleRange.Min = value; }
		}

		public override string TitleText
		{
			get { return Title.Text; }
			set { Title.Text = value; }
		}

		public event MouseEventHandler MouseUp;
		public event KeyEventHandler KeyUp;

		/// <summary>The value at a fraction (0 to 1) of the axis.</summary>
		public double PercentToValue(double percent)
		{
			return ScaleRange.Min + percent * ScaleRange.SafeSpan;
		}

		internal double ValueToPercent(double value)
		{
			return (value - ScaleRange.Min) / ScaleRange.SafeSpan;
		}

		/// <summary>The traces drawn against this axis.</summary>
		internal abstract IEnumerable<PlotChannelTrace> Traces();

		internal abstract double Coordinate(PlotDataPoint point);

		internal void ZoomToFit()
		{
			double low = double.MaxValue;
			double high = double.MinValue;
			foreach (PlotChannelTrace trace in Traces())
			{
				for (int i = 0; i < trace.Count; i++)
				{
					double v = Coordinate(trace[i]);
					if (double.IsNaN(v) || double.IsInfinity(v))
					{
						continue;
					}
					low = Math.Min(low, v);
					high = Math.Max(high, v);
				}
			}
			if (low > high)
			{
				return;
			}
			double span = high - low;
			if (span <= 0)
			{
				span = low == 0 ? 1.0 : Math.Abs(low) * 0.1;
				low -= span / 2;
			}
			// The lower limit may raise Min; the top stays where the data ends.
			double top = low + span;
			ScaleRange.Min = low;
			ScaleRange.Span = top > ScaleRange.Min ? top - ScaleRange.Min : span;
		}

		internal void RaiseMouseUp(MouseEventArgs e)
		{
			if (MouseUp != null)
			{
				MouseUp(this, e);
			}
		}

		internal void RaiseKeyUp(KeyEventArgs e)
		{
			if (KeyUp != null)
			{
				KeyUp(this, e);
			}
		}
	}

	public class PlotXAxis : PlotAxis
	{
		internal override IEnumerable<PlotChannelTrace> Traces()
		{
			if (Plot == null)
			{
				yield break;
			}
			foreach (PlotChannelBase channel in Plot.Channels)
			{
				PlotChannelTrace trace = channel as PlotChannelTrace;
				if (trace != null)
				{
					yield return trace;
				}
			}
		}

		internal override double Coordinate(PlotDataPoint point)
		{
			return point.X;
		}
	}

	public class PlotYAxis : PlotAxis
	{
		private double dockPercentStart;
		private double dockPercentStop = 1.0;

		/// <summary>Bottom of the axis as a fraction of the data area's height.</summary>
		public double DockPercentStart
		{
			get { return dockPercentStart; }
			set { Set(ref dockPercentStart, value); }
		}

		/// <summary>Top of the axis as a fraction of the data area's height.</summary>
		public double DockPercentStop
		{
			get { return dockPercentStop; }
			set { Set(ref dockPercentStop, value); }
		}

		internal override IEnumerable<PlotChannelTrace> Traces()
		{
			if (Plot == null)
			{
				yield break;
			}
			foreach (PlotChannelBase channel in Plot.Channels)
			{
				PlotChannelTrace trace = channel as PlotChannelTrace;
				if (trace != null && trace.YAxis == this)
				{
					yield return trace;
				}
			}
		}

		internal override double Coordinate(PlotDataPoint point)
		{
			return point.Y;
		}
	}

	public class PlotDataPoint
	{
		internal PlotDataPoint(double x, double y)
		{
			X = x;
			Y = y;
		}

		public double X { get; private set; }
		public double Y { get; private set; }
	}

	public class PlotMarkers : PlotPart
	{
		private bool visible;

		internal PlotMarkers(PlotPart parent)
		{
			Parent = parent;
		}

		public bool Visible
		{
			get { return visible; }
			set { Set(ref visible, value); }
		}
	}

	public class PlotChannelBase : PlotObject
	{
		private Color color = Color.Red;
		private string yAxisName;

		public Color Color
		{
			get { return color; }
			set { Set(ref color, value); }
		}

		/// <summary>Name of the Y axis the channel is drawn against; without one it uses the first Y axis.</summary>
		public string YAxisName
		{
			get { return yAxisName; }
			set { Set(ref yAxisName, value); }
		}

		public PlotYAxis YAxis
		{
			get
			{
				if (Plot == null)
				{
					return null;
				}
				PlotYAxis axis = yAxisName == null ? null : Plot.YAxes[yAxisName];
				if (axis == null && Plot.YAxes.Count > 0)
				{
					axis = Plot.YAxes[0];
				}
				return axis;
			}
		}
	}

	/// <summary>
	/// A channel of X,Y points, drawn as a line in the order they were added.
	/// </summary>
	public class PlotChannelTrace : PlotChannelBase
	{
		private readonly List<PlotDataPoint> points = new List<PlotDataPoint>();

		public PlotChannelTrace()
		{
			Markers = new PlotMarkers(this);
		}

		public PlotMarkers Markers { get; private set; }

		public int Count
		{
			get { return points.Count; }
		}

		public PlotDataPoint this[int index]
		{
			get { return points[index]; }
		}

		public int AddXY(double x, double y)
		{
			points.Add(new PlotDataPoint(x, y));
			Changed();
			return points.Count - 1;
		}

		public double GetX(int index)
		{
			return points[index].X;
		}

		/// <summary>
		/// The channel's value at x, interpolated between the points around it; NaN without points.
		/// </summary>
		internal double ValueAt(double x)
		{
			if (points.Count == 0)
			{
				return double.NaN;
			}
			int i = FirstIndexAtOrAfter(x);
			if (i == 0)
			{
				return points[0].Y;
			}
			if (i >= points.Count)
			{
				return points[points.Count - 1].Y;
			}
			PlotDataPoint a = points[i - 1];
			PlotDataPoint b = points[i];
			if (b.X <= a.X)
			{
				return b.Y;
			}
			return a.Y + (b.Y - a.Y) * (x - a.X) / (b.X - a.X);
		}

		/// <summary>Index of the first point with X at or after x (points rise in X).</summary>
		internal int FirstIndexAtOrAfter(double x)
		{
			int low = 0;
			int high = points.Count;
			while (low < high)
			{
				int mid = (low + high) / 2;
				if (points[mid].X < x)
				{
					low = mid + 1;
				}
				else
				{
					high = mid;
				}
			}
			return low;
		}
	}

	public class PlotPen : PlotPart
	{
		private Color color = SystemColors.InfoText;

		internal PlotPen(PlotPart parent)
		{
			Parent = parent;
		}

		public Color Color
		{
			get { return color; }
			set { Set(ref color, value); }
		}
	}

	public class PlotFill : PlotPart
	{
		internal PlotFill(PlotPart parent)
		{
			Parent = parent;
			Pen = new PlotPen(this);
		}

		public PlotPen Pen { get; private set; }
	}

	public class PlotDataCursorHint : PlotPart
	{
		internal PlotDataCursorHint(PlotPart parent)
		{
			Parent = parent;
			Fill = new PlotFill(this);
		}

		public PlotFill Fill { get; private set; }
	}

	public class PlotDataCursorPointer : PlotPart
	{
		private double position;

		internal PlotDataCursorPointer(PlotPart parent, double position)
		{
			Parent = parent;
			this.position = position;
		}

		/// <summary>Place of the pointer as a fraction (0 to 1) of its axis.</summary>
		public double Position
		{
			get { return position; }
			set { Set(ref position, value); }
		}
	}

	public delegate void PlotDataCursorCustomizeHintTextEventHandler(object sender, PlotDataCursorCustomizeHintTextEventArgs e);

	public class PlotDataCursorCustomizeHintTextEventArgs : EventArgs
	{
		public PlotDataCursorCustomizeHintTextEventArgs(PlotDataCursorChannel dataCursor, string text)
		{
			DataCursor = dataCursor;
			Text = text;
		}

		public PlotDataCursorChannel DataCursor { get; private set; }
		public string Text { get; set; }
	}

	/// <summary>
	/// A data cursor that follows one channel: Pointer1 is its place along the X axis and Pointer2
	/// the channel's value there along the channel's Y axis. Its hint reports them.
	/// </summary>
	public class PlotDataCursorChannel : PlotObject
	{
		private string channelName;
		private PlotDataCursorMultipleStyle style;

		public PlotDataCursorChannel()
		{
			Pointer1 = new PlotDataCursorPointer(this, 0.5);
			Pointer2 = new PlotDataCursorPointer(this, 0.5);
			Hint = new PlotDataCursorHint(this);
		}

		public PlotDataCursorPointer Pointer1 { get; private set; }
		public PlotDataCursorPointer Pointer2 { get; private set; }
		public PlotDataCursorHint Hint { get; private set; }

		public PlotDataCursorMultipleStyle Style
		{
			get { return style; }
			set { Set(ref style, value); }
		}

		/// <summary>The channel followed; without a matching name, the plot's first channel.</summary>
		public string ChannelName
		{
			get { return channelName; }
			set { Set(ref channelName, value); }
		}

		public event PlotDataCursorCustomizeHintTextEventHandler CustomizeHintText;
		public event MouseEventHandler MouseUp;

		internal PlotChannelTrace Channel
		{
			get
			{
				if (Plot == null)
				{
					return null;
				}
				PlotChannelTrace channel = channelName == null ? null : Plot.Channels[channelName] as PlotChannelTrace;
				if (channel == null && Plot.Channels.Count > 0)
				{
					channel = Plot.Channels[0] as PlotChannelTrace;
				}
				return channel;
			}
		}

		public PlotXAxis XAxis
		{
			get { return Plot == null || Plot.XAxes.Count == 0 ? null : Plot.XAxes[0]; }
		}

		public PlotYAxis YAxis
		{
			get { return Channel == null ? null : Channel.YAxis; }
		}

		public string YAxisName
		{
			get { return Channel == null ? null : Channel.YAxisName; }
		}

		/// <summary>
		/// Puts Pointer2 on the channel's value at Pointer1. False when there is nothing to follow.
		/// </summary>
		internal bool Follow()
		{
			PlotChannelTrace channel = Channel;
			if (XAxis == null || channel == null || channel.YAxis == null || channel.Count == 0)
			{
				return false;
			}
			double y = channel.ValueAt(XAxis.PercentToValue(Pointer1.Position));
			Pointer2.Position = channel.YAxis.ValueToPercent(y);
			return true;
		}

		/// <summary>The hint's text for the style, as changed by CustomizeHintText handlers.</summary>
		internal string HintText()
		{
			PlotXAxis x = XAxis;
			PlotYAxis y = YAxis;
			double x1 = x.PercentToValue(Pointer1.Position);
			double x2 = x.PercentToValue(Pointer2.Position);
			double y1 = y.PercentToValue(Pointer1.Position);
			double y2 = y.PercentToValue(Pointer2.Position);
			string text;
			switch (style)
			{
				case PlotDataCursorMultipleStyle.ValueX:
					text = x.TextFormatting.GetText(x1);
					break;
				case PlotDataCursorMultipleStyle.ValueY:
					text = y.TextFormatting.GetText(y2);
					break;
				case PlotDataCursorMultipleStyle.DeltaX:
					text = x.TextFormatting.GetText(Math.Abs(x2 - x1));
					break;
				case PlotDataCursorMultipleStyle.DeltaY:
					text = y.TextFormatting.GetText(Math.Abs(y2 - y1));
					break;
				default:
					text = y.TextFormatting.GetText(y2) + ", " + x.TextFormatting.GetText(x1);
					break;
			}
			if (CustomizeHintText != null)
			{
				PlotDataCursorCustomizeHintTextEventArgs e = new PlotDataCursorCustomizeHintTextEventArgs(this, text);
				CustomizeHintText(this, e);
				text = e.Text;
			}
			return text;
		}

		internal void RaiseMouseUp(MouseEventArgs e)
		{
			if (MouseUp != null)
			{
				MouseUp(this, e);
			}
		}
	}

	public class PlotDataView : PlotObject
	{
		public bool ContextMenuEnabled { get; set; }
	}

	public class PlotLabelBase : PlotObject
	{
		private string text;

		public string Text
		{
			get { return text; }
			set { Set(ref text, value); }
		}
	}

	public class PlotLabelBasic : PlotLabelBase
	{
	}

	public class PlotLegendBase : PlotObject
	{
	}

	public class PlotLegendBasic : PlotLegendBase
	{
		public bool ContextMenuEnabled { get; set; }
	}

	/// <summary>
	/// A toolbar button that runs a plot command when clicked on a PlotToolBarStandard.
	/// </summary>
	public class PlotToolBarButton : ToolBarButton
	{
		public PlotToolBarCommandStyle Command { get; set; }

		public void LoadingBegin()
		{
		}

		public void LoadingEnd()
		{
		}
	}
}
