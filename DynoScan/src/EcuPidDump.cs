/*
 * A vehicle-connect dialog that runs a staged detection: a generic protocol autodetect, then for
 * an enhanced make a VIN request, then a probe of each entry in ToyotaEcu.Ecus. Each autodetect
 * pass runs AutoDetectVehicleBegin on a worker through an asynchronous delegate. Its outcome comes
 * back either through the AutoDetect Success or LostCommunication events or through the completion
 * callback. Received frames travel from MessageHandler.RcvdMsg to obd.ParseData, then to the mode
 * 9 parser, the concatinator and finally concatinator_ParsedData. Static Vehicle fields carry the
 * chosen make, target ECU and detect mode between passes. The dialog ends by setting DialogResult
 * to Yes or No.
 */
using System;
using System.Drawing;
using System.Runtime.Remoting.Messaging;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;


using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;

using Iocomp.Instrumentation.WF.Common;
using Iocomp.Instrumentation.WF.Plot;

using DynoScan;
using DynoScanCommon;

namespace DynoScan
{	
	/// <summary>
	/// The connectState field tracks the detection stage, and handlers that run later branch on it.
	/// ECUs that answer are recorded in a static collection, so the results outlive any single
	/// instance of the dialog.
	/// </summary>
	public class EcuPidDump : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton connectToVehicle;
		private Infragistics.Win.UltraWinEditors.UltraCheckEditor connectToVehicleDemo;
		private Infragistics.Win.Misc.UltraLabel connectLabel;
		private Infragistics.Win.Misc.UltraButton cancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel connectInstructions;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor connectType;
		private System.Windows.Forms.Label label1;
		private DetectingVehicleProgress detectingVehicleProgress;
		private Infragistics.Win.Misc.UltraButton systemConnect;

		/// <summary>
		/// Owned by this form. It turns received adapter frames into mode 9 events, and the
		/// finalizer disposes it.
		/// </summary>
		private DynoScanCommon.OBD obd = new DynoScanCommon.OBD();
		private AutoDetect managedAutoDetect = AutoDetect.Instance();
		/// <summary>
		/// Matches the signature of AutoDetect.AutoDetectVehicleBegin. BeginInvoke on it runs the
		/// detect off the UI thread, and EndInvoke in the callback returns its DetectErr.
		/// </summary>
		private delegate DetectErr AutodetectVehicleEventHandler(bool detectSupportedPids);
		/// <summary>
		/// Position in ToyotaEcu.Ecus of the ECU being probed. It is set to -1 before probing
		/// starts so that the first increment lands on 0.
		/// </summary>
		private int ecuAddrIdx = 0;
		private enum ConnectState{STEP_1_GENERIC_CONNECT, STEP_2_VIN_NUMBER, STEP_3_SYSTEM_DETECT}
		private ConnectState connectState = ConnectState.STEP_1_GENERIC_CONNECT;
		private MessageConcatinator concatinator = new MessageConcatinator();
		/// <summary>
		/// Static, so each instance of the dialog shares it. Results kept from an earlier run
		/// enable "Connect to System" on load. StartDetection clears it.
		/// </summary>
		private static ConnectResultCollection connectResultCollection = new ConnectResultCollection();
		private const string ToyotaMenu = "Toyota / Lexus / Scion Enhanced";
		private const string GenericMenu = "Generic OBD II (All Vehicle Makes)";
		/// <summary>
		/// Set from the progress dialog's Cancel event. It is only acted on at the next Success or
		/// ContinueAutoDetect, so a probe already running still completes.
		/// </summary>
		private bool cancelButtonPressed = false;
		private System.ComponentModel.Container components = null;

