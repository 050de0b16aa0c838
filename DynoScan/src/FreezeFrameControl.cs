using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.IO;
using DynoScanCommon;
using Microsoft.Win32;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

namespace DynoScan
{
	/// <summary>
	/// Summary description for FreezeFrameControl.
	/// </summary>
	public class FreezeFrameControl : DynoScan.LiveDataControlBase, IDisposable
	{
		private System.Windows.Forms.Panel panel1;
		private DsPanelTitleBar dsPanelTitleBar1;
		private DsUltraGrid ultraGrid1;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private OBD obd = new OBD();
		
		/// <summary>
		/// Starts as true so that PID 02 replies are ignored until a GM request cycle clears it.
		/// </summary>
		private bool pid02AlreadyProcessed = true;

		public FreezeFrameControl()
		{
			InitializeComponent();
			InitializeGrid();
			// ClearGrid casts DataSource to a DataTable, so it must run after InitializeGrid.
			ClearGrid();
			
			dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_FREEZE_FRAME");
		}

		~FreezeFrameControl()
		{
			obd.Dispose();
		}

		public override void SetFontData(FontData f, System.Drawing.Color fontColor)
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance dsPanelTitleBarAppearance1 = new Infragistics.Win.Appearance();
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
			this.panel1.Size = new System.Drawing.Size(616, 248);
			this.panel1.TabIndex = 0;
			// 
			// ultraGrid1
			// 
			appearance1.BorderColor = System.Drawing.SystemColors.Control;
			appearance1.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			this.ultraGrid1.DisplayLayout.Appearance = appearance1;
			this.ultraGrid1.DisplayLayout.AutoFitColumns = true;
			this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
			this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGrid1.Location = new System.Drawing.Point(0, 23);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(614, 223);
			this.ultraGrid1.TabIndex = 1;
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.dsUltraGrid1_InitializeLayout);
			// 
			// dsPanelTitleBar1
			// 
			dsPanelTitleBarAppearance1.BackColor = System.Drawing.SystemColors.ControlDark;
			dsPanelTitleBarAppearance1.BackColor2 = System.Drawing.SystemColors.ControlDarkDark;
			dsPanelTitleBarAppearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			dsPanelTitleBarAppearance1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dsPanelTitleBarAppearance1.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.dsPanelTitleBar1.Appearance = dsPanelTitleBarAppearance1;
			this.dsPanelTitleBar1.Dock = DockStyle.Top;
			this.dsPanelTitleBar1.Font = new Font("Arial", 12f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
			this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
			this.dsPanelTitleBar1.Size = new Size(614, 23);
			this.dsPanelTitleBar1.TabIndex = 0;
			this.dsPanelTitleBar1.Text = "Freeze Frame";
			// 
			// FreezeFrameControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.panel1});
			this.Name = "FreezeFrameControl";
			this.Size = new System.Drawing.Size(616, 248);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		
		protected override void OnUpdateRequestMessages()
		{
			// Rows from the previous frame are removed at every request cycle.
			ClearGrid();
			MessageHandler message = MessageHandler.Instance();
			
			if(Vehicle.VehicleCommType == Vehicle.CommType.GM)
			{
				// Only PID 02 is requested here, and its reply in OnParsedDataDtcPid triggers the
				// requests for every other supported PID.
				message.RequestPowerTrainFreeze(2, 0, 0xFFFF);
				this.pid02AlreadyProcessed = false;
			}
		}
		
		protected override void OnParsedLiveData(LiveData data)
		{
			// Only mode 2 SID data belongs to the freeze frame, and everything else is ignored.
			if(data.dataSource.type != DataSourceType.SID || data.dataSource.mode != 2)
				return;

			DataTable dataTable = (DataTable)ultraGrid1.DataSource;
			DynoScanCommon.LiveDataInfo liveDataInfo = new DynoScanCommon.LiveDataInfo();
			if(!liveDataInfo.Create(data.dataSource))
				return;
			
			// One row per parameter name, so repeated replies never add a duplicate, and data with
			// no name is never shown.
			if(!IsParameterInGrid(liveDataInfo.name) && liveDataInfo.name != null)
			{
				// Conversion happens first, and the units column is then picked from data.metric
				// after conversion.
				if(MainApp.Options.Metric == false)
					data.ToEnglish();
				else
					data.ToMetric();

				if(data.metric == false)
					dataTable.Rows.Add(new Object[] {liveDataInfo.name, "", data.valueStr, liveDataInfo.english.units}); 
				else
					dataTable.Rows.Add(new Object[] {liveDataInfo.name, "", data.valueStr, liveDataInfo.metric.units}); 
			}

			// Rows are appended at the end, so the sort is refreshed after every reply.
			ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
		}
		
		protected override void OnParsedDataBitmapPid(BitmapPid data)
		{
			DynoScanCommon.BitmapPidInfo bitmapPidInfo = new DynoScanCommon.BitmapPidInfo();
			if(!bitmapPidInfo.Create(data.dataSource))
				return;

			// A bitmap row counts as present only when both name and group match.
			foreach(UltraGridRow row in ultraGrid1.Rows)
			{
				if((string)row.Cells[DynoScanStrings.Strings.GetString("IDS_PARAMETER")].Value == bitmapPidInfo.name && (string)row.Cells[DynoScanStrings.Strings.GetString("IDS_TYPE")].Value == bitmapPidInfo.groupName)
					return;
			}

			DataTable dataTable = (DataTable)ultraGrid1.DataSource;

			// A set bit shows meaning1 unless it is empty or the "supported" text, and otherwise
			// meaning0 is shown; if the chosen text is empty, no row is added.
			if(data.state && bitmapPidInfo.meaning1 != "" && bitmapPidInfo.meaning1 != DynoScanStrings.Strings.GetString("IDS_SUPPORTED"))
				dataTable.Rows.Add(new Object[] {bitmapPidInfo.name, bitmapPidInfo.groupName, bitmapPidInfo.meaning1, ""});
			else if(bitmapPidInfo.meaning0 != "")
				dataTable.Rows.Add(new Object[] {bitmapPidInfo.name, bitmapPidInfo.groupName, bitmapPidInfo.meaning0, ""});
			
			ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
		}
		
		protected override void OnParsedDataDtcPid(DynoScanCommon.DtcPid data)
		{						    	
			DataTable dataTable = (DataTable)ultraGrid1.DataSource;

			// Only the first PID 02 reply after a request is handled, and only if mode 2 has
			// supported PIDs.
			if(data.dataSource.type == DynoScanCommon.DataSourceType.SID && data.dataSource.mode == 2 && data.dataSource.id == 0x02 && DynoScanCommon.SupportedPids.Live.Count(2) > 0 && !this.pid02AlreadyProcessed)
			{
				this.pid02AlreadyProcessed = true;
				// Sampling is off while the supported PIDs are requested and back on afterward.
				DynoScanCommon.MessageHandler.SamplingEnable = false;
				DynoScanCommon.MessageHandler message = DynoScanCommon.MessageHandler.Instance();
				// pid is a byte, and 135 is below 255, so the loop ends without wrapping.
				for(byte pid=0x01; pid <= 135; pid++)
				{
					if(DynoScanCommon.SupportedPids.Live.IsPidSupported(2, pid))
						message.RequestPowerTrainFreeze(pid, 0, 0xFFFF);
				}
				DynoScanCommon.MessageHandler.SamplingEnable = true;
				
				if(!IsParameterInGrid(DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE_CAUSING_FREEZE_FRAME")))
					dataTable.Rows.Add(new Object[] {DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE_CAUSING_FREEZE_FRAME"), "", data.dtc, ""});
			}
			
			ultraGrid1.DisplayLayout.Bands[0].SortedColumns.RefreshSort(true);
		}

		/// <summary>
		/// Orders rows by the cells' displayed text using a culture-sensitive string comparison.
		/// </summary>
		private class Comparer : IComparer
		{
			int IComparer.Compare(object x, object y)
			{
				UltraGridCell dateX = (UltraGridCell)x;
				UltraGridCell dateY = (UltraGridCell)y;
				
				string cellX = dateX.Text;
				string cellY = dateY.Text;
				
				return (String.Compare(cellX, cellY));
			}
		}

		private void InitializeGrid()
		{
			// Columns are named by localized strings, so every cell lookup by name must use the
			// same string keys.
			DataTable dataTable = new DataTable("List");
			dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PARAMETER"), typeof(string));
			dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_TYPE"), typeof(string));
			dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_VALUE"), typeof(string));
			dataTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_UNITS"), typeof(string));
			
			ultraGrid1.DataSource = dataTable;
		}
		
		private void ClearGrid()
		{
			DataTable dataTable = (DataTable)ultraGrid1.DataSource;
			dataTable.Rows.Clear();
		}
		
		private void SetColumnWidths()
		{
			this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 120;
			this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 100;
			this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Width = 100;
			this.ultraGrid1.DisplayLayout.Bands[0].Columns[3].Width = 20;
		}
		
		private void dsUltraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SetColumnWidths();
			
			e.Layout.Override.HeaderClickAction = HeaderClickAction.SortMulti;
			e.Layout.Bands[0].Columns[0].SortIndicator = SortIndicator.Ascending;
			e.Layout.Bands[0].Columns[0].SortComparer = new Comparer();
		}

		private bool IsParameterInGrid(string param)
		{
			foreach(UltraGridRow row in ultraGrid1.Rows)
			{
				if((string)row.Cells[DynoScanStrings.Strings.GetString("IDS_PARAMETER")].Value == param)
					return true;
			}
			
			return false;
		}
		
		#region IDisposable implementation
		void IDisposable.Dispose()
		{
			obd.Dispose();
		}
		#endregion
	}
}
