namespace DynoScan {
    using System;
    using Infragistics.Win.Misc;
    using System.Drawing;
    using System.ComponentModel;
    using Infragistics.Win;
    using System.Windows.Forms;
    using DynoScanCommon;
    
        /// <summary>
        /// Summary description for PidTest.
        /// </summary>
        public class PidTest : System.Windows.Forms.Form {
            private UltraLabel ultraLabel5;
            private UltraLabel ultraLabel1;
            private UltraLabel ultraLabel7;
            private UltraButton sendButton;
            private UltraButton okButton;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor recvMsg;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte3;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte2;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte1;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte4;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte5;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte6;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte7;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor byte8;
            private UltraLabel ultraLabel3;
            private UltraLabel ultraLabel4;
            private UltraLabel ultraLabel6;
            private UltraLabel ultraLabel8;
            private UltraLabel ultraLabel9;
            private UltraLabel ultraLabel10;
            private UltraLabel ultraLabel11;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor name;
            private UltraLabel ultraLabel12;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor recvDecodedMsg;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor units;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor min;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor max;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor offset;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor precision;
            private UltraLabel bitOffsetLabel;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor bitOffset;

            /// <summary>
            /// Cached parse results. They are current only after validateFields has returned true.
            /// </summary>
            private int precisionInt = 0; 
            private float minFloat = 0; 
            private float maxFloat = 0;
            private int bitOffsetInt = 0;
            private int bitLengthInt = 0;
            private float scaleFloat = 0;
            private float offsetFloat = 0;
            private UltraLabel ultraLabel13;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor bitLength;
            private Infragistics.Win.UltraWinEditors.UltraTextEditor scale;
            private UltraButton savePid;
            private UltraButton openPid;
        
            /// <summary>
            /// Required designer variable.
            /// </summary>
            private System.ComponentModel.Container components = null;

            public PidTest() {
                //
                // Required for Windows Form Designer support
                //
                InitializeComponent();
            }

