using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Shows the program's name and version.
	/// </summary>
	public class About : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel applicationName;
		private Infragistics.Win.Misc.UltraLabel version;
		private Infragistics.Win.Misc.UltraButton ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public About()
		{
			InitializeComponent();

			// Runs after InitializeComponent so the localized title and button text replace the
			// fixed designer text.
			Text = DynoScanStrings.Strings.GetString("IDS_ABOUT_LORRALIA_DYNO_SCAN");
			applicationName.Text = Constants.ApplicationName;
			version.Text = Constants.SoftwareVersion;
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only on an explicit Dispose, not on the finalizer
			// path.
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
			this.applicationName = new Infragistics.Win.Misc.UltraLabel();
			this.version = new Infragistics.Win.Misc.UltraLabel();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// applicationName
			// 
			this.applicationName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.applicationName.Location = new System.Drawing.Point(16, 16);
			this.applicationName.Name = "applicationName";
			this.applicationName.Size = new System.Drawing.Size(288, 24);
			this.applicationName.TabIndex = 0;
			// 
			// version
			// 
			this.version.Location = new System.Drawing.Point(16, 48);
			this.version.Name = "version";
			this.version.Size = new System.Drawing.Size(288, 21);
			this.version.TabIndex = 1;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(229, 80);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 2;
			this.ok.Text = "OK";
			// 
			// About
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(320, 118);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.version);
			this.Controls.Add(this.applicationName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "About";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
