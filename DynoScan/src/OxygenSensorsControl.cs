/*
 * Shows oxygen sensor test results in a two-level grid, with sensor locations at the top level and
 * each location's test values beneath it. When live data is refreshed, OnUpdateRequestMessages
 * clears the grid and asks for the oxygen sensor location bitmap PID: 0x1D if it is supported,
 * else 0x13. It also remembers which one it asked for. Each bitmap response adds a location row
 * and requests tests 0x01 to 0x0A for that location; each mode 5 response then adds one value row
 * under its location. The remembered PID chooses the location name table, and all handlers share
 * the DataSet bound in InitializeGrid.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.IO;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;

using DynoScanCommon;
using DynoScanStrings;

namespace DynoScan
{
	/// <summary>
	/// OxygenSensorsControl
	/// </summary>
	public class OxygenSensorsControl: LiveDataControlBase
	{
        private System.Windows.Forms.Panel panel1;
        private DsPanelTitleBar dsPanelTitleBar1;
        private DsUltraGrid ultraGrid1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Holds the location bitmap PID that was last requested, 0x1D or 0x13, and is 0x00 until a
        /// request is made. It is not reset when neither PID is supported, so the earlier value
        /// stays in use.
        /// </summary>
        private byte m_O2PidSupported = 0x00;

        public OxygenSensorsControl()
        {
            InitializeComponent();

            // InitializeGrid must run before ClearGrid, because ClearGrid casts the grid's
            // DataSource to the DataSet created there.
            InitializeGrid();
            ClearGrid();

			dsPanelTitleBar1.Text = Strings.GetString("IDS_OXYGEN_SENSORS_TEST_RESULTS");
		}

        #region Component Designer generated code
        /// <summary>
        /// Copies the given font settings and color onto the whole grid layout; the title bar font
        /// is not changed.
        /// </summary>
        public override void SetFontData(FontData f, Color fontColor)
        {
            ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
            ultraGrid1.DisplayLayout.Appearance.FontData.Italic = f.Italic;
            ultraGrid1.DisplayLayout.Appearance.FontData.Name = f.Name;
            ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints = f.SizeInPoints;
            ultraGrid1.DisplayLayout.Appearance.ForeColor = fontColor;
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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGrid1 = new DsUltraGrid();
            this.dsPanelTitleBar1 = new DsPanelTitleBar();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.ultraGrid1);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 192);
            this.panel1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AutoFitColumns = true;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 23);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(598, 167);
            this.ultraGrid1.TabIndex = 3;
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // dsPanelTitleBar1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ControlDark;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop;
            appearance1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance1;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
            this.dsPanelTitleBar1.TabIndex = 2;
            this.dsPanelTitleBar1.Text = "Oxygen Sensors Test Results";
            // 
            // OxygenSensorsControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "OxygenSensorsControl";
            this.Size = new System.Drawing.Size(600, 192);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        protected override void OnUpdateRequestMessages()
        {
            ClearGrid();

            MessageHandler messageHandler = MessageHandler.Instance();

            SIO sio = SIO.Instance();

            // For these interface types no requests are sent, so the grid stays empty after the
            // clear above.
            if (sio.CurrentInterface == InterfaceType.OBD2_MAX_IP ||
                sio.CurrentInterface == InterfaceType.OBD2_MAX_IP_USB ||
                sio.CurrentInterface == InterfaceType.OBD2_MAX ||
                sio.CurrentInterface == InterfaceType.OBD2_MAX_USB)
                return;

            // Only one of the two PIDs is requested, and 0x1D wins when both are supported.
            if (SupportedPids.Live.IsPidSupported(0x01, 0x1D)) // PID 1D
            {
                DataSource ds = new DataSource(DataSourceType.mode1, 0x01, 0x1D, 0);
                // Bitmap PID query
                messageHandler.RequestPowerTrain(ds, 65535);
                m_O2PidSupported = 0x1D; // Remember at this PID is supported
            }
            else if (SupportedPids.Live.IsPidSupported(0x01, 0x13)) // PID 13
            {
                DataSource ds = new DataSource(DataSourceType.mode1, 0x01, 0x13, 0);
                // Bitmap PID query
                messageHandler.RequestPowerTrain(ds, 65535);
                m_O2PidSupported = 0x13; // Remember at this PID is supported
            }
        }

        protected override void OnParsedDataBitmapPid(BitmapPid data)
        {
            if (data.dataSource.mode != 0x01) return; // Only interested in mode 1 PIDs

            if (data.state == false) return;        // Ignore not supported PIDs 1D or 13

            // Create rebuilds the bitmap details from the request this response answers; a false
            // result drops the response.
            BitmapPidInfo bitmapPidInfo = new BitmapPidInfo();

            // Create the bitmap information based on the request this response is for
            if (!bitmapPidInfo.Create(data.dataSource))
                return;

            // Turns the sub ID into a one-bit location mask. For example, subId 2 gives 1 << 2 =
            // 0x04, which SensorLocationToIndex maps back to index 2.
            byte sensorLocation = (byte)(1 << bitmapPidInfo.dataSource.subId);

            // Get the location string
            string location = GetSensorLocationName(sensorLocation);
            if (location == null) return;

            // Look in the table to see if the location was already added
            foreach (UltraGridRow row in ultraGrid1.Rows)
            {
                // Rows are compared by displayed location name, which is the same key the Sensors
                // table uses.
                if ((string)row.Cells[Strings.GetString("IDS_SENSOR_LOCATION")].Value == location)
                {
                    return; // Already added, stop here
                }
            }

            DataSet ds = (DataSet)ultraGrid1.DataSource;

            // The location name is the Sensors primary key, so OnParsedDataMode5 can later find
            // this row with Rows.Find.
            ds.Tables["Sensors"].Rows.Add(new object[] { location });

            // Sends ten requests per location, test IDs 0x01 through 0x0A, each carrying the same
            // location mask.
            for (byte testId = 0x01; testId <= 0x0A; testId++)
            {
                MessageHandler.Instance().RequestOxygenSensorResults(testId, sensorLocation);
            }

            MessageHandler.SamplingEnable = true;
        }

        protected override void OnParsedDataMode5(Mode5Data data)
        {
            // Don't display results for test ID $00
            if (data.testID == 0x00) return;


            // binary[0] holds the location mask and goes through the same name lookup as in
            // OnParsedDataBitmapPid, so the names match the Sensors keys.
            string locationString = GetSensorLocationName(data.binary[0]);

            string testName = TestIDNames.GetString(data.testID.ToString());

            DataSet ds = (DataSet)ultraGrid1.DataSource;

            // Results for a location that no bitmap response has listed yet are dropped.
            DataRow row = ds.Tables["Sensors"].Rows.Find(locationString);
            if (row == null) return;


            // Values is keyed by location and test name, not by test ID. A repeated response is
            // skipped, and so is a second test ID that has the same name.
            row = ds.Tables["Values"].Rows.Find(new object[] { locationString, testName });
            if (row != null) return;


            // Formats the test ID as two hex digits; for example, 10 becomes "$0A".
            string tid =  "$" + data.testID.ToString("X2");

            ds.Tables["Values"].Rows.Add(new object[] { locationString, tid, testName, data.data.testResult.testValue, data.data.testResult.min, data.data.testResult.max, data.data.testResult.units });
        }

        private void InitializeGrid()
        {
            DataTable sensorsTable = new DataTable("Sensors");
            sensorsTable.Columns.Add(Strings.GetString("IDS_SENSOR_LOCATION"), typeof(string));
            // The primary key lets Rows.Find look up a sensor row by location name.
            sensorsTable.PrimaryKey = new DataColumn[] { sensorsTable.Columns[Strings.GetString("IDS_SENSOR_LOCATION")] };


            DataTable valuesTable = new DataTable("Values");
            valuesTable.Columns.Add(Strings.GetString("IDS_SENSOR_LOCATION"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_TEST_ID"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_PARAMETER"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_VALUE"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_MIN"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_MAX"), typeof(string));
            valuesTable.Columns.Add(Strings.GetString("IDS_UNITS"), typeof(string));
            valuesTable.PrimaryKey = new DataColumn[] { valuesTable.Columns[Strings.GetString("IDS_SENSOR_LOCATION")], valuesTable.Columns[Strings.GetString("IDS_PARAMETER")] };


            DataSet ds = new DataSet();
            ds.Tables.Add(sensorsTable);
            ds.Tables.Add(valuesTable);

            // The relation on the location column makes Values the child band (band 1) under each
            // sensor row.
            DataRelation relation = new DataRelation("SensorsValues", ds.Tables["Sensors"].Columns[Strings.GetString("IDS_SENSOR_LOCATION")], ds.Tables["Values"].Columns[Strings.GetString("IDS_SENSOR_LOCATION")]);
            ds.Relations.Add(relation);

            ultraGrid1.DataSource = ds;

            // Column 0 of the child band repeats the location that the parent row already shows,
            // so it is hidden.
            ultraGrid1.DisplayLayout.Bands[1].Columns[0].Hidden = true;
        }

        private void ClearGrid()
        {
            DataSet ds = (DataSet)ultraGrid1.DataSource;
            // Removes the rows from both tables, and AcceptChanges leaves no pending changes
            // before new rows are added.
            ds.Clear();
            ds.AcceptChanges();
        }

        private void SetColumnWidths()
        {
            // The widths follow the Values column order set in InitializeGrid: location, test ID,
            // parameter, value, min, max, units.
            ultraGrid1.DisplayLayout.Bands[1].Columns[0].Width = 1;
            ultraGrid1.DisplayLayout.Bands[1].Columns[1].Width = 25;
            ultraGrid1.DisplayLayout.Bands[1].Columns[2].Width = 100;
            ultraGrid1.DisplayLayout.Bands[1].Columns[3].Width = 25;
            ultraGrid1.DisplayLayout.Bands[1].Columns[4].Width = 25;
            ultraGrid1.DisplayLayout.Bands[1].Columns[5].Width = 25;
            ultraGrid1.DisplayLayout.Bands[1].Columns[6].Width = 25;
        }

        /// <summary>
        /// Returns the index of the lowest set bit: 0x04 gives 2, and 0x0C also gives 2. A value of
        /// 0x00 finds no bit and returns 0, the same result as bit 0.
        /// </summary>
        private int SensorLocationToIndex(byte position)
        {
            byte t = 0x01;

            for (int i = 0; i <= 7; i++)
            {
                if ((position & t) != 0)
                    return i;

                t <<= 1;
            }

            return 0; // Should never be here
        }

        private string GetSensorLocationName(byte location)
        {
           //Check if PID 0x1D is supported and use appropriate string table
           string retVal;
           // With PID 0x1D the names come from the alternate table, otherwise from
           // OxygenSensorLocations. Both tables are keyed by the bit index written as a decimal
           // string.
           if (m_O2PidSupported == 0x1D)
           {
                retVal = OxygenSensorLocationsAlt.GetString(SensorLocationToIndex(location).ToString());
           }
           else
           {
                retVal = OxygenSensorLocations.GetString(SensorLocationToIndex(location).ToString());
           }
           return retVal;
        }

        #region EVENTS
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            // Runs when the grid builds its layout, so the widths are applied after the DataSet is
            // bound.
            SetColumnWidths();
        }
        #endregion

        private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            // Clears the active row as soon as a row is activated, so no row stays highlighted.
            ultraGrid1.ActiveRow = null;
        }
	}
}
