using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Lets the user pick where playback of the open live data file goes on, in percent of the
	/// file (0 is its start, 100 its end).
	/// </summary>
	public class SetPlaybackPosition : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TrackBar positionTrackBar;
		private Infragistics.Win.Misc.UltraLabel positionLabel;
		private Infragistics.Win.Misc.UltraButton ok;
		private Infragistics.Win.Misc.UltraButton cancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetPlaybackPosition()
		{
			InitializeComponent();

			Text = DynoScanStrings.Strings.GetString("IDS_SET_PLAYBACK_POSITION");
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");
			cancel.Text = DynoScanStrings.Strings.GetString("IDS_CANCEL");
			ShowPercent();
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
			this.positionTrackBar = new System.Windows.Forms.TrackBar();
			this.positionLabel = new Infragistics.Win.Misc.UltraLabel();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			this.cancel = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.positionTrackBar)).BeginInit();
			this.SuspendLayout();
			// 
			// positionTrackBar
			// 
			this.positionTrackBar.LargeChange = 10;
			this.positionTrackBar.Location = new System.Drawing.Point(16, 16);
			this.positionTrackBar.Maximum = 100;
			this.positionTrackBar.Minimum = 0;
			this.positionTrackBar.Name = "positionTrackBar";
			this.positionTrackBar.Size = new System.Drawing.Size(264, 45);
			this.positionTrackBar.TabIndex = 0;
			this.positionTrackBar.TickFrequency = 10;
			this.positionTrackBar.ValueChanged += new System.EventHandler(this.positionTrackBar_ValueChanged);
			// 
			// positionLabel
			// 
			this.positionLabel.Location = new System.Drawing.Point(288, 20);
			this.positionLabel.Name = "positionLabel";
			this.positionLabel.Size = new System.Drawing.Size(48, 23);
			this.positionLabel.TabIndex = 1;
			this.positionLabel.Text = "0 %";
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(176, 72);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 2;
			this.ok.Text = "OK";
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.Location = new System.Drawing.Point(261, 72);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(75, 23);
			this.cancel.TabIndex = 3;
			this.cancel.Text = "Cancel";
			// 
			// SetPlaybackPosition
			// 
			this.AcceptButton = this.ok;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(352, 110);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.positionLabel);
			this.Controls.Add(this.positionTrackBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetPlaybackPosition";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Set Playback Position";
			((System.ComponentModel.ISupportInitialize)(this.positionTrackBar)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The position in percent of the file. A new object is handed out each time, so the
		/// caller's own position is only changed when it assigns this back.
		/// </summary>
		public PlaybackThread.PlaybackPosition PlaybackPosition
		{
			get { return new PlaybackThread.PlaybackPosition(positionTrackBar.Value); }
			set { positionTrackBar.Value = value.Percent; }
		}

		private void ShowPercent()
		{
			positionLabel.Text = positionTrackBar.Value.ToString() + " %";
		}

		private void positionTrackBar_ValueChanged(object sender, System.EventArgs e)
		{
			ShowPercent();
		}
	}
}
