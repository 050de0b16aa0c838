// The native line graph behind DynoScanCommon.LineGraph, written in C#: CLineGraph (236 bytes) holds a
// GCHandle of a LineGraphEngine, and the Module functions fgd..fig forward to that engine.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DynoC2cli;

namespace DynoC2cli
{
	public struct HWND__ { }
	public struct HDC__ { }

	[StructLayout(LayoutKind.Sequential, Size = 236)]
	public struct CLineGraph
	{
		public IntPtr engine;	// GCHandle of the LineGraphEngine
	}

	/// <summary>
	/// Keeps each plot's points (index 0 is the newest; at most maxPoints, or the area's width when
	/// maxPoints is 0), each plot's Y range and zoomed window (its lower edge, the Y scroll position, and a
	/// zoom level halving the range), the X zoom (maxPoints / zoomX points in view) and X scroll (points
	/// back from the newest), and the marker (a point index). Draws with GDI+ on the control behind the
	/// window handle: the newest point at the right for DirectionX.LEFT (RIGHT_TO_LEFT), at the left for RIGHT.
	/// </summary>
	internal sealed class LineGraphEngine
	{
		static readonly Color[] colors = { Color.Red, Color.Blue };	// the colours of the plots' labels
		IntPtr hWnd;
		Rectangle area;
		int tickX, tickY, maxPoints, plots, zoomX = 1, posX, marker;
		bool newestRight = true, markerOn;
		List<int>[] data = new List<int>[0];
		int[] minY = new int[0], maxY = new int[0], lowY = new int[0], levelY = new int[0];
		bool[] hidden = new bool[0];

		internal static unsafe LineGraphEngine Of(CLineGraph* p)
		{
			return (LineGraphEngine)GCHandle.FromIntPtr(p->engine).Target;
		}

		/// <summary>The native destructor: lets the engine go.</summary>
		internal static unsafe void Free(CLineGraph* p)
		{
			GCHandle.FromIntPtr(p->engine).Free();
		}

		internal void Create(DynoScanCommon.LineGraph.Init init, IntPtr hWnd)
		{
			this.hWnd = hWnd;
			Resize(init.size);
			tickX = init.tickSpacingX;
			tickY = init.tickSpacingY;
			newestRight = init.graphDirX == DynoScanCommon.LineGraph.DirectionX.LEFT;
			maxPoints = init.maxPoints;
			plots = init.plots;
			data = new List<int>[plots];
			for (int i = 0; i < plots; i++)
				data[i] = new List<int>();
			minY = (int[])init.minY.Clone();
			maxY = (int[])init.maxY.Clone();
			lowY = (int[])init.minY.Clone();
			levelY = new int[plots];
			hidden = new bool[plots];
		}

		internal void Resize(Rectangle r)
		{
			area = new Rectangle(Point.Empty, r.Size);
		}

		int Full { get { return maxPoints > 0 ? maxPoints : Math.Max(1, area.Width); } }
		int SpanX { get { return Math.Max(1, Full / zoomX); } }
		bool Has(int plot) { return plot >= 0 && plot < data.Length; }
		int RangeY(int plot) { return (maxY[plot] - minY[plot]) >> levelY[plot]; }

		internal bool AddPoint(int plot, int value)
		{
			if (plot < 0 || plot >= plots)
				return false;
			data[plot].Add(value);
			if (data[plot].Count > Full)
				data[plot].RemoveAt(0);
			Draw();
			return true;
		}

		internal int GetPoint(int plot, int x)
		{
			return Has(plot) && x >= 0 && x < data[plot].Count ? data[plot][data[plot].Count - 1 - x] : 0;
		}

		internal int GetPointCount(int plot) { return Has(plot) ? data[plot].Count : 0; }

		internal void SetMinMaxY(int plot, int min, int max)
		{
			if (!Has(plot))
				return;
			minY[plot] = lowY[plot] = min;
			maxY[plot] = max;
			levelY[plot] = 0;
			Draw();
		}

		internal void GetMinMaxY(int plot, ref int min, ref int max, bool zoomed)
		{
			if (!Has(plot))
				return;
			min = zoomed ? lowY[plot] : minY[plot];
			max = zoomed ? lowY[plot] + RangeY(plot) : maxY[plot];
		}

		internal void SetPlots(int n)
		{
			plots = Math.Max(0, Math.Min(n, data.Length));
			Draw();
		}

		internal void ShowPlot(int plot, bool show)
		{
			if (Has(plot))
				hidden[plot] = !show;
			Draw();
		}

