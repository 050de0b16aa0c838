using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Window shown while the program starts, until the main form has loaded
	/// (MainApp.StartupComplete). The splash picture is not part of the program's files, so
	/// its place stays blank.
	/// </summary>
	public class SplashForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox splashPicture;
		private Infragistics.Win.Misc.UltraLabel applicationName;
		private Infragistics.Win.Misc.UltraLabel version;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private bool painted = false;

		public SplashForm()
		{
			InitializeComponent();

			applicationName.Text = Constants.ApplicationName;
			version.Text = Constants.SoftwareVersion;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splashPicture = new System.Windows.Forms.PictureBox();
			this.applicationName = new Infragistics.Win.Misc.UltraLabel();
			this.version = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.splashPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// splashPicture
			// 
			this.splashPicture.BackColor = System.Drawing.Color.White;
			this.splashPicture.Image = null;
			this.splashPicture.Location = new System.Drawing.Point(0, 0);
			this.splashPicture.Name = "splashPicture";
			this.splashPicture.Size = new System.Drawing.Size(400, 200);
			this.splashPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.splashPicture.TabIndex = 0;
			this.splashPicture.TabStop = false;
			// 
			// applicationName
			// 
			this.applicationName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.applicationName.Location = new System.Drawing.Point(16, 208);
			this.applicationName.Name = "applicationName";
			this.applicationName.Size = new System.Drawing.Size(264, 24);
			this.applicationName.TabIndex = 1;
			// 
			// version
			// 
			this.version.Location = new System.Drawing.Point(288, 212);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(96, 20);
			this.version.TabIndex = 2;
			// 
			// SplashForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(400, 240);
			this.ControlBox = false;
			this.Controls.Add(this.version);
			this.Controls.Add(this.applicationName);
			this.Controls.Add(this.splashPicture);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "SplashForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "SplashForm";
			((System.ComponentModel.ISupportInitialize)(this.splashPicture)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The splash is shown before the message loop runs, so it lets the window system show
		/// and paint it (waiting at most a second) before start-up goes on.
		/// </summary>
		protected override void SetVisibleCore(bool value)
		{
			base.SetVisibleCore(value);
			if (value)
			{
				painted = false;
				DateTime end = DateTime.Now.AddSeconds(1);
				while (!painted && DateTime.Now < end)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(10);
				}
				// The labels paint after the form.
				Application.DoEvents();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			painted = true;
		}
	}
}
