using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Computes the overall gear ratio (gear times final drive) from an engine speed and the
	/// vehicle speed reached at it in one gear, and the tire size (e.g. 225/60R16).
	/// </summary>
	public class GearRatio : System.Windows.Forms.Form
	{
		/// <summary>
		/// Kilometres in one international mile; divides km/h into the mph that ComputeGearRatio
		/// expects.
		/// </summary>
		private const double KilometresPerMile = 1.609344;

		private Infragistics.Win.Misc.UltraLabel rpmLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor rpm;
		private Infragistics.Win.Misc.UltraLabel speedLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor speed;
		private Infragistics.Win.Misc.UltraLabel tireWidthLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tireWidth;
		private Infragistics.Win.Misc.UltraLabel aspectRatioLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor aspectRatio;
		private Infragistics.Win.Misc.UltraLabel wheelDiameterLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor wheelDiameter;
		private Infragistics.Win.Misc.UltraLabel gearRatioLabel;
		private Infragistics.Win.Misc.UltraLabel gearRatioValue;
		private Infragistics.Win.Misc.UltraButton compute;
		private Infragistics.Win.Misc.UltraButton ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public GearRatio()
		{
			InitializeComponent();
			// Called after InitializeComponent so the localized labels, and the speed unit chosen
			// in the options, replace the designer text.
			LocalizationInitialization();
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
			this.rpmLabel = new Infragistics.Win.Misc.UltraLabel();
			this.rpm = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.speedLabel = new Infragistics.Win.Misc.UltraLabel();
			this.speed = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.tireWidthLabel = new Infragistics.Win.Misc.UltraLabel();
			this.tireWidth = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.aspectRatioLabel = new Infragistics.Win.Misc.UltraLabel();
			this.aspectRatio = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.wheelDiameterLabel = new Infragistics.Win.Misc.UltraLabel();
			this.wheelDiameter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.gearRatioLabel = new Infragistics.Win.Misc.UltraLabel();
			this.gearRatioValue = new Infragistics.Win.Misc.UltraLabel();
			this.compute = new Infragistics.Win.Misc.UltraButton();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.rpm)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speed)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tireWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.aspectRatio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.wheelDiameter)).BeginInit();
			this.SuspendLayout();
			// 
			// rpmLabel
			// 
			this.rpmLabel.Location = new System.Drawing.Point(16, 16);
			this.rpmLabel.Name = "rpmLabel";
			this.rpmLabel.Size = new System.Drawing.Size(168, 21);
			this.rpmLabel.TabIndex = 0;
			this.rpmLabel.Text = "Engine RPM:";
			// 
			// rpm
			// 
			this.rpm.Location = new System.Drawing.Point(192, 16);
			this.rpm.MaxLength = 5;
			this.rpm.Name = "rpm";
			this.rpm.Size = new System.Drawing.Size(80, 21);
			this.rpm.TabIndex = 1;
			// 
			// speedLabel
			// 
			this.speedLabel.Location = new System.Drawing.Point(16, 48);
			this.speedLabel.Name = "speedLabel";
			this.speedLabel.Size = new System.Drawing.Size(168, 21);
			this.speedLabel.TabIndex = 2;
			this.speedLabel.Text = "Vehicle Speed (mph):";
			// 
			// speed
			// 
			this.speed.Location = new System.Drawing.Point(192, 48);
			this.speed.MaxLength = 5;
			this.speed.Name = "speed";
			this.speed.Size = new System.Drawing.Size(80, 21);
			this.speed.TabIndex = 3;
			// 
			// tireWidthLabel
			// 
			this.tireWidthLabel.Location = new System.Drawing.Point(16, 80);
			this.tireWidthLabel.Name = "tireWidthLabel";
			this.tireWidthLabel.Size = new System.Drawing.Size(168, 21);
			this.tireWidthLabel.TabIndex = 4;
			this.tireWidthLabel.Text = "Tire Width (mm):";
			// 
			// tireWidth
			// 
			this.tireWidth.Location = new System.Drawing.Point(192, 80);
			this.tireWidth.MaxLength = 3;
			this.tireWidth.Name = "tireWidth";
			this.tireWidth.Size = new System.Drawing.Size(80, 21);
			this.tireWidth.TabIndex = 5;
			// 
			// aspectRatioLabel
			// 
			this.aspectRatioLabel.Location = new System.Drawing.Point(16, 112);
			this.aspectRatioLabel.Name = "aspectRatioLabel";
			this.aspectRatioLabel.Size = new System.Drawing.Size(168, 21);
			this.aspectRatioLabel.TabIndex = 6;
			this.aspectRatioLabel.Text = "Tire Aspect Ratio (%):";
			// 
			// aspectRatio
			// 
			this.aspectRatio.Location = new System.Drawing.Point(192, 112);
			this.aspectRatio.MaxLength = 3;
			this.aspectRatio.Name = "aspectRatio";
			this.aspectRatio.Size = new System.Drawing.Size(80, 21);
			this.aspectRatio.TabIndex = 7;
			// 
			// wheelDiameterLabel
			// 
			this.wheelDiameterLabel.Location = new System.Drawing.Point(16, 144);
			this.wheelDiameterLabel.Name = "wheelDiameterLabel";
			this.wheelDiameterLabel.Size = new System.Drawing.Size(168, 21);
			this.wheelDiameterLabel.TabIndex = 8;
			this.wheelDiameterLabel.Text = "Wheel Diameter (in):";
			// 
			// wheelDiameter
			// 
			this.wheelDiameter.Location = new System.Drawing.Point(192, 144);
			this.wheelDiameter.MaxLength = 4;
			this.wheelDiameter.Name = "wheelDiameter";
			this.wheelDiameter.Size = new System.Drawing.Size(80, 21);
			this.wheelDiameter.TabIndex = 9;
			// 
			// gearRatioLabel
			// 
			this.gearRatioLabel.Location = new System.Drawing.Point(16, 184);
			this.gearRatioLabel.Name = "gearRatioLabel";
			this.gearRatioLabel.Size = new System.Drawing.Size(168, 21);
			this.gearRatioLabel.TabIndex = 10;
			this.gearRatioLabel.Text = "Gear Ratio:";
			// 
			// gearRatioValue
			// 
			this.gearRatioValue.Location = new System.Drawing.Point(192, 184);
			this.gearRatioValue.Name = "gearRatioValue";
			this.gearRatioValue.Size = new System.Drawing.Size(80, 21);
			this.gearRatioValue.TabIndex = 11;
			// 
			// compute
			// 
			this.compute.Location = new System.Drawing.Point(112, 224);
			this.compute.Name = "compute";
			this.compute.Size = new System.Drawing.Size(75, 23);
			this.compute.TabIndex = 12;
			this.compute.Text = "Compute";
			this.compute.Click += new System.EventHandler(this.compute_Click);
			// 
			// ok
			// 
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(197, 224);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 13;
			this.ok.Text = "OK";
			// 
			// GearRatio
			// 
			this.AcceptButton = this.compute;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(288, 262);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.compute);
			this.Controls.Add(this.gearRatioValue);
			this.Controls.Add(this.gearRatioLabel);
			this.Controls.Add(this.wheelDiameter);
			this.Controls.Add(this.wheelDiameterLabel);
			this.Controls.Add(this.aspectRatio);
			this.Controls.Add(this.aspectRatioLabel);
			this.Controls.Add(this.tireWidth);
			this.Controls.Add(this.tireWidthLabel);
			this.Controls.Add(this.speed);
			this.Controls.Add(this.speedLabel);
			this.Controls.Add(this.rpm);
			this.Controls.Add(this.rpmLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "GearRatio";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Compute Gear Ratio";
			((System.ComponentModel.ISupportInitialize)(this.rpm)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speed)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tireWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.aspectRatio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.wheelDiameter)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void LocalizationInitialization()
		{
			Text = DynoScanStrings.Strings.GetString("IDS_COMPUTE_GEAR_RATIO");
			rpmLabel.Text = DynoScanStrings.Strings.GetString("IDS_ENGINE_RPM") + ":";
			// Speed is entered in the units the user chose in the options.
			speedLabel.Text = DynoScanStrings.Strings.GetString("IDS_VEHICLE_SPEED")
				+ (MainApp.Options.Metric ? " (km/h):" : " (mph):");
			tireWidthLabel.Text = DynoScanStrings.Strings.GetString("IDS_TIRE_WIDTH") + " (mm):";
			aspectRatioLabel.Text = DynoScanStrings.Strings.GetString("IDS_TIRE_ASPECT_RATIO") + " (%):";
			wheelDiameterLabel.Text = DynoScanStrings.Strings.GetString("IDS_WHEEL_DIAMETER") + " (in):";
			gearRatioLabel.Text = DynoScanStrings.Strings.GetString("IDS_GEAR_RATIO") + ":";
			compute.Text = DynoScanStrings.Strings.GetString("IDS_COMPUTE");
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");
		}

		/// <summary>
		/// The overall gear ratio at rpm and speed (mph) on a tire of width (mm), aspect ratio (%)
		/// and wheel diameter (in). Returns 0 when the speed or the engine speed is not above 0.
		/// </summary>
		public static double ComputeGearRatio(double rpm, double mph, ushort tireWidth, ushort aspectRatio, double wheelDiameter)
		{
			// Zero or negative input returns 0 before DynoMath is called; compute_Click shows 0 as
			// an error.
			if (rpm <= 0 || mph <= 0)
			{
				return 0;
			}

			DynoMath dynoMath = new DynoMath();
			double tireDiameter = dynoMath.TireDiameter(tireWidth, aspectRatio, wheelDiameter);
			return dynoMath.GearRatio(rpm, tireDiameter, mph);
		}

		private void compute_Click(object sender, System.EventArgs e)
		{
			double rpmValue, speedValue, wheelDiameterValue;
			ushort tireWidthValue, aspectRatioValue;
			// Any field that does not parse shows an error. Width and aspect ratio must be whole
			// numbers from 0 to 65535, and parsing follows the current culture.
			if (!double.TryParse(rpm.Text, out rpmValue) ||
				!double.TryParse(speed.Text, out speedValue) ||
				!ushort.TryParse(tireWidth.Text, out tireWidthValue) ||
				!ushort.TryParse(aspectRatio.Text, out aspectRatioValue) ||
				!double.TryParse(wheelDiameter.Text, out wheelDiameterValue))
			{
				gearRatioValue.Text = DynoScanStrings.Strings.GetString("IDS_ERROR");
				return;
			}

			if (MainApp.Options.Metric)
			{
				// For example, 100 km/h becomes 62.14 mph.
				speedValue /= KilometresPerMile;
			}

			double ratio = ComputeGearRatio(rpmValue, speedValue, tireWidthValue, aspectRatioValue, wheelDiameterValue);
			// Shown to two decimals, e.g. 3.456 as 3.46. A result of 0 or less shows the error
			// text.
			gearRatioValue.Text = (ratio > 0) ? ratio.ToString("F2") : DynoScanStrings.Strings.GetString("IDS_ERROR");
		}
	}
}
