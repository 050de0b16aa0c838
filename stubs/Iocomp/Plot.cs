// Stand-in for the Iocomp Plot control and its standard toolbar: a GDI+ line plot of channel traces against stacked or side-by-side Y axes, with a data cursor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Iocomp.Classes;
using Iocomp.Instrumentation.WF.Common;
using Iocomp.Instrumentation.WF.Plot;
using Iocomp.Types;

namespace Iocomp.Instrumentation.Plotting
{
	/// <summary>
	/// Draws each visible channel against its Y axis over the first X axis. Y axes with the same
	/// DockOrder share a column, each taking its DockPercentStart..Stop slice of the height. A click
	/// or drag in the data area moves the first data cursor, whose hint reports the followed
	/// channel's value; a drag on an axis scrolls or zooms it, and arrow keys scroll the axis last
	/// clicked.
	/// </summary>
	public class Plot : Control
	{
		private enum Drag
		{
			None,
			Cursor,
			Axis,
			Box
		}

		private struct YPlace
		{
			public PlotYAxis Axis;
			public Rectangle Column;
			public int Top;
			public int Bottom;
		}

		private int loading;
		private bool dirty;
		private int updateFrameRate = 50;
		private readonly Timer redrawTimer = new Timer();

		// Layout of the last paint, used to find what the mouse is over.
		private Rectangle dataArea;
		private Rectangle xBand;
		private readonly List<YPlace> yPlaces = new List<YPlace>();

		private Drag drag;
		private PlotAxis dragAxis;
		private PlotAxis focusAxis;
		private Point dragStart;
		private double dragMin;
		private double dragSpan;
		private Rectangle zoomBox;

		internal PlotToolBarCommandStyle MouseMode = PlotToolBarCommandStyle.ModeSelect;
		internal PlotToolBarCommandStyle AxisMode = PlotToolBarCommandStyle.AxisScroll;

		public Plot()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
			XAxes = new PlotCollection<PlotXAxis>(this);
			YAxes = new PlotCollection<PlotYAxis>(this);
			Channels = new PlotChannelCollection(this);
			DataCursors = new PlotDataCursorCollection(this);
			Labels = new PlotCollection<PlotLabelBase>(this);
			Legends = new PlotCollection<PlotLegendBase>(this);
			DataViews = new PlotCollection<PlotDataView>(this);
			Background = new PlotBackground(this);
			redrawTimer.Interval = 1000 / updateFrameRate;
			redrawTimer.Tick += delegate
			{
				if (dirty)
				{
					dirty = false;
					Invalidate();
				}
			};
		}

		public PlotCollection<PlotXAxis> XAxes { get; private set; }
		public PlotCollection<PlotYAxis> YAxes { get; private set; }
		public PlotChannelCollection Channels { get; private set; }
		public PlotDataCursorCollection DataCursors { get; private set; }
		public PlotCollection<PlotLabelBase> Labels { get; private set; }
		public PlotCollection<PlotLegendBase> Legends { get; private set; }
		public PlotCollection<PlotDataView> DataViews { get; private set; }
		public PlotBackground Background { get; private set; }

		/// <summary>Most redraws per second; changes are gathered until the next one.</summary>
		public int UpdateFrameRate
		{
			get { return updateFrameRate; }
			set
			{
				updateFrameRate = Math.Max(1, Math.Min(1000, value));
				redrawTimer.Interval = 1000 / updateFrameRate;
			}
		}

		public void LoadingBegin()
		{
			loading++;
		}

		public void LoadingEnd()
		{
			if (loading > 0)
			{
				loading--;
			}
			RequestRedraw();
		}

