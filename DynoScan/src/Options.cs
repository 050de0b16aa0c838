/*
 * Presents a modal settings dialog whose controls mirror the shared MainApp.Options object. The
 * constructor builds the controls and copies each stored option into them through
 * SetControlValues, and the Load handler then swaps in localized captions. While the dialog is
 * open, Validating handlers keep the numeric text editors within their ranges, and Scroll handlers
 * copy each track bar's position into a disabled editor beside it. On OK, GetControlValues parses
 * the editors, bars, checkboxes and combos back into MainApp.Options before the dialog closes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;

namespace DynoScan
{
	/// <summary>
	/// Summary description for Options.
	/// </summary>
	public class Options : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds three tabs in AddRange order: General shows ultraTabPageControl2, View shows
		/// ultraTabPageControl1 and Google Earth shows ultraTabPageControl3.
		/// </summary>
		private UltraTabControl ultraTabControl1;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
     	/// <summary>
     	/// This is the page the View tab shows, despite its number. It holds the reload checkbox
     	/// and the grid font controls.
     	/// </summary>
     	private UltraTabPageControl ultraTabPageControl1;
		/// <summary>
		/// This is the page the General tab shows. It holds the port, units and sampling controls
		/// and the calibration group.
		/// </summary>
		private UltraTabPageControl ultraTabPageControl2;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		private Infragistics.Win.Misc.UltraButton resetDefaultsButton;
		/// <summary>
		/// Public like the other checkboxes and combos, so other classes can read or set it
		/// directly. Its Checked state reaches MainApp.Options.ComLog only through
		/// GetControlValues.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraCheckEditor comLog;
		public Infragistics.Win.UltraWinEditors.UltraCheckEditor fastSampling;
		private Infragistics.Win.Misc.UltraButton ultraButton1;
		private Infragistics.Win.Misc.UltraLabel ultraLabel7;
		/// <summary>
		/// Allows typed text. GetControlValues treats any value other than "Metric", typed text
		/// included, as English units.
		/// </summary>
		private Infragistics.Win.UltraWinEditors.UltraComboEditor defaultUnitsOfMeasure;
		private Infragistics.Win.Misc.UltraLabel ultraLabel5;
		/// <summary>
		/// SetControlValues fills it with "NONE" first and then each detected port. A null value
		/// leaves the stored port unchanged on OK.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraComboEditor comPort;
		private Infragistics.Win.Misc.UltraLabel ultraLabel4;
		/// <summary>
		/// Its four data values encode two flags, which the FontData getter reads back. "Bold
		/// Italic" sets both flags.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraComboEditor fontStyle;
		private Infragistics.Win.Misc.UltraLabel ultraLabel3;
		/// <summary>
		/// The item data values are whole point sizes from 8 to 20. Typed sizes are also allowed,
		/// and the FontData getter parses them the same way.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraComboEditor fontSize;
		/// <summary>
		/// Its value becomes FontData.Name as text. A null value keeps the FontData default name.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraFontNameEditor font;
		private Infragistics.Win.Misc.UltraLabel ultraLabel2;
		private Infragistics.Win.Misc.UltraLabel ultraLabel1;
		private System.Windows.Forms.GroupBox groupBox1;
		/// <summary>
		/// Its Value must hold a Color whenever FontColor is read. SetControlValues ensures this by
		/// assigning MainApp.Options.FontColor.
		/// </summary>
		public UltraColorPicker fontColor;
		public UltraCheckEditor reloadLastUserParameters;
		public UltraCheckEditor CAN6xCommunication;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private Infragistics.Win.Misc.UltraLabel ultraLabel18;
		/// <summary>
		/// This is the page the Google Earth tab shows. It holds the playback, camera and window
		/// tiling controls.
		/// </summary>
		private UltraTabPageControl ultraTabPageControl3;
		public UltraCheckEditor googleEarthEnable;
		private Infragistics.Win.Misc.UltraLabel ultraLabel6;
		private UltraTextEditor cameraTiltEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel8;
		/// <summary>
		/// Ranges from 0 to 1000 meters. Minimum is left at the TrackBar default of 0.
		/// </summary>
		private System.Windows.Forms.TrackBar cameraRangeBar;
		private UltraTextEditor cameraRangeEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel9;
		private Infragistics.Win.Misc.UltraLabel ultraLabel10;
		private Infragistics.Win.Misc.UltraLabel ultraLabel11;
		private System.Windows.Forms.GroupBox groupBox2;
		public UltraCheckEditor gpsHeading;
		/// <summary>
		/// Ranges from 0 to 80 degrees, also with the default Minimum of 0. GetControlValues reads
		/// this bar, not its editor.
		/// </summary>
		private System.Windows.Forms.TrackBar cameraTiltBar;
		/// <summary>
		/// Has the data values "Stationary" and "Follow Vehicle". Only "Follow Vehicle" turns on
		/// FollowVehiclePlayback.
		/// </summary>
		private UltraComboEditor playbackMode;
		/// <summary>
		/// Holds tenths of a second from 2 to 50, with a designer value of 8.
		/// </summary>
		private System.Windows.Forms.TrackBar refreshRateBar;
		private Infragistics.Win.Misc.UltraLabel ultraLabel12;
		private Infragistics.Win.Misc.UltraLabel ultraLabel13;
		/// <summary>
		/// Holds tenths of a second from 2 to 50. GetControlValues reads the playbackSpeedEditor
		/// text rather than this bar.
		/// </summary>
		private System.Windows.Forms.TrackBar playbackSpeedBar;
		private UltraTextEditor playbackSpeedEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel14;
		private Infragistics.Win.Misc.UltraLabel ultraLabel15;
		private UltraTextEditor refreshRateEditor;
		/// <summary>
		/// Holds whole percent from 20 to 80, which is stored as a fraction from 0.2 to 0.8.
		/// </summary>
		private System.Windows.Forms.TrackBar tilePercentageBar;
		private UltraTextEditor tilePercentageEditor;
		private Infragistics.Win.Misc.UltraLabel ultraLabel16;
		private System.Windows.Forms.GroupBox groupBox3;
		private Infragistics.Win.Misc.UltraLabel ultraLabel17;
		public UltraCheckEditor windowTilingEnable;
		/// <summary>
		/// A text editor limited to 5 characters. mpgCorrection_Validating keeps it between -99.9
		/// and 99.9.
		/// </summary>
		private UltraTextEditor mpgCorrection;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// The data values are decimal 0 for Gas and 1 for Diesel. GetControlValues converts the
		/// selected one to UInt16.
		/// </summary>
		public Infragistics.Win.UltraWinEditors.UltraComboEditor fuelType;
		/// <summary>
		/// engineSize_Validating keeps it between 0.1 and 20. It is shown in liters.
		/// </summary>
		private UltraTextEditor engineSize;
		/// <summary>
		/// boostCalibration_Validating keeps it between 0 and 30. It is shown in psi.
		/// </summary>
		private UltraTextEditor boostCalibration;
		/// <summary>
		/// distanceCorrection_Validating keeps it between -99.9 and 99.9 percent.
		/// </summary>
		private UltraTextEditor distanceCorrection;
		/// <summary>
		/// Its click calls DynoScanCommon.MessageHandler.ResetFuelUsed directly, and no option
		/// value changes.
		/// </summary>
		private Infragistics.Win.Misc.UltraButton resetFuelUsed;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// vehicleSpeedCorrection_Validating keeps it between -99.9 and 99.9 percent.
        /// </summary>
        private UltraTextEditor vehicleSpeedCorrection;
        private System.Windows.Forms.Label label11;
        /// <summary>
        /// fuelCost_Validating keeps it between 0.01 and 99.99. It is shown with two decimals.
        /// </summary>
        private UltraTextEditor fuelCost;
        private System.Windows.Forms.Label label12;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		///====================================================
		public Options()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Control values are loaded before the form is shown. The localized captions are
			// applied later, in Load, and they replace only text, not values.
			SetControlValues();
		}
		///====================================================
		public void LocalizationInitialization()
		{
			// Each caption is looked up by resource key in DynoScanStrings.Strings. Label captions
			// get a colon appended, while the checkboxes, buttons, group box and tabs use the
			// string as it is.
			this.Text = DynoScanStrings.Strings.GetString("IDS_OPTIONS");
			ultraLabel5.Text = DynoScanStrings.Strings.GetString("IDS_COM_PORT") + ":";
			ultraLabel7.Text = DynoScanStrings.Strings.GetString("IDS_DEFAULT_UNITS_OF_MEASURE") + ":";
            fastSampling.Text = DynoScanStrings.Strings.GetString("IDS_FAST_SAMPLING");
            CAN6xCommunication.Text = DynoScanStrings.Strings.GetString("IDS_CAN_6X_COMMUNICATION");
			comLog.Text = DynoScanStrings.Strings.GetString("IDS_COM_LOG");
			resetDefaultsButton.Text = DynoScanStrings.Strings.GetString("IDS_RESET_DEFAULTS");
			okButton.Text = DynoScanStrings.Strings.GetString("IDS_OK");
			cancelButton.Text = DynoScanStrings.Strings.GetString("IDS_CANCEL");
			reloadLastUserParameters.Text = DynoScanStrings.Strings.GetString("IDS_RELOAD_LAST_USER_PARAMETERS");
			groupBox1.Text = DynoScanStrings.Strings.GetString("IDS_GRID_FONT");
			ultraLabel2.Text = DynoScanStrings.Strings.GetString("IDS_FONT") + ":";
			ultraLabel4.Text = DynoScanStrings.Strings.GetString("IDS_FONT_STYLE") + ":";
			ultraLabel1.Text = DynoScanStrings.Strings.GetString("IDS_FONT_COLOR") + ":";
			ultraLabel3.Text = DynoScanStrings.Strings.GetString("IDS_FONT_SIZE") + ":";
			// Only the display text is localized. The data values stay "English" and "Metric", so
			// the string comparisons in SetControlValues and GetControlValues keep working in
			// every language.
			defaultUnitsOfMeasure.Items[0].DisplayText = DynoScanStrings.Strings.GetString("IDS_ENGLISH");
			defaultUnitsOfMeasure.Items[1].DisplayText = DynoScanStrings.Strings.GetString("IDS_METRIC");
			ultraTabControl1.Tabs[0].Text = DynoScanStrings.Strings.GetString("IDS_GENERAL");
			ultraTabControl1.Tabs[1].Text = DynoScanStrings.Strings.GetString("IDS_VIEW");
		}
		///====================================================
 		/// <summary>
		/// Gets the FontData object.
		/// </summary>
		public FontData FontData
		{
			// Builds a fresh FontData from the three font combos on each read. A null combo value
			// leaves that part at its default.
			get
			{
				// Any field left unset here keeps its FontData default when assigned to
				// MainApp.Options.
				FontData fd = new FontData();
		
				// Get the selected font name
				if (font.Value != null)
				{
					// The font name is whatever the editor holds, whether typed or picked from the
					// list.
					fd.Name = font.Value.ToString();
				}

				// Get the selected font style
				if (fontStyle.Value != null)
				{
					// These strings must match the fontStyle item data values exactly. "Regular"
					// sets neither flag, so both keep their FontData defaults.
					if (fontStyle.Value.ToString() == "Bold" || fontStyle.Value.ToString() == "Bold Italic")
					{
						fd.Bold = DefaultableBoolean.True;
					}
					// This is a separate if, not an else-if, so "Bold Italic" passes this test as
					// well as the one above and sets both flags.
					if (fontStyle.Value.ToString() == "Italic" || fontStyle.Value.ToString() == "Bold Italic")
					{
						fd.Italic = DefaultableBoolean.True;
					}
				}

				// Get the selected point size
				if (fontSize.Value != null)
				{
					// Uses the value's string form, so an int list item and typed text go through
					// the same parse.
					string size = fontSize.Value.ToString();
					double sizeVal;
					// A list item of 12 gives "12", which parses to 12.0 and is stored as 12f.
					// Text that does not parse leaves SizeInPoints at its default. TryParse uses
					// the current culture.
					if (double.TryParse(size, out sizeVal))
					{
						fd.SizeInPoints = (float)sizeVal;
					}
				}

				// Each read returns a new object, so the FontData that GetControlValues hands to
				// MainApp.Options is not referenced by the dialog.
				return fd;
			}
		}

		/// <summary>
		/// Gets the font color
		/// </summary>
		public Color FontColor
		{
			// Reads the picker's current value on each call.
			get
			{
				// The unboxing cast requires fontColor.Value to hold a Color.
				return (Color)fontColor.Value;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
 				if (components != null) 
				{
					components.Dispose();
				}
			}
			// Runs whether or not disposing is true. When it is true, the base Form also disposes
			// the child controls added in InitializeComponent.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem6 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem7 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem8 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem9 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem10 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem11 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem12 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem13 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem14 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem15 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem16 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem17 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem18 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem19 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Options));
			this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.CAN6xCommunication = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.comLog = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.fastSampling = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraButton1 = new Infragistics.Win.Misc.UltraButton();
			this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
			this.defaultUnitsOfMeasure = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
			this.comPort = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.vehicleSpeedCorrection = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.engineSize = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mpgCorrection = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.boostCalibration = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.distanceCorrection = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.fuelType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
			this.resetFuelUsed = new Infragistics.Win.Misc.UltraButton();
			this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.reloadLastUserParameters = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
			this.fontStyle = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
			this.fontSize = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.font = new Infragistics.Win.UltraWinEditors.UltraFontNameEditor();
			this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.fontColor = new Infragistics.Win.UltraWinEditors.UltraColorPicker();
			this.ultraTabPageControl3 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
			this.tilePercentageBar = new System.Windows.Forms.TrackBar();
			this.tilePercentageEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.windowTilingEnable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
			this.refreshRateEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.refreshRateBar = new System.Windows.Forms.TrackBar();
			this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
			this.playbackSpeedBar = new System.Windows.Forms.TrackBar();
			this.playbackSpeedEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
			this.gpsHeading = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.playbackMode = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
			this.cameraRangeBar = new System.Windows.Forms.TrackBar();
			this.cameraRangeEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
			this.cameraTiltBar = new System.Windows.Forms.TrackBar();
			this.cameraTiltEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
			this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
			this.googleEarthEnable = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.resetDefaultsButton = new Infragistics.Win.Misc.UltraButton();
			this.label11 = new System.Windows.Forms.Label();
			this.fuelCost = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label12 = new System.Windows.Forms.Label();
			this.ultraTabPageControl2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.defaultUnitsOfMeasure)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comPort)).BeginInit();
			this.groupBox4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.vehicleSpeedCorrection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.engineSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mpgCorrection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.boostCalibration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.distanceCorrection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fuelType)).BeginInit();
			this.ultraTabPageControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontStyle)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSize)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.font)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fontColor)).BeginInit();
			this.ultraTabPageControl3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tilePercentageBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.tilePercentageEditor)).BeginInit();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.refreshRateEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.refreshRateBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackSpeedBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackSpeedEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackMode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraRangeBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraRangeEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraTiltBar)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraTiltEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
			this.ultraTabControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.fuelCost)).BeginInit();
			this.SuspendLayout();
			// 
			// ultraTabPageControl2
			// 
			this.ultraTabPageControl2.Controls.Add(this.CAN6xCommunication);
			this.ultraTabPageControl2.Controls.Add(this.comLog);
			this.ultraTabPageControl2.Controls.Add(this.fastSampling);
			this.ultraTabPageControl2.Controls.Add(this.ultraButton1);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel7);
			this.ultraTabPageControl2.Controls.Add(this.defaultUnitsOfMeasure);
			this.ultraTabPageControl2.Controls.Add(this.ultraLabel5);
			this.ultraTabPageControl2.Controls.Add(this.comPort);
			this.ultraTabPageControl2.Controls.Add(this.groupBox4);
			this.ultraTabPageControl2.Location = new System.Drawing.Point(2, 24);
			this.ultraTabPageControl2.Name = "ultraTabPageControl2";
			this.ultraTabPageControl2.Size = new System.Drawing.Size(412, 422);
			// 
			// CAN6xCommunication
			// 
			this.CAN6xCommunication.BackColor = System.Drawing.Color.Transparent;
			this.CAN6xCommunication.Location = new System.Drawing.Point(216, 56);
			this.CAN6xCommunication.Name = "CAN6xCommunication";
			this.CAN6xCommunication.Size = new System.Drawing.Size(168, 32);
			this.CAN6xCommunication.TabIndex = 33;
			this.CAN6xCommunication.Text = "CAN 6x Communication";
			// 
			// comLog
			// 
			this.comLog.BackColor = System.Drawing.Color.Transparent;
			this.comLog.Location = new System.Drawing.Point(216, 88);
			this.comLog.Name = "comLog";
			this.comLog.Size = new System.Drawing.Size(168, 32);
			this.comLog.TabIndex = 32;
			this.comLog.Text = "Com Log (For Debug Only)";
			// 
			// fastSampling
			// 
			this.fastSampling.BackColor = System.Drawing.Color.Transparent;
			this.fastSampling.Location = new System.Drawing.Point(216, 24);
			this.fastSampling.Name = "fastSampling";
			this.fastSampling.Size = new System.Drawing.Size(168, 32);
			this.fastSampling.TabIndex = 31;
			this.fastSampling.Text = "Fast Sampling";
			// 
			// ultraButton1
			// 
			this.ultraButton1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraButton1.Location = new System.Drawing.Point(18, 104);
			this.ultraButton1.Name = "ultraButton1";
			this.ultraButton1.Size = new System.Drawing.Size(144, 23);
			this.ultraButton1.TabIndex = 30;
			this.ultraButton1.Text = "Find Scan Tool...";
			// Hidden, so it needs no Click handler: Tools > Find OBD II Adapter finds the scan tool.
			this.ultraButton1.Visible = false;
			// 
			// ultraLabel7
			// 
			this.ultraLabel7.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel7.Location = new System.Drawing.Point(18, 64);
			this.ultraLabel7.Name = "ultraLabel7";
			this.ultraLabel7.Size = new System.Drawing.Size(166, 16);
			this.ultraLabel7.TabIndex = 29;
			this.ultraLabel7.Text = "Default Units of Measure:";
			// 
			// defaultUnitsOfMeasure
			// 
			this.defaultUnitsOfMeasure.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem1.DataValue = "English";
			valueListItem1.DisplayText = "English";
			valueListItem2.DataValue = "Metric";
			valueListItem2.DisplayText = "Metric";
			this.defaultUnitsOfMeasure.Items.Add(valueListItem1);
			this.defaultUnitsOfMeasure.Items.Add(valueListItem2);
			this.defaultUnitsOfMeasure.Location = new System.Drawing.Point(18, 80);
			this.defaultUnitsOfMeasure.Name = "defaultUnitsOfMeasure";
			this.defaultUnitsOfMeasure.TabIndex = 28;
			this.defaultUnitsOfMeasure.Text = null;
			// 
			// ultraLabel5
			// 
			this.ultraLabel5.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel5.Location = new System.Drawing.Point(18, 16);
			this.ultraLabel5.Name = "ultraLabel5";
			this.ultraLabel5.Size = new System.Drawing.Size(166, 16);
			this.ultraLabel5.TabIndex = 27;
			this.ultraLabel5.Text = "COM Port:";
			// 
			// comPort
			// 
			this.comPort.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.comPort.Location = new System.Drawing.Point(18, 32);
			this.comPort.Name = "comPort";
			this.comPort.TabIndex = 26;
			this.comPort.Text = null;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.label11);
			this.groupBox4.Controls.Add(this.fuelCost);
			this.groupBox4.Controls.Add(this.label12);
			this.groupBox4.Controls.Add(this.label9);
			this.groupBox4.Controls.Add(this.label10);
			this.groupBox4.Controls.Add(this.vehicleSpeedCorrection);
			this.groupBox4.Controls.Add(this.label8);
			this.groupBox4.Controls.Add(this.label7);
			this.groupBox4.Controls.Add(this.label6);
			this.groupBox4.Controls.Add(this.label5);
			this.groupBox4.Controls.Add(this.engineSize);
			this.groupBox4.Controls.Add(this.label4);
			this.groupBox4.Controls.Add(this.label3);
			this.groupBox4.Controls.Add(this.label2);
			this.groupBox4.Controls.Add(this.label1);
			this.groupBox4.Controls.Add(this.mpgCorrection);
			this.groupBox4.Controls.Add(this.boostCalibration);
			this.groupBox4.Controls.Add(this.distanceCorrection);
			this.groupBox4.Controls.Add(this.fuelType);
			this.groupBox4.Controls.Add(this.ultraLabel18);
			this.groupBox4.Controls.Add(this.resetFuelUsed);
			this.groupBox4.Location = new System.Drawing.Point(16, 128);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(376, 272);
			this.groupBox4.TabIndex = 38;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Parameter Calibrations";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(216, 136);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(40, 23);
			this.label9.TabIndex = 49;
			this.label9.Text = "%";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(16, 136);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(136, 23);
			this.label10.TabIndex = 48;
			this.label10.Text = "Vehicle Speed Correction:";
			// 
			// vehicleSpeedCorrection
			// 
			this.vehicleSpeedCorrection.Location = new System.Drawing.Point(152, 136);
			this.vehicleSpeedCorrection.MaxLength = 5;
			this.vehicleSpeedCorrection.Name = "vehicleSpeedCorrection";
			this.vehicleSpeedCorrection.Size = new System.Drawing.Size(56, 21);
			this.vehicleSpeedCorrection.TabIndex = 47;
			this.vehicleSpeedCorrection.Validating += new System.ComponentModel.CancelEventHandler(this.vehicleSpeedCorrection_Validating);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(216, 200);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 23);
			this.label8.TabIndex = 46;
			this.label8.Text = "liters";
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(216, 168);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(40, 23);
			this.label7.TabIndex = 45;
			this.label7.Text = "psi";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(216, 104);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(40, 23);
			this.label6.TabIndex = 44;
			this.label6.Text = "%";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(216, 72);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 23);
			this.label5.TabIndex = 43;
			this.label5.Text = "%";
			// 
			// engineSize
			// 
			this.engineSize.Location = new System.Drawing.Point(152, 200);
			this.engineSize.MaxLength = 5;
			this.engineSize.Name = "engineSize";
			this.engineSize.Size = new System.Drawing.Size(56, 21);
			this.engineSize.TabIndex = 42;
			this.engineSize.Validating += new System.ComponentModel.CancelEventHandler(this.engineSize_Validating);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 200);
			this.label4.Name = "label4";
			this.label4.TabIndex = 41;
			this.label4.Text = "Engine Size:";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 104);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 23);
			this.label3.TabIndex = 40;
			this.label3.Text = "Distance Correction:";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 39;
			this.label2.Text = "Boost Calibration:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 38;
			this.label1.Text = "MPG Correction:";
			// 
			// mpgCorrection
			// 
			this.mpgCorrection.Location = new System.Drawing.Point(152, 72);
			this.mpgCorrection.MaxLength = 5;
			this.mpgCorrection.Name = "mpgCorrection";
			this.mpgCorrection.Size = new System.Drawing.Size(56, 21);
			this.mpgCorrection.TabIndex = 35;
			this.mpgCorrection.Validating += new System.ComponentModel.CancelEventHandler(this.mpgCorrection_Validating);
			// 
			// boostCalibration
			// 
			this.boostCalibration.Location = new System.Drawing.Point(152, 168);
			this.boostCalibration.MaxLength = 5;
			this.boostCalibration.Name = "boostCalibration";
			this.boostCalibration.Size = new System.Drawing.Size(56, 21);
			this.boostCalibration.TabIndex = 36;
			this.boostCalibration.Validating += new System.ComponentModel.CancelEventHandler(this.boostCalibration_Validating);
			// 
			// distanceCorrection
			// 
			this.distanceCorrection.Location = new System.Drawing.Point(152, 104);
			this.distanceCorrection.MaxLength = 5;
			this.distanceCorrection.Name = "distanceCorrection";
			this.distanceCorrection.Size = new System.Drawing.Size(56, 21);
			this.distanceCorrection.TabIndex = 37;
			this.distanceCorrection.Validating += new System.ComponentModel.CancelEventHandler(this.distanceCorrection_Validating);
			// 
			// fuelType
			// 
			this.fuelType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem3.DataValue = new decimal(new int[] {
																 0,
																 0,
																 0,
																 0});
			valueListItem3.DisplayText = "Gas";
			valueListItem4.DataValue = new decimal(new int[] {
																 1,
																 0,
																 0,
																 0});
			valueListItem4.DisplayText = "Diesel";
			this.fuelType.Items.Add(valueListItem3);
			this.fuelType.Items.Add(valueListItem4);
			this.fuelType.Location = new System.Drawing.Point(16, 40);
			this.fuelType.Name = "fuelType";
			this.fuelType.Size = new System.Drawing.Size(136, 21);
			this.fuelType.TabIndex = 39;
			this.fuelType.Text = null;
			// 
			// ultraLabel18
			// 
			this.ultraLabel18.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel18.Location = new System.Drawing.Point(16, 24);
			this.ultraLabel18.Name = "ultraLabel18";
			this.ultraLabel18.Size = new System.Drawing.Size(96, 16);
			this.ultraLabel18.TabIndex = 39;
			this.ultraLabel18.Text = "Fuel Type:";
			// 
			// resetFuelUsed
			// 
			this.resetFuelUsed.Location = new System.Drawing.Point(248, 24);
			this.resetFuelUsed.Name = "resetFuelUsed";
			this.resetFuelUsed.Size = new System.Drawing.Size(112, 23);
			this.resetFuelUsed.TabIndex = 34;
			this.resetFuelUsed.Text = "Reset Fuel Used";
			this.resetFuelUsed.Click += new System.EventHandler(this.resetFuelUsed_Click);
			// 
			// ultraTabPageControl1
			// 
			this.ultraTabPageControl1.Controls.Add(this.reloadLastUserParameters);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel4);
			this.ultraTabPageControl1.Controls.Add(this.fontStyle);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
			this.ultraTabPageControl1.Controls.Add(this.fontSize);
			this.ultraTabPageControl1.Controls.Add(this.font);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
			this.ultraTabPageControl1.Controls.Add(this.ultraLabel1);
			this.ultraTabPageControl1.Controls.Add(this.groupBox1);
			this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl1.Name = "ultraTabPageControl1";
			this.ultraTabPageControl1.Size = new System.Drawing.Size(412, 422);
			// 
			// reloadLastUserParameters
			// 
			this.reloadLastUserParameters.BackColor = System.Drawing.Color.Transparent;
			this.reloadLastUserParameters.Location = new System.Drawing.Point(14, 8);
			this.reloadLastUserParameters.Name = "reloadLastUserParameters";
			this.reloadLastUserParameters.Size = new System.Drawing.Size(296, 24);
			this.reloadLastUserParameters.TabIndex = 31;
			this.reloadLastUserParameters.Text = "Reload last user parameters when starting program";
			// 
			// ultraLabel4
			// 
			this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel4.Location = new System.Drawing.Point(224, 67);
			this.ultraLabel4.Name = "ultraLabel4";
			this.ultraLabel4.Size = new System.Drawing.Size(146, 16);
			this.ultraLabel4.TabIndex = 30;
			this.ultraLabel4.Text = "Font Style:";
			// 
			// fontStyle
			// 
			this.fontStyle.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem5.DataValue = "Regular";
			valueListItem6.DataValue = "Italic";
			valueListItem7.DataValue = "Bold";
			valueListItem8.DataValue = "Bold Italic";
			this.fontStyle.Items.Add(valueListItem5);
			this.fontStyle.Items.Add(valueListItem6);
			this.fontStyle.Items.Add(valueListItem7);
			this.fontStyle.Items.Add(valueListItem8);
			this.fontStyle.Location = new System.Drawing.Point(224, 83);
			this.fontStyle.Name = "fontStyle";
			this.fontStyle.TabIndex = 29;
			this.fontStyle.Text = null;
			// 
			// ultraLabel3
			// 
			this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel3.Location = new System.Drawing.Point(224, 115);
			this.ultraLabel3.Name = "ultraLabel3";
			this.ultraLabel3.Size = new System.Drawing.Size(146, 16);
			this.ultraLabel3.TabIndex = 28;
			this.ultraLabel3.Text = "Font Size:";
			// 
			// fontSize
			// 
			this.fontSize.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem9.DataValue = 8;
			valueListItem10.DataValue = 9;
			valueListItem11.DataValue = 10;
			valueListItem12.DataValue = 11;
			valueListItem13.DataValue = 12;
			valueListItem14.DataValue = 14;
			valueListItem15.DataValue = 16;
			valueListItem16.DataValue = 18;
			valueListItem17.DataValue = 20;
			this.fontSize.Items.Add(valueListItem9);
			this.fontSize.Items.Add(valueListItem10);
			this.fontSize.Items.Add(valueListItem11);
			this.fontSize.Items.Add(valueListItem12);
			this.fontSize.Items.Add(valueListItem13);
			this.fontSize.Items.Add(valueListItem14);
			this.fontSize.Items.Add(valueListItem15);
			this.fontSize.Items.Add(valueListItem16);
			this.fontSize.Items.Add(valueListItem17);
			this.fontSize.Location = new System.Drawing.Point(224, 131);
			this.fontSize.Name = "fontSize";
			this.fontSize.TabIndex = 27;
			this.fontSize.Text = null;
			// 
			// font
			// 
			this.font.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.font.Location = new System.Drawing.Point(30, 83);
			this.font.Name = "font";
			this.font.TabIndex = 23;
			this.font.Text = null;
			// 
			// ultraLabel2
			// 
			this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel2.Location = new System.Drawing.Point(30, 67);
			this.ultraLabel2.Name = "ultraLabel2";
			this.ultraLabel2.Size = new System.Drawing.Size(162, 16);
			this.ultraLabel2.TabIndex = 26;
			this.ultraLabel2.Text = "Font:";
			// 
			// ultraLabel1
			// 
			this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
			this.ultraLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.ultraLabel1.Location = new System.Drawing.Point(30, 115);
			this.ultraLabel1.Name = "ultraLabel1";
			this.ultraLabel1.Size = new System.Drawing.Size(162, 16);
			this.ultraLabel1.TabIndex = 25;
			this.ultraLabel1.Text = "Font Color:";
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.Transparent;
			this.groupBox1.Controls.Add(this.fontColor);
			this.groupBox1.Location = new System.Drawing.Point(14, 43);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(370, 129);
			this.groupBox1.TabIndex = 24;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Grid Font";
			// 
			// fontColor
			// 
			this.fontColor.Color = System.Drawing.SystemColors.Control;
			this.fontColor.DefaultColor = System.Drawing.SystemColors.ControlText;
			this.fontColor.Location = new System.Drawing.Point(16, 88);
			this.fontColor.Name = "fontColor";
			this.fontColor.TabIndex = 2;
			this.fontColor.Text = "Control";
			// 
			// ultraTabPageControl3
			// 
			this.ultraTabPageControl3.Controls.Add(this.tilePercentageBar);
			this.ultraTabPageControl3.Controls.Add(this.tilePercentageEditor);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel16);
			this.ultraTabPageControl3.Controls.Add(this.groupBox3);
			this.ultraTabPageControl3.Controls.Add(this.refreshRateEditor);
			this.ultraTabPageControl3.Controls.Add(this.refreshRateBar);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel12);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel13);
			this.ultraTabPageControl3.Controls.Add(this.playbackSpeedBar);
			this.ultraTabPageControl3.Controls.Add(this.playbackSpeedEditor);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel14);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel15);
			this.ultraTabPageControl3.Controls.Add(this.gpsHeading);
			this.ultraTabPageControl3.Controls.Add(this.playbackMode);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel11);
			this.ultraTabPageControl3.Controls.Add(this.cameraRangeBar);
			this.ultraTabPageControl3.Controls.Add(this.cameraRangeEditor);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel9);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel10);
			this.ultraTabPageControl3.Controls.Add(this.cameraTiltBar);
			this.ultraTabPageControl3.Controls.Add(this.cameraTiltEditor);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel8);
			this.ultraTabPageControl3.Controls.Add(this.ultraLabel6);
			this.ultraTabPageControl3.Controls.Add(this.googleEarthEnable);
			this.ultraTabPageControl3.Controls.Add(this.groupBox2);
			this.ultraTabPageControl3.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabPageControl3.Name = "ultraTabPageControl3";
			this.ultraTabPageControl3.Size = new System.Drawing.Size(412, 422);
			// 
			// tilePercentageBar
			// 
			this.tilePercentageBar.Location = new System.Drawing.Point(230, 360);
			this.tilePercentageBar.Maximum = 80;
			this.tilePercentageBar.Minimum = 20;
			this.tilePercentageBar.Name = "tilePercentageBar";
			this.tilePercentageBar.Size = new System.Drawing.Size(160, 45);
			this.tilePercentageBar.TabIndex = 20;
			this.tilePercentageBar.TickFrequency = 10;
			this.tilePercentageBar.Value = 40;
			this.tilePercentageBar.Scroll += new System.EventHandler(this.tilePercentageBar_Scroll);
			// 
			// tilePercentageEditor
			// 
			this.tilePercentageEditor.Enabled = false;
			this.tilePercentageEditor.Location = new System.Drawing.Point(118, 360);
			this.tilePercentageEditor.Name = "tilePercentageEditor";
			this.tilePercentageEditor.Size = new System.Drawing.Size(56, 21);
			this.tilePercentageEditor.TabIndex = 55;
			this.tilePercentageEditor.Text = "0";
			// 
			// ultraLabel16
			// 
			this.ultraLabel16.Location = new System.Drawing.Point(24, 360);
			this.ultraLabel16.Name = "ultraLabel16";
			this.ultraLabel16.Size = new System.Drawing.Size(104, 24);
			this.ultraLabel16.TabIndex = 56;
			this.ultraLabel16.Text = "Tile Percentage:";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.windowTilingEnable);
			this.groupBox3.Controls.Add(this.ultraLabel17);
			this.groupBox3.Location = new System.Drawing.Point(16, 312);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(384, 96);
			this.groupBox3.TabIndex = 57;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Tile Windows";
			// 
			// windowTilingEnable
			// 
			this.windowTilingEnable.BackColor = System.Drawing.Color.Transparent;
			this.windowTilingEnable.Location = new System.Drawing.Point(8, 16);
			this.windowTilingEnable.Name = "windowTilingEnable";
			this.windowTilingEnable.Size = new System.Drawing.Size(192, 24);
			this.windowTilingEnable.TabIndex = 58;
			this.windowTilingEnable.Text = "Enable Automatic Window Tiling";
			// 
			// ultraLabel17
			// 
			this.ultraLabel17.Location = new System.Drawing.Point(168, 48);
			this.ultraLabel17.Name = "ultraLabel17";
			this.ultraLabel17.Size = new System.Drawing.Size(56, 23);
			this.ultraLabel17.TabIndex = 58;
			this.ultraLabel17.Text = "Percent:";
			// 
			// refreshRateEditor
			// 
			this.refreshRateEditor.Enabled = false;
			this.refreshRateEditor.Location = new System.Drawing.Point(120, 144);
			this.refreshRateEditor.Name = "refreshRateEditor";
			this.refreshRateEditor.Size = new System.Drawing.Size(56, 21);
			this.refreshRateEditor.TabIndex = 53;
			this.refreshRateEditor.Text = "0";
			// 
			// refreshRateBar
			// 
			this.refreshRateBar.Location = new System.Drawing.Point(240, 144);
			this.refreshRateBar.Maximum = 50;
			this.refreshRateBar.Minimum = 2;
			this.refreshRateBar.Name = "refreshRateBar";
			this.refreshRateBar.Size = new System.Drawing.Size(160, 45);
			this.refreshRateBar.TabIndex = 50;
			this.refreshRateBar.TickFrequency = 5;
			this.refreshRateBar.Value = 8;
			this.refreshRateBar.Scroll += new System.EventHandler(this.refreshRateBar_Scroll);
			// 
			// ultraLabel12
			// 
			this.ultraLabel12.Location = new System.Drawing.Point(182, 144);
			this.ultraLabel12.Name = "ultraLabel12";
			this.ultraLabel12.Size = new System.Drawing.Size(56, 23);
			this.ultraLabel12.TabIndex = 52;
			this.ultraLabel12.Text = "Seconds:";
			// 
			// ultraLabel13
			// 
			this.ultraLabel13.Location = new System.Drawing.Point(16, 144);
			this.ultraLabel13.Name = "ultraLabel13";
			this.ultraLabel13.Size = new System.Drawing.Size(104, 23);
			this.ultraLabel13.TabIndex = 51;
			this.ultraLabel13.Text = "Refresh Rate:";
			// 
			// playbackSpeedBar
			// 
			this.playbackSpeedBar.Location = new System.Drawing.Point(240, 104);
			this.playbackSpeedBar.Maximum = 50;
			this.playbackSpeedBar.Minimum = 2;
			this.playbackSpeedBar.Name = "playbackSpeedBar";
			this.playbackSpeedBar.Size = new System.Drawing.Size(160, 45);
			this.playbackSpeedBar.TabIndex = 46;
			this.playbackSpeedBar.TickFrequency = 7;
			this.playbackSpeedBar.Value = 2;
			this.playbackSpeedBar.Scroll += new System.EventHandler(this.playbackSpeedBar_Scroll);
			// 
			// playbackSpeedEditor
			// 
			this.playbackSpeedEditor.Enabled = false;
			this.playbackSpeedEditor.Location = new System.Drawing.Point(120, 104);
			this.playbackSpeedEditor.Name = "playbackSpeedEditor";
			this.playbackSpeedEditor.Size = new System.Drawing.Size(56, 21);
			this.playbackSpeedEditor.TabIndex = 47;
			this.playbackSpeedEditor.Text = "0";
			// 
			// ultraLabel14
			// 
			this.ultraLabel14.Location = new System.Drawing.Point(182, 104);
			this.ultraLabel14.Name = "ultraLabel14";
			this.ultraLabel14.Size = new System.Drawing.Size(56, 23);
			this.ultraLabel14.TabIndex = 49;
			this.ultraLabel14.Text = "Seconds:";
			// 
			// ultraLabel15
			// 
			this.ultraLabel15.Location = new System.Drawing.Point(16, 104);
			this.ultraLabel15.Name = "ultraLabel15";
			this.ultraLabel15.Size = new System.Drawing.Size(104, 23);
			this.ultraLabel15.TabIndex = 48;
			this.ultraLabel15.Text = "Playback Speed:";
			// 
			// gpsHeading
			// 
			this.gpsHeading.BackColor = System.Drawing.Color.Transparent;
			this.gpsHeading.Location = new System.Drawing.Point(160, 64);
			this.gpsHeading.Name = "gpsHeading";
			this.gpsHeading.Size = new System.Drawing.Size(168, 24);
			this.gpsHeading.TabIndex = 45;
			this.gpsHeading.Text = "GPS Heading Camera View ";
			// 
			// playbackMode
			// 
			this.playbackMode.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			valueListItem18.DataValue = "Stationary";
			valueListItem18.DisplayText = "Stationary";
			valueListItem19.DataValue = "Follow Vehicle";
			valueListItem19.DisplayText = "Follow Vehicle";
			this.playbackMode.Items.Add(valueListItem18);
			this.playbackMode.Items.Add(valueListItem19);
			this.playbackMode.Location = new System.Drawing.Point(16, 64);
			this.playbackMode.Name = "playbackMode";
			this.playbackMode.Size = new System.Drawing.Size(112, 21);
			this.playbackMode.TabIndex = 43;
			this.playbackMode.Text = null;
			// 
			// ultraLabel11
			// 
			this.ultraLabel11.Location = new System.Drawing.Point(16, 48);
			this.ultraLabel11.Name = "ultraLabel11";
			this.ultraLabel11.Size = new System.Drawing.Size(104, 23);
			this.ultraLabel11.TabIndex = 42;
			this.ultraLabel11.Text = "Playback Mode:";
			// 
			// cameraRangeBar
			// 
			this.cameraRangeBar.Location = new System.Drawing.Point(232, 256);
			this.cameraRangeBar.Maximum = 1000;
			this.cameraRangeBar.Name = "cameraRangeBar";
			this.cameraRangeBar.Size = new System.Drawing.Size(160, 45);
			this.cameraRangeBar.TabIndex = 37;
			this.cameraRangeBar.TickFrequency = 100;
			this.cameraRangeBar.Scroll += new System.EventHandler(this.cameraRangeBar_Scroll);
			// 
			// cameraRangeEditor
			// 
			this.cameraRangeEditor.Enabled = false;
			this.cameraRangeEditor.Location = new System.Drawing.Point(120, 256);
			this.cameraRangeEditor.Name = "cameraRangeEditor";
			this.cameraRangeEditor.Size = new System.Drawing.Size(56, 21);
			this.cameraRangeEditor.TabIndex = 38;
			this.cameraRangeEditor.Text = "0";
			this.cameraRangeEditor.ValueChanged += new System.EventHandler(this.cameraRangeEditor_ValueChanged);
			// 
			// ultraLabel9
			// 
			this.ultraLabel9.Location = new System.Drawing.Point(184, 256);
			this.ultraLabel9.Name = "ultraLabel9";
			this.ultraLabel9.Size = new System.Drawing.Size(56, 23);
			this.ultraLabel9.TabIndex = 40;
			this.ultraLabel9.Text = "Meters:";
			// 
			// ultraLabel10
			// 
			this.ultraLabel10.Location = new System.Drawing.Point(24, 256);
			this.ultraLabel10.Name = "ultraLabel10";
			this.ultraLabel10.Size = new System.Drawing.Size(104, 23);
			this.ultraLabel10.TabIndex = 39;
			this.ultraLabel10.Text = "Camera Range:";
			// 
			// cameraTiltBar
			// 
			this.cameraTiltBar.Location = new System.Drawing.Point(232, 216);
			this.cameraTiltBar.Maximum = 80;
			this.cameraTiltBar.Name = "cameraTiltBar";
			this.cameraTiltBar.Size = new System.Drawing.Size(160, 45);
			this.cameraTiltBar.TabIndex = 33;
			this.cameraTiltBar.TickFrequency = 8;
			this.cameraTiltBar.Scroll += new System.EventHandler(this.cameraTiltAngle_Scroll);
			// 
			// cameraTiltEditor
			// 
			this.cameraTiltEditor.Enabled = false;
			this.cameraTiltEditor.Location = new System.Drawing.Point(120, 216);
			this.cameraTiltEditor.Name = "cameraTiltEditor";
			this.cameraTiltEditor.Size = new System.Drawing.Size(56, 21);
			this.cameraTiltEditor.TabIndex = 34;
			this.cameraTiltEditor.Text = "0";
			this.cameraTiltEditor.ValueChanged += new System.EventHandler(this.cameraTiltEditor_ValueChanged);
			// 
			// ultraLabel8
			// 
			this.ultraLabel8.Location = new System.Drawing.Point(184, 216);
			this.ultraLabel8.Name = "ultraLabel8";
			this.ultraLabel8.Size = new System.Drawing.Size(56, 23);
			this.ultraLabel8.TabIndex = 36;
			this.ultraLabel8.Text = "Degrees:";
			// 
			// ultraLabel6
			// 
			this.ultraLabel6.Location = new System.Drawing.Point(24, 216);
			this.ultraLabel6.Name = "ultraLabel6";
			this.ultraLabel6.Size = new System.Drawing.Size(104, 23);
			this.ultraLabel6.TabIndex = 35;
			this.ultraLabel6.Text = "Camera Tilt Angle:";
			// 
			// googleEarthEnable
			// 
			this.googleEarthEnable.BackColor = System.Drawing.Color.Transparent;
			this.googleEarthEnable.Location = new System.Drawing.Point(16, 8);
			this.googleEarthEnable.Name = "googleEarthEnable";
			this.googleEarthEnable.Size = new System.Drawing.Size(134, 24);
			this.googleEarthEnable.TabIndex = 32;
			this.googleEarthEnable.Text = "Enable Google Earth";
			// 
			// groupBox2
			// 
			this.groupBox2.Location = new System.Drawing.Point(16, 192);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(384, 112);
			this.groupBox2.TabIndex = 44;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Follow Vehicle Options";
			// 
			// ultraTabControl1
			// 
			this.ultraTabControl1.BackColor = System.Drawing.SystemColors.Control;
			this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
			this.ultraTabControl1.Controls.Add(this.ultraTabPageControl3);
			this.ultraTabControl1.Location = new System.Drawing.Point(8, 8);
			this.ultraTabControl1.Name = "ultraTabControl1";
			this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
			this.ultraTabControl1.ShowToolTips = false;
			this.ultraTabControl1.Size = new System.Drawing.Size(416, 448);
			this.ultraTabControl1.SupportThemes = false;
			this.ultraTabControl1.TabIndex = 0;
			ultraTab1.Key = "General";
			ultraTab1.TabPage = this.ultraTabPageControl2;
			ultraTab1.Text = "General";
			ultraTab2.Key = "View";
			ultraTab2.TabPage = this.ultraTabPageControl1;
			ultraTab2.Text = "View";
			ultraTab3.Key = "Google Earth";
			ultraTab3.TabPage = this.ultraTabPageControl3;
			ultraTab3.Text = "Google Earth";
			this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
																									   ultraTab1,
																									   ultraTab2,
																									   ultraTab3});
			// 
			// ultraTabSharedControlsPage1
			// 
			this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
			this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
			this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(412, 422);
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.okButton.Location = new System.Drawing.Point(266, 472);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 5;
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.okButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cancelButton.Location = new System.Drawing.Point(346, 472);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// resetDefaultsButton
			// 
			this.resetDefaultsButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.resetDefaultsButton.Location = new System.Drawing.Point(8, 472);
			this.resetDefaultsButton.Name = "resetDefaultsButton";
			this.resetDefaultsButton.Size = new System.Drawing.Size(208, 23);
			this.resetDefaultsButton.TabIndex = 26;
			this.resetDefaultsButton.Text = "Reset Defaults";
			this.resetDefaultsButton.Click += new System.EventHandler(this.resetDefaultsButton_Click);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(216, 232);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(40, 23);
			this.label11.TabIndex = 52;
			this.label11.Text = "$";
			// 
			// fuelCost
			// 
			this.fuelCost.Location = new System.Drawing.Point(152, 232);
			this.fuelCost.MaxLength = 5;
			this.fuelCost.Name = "fuelCost";
			this.fuelCost.Size = new System.Drawing.Size(56, 21);
			this.fuelCost.TabIndex = 51;
			this.fuelCost.Validating += new System.ComponentModel.CancelEventHandler(this.fuelCost_Validating);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(16, 232);
			this.label12.Name = "label12";
			this.label12.TabIndex = 50;
			this.label12.Text = "Fuel Cost:";
			// 
			// Options
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(434, 504);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.ultraTabControl1);
			this.Controls.Add(this.resetDefaultsButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Options";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new System.EventHandler(this.Options_Load);
			this.ultraTabPageControl2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.defaultUnitsOfMeasure)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comPort)).EndInit();
			this.groupBox4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.vehicleSpeedCorrection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.engineSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mpgCorrection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.boostCalibration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.distanceCorrection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fuelType)).EndInit();
			this.ultraTabPageControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontStyle)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fontSize)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.font)).EndInit();
			this.groupBox1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fontColor)).EndInit();
			this.ultraTabPageControl3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tilePercentageBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.tilePercentageEditor)).EndInit();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.refreshRateEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.refreshRateBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackSpeedBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackSpeedEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.playbackMode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraRangeBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraRangeEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraTiltBar)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.cameraTiltEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
			this.ultraTabControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.fuelCost)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		///======================================================================
		/// <summary>
		/// Close OK
		/// </summary>
		private void okButton_Click(object sender, System.EventArgs e)
		{
			// Options are written to MainApp.Options only here, on OK. Cancel leaves them
			// untouched, apart from Reset Defaults and Reset Fuel Used.
			GetControlValues();

			// Setting DialogResult closes the modal dialog.
			this.DialogResult = DialogResult.OK;
		}
		///======================================================================
		/// <summary>
		/// Initializes the controls on this form
		/// </summary>
		private void SetControlValues()
		{
			// Show cursor as busy while getting com ports
			System.Windows.Forms.Cursor cursor = System.Windows.Forms.Cursor.Current;
			// Shows a wait cursor while ports are detected. The previous cursor is restored after
			// the list is filled.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// Get the list of COM ports
			string[] list = new string[255];
			// The new array starts with every slot null. The loop below reads the ports that
			// DetectComPorts wrote into it, from slot 0 up to the first slot still null.
			DynoScanCommon.SIO.DetectComPorts(list);

			// Fill the combo list with the com ports found
			int i = 0;
			// "NONE" is always the first choice, ahead of any detected ports.
			comPort.Items.Add("NONE");
			// Stops at the first null entry, so the port list must end with a null after the last
			// port found.
			while (list[i] != null)
			{
				// With two ports found, the combo ends up with three items: "NONE" and then the
				// two ports in array order.
				comPort.Items.Add(list[i]);
				i++;
			}
			// If the stored port is not in the list, the combo shows it as typed text, since it
			// allows free entry.
			comPort.Value = MainApp.Options.ComPort;

			// Reset cursor
			System.Windows.Forms.Cursor.Current = cursor;

			///-------------------------------
			// Initialize the UI with the correct font values. 
			///-------------------------------
			font.Value = MainApp.Options.FontData.Name;
			// A size that is not one of the listed values still shows as typed text.
			fontSize.Value = MainApp.Options.FontData.SizeInPoints;

			// Initialize the style and decorations comboboxes. 
			if (MainApp.Options.FontData.Bold == DefaultableBoolean.True && MainApp.Options.FontData.Italic == DefaultableBoolean.True)
			{
				// The both-flags case is tested first. Otherwise a bold italic font would match
				// the Bold branch and show as "Bold".
				fontStyle.Value = "Bold Italic";
			}
			else if (MainApp.Options.FontData.Bold == DefaultableBoolean.True)
			{
				fontStyle.Value = "Bold";
			}
			else if (MainApp.Options.FontData.Italic == DefaultableBoolean.True)
			{
				fontStyle.Value = "Italic";
			}
			else
			{
				fontStyle.Value = "Regular";
			}			
			/// ---Default units of measure
			if (MainApp.Options.Metric)
				defaultUnitsOfMeasure.Value = "Metric";
			else
				defaultUnitsOfMeasure.Value = "English";
			// Assigning the stored Color here is what lets the FontColor getter's unboxing cast
			// succeed when OK is pressed.
			fontColor.Value = MainApp.Options.FontColor;
			// Reload last user parameters
			reloadLastUserParameters.Checked = MainApp.Options.ReloadLastUserParameters;
			/// ---Fast sampling
			fastSampling.Checked = MainApp.Options.FastSamplingPreference;
			// Copied as it is. GetControlValues writes it back to the same property.
			CAN6xCommunication.Checked = MainApp.Options.CAN6xCommunicationPreference;
			/// ---Com Log
			comLog.Checked = MainApp.Options.ComLog;
			/// ---Google Earth Enable
			googleEarthEnable.Checked = MainApp.Options.GoogleEarthEnable;
			/// ---GPS Heading Camera View
			gpsHeading.Checked = MainApp.Options.GpsHeading;
			/// ---Camera Tilt Angle
			cameraTiltBar.Value = MainApp.Options.CameraTilt;
			// The bar holds the number and the editor holds its text. Both are set so they agree
			// until the user scrolls.
			cameraTiltEditor.Value = MainApp.Options.CameraTilt.ToString();
			/// ---Camera Range
			cameraRangeBar.Value = MainApp.Options.CameraRange;
			// A stored range outside 0 to 1000 makes the bar setter above throw
			// ArgumentOutOfRangeException before this line. A stored tilt outside 0 to 80 does the
			// same for the tilt bar.
			cameraRangeEditor.Value = MainApp.Options.CameraRange.ToString();
			/// ---Playback  Mode
			if (MainApp.Options.FollowVehiclePlayback)
				playbackMode.Value = "Follow Vehicle";
			else
				playbackMode.Value = "Stationary";
			/// ---Playback Speed
			playbackSpeedEditor.Value = MainApp.Options.PlaybackSpeed.ToString("F1");
			// The bar holds tenths of a second, so its 2 to 50 range means 0.2 to 5.0 seconds. A
			// speed of 1.55 becomes 15 because the cast truncates. A stored speed outside that
			// range makes the TrackBar setter throw ArgumentOutOfRangeException.
			playbackSpeedBar.Value = (int)(MainApp.Options.PlaybackSpeed*10);
			/// ---Refresh Rate
			refreshRateEditor.Value = MainApp.Options.RefreshRate.ToString("F1");
			// Same tenths scaling as the playback speed, so a stored 0.8 seconds becomes bar value
			// 8, within the 2 to 50 range.
			refreshRateBar.Value = (int)(MainApp.Options.RefreshRate*10);
			/// ---Window Tiling
			windowTilingEnable.Checked = MainApp.Options.WindowTiling;
			/// ---Tile Percentage
			tilePercentageBar.Value = (int)Math.Round(MainApp.Options.TilePercentage*100);
			// The read-only editor is filled from the bar rather than from the option, so the text
			// that GetControlValues later divides by 100 matches the clamped bar value.
			tilePercentageEditor.Value = tilePercentageBar.Value.ToString();
			/// ---Boost Calibration
			boostCalibration.Value = MainApp.Options.BoostCalibration.ToString("F1");
			/// ---MPG Correction
			mpgCorrection.Value = MainApp.Options.MpgCorrection.ToString("F1");
			/// ---Distance Correction
			distanceCorrection.Value = MainApp.Options.DistanceCorrection.ToString("F1");
			/// ---Vehicle Speed Correction
			vehicleSpeedCorrection.Value = MainApp.Options.VehicleSpeedCorrection.ToString("F1");
			/// ---Engine Size
			engineSize.Value = MainApp.Options.EngineSize.ToString("F1");
            /// ---Fuel Cost
            fuelCost.Value = MainApp.Options.FuelCost.ToString("F2");
			/// ---Fuel Type
			fuelType.Value = MainApp.Options.FuelType;
		}
		///======================================================================
		/// <summary>
		/// Initializes the user's option selections
		/// </summary>
		private void GetControlValues()
		{
			// Reads every control back into MainApp.Options. The numeric editors hold text that
			// their Validating handlers have checked. The fuel type's decimal data value of 0 or 1
			// is converted to UInt16.
			MainApp.Options.FontData = this.FontData;
			// Reads the picker through FontColor, whose cast needs a Color there.
			MainApp.Options.FontColor = this.FontColor;
			/// ---Reload user parameters
			MainApp.Options.ReloadLastUserParameters = reloadLastUserParameters.Checked;
			// ---Fast Sampling
			MainApp.Options.FastSamplingPreference = fastSampling.Checked;
			MainApp.Options.CAN6xCommunicationPreference = CAN6xCommunication.Checked;
			/// ---Com Log
			MainApp.Options.ComLog = comLog.Checked;
			/// ---Default units of measure
			if (((string)defaultUnitsOfMeasure.Value) == "Metric")
				MainApp.Options.Metric = true;
			else
				MainApp.Options.Metric = false;
			/// ---COM Port
			if (comPort.Value != null)
				MainApp.Options.ComPort = comPort.Value.ToString();
			/// ---Google Earth Enable
			MainApp.Options.GoogleEarthEnable = googleEarthEnable.Checked;
			/// ---GPS Heading Camera View
			MainApp.Options.GpsHeading = gpsHeading.Checked;
			/// ---Camera Tilt Angle
			MainApp.Options.CameraTilt = (int)cameraTiltBar.Value;
			/// ---Camera Range
			MainApp.Options.CameraRange = (int)cameraRangeBar.Value;
			/// ---Playback  Mode
			if (((string)playbackMode.Value) == "Follow Vehicle")
				MainApp.Options.FollowVehiclePlayback = true;
			else
				MainApp.Options.FollowVehiclePlayback = false;
			/// ---Playback Speed
			MainApp.Options.PlaybackSpeed = (double)Convert.ToDouble(playbackSpeedEditor.Value);
			/// ---Refresh Rate
			MainApp.Options.RefreshRate = Convert.ToDouble(refreshRateEditor.Value);
			/// ---Window Tiling
			MainApp.Options.WindowTiling = windowTilingEnable.Checked;
			/// ---Tile Percentage
			MainApp.Options.TilePercentage = Convert.ToDouble(tilePercentageEditor.Value)/100.0;
			/// ---Boost Calibration
			MainApp.Options.BoostCalibration = (float)Convert.ToDouble(boostCalibration.Value);
			/// ---MPG Correction
			MainApp.Options.MpgCorrection = (float)Convert.ToDouble(mpgCorrection.Value);
			/// ---Distance Correction
			MainApp.Options.DistanceCorrection = (float)Convert.ToDouble(distanceCorrection.Value);
			/// ---Vehicle Speed Correction
			MainApp.Options.VehicleSpeedCorrection = (float)Convert.ToDouble(vehicleSpeedCorrection.Value);
			/// ---Engine Size
			MainApp.Options.EngineSize = (float)Convert.ToDouble(engineSize.Value);
            /// ---Fuel Cost
            MainApp.Options.FuelCost = (float)Convert.ToDouble(fuelCost.Value);
			/// ---Fuel Type
			MainApp.Options.FuelType = Convert.ToUInt16(fuelType.Value);
		}
		///======================================================================
		/// <summary>
		/// 
		/// Resets the default options
		/// 
		/// </summary>
		private void resetDefaultsButton_Click(object sender, System.EventArgs e)
		{
			// SetDefault writes the defaults into MainApp.Options itself, not only into the
			// controls.
			MainApp.Options.SetDefault();
			// The controls are reloaded from MainApp.Options, so they show whatever SetDefault
			// left there before the user presses OK or Cancel. The port list is filled anew.
			comPort.Items.Clear();
			// Without the Clear above, SetControlValues would append a second "NONE" and another
			// copy of each port.
			SetControlValues();
		}
		///======================================================================
		private void Options_Load(object sender, System.EventArgs e)
		{
			// Runs after the constructor has set the values, replacing the designer's English
			// captions. Tab indices follow the AddRange order, so Tabs[0] is General and Tabs[1]
			// is View.
			LocalizationInitialization();
		}
		///======================================================================
		private void cameraTiltEditor_ValueChanged(object sender, System.EventArgs e)
		{
		
		}
		///======================================================================
		private void cameraRangeEditor_ValueChanged(object sender, System.EventArgs e)
		{
		
		}
		///======================================================================
		private void cameraTiltAngle_Scroll(object sender, System.EventArgs e)
		{
			// The tilt and range editors are disabled, so this Scroll handler is their only source
			// of changes. Scroll fires only for user moves, which is why SetControlValues sets
			// both the bar and the editor.
			cameraTiltEditor.Text = cameraTiltBar.Value.ToString();		
		}
		///======================================================================
		private void cameraRangeBar_Scroll(object sender, System.EventArgs e)
		{
			// Copies the bar's whole-meter value, so 250 gives "250". GetControlValues stores the
			// bar value, so this text is only for display.
			cameraRangeEditor.Text = cameraRangeBar.Value.ToString();		
		}
		///======================================================================
		private void playbackSpeedBar_Scroll(object sender, System.EventArgs e)
		{
			// Divides by 10.0 to turn tenths into seconds: bar 15 gives 1.5 and bar 20 gives 2.
			double speed = playbackSpeedBar.Value / 10.0;
			playbackSpeedEditor.Text = speed.ToString();
		}
		///======================================================================
		private void refreshRateBar_Scroll(object sender, System.EventArgs e)
		{
			double rate = refreshRateBar.Value / 10.0;
			refreshRateEditor.Text = rate.ToString();			
		}
		///======================================================================
		private void tilePercentageBar_Scroll(object sender, System.EventArgs e)
		{
			// Shows whole percent, 20 to 80. GetControlValues divides by 100 when storing.
			double percentage = (double)tilePercentageBar.Value;
			// Bar 40 shows "40", which GetControlValues stores as 0.4.
			tilePercentageEditor.Text = percentage.ToString();
		}
		///======================================================================
		private void mpgCorrection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Validating runs when focus leaves the editor. The parsed value is used only for the
			// range check, and GetControlValues parses the text again on OK.
			double mpgVal;

			// Each handler is wired to a single editor, so sender is always that editor.
			UltraTextEditor editor = sender as UltraTextEditor;

			// Validate MPG Correction value
			try
			{
				// Empty or non-numeric text throws FormatException and lands in the catch below.
				mpgVal = Convert.ToDouble(editor.Text);
			}
			catch
			{
                MessageBox.Show("Invalid MPG Correction value. Please enter a valid number.", "Invalid MPG Correction");
				// Restores the last saved value. Setting e.Cancel keeps focus in the field until
				// it passes.
				mpgCorrection.Value = MainApp.Options.MpgCorrection.ToString("F1");
				e.Cancel = true;
				// The return is needed because mpgVal stays unassigned after a failed parse, and
				// C# would reject the range test below without it.
				return;
			}
			// The bounds are inclusive: -99.9 and 99.9 are accepted. MaxLength 5 also limits what
			// can be typed.
			if (mpgVal < -99.9 || mpgVal > 99.9)
			{
				// Text such as "99.95" fits within MaxLength 5 but exceeds 99.9, so it lands here.
				// "120" does too.
				MessageBox.Show("Invalid MPG Correction value. Please enter a number between -99.9 and 99.9.", "Invalid MPG Correction");
				mpgCorrection.Value = MainApp.Options.MpgCorrection.ToString("F1");
				e.Cancel = true;
			}
		}
		///======================================================================
		private void distanceCorrection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double dcVal;

			UltraTextEditor editor = sender as UltraTextEditor;

			// Validate Distance Correction value
			try
			{
				dcVal = Convert.ToDouble(editor.Text);
			}
			catch
			{
                MessageBox.Show("Invalid Distance Correction value. Please enter a valid number.", "Invalid Distance Correction");
				// Restores the stored value in F1 form, so a stored 2.5 shows "2.5".
				distanceCorrection.Value = MainApp.Options.DistanceCorrection.ToString("F1");
				e.Cancel = true;
				return;
			}
			// Inclusive range of -99.9 to 99.9, as for the MPG correction.
			if (dcVal < -99.9 || dcVal > 99.9)
			{
				MessageBox.Show("You entered an invalid number. Please enter a number between -99.9 and 99.9.", "Invalid Number Entry");
				distanceCorrection.Value = MainApp.Options.DistanceCorrection.ToString("F1");
				e.Cancel = true;
			}
		}
		///======================================================================
		private void vehicleSpeedCorrection_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double vscVal;

			UltraTextEditor editor = sender as UltraTextEditor;

			// Validate Vehicle Speed Correction value
			try
			{
				// Follows the same parse-then-range pattern as the MPG handler. Only the field,
				// the option property and the messages differ.
				vscVal = Convert.ToDouble(editor.Text);
			}
			catch
			{
                MessageBox.Show("Invalid Vehicle Speed Correction value. Please enter a valid number.", "Invalid Vehicle Speed Correction");
				vehicleSpeedCorrection.Value = MainApp.Options.VehicleSpeedCorrection.ToString("F1");
				e.Cancel = true;
				return;
			}
			// Inclusive range of -99.9 to 99.9, as for the MPG correction.
			if (vscVal < -99.9 || vscVal > 99.9)
			{
				MessageBox.Show("You entered an invalid number. Please enter a number between -99.9 and 99.9.", "Invalid Number Entry");
				vehicleSpeedCorrection.Value = MainApp.Options.VehicleSpeedCorrection.ToString("F1");
				e.Cancel = true;
			}
		}
		///======================================================================
		private void boostCalibration_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double boostVal;

			UltraTextEditor editor = sender as UltraTextEditor;
			
			// Validate Boost Calibration value
			try
			{
				// Follows the same parse-then-range pattern as the MPG handler, with bounds of 0
				// and 30.
				boostVal = Convert.ToDouble(editor.Text);
			}
			catch
			{
                MessageBox.Show("Invalid Boost Calibration value. Please enter a valid number.", "Invalid Boost Calibration");
				boostCalibration.Value = MainApp.Options.BoostCalibration.ToString("F1");
				e.Cancel = true;
				return;
			}
			// Inclusive range of 0 to 30. Zero is allowed.
			if (boostVal < 0 || boostVal > 30)
			{
				// "-1" and "30.01" both reach this branch, while "0" and "30" do not.
				MessageBox.Show("Invalid Boost Calibration value. Please enter a number between 0 and 30.0", "Invalid Boost Calibration");
				boostCalibration.Value = MainApp.Options.BoostCalibration.ToString("F1");
				e.Cancel = true;
			}
		}
		///======================================================================
		private void engineSize_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			double engSizeVal;

			UltraTextEditor editor = sender as UltraTextEditor;

			// Validate Engine Size value
			try
			{
				// Follows the same parse-then-range pattern, but the lower bound is positive.
				engSizeVal = Convert.ToDouble(editor.Text);
			}
			catch
			{
				MessageBox.Show("Invalid Engine Size value. Please enter a valid number.", "Invalid Engine Size");
				engineSize.Value = MainApp.Options.EngineSize.ToString("F1");
				e.Cancel = true;
				return;
			}
			// Inclusive range of 0.1 to 20, so zero is rejected.
			if (engSizeVal < 0.1 || engSizeVal > 20)
			{
				// "0" and "0.05" reach this branch because both are below 0.1. "20.5" does too.
				MessageBox.Show("Invalid Engine Size value. Please enter a number between 0.1 and 20.0.", "Invalid Engine Size");
				engineSize.Value = MainApp.Options.EngineSize.ToString("F1");
				e.Cancel = true;
			}
		}
		///======================================================================
		private void resetFuelUsed_Click(object sender, System.EventArgs e)
		{
			// Acts at once, whether the dialog is later closed with OK or Cancel.
			DynoScanCommon.MessageHandler.ResetFuelUsed();
		}
		///======================================================================
        private void fuelCost_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            double fcVal;

            UltraTextEditor editor = sender as UltraTextEditor;

            // Validate Fuel Cost value
            try
            {
                // Follows the same parse-then-range pattern as the other numeric fields.
                fcVal = Convert.ToDouble(editor.Text);
            }
            catch
            {
                MessageBox.Show("Invalid Fuel Cost value. Please enter a valid number.", "Invalid Fuel Cost");
                // Restores with F2, so a stored 3.5 shows "3.50".
                fuelCost.Value = MainApp.Options.FuelCost.ToString("F2");
                e.Cancel = true;
                return;
            }
            // Inclusive range of 0.01 to 99.99, shown with two decimals to match the F2 format
            // used when restoring.
            if (fcVal < 0.01 || fcVal > 99.99)
            {
                // "0" and "100" reach this branch, while "0.01" and "99.99" pass.
                MessageBox.Show("Invalid Fuel Cost value. Please enter a number between 0.01 and 99.99.", "Invalid Fuel Cost");
                fuelCost.Value = MainApp.Options.FuelCost.ToString("F2");
                e.Cancel = true;
            }
        }



	}
}