		internal void DeleteData()
		{
			foreach (List<int> d in data)
				d.Clear();
		}

		// The marker is kept as the index of the point under window column x.
		internal void SetMarker(int x, int y)
		{
			int w = Math.Max(1, area.Width);
			marker = Math.Max(0, posX + (newestRight ? w - 1 - x : x) * SpanX / w);
			Draw();
		}

		internal int GetMarker() { return marker; }

		internal void EnableMarker(bool on)
		{
			markerOn = on;
			Draw();
		}

		internal bool IsMarkerEnabled() { return markerOn; }

		internal bool ZoomX(bool zoomIn)
		{
			if (zoomIn ? Full / (zoomX * 2) < 2 : zoomX == 1)
				return false;
			zoomX = zoomIn ? zoomX * 2 : zoomX / 2;
			ScrollX(posX);
			return true;
		}

		internal int GetZoomFactorX() { return zoomX; }

		// Zooming in halves the plot's window, zooming out doubles it; the top or the bottom edge stays.
		internal bool ZoomY(int plot, bool top, bool zoomIn)
		{
			if (!Has(plot) || (zoomIn ? RangeY(plot) < 2 : levelY[plot] == 0))
				return false;
			int range = RangeY(plot);
			levelY[plot] += zoomIn ? 1 : -1;
			ScrollY(plot, top ? lowY[plot] + range - RangeY(plot) : lowY[plot]);
			return true;
		}

		internal int GetScrollMaxX() { return SpanX; }	// the points in view: the scroll bar's page

		internal bool ScrollX(int pos)
		{
			int old = posX;
			posX = Math.Max(0, Math.Min(pos, Full - SpanX));
			Draw();
			return posX != old;
		}

		internal int GetScrollPosX() { return posX; }

		// The end the graph runs to holds the oldest points.
		internal bool ScrollEndX(DynoScanCommon.LineGraph.DirectionX dir)
		{
			return ScrollX((dir == DynoScanCommon.LineGraph.DirectionX.LEFT) == newestRight ? Full : 0);
		}

		internal bool ScrollY(int plot, int pos)
		{
			if (!Has(plot))
				return false;
			int old = lowY[plot];
			lowY[plot] = Math.Max(minY[plot], Math.Min(pos, GetScrollMaxY(plot)));
			Draw();
			return lowY[plot] != old;
		}

		internal int GetScrollPosY(int plot) { return Has(plot) ? lowY[plot] : 0; }
		internal int GetScrollMaxY(int plot) { return Has(plot) ? maxY[plot] - RangeY(plot) : 0; }
		internal int GetScrollMinY(int plot) { return Has(plot) ? minY[plot] : 0; }

		internal void Erase() { Render(true); }
		internal void Draw() { Render(false); }

		void Render(bool erase)
		{
			Control window = Control.FromHandle(hWnd);
			if (Module.jo || window == null || window.IsDisposed || area.Width < 1 || area.Height < 1)
				return;
			if (window.InvokeRequired)
			{
				window.BeginInvoke(new Action<bool>(Render), erase);
				return;
			}
			using (Graphics target = window.CreateGraphics())
			using (BufferedGraphics buffer = BufferedGraphicsManager.Current.Allocate(target, area))
			{
				buffer.Graphics.Clear(Color.White);
				if (!erase)
					Paint(buffer.Graphics);
				buffer.Render();
			}
		}

		int X(int index, int w)
		{
			int x = (index - posX) * w / SpanX;
			return newestRight ? w - 1 - x : x;
		}

		void Paint(Graphics g)
		{
			int w = area.Width, h = area.Height;
			int sx = tickX > 0 ? tickX : Math.Max(1, w / 10), sy = tickY > 0 ? tickY : Math.Max(1, h / 10);
			for (int x = sx; x < w; x += sx)
				g.DrawLine(Pens.LightGray, x, 0, x, h);
			for (int y = sy; y < h; y += sy)
				g.DrawLine(Pens.LightGray, 0, y, w, y);
			g.DrawRectangle(Pens.Gray, 0, 0, w - 1, h - 1);
			for (int plot = 0; plot < plots; plot++)
			{
				List<int> d = data[plot];
				int n = Math.Min(d.Count - posX, SpanX + 1);
				if (hidden[plot] || n < 1)
					continue;
				Point[] pts = new Point[Math.Max(n, 2)];
				for (int i = 0; i < n; i++)
				{
					long y = h - 1 - (long)(d[d.Count - 1 - posX - i] - lowY[plot]) * (h - 1) / Math.Max(1, RangeY(plot));
					pts[i] = new Point(X(posX + i, w), (int)Math.Max(-h, Math.Min(2 * h, y)));
				}
				if (n == 1)
					pts[1] = new Point(pts[0].X + 1, pts[0].Y);
				using (Pen pen = new Pen(colors[plot % colors.Length]))
					g.DrawLines(pen, pts);
			}
			if (markerOn)
				g.DrawLine(Pens.Black, X(marker, w), 0, X(marker, w), h);
		}
	}
}