		internal void RequestRedraw()
		{
			if (loading == 0)
			{
				dirty = true;
			}
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			redrawTimer.Start();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				redrawTimer.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>The plot as it shows now.</summary>
		internal Bitmap ToBitmap()
		{
			Bitmap bitmap = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bitmap))
			{
				Render(g, new Rectangle(Point.Empty, bitmap.Size));
			}
			return bitmap;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Render(e.Graphics, ClientRectangle);
		}

		#region Drawing
		private void Render(Graphics g, Rectangle bounds)
		{
			if (bounds.Width <= 0 || bounds.Height <= 0)
			{
				return;
			}
			if (Background.Style == PlotBrushStyle.Gradient)
			{
				using (Brush brush = new LinearGradientBrush(bounds, Background.GradientStartColor, Background.GradientStopColor, LinearGradientMode.Vertical))
				{
					g.FillRectangle(brush, bounds);
				}
			}
			else
			{
				using (Brush brush = new SolidBrush(Background.GradientStartColor))
				{
					g.FillRectangle(brush, bounds);
				}
			}

			int lineHeight = Font.Height;
			int top = bounds.Top + 4;
			foreach (PlotLabelBase label in Labels)
			{
				if (label.Visible && !string.IsNullOrEmpty(label.Text))
				{
					TextRenderer.DrawText(g, label.Text, Font, new Rectangle(bounds.Left, top, bounds.Width, lineHeight), ForeColorOn(), TextFormatFlags.HorizontalCenter);
					top += lineHeight + 2;
				}
			}

			List<PlotChannelBase> legendChannels = Channels.Where(c => c.Visible).ToList();
			bool legend = Legends.Any(l => l.Visible) && legendChannels.Count > 0;
			int legendWidth = legend ? legendChannels.Max(c => TextRenderer.MeasureText(c.TitleText ?? "", Font).Width) + 28 : 0;

			PlotXAxis xAxis = XAxes.Count > 0 ? XAxes[0] : null;
			int bottomBand = 4;
			if (xAxis != null && xAxis.Visible)
			{
				bottomBand = 6 + lineHeight + (HasTitle(xAxis) ? lineHeight + xAxis.Title.MarginSpacing : 0);
			}

			var groups = YAxes.Where(a => a.Visible).GroupBy(a => a.DockOrder).OrderBy(grp => grp.Key).ToList();
			List<int> widths = groups.Select(grp => grp.Max(a => ColumnWidth(a))).ToList();
			int left = bounds.Left + 4 + widths.Sum();
			dataArea = new Rectangle(left, top, bounds.Right - legendWidth - 8 - left, bounds.Bottom - bottomBand - top);
			yPlaces.Clear();
			if (dataArea.Width < 10 || dataArea.Height < 10)
			{
				return;
			}
			xBand = new Rectangle(dataArea.Left, dataArea.Bottom, dataArea.Width, bottomBand);

			int x = bounds.Left + 4;
			for (int i = 0; i < groups.Count; i++)
			{
				foreach (PlotYAxis axis in groups[i])
				{
					YPlace place = new YPlace();
					place.Axis = axis;
					place.Column = new Rectangle(x, dataArea.Top, widths[i], dataArea.Height);
					place.Top = dataArea.Bottom - (int)(Clamp01(axis.DockPercentStop) * dataArea.Height);
					place.Bottom = dataArea.Bottom - (int)(Clamp01(axis.DockPercentStart) * dataArea.Height);
					yPlaces.Add(place);
				}
				x += widths[i];
			}

			using (Pen border = new Pen(Color.FromArgb(128, Color.Gray)))
			{
				g.DrawRectangle(border, dataArea);
			}
			if (xAxis != null && xAxis.Visible)
			{
				DrawXAxis(g, xAxis, lineHeight);
			}
			foreach (YPlace place in yPlaces)
			{
				DrawYAxis(g, place, lineHeight);
			}
			if (xAxis != null)
			{
				foreach (PlotChannelBase channel in Channels)
				{
					PlotChannelTrace trace = channel as PlotChannelTrace;
					if (trace != null && trace.Visible && trace.YAxis != null)
					{
						DrawTrace(g, trace, xAxis);
					}
				}
			}
			if (legend)
			{
				DrawLegend(g, legendChannels, new Rectangle(dataArea.Right + 4, dataArea.Top, legendWidth, dataArea.Height), lineHeight);
			}
			foreach (PlotDataCursorChannel cursor in DataCursors)
			{
				if (cursor.Visible)
				{
					DrawCursor(g, cursor);
				}
			}
			if (drag == Drag.Box)
			{
				using (Pen pen = new Pen(Color.White) { DashStyle = DashStyle.Dash })
				{
					g.DrawRectangle(pen, zoomBox);
				}
			}
		}

		private Color ForeColorOn()
		{
			return Background.Style == PlotBrushStyle.Gradient ? Color.White : ForeColor;
		}

		private static bool HasTitle(PlotAxis axis)
		{
			return axis.Title.Visible && !string.IsNullOrEmpty(axis.Title.Text);
		}

		private static double Clamp01(double value)
		{
			return Math.Max(0.0, Math.Min(1.0, value));
		}

		private int ColumnWidth(PlotYAxis axis)
		{
			int labels = Math.Max(TextRenderer.MeasureText(axis.TextFormatting.GetText(axis.ScaleRange.Min), Font).Width,
				TextRenderer.MeasureText(axis.TextFormatting.GetText(axis.ScaleRange.Max), Font).Width);
			return labels + 12 + (HasTitle(axis) ? Font.Height + axis.Title.MarginSpacing : 0);
		}

		private float XPixel(PlotXAxis axis, double value)
		{
			return (float)Math.Max(-1e5, Math.Min(1e5, dataArea.Left + axis.ValueToPercent(value) * dataArea.Width));
		}

		private static float YPixel(YPlace place, double value)
		{
			return (float)Math.Max(-1e5, Math.Min(1e5, place.Bottom - place.Axis.ValueToPercent(value) * (place.Bottom - place.Top)));
		}

		private void DrawXAxis(Graphics g, PlotXAxis axis, int lineHeight)
		{
			using (Pen pen = new Pen(axis.Color))
			using (Pen grid = new Pen(Color.FromArgb(60, axis.Color)))
			{
				g.DrawLine(pen, dataArea.Left, dataArea.Bottom, dataArea.Right, dataArea.Bottom);
				foreach (double tick in PlotScale.Ticks(axis.ScaleRange.Min, axis.ScaleRange.SafeSpan, dataArea.Width, 80))
				{
					int px = (int)XPixel(axis, tick);
					g.DrawLine(pen, px, dataArea.Bottom, px, dataArea.Bottom + 4);
					if (axis.GridLines.Visible)
					{
						g.DrawLine(grid, px, dataArea.Top, px, dataArea.Bottom);
					}
					string text = axis.TextFormatting.GetText(tick);
					int w = TextRenderer.MeasureText(text, Font).Width;
					TextRenderer.DrawText(g, text, Font, new Point(px - w / 2, dataArea.Bottom + 5), axis.Color);
				}
			}
			if (HasTitle(axis))
			{
				TextRenderer.DrawText(g, axis.Title.Text, Font,
					new Rectangle(dataArea.Left, dataArea.Bottom + 5 + lineHeight + axis.Title.MarginSpacing, dataArea.Width, lineHeight),
					axis.Color, TextFormatFlags.HorizontalCenter);
			}
		}

		private void DrawYAxis(Graphics g, YPlace place, int lineHeight)
		{
			PlotYAxis axis = place.Axis;
			int edge = place.Column.Right - 1;
			using (Pen pen = new Pen(axis.Color))
			using (Pen grid = new Pen(Color.FromArgb(60, axis.Color)))
			{
				g.DrawLine(pen, edge, place.Top, edge, place.Bottom);
				foreach (double tick in PlotScale.Ticks(axis.ScaleRange.Min, axis.ScaleRange.SafeSpan, place.Bottom - place.Top, 30))
				{
					int py = (int)YPixel(place, tick);
					g.DrawLine(pen, edge - 4, py, edge, py);
					if (axis.GridLines.Visible)
					{
						g.DrawLine(grid, dataArea.Left, py, dataArea.Right, py);
					}
					string text = axis.TextFormatting.GetText(tick);
					Size size = TextRenderer.MeasureText(text, Font);
					TextRenderer.DrawText(g, text, Font, new Point(edge - 5 - size.Width, py - size.Height / 2), axis.Color);
				}
			}
			if (HasTitle(axis))
			{
				GraphicsState state = g.Save();
				g.TranslateTransform(place.Column.Left + 2, (place.Top + place.Bottom) / 2f);
				g.RotateTransform(-90);
				using (Brush brush = new SolidBrush(axis.Color))
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center })
				{
					g.DrawString(axis.Title.Text, Font, brush, 0, 0, format);
				}
				g.Restore(state);
			}
		}

		private void DrawTrace(Graphics g, PlotChannelTrace trace, PlotXAxis xAxis)
		{
			YPlace place = yPlaces.FirstOrDefault(p => p.Axis == trace.YAxis);
			if (place.Axis == null || trace.Count == 0)
			{
				return;
			}
			// Only the points in view, with one more on each side; several points on one pixel
			// column become that column's first, lowest, highest and last.
			int first = Math.Max(0, trace.FirstIndexAtOrAfter(xAxis.ScaleRange.Min) - 1);
			int last = Math.Min(trace.Count - 1, trace.FirstIndexAtOrAfter(xAxis.ScaleRange.Max));
			List<PointF> points = new List<PointF>();
			int column = int.MinValue;
			float open = 0, low = 0, high = 0, close = 0;
			for (int i = first; i <= last; i++)
			{
				float px = XPixel(xAxis, trace[i].X);
				float py = YPixel(place, trace[i].Y);
				if (float.IsNaN(py))
				{
					continue;
				}
				if ((int)px != column)
				{
					AddColumn(points, column, open, low, high, close);
					column = (int)px;
					open = low = high = close = py;
				}
				else
				{
					low = Math.Min(low, py);
					high = Math.Max(high, py);
					close = py;
				}
			}
			AddColumn(points, column, open, low, high, close);

			GraphicsState state = g.Save();
			g.SetClip(new Rectangle(dataArea.Left, place.Top, dataArea.Width, place.Bottom - place.Top + 1));
			using (Pen pen = new Pen(trace.Color))
			using (Brush brush = new SolidBrush(trace.Color))
			{
				if (points.Count > 1)
				{
					g.DrawLines(pen, points.ToArray());
				}
				if (trace.Markers.Visible && last - first < 5000)
				{
					for (int i = first; i <= last; i++)
					{
						g.FillRectangle(brush, XPixel(xAxis, trace[i].X) - 2, YPixel(place, trace[i].Y) - 2, 4, 4);
					}
				}
			}
			g.Restore(state);
		}

		private static void AddColumn(List<PointF> points, int column, float open, float low, float high, float close)
		{
			if (column == int.MinValue)
			{
				return;
			}
			points.Add(new PointF(column, open));
			if (low != open)
			{
				points.Add(new PointF(column, low));
			}
			if (high != low)
			{
				points.Add(new PointF(column, high));
			}
			if (close != high)
			{
				points.Add(new PointF(column, close));
			}
		}

		private void DrawLegend(Graphics g, List<PlotChannelBase> channels, Rectangle area, int lineHeight)
		{
			int y = area.Top;
			foreach (PlotChannelBase channel in channels)
			{
				using (Brush brush = new SolidBrush(channel.Color))
				{
					g.FillRectangle(brush, area.Left, y + lineHeight / 2 - 2, 14, 4);
				}
				TextRenderer.DrawText(g, channel.TitleText ?? "", Font, new Point(area.Left + 18, y), ForeColorOn());
				y += lineHeight + 2;
			}
		}

		private void DrawCursor(Graphics g, PlotDataCursorChannel cursor)
		{
			PlotXAxis xAxis = cursor.XAxis;
			if (xAxis == null)
			{
				return;
			}
			float x = dataArea.Left + (float)(Clamp01(cursor.Pointer1.Position) * dataArea.Width);
			PlotChannelTrace channel = cursor.Channel;
			Color color = channel != null ? channel.Color : xAxis.Color;
			using (Pen pen = new Pen(color))
			{
				g.DrawLine(pen, x, dataArea.Top, x, dataArea.Bottom);
				if (!cursor.Follow())
				{
					return;
				}
				YPlace place = yPlaces.FirstOrDefault(p => p.Axis == cursor.YAxis);
				if (place.Axis == null)
				{
					return;
				}
				float y = place.Bottom - (float)(cursor.Pointer2.Position * (place.Bottom - place.Top));
				g.DrawLine(pen, x - 6, y, x + 6, y);
				g.DrawEllipse(pen, x - 3, y - 3, 6, 6);

				string text = cursor.HintText();
				Size size = TextRenderer.MeasureText(text, Font);
				Rectangle box = new Rectangle((int)x + 8, (int)y - size.Height - 8, size.Width + 4, size.Height + 2);
				if (box.Right > dataArea.Right)
				{
					box.X = (int)x - 8 - box.Width;
				}
				box.Y = Math.Max(dataArea.Top, Math.Min(dataArea.Bottom - box.Height, box.Y));
				g.FillRectangle(SystemBrushes.Info, box);
				using (Pen border = new Pen(cursor.Hint.Fill.Pen.Color))
				{
					g.DrawRectangle(border, box);
				}
				TextRenderer.DrawText(g, text, Font, new Point(box.Left + 2, box.Top + 1), SystemColors.InfoText);
			}
		}
		#endregion

		#region Mouse and keys
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (e.Button != MouseButtons.Left)
			{
				return;
			}
			dragStart = e.Location;
			if (dataArea.Contains(e.Location))
			{
				if (MouseMode == PlotToolBarCommandStyle.ModeZoomBox)
				{
					drag = Drag.Box;
					zoomBox = new Rectangle(e.Location, Size.Empty);
				}
				else if (DataCursors.Count > 0)
				{
					drag = Drag.Cursor;
					MoveCursor(e.X);
				}
				return;
			}
			PlotAxis axis = AxisAt(e.Location);
			if (axis != null)
			{
				drag = Drag.Axis;
				dragAxis = axis;
				focusAxis = axis;
				dragMin = axis.ScaleRange.Min;
				dragSpan = axis.ScaleRange.SafeSpan;
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			switch (drag)
			{
				case Drag.Cursor:
					MoveCursor(e.X);
					break;
				case Drag.Box:
					zoomBox = Rectangle.FromLTRB(Math.Min(dragStart.X, e.X), Math.Min(dragStart.Y, e.Y),
						Math.Max(dragStart.X, e.X), Math.Max(dragStart.Y, e.Y));
					zoomBox.Intersect(dataArea);
					RequestRedraw();
					break;
				case Drag.Axis:
					bool isX = dragAxis is PlotXAxis;
					int length = isX ? dataArea.Width : Math.Max(1, YPlaceOf(dragAxis).Bottom - YPlaceOf(dragAxis).Top);
					int moved = isX ? e.X - dragStart.X : dragStart.Y - e.Y;
					if (AxisMode == PlotToolBarCommandStyle.AxisZoom)
					{
						double span = dragSpan * Math.Exp(-moved / 100.0);
						dragAxis.ScaleRange.Min = dragMin + dragSpan / 2 - span / 2;
						dragAxis.ScaleRange.Span = span;
					}
					else
					{
						dragAxis.ScaleRange.Min = dragMin - moved * dragSpan / length;
					}
					break;
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			Drag ended = drag;
			drag = Drag.None;
			if (ended == Drag.Cursor)
			{
				DataCursors[0].RaiseMouseUp(e);
			}
			else if (ended == Drag.Axis)
			{
				dragAxis.RaiseMouseUp(e);
			}
			else if (ended == Drag.Box)
			{
				ZoomToBox();
			}
		}

		protected override bool IsInputKey(Keys keyData)
		{
			Keys key = keyData & Keys.KeyCode;
			return key == Keys.Left || key == Keys.Right || key == Keys.Up || key == Keys.Down || base.IsInputKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (focusAxis == null)
			{
				return;
			}
			int step = 0;
			if (e.KeyCode == Keys.Left || e.KeyCode == Keys.Down)
			{
				step = -1;
			}
			else if (e.KeyCode == Keys.Right || e.KeyCode == Keys.Up)
			{
				step = 1;
			}
			if (step != 0)
			{
				focusAxis.ScaleRange.Min += step * focusAxis.ScaleRange.SafeSpan / 20;
			}
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
			if (focusAxis != null)
			{
				focusAxis.RaiseKeyUp(e);
			}
		}

		private void MoveCursor(int x)
		{
			DataCursors[0].Pointer1.Position = Clamp01((x - dataArea.Left) / (double)dataArea.Width);
		}

		private PlotAxis AxisAt(Point point)
		{
			if (xBand.Contains(point) && XAxes.Count > 0)
			{
				return XAxes[0];
			}
			foreach (YPlace place in yPlaces)
			{
				if (point.X >= place.Column.Left && point.X < place.Column.Right && point.Y >= place.Top && point.Y <= place.Bottom)
				{
					return place.Axis;
				}
			}
			return null;
		}

		private YPlace YPlaceOf(PlotAxis axis)
		{
			return yPlaces.FirstOrDefault(p => p.Axis == axis);
		}

		private void ZoomToBox()
		{
			RequestRedraw();
			if (zoomBox.Width < 4 || zoomBox.Height < 4 || XAxes.Count == 0)
			{
				return;
			}
			PlotXAxis xAxis = XAxes[0];
			double xMin = xAxis.PercentToValue((zoomBox.Left - dataArea.Left) / (double)dataArea.Width);
			double xMax = xAxis.PercentToValue((zoomBox.Right - dataArea.Left) / (double)dataArea.Width);
			foreach (YPlace place in yPlaces.ToList())
			{
				int height = place.Bottom - place.Top;
				int top = Math.Max(place.Top, zoomBox.Top);
				int bottom = Math.Min(place.Bottom, zoomBox.Bottom);
				if (height > 0 && bottom > top)
				{
					double yMin = place.Axis.PercentToValue((place.Bottom - bottom) / (double)height);
					double yMax = place.Axis.PercentToValue((place.Bottom - top) / (double)height);
					place.Axis.ScaleRange.Min = yMin;
					place.Axis.ScaleRange.Span = yMax - yMin;
				}
			}
			xAxis.ScaleRange.Min = xMin;
			xAxis.ScaleRange.Span = xMax - xMin;
		}
		#endregion

		#region Toolbar commands
		internal void DoCommand(PlotToolBarCommandStyle command)
		{
			switch (command)
			{
				case PlotToolBarCommandStyle.ZoomIn:
					ZoomAll(0.5);
					break;
				case PlotToolBarCommandStyle.ZoomOut:
					ZoomAll(2.0);
					break;
				case PlotToolBarCommandStyle.AxisScroll:
				case PlotToolBarCommandStyle.AxisZoom:
					AxisMode = command;
					break;
				case PlotToolBarCommandStyle.ModeSelect:
				case PlotToolBarCommandStyle.ModeZoomBox:
				case PlotToolBarCommandStyle.ModeDataCursor:
					// Select and data-cursor modes both move the data cursor with the mouse.
					MouseMode = command;
					break;
				case PlotToolBarCommandStyle.BitmapCopy:
					using (Bitmap bitmap = ToBitmap())
					{
						Clipboard.SetImage(bitmap);
					}
					break;
				case PlotToolBarCommandStyle.BitmapSave:
					using (Bitmap bitmap = ToBitmap())
					{
						PlotExport.Save(bitmap, this);
					}
					break;
				case PlotToolBarCommandStyle.PrintPage:
				case PlotToolBarCommandStyle.PrintPreview:
				case PlotToolBarCommandStyle.PrintSetup:
					PlotExport.Print(command, ToBitmap, this);
					break;
			}
		}

		/// <summary>Multiplies the span of the X axis and every visible Y axis, keeping their centres.</summary>
		private void ZoomAll(double factor)
		{
			foreach (PlotAxis axis in XAxes.Cast<PlotAxis>().Take(1).Concat(YAxes.Where(a => a.Visible)))
			{
				double span = axis.ScaleRange.SafeSpan;
				axis.ScaleRange.Min = axis.ScaleRange.Min + span / 2 - span * factor / 2;
				axis.ScaleRange.Span = span * factor;
			}
		}
		#endregion
	}

	/// <summary>
	/// The plot's toolbar: each PlotToolBarButton runs its command on Plot. Of the axis-mode and
	/// mouse-mode buttons, the one clicked last stays pushed.
	/// </summary>
	public class PlotToolBarStandard : ToolBar
	{
		private static readonly PlotToolBarCommandStyle[][] Groups =
		{
			new[] { PlotToolBarCommandStyle.AxisScroll, PlotToolBarCommandStyle.AxisZoom },
			new[] { PlotToolBarCommandStyle.ModeSelect, PlotToolBarCommandStyle.ModeZoomBox, PlotToolBarCommandStyle.ModeDataCursor }
		};

		public Plot Plot { get; set; }

		public void LoadingBegin()
		{
		}

		public void LoadingEnd()
		{
		}

		protected override void OnButtonClick(ToolBarButtonClickEventArgs e)
		{
			base.OnButtonClick(e);
			PlotToolBarButton button = e.Button as PlotToolBarButton;
			if (button == null || Plot == null)
			{
				return;
			}
			foreach (PlotToolBarCommandStyle[] group in Groups)
			{
				if (Array.IndexOf(group, button.Command) >= 0)
				{
					foreach (ToolBarButton other in Buttons)
					{
						PlotToolBarButton plotButton = other as PlotToolBarButton;
						if (plotButton != null && Array.IndexOf(group, plotButton.Command) >= 0)
						{
							plotButton.Pushed = plotButton == button;
						}
					}
				}
			}
			Plot.DoCommand(button.Command);
		}
	}
}
