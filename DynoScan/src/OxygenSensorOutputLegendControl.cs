/*
 * Shows a legend picture under a localized title bar and rescales it to fill its picture box
 * whenever the box is resized. The resize handler builds a new bitmap from o2SensorLegend through
 * ResizeImage, swaps it into the box and disposes the image it replaced.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;

using DynoScanCommon;
using DynoScanStrings;

namespace DynoScan
{
	/// <summary>
	/// OxygenSensorOutputLegendControl
	/// </summary>
    public class OxygenSensorOutputLegendControl : LiveDataControlBase
    {
        const string legendFileName = "O2SensorLegend.jpg";

        private System.Windows.Forms.Panel panel1;
        private DsPanelTitleBar dsPanelTitleBar1;
        private System.Windows.Forms.PictureBox pictureBox1;

        /// <summary>
        /// pictureBox1_Resize disposes whatever the box displays, so this must never be the same
        /// object as pictureBox1.Image, or the next resize would dispose its own source.
        /// </summary>
        private Image o2SensorLegend = null;

        private System.ComponentModel.Container components = null;
		
		public OxygenSensorOutputLegendControl()
		{
			InitializeComponent();

            // This replaces the designer's fixed English title, so it must come after
            // InitializeComponent creates the title bar.
            dsPanelTitleBar1.Text = Strings.GetString("IDS_OXYGEN_SENSOR_OUTPUT_LEGEND");
		}

        #region Component Designer generated code
        protected override void Dispose( bool disposing )
		{
			// When disposing is false, this runs from a finalizer, and other managed objects must
			// not be touched.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OxygenSensorOutputLegendControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.dsPanelTitleBar1 = new DsPanelTitleBar();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(632, 150);
            this.panel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox1.Location = new System.Drawing.Point(0, 23);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(630, 125);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Resize += new System.EventHandler(this.pictureBox1_Resize);
            // 
            // dsPanelTitleBar1
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance1;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.dsPanelTitleBar1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(630, 23);
            this.dsPanelTitleBar1.TabIndex = 8;
            this.dsPanelTitleBar1.Text = "Oxygen Sensor Output Legend";
            // 
            // OxygenSensorOutputLegendControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "OxygenSensorOutputLegendControl";
            this.Size = new System.Drawing.Size(632, 150);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Returns a new bitmap that the caller owns. Returns null when either side is under 2
        /// pixels, as a collapsed or minimised box would give, so the box is then left without an
        /// image.
        /// </summary>
        private Bitmap ResizeImage(Image image, int width, int height)
        {
            if (width < 2 || height < 2)
                return null;

            Bitmap destImage = new Bitmap(width, height);
            Graphics graphics = Graphics.FromImage(destImage);
            graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBilinear;
            // Half offset treats pixel centres as lying at .5, so the stretched image is not
            // shifted by half a pixel at its edges.
            graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            graphics.DrawImage(image, 0, 0, width, height);
            // Only the drawing surface is released here; the bitmap stays alive for the caller.
            graphics.Dispose();

            return destImage;
        }

        /// <summary>
        /// Each resize scales from o2SensorLegend rather than from the image on screen, so repeated
        /// resizes don't stack up blur. Nothing happens while o2SensorLegend is null.
        /// </summary>
        private void pictureBox1_Resize(object sender, EventArgs e)
        {
            if (o2SensorLegend == null)
                return;

            Bitmap newImage = ResizeImage(o2SensorLegend, pictureBox1.Width, pictureBox1.Height);
            Image oldImage = pictureBox1.Image;
            // The new image is assigned before the old one is disposed, so the box never points at
            // a disposed image.
            pictureBox1.Image = newImage;
            // This is null after a resize under 2 pixels, because ResizeImage then left the box
            // without an image.
            if (oldImage != null)
                oldImage.Dispose();
        }
	}
}