/// <summary>The line graph's native functions: each forwards to the CLineGraph's engine.</summary>
public static unsafe partial class Module
{
	/// <summary>Screen drawing of every line graph is off while true.</summary>
	public static bool jo;

	public static CLineGraph* fgd(CLineGraph* p)
	{
		p->engine = GCHandle.ToIntPtr(GCHandle.Alloc(new LineGraphEngine()));
		return p;
	}

	public static void fgz(CLineGraph* p) { LineGraphEngine.Of(p).Draw(); }
	public static void fhf(CLineGraph* p) { LineGraphEngine.Of(p).Erase(); }
	public static void fhg(CLineGraph* p) { LineGraphEngine.Of(p).DeleteData(); }
	public static bool fgr(CLineGraph* p, int plot, int data) { return LineGraphEngine.Of(p).AddPoint(plot, data); }
	public static void fgq(CLineGraph* p, int plot, int min, int max) { LineGraphEngine.Of(p).SetMinMaxY(plot, min, max); }
	public static int fic(CLineGraph* p, int plot, int x) { return LineGraphEngine.Of(p).GetPoint(plot, x); }
	public static int fid(CLineGraph* p, int plot) { return LineGraphEngine.Of(p).GetPointCount(plot); }
	public static void fig(CLineGraph* p, int plots) { LineGraphEngine.Of(p).SetPlots(plots); }
	public static void fgl(CLineGraph* p, int x, int y) { LineGraphEngine.Of(p).SetMarker(x, y); }
	public static int fie(CLineGraph* p) { return LineGraphEngine.Of(p).GetMarker(); }
	public static void fgm(CLineGraph* p) { LineGraphEngine.Of(p).EnableMarker(true); }
	public static void fgn(CLineGraph* p) { LineGraphEngine.Of(p).EnableMarker(false); }
	public static bool fif(CLineGraph* p) { return LineGraphEngine.Of(p).IsMarkerEnabled(); }
	public static void fgp(CLineGraph* p, int plot) { LineGraphEngine.Of(p).ShowPlot(plot, true); }
	public static void fgo(CLineGraph* p, int plot) { LineGraphEngine.Of(p).ShowPlot(plot, false); }
	public static bool fgg(CLineGraph* p) { return LineGraphEngine.Of(p).ZoomX(true); }
	public static bool fgh(CLineGraph* p) { return LineGraphEngine.Of(p).ZoomX(false); }
	public static bool fgi(CLineGraph* p, int plot, bool top) { return LineGraphEngine.Of(p).ZoomY(plot, top, true); }
	public static bool fgj(CLineGraph* p, int plot, bool top) { return LineGraphEngine.Of(p).ZoomY(plot, top, false); }
	public static int fib(CLineGraph* p) { return LineGraphEngine.Of(p).GetZoomFactorX(); }
	public static bool fgt(CLineGraph* p, int pos) { return LineGraphEngine.Of(p).ScrollX(pos); }
	public static bool fgs(CLineGraph* p, int dir) { return LineGraphEngine.Of(p).ScrollEndX((DynoScanCommon.LineGraph.DirectionX)dir); }
	public static int fhz(CLineGraph* p) { return LineGraphEngine.Of(p).GetScrollPosX(); }
	public static int fgu(CLineGraph* p) { return LineGraphEngine.Of(p).GetScrollMaxX(); }
	public static int fgv(CLineGraph* p) { return 0; }
	public static bool fgw(CLineGraph* p, int plot, int pos) { return LineGraphEngine.Of(p).ScrollY(plot, pos); }
	public static int fia(CLineGraph* p, int plot) { return LineGraphEngine.Of(p).GetScrollPosY(plot); }
	public static int fgx(CLineGraph* p, int plot) { return LineGraphEngine.Of(p).GetScrollMaxY(plot); }
	public static int fgy(CLineGraph* p, int plot) { return LineGraphEngine.Of(p).GetScrollMinY(plot); }
}
