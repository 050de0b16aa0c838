using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DynoScanCommon
{
	/// <summary>
	/// Places another program's main window (Google Earth's) on the right-hand part of the
	/// screen, beside the program's own window, which DynoScan.TileWindows puts on the left.
	/// </summary>
	public class TileWindows
	{
		[DllImport("user32.dll")]
		private static extern bool MoveWindow(IntPtr hWnd, int x, int y, int width, int height, bool repaint);

		/// <summary>
		/// Gives the window the right-hand percentage (0 to 1) of the working area, full height.
		/// A null handle (no such window) is ignored.
		/// </summary>
		public void TileRight(IntPtr hWnd, double percentage)
		{
			if (hWnd == IntPtr.Zero)
			{
				return;
			}

			System.Drawing.Rectangle area = Screen.PrimaryScreen.WorkingArea;
			int width = (int)(area.Width * percentage);
			int left = area.Right - width;

			// A window of this process is moved through Windows Forms; another program's window
			// through the window manager.
			Control control = Control.FromHandle(hWnd);
			if (control != null)
			{
				control.SetBounds(left, area.Top, width, area.Height);
				return;
			}
			if (Environment.OSVersion.Platform == PlatformID.Win32NT)
			{
				MoveWindow(hWnd, left, area.Top, width, area.Height, true);
			}
		}
	}
}
