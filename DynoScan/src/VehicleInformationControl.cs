/*
 * Shows mode 09 vehicle information in a two-level grid grouped by ECU module. Each update request
 * clears the grid, resets the MessageConcatinator and asks MessageHandler for every supported,
 * named info type that is not already shown. Incoming Mode9Data goes to the concatinator, whose
 * ParsedData event forwards each parsed parameter to DisplayGridData. The DataSet bound to the
 * grid is built once in the constructor and is emptied rather than replaced, so later code can
 * cast DataSource back to DataSet.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data ;
using DynoScanCommon;

namespace DynoScan
{
	public partial class VehicleInformationControl : LiveDataControlBase
	{
		private System.Windows.Forms.Panel panel1;
		private DsPanelTitleBar dsPanelTitleBar1;
		private System.ComponentModel.IContainer components = null;
		private DsUltraGrid ultraGrid1;
        /// <summary>
        /// Receives each Mode9Data through Parse and raises ParsedData with a name, value, units
        /// and key; OnUpdateRequestMessages resets it before every new query.
        /// </summary>
        private MessageConcatinator concatinator = new MessageConcatinator();

        public VehicleInformationControl()
		{
			// This call is required by the Windows Forms Designer.
			InitializeComponent();

            // InitializeGrid must run before ClearGrid, because ClearGrid casts DataSource to
            // DataSet.
            InitializeGrid();
            ClearGrid();

            concatinator.ParsedData += new MessageConcatinator.ParsedDataEventHandler(concatinator_ParsedData);

            dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_VEHICLE_INFORMATION");
        }

		public override void SetFontData(Infragistics.Win.FontData f, Color fontColor)
		{
			ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
			ultraGrid1.DisplayLayout.Appearance.FontData.Italic = f.Italic;
			ultraGrid1.DisplayLayout.Appearance.FontData.Name = f.Name;
			ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints = f.SizeInPoints;
			ultraGrid1.DisplayLayout.Appearance.ForeColor = fontColor;
        }

		#region Overrides

		protected override void Dispose( bool disposing )
		{
            // Unsubscribing with a freshly created delegate works because delegates with the same
            // target and method compare equal; this step runs whether or not disposing is true.
            concatinator.ParsedData -= new MessageConcatinator.ParsedDataEventHandler(concatinator_ParsedData);

			if( disposing )
			{
                if (components != null) 
                    components.Dispose();
			}
			base.Dispose( disposing );
        }

        #endregion Overrides


        #region Private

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
            this.panel1.Location = new System.Drawing.Point(0, 0);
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
            // titleBar
            // 
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.White;
            appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance1;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
            this.dsPanelTitleBar1.TabIndex = 2;
            this.dsPanelTitleBar1.Text = "Vehicle Information";
            // 
            // VehicleInformationControl
            // 
            this.Controls.Add(this.panel1);
            this.Name = "VehicleInformationControl";
            this.Size = new System.Drawing.Size(600, 192);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.ResumeLayout(false);

		}

		protected override void OnUpdateRequestMessages()
		{
            // Clearing first means QueryVehicleInfo finds no parent rows, so every supported,
            // named info type is requested again on each cycle.
            ClearGrid();
            concatinator.Reset();

            QueryVehicleInfo(); 
            return;
		}

		//-----------------------------------------------
		protected override void OnParsedDataMode9(DynoScanCommon.Mode9Data data)
		{
            concatinator.Parse(data); 
		}

		private void InitializeGrid()
		{
			// The parent table is keyed by ECU module name. The child table is keyed by module,
			// data item and parameter, so the same parameter under another module or data item
			// becomes a separate row. All column names except "Data Item" come from localized
			// strings.
			DataTable groupTable = new DataTable("EcuModules");
			groupTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_ECU_MODULE"), typeof(string));
			groupTable.PrimaryKey = new DataColumn[] {
				groupTable.Columns[DynoScanStrings.Strings.GetString("IDS_ECU_MODULE")]};

			DataTable valueTable = new DataTable("Values");
			valueTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_ECU_MODULE"), typeof(string));
			valueTable.Columns.Add("Data Item", typeof(string));
			valueTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PARAMETER"), typeof(string));
			valueTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_VALUE"), typeof(string));
			valueTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_UNITS"), typeof(string));

			valueTable.PrimaryKey = new DataColumn[] {
				valueTable.Columns[DynoScanStrings.Strings.GetString("IDS_ECU_MODULE")],
				valueTable.Columns["Data Item"],
				valueTable.Columns[DynoScanStrings.Strings.GetString("IDS_PARAMETER")]};

			DataSet ds = new DataSet();
			ds.Tables.Add(groupTable);
			ds.Tables.Add(valueTable);

			// The relation ties each child row to its parent module, and the grid shows the Values
			// rows as band 1 beneath band 0.
			DataRelation dr = new DataRelation(
				"InfoTypeValues",
				ds.Tables["EcuModules"].Columns[DynoScanStrings.Strings.GetString("IDS_ECU_MODULE")],
				ds.Tables["Values"].Columns[DynoScanStrings.Strings.GetString("IDS_ECU_MODULE")]);

			ds.Relations.Add(dr);

			ultraGrid1.DataSource = ds;
			// Hides the module and Data Item columns of band 1, since the module name already
			// appears on the parent row.
			ultraGrid1.DisplayLayout.Bands[1].Columns[0].Hidden = true;
			ultraGrid1.DisplayLayout.Bands[1].Columns[1].Hidden = true;
		}

		//-----------------------------------------------
		private	void ClearGrid()
		{
			DataSet d =  (System.Data.DataSet)(ultraGrid1.DataSource);

			// Clear empties both tables but keeps their schema and the relation, and AcceptChanges
			// then drops any pending row states.
			d.Clear();
			d.AcceptChanges();
		}

		private string CreateItemNumber( Byte dataItem, Byte messageCount)
		{
			// This joins the two numbers as digits rather than adding them: dataItem 2 and
			// messageCount 13 give "213".
			return dataItem.ToString() + messageCount.ToString() ;
		}

		//-----------------------------------------------
		private	void QueryVehicleInfo()
		{
            if (Vehicle.VehicleCommType == Vehicle.CommType.DIS)
            {
                return;
            }
            DataSet d = (System.Data.DataSet)(ultraGrid1.DataSource);

			// When no mode 09 info types are supported, the method returns before sampling is
			// paused.
			if (SupportedPids.Live.IsEmpty(0x09)) 
			{
				return;
			}
			// Sampling stays off for the whole request loop and is switched back on after it.
			MessageHandler.SamplingEnable = false;
			MessageHandler messageHandler = MessageHandler.Instance();
			byte infoType;
			// A byte wraps from 255 to 0 in C#'s default unchecked context, so the loop makes 255
			// passes and covers types 1 through 255.
			for(infoType = 0x01; infoType != 0; ++infoType)
			{
                if (SupportedPids.Live.IsPidSupported((byte)0x09, (UInt16)infoType))
                {
                    // Being supported is not enough; any type above ReceiveTracker.MAX_INFO_TYPE
                    // is never requested.
                    if (infoType >= 1 && infoType <= ReceiveTracker.MAX_INFO_TYPE)
                    {
                        // A type is requested only when no parent row exists yet for its localized
                        // name and InfoTypeNames provides a name for it, so supported types
                        // without a name are skipped.
                        DataRow r = d.Tables["EcuModules"].Rows.Find(DynoScanStrings.InfoTypeNames.GetString(infoType.ToString()));
                        if (r == null)
                        {
                            if (DynoScanStrings.InfoTypeNames.GetString(infoType.ToString()) != null)
                            { 
                                messageHandler.RequestVehicleInformation(infoType);
                            }
                        }
                    }
                }
			}

			MessageHandler.SamplingEnable = true;
		}

		//-----------------------------------------------
		private void SetColumnWidths()
		{
			// Runs from the InitializeLayout handler. Columns 0 and 1 of band 1 are the ones
			// InitializeGrid hides, and they are still given a width of 1.
			ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 25;
			ultraGrid1.DisplayLayout.Bands[1].Columns[0].Width = 1;
			ultraGrid1.DisplayLayout.Bands[1].Columns[1].Width = 1;
			ultraGrid1.DisplayLayout.Bands[1].Columns[2].Width = 125;
			ultraGrid1.DisplayLayout.Bands[1].Columns[3].Width = 75;
			ultraGrid1.DisplayLayout.Bands[1].Columns[4].Width = 25;
        }

		//-----------------------------------------------
		private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SetColumnWidths();
		}

		private void ultraGrid1_AfterRowActivate(object sender, System.EventArgs e)
		{
			// Dropping the active row as soon as one activates keeps the grid from holding a
			// selected row, which leaves it display-only.
			ultraGrid1.ActiveRow = null;
        }

		//-----------------------------------------------
		private void concatinator_ParsedData(DynoScanCommon.Mode9Data data, string parameterName, string parameterValue, string units, string key)
		{
			// Every field from the concatinator, including the key, passes unchanged to
			// DisplayGridData, which adds or updates the grid rows.
			DisplayGridData(data, parameterName, parameterValue, units, key);
		}

        #endregion Private

    }
}
