using System;
using System.Drawing;
using System.Windows.Forms;
#if DEBUG
#endif

namespace DynoScan
{
	/// <summary>
	/// Summary description for ConnectStep2.
	/// </summary>
	public class ConnectStep2 : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraButton connectToVehicle;
		private Infragistics.Win.Misc.UltraLabel connectLabel;
		private Infragistics.Win.Misc.UltraButton cancel;
		private System.Windows.Forms.PictureBox pictureBox1;
		private Infragistics.Win.Misc.UltraLabel connectInstructions;
		private Infragistics.Win.UltraWinEditors.UltraComboEditor targetEcu;

		private DynoScanCommon.AutoDetect managedAutoDetect = DynoScanCommon.AutoDetect.Instance();

		private ConnectResultCollection connectResultCollection = new ConnectResultCollection();

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConnectStep2(ConnectResultCollection cr)
		{
			connectResultCollection = cr;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Localization initialization
		/// </summary>
		public void LocalizationInitialization()
		{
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ConnectStep2));
			this.cancel = new Infragistics.Win.Misc.UltraButton();
			this.connectToVehicle = new Infragistics.Win.Misc.UltraButton();
			this.connectLabel = new Infragistics.Win.Misc.UltraLabel();
			this.connectInstructions = new Infragistics.Win.Misc.UltraLabel();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.targetEcu = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
			((System.ComponentModel.ISupportInitialize)(this.targetEcu)).BeginInit();
			this.SuspendLayout();
			// 
			// cancel
			// 
			this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.cancel.Location = new System.Drawing.Point(440, 136);
			this.cancel.Name = "cancel";
			this.cancel.Size = new System.Drawing.Size(80, 23);
			this.cancel.TabIndex = 0;
			this.cancel.Text = "Cancel";
						this.cancel.Click += new System.EventHandler(this.cancel_Click);
			// 
			// connectToVehicle
			// 
			this.connectToVehicle.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectToVehicle.Location = new System.Drawing.Point(256, 136);
			this.connectToVehicle.Name = "connectToVehicle";
			this.connectToVehicle.Size = new System.Drawing.Size(176, 23);
			this.connectToVehicle.TabIndex = 1;
			this.connectToVehicle.Text = "Connect to System";
						this.connectToVehicle.Click += new System.EventHandler(this.connectToVehicle_Click);
			// 
			// connectLabel
			// 
			this.connectLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.connectLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectLabel.Location = new System.Drawing.Point(16, 64);
			this.connectLabel.Name = "connectLabel";
			this.connectLabel.Size = new System.Drawing.Size(400, 16);
			this.connectLabel.TabIndex = 3;
			this.connectLabel.Text = "Connecting to system. Please wait...";
			this.connectLabel.Visible = false;
			// 
			// connectInstructions
			// 
			this.connectInstructions.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.connectInstructions.Location = new System.Drawing.Point(64, 8);
			this.connectInstructions.Name = "connectInstructions";
			this.connectInstructions.Size = new System.Drawing.Size(464, 48);
			this.connectInstructions.TabIndex = 4;
			this.connectInstructions.Text = "Select the vehicle sub-system below to connect to and press the \"Connect to Syste"+
				"m\" button below.";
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
			// targetEcu
			// 
			this.targetEcu.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
			this.targetEcu.Location = new System.Drawing.Point(16, 96);
			this.targetEcu.Name = "targetEcu";
			this.targetEcu.Size = new System.Drawing.Size(504, 21);
			this.targetEcu.TabIndex = 6;
			this.targetEcu.Text = null;
			// 
			// ConnectStep2
			// 
			this.AcceptButton = this.connectToVehicle;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancel;
			this.ClientSize = new System.Drawing.Size(538, 176);
			this.ControlBox = false;
			this.Controls.Add(this.targetEcu);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.connectInstructions);
			this.Controls.Add(this.connectLabel);
			this.Controls.Add(this.connectToVehicle);
			this.Controls.Add(this.cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ConnectStep2";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "System Connect- Step 2";
						this.Load += new System.EventHandler(this.Connect_Load);
			((System.ComponentModel.ISupportInitialize)(this.targetEcu)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Starts the auto detection procedure.  
		/// </summary>
		private void connectToVehicle_Click(object sender, System.EventArgs e)
		{
			BeginAutoDetect();
		} //end connectToVehicle_Click()

		/// <summary>
		/// Completes the auto detection procedure.
		/// </summary>
		private void AutodetectVehicleCompleteCallback(System.IAsyncResult iar)
		{
			// Called on a pool thread; the form is changed on its own thread.
			if (InvokeRequired && IsHandleCreated) try { BeginInvoke(new AsyncCallback(AutodetectVehicleCompleteCallback), iar); return; } catch (InvalidOperationException) { }
            System.Runtime.Remoting.Messaging.AsyncResult objDelegate = (System.Runtime.Remoting.Messaging.AsyncResult)iar;
			AutodetectVehicleEventHandler autodetectDelegate = (AutodetectVehicleEventHandler)objDelegate.AsyncDelegate;
			DynoScanCommon.DetectErr errorCode = autodetectDelegate.EndInvoke(iar);
			if (errorCode == DynoScanCommon.DetectErr.No_Communication)
			{
				DynoScanCommon.MessageHandler.CommunicationEnable = false;
				EndAutoDetect();
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL_MESSAGE"),
				                DynoScanStrings.Strings.GetString("IDS_NO_COMMUNICATION_SCAN_TOOL"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				base.DialogResult = DialogResult.Abort;
			} //end if
			else if (errorCode == DynoScanCommon.DetectErr.ConnectOK)
			{
				DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
				EndAutoDetect();
				DynoScanCommon.MessageHandler.CommunicationEnable = true;
				LiveDataControlBase.FireClearAllParameters();
				base.DialogResult = DialogResult.OK;
			}//end if
		}// end AutodetectVehicleCompleteCallback();


		/// <summary>
		/// Callback method for a successfull vehicle connection using auto detection.  
		/// </summary>
		private void Success()
		{
			DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
			EndAutoDetect();
			DynoScanCommon.MessageHandler.CommunicationEnable = true;
			// Remove parameter that were there on successfull connect
			LiveDataControlBase.FireClearAllParameters();
			base.DialogResult = DialogResult.OK;
		} // end Success()

		/// <summary>
		/// Callback method for a lost communication during auto detection.  
		/// </summary>
		private void LostCommunication()
		{
			EndAutoDetect();
			DynoScanCommon.MessageHandler.CommunicationEnable = false;
			MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_LOST_COMMUNICATION"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			base.DialogResult = DialogResult.Abort;
		} // end LostCommunication()

		/// <summary>
		/// Initilizes the vehicle auto detection procedure.
		/// </summary>
		private void BeginAutoDetect()
		{	
			//Clear error/message list.  If we don't do this, then the StatuBar goes nuts.
			DynoScanCommon.MessageHandler msgHandler = DynoScanCommon.MessageHandler.Instance();
			msgHandler.DeleteAllMessages();
			
			// Register for success and lost communication events
			DynoScanCommon.AutoDetect.Success +=	new DynoScanCommon.AutoDetect.SuccessEventHandler(this.Success);
			DynoScanCommon.AutoDetect.LostCommunication +=	new DynoScanCommon.AutoDetect.LostCommunicationEventHandler(this.LostCommunication);

			//Update the screen to give the impression of something is happening.
			this.Text = DynoScanStrings.Strings.GetString("IDS_CONNECTING");
			connectLabel.Visible = true;
			connectToVehicle.Enabled = false;
			cancel.Enabled = false;

			//Unlock the adapter for a fresh Task_InitPc.
			DynoScanCommon.SIO sio = DynoScanCommon.SIO.Instance();
			sio.UnlockAdapter();

			string hardwareVersion = "";
			string firmwareVersion = "";
			sio.HardwareVersion(ref hardwareVersion, ref firmwareVersion);

			ConnectResult connectResult = (ConnectResult)targetEcu.SelectedItem.DataValue;
			DynoScanCommon.Vehicle.VehicleMake = connectResult.VehicleMake;
			DynoScanCommon.Vehicle.VehicleCommType = connectResult.VehicleCommType;
			DynoScanCommon.Vehicle.VehicleTargetEcu = connectResult.VehicleTargetEcu;
			if(DynoScanCommon.SIO.Instance().IsInterfaceCAN(connectResult.VehicleInterface))
                DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.CommInterface_CAN;
			else
                DynoScanCommon.Vehicle.VehicleDetectMode = DynoScanCommon.Vehicle.DetectMode.CommInterface_J1850;

			//prepare for asynchronous call back.
			AutodetectVehicleEventHandler autodetectDelegate = new AutodetectVehicleEventHandler(this.managedAutoDetect.AutoDetectVehicleBegin);
			if(	DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.GM ||
				DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Nissan ||
				DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Mazda ||
				DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Ford ||
				DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Honda)
			{
				autodetectDelegate.BeginInvoke(false, new AsyncCallback(this.AutodetectVehicleCompleteCallback), null);
			} //end if
			else
			{
				autodetectDelegate.BeginInvoke(true, new AsyncCallback(this.AutodetectVehicleCompleteCallback), null);
			} //end else
		} // end BeginAutoDetect()

		/// <summary>
		/// Cleans things up after the vehicle auto detection has finished.
		/// </summary>
		private void EndAutoDetect()
		{
            DynoScanCommon.AutoDetect.Success -= new DynoScanCommon.AutoDetect.SuccessEventHandler(this.Success);
            DynoScanCommon.AutoDetect.LostCommunication -= new DynoScanCommon.AutoDetect.LostCommunicationEventHandler(this.LostCommunication);
    		managedAutoDetect.AutoDetectVehicleEnd();
			
			//Clear out any commuication related statusbar messages.
			DynoScanCommon.MessageHandler msgHandler = DynoScanCommon.MessageHandler.Instance();
            msgHandler.DeleteAllMessages();
            DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
		} // end EndAutoDetect()

		/// <summary>
		/// Event handler for Form load.
		/// </summary>
		private void Connect_Load(object sender, System.EventArgs e)
		{
			LocalizationInitialization();

			foreach(ConnectResult con in connectResultCollection)
			{
				for(int index = 0; index < EcuBase.CurrentEcuType.EcuArray.Length; index++)
				{
					if((con.VehicleTargetEcu == EcuBase.CurrentEcuType.EcuArray[index].VehicleTargetEcu) &&
						DynoScanCommon.SIO.Instance().IsInterfaceCAN(con.VehicleInterface) == EcuBase.CurrentEcuType.EcuArray[index].CanBus)
					{
						targetEcu.Items.Add(con, EcuBase.CurrentEcuType.EcuArray[index].Name);
						break;
					} //end if
				} //end for
			} //end foreach

			// Default to the first item
			targetEcu.SelectedIndex = 0;

			if((ProductRegistrationKeys.KeyValid("GM") && DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.GM) ||
				(ProductRegistrationKeys.KeyValid("Nissan") && DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Nissan) ||
				(ProductRegistrationKeys.KeyValid("Toyota") && DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Toyota) ||
				(ProductRegistrationKeys.KeyValid("Ford") && DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Ford) ||
				(ProductRegistrationKeys.KeyValid("Mazda") && DynoScanCommon.Vehicle.VehicleMake == DynoScanCommon.Vehicle.Make.Mazda))
			{
				connectToVehicle.Enabled = true;
			} //end if
			else
			{
				connectToVehicle.Enabled = false;
				MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_NO_ENHANCED_PRODUCT_KEY_MESSAGE"),
				                DynoScanStrings.Strings.GetString("IDS_NO_ENHANCED_PRODUCT_KEY"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			} //end else
		} //end Connect_Load()

		/// <summary>
		/// Event handler for Cancel button click action.
		/// </summary>
		private void cancel_Click(object sender, System.EventArgs e)
		{
			if(connectToVehicle.Enabled == false)
			{
				DynoScanCommon.Vehicle.VehicleMake = DynoScanCommon.Vehicle.Make.Unknown;
				DynoScanCommon.Vehicle.VehicleCommType = DynoScanCommon.Vehicle.CommType.NoComm;
			} //end if
		} //end cancel_Click()

		private delegate DynoScanCommon.DetectErr AutodetectVehicleEventHandler(bool detectSupportedPids);
	}
}
