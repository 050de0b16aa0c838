using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DynoScanStrings;

namespace DynoScan
{
    /// <summary>
    /// Encapsulates printing features.
    /// </summary>
    public class PrintControl : System.Windows.Forms.Form
    {
        private System.Drawing.Printing.PrintDocument printDocument1;
        private Bitmap memImage = null;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;

        #region - Structures/Win32 API Calls -

	    /// <summary>
	    /// BitBlt copies pixels between two GDI device contexts. It is used to capture what the
	    /// control currently shows on screen.
	    /// </summary>
	    [DllImport("gdi32.dll")]
	    static extern bool BitBlt(IntPtr hdcDest, // handle to destination 
										    // device context
	    int nXDest, // x-coord of destination upper-left corner
	    int nYDest, // y-coord of destination upper-left corner
	    int nWidth, // width of destination rectangle
	    int nHeight, // height of destination rectangle
	    IntPtr hdcSrc, // handle to source device context 
	    int nXSrc, // x-coordinate of source's upper-left corner
	    int nYSrc, // y-coordinate of source's upper-left corner
	    int dwRop // raster operation code
	    );

        #endregion

	
        /// <summary>
        /// Initializes a new instance of the PrintControl class.
        /// </summary>
        public PrintControl()
        {
    		InitializeComponent();
        }


        /// <summary>
        /// Prints the GUI on its parent form.
        /// </summary>
        /// <param name="controlToPrint">The control to print.</param>
        public void Print(Control controlToPrint)
        {
            PrintDialog printDialog = new PrintDialog();

            printDialog.Document = printDocument1;
            DialogResult dlgResult = printDialog.ShowDialog();

            if (dlgResult == DialogResult.OK)
            {
                // Build the bitmap

                // First call the refresh so that we get
                // the full image rendered without any
                // cropping (the closed dialog's window leaves the screen first: the
                // window system's answers to its closing come back within a moment).

                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
                controlToPrint.Refresh();

                using (Graphics g = controlToPrint.CreateGraphics())
                {
                    // Initialize the bitmap w/ the dimensions 
                    // of the GUI.
                    Size s = controlToPrint.ClientSize;

                    // Dispose of previously saved memory image.
                    if (memImage != null)
                    {
                        // Only one captured image is held at a time.
                        memImage.Dispose();
                        memImage = null;
                    }

                    // The bitmap is created compatible with the control's Graphics.
                    memImage = new Bitmap(s.Width, s.Height, g);

                    using (Graphics memoryGraphics = 
                               Graphics.FromImage(memImage))
                    {
                        // Get a handle to the device context
                        IntPtr dc1 = g.GetHdc();
                        IntPtr dc2 = memoryGraphics.GetHdc();

                        // Copy Winforms image into a bitmap
                        BitBlt(dc2, 0, 0,
                               controlToPrint.ClientRectangle.Width, 
                               controlToPrint.ClientRectangle.Height, 
                               dc1, 0, 0, 0x00CC0020); 

                        // Both HDCs must be released before their Graphics objects are used or
                        // disposed again. GDI+ calls on a Graphics fail while its HDC is held.
                        g.ReleaseHdc(dc1);
                        memoryGraphics.ReleaseHdc(dc2);
                    }

                    // Print raises PrintPage, and the handler draws memImage, so the capture must
                    // finish first.
                    printDocument1.Print();
                }
            }
        }


        /// <summary>
        /// Prints a control to a file.
        /// </summary>
        /// <param name="controlToPrint">The control to print.</param>
        /// <param name="format">Specifies the file format.</param>
        public void PrintToImageFile(Control controlToPrint, 
            string file, System.Drawing.Imaging.ImageFormat format)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();

	        // The dialog always offers JPEG, whatever the format argument is. The saved name comes
	        // only from the dialog.
	        saveFileDialog.DefaultExt = ".jpg";
	        saveFileDialog.Filter = Constants.JpgFileFilter;
	        saveFileDialog.Title = Strings.GetString("IDS_SAVE_JPEG_FILE");

	        DialogResult dlgResult = saveFileDialog.ShowDialog();

	        // Cancelling or leaving the name empty returns silently.
	        if ((dlgResult != DialogResult.OK) || 
                (saveFileDialog.FileName == ""))
	        {
		        return;
	        }

            try
            {
                // Build the bitmap

                // First call the refresh so that we get
                // the full image rendered without any
                // cropping.

                controlToPrint.Refresh();

                Graphics g = controlToPrint.CreateGraphics();

                Image image = new Bitmap(
                    controlToPrint.ClientRectangle.Width, 
                    controlToPrint.ClientRectangle.Height, g);

                Graphics memoryGraphics = Graphics.FromImage(image);

                // Get a handle to the device context
                IntPtr dc1 = g.GetHdc();
                IntPtr dc2 = memoryGraphics.GetHdc();

                // Copy Winforms image into a bitmap
                BitBlt(dc2, 0, 0,
                       controlToPrint.ClientRectangle.Width, 
                       controlToPrint.ClientRectangle.Height, 
                       dc1, 0, 0, 0x00CC0020); 

                g.ReleaseHdc(dc1);
                memoryGraphics.ReleaseHdc(dc2);

                // The image is written in the requested format, regardless of the file extension.
                image.Save(saveFileDialog.FileName, format);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, 
                    "Print to Image File Error", 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
        }


		/// <summary>
		/// This method is required to display the Print Preview Dialog window.
		/// DO NOT REMOVE. (autogenerated code)
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new 
                System.Resources.ResourceManager(typeof(PrintControl));

            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();

            // 
            // printDocument1
            // 
            this.printDocument1.PrintPage += new 
                System.Drawing.Printing.PrintPageEventHandler(
                this.printDocument1_PrintPage);

            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = 
                new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = 
                new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = 
                new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(
                resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Location = 
                new System.Drawing.Point(220, 290);
            this.printPreviewDialog1.MinimumSize = 
                new System.Drawing.Size(375, 250);
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.TransparencyKey = 
                System.Drawing.Color.Empty;
            this.printPreviewDialog1.Visible = false;

            // 
            // PrintControl
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(292, 266);
            this.Name = "PrintControl";
		}


        /// <summary>
        /// Print document handler.
        /// </summary>
        private void printDocument1_PrintPage(object sender, 
            System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Without a capture, the page is left blank.
            if (memImage == null) return;

            // The capture is stretched to fill the printable area within the margins, so its
            // aspect ratio is not kept.
            e.Graphics.DrawImage(memImage, e.MarginBounds);
            
            // The image is used for one page only, so printing again needs a new capture.
            memImage.Dispose();
            memImage = null;
        }
    }
}
