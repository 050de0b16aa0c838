/*
 * Places the main form and a second application's window side by side on the primary screen, but
 * only when GoogleEarthEnable and WindowTiling are both set. Tile pins the restored main form to
 * the top-left at full working-area height, then passes the other window's handle and
 * TilePercentage to TileRight.
 */
using System;
using System.Windows.Forms;
using DynoScanCommon;

namespace DynoScan
{
    public class TileWindows
    {
        public TileWindows()
        {
        }

        public static void Tile()
        {
            if (!MainApp.Options.GoogleEarthEnable || 
                !MainApp.Options.WindowTiling)
            {
                return;
            }

            MainApp.MainForm.WindowState = System.Windows.Forms.FormWindowState.Normal;
            MainApp.MainForm.Left = 0;
            MainApp.MainForm.Top = 0;
            MainApp.MainForm.Height = Screen.PrimaryScreen.WorkingArea.Height;
            MainApp.MainForm.Height = Screen.PrimaryScreen.WorkingArea.Height;
            // The main form keeps the width that TilePercentage leaves over: a 1920-pixel working
            // area with 0.4 gives 1920 * 0.6 = 1152.
            MainApp.MainForm.Width = (int)(Screen.PrimaryScreen.WorkingArea.Width * (1 - MainApp.Options.TilePercentage));

            // tile windows
            DynoScanCommon.TileWindows t = new DynoScanCommon.TileWindows();
            t.TileRight((IntPtr)MainApp.GoogleEarth.GetMainHwnd(), MainApp.Options.TilePercentage);
        }


    }
}
