/*
 * Shows monitor test status as a sortable grid that fills in as live powertrain replies arrive.
 * Each request cycle clears the bound DataTable and asks the message handler for every supported
 * monitor id. It uses SAE bitmap ids or, for a Toyota vehicle, diagnostic ids that carry the
 * target ECU in the upper byte. Each parsed state or bitmap reply either updates the row whose
 * hidden DataSource cell matches it or adds a new row, with the id shown as a hex string. Cells
 * are addressed by the same localized column names that InitializeGrid creates, and new rows are
 * added in that column order.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using DynoScanCommon;
using DynoScanStrings;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinChart;

namespace DynoScan
{
    public class VehicleMonitorTestStatusControl : LiveDataControlBase
    {
        private System.Windows.Forms.Panel panel1;
        private DsPanelTitleBar dsPanelTitleBar1;
        private DsUltraGrid ultraGrid1;

        private System.ComponentModel.IContainer components = null;

        public VehicleMonitorTestStatusControl()
            : base()
        {
            // InitializeComponent must run first because InitializeGrid binds its table to the
            // grid it creates; the localized title set below then replaces the designer's fixed
            // text.
            InitializeComponent();
            InitializeGrid();
            PopulateGrid();
            base.LiveDataEnabled = true; //initially enable reading of live data
            this.dsPanelTitleBar1.Text = Strings.GetString("IDS_VEHICLE_MONITOR_TEST_STATUS");
        }

        /// <summary>
        /// Copies only bold, italic, name, size and color onto the grid's base appearance; the
        /// title bar keeps its own font.
        /// </summary>
        public override void SetFontData(Infragistics.Win.FontData f, Color fontColor)
        {
            this.ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
            this.ultraGrid1.DisplayLayout.Appearance.FontData.Italic = f.Italic;
            this.ultraGrid1.DisplayLayout.Appearance.FontData.Name = f.Name;
            this.ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints = f.SizeInPoints;
            this.ultraGrid1.DisplayLayout.Appearance.ForeColor = fontColor;
        }
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Turned off before anything is released, so reading of live data stops before the
            // grid and other components are disposed.
            base.LiveDataEnabled = false; //make sure reading of live data is disabled

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGrid1 = new DynoScan.DsUltraGrid();
            this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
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
            this.panel1.Size = new System.Drawing.Size(712, 320);
            this.panel1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.DisplayLayout.AddNewBox.Prompt = "Add ...";
            appearance3.BorderColor = System.Drawing.SystemColors.Control;
            appearance3.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
            appearance3.FontData.Name = "Arial";
            appearance3.FontData.SizeInPoints = 11F;
            this.ultraGrid1.DisplayLayout.Appearance = appearance3;
            this.ultraGrid1.DisplayLayout.AutoFitColumns = true;
            ultraGridBand1.LevelCount = 2;
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
            this.ultraGrid1.DisplayLayout.Override.NullText = "";
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.OutlookGroupBy;
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 23);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(710, 295);
            this.ultraGrid1.TabIndex = 8;
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // dsPanelTitleBar1
            // 
            appearance1.BackColor = System.Drawing.SystemColors.ControlDark;
            appearance1.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance1;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(710, 23);
            this.dsPanelTitleBar1.TabIndex = 0;
            this.dsPanelTitleBar1.Text = "Vehicle Monitor Test Status";
            // 
            // VehicleMonitorTestStatus
            // 
            this.Controls.Add(this.panel1);
            this.Name = "VehicleMonitorTestStatus";
            this.Size = new System.Drawing.Size(712, 320);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Each call starts from an empty grid, so the rows show only replies that follow these
        /// requests.
        /// </summary>
        protected override void OnUpdateRequestMessages()
        {
            //Clear the grid for new messages
            ClearGrid();

            MessageHandler messageHandler = MessageHandler.Instance();

            //First check which communication protocol to use
            if (Vehicle.VehicleCommType == Vehicle.CommType.SAE)
            {
                //Initialize a new powertrain DataSource
                DataSource dataSource = new DataSource(DataSourceType.POWERTRAIN, (byte)Mode.BITMAP_PID, 0, 0);

                // One DataSource object is reused with its id changed before each request; ids
                // 0x01 to 0x87 reported as supported are requested, except 0x02.
                for (byte pid = 0x01; pid <= 0x87; pid++)
                {
                    //Set DataSource values and PID
                    dataSource.id = pid;

                    if (SupportedPids.Live.IsPidSupported((byte)Mode.BITMAP_PID, pid) && pid != 0x02)
                    {
                        //Request the bitmap pid
                        //the monitor IDs are not data sources
                        messageHandler.RequestPowerTrain(dataSource, 0);
                    }
                }
            }
            else if (Vehicle.VehicleMake == Vehicle.Make.TOYOTA)
            {
                //Initialize a new powertrain DataSource
                DataSource dataSource = new DataSource(DataSourceType.POWERTRAIN, (byte)Mode.RESPONSE_DIAGNOSTIC, 0, 0);

                // The counter is a ushort because a byte tested with <= 0xFF would wrap from 0xFF
                // to 0 and the loop would never end.
                for (ushort pid = 0x01; pid <= 0xFF; pid++)
                {
                    //Set DataSource values and PID
                    dataSource.id = (ushort)((Vehicle.VehicleTargetEcu << 8) | pid);

                    // Support is checked with the bare pid, but the request id carries the target
                    // ECU in its high byte: with an ECU value of 0x10 and pid 0x21 the id becomes
                    // 0x1021.
                    if (SupportedPids.Live.IsPidSupported((byte)Mode.RESPONSE_DIAGNOSTIC, pid))
                    {
                        //Request the bitmap pid
                        //the monitor IDs are not data sources
                        messageHandler.RequestPowerTrain(dataSource, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Replies whose info cannot be created or has no name are ignored. An existing row gets
        /// only its type and value cells refreshed, so its PID and parameter cells keep what was
        /// written when the row was added.
        /// </summary>
        protected override void OnParsedDataStatePid(StatePid data)
        {
            StatePidInfo info = new StatePidInfo();
            
            //Get the pid info
            if (info.Create(data.dataSource) == false) return;

            //Skip if there is no name
            if (info.name == "") return;

            //Find if row inside grid
            foreach (UltraGridRow row in this.ultraGrid1.Rows)
            {
                if ((DataSource)row.Cells["DataSource"].Value == data.dataSource)
                {
                    //Found the row so populate the cells
                    row.Cells[Strings.GetString("IDS_TYPE")].Value = info.groupName;
                    row.Cells[Strings.GetString("IDS_VALUE")].Value = info.meaning;
                    return;
                }
            }

            //Constrain monitor ids to one byte because the target ECU is held in the upper byte
            ushort monId = (ushort)data.dataSource.id;
            if (Vehicle.VehicleMake == Vehicle.Make.TOYOTA)
            {
                // Masking drops the target ECU byte, so 0x1021 becomes 0x21 and shows as "$21".
                // Other makes keep the full id. X2 pads to at least two digits, so 0x05 shows as
                // "$05".
                monId &= 0x00FF;
            }

            //string for the monId
            string monIdString = "$" + monId.ToString("X2");

            //Otherwise add row
            DataTable dataTable = (DataTable)this.ultraGrid1.DataSource;
            // The values follow the table's column order: hidden DataSource, PID, parameter, type,
            // value.
            dataTable.Rows.Add(data.dataSource, monIdString, 
                info.name, info.groupName, info.meaning);
        }

        protected override void OnParsedDataBitmapPid(BitmapPid data)
        {
            // Only replies in the two modes requested by OnUpdateRequestMessages reach the grid;
            // any other mode is dropped here.
            if (data.dataSource.mode != (byte)Mode.BITMAP_PID 
                && data.dataSource.mode != (byte)Mode.RESPONSE_DIAGNOSTIC)
            {
                return;
            }

            // Entries with no name, or whose meaning1 equals the localized supported text, never
            // appear in the grid.
            BitmapPidInfo info = new BitmapPidInfo();

            //Get the pid info
            if (info.Create(data.dataSource) == false) return;

            //There should not be a null string
            //and skip if this is supported bitmap pid
            if (info.name == "" || info.meaning1 == Strings.GetString("IDS_SUPPORTED")) return;

            //Find if row inside grid
            foreach (UltraGridRow row in this.ultraGrid1.Rows)
            {
                if ((DataSource)row.Cells["DataSource"].Value == data.dataSource)
                {
                    //Found the row so populate the cells
                    if (data.state == true)
                    {
                        //Enabled
                        row.Cells[Strings.GetString("IDS_VALUE")].Value = info.meaning1;
                    }
                    else if (data.state == false)
                    {
                        //Disabled
                        row.Cells[Strings.GetString("IDS_VALUE")].Value = info.meaning0;
                    }
                    // Returning here skips the sort refresh at the end, so the grid is re-sorted
                    // only on the add path.
                    return;
                }
            }

            //Constrain monitor ids to one byte because the target ECU is held in the upper byte
            ushort monId = (ushort)data.dataSource.id;
            if (Vehicle.VehicleMake == Vehicle.Make.TOYOTA)
            {
                monId &= 0x00FF;
            }

            //string for the monId
            string monIdString = "$" + monId.ToString("X2");

            //Otherwise add row
            DataTable dataTable = (DataTable)this.ultraGrid1.DataSource;
            // A row is added only when the meaning for the current state is non-empty; otherwise
            // the grid gets no row, though the sort below still runs.
            if (data.state == true && info.meaning1 != "")
            {
                dataTable.Rows.Add(data.dataSource, monIdString, 
                    info.name, info.groupName, info.meaning1);
            }
            else if (data.state == false && info.meaning0 != "")
            {
                dataTable.Rows.Add(data.dataSource, monIdString, 
                    info.name, info.groupName, info.meaning0);
            }

            //Sort
            ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
        }

        #region GRID
        /// <summary>
        /// Column 0 must stay the DataSource column because it is hidden here, matched by the parse
        /// handlers and given the custom comparer; SetColumnWidths also relies on columns 1 to 4
        /// keeping this order.
        /// </summary>
        private void InitializeGrid()
        {
            //Create new table
            DataTable table = new DataTable("List");

            //Setup grid columns
            table.Columns.Add("DataSource", typeof(DataSource));
            table.Columns.Add("PID", typeof(string));
            table.Columns.Add(Strings.GetString("IDS_PARAMETER"), typeof(string));
            table.Columns.Add(Strings.GetString("IDS_TYPE"), typeof(string));
            table.Columns.Add(Strings.GetString("IDS_VALUE"), typeof(string));

            //Set datasource
            this.ultraGrid1.DataSource = table;

            //Hide datasource in the grid
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Hidden = true;
        }

        /// <summary>
        /// Leaves the freshly bound table empty; rows come only from the parse handlers.
        /// </summary>
        private void PopulateGrid()
        {
            //Initialize
            DataTable table = (DataTable)this.ultraGrid1.DataSource;

            //Clear the data table
            table.Rows.Clear();
        }

        private void SetColumnWidths()
        {
            //Set column widths
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 5;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Width = 100;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[3].Width = 50;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[4].Width = 50;
        }

        /// <summary>
        /// Removing the rows from the bound table also empties the grid, while the columns stay in
        /// place.
        /// </summary>
        private void ClearGrid()
        {
            DataTable table = (DataTable)this.ultraGrid1.DataSource;
            table.Rows.Clear();
        }

        /// <summary>
        /// Wired to the grid in InitializeComponent. It enables multi-column header sorting and
        /// starts with a descending sort on the hidden DataSource column.
        /// </summary>
        private void ultraGrid1_InitializeLayout(object sender, InitializeLayoutEventArgs e)
        {
            //Setup sizes of the columns
            SetColumnWidths();

            //Fix headers clicks action so we can sort
            e.Layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
            e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Descending;
            e.Layout.Bands[0].Columns[0].SortComparer = new Comparer();
        }

        private class Comparer : System.Collections.IComparer
        {
            /// <summary>
            /// Orders cells by their displayed text using String.Compare, a culture-aware
            /// comparison, not by the DataSource values behind them; both arguments are cast to
            /// grid cells.
            /// </summary>
            public int Compare(object x, object y)
            {
                UltraGridCell gridCellX = (UltraGridCell)x;
                UltraGridCell gridCellY = (UltraGridCell)y;

                string stringX = gridCellX.Text;
                string stringY = gridCellY.Text;

                return String.Compare(stringX, stringY);
            }

        }
        #endregion
    }
}
