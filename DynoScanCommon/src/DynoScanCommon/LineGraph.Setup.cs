using System;
using System.Drawing;
using DynoC2cli;

namespace DynoScanCommon
{
	/// <summary>LineGraph's set-up on a window, its resizing, its Y ranges and its release.</summary>
	public partial class LineGraph
	{
		private LineGraph.DirectionX m_dirX;

		/// <summary>Sets the graph up from init and draws it on the window hWnd.</summary>
		public unsafe void Create(LineGraph.Init init, IntPtr hWnd)
		{
			m_hWnd = (HWND__*)hWnd;
			m_dirX = init.graphDirX;
			LineGraphEngine.Of(m_pC).Create(init, hWnd);
		}

		/// <summary>The graph takes the size of r (the control's bounds), drawn from its client origin.</summary>
		public unsafe void Resize(ref Rectangle r)
		{
			LineGraphEngine.Of(m_pC).Resize(r);
		}

		/// <summary>The plot's full Y range, as set by Init or SetMinMaxY.</summary>
		public unsafe void GetMinMaxY(int plot, ref int min, ref int max)
		{
			LineGraphEngine.Of(m_pC).GetMinMaxY(plot, ref min, ref max, false);
		}

		/// <summary>The part of the plot's Y range in view.</summary>
		public unsafe void GetZoomMinMaxY(int plot, ref int min, ref int max)
		{
			LineGraphEngine.Of(m_pC).GetMinMaxY(plot, ref min, ref max, true);
		}

		~LineGraph()
		{
			Free();
		}

		private unsafe void Free()
		{
			if (m_pC == null)
				return;
			LineGraphEngine.Free(m_pC);
			Module.delete(m_pC);
			m_pC = null;
		}
	}
}
