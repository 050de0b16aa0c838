namespace DynoScan
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using System.Data;
	using DynoScanCommon;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinGrid;

	/// <summary>
	/// Summary description for TestResultsControl.
	/// </summary>
	public class TestResultsControl : DynoScan.LiveDataControlBase
	{
		private System.Windows.Forms.Panel panel1;
		private DynoScan.DsPanelTitleBar dsPanelTitleBar1;
		private DynoScan.DsUltraGrid ultraGrid1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeGrid must run before ClearGrid, which casts the grid's DataSource to the
		/// DataSet built there.
		/// </summary>
		public TestResultsControl()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// NOTE - If there is a problem adding a String-type column to a DataSet, check to
			// see that the culture is set to "en-US"!
			InitializeGrid();
			ClearGrid();           
			dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_TEST_RESULTS");
		}

		public override void SetFontData(FontData f, Color fontColor)
		{
			ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
			ultraGrid1.DisplayLayout.Appearance.FontData.Italic = f.Italic;
			ultraGrid1.DisplayLayout.Appearance.FontData.Name = f.Name;
			ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints = f.SizeInPoints;
			ultraGrid1.DisplayLayout.Appearance.ForeColor = fontColor;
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
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
			this.ultraGrid1.AfterRowActivate += new EventHandler(this.ultraGrid1_AfterRowActivate);
			// 
			// dsPanelTitleBar1
			// 
			appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.dsPanelTitleBar1.Appearance = appearance1;
			this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
			this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
			this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
			this.dsPanelTitleBar1.TabIndex = 2;
			this.dsPanelTitleBar1.Text = "Test Results";
			// 
			// TestResultsControl
			// 
			this.Controls.Add(this.panel1);
			this.Name = "TestResultsControl";
			this.Size = new System.Drawing.Size(600, 192);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empties both tables, then asks for new results only on the ISO 15765 interfaces listed;
		/// on any other interface the grid stays empty.
		/// </summary>
		protected override void OnUpdateRequestMessages()
		{
			ClearGrid();
			DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();
			DynoScanCommon.SIO sio = DynoScanCommon.SIO.Instance();

			if (sio.CurrentInterface == DynoScanCommon.InterfaceType.ISO15765KWP2000    ||
				sio.CurrentInterface == DynoScanCommon.InterfaceType.ISO15765UDS        ||
				sio.CurrentInterface == DynoScanCommon.InterfaceType.ISO15765J1939      ||
				sio.CurrentInterface == DynoScanCommon.InterfaceType.ISO15765UDSExtended)
			{
				QueryTestResults();
			}
		}


		/// <param name="data"></param>
		protected override void OnParsedDataMode6(DynoScanCommon.Mode6Data data)
		{
			// Results whose OBDMID or test ID has no name in the string tables are dropped.
			string sensor = DynoScanStrings.Mode6OBMIDS.GetString(data.OBDMID.ToString());
			if (sensor == null)
			{
				return;
			}
			string type = DynoScanStrings.Mode6Names.GetString(data.testID.ToString());
			if (type == null)
			{
				return;
			}

			DataSet ds = (DataSet)ultraGrid1.DataSource;
			DataRow dr = ds.Tables["Sensors"].Rows.Find(sensor);

			// Only OBDMIDs that QueryTestResults gave a Sensors row are kept; the SensorsValues
			// relation would reject a Values row with no parent.
			if (dr == null)
			{
				return;
			}
			// The key is (sensor location, parameter), and a repeated reply is ignored because
			// adding it would violate the primary key.
			dr = ds.Tables["Values"].Rows.Find(new object[] { sensor, type });
			if (dr != null)
			{
				return;
			}
			// The test ID is shown as "$" plus two hex digits, e.g. 10 becomes "$0A".
			string testId = "$" + data.testID.ToString("X2");
			// English units are used only when metric is off and the English result is valid;
			// otherwise metric is shown.
			if (!MainApp.Options.Metric &&  (data.data.testResult.english.valid == true))
			{
				ds.Tables["Values"].Rows.Add(new object[] { sensor, 
														testId,
														type,
														data.data.testResult.english.value,
														data.data.testResult.english.min,
														data.data.testResult.english.max, 
														data.data.testResult.english.units});
			}
			else
			{
			ds.Tables["Values"].Rows.Add(new object[] { sensor, 
														testId,
														type,
														data.data.testResult.metric.value,
														data.data.testResult.metric.min,
														data.data.testResult.metric.max, 
														data.data.testResult.metric.units});
			}
		}
		private void QueryTestResults()
		{
			DataSet ds = (DataSet)ultraGrid1.DataSource;
			SupportedPids allSupportedModePids = DynoScanCommon.SupportedPids.Live;

			// Nothing is sent when mode 0x06 has no supported IDs.
			if(allSupportedModePids.IsEmpty(0x06))
			{
				return;
			}
			// Sampling is paused while the requests are queued and resumed after the loop.
			MessageHandler.SamplingEnable = false;
			DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();

			for (uint i = 1; i <= 0xff; i++)
			{
				if (allSupportedModePids.IsPidSupported(0x06, (ushort)i))
				{
					DataRow drSensors = ds.Tables["Sensors"].Rows.Find(DynoScanStrings.Mode6OBMIDS.GetString(i.ToString()));
					// The Sensors row is added before the request so the reply finds its parent
					// row; an OBDMID with no name is neither listed nor requested.
					if (drSensors == null && DynoScanStrings.Mode6OBMIDS.GetString(i.ToString()) != null)
					{
						ds.Tables["Sensors"].Rows.Add(new object[1] { DynoScanStrings.Mode6OBMIDS.GetString(i.ToString()) });
						messageHandler.RequestTestResultsNonCont((byte)(i & 0x00ff));
					}
				}
			}
			MessageHandler.SamplingEnable = true;
		}

		private void InitializeGrid()
		{
			// NOTE - If there is a problem adding a String-type column to a DataSet, check to
			// see that the culture is set to "en-US"!

			// Create a table for the Test Results.
			DataTable table1 = new DataTable("Sensors");
			// Column names come from the string table, so every lookup by name must use the same
			// string keys.
			table1.Columns.Add(DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION"), System.Type.GetType("System.String"));
			table1.PrimaryKey = new DataColumn[] { table1.Columns[DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION")] };

			// Create a table for Values.
			DataTable table2 = new DataTable("Values");
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_TEST_ID"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PARAMETER"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_VALUE"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_MIN"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_MAX"), System.Type.GetType("System.String"));
			table2.Columns.Add(DynoScanStrings.Strings.GetString("IDS_UNITS"), System.Type.GetType("System.String"));
			table2.PrimaryKey = new DataColumn[] { table2.Columns[DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION")], 
				table2.Columns[DynoScanStrings.Strings.GetString("IDS_PARAMETER")] };

			// Create a DataSet, then add the two Tables.
			DataSet myDataSet = new DataSet();
			myDataSet.Tables.Add(table1);
			myDataSet.Tables.Add(table2);

			// Create a Relation, which needs the two specific Columns.  Then add the 
			// Relation to the DataSet.
			DataRelation myRelation = new DataRelation("SensorsValues",
				myDataSet.Tables["Sensors"].Columns[DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION")],
				myDataSet.Tables["Values"].Columns[DynoScanStrings.Strings.GetString("IDS_SENSOR_LOCATION")]);

			myDataSet.Relations.Add(myRelation);

			// Bind the DataSet to the grid, then hide columns that are used just to 
			// maintain the relation.
			ultraGrid1.DataSource = myDataSet;
			// Band 1 is the Values table; its first column repeats the sensor location already
			// shown by the parent row.
			ultraGrid1.DisplayLayout.Bands[1].Columns[0].Hidden = true;
		}

		void ClearGrid()
		{
			DataSet ds = (DataSet)ultraGrid1.DataSource;
			// AcceptChanges after Clear leaves the DataSet with no pending changes.
			ds.Clear();
			ds.AcceptChanges();
		}

		void SetColumnWidths()
		{
			// Widths in hex: 0x0001 = 1, 0x0019 = 25, 0x0064 = 100. The hidden sensor column gets
			// 1 and the parameter column gets 100.
			ultraGrid1.DisplayLayout.Bands[1].Columns[0].Width = 0x0001;
			ultraGrid1.DisplayLayout.Bands[1].Columns[1].Width = 0x0019;
			ultraGrid1.DisplayLayout.Bands[1].Columns[2].Width = 0x0064;
			ultraGrid1.DisplayLayout.Bands[1].Columns[3].Width = 0x0019;
			ultraGrid1.DisplayLayout.Bands[1].Columns[4].Width = 0x0019;
			ultraGrid1.DisplayLayout.Bands[1].Columns[5].Width = 0x0019;
			ultraGrid1.DisplayLayout.Bands[1].Columns[6].Width = 0x0019;
		}

		private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SetColumnWidths();
		}

		private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
		{
			// Clearing the active row right after activation keeps any row from staying
			// highlighted.
			this.ultraGrid1.ActiveRow = null; 
		}
	}
}
