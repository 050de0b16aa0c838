using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
    /// <summary>
    /// Summary description for Connect.
    /// </summary>
    public class ConnectStep1 : System.Windows.Forms.Form
    {
      private Infragistics.Win.Misc.UltraButton connectToVehicle;
      private Infragistics.Win.UltraWinEditors.UltraCheckEditor connectToVehicleDemo;
      private Infragistics.Win.Misc.UltraLabel connectLabel;
      private Infragistics.Win.Misc.UltraButton cancel;
      private DynoScanCommon.OBD obd = new DynoScanCommon.OBD();
      private System.Windows.Forms.PictureBox pictureBox1;
      private Infragistics.Win.Misc.UltraLabel connectInstructions;
      private Infragistics.Win.UltraWinEditors.UltraComboEditor connectType;
      private DynoScanCommon.AutoDetect managedAutoDetect = DynoScanCommon.AutoDetect.Instance();
      private int ecuAddrIdx = 0;
      private ConnectState connectState = ConnectState.STEP_1_GENERIC_CONNECT;
      private MessageConcatinator concatinator = new MessageConcatinator();
  
      private static ConnectResultCollection connectResultCollection = new ConnectResultCollection();

      private const string FordMenu = "Ford Enhanced (Ford / Lincoln / Mercury)";
      private const string MazdaMenu = "Mazda Enhanced";
      private const string NissanMenu = "Nissan Enhanced (Nissan / Infiniti)";
      private const string GmMenu = "GM Enhanced (Chevrolet / Buick / Cadillac / Saturn)";
      private const string ToyotaMenu = "Toyota Enhanced (Toyota / Lexus / Scion)";
      private const string GenericMenu = "Generic OBD II (All Vehicle Makes)";
      private System.Windows.Forms.Label label1;
      private DetectingVehicleProgress detectingVehicleProgress;
      private bool cancelButtonPressed = false;
      private Infragistics.Win.Misc.UltraButton systemConnect;
      private System.ComponentModel.Container components = null;
    
      enum ConnectState
      {
        STEP_1_GENERIC_CONNECT,
        STEP_2_VIN_NUMBER,
        STEP_3_SYSTEM_DETECT
      }

      private delegate DynoScanCommon.DetectErr AutodetectVehicleEventHandler(bool detectSupportedPids);

      public ConnectStep1()
      {
        //
        // Required for Windows Form Designer support
        //
        InitializeComponent();
      }

      /// <summary>
      /// The finalizer disposes the OBD parser, because Dispose(bool) only releases the designer
      /// components.
      /// </summary>
      ~ConnectStep1()
      {
        obd.Dispose();
      }

      public void LocalizationInitialization()
      {
        this.Text=DynoScanStrings.Strings.GetString("IDS_CONNECT");

        connectInstructions.Text=DynoScanStrings.Strings.GetString("IDS_CONNECT_INSTRUCTIONS");
        connectLabel.Text=DynoScanStrings.Strings.GetString("IDS_CONNECTING_TO_VEHICLE_PLEASE_WAIT");
        cancel.Text=DynoScanStrings.Strings.GetString("IDS_CANCEL");
        connectToVehicle.Text=DynoScanStrings.Strings.GetString("IDS_CONNECT_TO_VEHICLE");
        connectToVehicleDemo.Text=DynoScanStrings.Strings.GetString("IDS_CONNECT_TO_VEHICLE_DEMO");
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
        this.connectInstructions.Text = "Connect the scan tool to the vehicle\'s diagnostic connector, turn on the ignition" +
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
        this.connectType.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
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
        // ConnectStep1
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
      /// The collection is static, so the results outlive this dialog and are shared by every
      /// instance. StartDetection clears it at the start of each run.
      /// </summary>
      public ConnectResultCollection GetConnectResultCollection()
      {
        return (connectResultCollection);
      }

      private void connectToVehicle_Click(object sender, System.EventArgs e)
      {
        StartDetection();
      }

      /// <summary>
      /// Runs when the asynchronous AutoDetectVehicleBegin call started in BeginAutoDetect
      /// completes. EndInvoke returns that call's result. Success and LostCommunication arrive
      /// through events instead.
      /// </summary>
      private void AutodetectVehicleCompleteCallback(IAsyncResult iar)
      {
        // Called on a pool thread; the form is changed on its own thread (a form already closed
        // by Success, before or during the BeginInvoke, has no thread to go to).
        if (InvokeRequired && IsHandleCreated) try { BeginInvoke(new AsyncCallback(AutodetectVehicleCompleteCallback), iar); return; } catch (InvalidOperationException) { }
        System.Runtime.Remoting.Messaging.AsyncResult ar = (System.Runtime.Remoting.Messaging.AsyncResult)iar;
        AutodetectVehicleEventHandler del = (AutodetectVehicleEventHandler)ar.AsyncDelegate;
        DynoScanCommon.DetectErr retVal = del.EndInvoke(iar);

        if (retVal == DynoScanCommon.DetectErr.SIO_NO_COMMUNICATION)
        {
          // No communication with scan tool.
          DynoScanCommon.MessageHandler.CommunicationEnable = false;
          EndAutoDetect();
          System.Windows.Forms.MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
          DialogResult = DialogResult.Abort;
        }

        else if (retVal == DynoScanCommon.DetectErr.NO_VEHICLE_COMMUNICATION)
        {
          // No communication with vehicle.

          // If the CAN direct interface does not detect a vehicle with the 
          // standard OBD II PID reads, then we'll try to communicate directly
          // with the vehicle's main ECU using CAN or ISO commands.
          if (DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.NO_MAKE)
          {
            EndAutoDetect();
            DynoScanCommon.MessageHandler.CommunicationEnable = false;

            System.Windows.Forms.MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_VEHICLE_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_VEHICLE"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = DialogResult.Abort;
          }

          else
          {
            // A make is already set, so this is a per-ECU probe. The ECU that did not answer is
            // not recorded, and detection moves on to the next address.
            ContinueAutoDetect(false);          
          }     
        }
      }

      private void StartDetection()
      {
        DynoScanCommon.MessageHandler.CommunicationEnable = false;
        // The shared Vehicle state is reset below so that BeginAutoDetect sees NO_MAKE and
        // NO_COMM, and it then asks for supported PIDs on this first, generic pass.
        connectResultCollection.Clear();
        connectState = ConnectState.STEP_1_GENERIC_CONNECT;
        cancelButtonPressed = false;
        concatinator.Reset();

        // Reset detected vehicle data.
        DynoScanCommon.Vehicle.VIN = null;
        DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.NO_MAKE;
        DynoScanCommon.Vehicle.VehicleCommType = DynoScanCommon.Vehicle.CommType.NO_COMM;
        DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.NO_MODE;
        DynoScanCommon.Vehicle.VehicleTargetEcu = 0;
      
        // The progress dialog is shown only for make-specific connections, because only they step
        // through an ECU list.
        if (connectType.SelectedItem.DisplayText != GenericMenu)
        {
          detectingVehicleProgress.UpdatePercent(0);
          detectingVehicleProgress.Show();
        }

        if ((connectToVehicleDemo.Checked == true))
          MainApp.Options.DemoMode = true;

        else
        {
          MainApp.Options.DemoMode = false;

          // COM port has not been selected. Give an error message and exit.
          if (MainApp.Options.ComPort == "" || MainApp.Options.ComPort == "NONE")
          {
            System.Windows.Forms.MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_COM_PORT_NOT_SELECTED_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_COM_PORT_NOT_SELECTED"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = DialogResult.Abort;
            return;
          }

          // Bad COM port. Can't open. Give an error message and exit.        
          if (!DynoScanCommon.SIO.SetComPort(MainApp.Options.ComPort))
          {
            System.Windows.Forms.MessageBox.Show(MainApp.Options.ComPort + ": " + DynoScanStrings.Strings.GetString("IDS_CANT_OPEN_COM_PORT_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_CANT_OPEN_COM_PORT") + " " + MainApp.Options.ComPort, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            DialogResult = DialogResult.Abort;
            return;
          }
        }

        BeginAutoDetect();
      }

      /// <summary>
      /// Raised by AutoDetect. In STEP_2 nothing is done here, because the VIN read finishes
      /// through the Mode 9 and CommunicationFailed handlers.
      /// </summary>
      private void Success()
      {
        if (CancelButtonPressed())
          return;

        // A generic connection ends after the first successful detect. A make-specific connection
        // goes on to read the VIN.
        if (connectState == ConnectState.STEP_1_GENERIC_CONNECT)
        {
          if (connectType.SelectedItem.DisplayText == GenericMenu)
          {
            EndAutoDetect();
            DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
            DialogResult = DialogResult.OK;
            return;
          }

          BeginVinDetect();
        }

        else if (connectState == ConnectState.STEP_3_SYSTEM_DETECT)
        {
          // Continue looking at more vehicle systems.
          if (ContinueAutoDetect(true) == false)
            DynoScanCommon.MessageHandler.CommunicationEnable = true;
        }
      }

      private void LostCommunication()
      {
        EndAutoDetect();

        DynoScanCommon.MessageHandler.CommunicationEnable = false;
        System.Windows.Forms.MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        DialogResult = DialogResult.Abort;
      }

      /// <summary>
      /// Adds a result if the last ECU answered, then probes the next address. Returns true only
      /// when another probe was started.
      /// </summary>
      private bool ContinueAutoDetect(bool currentDetectPassed)
      {
        if (CancelButtonPressed())
          return (false);

        if (currentDetectPassed == true)
          AddConnectResult();

        // Advance to the next ECU address. If we've reached the end of the ECU
        // addresses, we're done, so exit the function.
        if (++ecuAddrIdx >= EcuBase.CurrentEcuType.EcuArray.Length)
        {
          EndAutoDetect();
          DialogResult = DialogResult.OK;
          return (false);
        }     
        
        // The percentage is based on the index being probed. For example, index 2 of 8 ECUs shows
        // 25. The bar never reaches 100, because the last index ends detection first.
        detectingVehicleProgress.UpdatePercent((int)(((float)ecuAddrIdx / (float)EcuBase.CurrentEcuType.EcuArray.Length) * 100.0));

        // Fill the global variable with the next ECU address and comm protocol...
        DynoScanCommon.Vehicle.VehicleTargetEcu = EcuBase.CurrentEcuType.EcuArray[ecuAddrIdx].VehicleTargetEcu;
        
        // Each ECU entry decides its own bus, so CAN and ISO-K units can appear in one make's
        // list.
        if (EcuBase.CurrentEcuType.EcuArray[ecuAddrIdx].CanBus == true) 
          DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.CAN_11_BIT;

        else
          DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.ISO_K;
      
        // ...and try again.
        EndAutoDetect();
        BeginAutoDetect();
      
        return (true);
      }

      /// <summary>
      /// The detect runs asynchronously. The buttons stay disabled until the dialog closes, because
      /// nothing here enables them again.
      /// </summary>
      private void BeginAutoDetect()
      {
        DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();

        messageHandler.DeleteAllMessages();

        DynoScanCommon.AutoDetect.Success += new DynoScanCommon.AutoDetect.SuccessEventHandler(Success);
        DynoScanCommon.AutoDetect.LostCommunication += new DynoScanCommon.AutoDetect.LostCommunicationEventHandler(LostCommunication);
      
        this.Text = DynoScanStrings.Strings.GetString("IDS_CONNECTING");
        connectLabel.Visible = true;
        connectToVehicle.Enabled = false;
        cancel.Enabled = false;
        connectToVehicleDemo.Enabled = false;
        systemConnect.Enabled = false;
        connectType.Enabled = false;

        // Just sent an UnlockAdapter here so that Version can be called and the version
        // data can be logged. Also, unlock the adapter here because after the loop below,
        // the code checks to see if the adapter has been unlocked before starting the
        // thread to receive messages.
        DynoScanCommon.SIO sio = DynoScanCommon.SIO.Instance();
        sio.UnlockAdapter();

        String hwVersion = "";
        String fwVersion = "";
        sio.HardwareVersion(ref hwVersion, ref fwVersion);      

        // Looking for specific vehicle make and system...
        AutodetectVehicleEventHandler av = new AutodetectVehicleEventHandler(managedAutoDetect.AutoDetectVehicleBegin); 

        // PIDs are requested only on the first, generic pass. Enhanced passes have a make and
        // ENHANCED set, so they pass false.
        if (DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.NO_MAKE && DynoScanCommon.Vehicle.VehicleCommType == DynoScanCommon.Vehicle.CommType.NO_COMM)
          av.BeginInvoke(true, new AsyncCallback(AutodetectVehicleCompleteCallback), null);

        // Not looking for a specific vehicle make and system.
        else
          av.BeginInvoke(false, new AsyncCallback(AutodetectVehicleCompleteCallback), null);     
      }

      /// <summary>
      /// Both the add and the remove use new delegate instances. The remove still works, because
      /// delegates with the same target and method compare equal.
      /// </summary>
      private void EndAutoDetect()
      {
        DynoScanCommon.AutoDetect.Success -= new DynoScanCommon.AutoDetect.SuccessEventHandler(Success);
        DynoScanCommon.AutoDetect.LostCommunication -= new DynoScanCommon.AutoDetect.LostCommunicationEventHandler(LostCommunication);
        managedAutoDetect.AutoDetectVehicleEnd();

        DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();
        messageHandler.DeleteAllMessages();
      }

      /// <summary>
      /// The state moves to STEP_2, so any later AutoDetect Success is ignored until
      /// BeginEnhancedAutoDetect changes it.
      /// </summary>
      private void BeginVinDetect()
      {
        EndAutoDetect();
        DynoScanCommon.MessageHandler.Instance().DeleteAllMessages();
        DynoScanCommon.MessageHandler.Instance().RequestVehicleInformation(0x01);
        DynoScanCommon.MessageHandler.Instance().RequestVehicleInformation(0x02);
        // If the vehicle does not answer the infotype 0x02 request, this failure event is what
        // moves the flow on to enhanced detection.
        DynoScanCommon.MessageHandler.CommunicationFailed += new DynoScanCommon.MessageHandler.CommunicationFailedEventHandler(MessageHandler_CommunicationFailed);
        DynoScanCommon.MessageHandler.CommunicationEnable = true;
        connectState = ConnectState.STEP_2_VIN_NUMBER;
      }

      /// <summary>
      /// Every path out of the VIN read calls this before BeginEnhancedAutoDetect. That way a late
      /// failure event cannot start enhanced detection a second time.
      /// </summary>
      private void EndVinDetect()
      {
        DynoScanCommon.MessageHandler.CommunicationFailed -= new DynoScanCommon.MessageHandler.CommunicationFailedEventHandler(MessageHandler_CommunicationFailed);
      }

      private void BeginEnhancedAutoDetect()
      {
        connectState = ConnectState.STEP_3_SYSTEM_DETECT;

        // The selection is matched by its display text. The menu constants must stay identical to
        // the items added in Connect_Load, and they are not localized.
        if (connectType.SelectedItem.DisplayText == ToyotaMenu)
        {
          DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.TOYOTA;
          EcuBase.CurrentEcuType = new ToyotaEcu();
        }      
      
        else if (connectType.SelectedItem.DisplayText == GmMenu)
        {
          DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.GM;
          EcuBase.CurrentEcuType = new GmEcu();
        }      
      
        else if (connectType.SelectedItem.DisplayText == NissanMenu)
        {          
          DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.NISSAN;
          EcuBase.CurrentEcuType = new NissanEcu();
        }      
      
        else if (connectType.SelectedItem.DisplayText == FordMenu)
        {
          DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.FORD_LINCOLN_MERCURY;
          EcuBase.CurrentEcuType = new FordEcu();
        }
      
        else if (connectType.SelectedItem.DisplayText == MazdaMenu)
        {
          DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.MAZDA;
          EcuBase.CurrentEcuType = new MazdaEcu();
        }

        // Start detecting enhanced systems.
        if (DynoScanCommon.Vehicle.VehicleMake != DynoScanCommon.Vehicle.Make.NO_MAKE)
        { 
          DynoScanCommon.Vehicle.VehicleCommType = DynoScanCommon.Vehicle.CommType.ENHANCED;
          DynoScanCommon.Vehicle.VehicleTargetEcu = EcuBase.CurrentEcuType.EcuArray[0].VehicleTargetEcu;
          if (EcuBase.CurrentEcuType.EcuArray[0].CanBus == true)
            DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.CAN_11_BIT;

          else
            DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.ISO_K;

          // Starts at -1 because ContinueAutoDetect increments before probing. The first probe
          // therefore uses index 0.
          ecuAddrIdx = -1;            
        }

        // A VIN that is missing or fails validation skips the make check, and detection goes ahead
        // with the selected make.
        if ((DynoScanCommon.Vehicle.VIN != null) && (VIN.IsVinValid(DynoScanCommon.Vehicle.VIN)))
        {
          if (VIN.GetMake(DynoScanCommon.Vehicle.VIN) != DynoScanCommon.Vehicle.VehicleMake)
          {
            DynoScanCommon.MessageHandler.CommunicationEnable = false;
            MessageBox.Show("The vehicle VIN number " + DynoScanCommon.Vehicle.VIN + " does not match the vehicle make you selected. Detecting has ended.", "VIN vs. Vehicle Make Mismatch", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            EndAutoDetect();
            DialogResult = DialogResult.Abort;
            return;
          }
        }

        // The argument is false because no ECU has answered yet, so nothing is recorded. This call
        // starts the probe of index 0.
        ContinueAutoDetect(false);
        DynoScanCommon.MessageHandler.CommunicationEnable = true;
      }

      /// <summary>
      /// Records the ECU currently targeted, together with the interface and make in use when it
      /// answered.
      /// </summary>
      private void AddConnectResult()
      {
        ConnectResult connectResult = new ConnectResult();
        connectResult.VehicleInterface = DynoScanCommon.SIO.Instance().CurrentInterface;
        connectResult.VehicleCommType = DynoScanCommon.Vehicle.VehicleCommType;
        connectResult.VehicleMake = DynoScanCommon.Vehicle.VehicleMake;
        connectResult.VehicleTargetEcu = DynoScanCommon.Vehicle.VehicleTargetEcu;
        connectResultCollection.Add(connectResult);
      }

      private void Connect_Load(object sender, System.EventArgs e)
      {
        DynoScanCommon.MessageHandler.CommunicationEnable = false;
        obd.ParsedDataMode9 += new DynoScanCommon.OBD.ParsedDataMode9EventHandler(OnParsedDataMode9);
        DynoScanCommon.MessageHandler.RcvdMsg += new DynoScanCommon.MessageHandler.RcvdMsgEventHandler(MessageHandler_RcvdMsg);
        concatinator.ParsedData += new MessageConcatinator.ParsedDataEventHandler(concatinator_ParsedData);

        // Results from an earlier run let the user reuse them through "Connect to System" without
        // detecting again.
        if (connectResultCollection.Count > 0)
          systemConnect.Enabled = true;

        // Indeterminate progress bar used when we detect an obd system.
        detectingVehicleProgress = new DetectingVehicleProgress(this);
        detectingVehicleProgress.Cancel += new DetectingVehicleProgress.CancelEventHandler(detectingVehicleProgress_Cancel);
           

        // Add vehicle connect types. For ComboBox you have to add the text to the Items collection to
        // get it to the list portion of the dropdown like we do here. When you use the TextOptions
        // collection you can use the design time editor (plus it's supposed to be faster for large
        // dropdown lists).
        connectType.Items.Add(GenericMenu);
        connectType.Items.Add(GmMenu);
        connectType.Items.Add(NissanMenu);
        connectType.Items.Add(ToyotaMenu);
        connectType.Items.Add(FordMenu);
        connectType.Items.Add(MazdaMenu);          
        // Index 0 is the generic connection, so it is the default.
        connectType.SelectedIndex = 0;

        LocalizationInitialization();

        if (MainApp.Options.ComLog == true)
          MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_COM_LOG_OPTION_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_COM_LOG_OPTION_ENABLED"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }

      private void OnParsedDataMode9(DynoScanCommon.Mode9Data data)
      {
        // If RequestVehicleInformation is executed for VIN with infotype 0x01, then we know
        // to vehicle supports mode $09 and has a VIN number. If it doesn't send a response to
        // infotype 0x02...we'll still send infotype 0x02 to initiate the failure watchdog.
        // If the VIN has an invalid electronic signature, then the vehicle system will not send
        // any response...only the failure watchdog will get triggered.
        if (data.infoType == 0x7f)
        {
          EndVinDetect();
          BeginEnhancedAutoDetect();
        }
      
        concatinator.Parse(data);
      }

      /// <summary>
      /// The handlers are attached to static events, so they are removed here so that a closed
      /// dialog no longer receives messages.
      /// </summary>
      private void ConnectStep1_Closing(object sender, System.ComponentModel.CancelEventArgs e)
      {
        obd.ParsedDataMode9 -= new DynoScanCommon.OBD.ParsedDataMode9EventHandler(OnParsedDataMode9);      
        DynoScanCommon.MessageHandler.RcvdMsg -= new DynoScanCommon.MessageHandler.RcvdMsgEventHandler(MessageHandler_RcvdMsg);
        concatinator.ParsedData -= new MessageConcatinator.ParsedDataEventHandler(concatinator_ParsedData);
        DynoScanCommon.MessageHandler.CommunicationFailed -= new DynoScanCommon.MessageHandler.CommunicationFailedEventHandler(MessageHandler_CommunicationFailed);
        detectingVehicleProgress.Cancel -= new DetectingVehicleProgress.CancelEventHandler(detectingVehicleProgress_Cancel);
        detectingVehicleProgress.Hide();
      }
      
      private void concatinator_ParsedData(DynoScanCommon.Mode9Data data, String parameterName, String parameterValue, String units, String key)
      {
        // Only infotype 0x02 carries the VIN. Other Mode 9 results are ignored here.
        if (data.infoType != 0x02)
          return;
      
        // Store the vehicle identification number since we found one...
        DynoScanCommon.Vehicle.VIN = parameterValue;
        EndVinDetect();
        BeginEnhancedAutoDetect();
      }

      /// <summary>
      /// The button's DialogResult is Cancel in the designer. This handler overrides it to OK so
      /// the stored results are used.
      /// </summary>
      private void systemConnect_Click(object sender, System.EventArgs e)
      {
        DialogResult = DialogResult.OK;
      }
      
      private void MessageHandler_RcvdMsg(DynoScanCommon.AdapterFrameIn recvMsg)
      {
        obd.ParseData(recvMsg);
      }

      private void MessageHandler_CommunicationFailed(DynoScanCommon.ObdMsg pMsg)
      {
        // If there's no response to the Request Vehicle Info for PID $0902...
        if (pMsg.msg[0] == 0x09 && pMsg.msg[1] == 0x02)
        {
          EndVinDetect();
          BeginEnhancedAutoDetect();
        }
      }

      /// <summary>
      /// Cancel is only a flag, so it takes effect at the next Success or the next ECU step, not
      /// during a probe. Detection then ends with Abort.
      /// </summary>
      private bool CancelButtonPressed()
      {
        if (cancelButtonPressed == true)
        {
          EndAutoDetect();
          DialogResult = DialogResult.Abort;
          return (true);
        }

        return (false);
      }

      private void detectingVehicleProgress_Cancel()
      {
        cancelButtonPressed = true;
      }

    }
}
