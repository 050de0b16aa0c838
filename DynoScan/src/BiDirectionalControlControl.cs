/*
 * Lists the on-board tests the vehicle reports as supported for mode 8 in a grid, lets the user
 * tick one and run it, and writes each test's outcome into its row. OnUpdateRequestMessages
 * empties the grid and refills it from the supported-PID table. The Run button finds the ticked
 * row, sends the request through the MessageHandler singleton and remembers the test ID.
 * OnParsedDataMode8 then finds the matching row by its "$"-prefixed hex key and fills in the
 * status column. All members share the one "Tests" table that InitializeGrid binds to the grid in
 * the constructor.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

using Iocomp.Instrumentation;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;

using DynoScanCommon;

namespace DynoScan {
    /// <summary>
    /// Summary description for BiDirectionalControlControl.
    /// </summary>
    public class BiDirectionalControlControl : LiveDataControlBase {
        private System.Windows.Forms.Panel panel1;
        private DsPanelTitleBar dsPanelTitleBar1;
        private Infragistics.Win.UltraWinGrid.UltraGrid ultraGrid1;
        private System.Windows.Forms.Panel panel2;
        private Infragistics.Win.Misc.UltraButton runOnBoardTest;

        /// <summary>
        /// Static, so every instance raises the same event and subscribers hear about a test ticked
        /// in any instance; the argument is the row's test ID parsed back to a byte.
        /// </summary>
        public static event TestChangedEventHandler TestChanged;

        private System.ComponentModel.IContainer components = null;
        private byte lastSentTestID = 0;    // the next mode 8 response should be for this test only

        public BiDirectionalControlControl() {
            InitializeComponent();
            // InitializeGrid must run before ClearGrid, which casts the grid's DataSource to a
            // DataSet and would fail if nothing were bound yet.
            InitializeGrid();
            ClearGrid();
        }

        public void LocalizationInitialization() {
            dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_BI_DIRECTIONAL_CONTROL");
            runOnBoardTest.Text = DynoScanStrings.Strings.GetString("IDS_RUN_SELECTED_ON_BOARD_TEST");
        }

        public override void SetFontData(FontData f, Color fontColor) {
            ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
            ultraGrid1.DisplayLayout.Appearance.FontData.Italic = f.Italic;
            ultraGrid1.DisplayLayout.Appearance.FontData.Name = f.Name;
            ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints = f.SizeInPoints;
            ultraGrid1.DisplayLayout.Appearance.ForeColor = fontColor;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {            
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGrid1 = new Infragistics.Win.UltraWinGrid.UltraGrid();
            this.panel2 = new System.Windows.Forms.Panel();
            this.runOnBoardTest = new Infragistics.Win.Misc.UltraButton();
			Infragistics.Win.Appearance appearance94 = new Infragistics.Win.Appearance();
            this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ultraGrid1);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 192);
            this.panel1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 64);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(598, 126);
            this.ultraGrid1.TabIndex = 3;
            this.ultraGrid1.UpdateMode = Infragistics.Win.UltraWinGrid.UpdateMode.OnCellChangeOrLostFocus;
            this.ultraGrid1.CellChange += new Infragistics.Win.UltraWinGrid.CellEventHandler(this.ultraGrid1_CellChange);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            this.ultraGrid1.BeforeEnterEditMode += new System.ComponentModel.CancelEventHandler(this.ultraGrid1_BeforeEnterEditMode);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.runOnBoardTest);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 23);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(598, 41);
            this.panel2.TabIndex = 4;
            // 
            // runOnBoardTest
            // 
            this.runOnBoardTest.Location = new System.Drawing.Point(8, 8);
            this.runOnBoardTest.Name = "runOnBoardTest";
            this.runOnBoardTest.Size = new System.Drawing.Size(240, 23);
            this.runOnBoardTest.TabIndex = 0;
            this.runOnBoardTest.Text = "Run Selected On-Board Test";
            this.runOnBoardTest.Click += new System.EventHandler(this.runOnBoardTest_Click);
            // 
            // dsPanelTitleBar1
            // 
			appearance94.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance94.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance94.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance94.ForeColor = System.Drawing.Color.White;
			appearance94.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.dsPanelTitleBar1.Appearance = appearance94;
			this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
			this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
			this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
			this.dsPanelTitleBar1.TabIndex = 2;
			this.dsPanelTitleBar1.Text = "Bi-Directional Control";
            // 
            // BiDirectionalControlControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "BiDirectionalControlControl";
            this.Size = new System.Drawing.Size(600, 192);
            this.Load += new System.EventHandler(this.OnBoardSystemTestControl_Load);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);

		}
        #endregion

        /// <summary>
        /// Clearing first means the grid afterwards holds only the tests found by this query, with
        /// empty status cells.
        /// </summary>
        protected override void OnUpdateRequestMessages() {
            ClearGrid();
            // ask for available on-board tests
            QueryTestResults();

        }

        protected override void OnParsedDataMode8(Mode8Data data) {
            string result = "";
            DataRow row = null;

            // get the grid to modify
            DataSet ds = (DataSet)ultraGrid1.DataSource;

            // check if we received a negative response code
            if(data.testID == 127) {
                // The first data byte is formatted as uppercase hex without padding (0x12 gives
                // "12") and used as the key into the negative-response text table.
                result = DynoScanStrings.NegativeResponseCodeDefinitions.GetString(
                    data.data.dataBytes[0].ToString("X"));

                // we need to lookup the original request using lastSentTestID
                string keyStr = ConvertByteIDToStr(lastSentTestID);
                // In this branch the row is not found from the response's testID but from the ID
                // recorded when the request was sent.
                row = ds.Tables["Tests"].Rows.Find(keyStr);
            }
            else {// asume if get a positive response that the commanded test passed
                result = DynoScanStrings.Strings.GetString("IDS_COMPLETE");

                // we need to lookup the original request using the test id from the response
                string keyStr = ConvertByteIDToStr(data.testID);
                row = ds.Tables["Tests"].Rows.Find(keyStr);
            }

            // A response for a test that has no row in the grid is ignored.
            if(row == null) return;

            // Column 3 is the status column by the order set in InitializeGrid; AcceptChanges
            // leaves the row in the unchanged state after the write.
            row[3] = result;
            row.AcceptChanges();
        }

        private void InitializeGrid() {
            DataTable dataTable;
            dataTable = new DataTable("Tests");

            // Column names are localized strings, so lookups by name (the primary key, the
            // checkbox check in BeforeEnterEditMode) repeat the same GetString calls, while other
            // code relies on this order: 0 select, 1 test ID, 2 parameter, 3 status.
            dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_SELECT"), typeof(bool));
            dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_TEST_ID"), typeof(string));
            dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PARAMETER"), typeof(string));
            dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_STATUS"), typeof(string));

            // Keying on the test ID column is what lets Rows.Find look a row up by its "$XX"
            // string; Add would throw on a duplicate key, which the Find check in QueryTestResults
            // avoids.
            dataTable.PrimaryKey = new DataColumn[] { dataTable.Columns[DynoScanStrings.Strings.GetString("IDS_TEST_ID")] };

            DataSet ds = new DataSet();
            ds.Tables.Add(dataTable);

            ultraGrid1.DataSource = ds;
        }

        private void ClearGrid() {
            DataSet ds = (DataSet)ultraGrid1.DataSource;
            // Clear removes the rows but keeps the table, its columns and its primary key, so
            // later lookups still work.
            ds.Clear();
            ds.AcceptChanges();
        }

        private void QueryTestResults() {
            DataSet ds = (DataSet)ultraGrid1.DataSource;

            // check to see if mode 8 is supported
            if(DynoScanCommon.SupportedPids.Live.IsEmpty((byte)8)) return;

            // query each test result pid one at a time so that results
            // show up as they are received - do not use update rate range checking
            // because that it for continuous and repeated requests

            // disable regular message timer
            DynoScanCommon.MessageHandler.SamplingEnable = false;
            // Sampling is switched off just above and back on at the end of this method, so the
            // regular message timer is paused while the rows are built.
            DynoScanCommon.MessageHandler.Instance();// create singleton

            byte testID;

            // Only test ID 1 is checked against the supported-PID table.
            testID = 1;

            // if supportedPid(8,pid) is true
            if(true == DynoScanCommon.SupportedPids.Live.IsPidSupported((byte)8, (ushort)testID)) {

                // add a row for the test
                string keyStr = ConvertByteIDToStr(testID);
                DataRow row1 = ds.Tables["Tests"].Rows.Find(keyStr);

                // if test was not found in table, add a row to the display
                if(row1 == null) {
                    // Values follow the column order: unticked, key string, display name looked up
                    // by the decimal test ID ("1"), blank status.
                    ds.Tables["Tests"].Rows.Add(new object[] { 
                                                                 false,
                                                                 keyStr,
                                                                 DynoScanStrings.OnBoardSystemTestNames.GetString(testID.ToString()),
                                                                 ""
                                                             });
                }


            }


            // re-enable timer      
            DynoScanCommon.MessageHandler.SamplingEnable = true;
        }

        // initializes ultra-grid values for look and feel
        private void SetColumnWidths() {
            // Widths are set by position and follow the column order from InitializeGrid;
            // AutoFitColumns then stretches the columns to fill the grid.
            ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 25;// checkbox for selecting for execution
            ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 25;
            ultraGrid1.DisplayLayout.Bands[0].Columns[2].Width = 100;
            ultraGrid1.DisplayLayout.Bands[0].Columns[3].Width = 100;
        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e) {
            SetColumnWidths();

            Infragistics.Win.Appearance layoutAppearance = new Infragistics.Win.Appearance();
            layoutAppearance.BorderColor = System.Drawing.SystemColors.Control;
            layoutAppearance.FontData.SizeInPoints = 9;
            ultraGrid1.DisplayLayout.Appearance = layoutAppearance;
            ultraGrid1.DisplayLayout.AutoFitColumns = true;
            ultraGrid1.DisplayLayout.ViewStyleBand = ViewStyleBand.Vertical;

            // The grid is fixed to the rows QueryTestResults adds: users can't add, delete or
            // select rows or columns, and row selectors are hidden.
            e.Layout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            e.Layout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;

            // editty stuff
            e.Layout.Override.SelectTypeRow = SelectType.None;
            e.Layout.Override.SelectTypeCol = SelectType.None;
            e.Layout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;

        }

        private void ultraGrid1_BeforeEnterEditMode(object sender, System.ComponentModel.CancelEventArgs e) {
            UltraGridCell activeCell = ultraGrid1.ActiveCell;
            if(null == activeCell) return;

            // check if active column is the checkbox column
            if(activeCell.Column.Key == DynoScanStrings.Strings.GetString("IDS_SELECT")) {

                // disable all other checkboxes
                foreach(UltraGridRow r in ultraGrid1.Rows) {
                    // Every row is unticked before the edit begins, so after CellChange ticks the
                    // current cell at most one row is selected.
                    r.Cells[0].Value = false;
                }

                e.Cancel = false; // continue with default edit
            }
            else {
                // Edits on any other column are refused and the active row is cleared.
                e.Cancel = true;
                ultraGrid1.ActiveRow = null;
            }
        }

        private void ultraGrid1_CellChange(object sender, Infragistics.Win.UltraWinGrid.CellEventArgs e) {
            // Only the checkbox column can enter edit mode, so this forces that checkbox to true;
            // clicking a ticked box leaves it ticked instead of clearing it.
            e.Cell.Value = true;

            // The static event has no subscribers until someone attaches a handler, hence the null
            // check.
            if(TestChanged != null) {
                // fire event to interested parties
                TestChanged(ConvertStrIDToByte((string)e.Cell.Row.Cells[1].Value));
            }
        }

        private void OnBoardSystemTestControl_Load(object sender, System.EventArgs e) {
            LocalizationInitialization();
        }

        private void runOnBoardTest_Click(object sender, System.EventArgs e) {
            // place marker on grid to indicate response not received 
            // (may get a good message instead of response)
            byte pid = 0;
            // The first ticked row is used; BeforeEnterEditMode normally leaves no more than one.
            foreach(UltraGridRow r in ultraGrid1.Rows) {
                if((bool)r.Cells[0].Value) {
                    pid = ConvertStrIDToByte((string)r.Cells[1].Value);
                    // The status is blanked so the row shows nothing until a response for this
                    // test arrives.
                    r.Cells[3].Value = "";
                    break;
                }
            }

            // pid stays 0 when no row is ticked, so the user is warned and no request is sent.
            if(pid == 0) {
                MessageBox.Show(
                    DynoScanStrings.Strings.GetString("IDS_NO_ON_BOARD_TEST_SELECTED_MESSAGE"),
                    DynoScanStrings.Strings.GetString("IDS_NO_ON_BOARD_TEST_SELECTED"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();
            // Describes a mode 8 response for the chosen test ID.
            DynoScanCommon.DataSource dataSource = new DynoScanCommon.DataSource(
                DynoScanCommon.DataSourceType.Mode8Response,
                8,
                pid,
                0);
            messageHandler.RequestOnBoardSystemTest(dataSource, (byte)0);
            // Recorded after sending so a negative response, which is matched by this ID, lands on
            // the right row.
            lastSentTestID = pid;
        }

        /// <summary>
        /// Drops the leading "$" and parses the rest as a decimal number, for example "$01" becomes
        /// "01" and then 1.
        /// </summary>
        private byte ConvertStrIDToByte(string testIDStr) {
            // strip off '$' char
            testIDStr = testIDStr.Remove(0, 1);//'$'

            byte testNum = System.Convert.ToByte(testIDStr);

            return testNum;
        }

        private string ConvertByteIDToStr(byte testID) {
            // Writes the ID as two uppercase hex digits after a "$", for example 1 becomes "$01";
            // these strings are the table's primary-key values.
            string str = "$" + testID.ToString("X2");

            return str;
        }

        public delegate void TestChangedEventHandler(byte testID);

    }
}