            /// <summary>
            /// Clean up any resources being used.
            /// </summary>
            protected override void Dispose(bool disposing) {
                if (disposing) {
                    if (components != null) {
                        components.Dispose();
                } // if
            } // if
            base.Dispose(disposing);
        }
    
    
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PidTest));
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.recvMsg = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.sendButton = new Infragistics.Win.Misc.UltraButton();
            this.okButton = new Infragistics.Win.Misc.UltraButton();
            this.byte3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte4 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte5 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte6 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte7 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.byte8 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.name = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.units = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.min = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.max = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.scale = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.offset = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.precision = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.recvDecodedMsg = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.bitOffsetLabel = new Infragistics.Win.Misc.UltraLabel();
            this.bitOffset = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.bitLength = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.savePid = new Infragistics.Win.Misc.UltraButton();
            this.openPid = new Infragistics.Win.Misc.UltraButton();
            ((System.ComponentModel.ISupportInitialize)(this.recvMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.name)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.units)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.min)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.max)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.precision)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recvDecodedMsg)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitOffset)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitLength)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel5.Location = new System.Drawing.Point(16, 64);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(166, 16);
            this.ultraLabel5.TabIndex = 37;
            this.ultraLabel5.Text = "Vehicle Send Message:";
            // 
            // recvMsg
            // 
            this.recvMsg.AlwaysInEditMode = true;
            this.recvMsg.Location = new System.Drawing.Point(16, 144);
            this.recvMsg.Multiline = true;
            this.recvMsg.Name = "recvMsg";
            this.recvMsg.ReadOnly = true;
            this.recvMsg.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.recvMsg.Size = new System.Drawing.Size(472, 48);
            this.recvMsg.TabIndex = 38;
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel1.Location = new System.Drawing.Point(16, 120);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(280, 16);
            this.ultraLabel1.TabIndex = 40;
            this.ultraLabel1.Text = "Vehicle Recv Raw Message:";
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel7.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(464, 40);
            this.ultraLabel7.TabIndex = 41;
            this.ultraLabel7.Text = "WARNING! PID Builder is an advanced feature to send raw messages to your vehicle." +
                " Please read the user guide before using.";
            // 
            // sendButton
            // 
            this.sendButton.Location = new System.Drawing.Point(408, 88);
            this.sendButton.Name = "sendButton";
            this.sendButton.TabIndex = 43;
            this.sendButton.Text = "Send";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Location = new System.Drawing.Point(416, 440);
            this.okButton.Name = "okButton";
            this.okButton.TabIndex = 44;
            this.okButton.Text = "OK";
            // 
            // byte3
            // 
            this.byte3.Location = new System.Drawing.Point(120, 88);
            this.byte3.MaxLength = 2;
            this.byte3.Name = "byte3";
            this.byte3.Size = new System.Drawing.Size(40, 21);
            this.byte3.TabIndex = 48;
            // 
            // byte2
            // 
            this.byte2.Location = new System.Drawing.Point(72, 88);
            this.byte2.MaxLength = 2;
            this.byte2.Name = "byte2";
            this.byte2.Size = new System.Drawing.Size(40, 21);
            this.byte2.TabIndex = 47;
            // 
            // byte1
            // 
            this.byte1.Location = new System.Drawing.Point(24, 88);
            this.byte1.MaxLength = 2;
            this.byte1.Name = "byte1";
            this.byte1.Size = new System.Drawing.Size(40, 21);
            this.byte1.TabIndex = 46;
            // 
            // byte4
            // 
            this.byte4.Location = new System.Drawing.Point(168, 88);
            this.byte4.MaxLength = 2;
            this.byte4.Name = "byte4";
            this.byte4.Size = new System.Drawing.Size(40, 21);
            this.byte4.TabIndex = 45;
            // 
            // byte5
            // 
            this.byte5.Location = new System.Drawing.Point(216, 88);
            this.byte5.MaxLength = 2;
            this.byte5.Name = "byte5";
            this.byte5.Size = new System.Drawing.Size(40, 21);
            this.byte5.TabIndex = 49;
            // 
            // byte6
            // 
            this.byte6.Location = new System.Drawing.Point(264, 88);
            this.byte6.MaxLength = 2;
            this.byte6.Name = "byte6";
            this.byte6.Size = new System.Drawing.Size(40, 21);
            this.byte6.TabIndex = 50;
            // 
            // byte7
            // 
            this.byte7.Location = new System.Drawing.Point(312, 88);
            this.byte7.MaxLength = 2;
            this.byte7.Name = "byte7";
            this.byte7.Size = new System.Drawing.Size(40, 21);
            this.byte7.TabIndex = 51;
            // 
            // byte8
            // 
            this.byte8.Location = new System.Drawing.Point(360, 88);
            this.byte8.MaxLength = 2;
            this.byte8.Name = "byte8";
            this.byte8.Size = new System.Drawing.Size(40, 21);
            this.byte8.TabIndex = 52;
            // 
            // name
            // 
            this.name.Location = new System.Drawing.Point(24, 224);
            this.name.MaxLength = 12;
            this.name.Name = "name";
            this.name.Size = new System.Drawing.Size(100, 21);
            this.name.TabIndex = 53;
            this.name.Text = "Engine RPM";
            // 
            // units
            // 
            this.units.Location = new System.Drawing.Point(144, 224);
            this.units.MaxLength = 8;
            this.units.Name = "units";
            this.units.Size = new System.Drawing.Size(100, 21);
            this.units.TabIndex = 54;
            this.units.Text = "RPM";
            // 
            // min
            // 
            this.min.AcceptsReturn = true;
            this.min.Location = new System.Drawing.Point(264, 224);
            this.min.MaxLength = 10;
            this.min.Name = "min";
            this.min.Size = new System.Drawing.Size(100, 21);
            this.min.TabIndex = 57;
            this.min.Text = "0";
            // 
            // max
            // 
            this.max.Location = new System.Drawing.Point(376, 224);
            this.max.MaxLength = 10;
            this.max.Name = "max";
            this.max.Size = new System.Drawing.Size(100, 21);
            this.max.TabIndex = 58;
            this.max.Text = "16384";
            // 
            // scale
            // 
            this.scale.Location = new System.Drawing.Point(24, 272);
            this.scale.MaxLength = 10;
            this.scale.Name = "scale";
            this.scale.Size = new System.Drawing.Size(100, 21);
            this.scale.TabIndex = 59;
            this.scale.Text = "0.25";
            // 
            // offset
            // 
            this.offset.Location = new System.Drawing.Point(144, 272);
            this.offset.MaxLength = 10;
            this.offset.Name = "offset";
            this.offset.Size = new System.Drawing.Size(100, 21);
            this.offset.TabIndex = 60;
            this.offset.Text = "0";
            // 
            // precision
            // 
            this.precision.Location = new System.Drawing.Point(264, 272);
            this.precision.MaxLength = 1;
            this.precision.Name = "precision";
            this.precision.Size = new System.Drawing.Size(100, 21);
            this.precision.TabIndex = 61;
            this.precision.Text = "0";
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel3.Location = new System.Drawing.Point(24, 256);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel3.TabIndex = 62;
            this.ultraLabel3.Text = "Scale:";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel4.Location = new System.Drawing.Point(144, 256);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel4.TabIndex = 63;
            this.ultraLabel4.Text = "Offset:";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel6.Location = new System.Drawing.Point(264, 256);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel6.TabIndex = 64;
            this.ultraLabel6.Text = "Precision:";
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel8.Location = new System.Drawing.Point(24, 208);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel8.TabIndex = 65;
            this.ultraLabel8.Text = "Name:";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel9.Location = new System.Drawing.Point(144, 208);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel9.TabIndex = 66;
            this.ultraLabel9.Text = "Units:";
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel10.Location = new System.Drawing.Point(264, 208);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel10.TabIndex = 67;
            this.ultraLabel10.Text = "Min Value:";
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel11.Location = new System.Drawing.Point(376, 208);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(88, 16);
            this.ultraLabel11.TabIndex = 68;
            this.ultraLabel11.Text = "Max Value:";
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel12.Location = new System.Drawing.Point(16, 360);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(288, 16);
            this.ultraLabel12.TabIndex = 70;
            this.ultraLabel12.Text = "Vehicle Recv Decoded Message:";
            // 
            // recvDecodedMsg
            // 
            this.recvDecodedMsg.AlwaysInEditMode = true;
            this.recvDecodedMsg.Location = new System.Drawing.Point(16, 384);
            this.recvDecodedMsg.Multiline = true;
            this.recvDecodedMsg.Name = "recvDecodedMsg";
            this.recvDecodedMsg.ReadOnly = true;
            this.recvDecodedMsg.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
            this.recvDecodedMsg.Size = new System.Drawing.Size(472, 48);
            this.recvDecodedMsg.TabIndex = 69;
            // 
            // bitOffsetLabel
            // 
            this.bitOffsetLabel.BackColor = System.Drawing.Color.Transparent;
            this.bitOffsetLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.bitOffsetLabel.Location = new System.Drawing.Point(24, 304);
            this.bitOffsetLabel.Name = "bitOffsetLabel";
            this.bitOffsetLabel.Size = new System.Drawing.Size(88, 16);
            this.bitOffsetLabel.TabIndex = 72;
            this.bitOffsetLabel.Text = "Value Bit Offset:";
            // 
            // bitOffset
            // 
            this.bitOffset.Location = new System.Drawing.Point(24, 320);
            this.bitOffset.MaxLength = 2;
            this.bitOffset.Name = "bitOffset";
            this.bitOffset.Size = new System.Drawing.Size(100, 21);
            this.bitOffset.TabIndex = 71;
            this.bitOffset.Text = "48";
            // 
            // ultraLabel13
            // 
            this.ultraLabel13.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel13.Location = new System.Drawing.Point(144, 304);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(104, 16);
            this.ultraLabel13.TabIndex = 74;
            this.ultraLabel13.Text = "Value Bit Length:";
            // 
            // bitLength
            // 
            this.bitLength.Location = new System.Drawing.Point(144, 320);
            this.bitLength.MaxLength = 2;
            this.bitLength.Name = "bitLength";
            this.bitLength.Size = new System.Drawing.Size(100, 21);
            this.bitLength.TabIndex = 73;
            this.bitLength.Text = "16";
            // 
            // savePid
            // 
            this.savePid.Location = new System.Drawing.Point(376, 320);
            this.savePid.Name = "savePid";
            this.savePid.Size = new System.Drawing.Size(104, 23);
            this.savePid.TabIndex = 75;
            this.savePid.Text = "Save PID";
            this.savePid.Click += new System.EventHandler(this.createPid_Click);
            // 
            // openPid
            // 
            this.openPid.Location = new System.Drawing.Point(376, 288);
            this.openPid.Name = "openPid";
            this.openPid.Size = new System.Drawing.Size(104, 23);
            this.openPid.TabIndex = 76;
            this.openPid.Text = "Open PID";
            this.openPid.Click += new System.EventHandler(this.openPid_Click);
            // 
            // PidTest
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(506, 472);
            this.Controls.Add(this.openPid);
            this.Controls.Add(this.savePid);
            this.Controls.Add(this.ultraLabel13);
            this.Controls.Add(this.bitLength);
            this.Controls.Add(this.bitOffsetLabel);
            this.Controls.Add(this.bitOffset);
            this.Controls.Add(this.ultraLabel12);
            this.Controls.Add(this.recvDecodedMsg);
            this.Controls.Add(this.ultraLabel11);
            this.Controls.Add(this.ultraLabel10);
            this.Controls.Add(this.ultraLabel9);
            this.Controls.Add(this.ultraLabel8);
            this.Controls.Add(this.ultraLabel6);
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.precision);
            this.Controls.Add(this.offset);
            this.Controls.Add(this.scale);
            this.Controls.Add(this.max);
            this.Controls.Add(this.min);
            this.Controls.Add(this.units);
            this.Controls.Add(this.name);
            this.Controls.Add(this.byte8);
            this.Controls.Add(this.byte7);
            this.Controls.Add(this.byte6);
            this.Controls.Add(this.byte5);
            this.Controls.Add(this.byte3);
            this.Controls.Add(this.byte2);
            this.Controls.Add(this.byte1);
            this.Controls.Add(this.byte4);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.sendButton);
            this.Controls.Add(this.ultraLabel7);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.recvMsg);
            this.Controls.Add(this.ultraLabel5);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PidTest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PID Builder";
            this.Load += new System.EventHandler(this.PidTest_Load);
            this.Closed += new System.EventHandler(this.PidTest_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.recvMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.byte8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.name)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.units)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.min)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.max)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scale)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.precision)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recvDecodedMsg)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitOffset)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bitLength)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void sendButton_Click(object sender, System.EventArgs e) {
            // Cleared before validation, so a rejected send leaves no decoded value from an
            // earlier reply on screen.
            recvDecodedMsg.Text = "";

            // Must run before CreateLiveDataInfo. It fills the cached values that method reads.
            if (!validateFields()) {
                return;
            } // if

            LiveDataInfo dataInfo = CreateLiveDataInfo();

            if (dataInfo == null) {
                return;
            } // if

            // Clearing first leaves only this definition registered, so the decoded reply is
            // parsed with what is on screen now.
            LiveDataInfo.DeleteAllRawPidBuilderLiveDataInfo();
            LiveDataInfo.AddRawPidBuilderLiveDataInfo(dataInfo);

            // Builds a second message from the same boxes. CreateLiveDataInfo already built one
            // and copied it into the definition.
            ObdMsg obdMsg = CreateObdMsg();

            if (obdMsg == null) {
                return;
            } // if

            // Sent only after the definition is registered, so the reply can be decoded with it.
            MessageHandler.Instance().RequestRawMessage(obdMsg);
        } // sendButton_Click()

        private ObdMsg CreateObdMsg() {

            ObdMsg obdMsg = new ObdMsg();
            obdMsg.commType = CommType.DEVICE_RAW;
            obdMsg.length = 0;

            // Bytes are read left to right and reading stops at the first empty box, so boxes
            // after a gap are ignored even when filled. For example, boxes 1 to 5 filled and box 6
            // empty give length 5. With box 1 empty, the message comes back non-null with length
            // 0. Null is returned only when a non-empty box isn't hex.
            try {
                if (byte1.Text.Length > 0) {
                    obdMsg.msg[0] = ConvertToByte(this.byte1.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte2.Text.Length > 0) {
                    obdMsg.msg[1] = ConvertToByte(this.byte2.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte3.Text.Length > 0) {
                    obdMsg.msg[2] = ConvertToByte(this.byte3.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte4.Text.Length > 0) {
                    obdMsg.msg[3] = ConvertToByte(this.byte4.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte5.Text.Length > 0) {
                    obdMsg.msg[4] = ConvertToByte(this.byte5.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte6.Text.Length > 0) {
                    obdMsg.msg[5] = ConvertToByte(this.byte6.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte7.Text.Length > 0) {
                    obdMsg.msg[6] = ConvertToByte(this.byte7.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

                if (byte8.Text.Length > 0) {
                    obdMsg.msg[7] = ConvertToByte(this.byte8.Text);
                    obdMsg.length++;
                } else {
                    return obdMsg;
                } // if

            } catch (Exception) {
                // Any conversion failure in the bytes above lands here. Callers get null and stop
                // without sending or saving.
                MessageBox.Show("One or more of the data bytes is not in hexadecimal format. Only allowed digits are 0 through 9 and A through F.", "Send Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            } // try

            return obdMsg;
        } // CreateObdMsg

        /// <summary>
        /// Reads precision, scale, offset and the bit fields from the values cached by
        /// validateFields, not from the boxes. Called without a successful validateFields first, it
        /// saves stale or default values. Min and max are parsed again from their text.
        /// </summary>
        private LiveDataInfo CreateLiveDataInfo() {
            ObdMsg msg = CreateObdMsg();

            if (msg == null) {
                return null;
            } // if

            LiveDataInfo info = new LiveDataInfo();
            info.name = this.name.Text;
            info.nameShort = this.name.Text;
            info.metric.units = this.units.Text;
            info.metric.offset = this.offsetFloat;
            info.metric.precision = this.precisionInt;
            info.metric.strMax = this.max.Text;
            info.metric.strMin = this.min.Text;

            info.metric.floatMax = System.Convert.ToSingle(this.max.Text);
            info.metric.floatMin = System.Convert.ToSingle(this.min.Text);
            info.metric.scale = this.scaleFloat;
            info.metric.offset = this.offsetFloat;
            info.metric.bitLength = this.bitLengthInt;
            info.metric.bitOffset = this.bitOffsetInt;

            // Copies the whole msg array, not just length bytes. Array.CopyTo throws if obdSendMsg
            // is shorter than msg.msg.
            msg.msg.CopyTo(info.metric.obdSendMsg, 0);
            info.metric.obdSendMsgLen = msg.length;

            return info;
        } // CreateLiveDataInfo()

        /// <summary>
        /// Empty text gives 0, but CreateObdMsg only passes non-empty text. Non-hex text throws
        /// FormatException, and text over FF throws OverflowException.
        /// </summary>
        private byte ConvertToByte(string str) {
            byte val = 0;

            if (str.Length == 0) {
                return val;
            } // if

            val = System.Convert.ToByte(str, 16);

            return val;
        } // ConvertToByte()

        private string ConvertToString(byte[] msg) {
            string str = System.Convert.ToString(msg);

            return str;
        } // ConvertToString()

        private void PidTest_Load(object sender, System.EventArgs e) {
            // Messages still queued are dropped before this form subscribes to replies.
            MessageHandler.Instance().DeleteAllMessages();

            // These are static events, so they hold a reference to this form until PidTest_Closed
            // removes the handlers.
            SIO.RcvdMsgRaw += new SIO.RcvdMsgRawEventHandler(SIO_RcvdMsgRaw);
            LiveDataManager.ParsedLiveData += new LiveDataManager.ParsedLiveDataEventHandler(OnParsedLiveData);
            
            // Fills default request bytes by interface type. Boxes not set here keep their
            // designer value, which is empty. For any type not listed, all eight boxes stay empty.
            InterfaceType type = SIO.Instance().CurrentInterface;
            
            switch (type) {
                case InterfaceType.NONE:
                case InterfaceType.BLOCKDATA:
                case InterfaceType.BLOCKMSGSTANDARD:
                case InterfaceType.BLOCKDATAONLY:
                    byte1.Text = "68";
                    byte2.Text = "6A";
                    byte3.Text = "F1";
                    byte4.Text = "01";
                    byte5.Text = "0C";
                    break;

                case InterfaceType.raw29bitCH:
                    byte1.Text = "C2";
                    byte2.Text = "33";
                    byte3.Text = "F1";
                    byte4.Text = "01";
                    byte5.Text = "0C";
                    break;

                case InterfaceType.SEEDKEY3:
                    byte1.Text = "C2";
                    byte2.Text = "33";
                    byte3.Text = "F1";
                    byte4.Text = "01";
                    byte5.Text = "0C";
                    break;

                case InterfaceType.raw11bit:
                case InterfaceType.raw11bitCH:
                    byte1.Text = "00";
                    byte2.Text = "00";
                    byte3.Text = "07";
                    byte4.Text = "DF";
                    byte5.Text = "02";
                    byte6.Text = "01";
                    byte7.Text = "0C";
                    break;

                case InterfaceType.KWP2000:
                case InterfaceType.ISO9141:
                    byte1.Text = "18";
                    byte2.Text = "DB";
                    byte3.Text = "33";
                    byte4.Text = "F1";
                    byte5.Text = "02";
                    byte6.Text = "01";
                    byte7.Text = "0C";
                    break;

            } // switch
        } // PidTest_Load()

        private void PidTest_Closed(object sender, System.EventArgs e) {
            // Removal works with a new delegate because delegates compare equal by target and
            // method.
            SIO.RcvdMsgRaw -= new SIO.RcvdMsgRawEventHandler(SIO_RcvdMsgRaw);
            LiveDataManager.ParsedLiveData -= new LiveDataManager.ParsedLiveDataEventHandler(OnParsedLiveData);
            
            // Runs only after both handlers are removed.
            MainApp.LoadPidBuilderFiles();
            
            MessageHandler.FireUpdateRequestMessages();
        } // PidTest_Closed

        private void OnParsedLiveData(LiveData data) {
            if (data.dataSource.type == DataSourceType.PIDBUILDER) {
                // Name and units come from the boxes when the reply arrives, not from when the
                // request was sent.
                recvDecodedMsg.Text = name.Text + " " + data.valueStr + " " + units.Text;
            } // if
        } // OnParsedLiveData

        private void SIO_RcvdMsgRaw(MessageRaw raw) {
            
            // A value of 0x80 at index 1 is treated as no reply. Pending messages are cleared on
            // both paths.
            if (raw.msg[1] == (byte)0x80) {
                recvMsg.Text = "ERROR: No vehicle response to sent message.";
                MessageHandler.Instance().DeleteAllMessages();
                return;
            } // if

            // Shows 10 bytes starting at index 2 as hyphen-separated hex, like "AA-BB-CC".
            // BitConverter throws unless msg holds at least 12 bytes.
            recvMsg.Text = BitConverter.ToString(raw.msg, 2, 10);
            // Clearing after each reply keeps only one request pending.
            MessageHandler.Instance().DeleteAllMessages();
        } // SIO_RcvdMsgRaw

        /// <summary>
        /// Validates before asking for a file name, so the dialog never opens for a definition that
        /// can't be saved.
        /// </summary>
        private void createPid_Click(object sender, System.EventArgs e) {
            if (!validateFields()) {
                return;
            } // if

            // This local holds the file path and hides the name text box inside this method.
            string name = NewFile("New PID File Name", ".pid", Constants.PidFileFilter, "PID File");
            
            // Null means the dialog was cancelled or returned an empty name.
            if (name == null) {
                return;
            } // if

            LiveDataInfo dataInfo = CreateLiveDataInfo();

            if (dataInfo == null) {
                return;
            } // if

            PidBuilderRecorder fileName = new PidBuilderRecorder();
            fileName.WriteFile(name, dataInfo);
        } // createPid_Click

        private void openPid_Click(object sender, System.EventArgs e) {
            string name = OpenFile("Open PID File Name", ".pid", Constants.PidFileFilter, "PID File");
            
            if (name == null) {
                return;
            } // if

            PidBuilderRecorder builderRecorder = new PidBuilderRecorder();
            LiveDataInfo dataInfo = builderRecorder.ReadFile(name);

            // A file that yields no definition leaves every field unchanged.
            if (dataInfo == null) {
                return;
            } // if

            populateFields(dataInfo);
        } // openPid_Click

        /// <summary>
        /// Loaded values are not checked here. They go through validateFields only on the next Send
        /// or Save.
        /// </summary>
        private void populateFields(LiveDataInfo info) {
            this.name.Text = info.name;
            this.units.Text = info.metric.units;
            this.min.Text = info.metric.strMin;
            this.max.Text = info.metric.strMax;
            // ToString and Convert.ToSingle both use the current culture, so a scale or offset
            // written here parses back the same way.
            this.scale.Text = info.metric.scale.ToString();
            this.precision.Text = info.metric.precision.ToString();
            this.offset.Text = info.metric.offset.ToString();
            this.bitLength.Text = info.metric.bitLength.ToString();
            this.bitOffset.Text = info.metric.bitOffset.ToString();
    
            // Boxes past obdSendMsgLen are cleared so bytes from an earlier definition aren't
            // sent. Since CreateObdMsg stops at the first empty box, a saved length of N reads
            // back as N. X2 writes two hex digits, which ConvertToByte parses back.
            if (info.metric.obdSendMsgLen >= 1) {
                byte1.Text = info.metric.obdSendMsg[0].ToString("X2");
            } else {
                byte1.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 2) {
                byte2.Text = info.metric.obdSendMsg[1].ToString("X2");
            } else {
                byte2.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 3) {
                byte3.Text = info.metric.obdSendMsg[2].ToString("X2");
            } else {
                byte3.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 4) {
                byte4.Text = info.metric.obdSendMsg[3].ToString("X2");
            } else {
                byte4.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 5) {
                byte5.Text = info.metric.obdSendMsg[4].ToString("X2");
            } else {
                byte5.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 6) {
                byte6.Text = info.metric.obdSendMsg[5].ToString("X2");
            } else {
                byte6.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 7) {
                byte7.Text = info.metric.obdSendMsg[6].ToString("X2");
            } else {
                byte7.Text = "";
            } // if
            if (info.metric.obdSendMsgLen >= 8) {
                byte8.Text = info.metric.obdSendMsg[7].ToString("X2");
            } else {
                byte8.Text = "";
            } // if
        } // populateFields

        /// <summary>
        /// Parses every box into the cached fields and stops at the first bad one, showing one
        /// message. Fields parsed before the failure keep their new values. Callers must get true
        /// here before CreateLiveDataInfo, which reads those cached fields.
        /// </summary>
        private bool validateFields() {
            try {
                precisionInt = System.Convert.ToInt32(this.precision.Text);

                if (precisionInt < 0 || precisionInt > 5) {
                    MessageBox.Show("Precision must be in the range of 0 to 5. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Rejected before scale or offset are parsed, so those cached values keep
                    // their previous contents.
                    return false;
                } // if

            } catch (Exception) {
                MessageBox.Show("Precision is not a whole number between 0 and 5. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                bitOffsetInt = System.Convert.ToInt32(this.bitOffset.Text);

                // Only 40, 48 and 56 pass, since the value must also be a multiple of 8.
                if ((bitOffsetInt < 40 || bitOffsetInt > 56) || (bitOffsetInt % 8 != 0)) {
                    MessageBox.Show("Value Bit Offset must whole number, a multiple of 8 and in range of 40 to 56 (i.e. 40, 48 or 56). Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                } // if

            } catch (Exception) {
                MessageBox.Show("Value Bit Offset must whole number, a multiple of 8 and in range of 0 to 56 (i.e. 0, 8, 16, 24, 32, 40, 48 or 56). Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                bitLengthInt = System.Convert.ToInt32(this.bitLength.Text);

                // Only 0, 8, 16 and 32 pass; 24 is rejected explicitly.
                if ((bitLengthInt < 0 || bitLengthInt > 32 || bitLengthInt == 24) || ((bitLengthInt % 8) != 0)) {
                    MessageBox.Show("Value Bit Length must whole number, a multiple of 8 and in range of 0 to 56 (i.e. 0, 8, 16 or 32). Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                } // if

            } catch (Exception) {
                MessageBox.Show("Value Bit Length must whole number, a multiple of 8 and in range of 0 to 56 (i.e. 0, 8, 16 or 32). Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                minFloat = System.Convert.ToSingle(this.min.Text);

            } catch (Exception) {
                MessageBox.Show("Min Value is not a number. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                maxFloat = System.Convert.ToSingle(this.max.Text);

                // Equal limits are rejected too, so a range of zero width never reaches the
                // definition.
                if (minFloat >= maxFloat) {
                    MessageBox.Show("Max Value must larger than Min Value. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                } // if

            } catch (Exception) {
                MessageBox.Show("Max Value is not a number. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                scaleFloat = System.Convert.ToSingle(this.scale.Text);

            } catch (Exception) {
                MessageBox.Show("Scale is not a number. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            try {
                offsetFloat = System.Convert.ToSingle(this.offset.Text);

            } catch (Exception) {
                MessageBox.Show("Offset is not a number. Please correct this value.", "Date Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            } // try

            return true;
        } // validateFields

        private string NewFile(string dialogTitle, string defaultExt, string fileFilter, string explorerBarKey) {
            System.Windows.Forms.SaveFileDialog saveFileDialog = new SaveFileDialog();
               
            saveFileDialog.DefaultExt = defaultExt;
            saveFileDialog.Filter = fileFilter;
            saveFileDialog.Title = dialogTitle;
            
            DialogResult result = saveFileDialog.ShowDialog(this);
            
            // Null means cancel or an empty file name. Callers treat null as "do nothing".
            if (result == DialogResult.OK && saveFileDialog.FileName != "") {
                return saveFileDialog.FileName;
            } // if
            
            return null;
        } // NewFile

        private string OpenFile(string dialogTitle, string defaultExt, string fileFilter, string explorerBarKey) {
            System.Windows.Forms.OpenFileDialog openFileDialog = new OpenFileDialog();
   
            openFileDialog.DefaultExt = defaultExt;
            openFileDialog.Filter = fileFilter;
            openFileDialog.Title = dialogTitle;
            
            DialogResult result = openFileDialog.ShowDialog(this);
            
            // Null means cancel or an empty file name. Callers treat null as "do nothing".
            if (result == DialogResult.OK && openFileDialog.FileName != "") {
                return openFileDialog.FileName;
            } // if
            
            return null;
        } // OpenFile
   
    } // PidTest
} // DynoScan
