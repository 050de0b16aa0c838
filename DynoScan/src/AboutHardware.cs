using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Shows the hardware and firmware versions the OBD II adapter reports.
	/// </summary>
	public class AboutHardware : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel hardwareVersionLabel;
		private Infragistics.Win.Misc.UltraLabel hardwareVersion;
		private Infragistics.Win.Misc.UltraLabel firmwareVersionLabel;
		private Infragistics.Win.Misc.UltraLabel firmwareVersion;
		private Infragistics.Win.Misc.UltraButton ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AboutHardware()
		{
			InitializeComponent();

			// Set after InitializeComponent so these localized labels replace the fixed English
			// text it assigns.
			Text = DynoScanStrings.Strings.GetString("IDS_ABOUT_HARDWARE");
			hardwareVersionLabel.Text = DynoScanStrings.Strings.GetString("IDS_HARDWARE_VERSION") + ":";
			firmwareVersionLabel.Text = DynoScanStrings.Strings.GetString("IDS_FIRMWARE_VERSION") + ":";
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");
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
			this.hardwareVersionLabel = new Infragistics.Win.Misc.UltraLabel();
			this.hardwareVersion = new Infragistics.Win.Misc.UltraLabel();
			this.firmwareVersionLabel = new Infragistics.Win.Misc.UltraLabel();
			this.firmwareVersion = new Infragistics.Win.Misc.UltraLabel();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// hardwareVersionLabel
			// 
			this.hardwareVersionLabel.Location = new System.Drawing.Point(16, 16);
			this.hardwareVersionLabel.Name = "hardwareVersionLabel";
			this.hardwareVersionLabel.Size = new System.Drawing.Size(136, 21);
			this.hardwareVersionLabel.TabIndex = 0;
			this.hardwareVersionLabel.Text = "Hardware Version:";
			// 
			// hardwareVersion
			// 
			this.hardwareVersion.Location = new System.Drawing.Point(160, 16);
			this.hardwareVersion.Name = "hardwareVersion";
			this.hardwareVersion.Size = new System.Drawing.Size(224, 21);
			this.hardwareVersion.TabIndex = 1;
			// 
			// firmwareVersionLabel
			// 
			this.firmwareVersionLabel.Location = new System.Drawing.Point(16, 44);
			this.firmwareVersionLabel.Name = "firmwareVersionLabel";
			this.firmwareVersionLabel.Size = new System.Drawing.Size(136, 21);
			this.firmwareVersionLabel.TabIndex = 2;
			this.firmwareVersionLabel.Text = "Firmware Version:";
			// 
			// firmwareVersion
			// 
			this.firmwareVersion.Location = new System.Drawing.Point(160, 44);
			this.firmwareVersion.Name = "firmwareVersion";
			this.firmwareVersion.Size = new System.Drawing.Size(224, 21);
			this.firmwareVersion.TabIndex = 3;
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(309, 80);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			// 
			// AboutHardware
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(400, 118);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.firmwareVersion);
			this.Controls.Add(this.firmwareVersionLabel);
			this.Controls.Add(this.hardwareVersion);
			this.Controls.Add(this.hardwareVersionLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutHardware";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "About Hardware";
			this.Load += new System.EventHandler(this.AboutHardware_Load);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Asks the adapter for its versions when the dialog opens. An adapter that does not
		/// answer is reported as not communicating.
		/// </summary>
		private void AboutHardware_Load(object sender, System.EventArgs e)
		{
			// Both start empty so an adapter that throws or stays silent lands in the
			// no-communication branch.
			string hardware = "";
			string firmware = "";
			try
			{
				SIO.Instance().HardwareVersion(ref hardware, ref firmware);
			}
			catch (Exception)
			{
				// Any failure drops partial results, so one version is never shown from a query
				// that did not finish.
				hardware = "";
				firmware = "";
			}

			// Only both empty counts as no answer; if either came back, both are shown exactly as
			// returned.
			if (string.IsNullOrEmpty(hardware) && string.IsNullOrEmpty(firmware))
			{
				hardwareVersion.Text = DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL");
				firmwareVersion.Text = "";
				return;
			}
			hardwareVersion.Text = hardware;
			firmwareVersion.Text = firmware;
		}
	}
}
