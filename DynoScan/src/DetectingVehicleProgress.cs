using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinProgressBar;

namespace DynoScan
{
	/// <summary>
	/// Progress window shown, without blocking its owner, while a make's ECUs are probed one
	/// after another. Its Cancel button raises Cancel; the owner decides when to stop and hides
	/// the window.
	/// </summary>
	public class DetectingVehicleProgress : System.Windows.Forms.Form
	{
		public delegate void CancelEventHandler();
		public event CancelEventHandler Cancel;

		private Infragistics.Win.Misc.UltraLabel connectingLabel;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar progressBar;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DetectingVehicleProgress(Form owner)
		{
			InitializeComponent();

			// Owned, so it stays above the connect dialog and closes with it.
			Owner = owner;

			Text = DynoScanStrings.Strings.GetString("IDS_CONNECTING");
			connectingLabel.Text = DynoScanStrings.Strings.GetString("IDS_CONNECTING_TO_VEHICLE_PLEASE_WAIT");
			cancelButton.Text = DynoScanStrings.Strings.GetString("IDS_CANCEL");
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
			this.connectingLabel = new Infragistics.Win.Misc.UltraLabel();
			this.progressBar = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// connectingLabel
			// 
			this.connectingLabel.Location = new System.Drawing.Point(16, 16);
			this.connectingLabel.Name = "connectingLabel";
			this.connectingLabel.Size = new System.Drawing.Size(320, 23);
			this.connectingLabel.TabIndex = 0;
			this.connectingLabel.Text = "Connecting to vehicle. Please wait...";
			// 
			// progressBar
			// 
			this.progressBar.Location = new System.Drawing.Point(16, 48);
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(320, 23);
			this.progressBar.TabIndex = 1;
			this.progressBar.Value = 0;
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(261, 88);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// DetectingVehicleProgress
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(352, 126);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.connectingLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DetectingVehicleProgress";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Connecting";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Sets the bar to percent (0 to 100); values outside are clamped.
		/// </summary>
		public void UpdatePercent(int percent)
		{
			progressBar.Value = Math.Max(0, Math.Min(100, percent));
		}

		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			if (Cancel != null)
				Cancel();
		}
	}
}
