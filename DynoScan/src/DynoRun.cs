/*
 * Records one dynamometer session: the user picks a run file and a setup file, presses Start, and
 * live speed or RPM samples are gathered until the dialog closes, when they are written to the run
 * file. On load the form subscribes to received adapter frames and passes each one to an OBD
 * parser. Parsed values go through OnParsedLiveData to the acceleration or power/torque handler.
 * Both handlers share a three-state machine: samples are ignored while idle, held or counted down
 * while waiting, and appended to a collection while collecting. Closing unsubscribes, writes
 * whatever was collected and turns sampling off again.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Dialog that records one dynamometer run from live data and writes it to the chosen run file
	/// when the dialog closes.
	/// </summary>
	public class DynoRun : System.Windows.Forms.Form
	{
		private Infragistics.Win.UltraWinEditors.UltraTextEditor runFileName;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor dynoSetupFileName;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor runType;
		private Infragistics.Win.Misc.UltraButton done;
		private Infragistics.Win.Misc.UltraButton startRun;
		private Infragistics.Win.Misc.UltraButton selectRunFileName;
		private Infragistics.Win.Misc.UltraButton selectDynoSetupFileName;

		/// <summary>
		/// Created fresh by startRun_Click for the chosen run type and written out by
		/// DynoRun_Closing; the other type's collection stays null.
		/// </summary>
		PdbReader.AccelerationDb.AccelerationRecCollection accelerationRecCol;
		PdbReader.PowerTorqueDb.PowerTorqueRecCollection powerTorqueRecCol;
		/// <summary>
		/// Header read from the run file at Start, with the setup file's contents attached. It
		/// stays null until Start, and that is how Closing tells whether a run took place.
		/// </summary>
		PdbReader.RunAppInfo appInfo;
		/// <summary>
		/// Each new sample gets a new object, because a record already added to accelerationRecCol
		/// must not be changed by a later reading.
		/// </summary>
		PdbReader.AccelerationDb.AccelerationRec accelerationRec = new PdbReader.AccelerationDb.AccelerationRec();
		/// <summary>
		/// Set once a zero-speed sample is held in accelerationRec, so that the last standstill
		/// reading can open the run.
		/// </summary>
		bool speedValid = false;

		/// <summary>
		/// IDLE until Start is pressed, WAITING_TO_START until the start condition is met, then
		/// COLLECT_DATA until the dialog closes.
		/// </summary>
		enum DynoRunState
		{
			ST_IDLE = 0,
			ST_WAITING_TO_START,
			ST_COLLECT_DATA
		} ;

		/// <summary>
		/// Read by both data handlers. Only startRun_Click and the handlers move it forward, and
		/// nothing here sets it back to idle.
		/// </summary>
		DynoRunState dynoRunState = DynoRunState.ST_IDLE;
		/// <summary>
		/// Moment the power/torque countdown reaches zero, set at Start.
		/// </summary>
		DateTime startTime;

		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel runDestinationLabel;
		private Infragistics.Win.Misc.UltraLabel runTypeLabel;
		private Infragistics.Win.Misc.UltraLabel dynoSetupLabel;
		private System.Windows.Forms.Label statusLabel;
		private System.Windows.Forms.Label status;
		/// <summary>
		/// Turns raw adapter frames into LiveData events. It is disposed in the finalizer rather
		/// than in Dispose.
		/// </summary>
		private OBD obd = new OBD();		

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The run box starts with the acceleration recorder's file name; runType_SelectionChanged
		/// swaps it when the run type changes.
		/// </summary>
		public DynoRun()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Add any constructor code after InitializeComponent call
			runFileName.Text = MainApp.AccelerationRecorder.FileName;
			dynoSetupFileName.Text = MainApp.DynoSetupRecorder.FileName;
		}

		/// <summary>
		/// Runs only when the form is garbage collected, so the parser outlives the closed dialog
		/// until then.
		/// </summary>
		~DynoRun()
		{
			obd.Dispose();
		}

		/// <summary>
		/// Called from DynoRun_Load. Items[0] and Items[1] follow the AddRange order in
		/// InitializeComponent. Only DisplayText is replaced, so the DataValue strings used in
		/// comparisons stay the same.
		/// </summary>
		public void LocalizationInitialization()
		{
			this.Text = DynoScanStrings.Strings.GetString("IDS_DYNO_RUN");
			runTypeLabel.Text = DynoScanStrings.Strings.GetString("IDS_RUN_TYPE") +":";
			runDestinationLabel.Text = DynoScanStrings.Strings.GetString("IDS_RUN_DESTINATION_FILE")+":";
			dynoSetupLabel.Text = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_FILE")+":";
			statusLabel.Text = DynoScanStrings.Strings.GetString("IDS_STATUS")+":";

			startRun.Text = DynoScanStrings.Strings.GetString("IDS_START_RUN");
			done.Text = DynoScanStrings.Strings.GetString("IDS_DONE");
			selectRunFileName.Text = DynoScanStrings.Strings.GetString("IDS_SELECT");
			selectDynoSetupFileName.Text = DynoScanStrings.Strings.GetString("IDS_SELECT");

			(runType.Items[0]).DisplayText = DynoScanStrings.Strings.GetString("IDS_ACCELERATION");
			(runType.Items[1]).DisplayText = DynoScanStrings.Strings.GetString("IDS_POWER_TORQUE");

		}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DynoRun));
			Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
			Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
			this.runFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.dynoSetupFileName = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.runDestinationLabel = new Infragistics.Win.Misc.UltraLabel();
			this.dynoSetupLabel = new Infragistics.Win.Misc.UltraLabel();
			this.runTypeLabel = new Infragistics.Win.Misc.UltraLabel();
			this.runType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.done = new Infragistics.Win.Misc.UltraButton();
			this.startRun = new Infragistics.Win.Misc.UltraButton();
			this.selectRunFileName = new Infragistics.Win.Misc.UltraButton();
			this.selectDynoSetupFileName = new Infragistics.Win.Misc.UltraButton();
			this.statusLabel = new System.Windows.Forms.Label();
			this.status = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.runFileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dynoSetupFileName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.runType)).BeginInit();
			this.SuspendLayout();
			// 
			// runFileName
			// 
			this.runFileName.AccessibleDescription = resources.GetString("runFileName.AccessibleDescription");
			this.runFileName.AccessibleName = resources.GetString("runFileName.AccessibleName");
			this.runFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("runFileName.Anchor")));
			this.runFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("runFileName.BackgroundImage")));
			this.runFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("runFileName.Dock")));
			this.runFileName.Enabled = ((bool)(resources.GetObject("runFileName.Enabled")));
			this.runFileName.Font = ((System.Drawing.Font)(resources.GetObject("runFileName.Font")));
			this.runFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("runFileName.ImeMode")));
			this.runFileName.Location = ((System.Drawing.Point)(resources.GetObject("runFileName.Location")));
			this.runFileName.Name = "runFileName";
			this.runFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("runFileName.RightToLeft")));
			this.runFileName.Size = ((System.Drawing.Size)(resources.GetObject("runFileName.Size")));
			this.runFileName.TabIndex = ((int)(resources.GetObject("runFileName.TabIndex")));
			this.runFileName.Text = resources.GetString("runFileName.Text");
			this.runFileName.Visible = ((bool)(resources.GetObject("runFileName.Visible")));
			// 
			// dynoSetupFileName
			// 
			this.dynoSetupFileName.AccessibleDescription = resources.GetString("dynoSetupFileName.AccessibleDescription");
			this.dynoSetupFileName.AccessibleName = resources.GetString("dynoSetupFileName.AccessibleName");
			this.dynoSetupFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dynoSetupFileName.Anchor")));
			this.dynoSetupFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynoSetupFileName.BackgroundImage")));
			this.dynoSetupFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dynoSetupFileName.Dock")));
			this.dynoSetupFileName.Enabled = ((bool)(resources.GetObject("dynoSetupFileName.Enabled")));
			this.dynoSetupFileName.Font = ((System.Drawing.Font)(resources.GetObject("dynoSetupFileName.Font")));
			this.dynoSetupFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dynoSetupFileName.ImeMode")));
			this.dynoSetupFileName.Location = ((System.Drawing.Point)(resources.GetObject("dynoSetupFileName.Location")));
			this.dynoSetupFileName.Name = "dynoSetupFileName";
			this.dynoSetupFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dynoSetupFileName.RightToLeft")));
			this.dynoSetupFileName.Size = ((System.Drawing.Size)(resources.GetObject("dynoSetupFileName.Size")));
			this.dynoSetupFileName.TabIndex = ((int)(resources.GetObject("dynoSetupFileName.TabIndex")));
			this.dynoSetupFileName.Text = resources.GetString("dynoSetupFileName.Text");
			this.dynoSetupFileName.Visible = ((bool)(resources.GetObject("dynoSetupFileName.Visible")));
			// 
			// runDestinationLabel
			// 
			this.runDestinationLabel.AccessibleDescription = resources.GetString("runDestinationLabel.AccessibleDescription");
			this.runDestinationLabel.AccessibleName = resources.GetString("runDestinationLabel.AccessibleName");
			this.runDestinationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("runDestinationLabel.Anchor")));
			this.runDestinationLabel.AutoSize = ((bool)(resources.GetObject("runDestinationLabel.AutoSize")));
			this.runDestinationLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("runDestinationLabel.BackgroundImage")));
			this.runDestinationLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("runDestinationLabel.Dock")));
			this.runDestinationLabel.Enabled = ((bool)(resources.GetObject("runDestinationLabel.Enabled")));
			this.runDestinationLabel.Font = ((System.Drawing.Font)(resources.GetObject("runDestinationLabel.Font")));
			this.runDestinationLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("runDestinationLabel.ImeMode")));
			this.runDestinationLabel.Location = ((System.Drawing.Point)(resources.GetObject("runDestinationLabel.Location")));
			this.runDestinationLabel.Name = "runDestinationLabel";
			this.runDestinationLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("runDestinationLabel.RightToLeft")));
			this.runDestinationLabel.Size = ((System.Drawing.Size)(resources.GetObject("runDestinationLabel.Size")));
			this.runDestinationLabel.TabIndex = ((int)(resources.GetObject("runDestinationLabel.TabIndex")));
			this.runDestinationLabel.Text = resources.GetString("runDestinationLabel.Text");
			this.runDestinationLabel.Visible = ((bool)(resources.GetObject("runDestinationLabel.Visible")));
			// 
			// dynoSetupLabel
			// 
			this.dynoSetupLabel.AccessibleDescription = resources.GetString("dynoSetupLabel.AccessibleDescription");
			this.dynoSetupLabel.AccessibleName = resources.GetString("dynoSetupLabel.AccessibleName");
			this.dynoSetupLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("dynoSetupLabel.Anchor")));
			this.dynoSetupLabel.AutoSize = ((bool)(resources.GetObject("dynoSetupLabel.AutoSize")));
			this.dynoSetupLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("dynoSetupLabel.BackgroundImage")));
			this.dynoSetupLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("dynoSetupLabel.Dock")));
			this.dynoSetupLabel.Enabled = ((bool)(resources.GetObject("dynoSetupLabel.Enabled")));
			this.dynoSetupLabel.Font = ((System.Drawing.Font)(resources.GetObject("dynoSetupLabel.Font")));
			this.dynoSetupLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("dynoSetupLabel.ImeMode")));
			this.dynoSetupLabel.Location = ((System.Drawing.Point)(resources.GetObject("dynoSetupLabel.Location")));
			this.dynoSetupLabel.Name = "dynoSetupLabel";
			this.dynoSetupLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("dynoSetupLabel.RightToLeft")));
			this.dynoSetupLabel.Size = ((System.Drawing.Size)(resources.GetObject("dynoSetupLabel.Size")));
			this.dynoSetupLabel.TabIndex = ((int)(resources.GetObject("dynoSetupLabel.TabIndex")));
			this.dynoSetupLabel.Text = resources.GetString("dynoSetupLabel.Text");
			this.dynoSetupLabel.Visible = ((bool)(resources.GetObject("dynoSetupLabel.Visible")));
			// 
			// runTypeLabel
			// 
			this.runTypeLabel.AccessibleDescription = resources.GetString("runTypeLabel.AccessibleDescription");
			this.runTypeLabel.AccessibleName = resources.GetString("runTypeLabel.AccessibleName");
			this.runTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("runTypeLabel.Anchor")));
			this.runTypeLabel.AutoSize = ((bool)(resources.GetObject("runTypeLabel.AutoSize")));
			this.runTypeLabel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("runTypeLabel.BackgroundImage")));
			this.runTypeLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("runTypeLabel.Dock")));
			this.runTypeLabel.Enabled = ((bool)(resources.GetObject("runTypeLabel.Enabled")));
			this.runTypeLabel.Font = ((System.Drawing.Font)(resources.GetObject("runTypeLabel.Font")));
			this.runTypeLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("runTypeLabel.ImeMode")));
			this.runTypeLabel.Location = ((System.Drawing.Point)(resources.GetObject("runTypeLabel.Location")));
			this.runTypeLabel.Name = "runTypeLabel";
			this.runTypeLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("runTypeLabel.RightToLeft")));
			this.runTypeLabel.Size = ((System.Drawing.Size)(resources.GetObject("runTypeLabel.Size")));
			this.runTypeLabel.TabIndex = ((int)(resources.GetObject("runTypeLabel.TabIndex")));
			this.runTypeLabel.Text = resources.GetString("runTypeLabel.Text");
			this.runTypeLabel.Visible = ((bool)(resources.GetObject("runTypeLabel.Visible")));
			// 
			// runType
			// 
			this.runType.AccessibleDescription = resources.GetString("runType.AccessibleDescription");
			this.runType.AccessibleName = resources.GetString("runType.AccessibleName");
			this.runType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("runType.Anchor")));
			this.runType.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("runType.BackgroundImage")));
			this.runType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("runType.Dock")));
			this.runType.Enabled = ((bool)(resources.GetObject("runType.Enabled")));
			this.runType.Font = ((System.Drawing.Font)(resources.GetObject("runType.Font")));
			this.runType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("runType.ImeMode")));
			valueListItem1.DataValue = "Acceleration";
			valueListItem1.DisplayText = resources.GetString("valueListItem1.DisplayText");
			valueListItem2.DataValue = "Power Torque";
			valueListItem2.DisplayText = resources.GetString("valueListItem2.DisplayText");
			this.runType.Items.AddRange(new Infragistics.Win.ValueListItem[] {
																				 valueListItem1,
																				 valueListItem2});
			this.runType.Location = ((System.Drawing.Point)(resources.GetObject("runType.Location")));
			this.runType.Name = "runType";
			this.runType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("runType.RightToLeft")));
			this.runType.Size = ((System.Drawing.Size)(resources.GetObject("runType.Size")));
			this.runType.TabIndex = ((int)(resources.GetObject("runType.TabIndex")));
			this.runType.Text = resources.GetString("runType.Text");
			this.runType.Visible = ((bool)(resources.GetObject("runType.Visible")));
			this.runType.SelectionChanged += new System.EventHandler(this.runType_SelectionChanged);
			// 
			// done
			// 
			this.done.AccessibleDescription = resources.GetString("done.AccessibleDescription");
			this.done.AccessibleName = resources.GetString("done.AccessibleName");
			this.done.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("done.Anchor")));
			this.done.AutoSize = ((bool)(resources.GetObject("done.AutoSize")));
			this.done.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("done.BackgroundImage")));
			this.done.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.done.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("done.Dock")));
			this.done.Enabled = ((bool)(resources.GetObject("done.Enabled")));
			this.done.Font = ((System.Drawing.Font)(resources.GetObject("done.Font")));
			this.done.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("done.ImeMode")));
			this.done.Location = ((System.Drawing.Point)(resources.GetObject("done.Location")));
			this.done.Name = "done";
			this.done.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("done.RightToLeft")));
			this.done.Size = ((System.Drawing.Size)(resources.GetObject("done.Size")));
			this.done.TabIndex = ((int)(resources.GetObject("done.TabIndex")));
			this.done.Text = resources.GetString("done.Text");
			this.done.Visible = ((bool)(resources.GetObject("done.Visible")));
			// 
			// startRun
			// 
			this.startRun.AccessibleDescription = resources.GetString("startRun.AccessibleDescription");
			this.startRun.AccessibleName = resources.GetString("startRun.AccessibleName");
			this.startRun.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("startRun.Anchor")));
			this.startRun.AutoSize = ((bool)(resources.GetObject("startRun.AutoSize")));
			this.startRun.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("startRun.BackgroundImage")));
			this.startRun.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("startRun.Dock")));
			this.startRun.Enabled = ((bool)(resources.GetObject("startRun.Enabled")));
			this.startRun.Font = ((System.Drawing.Font)(resources.GetObject("startRun.Font")));
			this.startRun.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("startRun.ImeMode")));
			this.startRun.Location = ((System.Drawing.Point)(resources.GetObject("startRun.Location")));
			this.startRun.Name = "startRun";
			this.startRun.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("startRun.RightToLeft")));
			this.startRun.Size = ((System.Drawing.Size)(resources.GetObject("startRun.Size")));
			this.startRun.TabIndex = ((int)(resources.GetObject("startRun.TabIndex")));
			this.startRun.Text = resources.GetString("startRun.Text");
			this.startRun.Visible = ((bool)(resources.GetObject("startRun.Visible")));
			this.startRun.Click += new System.EventHandler(this.startRun_Click);
			// 
			// selectRunFileName
			// 
			this.selectRunFileName.AccessibleDescription = resources.GetString("selectRunFileName.AccessibleDescription");
			this.selectRunFileName.AccessibleName = resources.GetString("selectRunFileName.AccessibleName");
			this.selectRunFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("selectRunFileName.Anchor")));
			this.selectRunFileName.AutoSize = ((bool)(resources.GetObject("selectRunFileName.AutoSize")));
			this.selectRunFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectRunFileName.BackgroundImage")));
			this.selectRunFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("selectRunFileName.Dock")));
			this.selectRunFileName.Enabled = ((bool)(resources.GetObject("selectRunFileName.Enabled")));
			this.selectRunFileName.Font = ((System.Drawing.Font)(resources.GetObject("selectRunFileName.Font")));
			this.selectRunFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("selectRunFileName.ImeMode")));
			this.selectRunFileName.Location = ((System.Drawing.Point)(resources.GetObject("selectRunFileName.Location")));
			this.selectRunFileName.Name = "selectRunFileName";
			this.selectRunFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("selectRunFileName.RightToLeft")));
			this.selectRunFileName.Size = ((System.Drawing.Size)(resources.GetObject("selectRunFileName.Size")));
			this.selectRunFileName.TabIndex = ((int)(resources.GetObject("selectRunFileName.TabIndex")));
			this.selectRunFileName.Text = resources.GetString("selectRunFileName.Text");
			this.selectRunFileName.Visible = ((bool)(resources.GetObject("selectRunFileName.Visible")));
			this.selectRunFileName.Click += new System.EventHandler(this.selectRunFileName_Click);
			// 
			// selectDynoSetupFileName
			// 
			this.selectDynoSetupFileName.AccessibleDescription = resources.GetString("selectDynoSetupFileName.AccessibleDescription");
			this.selectDynoSetupFileName.AccessibleName = resources.GetString("selectDynoSetupFileName.AccessibleName");
			this.selectDynoSetupFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("selectDynoSetupFileName.Anchor")));
			this.selectDynoSetupFileName.AutoSize = ((bool)(resources.GetObject("selectDynoSetupFileName.AutoSize")));
			this.selectDynoSetupFileName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("selectDynoSetupFileName.BackgroundImage")));
			this.selectDynoSetupFileName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("selectDynoSetupFileName.Dock")));
			this.selectDynoSetupFileName.Enabled = ((bool)(resources.GetObject("selectDynoSetupFileName.Enabled")));
			this.selectDynoSetupFileName.Font = ((System.Drawing.Font)(resources.GetObject("selectDynoSetupFileName.Font")));
			this.selectDynoSetupFileName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("selectDynoSetupFileName.ImeMode")));
			this.selectDynoSetupFileName.Location = ((System.Drawing.Point)(resources.GetObject("selectDynoSetupFileName.Location")));
			this.selectDynoSetupFileName.Name = "selectDynoSetupFileName";
			this.selectDynoSetupFileName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("selectDynoSetupFileName.RightToLeft")));
			this.selectDynoSetupFileName.Size = ((System.Drawing.Size)(resources.GetObject("selectDynoSetupFileName.Size")));
			this.selectDynoSetupFileName.TabIndex = ((int)(resources.GetObject("selectDynoSetupFileName.TabIndex")));
			this.selectDynoSetupFileName.Text = resources.GetString("selectDynoSetupFileName.Text");
			this.selectDynoSetupFileName.Visible = ((bool)(resources.GetObject("selectDynoSetupFileName.Visible")));
			this.selectDynoSetupFileName.Click += new System.EventHandler(this.selectDynoSetupFileName_Click);
			// 
			// statusLabel
			// 
			this.statusLabel.AccessibleDescription = resources.GetString("statusLabel.AccessibleDescription");
			this.statusLabel.AccessibleName = resources.GetString("statusLabel.AccessibleName");
			this.statusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusLabel.Anchor")));
			this.statusLabel.AutoSize = ((bool)(resources.GetObject("statusLabel.AutoSize")));
			this.statusLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusLabel.Dock")));
			this.statusLabel.Enabled = ((bool)(resources.GetObject("statusLabel.Enabled")));
			this.statusLabel.Font = ((System.Drawing.Font)(resources.GetObject("statusLabel.Font")));
			this.statusLabel.Image = ((System.Drawing.Image)(resources.GetObject("statusLabel.Image")));
			this.statusLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("statusLabel.ImageAlign")));
			this.statusLabel.ImageIndex = ((int)(resources.GetObject("statusLabel.ImageIndex")));
			this.statusLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusLabel.ImeMode")));
			this.statusLabel.Location = ((System.Drawing.Point)(resources.GetObject("statusLabel.Location")));
			this.statusLabel.Name = "statusLabel";
			this.statusLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusLabel.RightToLeft")));
			this.statusLabel.Size = ((System.Drawing.Size)(resources.GetObject("statusLabel.Size")));
			this.statusLabel.TabIndex = ((int)(resources.GetObject("statusLabel.TabIndex")));
			this.statusLabel.Text = resources.GetString("statusLabel.Text");
			this.statusLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("statusLabel.TextAlign")));
			this.statusLabel.Visible = ((bool)(resources.GetObject("statusLabel.Visible")));
			// 
			// status
			// 
			this.status.AccessibleDescription = resources.GetString("status.AccessibleDescription");
			this.status.AccessibleName = resources.GetString("status.AccessibleName");
			this.status.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("status.Anchor")));
			this.status.AutoSize = ((bool)(resources.GetObject("status.AutoSize")));
			this.status.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("status.Dock")));
			this.status.Enabled = ((bool)(resources.GetObject("status.Enabled")));
			this.status.Font = ((System.Drawing.Font)(resources.GetObject("status.Font")));
			this.status.Image = ((System.Drawing.Image)(resources.GetObject("status.Image")));
			this.status.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("status.ImageAlign")));
			this.status.ImageIndex = ((int)(resources.GetObject("status.ImageIndex")));
			this.status.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("status.ImeMode")));
			this.status.Location = ((System.Drawing.Point)(resources.GetObject("status.Location")));
			this.status.Name = "status";
			this.status.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("status.RightToLeft")));
			this.status.Size = ((System.Drawing.Size)(resources.GetObject("status.Size")));
			this.status.TabIndex = ((int)(resources.GetObject("status.TabIndex")));
			this.status.Text = resources.GetString("status.Text");
			this.status.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("status.TextAlign")));
			this.status.Visible = ((bool)(resources.GetObject("status.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// DynoRun
			// 
			this.AcceptButton = this.done;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.done;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.status);
			this.Controls.Add(this.statusLabel);
			this.Controls.Add(this.selectDynoSetupFileName);
			this.Controls.Add(this.selectRunFileName);
			this.Controls.Add(this.startRun);
			this.Controls.Add(this.done);
			this.Controls.Add(this.runType);
			this.Controls.Add(this.runTypeLabel);
			this.Controls.Add(this.dynoSetupLabel);
			this.Controls.Add(this.runDestinationLabel);
			this.Controls.Add(this.dynoSetupFileName);
			this.Controls.Add(this.runFileName);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "DynoRun";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Closing += new System.ComponentModel.CancelEventHandler(this.DynoRun_Closing);
			this.Load += new System.EventHandler(this.DynoRun_Load);
			((System.ComponentModel.ISupportInitialize)(this.runFileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dynoSetupFileName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.runType)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Offers an open dialog filtered for the current run type. On OK with a non-empty name, it
		/// updates both the box and the matching recorder. Cancel leaves both unchanged.
		/// </summary>
		private void selectRunFileName_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
		
			// runType.Value holds the DataValue strings set in InitializeComponent, not the
			// localized display text, so these comparisons work in any language.
			if((string)this.runType.Value == "Acceleration")
			{
				openFileDialog.DefaultExt = ".ac"; 
				openFileDialog.Filter = Constants.AccelerationFileFilter;
				openFileDialog.Title = DynoScanStrings.Strings.GetString("IDS_OPEN_ACCELERATION_FILE");
				DialogResult result = openFileDialog.ShowDialog();
				if (result == DialogResult.OK && openFileDialog.FileName != "")
				{
					runFileName.Text = openFileDialog.FileName;
					MainApp.AccelerationRecorder.FileName = openFileDialog.FileName;
				}
			}
			else
			{
				openFileDialog.DefaultExt = ".pt"; 
				openFileDialog.Filter = Constants.PowerTorqueFileFilter;
				openFileDialog.Title = DynoScanStrings.Strings.GetString("IDS_OPEN_POWER_TORQUE_FILE");
				DialogResult result = openFileDialog.ShowDialog();
				if (result == DialogResult.OK && openFileDialog.FileName != "")
				{
					runFileName.Text = openFileDialog.FileName;
					MainApp.PowerTorqueRecorder.FileName = openFileDialog.FileName;
				}
			}
		}

		/// <summary>
		/// Same pattern for the setup file. Only the name is stored here; the file is read when
		/// Start is pressed.
		/// </summary>
		private void selectDynoSetupFileName_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFileDialog = new OpenFileDialog();
		
			openFileDialog.DefaultExt = ".ds"; 
			openFileDialog.Filter = Constants.DynoSetupFileFilter;
			openFileDialog.Title = DynoScanStrings.Strings.GetString("IDS_OPEN_DYNO_SETUP_FILE");
			DialogResult result = openFileDialog.ShowDialog();
			if (result == DialogResult.OK && openFileDialog.FileName != "")
			{
				dynoSetupFileName.Text = openFileDialog.FileName;
				MainApp.DynoSetupRecorder.FileName = openFileDialog.FileName;
			}
		}

		/// <summary>
		/// Checks that both files exist and the adapter is connected, returning early with a
		/// warning on the first failure. It then primes the recorders and requests the one data
		/// stream the run needs, and locks the inputs.
		/// </summary>
		private void startRun_Click(object sender, System.EventArgs e)
		{
			// The run file must already exist, since its header is read below and written back
			// with the samples.
			if(!System.IO.File.Exists(runFileName.Text))
			{
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_CANNOT_FIND_FILE"), 
					DynoScanStrings.Strings.GetString("IDS_RUN_FILE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}
			if(!System.IO.File.Exists(dynoSetupFileName.Text))
			{
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_CANNOT_FIND_FILE"), 
					DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_FILE_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}

			if(!MainApp.Connected)
			{
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_CONNECT_FIRST_ERROR_MESSAGE"), 
					DynoScanStrings.Strings.GetString("IDS_CONNECT_FIRST_ERROR"), 
					MessageBoxButtons.OK, 
					MessageBoxIcon.Warning);
				return;
			}
			
			// Shared handler instance used to request the live data stream below.
			MessageHandler messageHandler = MessageHandler.Instance();
			// The recorders read and write the files named in the boxes, typed or selected.
			MainApp.DynoSetupRecorder.FileName = dynoSetupFileName.Text;
			
			if((string)this.runType.Value == "Acceleration")
			{
				MainApp.AccelerationRecorder.FileName = runFileName.Text;
				// check for existing file
				PdbReader.AccelerationDb.AccelerationRecCollection existingRecCol = MainApp.AccelerationRecorder.ReadFile();
				// The overwrite prompt appears only when the file already holds records.
				if(existingRecCol != null && existingRecCol.Count > 0)
				{
					DialogResult result = MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_OVERWRITE_MESSAGE")+" "+runFileName.Text+"?",
						DynoScanStrings.Strings.GetString("IDS_OVERWRITE"), 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question);
					if(result == DialogResult.No)
						return;
				}
				// A new collection per run, so records from the file's previous contents are not
				// kept.
				this.accelerationRecCol = new PdbReader.AccelerationDb.AccelerationRecCollection();
				appInfo = MainApp.AccelerationRecorder.ReadHeader();
				appInfo.Setup = MainApp.DynoSetupRecorder.ReadFile();

				// The id of 13 is what OnParsedLiveData filters on for speed.
				DataSource speedDataSource = 
					new DataSource(DataSourceType.DATA_SOURCE_TYPE_REGULAR, 1, 13, 0);
				messageHandler.RequestPowerTrain(speedDataSource, 0);
			}
			else
			{
				// This branch asks no overwrite question, so an existing power/torque file is
				// replaced when the dialog closes.
				MainApp.PowerTorqueRecorder.FileName = runFileName.Text;
				this.powerTorqueRecCol = new PdbReader.PowerTorqueDb.PowerTorqueRecCollection();
				appInfo = MainApp.PowerTorqueRecorder.ReadHeader();
				appInfo.Setup = MainApp.DynoSetupRecorder.ReadFile();

				// The id of 12 is what OnParsedLiveData filters on for RPM.
				DataSource rpmDataSource = 
					new DataSource(DataSourceType.DATA_SOURCE_TYPE_REGULAR, 1, 12, 0);
				messageHandler.RequestPowerTrain(rpmDataSource, 0);
			}			
			// From here on the handlers react to samples. Before this point they fall into the
			// idle case and drop them.
			dynoRunState = DynoRunState.ST_WAITING_TO_START;
			// The power/torque countdown relies on this being 10 s ahead. Only that path reads
			// startTime.
			startTime = DateTime.Now + TimeSpan.FromSeconds(10);

			// The run type and file name stay fixed during the run, because Closing uses them to
			// choose what to write and where.
			this.startRun.Enabled = false;
			this.runType.Enabled = false;
			this.selectRunFileName.Enabled = false;
			this.selectDynoSetupFileName.Enabled = false;
			this.runFileName.Enabled = false;
			this.dynoSetupFileName.Enabled = false;
		}

		/// <summary>
		/// Shows the file name each recorder last held, so switching types back and forth keeps
		/// both choices. After Start the combo is disabled and this no longer fires from user
		/// input.
		/// </summary>
		private void runType_SelectionChanged(object sender, System.EventArgs e)
		{
			if((string)this.runType.Value == "Acceleration")
			{
				runFileName.Text = MainApp.AccelerationRecorder.FileName;
			}
			else
			{
				runFileName.Text = MainApp.PowerTorqueRecorder.FileName;
			}
		}

		/// <summary>
		/// Reached through the obd event for each parsed frame. Samples whose id does not match the
		/// current run type are dropped.
		/// </summary>
		private void OnParsedLiveData(LiveData data)
		{
			// Values are converted by ToMetric before they are stored.
			data.ToMetric();

			// These ids must match the data sources requested in startRun_Click: 13 for speed and
			// 12 for RPM.
			if ((string)this.runType.Value == "Acceleration" && data.dataSource.id == 13)
			{
				AccelerationData(data);
			}
			else if ((string)this.runType.Value == "Power Torque" && data.dataSource.id == 12)
			{
				PowerTorqueData(data);
			}
		}

		/// <summary>
		/// Drives the acceleration state machine. While collecting it stores every reading, zeros
		/// included. For example, after 0, 0, 3 the readings 5 and 0 add two more records.
		/// </summary>
		private void AccelerationData(LiveData data)
		{
			switch (dynoRunState)
			{
				case DynoRunState.ST_IDLE:
					break;
				case DynoRunState.ST_WAITING_TO_START:
				{
					status.Text = DynoScanStrings.Strings.GetString("IDS_WAITING_TO_START");
					// Acceleration has no countdown. The run starts on the first nonzero speed,
					// and zero readings only replace the held sample.
					if(data.valueFloat > 0.0)
					{
						// Adds the last zero-speed sample first, so the run opens with the
						// standstill time. For example, readings 0, 0, 3 store the second 0 and
						// then 3.
						if(speedValid)
							accelerationRecCol.Add(accelerationRec);
						// A new object, because the held sample was just added to the collection.
						accelerationRec = new PdbReader.AccelerationDb.AccelerationRec();
						// The cast truncates, so a speed of 12.9 is stored as 12.
						accelerationRec.speed = (int)data.valueFloat;
						accelerationRec.recvTimeSpeed = data.recvTime;
						accelerationRecCol.Add(accelerationRec);

						status.Text = DynoScanStrings.Strings.GetString("IDS_COLLECTING_DATA");
						dynoRunState = DynoRunState.ST_COLLECT_DATA;
					}
					else
					{
						// Replaces the held sample each time, so only the most recent standstill
						// reading survives.
						accelerationRec = new PdbReader.AccelerationDb.AccelerationRec();
						accelerationRec.speed = (int)data.valueFloat;
						accelerationRec.recvTimeSpeed = data.recvTime;
						speedValid = true;
					}
					break;
				}
				case DynoRunState.ST_COLLECT_DATA:
				{
					accelerationRec = new PdbReader.AccelerationDb.AccelerationRec();
					accelerationRec.speed = (int)data.valueFloat;
					accelerationRec.recvTimeSpeed = data.recvTime;
					accelerationRecCol.Add(accelerationRec);
					break;
				}
				default:
					break;
			}
		}

		/// <summary>
		/// Drives the power/torque state machine. Waiting lasts about 10 s from Start, measured
		/// against the clock whenever RPM samples arrive.
		/// </summary>
		private void PowerTorqueData(LiveData data)
		{
			switch (dynoRunState)
			{
				case DynoRunState.ST_IDLE:
					break;
				case DynoRunState.ST_WAITING_TO_START:
				{
					// The countdown only advances when an RPM sample arrives. Seconds is the
					// truncated seconds part, so 9.4 s left shows 9. Collection starts with under
					// a second still left.
					TimeSpan diffTime = startTime - DateTime.Now;

					status.Text = DynoScanStrings.Strings.GetString("IDS_COUNTDOWN_TO_START")+" :"+ diffTime.Seconds.ToString();
					// With 0.6 s left, Seconds is 0 and collection starts. A sample arriving after
					// startTime gives a negative value and also starts it.
					if(diffTime.Seconds <= 0)
					{
						dynoRunState = DynoRunState.ST_COLLECT_DATA;
						status.Text = DynoScanStrings.Strings.GetString("IDS_COLLECTING_DATA");
						// Audible cue that recording has begun.
						Microsoft.VisualBasic.Interaction.Beep();
					}
					break;
				}
				case DynoRunState.ST_COLLECT_DATA:
				{
					// Only RPM and its receive time are stored per record. The cast truncates, so
					// 2999.7 becomes 2999.
					PdbReader.PowerTorqueDb.PowerTorqueRec powerTorqueRec = new PdbReader.PowerTorqueDb.PowerTorqueRec();
					powerTorqueRec.RPM = (int)data.valueFloat;
					powerTorqueRec.recvTimeRPM = data.recvTime;
					powerTorqueRecCol.Add(powerTorqueRec);
					break;
				}
				default:
					break;
			}
		}

		/// <summary>
		/// Runs on every close, whether from the Done button, which is both Accept and Cancel
		/// button, or from the window frame.
		/// </summary>
		private void DynoRun_Closing(object sender, CancelEventArgs e)
		{
			// Unsubscribes before writing, so no sample is added to a collection while it is being
			// saved.
			obd.ParsedDataLiveData -= new OBD.ParsedDataLiveDataEventHandler(OnParsedLiveData);
			// Stops frames from reaching the parser once the dialog is going away.
			MessageHandler.RcvdMsg -= new MessageHandler.RcvdMsgEventHandler(MessageHandler_RcvdMsg);
			// appInfo and the collection are set only after Start is pressed. Closing without a
			// run writes nothing.
			if((string)this.runType.Value == "Acceleration" && appInfo != null && this.accelerationRecCol != null)
			{
				// If Start was pressed but closing happens during the wait, the collection may be
				// empty and is still written.
				MainApp.AccelerationRecorder.WriteFile(appInfo, this.accelerationRecCol);
				// Keeps the recorder pointing at the file just written, so the next dialog opens
				// with it.
				MainApp.AccelerationRecorder.FileName = this.runFileName.Text;
			}
			else if ((string)this.runType.Value == "Power Torque" && appInfo != null && this.powerTorqueRecCol != null)
			{
				MainApp.PowerTorqueRecorder.WriteFile(appInfo, this.powerTorqueRecCol);
				MainApp.PowerTorqueRecorder.FileName = this.runFileName.Text;
			}
			// Reverses the setup done in DynoRun_Load.
			MessageHandler.FireUpdateRequestMessages();
			MessageHandler.SamplingEnable = false;
		}

		/// <summary>
		/// Localizes the text, then wires frames to the parser and the parser to OnParsedLiveData.
		/// The order matters because sampling begins only after both handlers are attached.
		/// </summary>
		private void DynoRun_Load(object sender, System.EventArgs e)
		{
			this.LocalizationInitialization();
			obd.ParsedDataLiveData += new OBD.ParsedDataLiveDataEventHandler(OnParsedLiveData);
			MessageHandler.RcvdMsg += new MessageHandler.RcvdMsgEventHandler(MessageHandler_RcvdMsg);

			// Sampling is turned on and pending messages are cleared when the dialog opens. After
			// Start, the only request left is the one for the chosen run type.
			MessageHandler.SamplingEnable = true;		
			MessageHandler messageHandler = MessageHandler.Instance();
			// Clears any requests left over from earlier, so only the run's own request is issued
			// after Start.
			messageHandler.DeleteAllMessages();
		}

		/// <summary>
		/// Bridges the message handler to the parser. Each received frame is handed to obd, whose
		/// ParsedDataLiveData event leads to OnParsedLiveData.
		/// </summary>
		private void MessageHandler_RcvdMsg(AdapterFrameIn recvMsg)
		{
			obd.ParseData(recvMsg);
		}
	}
}