		public EcuPidDump()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		~EcuPidDump()
		{
			// Only obd is released here. Dispose(bool) releases the designer components and leaves
			// obd alone.
			obd.Dispose();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectStep1));
			this.cancel = new Infragistics.Win.Misc.UltraButton();
			this.connectToVehicle = new Infragistics.Win.Misc.UltraButton();
			this.connectToVehicleDemo = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
			this.connectLabel = new Infragistics.Win.Misc.UltraLabel();
			this.connectInstructions = new Infragistics.Win.Misc.UltraLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.connectType = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			this.label1 = new System.Windows.Forms.Label();
			this.systemConnect = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.connectType)).BeginInit();
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cancel.Location = new System.Drawing.Point(352, 144);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(176, 23);
			this.cancel.TabIndex = 0;
			this.cancel.Text = "Cancel";
			// 
			// connectToVehicle
			// 
			this.connectToVehicle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectToVehicle.Location = new System.Drawing.Point(352, 80);
			this.connectToVehicle.Name = "connectToVehicle";
			this.connectToVehicle.Size = new System.Drawing.Size(176, 23);
			this.connectToVehicle.TabIndex = 1;
			this.connectToVehicle.Text = "Connect to Vehicle";
			this.connectToVehicle.Click += new System.EventHandler(this.connectToVehicle_Click);
			// 
			// connectToVehicleDemo
			// 
			this.connectToVehicleDemo.Location = new System.Drawing.Point(16, 104);
			this.connectToVehicleDemo.Name = "connectToVehicleDemo";
			this.connectToVehicleDemo.Size = new System.Drawing.Size(320, 40);
			this.connectToVehicleDemo.TabIndex = 2;
			this.connectToVehicleDemo.Text = "Connect to Vehicle Demo";
			// 
			// connectLabel
			// 
			this.connectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.connectLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectLabel.Location = new System.Drawing.Point(16, 144);
			this.connectLabel.Name = "connectLabel";
			this.connectLabel.Size = new System.Drawing.Size(320, 32);
			this.connectLabel.TabIndex = 3;
			this.connectLabel.Text = "Connecting to vehicle. Please wait...";
			this.connectLabel.Visible = false;
			// 
			// connectInstructions
			// 
			this.connectInstructions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectInstructions.Location = new System.Drawing.Point(64, 8);
			this.connectInstructions.Name = "connectInstructions";
			this.connectInstructions.Size = new System.Drawing.Size(464, 48);
			this.connectInstructions.TabIndex = 4;
			this.connectInstructions.Text = "Connect the scan tool to the vehicle\'s diagnostic connector, turn on the ignition"+
				", and press the \"Connect to Vehicle\" button below.";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.pictureBox1.Location = new System.Drawing.Point(16, 8);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(48, 40);
			this.pictureBox1.TabIndex = 5;
			this.pictureBox1.TabStop = false;
			// 
			// connectType
			// 
			this.connectType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
			this.connectType.Location = new System.Drawing.Point(16, 80);
			this.connectType.Name = "connectType";
			this.connectType.Size = new System.Drawing.Size(312, 21);
			this.connectType.TabIndex = 6;
			this.connectType.Text = null;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(320, 23);
			this.label1.TabIndex = 7;
			this.label1.Text = "Vehicle Connection Type:";
			// 
			// systemConnect
			// 
			this.systemConnect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.systemConnect.Enabled = false;
			this.systemConnect.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.systemConnect.Location = new System.Drawing.Point(352, 112);
			this.systemConnect.Name = "systemConnect";
			this.systemConnect.Size = new System.Drawing.Size(176, 23);
			this.systemConnect.TabIndex = 8;
			this.systemConnect.Text = "Connect to System";
			this.systemConnect.Click += new System.EventHandler(this.systemConnect_Click);
			// 
			// EcuPidDump
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(538, 176);
			this.ControlBox = false;
			this.Controls.Add(this.systemConnect);
			this.Controls.Add(this.connectType);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.connectLabel);
			this.Controls.Add(this.connectToVehicle);
			this.Controls.Add(this.cancel);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.connectInstructions);
			this.Controls.Add(this.connectToVehicleDemo);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectStep1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Vehicle Connect - Step 1";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.ConnectStep1_Closing);
			this.Load += new System.EventHandler(this.Connect_Load);
			((System.ComponentModel.ISupportInitialize)(this.connectType)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Gives callers the ECUs found during the last detection run, read from the shared static
		/// collection.
		/// </summary>
		public ConnectResultCollection GetConnectResultCollection()
		{
			return EcuPidDump.connectResultCollection;
		}

		private void connectToVehicle_Click(object sender, System.EventArgs e)
		{
			// Sets the port from options and runs DynoScanCommon.EcuPidDump.Dump directly, without
			// going through StartDetection or the staged state machine.
			DynoScanCommon.SIO.SetComPort(MainApp.Options.ComPort);
			DynoScanCommon.EcuPidDump ecuPidDump = new DynoScanCommon.EcuPidDump();
			ecuPidDump.Dump();
		}

		/// <summary>
		/// Called on the thread the asynchronous delegate completed on; it moves itself to the UI
		/// thread, since it changes the form.
		/// </summary>
		private void AutodetectVehicleCompleteCallback(IAsyncResult iar)
		{
			// A BeginInvoke re-posts this callback to the UI thread and returns. If the handle is
			// gone and BeginInvoke throws, the code falls through and handles the result on the
			// current thread.
			if (InvokeRequired && IsHandleCreated) try { BeginInvoke(new AsyncCallback(AutodetectVehicleCompleteCallback), iar); return; } catch (InvalidOperationException) { }
			AsyncResult ar = (AsyncResult)iar;
			AutodetectVehicleEventHandler del = (AutodetectVehicleEventHandler)ar.AsyncDelegate;

			// Call EndInvoke to get the return value from the method.
			DetectErr err = del.EndInvoke( iar );

			// COMM_FAILED means the scan tool itself did not answer. Detection stops and the
			// dialog closes with No.
			if (err == DetectErr.COMM_FAILED)
			{
                DynoScanCommon.MessageHandler.CommunicationEnable = false;
				EndAutoDetect();
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL_MESSAGE"),
					DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.DialogResult = DialogResult.No;
				
			}
			else if (err == DetectErr.NO_RESPONSE)		// No ECU's responded
			{
				// The make is still unknown only during the generic first pass, so a silent bus
				// there is fatal. During the enhanced ECU sweep, a silent ECU just moves the sweep
				// on to the next entry, with nothing recorded.
				if(Vehicle.VehicleMake == Vehicle.Make.UNKNOWN)
				{
		            EndAutoDetect();
                    DynoScanCommon.MessageHandler.CommunicationEnable = false;
					MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_VEHICLE_MESSAGE"), 
						DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_VEHICLE"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DialogResult = DialogResult.No;
				}
				else
				{
					ContinueAutoDetect(false);
				}
			}
		}

		private void StartDetection()
		{
            // Traffic stays off until a stage turns it on. The static Vehicle fields are cleared
            // so that BeginAutoDetect sees an unknown make and comm type and asks for supported
            // PIDs.
            DynoScanCommon.MessageHandler.CommunicationEnable = false;
			connectResultCollection.Clear();
			connectState = ConnectState.STEP_1_GENERIC_CONNECT;
			cancelButtonPressed = false;
			concatinator.Reset();
			Vehicle.VIN = null;
			Vehicle.VehicleMake = Vehicle.Make.UNKNOWN;
			Vehicle.VehicleCommType = Vehicle.CommType.UNKNOWN;
			Vehicle.VehicleDetectMode = Vehicle.DetectMode.NONE;
			Vehicle.VehicleTargetEcu = (byte)0;

			// The generic path finishes after step 1, so the progress dialog is only needed for
			// enhanced makes.
			if(connectType.SelectedItem.DisplayText != GenericMenu)
			{
				detectingVehicleProgress.UpdatePercent(0);
				detectingVehicleProgress.Show();
			}
			
			if (connectToVehicleDemo.Checked)
			{
				MainApp.Options.DemoMode = true;
			}
			else
			{
				MainApp.Options.DemoMode = false;
				// An empty or "NONE" port and a port that will not open both close the dialog with
				// No before any detect begins.
				if ( (MainApp.Options.ComPort == "") || (MainApp.Options.ComPort == "NONE") )
				{
					MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_COM_PORT_NOT_SELECTED_MESSAGE"), 
						DynoScanStrings.Strings.GetString("IDS_COM_PORT_NOT_SELECTED"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DialogResult = DialogResult.No;
					return;
				}

				if (!SIO.SetComPort(MainApp.Options.ComPort))
				{
					MessageBox.Show(MainApp.Options.ComPort + ": "
						+ DynoScanStrings.Strings.GetString("IDS_CANT_OPEN_COM_PORT_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_CANT_OPEN_COM_PORT") + " " + MainApp.Options.ComPort, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					this.DialogResult = DialogResult.No;
					return;
				}
			}

            BeginAutoDetect();
		}
		
		private void Success()
		{
			// If cancel was requested, CancelButtonPressed has already ended detection and set
			// DialogResult.
			if (CancelButtonPressed())
				return;

			if(connectState == ConnectState.STEP_1_GENERIC_CONNECT)
			{
				// Generic connections are done once the protocol is found. Enhanced makes go on to
				// read the VIN.
				if(connectType.SelectedItem.DisplayText == GenericMenu)
				{
					EndAutoDetect();
					DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
					this.DialogResult = DialogResult.Yes;
				}
				else
				{
					BeginVinDetect();
				}
			}
			else if(connectState == ConnectState.STEP_3_SYSTEM_DETECT)
			{
                // A false result means the sweep finished (or was cancelled) and no new probe was
                // started.
                if (!ContinueAutoDetect(true))
                {
					// We should be done and connected to an ECU at this point.
                    DynoScanCommon.MessageHandler.CommunicationEnable = true;
                }
			}
		}

		private void LostCommunication()
		{
			EndAutoDetect();
            DynoScanCommon.MessageHandler.CommunicationEnable = false;
			MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION_MESSAGE"), 
				DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			this.DialogResult = DialogResult.No;
		}

		/// <summary>
		/// Returns true only when it starts another probe. When the index passes the end of
		/// ToyotaEcu.Ecus, it ends detection with Yes, even when no ECU answered.
		/// </summary>
		private bool ContinueAutoDetect(bool currentDetectPassed)
		{
			if (CancelButtonPressed())
				return false;

			if (currentDetectPassed) // Save off the fact that we found an ECU
				AddConnectResult();

			if (++ecuAddrIdx >= ToyotaEcu.Ecus.Length)
			{
				// We have cycled though all of the ECU's.
				EndAutoDetect();
				this.DialogResult = DialogResult.Yes;
				return false;
			}

			// Percent of the sweep done. For example, index 2 of 8 entries gives (2/8)*100 = 25.
			detectingVehicleProgress.UpdatePercent((int)(((float)ecuAddrIdx/(float)ToyotaEcu.Ecus.Length)*100));

			Vehicle.VehicleTargetEcu = ToyotaEcu.Ecus[ecuAddrIdx].VehicleTargetEcu;
			if (ToyotaEcu.Ecus[ecuAddrIdx].CanBus)
				Vehicle.VehicleDetectMode = Vehicle.DetectMode.CAN_MODE;
			else
				Vehicle.VehicleDetectMode = Vehicle.DetectMode.OBD_PLUS_1_MODE;

			// Ends the previous pass first, unsubscribing its handlers, so the new pass does not
			// subscribe Success and LostCommunication twice.
			EndAutoDetect();
			BeginAutoDetect();
			return true;
		}

		private void BeginAutoDetect()
		{
            DynoScanCommon.MessageHandler managedMessageHandler = DynoScanCommon.MessageHandler.Instance();
			// Clears queued messages so that requests from an earlier stage are not sent during
			// detection.
			managedMessageHandler.DeleteAllMessages();
			AutoDetect.Success += new AutoDetect.SuccessEventHandler(Success);
			AutoDetect.LostCommunication += new AutoDetect.LostCommunicationEventHandler(LostCommunication);
			this.Text = DynoScanStrings.Strings.GetString("IDS_CONNECTING");
			connectLabel.Visible = true;
			// The controls are disabled here and nothing in this class re-enables them, so the
			// dialog is expected to close when detection ends.
			connectToVehicle.Enabled = false;
			cancel.Enabled = false;
			connectToVehicleDemo.Enabled = false;
			systemConnect.Enabled = false;
			connectType.Enabled = false;
			DynoScanCommon.SIO managedSio = DynoScanCommon.SIO.Instance();
			managedSio.UnlockAdapter();
			string firmwareVersion = "";
			string hardwareVersion = "";
			managedSio.HardwareVersion(ref firmwareVersion, ref hardwareVersion);
			AutodetectVehicleEventHandler autodetectVehicleEventHandler = new AutodetectVehicleEventHandler(managedAutoDetect.AutoDetectVehicleBegin);
			// Supported PIDs are requested only on the first generic pass, when both make and comm
			// type are unknown. Enhanced ECU probes pass false.
			if (Vehicle.VehicleMake == Vehicle.Make.UNKNOWN && Vehicle.VehicleCommType == Vehicle.CommType.UNKNOWN)
				autodetectVehicleEventHandler.BeginInvoke( true, new System.AsyncCallback(this.AutodetectVehicleCompleteCallback), null);
			else
				autodetectVehicleEventHandler.BeginInvoke( false, new System.AsyncCallback(this.AutodetectVehicleCompleteCallback), null);
		}

		private void EndAutoDetect()
		{
			// Removing a new delegate built on the same method and target takes off the matching
			// handler, so this balances the subscription in BeginAutoDetect.
			AutoDetect.Success -= new AutoDetect.SuccessEventHandler(Success);
			AutoDetect.LostCommunication -= new AutoDetect.LostCommunicationEventHandler(LostCommunication);
			managedAutoDetect.AutoDetectVehicleEnd();
            DynoScanCommon.MessageHandler managedMessageHandler = DynoScanCommon.MessageHandler.Instance();
            managedMessageHandler.DeleteAllMessages();
		}
		
		private void BeginVinDetect()
		{
			// Stops the autodetect events so that Success does not fire while the VIN is read.
			// Step 2 is driven by received messages instead.
			EndAutoDetect();
            DynoScanCommon.MessageHandler managedMessageHandler = DynoScanCommon.MessageHandler.Instance();
			managedMessageHandler.DeleteAllMessages();
            // Requests vehicle information types 1 and 2. Only a reply of info type 2 is taken as
            // the VIN in concatinator_ParsedData.
            managedMessageHandler.RequestVehicleInformation((byte)1);
            managedMessageHandler.RequestVehicleInformation((byte)2);
			MessageHandler.CommunicationFailed += new MessageHandler.CommunicationFailedEventHandler(this.MessageHandler_CommunicationFailed);
            DynoScanCommon.MessageHandler.CommunicationEnable = true;
			connectState = ConnectState.STEP_2_VIN_NUMBER;
		}

		private void EndVinDetect()
		{
			MessageHandler.CommunicationFailed -= new MessageHandler.CommunicationFailedEventHandler(this.MessageHandler_CommunicationFailed);
		}

		
		private void BeginEnhancedAutoDetect()
		{
			// The ECU index and detect mode are only initialized for the Toyota menu choice.
			connectState = ConnectState.STEP_3_SYSTEM_DETECT;

			if(connectType.SelectedItem.DisplayText == ToyotaMenu)
			{
				Vehicle.VehicleMake = Vehicle.Make.TOYOTA;					// Now we are enhanced
				Vehicle.VehicleCommType = Vehicle.CommType.ENHANCED;
				Vehicle.VehicleTargetEcu = ToyotaEcu.Ecus[0].VehicleTargetEcu;
				if (ToyotaEcu.Ecus[0].CanBus)
					Vehicle.VehicleDetectMode = Vehicle.DetectMode.CAN_MODE;
				else
					Vehicle.VehicleDetectMode = Vehicle.DetectMode.OBD_PLUS_1_MODE;
				// ContinueAutoDetect increments before probing, so the first probe uses entry 0.
				ecuAddrIdx = -1;
			}

			// A VIN is optional, since a failed VIN request also reaches this point. When a VIN
			// was read, its decoded make must match the selected make, or detection ends with No.
			if((Vehicle.VIN != null) && (VIN.GetMake(Vehicle.VIN) != Vehicle.VehicleMake))
			{
                DynoScanCommon.MessageHandler.CommunicationEnable = false;
				MessageBox.Show("The vehicle VIN number " + Vehicle.VIN + " does not match the vehicle make you selected. Detecting has ended.",
					"VIN vs. Vehicle Make Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                EndAutoDetect();
                this.DialogResult = DialogResult.No;
                return;
			}

			// Starts the sweep at entry 0, with currentDetectPassed false because nothing has been
			// found yet.
			ContinueAutoDetect(false);
            DynoScanCommon.MessageHandler.CommunicationEnable = true;
		}

		/// <summary>
		/// Records the interface, comm type, make and target ECU that were current when Success
		/// fired, one entry per ECU that answered.
		/// </summary>
		private void AddConnectResult()
		{
			ConnectResult connectResult = new ConnectResult();	
			connectResult.VehicleInterface = DynoScanCommon.SIO.Instance().CurrentInterface;
			connectResult.VehicleCommType = Vehicle.VehicleCommType;
			connectResult.VehicleMake = Vehicle.VehicleMake;
			connectResult.VehicleTargetEcu = Vehicle.VehicleTargetEcu;
			EcuPidDump.connectResultCollection.Add(connectResult);
		}

		private void Connect_Load(object sender, System.EventArgs e)
		{
            DynoScanCommon.MessageHandler.CommunicationEnable = false;
			// Handlers are attached on load and removed in ConnectStep1_Closing. Several of them
			// are static events, which would otherwise keep this form reachable after it closes.
			obd.ParsedDataMode9 +=new OBD.ParsedDataMode9EventHandler(this.OnParsedDataMode9);
			MessageHandler.RcvdMsg += new MessageHandler.RcvdMsgEventHandler(this.MessageHandler_RcvdMsg);
			concatinator.ParsedData +=new MessageConcatinator.ParsedDataEventHandler(concatinator_ParsedData);
			if(connectResultCollection.Count > 0)
			{
				systemConnect.Enabled = true;
			}
			detectingVehicleProgress = new DetectingVehicleProgress(this);
			detectingVehicleProgress.Cancel +=new DetectingVehicleProgress.CancelEventHandler(this.detectingVehicleProgress_Cancel);

			this.connectType.Items.Add(GenericMenu);
			// The enhanced menu entry is offered only when the registration key for it is valid.
			if(ProductRegistrationKeys.KeyValid("Toyota"))
			{
				this.connectType.Items.Add(ToyotaMenu);
			}
			this.connectType.SelectedIndex = 0;		// Set to generic by default.

			if(MainApp.Options.ComLog)
			{
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_COM_LOG_OPTION_MESSAGE"), 
					DynoScanStrings.Strings.GetString("IDS_COM_LOG_OPTION_ENABLED"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		
		void OnParsedDataMode9(Mode9Data data)
		{
			concatinator.Parse(data);
		}

		private void ConnectStep1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			obd.ParsedDataMode9 -=new OBD.ParsedDataMode9EventHandler(this.OnParsedDataMode9);
			MessageHandler.RcvdMsg -= new MessageHandler.RcvdMsgEventHandler(this.MessageHandler_RcvdMsg);
			concatinator.ParsedData -=new MessageConcatinator.ParsedDataEventHandler(this.concatinator_ParsedData);
			MessageHandler.CommunicationFailed -= new MessageHandler.CommunicationFailedEventHandler(this.MessageHandler_CommunicationFailed);
			detectingVehicleProgress.Cancel -=new DetectingVehicleProgress.CancelEventHandler(this.detectingVehicleProgress_Cancel);
			detectingVehicleProgress.Hide();
		}
	
		void concatinator_ParsedData(Mode9Data data, string parameterName, string parameterValue, string units, string key)
		{
			// Other info types, such as the type 1 reply, are ignored. Info type 2 becomes the VIN
			// and advances the dialog to step 3.
			if ( data.infoType != 2 )
				return;

			Vehicle.VIN = parameterValue;
			EndVinDetect();
			BeginEnhancedAutoDetect();
		}

		private void systemConnect_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Yes;
		}

		private void MessageHandler_RcvdMsg(DynoScanCommon.AdapterFrameIn recvMsg)
		{
			obd.ParseData(recvMsg);
		}

		private void MessageHandler_CommunicationFailed(DynoScanCommon.ObdMsg pMsg)
		{
			// Matches a failed request whose first two bytes are 9 and 2, the same pair as the
			// mode 9 info type 2 VIN request. Detection then continues without a VIN.
			if( (pMsg.msg[0] == 9) && (pMsg.msg[1] == 2) )
			{
				EndVinDetect();
				BeginEnhancedAutoDetect();
			}
		}

		private bool CancelButtonPressed()
		{
			// Tears down the current pass and closes with No. Callers return right away when this
			// is true.
			if (cancelButtonPressed)
			{
				EndAutoDetect();
				this.DialogResult = DialogResult.No;
				return true;
			}
			return false;

		}

		private void detectingVehicleProgress_Cancel()
		{
			cancelButtonPressed = true;
		}
	}
}
