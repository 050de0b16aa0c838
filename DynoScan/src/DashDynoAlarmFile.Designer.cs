#pragma warning disable 1591

namespace DynoScan
{
    partial class DashDynoAlarmFile
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            Infragistics.Win.ValueListItem valueListItem20 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem21 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem22 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem23 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem24 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem25 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem26 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem27 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem28 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem29 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem30 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem31 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem32 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem33 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem34 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem35 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem36 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem37 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem38 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem39 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem40 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem41 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem42 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem43 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem44 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem45 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem46 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem47 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem48 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.createFile = new Infragistics.Win.Misc.UltraButton();
            this.cancel = new Infragistics.Win.Misc.UltraButton();
            this.fileName = new Infragistics.Win.Misc.UltraButton();
            this.ultraLabel1 = new Infragistics.Win.Misc.UltraLabel();
            this.file = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.alarm2SetAlarmWhen = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.alarm2Threshold = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.alarm2Parameters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel7 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm3Parameters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel8 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm3Threshold = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel9 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm3SetAlarmWhen = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.ultraLabel12 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm3Action = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel6 = new Infragistics.Win.Misc.UltraLabel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.ultraLabel11 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm2Action = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm1Parameters = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel18 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm1Threshold = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel5 = new Infragistics.Win.Misc.UltraLabel();
            this.alarm1SetAlarmWhen = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.alarm1Action = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel10 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraTabPageControl2 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraLabel13 = new Infragistics.Win.Misc.UltraLabel();
            this.greenRpm = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel14 = new Infragistics.Win.Misc.UltraLabel();
            this.yellowRpm = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel15 = new Infragistics.Win.Misc.UltraLabel();
            this.redRpm = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.ultraLabel16 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel17 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel19 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel20 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel21 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel22 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.file)).BeginInit();
            this.ultraTabPageControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2SetAlarmWhen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3SetAlarmWhen)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Action)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Action)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Parameters)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Threshold)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1SetAlarmWhen)).BeginInit();
            this.groupBox4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Action)).BeginInit();
            this.ultraTabPageControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).BeginInit();
            this.ultraTabControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.greenRpm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowRpm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.redRpm)).BeginInit();
            this.SuspendLayout();
            // 
            // createFile
            // 
            this.createFile.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.createFile.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.createFile.Location = new System.Drawing.Point(648, 480);
            this.createFile.Name = "createFile";
            this.createFile.Size = new System.Drawing.Size(88, 23);
            this.createFile.TabIndex = 7;
            this.createFile.Text = "Create File";
            this.createFile.Click += new System.EventHandler(this.createFile_Click);
            // 
            // cancel
            // 
            this.cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancel.Location = new System.Drawing.Point(552, 480);
            this.cancel.Name = "cancel";
            this.cancel.Size = new System.Drawing.Size(88, 23);
            this.cancel.TabIndex = 8;
            this.cancel.Text = "Cancel";
            // 
            // fileName
            // 
            this.fileName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.fileName.Location = new System.Drawing.Point(640, 80);
            this.fileName.Name = "fileName";
            this.fileName.Size = new System.Drawing.Size(88, 23);
            this.fileName.TabIndex = 9;
            this.fileName.Text = "File Name...";
            this.fileName.Click += new System.EventHandler(this.fileName_Click);
            // 
            // ultraLabel1
            // 
            this.ultraLabel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.ultraLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel1.Location = new System.Drawing.Point(16, 80);
            this.ultraLabel1.Name = "ultraLabel1";
            this.ultraLabel1.Size = new System.Drawing.Size(104, 29);
            this.ultraLabel1.TabIndex = 11;
            this.ultraLabel1.Text = "Alarm File Name:";
            // 
            // file
            // 
            this.file.Location = new System.Drawing.Point(120, 80);
            this.file.Name = "file";
            this.file.Size = new System.Drawing.Size(512, 21);
            this.file.TabIndex = 13;
            this.file.Text = "C:\\MY_ALARM.al";
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(716, 326);
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.alarm2SetAlarmWhen);
            this.ultraTabPageControl1.Controls.Add(this.alarm2Threshold);
            this.ultraTabPageControl1.Controls.Add(this.alarm2Parameters);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel7);
            this.ultraTabPageControl1.Controls.Add(this.alarm3Parameters);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel8);
            this.ultraTabPageControl1.Controls.Add(this.alarm3Threshold);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel9);
            this.ultraTabPageControl1.Controls.Add(this.alarm3SetAlarmWhen);
            this.ultraTabPageControl1.Controls.Add(this.groupBox2);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel3);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel4);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel6);
            this.ultraTabPageControl1.Controls.Add(this.groupBox1);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel2);
            this.ultraTabPageControl1.Controls.Add(this.alarm1Parameters);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel18);
            this.ultraTabPageControl1.Controls.Add(this.alarm1Threshold);
            this.ultraTabPageControl1.Controls.Add(this.ultraLabel5);
            this.ultraTabPageControl1.Controls.Add(this.alarm1SetAlarmWhen);
            this.ultraTabPageControl1.Controls.Add(this.groupBox4);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(716, 326);
            // 
            // alarm2SetAlarmWhen
            // 
            this.alarm2SetAlarmWhen.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem1.DataValue = ((decimal)(0));
            valueListItem1.DisplayText = "Greater Than Threshold";
            valueListItem2.DataValue = ((decimal)(1));
            valueListItem2.DisplayText = "Less Than Threshold";
            this.alarm2SetAlarmWhen.Items.Add(valueListItem1);
            this.alarm2SetAlarmWhen.Items.Add(valueListItem2);
            this.alarm2SetAlarmWhen.Location = new System.Drawing.Point(360, 160);
            this.alarm2SetAlarmWhen.Name = "alarm2SetAlarmWhen";
            this.alarm2SetAlarmWhen.Size = new System.Drawing.Size(168, 21);
            this.alarm2SetAlarmWhen.TabIndex = 44;
            this.alarm2SetAlarmWhen.Text = null;
            // 
            // alarm2Threshold
            // 
            this.alarm2Threshold.Location = new System.Drawing.Point(256, 160);
            this.alarm2Threshold.MaxLength = 9;
            this.alarm2Threshold.Name = "alarm2Threshold";
            this.alarm2Threshold.Size = new System.Drawing.Size(88, 21);
            this.alarm2Threshold.TabIndex = 46;
            this.alarm2Threshold.Text = "0";
            // 
            // alarm2Parameters
            // 
            this.alarm2Parameters.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.alarm2Parameters.Location = new System.Drawing.Point(24, 160);
            this.alarm2Parameters.Name = "alarm2Parameters";
            this.alarm2Parameters.Size = new System.Drawing.Size(216, 21);
            this.alarm2Parameters.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.alarm2Parameters.TabIndex = 48;
            this.alarm2Parameters.Text = null;
            // 
            // ultraLabel7
            // 
            this.ultraLabel7.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel7.Location = new System.Drawing.Point(24, 248);
            this.ultraLabel7.Name = "ultraLabel7";
            this.ultraLabel7.Size = new System.Drawing.Size(128, 16);
            this.ultraLabel7.TabIndex = 56;
            this.ultraLabel7.Text = "Parameter:";
            // 
            // alarm3Parameters
            // 
            this.alarm3Parameters.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.alarm3Parameters.Location = new System.Drawing.Point(24, 264);
            this.alarm3Parameters.Name = "alarm3Parameters";
            this.alarm3Parameters.Size = new System.Drawing.Size(216, 21);
            this.alarm3Parameters.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.alarm3Parameters.TabIndex = 55;
            this.alarm3Parameters.Text = null;
            // 
            // ultraLabel8
            // 
            this.ultraLabel8.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel8.Location = new System.Drawing.Point(256, 248);
            this.ultraLabel8.Name = "ultraLabel8";
            this.ultraLabel8.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel8.TabIndex = 54;
            this.ultraLabel8.Text = "Alarm Threshold:";
            // 
            // alarm3Threshold
            // 
            this.alarm3Threshold.Location = new System.Drawing.Point(256, 264);
            this.alarm3Threshold.MaxLength = 9;
            this.alarm3Threshold.Name = "alarm3Threshold";
            this.alarm3Threshold.Size = new System.Drawing.Size(88, 21);
            this.alarm3Threshold.TabIndex = 53;
            this.alarm3Threshold.Text = "0";
            // 
            // ultraLabel9
            // 
            this.ultraLabel9.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel9.Location = new System.Drawing.Point(360, 248);
            this.ultraLabel9.Name = "ultraLabel9";
            this.ultraLabel9.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel9.TabIndex = 52;
            this.ultraLabel9.Text = "Set Alarm When:";
            // 
            // alarm3SetAlarmWhen
            // 
            this.alarm3SetAlarmWhen.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem3.DataValue = ((decimal)(0));
            valueListItem3.DisplayText = "Greater Than Threshold";
            valueListItem4.DataValue = ((decimal)(1));
            valueListItem4.DisplayText = "Less Than Threshold";
            this.alarm3SetAlarmWhen.Items.Add(valueListItem3);
            this.alarm3SetAlarmWhen.Items.Add(valueListItem4);
            this.alarm3SetAlarmWhen.Location = new System.Drawing.Point(360, 264);
            this.alarm3SetAlarmWhen.Name = "alarm3SetAlarmWhen";
            this.alarm3SetAlarmWhen.Size = new System.Drawing.Size(168, 21);
            this.alarm3SetAlarmWhen.TabIndex = 51;
            this.alarm3SetAlarmWhen.Text = null;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.ultraLabel12);
            this.groupBox2.Controls.Add(this.alarm3Action);
            this.groupBox2.Location = new System.Drawing.Point(8, 224);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(696, 80);
            this.groupBox2.TabIndex = 57;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Alarm 3";
            // 
            // ultraLabel12
            // 
            this.ultraLabel12.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel12.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel12.Location = new System.Drawing.Point(536, 24);
            this.ultraLabel12.Name = "ultraLabel12";
            this.ultraLabel12.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel12.TabIndex = 61;
            this.ultraLabel12.Text = "Alarm Action:";
            // 
            // alarm3Action
            // 
            this.alarm3Action.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem5.DataValue = ((decimal)(0));
            valueListItem5.DisplayText = "All Alarm Lights On";
            valueListItem6.DataValue = ((decimal)(1));
            valueListItem6.DisplayText = "All Alarm Lights Off";
            valueListItem7.DataValue = ((decimal)(2));
            valueListItem7.DisplayText = "All Alarm Lights Flash";
            valueListItem8.DataValue = ((decimal)(3));
            valueListItem8.DisplayText = "Green Light On";
            valueListItem9.DataValue = ((decimal)(4));
            valueListItem9.DisplayText = "Green Light Off";
            valueListItem10.DataValue = ((decimal)(5));
            valueListItem10.DisplayText = "Green Light Flash";
            valueListItem11.DataValue = ((decimal)(6));
            valueListItem11.DisplayText = "Yellow Light On";
            valueListItem12.DataValue = ((decimal)(7));
            valueListItem12.DisplayText = "Yellow Light Off";
            valueListItem13.DataValue = ((decimal)(8));
            valueListItem13.DisplayText = "Yellow Light Flash";
            valueListItem14.DataValue = ((decimal)(9));
            valueListItem14.DisplayText = "Red Light On";
            valueListItem15.DataValue = ((decimal)(10));
            valueListItem15.DisplayText = "Red Light Off";
            valueListItem16.DataValue = ((decimal)(11));
            valueListItem16.DisplayText = "Red Light Flash";
            valueListItem17.DataValue = ((decimal)(12));
            valueListItem17.DisplayText = "Output Switch Close";
            valueListItem18.DataValue = ((decimal)(13));
            valueListItem18.DisplayText = "Output Switch Open";
            this.alarm3Action.Items.Add(valueListItem5);
            this.alarm3Action.Items.Add(valueListItem6);
            this.alarm3Action.Items.Add(valueListItem7);
            this.alarm3Action.Items.Add(valueListItem8);
            this.alarm3Action.Items.Add(valueListItem9);
            this.alarm3Action.Items.Add(valueListItem10);
            this.alarm3Action.Items.Add(valueListItem11);
            this.alarm3Action.Items.Add(valueListItem12);
            this.alarm3Action.Items.Add(valueListItem13);
            this.alarm3Action.Items.Add(valueListItem14);
            this.alarm3Action.Items.Add(valueListItem15);
            this.alarm3Action.Items.Add(valueListItem16);
            this.alarm3Action.Items.Add(valueListItem17);
            this.alarm3Action.Items.Add(valueListItem18);
            this.alarm3Action.Location = new System.Drawing.Point(536, 40);
            this.alarm3Action.Name = "alarm3Action";
            this.alarm3Action.TabIndex = 60;
            this.alarm3Action.Text = null;
            // 
            // ultraLabel3
            // 
            this.ultraLabel3.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel3.Location = new System.Drawing.Point(24, 144);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(128, 16);
            this.ultraLabel3.TabIndex = 49;
            this.ultraLabel3.Text = "Parameter:";
            // 
            // ultraLabel4
            // 
            this.ultraLabel4.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel4.Location = new System.Drawing.Point(256, 144);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel4.TabIndex = 47;
            this.ultraLabel4.Text = "Alarm Threshold:";
            // 
            // ultraLabel6
            // 
            this.ultraLabel6.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel6.Location = new System.Drawing.Point(360, 144);
            this.ultraLabel6.Name = "ultraLabel6";
            this.ultraLabel6.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel6.TabIndex = 45;
            this.ultraLabel6.Text = "Set Alarm When:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.ultraLabel11);
            this.groupBox1.Controls.Add(this.alarm2Action);
            this.groupBox1.Location = new System.Drawing.Point(8, 119);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(696, 81);
            this.groupBox1.TabIndex = 50;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Alarm 2";
            // 
            // ultraLabel11
            // 
            this.ultraLabel11.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel11.Location = new System.Drawing.Point(536, 24);
            this.ultraLabel11.Name = "ultraLabel11";
            this.ultraLabel11.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel11.TabIndex = 59;
            this.ultraLabel11.Text = "Alarm Action:";
            // 
            // alarm2Action
            // 
            this.alarm2Action.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem19.DataValue = ((decimal)(0));
            valueListItem19.DisplayText = "All Alarm Lights On";
            valueListItem20.DataValue = ((decimal)(1));
            valueListItem20.DisplayText = "All Alarm Lights Off";
            valueListItem21.DataValue = ((decimal)(2));
            valueListItem21.DisplayText = "All Alarm Lights Flash";
            valueListItem22.DataValue = ((decimal)(3));
            valueListItem22.DisplayText = "Green Light On";
            valueListItem23.DataValue = ((decimal)(4));
            valueListItem23.DisplayText = "Green Light Off";
            valueListItem24.DataValue = ((decimal)(5));
            valueListItem24.DisplayText = "Green Light Flash";
            valueListItem25.DataValue = ((decimal)(6));
            valueListItem25.DisplayText = "Yellow Light On";
            valueListItem26.DataValue = ((decimal)(7));
            valueListItem26.DisplayText = "Yellow Light Off";
            valueListItem27.DataValue = ((decimal)(8));
            valueListItem27.DisplayText = "Yellow Light Flash";
            valueListItem28.DataValue = ((decimal)(9));
            valueListItem28.DisplayText = "Red Light On";
            valueListItem29.DataValue = ((decimal)(10));
            valueListItem29.DisplayText = "Red Light Off";
            valueListItem30.DataValue = ((decimal)(11));
            valueListItem30.DisplayText = "Red Light Flash";
            valueListItem31.DataValue = ((decimal)(12));
            valueListItem31.DisplayText = "Output Switch Close";
            valueListItem32.DataValue = ((decimal)(13));
            valueListItem32.DisplayText = "Output Switch Open";
            this.alarm2Action.Items.Add(valueListItem19);
            this.alarm2Action.Items.Add(valueListItem20);
            this.alarm2Action.Items.Add(valueListItem21);
            this.alarm2Action.Items.Add(valueListItem22);
            this.alarm2Action.Items.Add(valueListItem23);
            this.alarm2Action.Items.Add(valueListItem24);
            this.alarm2Action.Items.Add(valueListItem25);
            this.alarm2Action.Items.Add(valueListItem26);
            this.alarm2Action.Items.Add(valueListItem27);
            this.alarm2Action.Items.Add(valueListItem28);
            this.alarm2Action.Items.Add(valueListItem29);
            this.alarm2Action.Items.Add(valueListItem30);
            this.alarm2Action.Items.Add(valueListItem31);
            this.alarm2Action.Items.Add(valueListItem32);
            this.alarm2Action.Location = new System.Drawing.Point(536, 40);
            this.alarm2Action.Name = "alarm2Action";
            this.alarm2Action.TabIndex = 59;
            this.alarm2Action.Text = null;
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel2.Location = new System.Drawing.Point(24, 40);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(128, 16);
            this.ultraLabel2.TabIndex = 42;
            this.ultraLabel2.Text = "Parameter:";
            // 
            // alarm1Parameters
            // 
            this.alarm1Parameters.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            this.alarm1Parameters.Location = new System.Drawing.Point(24, 56);
            this.alarm1Parameters.Name = "alarm1Parameters";
            this.alarm1Parameters.Size = new System.Drawing.Size(216, 21);
            this.alarm1Parameters.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
            this.alarm1Parameters.TabIndex = 41;
            this.alarm1Parameters.Text = null;
            // 
            // ultraLabel18
            // 
            this.ultraLabel18.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel18.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel18.Location = new System.Drawing.Point(256, 40);
            this.ultraLabel18.Name = "ultraLabel18";
            this.ultraLabel18.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel18.TabIndex = 40;
            this.ultraLabel18.Text = "Alarm Threshold:";
            // 
            // alarm1Threshold
            // 
            this.alarm1Threshold.Location = new System.Drawing.Point(256, 56);
            this.alarm1Threshold.MaxLength = 9;
            this.alarm1Threshold.Name = "alarm1Threshold";
            this.alarm1Threshold.Size = new System.Drawing.Size(88, 21);
            this.alarm1Threshold.TabIndex = 36;
            this.alarm1Threshold.Text = "0";
            // 
            // ultraLabel5
            // 
            this.ultraLabel5.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel5.Location = new System.Drawing.Point(360, 40);
            this.ultraLabel5.Name = "ultraLabel5";
            this.ultraLabel5.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel5.TabIndex = 29;
            this.ultraLabel5.Text = "Set Alarm When:";
            // 
            // alarm1SetAlarmWhen
            // 
            this.alarm1SetAlarmWhen.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem33.DataValue = ((decimal)(0));
            valueListItem33.DisplayText = "Greater Than Threshold";
            valueListItem34.DataValue = ((decimal)(1));
            valueListItem34.DisplayText = "Less Than Threshold";
            this.alarm1SetAlarmWhen.Items.Add(valueListItem33);
            this.alarm1SetAlarmWhen.Items.Add(valueListItem34);
            this.alarm1SetAlarmWhen.Location = new System.Drawing.Point(360, 56);
            this.alarm1SetAlarmWhen.Name = "alarm1SetAlarmWhen";
            this.alarm1SetAlarmWhen.Size = new System.Drawing.Size(168, 21);
            this.alarm1SetAlarmWhen.TabIndex = 27;
            this.alarm1SetAlarmWhen.Text = null;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.alarm1Action);
            this.groupBox4.Controls.Add(this.ultraLabel10);
            this.groupBox4.Location = new System.Drawing.Point(8, 16);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(696, 80);
            this.groupBox4.TabIndex = 43;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Alarm 1";
            // 
            // alarm1Action
            // 
            this.alarm1Action.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
            valueListItem35.DataValue = ((decimal)(0));
            valueListItem35.DisplayText = "All Alarm Lights On";
            valueListItem36.DataValue = ((decimal)(1));
            valueListItem36.DisplayText = "All Alarm Lights Off";
            valueListItem37.DataValue = ((decimal)(2));
            valueListItem37.DisplayText = "All Alarm Lights Flash";
            valueListItem38.DataValue = ((decimal)(3));
            valueListItem38.DisplayText = "Green Light On";
            valueListItem39.DataValue = ((decimal)(4));
            valueListItem39.DisplayText = "Green Light Off";
            valueListItem40.DataValue = ((decimal)(5));
            valueListItem40.DisplayText = "Green Light Flash";
            valueListItem41.DataValue = ((decimal)(6));
            valueListItem41.DisplayText = "Yellow Light On";
            valueListItem42.DataValue = ((decimal)(7));
            valueListItem42.DisplayText = "Yellow Light Off";
            valueListItem43.DataValue = ((decimal)(8));
            valueListItem43.DisplayText = "Yellow Light Flash";
            valueListItem44.DataValue = ((decimal)(9));
            valueListItem44.DisplayText = "Red Light On";
            valueListItem45.DataValue = ((decimal)(10));
            valueListItem45.DisplayText = "Red Light Off";
            valueListItem46.DataValue = ((decimal)(11));
            valueListItem46.DisplayText = "Red Light Flash";
            valueListItem47.DataValue = ((decimal)(12));
            valueListItem47.DisplayText = "Output Switch Close";
            valueListItem48.DataValue = ((decimal)(13));
            valueListItem48.DisplayText = "Output Switch Open";
            this.alarm1Action.Items.Add(valueListItem35);
            this.alarm1Action.Items.Add(valueListItem36);
            this.alarm1Action.Items.Add(valueListItem37);
            this.alarm1Action.Items.Add(valueListItem38);
            this.alarm1Action.Items.Add(valueListItem39);
            this.alarm1Action.Items.Add(valueListItem40);
            this.alarm1Action.Items.Add(valueListItem41);
            this.alarm1Action.Items.Add(valueListItem42);
            this.alarm1Action.Items.Add(valueListItem43);
            this.alarm1Action.Items.Add(valueListItem44);
            this.alarm1Action.Items.Add(valueListItem45);
            this.alarm1Action.Items.Add(valueListItem46);
            this.alarm1Action.Items.Add(valueListItem47);
            this.alarm1Action.Items.Add(valueListItem48);
            this.alarm1Action.Location = new System.Drawing.Point(536, 40);
            this.alarm1Action.Name = "alarm1Action";
            this.alarm1Action.TabIndex = 58;
            this.alarm1Action.Text = null;
            // 
            // ultraLabel10
            // 
            this.ultraLabel10.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel10.Location = new System.Drawing.Point(536, 24);
            this.ultraLabel10.Name = "ultraLabel10";
            this.ultraLabel10.Size = new System.Drawing.Size(96, 16);
            this.ultraLabel10.TabIndex = 58;
            this.ultraLabel10.Text = "Alarm Action:";
            // 
            // ultraTabPageControl2
            // 
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel20);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel19);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel17);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel16);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel15);
            this.ultraTabPageControl2.Controls.Add(this.redRpm);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel14);
            this.ultraTabPageControl2.Controls.Add(this.yellowRpm);
            this.ultraTabPageControl2.Controls.Add(this.ultraLabel13);
            this.ultraTabPageControl2.Controls.Add(this.greenRpm);
            this.ultraTabPageControl2.Location = new System.Drawing.Point(2, 24);
            this.ultraTabPageControl2.Name = "ultraTabPageControl2";
            this.ultraTabPageControl2.Size = new System.Drawing.Size(716, 326);
            // 
            // ultraTabControl1
            // 
            this.ultraTabControl1.BackColor = System.Drawing.SystemColors.Control;
            this.ultraTabControl1.Controls.Add(this.ultraTabSharedControlsPage1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl1);
            this.ultraTabControl1.Controls.Add(this.ultraTabPageControl2);
            this.ultraTabControl1.Location = new System.Drawing.Point(16, 112);
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.ultraTabControl1.ShowToolTips = false;
            this.ultraTabControl1.Size = new System.Drawing.Size(720, 352);
            this.ultraTabControl1.SupportThemes = false;
            this.ultraTabControl1.TabIndex = 12;
            ultraTab1.Key = "Alarm LEDs";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Alarm LEDs";
            ultraTab2.Key = "Shift Alarm";
            ultraTab2.TabPage = this.ultraTabPageControl2;
            ultraTab2.Text = "Shift Alarm";
            this.ultraTabControl1.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2});
            // 
            // ultraLabel13
            // 
            this.ultraLabel13.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel13.Location = new System.Drawing.Point(16, 56);
            this.ultraLabel13.Name = "ultraLabel13";
            this.ultraLabel13.Size = new System.Drawing.Size(216, 16);
            this.ultraLabel13.TabIndex = 42;
            this.ultraLabel13.Text = "Green RPM Threshold:";
            // 
            // greenRpm
            // 
            this.greenRpm.Location = new System.Drawing.Point(16, 72);
            this.greenRpm.MaxLength = 5;
            this.greenRpm.Name = "greenRpm";
            this.greenRpm.Size = new System.Drawing.Size(72, 21);
            this.greenRpm.TabIndex = 41;
            this.greenRpm.Text = "3000";
            // 
            // ultraLabel14
            // 
            this.ultraLabel14.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel14.Location = new System.Drawing.Point(256, 56);
            this.ultraLabel14.Name = "ultraLabel14";
            this.ultraLabel14.Size = new System.Drawing.Size(216, 16);
            this.ultraLabel14.TabIndex = 44;
            this.ultraLabel14.Text = "Yellow RPM Threshold:";
            // 
            // yellowRpm
            // 
            this.yellowRpm.Location = new System.Drawing.Point(256, 72);
            this.yellowRpm.MaxLength = 5;
            this.yellowRpm.Name = "yellowRpm";
            this.yellowRpm.Size = new System.Drawing.Size(72, 21);
            this.yellowRpm.TabIndex = 43;
            this.yellowRpm.Text = "4000";
            // 
            // ultraLabel15
            // 
            this.ultraLabel15.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel15.Location = new System.Drawing.Point(496, 56);
            this.ultraLabel15.Name = "ultraLabel15";
            this.ultraLabel15.Size = new System.Drawing.Size(208, 16);
            this.ultraLabel15.TabIndex = 46;
            this.ultraLabel15.Text = "Red RPM Threshold:";
            // 
            // redRpm
            // 
            this.redRpm.Location = new System.Drawing.Point(496, 72);
            this.redRpm.MaxLength = 5;
            this.redRpm.Name = "redRpm";
            this.redRpm.Size = new System.Drawing.Size(72, 21);
            this.redRpm.TabIndex = 45;
            this.redRpm.Text = "5000";
            // 
            // ultraLabel16
            // 
            this.ultraLabel16.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel16.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel16.Location = new System.Drawing.Point(96, 72);
            this.ultraLabel16.Name = "ultraLabel16";
            this.ultraLabel16.Size = new System.Drawing.Size(46, 16);
            this.ultraLabel16.TabIndex = 47;
            this.ultraLabel16.Text = "RPM";
            // 
            // ultraLabel17
            // 
            this.ultraLabel17.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel17.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel17.Location = new System.Drawing.Point(576, 72);
            this.ultraLabel17.Name = "ultraLabel17";
            this.ultraLabel17.Size = new System.Drawing.Size(46, 16);
            this.ultraLabel17.TabIndex = 48;
            this.ultraLabel17.Text = "RPM";
            // 
            // ultraLabel19
            // 
            this.ultraLabel19.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel19.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel19.Location = new System.Drawing.Point(336, 72);
            this.ultraLabel19.Name = "ultraLabel19";
            this.ultraLabel19.Size = new System.Drawing.Size(46, 16);
            this.ultraLabel19.TabIndex = 49;
            this.ultraLabel19.Text = "RPM";
            // 
            // ultraLabel20
            // 
            this.ultraLabel20.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel20.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel20.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel20.Name = "ultraLabel20";
            this.ultraLabel20.Size = new System.Drawing.Size(552, 16);
            this.ultraLabel20.TabIndex = 50;
            this.ultraLabel20.Text = "Enter three RPM levels to create an alarm file to illuminate LEDs with engine RPM." +
    "";
            // 
            // ultraLabel21
            // 
            this.ultraLabel21.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel21.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel21.Location = new System.Drawing.Point(16, 16);
            this.ultraLabel21.Name = "ultraLabel21";
            this.ultraLabel21.Size = new System.Drawing.Size(696, 16);
            this.ultraLabel21.TabIndex = 58;
            this.ultraLabel21.Text = "Create an alarm file and then copy it to the ALARM directory on the DashDyno SD c" +
    "ard.";
            // 
            // ultraLabel22
            // 
            this.ultraLabel22.BackColor = System.Drawing.Color.Transparent;
            this.ultraLabel22.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel22.Location = new System.Drawing.Point(16, 40);
            this.ultraLabel22.Name = "ultraLabel22";
            this.ultraLabel22.Size = new System.Drawing.Size(696, 32);
            this.ultraLabel22.TabIndex = 59;
            this.ultraLabel22.Text = "The Units of Measure option on the Tools > Options dialog controls whether the al" +
    "arm is created using metric or English. Ensure DashDyno is set to the same Units" +
    " of Measure.";
            // 
            // DashDynoAlarmFile
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(746, 512);
            this.Controls.Add(this.ultraLabel22);
            this.Controls.Add(this.file);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.fileName);
            this.Controls.Add(this.cancel);
            this.Controls.Add(this.createFile);
            this.Controls.Add(this.ultraLabel1);
            this.Controls.Add(this.ultraLabel21);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DashDynoAlarmFile";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "New DashDyno Alarm File";
            this.Load += new System.EventHandler(this.DashDynoAlarmFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.file)).EndInit();
            this.ultraTabPageControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarm2SetAlarmWhen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm3SetAlarmWhen)).EndInit();
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarm3Action)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarm2Action)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Parameters)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Threshold)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.alarm1SetAlarmWhen)).EndInit();
            this.groupBox4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.alarm1Action)).EndInit();
            this.ultraTabPageControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabControl1)).EndInit();
            this.ultraTabControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.greenRpm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.yellowRpm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.redRpm)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Infragistics.Win.Misc.UltraLabel ultraLabel1;
        private Infragistics.Win.Misc.UltraButton fileName;
        private Infragistics.Win.Misc.UltraButton createFile;
        private Infragistics.Win.Misc.UltraButton cancel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor file;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm2SetAlarmWhen;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor alarm2Threshold;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm2Parameters;
        private Infragistics.Win.Misc.UltraLabel ultraLabel7;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm3Parameters;
        private Infragistics.Win.Misc.UltraLabel ultraLabel8;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor alarm3Threshold;
        private Infragistics.Win.Misc.UltraLabel ultraLabel9;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm3SetAlarmWhen;
        private System.Windows.Forms.GroupBox groupBox2;
        private Infragistics.Win.Misc.UltraLabel ultraLabel12;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm3Action;
        private Infragistics.Win.Misc.UltraLabel ultraLabel3;
        private Infragistics.Win.Misc.UltraLabel ultraLabel4;
        private Infragistics.Win.Misc.UltraLabel ultraLabel6;
        private System.Windows.Forms.GroupBox groupBox1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel11;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm2Action;
        private Infragistics.Win.Misc.UltraLabel ultraLabel2;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm1Parameters;
        private Infragistics.Win.Misc.UltraLabel ultraLabel18;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor alarm1Threshold;
        private Infragistics.Win.Misc.UltraLabel ultraLabel5;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm1SetAlarmWhen;
        private System.Windows.Forms.GroupBox groupBox4;
        public Infragistics.Win.UltraWinEditors.UltraComboEditor alarm1Action;
        private Infragistics.Win.Misc.UltraLabel ultraLabel10;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl2;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;
        private Infragistics.Win.Misc.UltraLabel ultraLabel13;
        private Infragistics.Win.Misc.UltraLabel ultraLabel14;
        private Infragistics.Win.Misc.UltraLabel ultraLabel15;
        private Infragistics.Win.Misc.UltraLabel ultraLabel16;
        private Infragistics.Win.Misc.UltraLabel ultraLabel17;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor greenRpm;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor yellowRpm;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor redRpm;
        private Infragistics.Win.Misc.UltraLabel ultraLabel19;
        private Infragistics.Win.Misc.UltraLabel ultraLabel20;
        private Infragistics.Win.Misc.UltraLabel ultraLabel21;
        private Infragistics.Win.Misc.UltraLabel ultraLabel22;
    }
}

#pragma warning restore 1591
