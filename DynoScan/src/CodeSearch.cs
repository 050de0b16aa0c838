using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Looks a trouble code up in every code table (generic and each make's) and lists the
	/// definitions found, one row per table and definition.
	/// </summary>
	public class CodeSearch : System.Windows.Forms.Form
	{
		private Infragistics.Win.Misc.UltraLabel codeLabel;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor code;
		private Infragistics.Win.Misc.UltraButton search;
		private DynoScan.DsUltraGrid ultraGrid1;
		private Infragistics.Win.Misc.UltraButton ok;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CodeSearch()
		{
			InitializeComponent();
			InitializeGrid();

			Text = DynoScanStrings.Strings.GetString("IDS_CODE_SEARCH");
			codeLabel.Text = DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE") + ":";
			search.Text = DynoScanStrings.Strings.GetString("IDS_SEARCH");
			ok.Text = DynoScanStrings.Strings.GetString("IDS_OK");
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
			this.codeLabel = new Infragistics.Win.Misc.UltraLabel();
			this.code = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.search = new Infragistics.Win.Misc.UltraButton();
			this.ultraGrid1 = new DynoScan.DsUltraGrid();
			this.ok = new Infragistics.Win.Misc.UltraButton();
			((System.ComponentModel.ISupportInitialize)(this.code)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.SuspendLayout();
			// 
			// codeLabel
			// 
			this.codeLabel.Location = new System.Drawing.Point(16, 16);
			this.codeLabel.Name = "codeLabel";
			this.codeLabel.Size = new System.Drawing.Size(160, 21);
			this.codeLabel.TabIndex = 0;
			this.codeLabel.Text = "Diagnostic Trouble Code:";
			// 
			// code
			// 
			this.code.Location = new System.Drawing.Point(184, 16);
			this.code.MaxLength = 8;
			this.code.Name = "code";
			this.code.Size = new System.Drawing.Size(96, 21);
			this.code.TabIndex = 1;
			// 
			// search
			// 
			this.search.Location = new System.Drawing.Point(296, 15);
			this.search.Name = "search";
			this.search.Size = new System.Drawing.Size(75, 23);
			this.search.TabIndex = 2;
			this.search.Text = "Search";
			this.search.Click += new System.EventHandler(this.search_Click);
			// 
			// ultraGrid1
			// 
			this.ultraGrid1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.ultraGrid1.Location = new System.Drawing.Point(16, 52);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(488, 200);
			this.ultraGrid1.TabIndex = 3;
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
			// 
			// ok
			// 
			this.ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.ok.Location = new System.Drawing.Point(429, 264);
			this.ok.Name = "ok";
			this.ok.Size = new System.Drawing.Size(75, 23);
			this.ok.TabIndex = 4;
			this.ok.Text = "OK";
			// 
			// CodeSearch
			// 
			this.AcceptButton = this.search;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.ok;
			this.ClientSize = new System.Drawing.Size(520, 302);
			this.Controls.Add(this.ok);
			this.Controls.Add(this.ultraGrid1);
			this.Controls.Add(this.search);
			this.Controls.Add(this.code);
			this.Controls.Add(this.codeLabel);
			this.MinimizeBox = false;
			this.Name = "CodeSearch";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Code Search";
			((System.ComponentModel.ISupportInitialize)(this.code)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void InitializeGrid()
		{
			DataTable table = new DataTable("Definitions");
			table.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DTC_DATABASE"), typeof(string));
			table.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DESCRIPTION"), typeof(string));
			ultraGrid1.DataSource = table;
		}

		/// <summary>
		/// The rows found by the last search: table name and description.
		/// </summary>
		public DataTable Definitions
		{
			get { return (DataTable)ultraGrid1.DataSource; }
		}

		/// <summary>
		/// Lists every definition of dtc (case and surrounding blanks ignored) and returns how many
		/// were found. With none, a single row says the code was not found.
		/// </summary>
		public int Search(string dtc)
		{
			DataTable table = Definitions;
			table.Rows.Clear();

			dtc = dtc.Trim().ToUpperInvariant();
			DynoScanStrings.DTCResultCollection results = DynoScanStrings.DTC.FindDTCDefinitions(dtc);
			foreach (DynoScanStrings.DTCResult result in results)
			{
				table.Rows.Add(new object[] { result.name, result.description });
			}

			if (results.Count == 0)
			{
				table.Rows.Add(new object[] { "n/a", DynoScanStrings.Strings.GetString("IDS_DTC_NOT_FOUND") });
			}
			return results.Count;
		}

		private void search_Click(object sender, System.EventArgs e)
		{
			// An empty box is not a code to look up.
			if (code.Text.Trim() == "")
			{
				return;
			}
			Search(code.Text);
		}

		private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 35;
			ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 150;
		}
	}
}
