/*
 * Wraps a native line-graph object. The constructor builds it, and every other instance member
 * forwards the stored pointer plus its arguments to a routine in Module. Markers, zoom and scroll
 * state are read back through the Get methods. The directional ScrollX and ScrollY overloads turn
 * a direction into an absolute position one quarter-range away and pass it to the same routine the
 * position overloads use. DisableScreenDraw and EnableScreenDraw are static and act on no graph
 * instance.
 */
using System;
using DynoC2cli;

namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for LineGraph.
	/// </summary>
	public partial class LineGraph
	{
		private unsafe CLineGraph *m_pC;  
		private unsafe HDC__* m_hDc;
		private unsafe HWND__* m_hWnd;
		public unsafe LineGraph()
		{
			CLineGraph *graphMem = (CLineGraph *)Module.@new(236);
			CLineGraph *graph = null;
			try
			{
				// The construction routine runs only on non-null storage; otherwise graph, and so
				// m_pC, stay null.
				if (graphMem != null)
				{
					graph = Module.fgd(graphMem);
				}
			}
			catch
			{
				// If construction throws, the raw storage is deleted before the exception is
				// rethrown, so no half-built object is kept.
				Module.delete(graphMem);
				throw;
			}
			this.m_pC = graph;
			this.m_hDc = null;
			this.m_hWnd = null;
		}

		public unsafe void Draw()
		{
			Module.fgz(m_pC);
		}        

		/// <summary>
		/// MarshalAs U1 marshals the bool as a single byte.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool AddPoint(int plot, int data)
		{
			return Module.fgr(m_pC, plot, data);
		}

		public unsafe void SetMinMaxY(int plot, int minY, int maxY)
		{
			Module.fgq(m_pC, plot, minY, maxY);
		}
		public unsafe int GetScrollPosX()
		{
			return Module.fhz(m_pC);
		}
		public unsafe int GetScrollPosY(int plot)
		{
			return Module.fia(m_pC, plot);
		}
		public unsafe int GetZoomFactorX()
		{
			return Module.fib(m_pC);
		}        
		public unsafe int GetPoint(int plot, int xpos)
		{
			return Module.fic(m_pC, plot, xpos);
		}
		public unsafe int GetPointCount(int plot)
		{
			return Module.fid(m_pC, plot);
		}
		public unsafe void SetMarker(int graphX, int graphY)
		{
			Module.fgl(m_pC, graphX, graphY);
		}
		public unsafe int GetMarker()
		{
			return Module.fie(m_pC);
		}
		public unsafe void EnableMarker()
		{
			Module.fgm(m_pC);
		}
		public unsafe void DisableMarker()
		{
			Module.fgn(m_pC);
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsMarkerEnabled()
		{
			return Module.fif(m_pC);
		}
		
		public unsafe void Erase()
		{
			Module.fhf(m_pC);
		}
		public unsafe void DeleteData()
		{
			Module.fhg(m_pC);
		}
		public unsafe void ShowPlot(int plot)
		{
			Module.fgp(m_pC, plot);
		}
		public unsafe void HidePlot(int plot)
		{
			Module.fgo(m_pC, plot);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ZoomInX()
		{
			return Module.fgg(m_pC);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ZoomOutX()
		{
			return Module.fgh(m_pC);
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ZoomInY(int plot, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool top)
		{
			return Module.fgi(m_pC, plot, top);
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ZoomOutY(int plot, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool top)
		{
			return Module.fgj(m_pC, plot, top);
		}

		/// <summary>
		/// ScrollEndX sends these numbers to the native side, so LEFT goes as 1 and RIGHT as 0.
		/// RIGHT_TO_LEFT is an alias of LEFT.
		/// </summary>
		public enum DirectionX : int
		{
			LEFT = 1,
			RIGHT = 0,
			RIGHT_TO_LEFT = LEFT,
		}

		/// <summary>
		/// UP (0) makes ScrollY add to the position and DOWN (1) subtract from it.
		/// </summary>
		public enum DirectionY : int
		{
			DOWN = 1,
			UP = 0,
		}
		
		/// <summary>
		/// The step is a quarter of GetScrollMaxX, but at least 1. With position 50 and max 40, the
		/// direction equal to m_dirX asks for 60 and the other asks for 40. With max 3 the step is
		/// 1, and no clamping is done here.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ScrollX(LineGraph.DirectionX dir)
		{
			// A quarter of the points in view toward the end the graph runs to (the older points), or back.
			return Module.fgt(m_pC, GetScrollPosX() + (dir == m_dirX ? 1 : -1) * Math.Max(1, GetScrollMaxX() / 4));
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ScrollX(int xpos)
		{
			return Module.fgt(m_pC, xpos);
		}
		public unsafe int GetScrollMaxX()
		{
			return Module.fgu(m_pC);
		}
		public unsafe int GetScrollMinX()
		{
			return Module.fgv(m_pC);
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ScrollEndX(LineGraph.DirectionX dir)
		{
			return Module.fgs(m_pC, (int )dir);
		}

		/// <summary>
		/// The step is a quarter of the span from GetZoomMinMaxY, but at least 1, and no clamping
		/// is done here. With min 0 and max 100, UP from 10 requests 35 and DOWN requests -15. min
		/// and max must be assigned before being passed by ref; if both stay 0 the step is 1.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ScrollY(int plot, LineGraph.DirectionY dir)
		{
			int min = 0, max = 0;
			GetZoomMinMaxY(plot, ref min, ref max);
			return Module.fgw(m_pC, plot, GetScrollPosY(plot) + (dir == DirectionY.UP ? 1 : -1) * Math.Max(1, (max - min) / 4));
		}
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool ScrollY(int plot, int pos)
		{
			return Module.fgw(m_pC, plot, pos);
		}
		public unsafe int GetScrollMaxY(int plot)
		{
			return Module.fgx(m_pC, plot);
		}
		public unsafe int GetScrollMinY(int plot)
		{
			return Module.fgy(m_pC, plot);
		}
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
			Free();
		}
		/// <summary>
		/// Settings for one graph; minY and maxY hold one entry per plot, sized by the count given
		/// to the constructor.
		/// </summary>
		public class Init
		{
			public System.Drawing.Rectangle size;
			public readonly int plots;
			public int tickSpacingX;
			public int tickSpacingY;
			public int[] minY;
			public int[] maxY;
			public LineGraph.DirectionX graphDirX;
			public int maxPoints;
			/// <summary>
			/// minY and maxY start as p zeros, since new arrays are zero-filled and Initialize does
			/// nothing for int. X direction defaults to LEFT, and tick spacing and maxPoints
			/// default to 0. plots is readonly, so only this constructor sets it.
			/// </summary>
			public Init(  int p, System.Drawing.Rectangle r)	
			{
				size = r;
				plots =p;
				tickSpacingX =0;
				tickSpacingY =0;
				minY = new int[p];
				minY.Initialize();
				maxY = new int[p];
				maxY.Initialize();
				graphDirX = LineGraph.DirectionX.LEFT;
				maxPoints = 0;
			}
		}

		public unsafe void SetPlots(int plots)
		{
			Module.fig(m_pC, plots);
		}
		   
		/// <summary>
		/// Static: it sets a flag on Module rather than on any one graph, and EnableScreenDraw
		/// clears the same flag.
		/// </summary>
		public static void DisableScreenDraw()
		{
			Module.jo = true;
		}
		public static void EnableScreenDraw()
		{
			Module.jo = false;
		}
	}  /* end class LineGraph */
} /* end namespace DynoScanCommon */
