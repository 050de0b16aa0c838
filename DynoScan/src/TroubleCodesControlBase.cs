/*
 * Shows diagnostic trouble codes in a two-level grid: each code is a row in a "DTC" table, and its
 * definitions are child rows in a "Description" table linked by the code column. Derived controls
 * call ClearGrid, DisplayDTC and DisplayDTCCausedMIL as data arrives. DisplayDTC skips empty and
 * duplicate codes, takes a category from the code's first letter, and adds one description row per
 * definition found, or a single placeholder row. The Options popup's "Clear DTCs" item asks for
 * confirmation, pauses sampling through MessageHandler, empties the grid, fires an update request
 * and asks the vehicle to clear its codes.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinToolbars;

// User's directives
using DynoScanCommon;
using DynoScanStrings;

#endregion Using directives

namespace DynoScan
{
	/// <summary>
	/// Summary description for TroubleCodesControlBase.
	/// </summary>
    public class TroubleCodesControlBase : DynoScan.LiveDataControlBase
    {
        private System.Windows.Forms.Panel panel1;
        protected DynoScan.DsPanelTitleBar dsPanelTitleBar1;
        private DynoScan.DsControls.DsPanelTitleBarOptionsButton dsPanelTitleBarOptionsButton1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TroubleCodesControlBase_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TroubleCodesControlBase_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TroubleCodesControlBase_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _TroubleCodesControlBase_Toolbars_Dock_Area_Bottom;
        /// <summary>
        /// Protected so derived controls can reach it; its DataSource is the DataSet built in
        /// InitializeGrid, which ClearGrid, DisplayDTC and SetColumnWidths all cast to or index
        /// into.
        /// </summary>
        protected DynoScan.DsUltraGrid ultraGrid1;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        public TroubleCodesControlBase()
		{
			InitializeComponent();
            // InitializeGrid must run before ClearGrid, because ClearGrid casts the grid's
            // DataSource to a DataSet and has nothing to clear until that DataSet is assigned.
            InitializeGrid();
            ClearGrid();

            // The tool is found by the key "Clear DTCs" set in InitializeComponent. Only its
            // caption is localized, so the key compared in ultraToolbarsManager1_ToolClick stays
            // the same.
            this.ultraToolbarsManager1.Tools["Clear DTCs"].SharedProps.Caption
                = DynoScanStrings.Strings.GetString("IDS_CLEAR_DTCS");

            this.dsPanelTitleBarOptionsButton1.Text
                = DynoScanStrings.Strings.GetString("IDS_OPTIONS");
		}

        public void ClearDTCs()
        {
            DialogResult answer = 
                System.Windows.Forms.MessageBox.Show(
                DynoScanStrings.Strings.GetString("IDS_ARE_YOU_SURE_CLEAR_TROUBLE_CODES"),
                DynoScanStrings.Strings.GetString("IDS_CLEAR_TROUBLE_CODES"),
                System.Windows.Forms.MessageBoxButtons.YesNo,
                System.Windows.Forms.MessageBoxIcon.Question);

            if (answer == DialogResult.Yes)
            {
                // Sampling is switched off only on the Yes path and switched back on at the end of
                // it; answering No leaves sampling untouched.
                DynoScanCommon.MessageHandler.SamplingEnable = false;
                ClearGrid();

                // The update request goes out before the clear request, while sampling is still
                // disabled.
                DynoScanCommon.MessageHandler.FireUpdateRequestMessages();

                //Request that the vehicle's trouble codes are cleared
                DynoScanCommon.MessageHandler messageHandler
                    = DynoScanCommon.MessageHandler.Instance();
                messageHandler.RequestClearTroubleCodes();

                DynoScanCommon.MessageHandler.SamplingEnable = true;             
            }
        }

        /// <summary>
        /// Only bold, italic, name and size are copied from f onto the grid's layout appearance,
        /// along with the fore colour; other FontData settings keep their previous values.
        /// </summary>
        public override void SetFontData(Infragistics.Win.FontData f, System.Drawing.Color fontColor)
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
				if (components != null) 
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
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear DTCs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear DTCs");
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ultraGrid1 = new DynoScan.DsUltraGrid();
            this.dsPanelTitleBarOptionsButton1 = new DynoScan.DsControls.DsPanelTitleBarOptionsButton();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraToolbarsManager1.SetContextMenuUltra(this.panel1, "Options");
            this.panel1.Controls.Add(this.ultraGrid1);
            this.panel1.Controls.Add(this.dsPanelTitleBarOptionsButton1);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(600, 208);
            this.panel1.TabIndex = 0;
            // 
            // ultraGrid1
            // 
            this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraGrid1.Location = new System.Drawing.Point(0, 23);
            this.ultraGrid1.Name = "ultraGrid1";
            this.ultraGrid1.Size = new System.Drawing.Size(598, 183);
            this.ultraGrid1.TabIndex = 7;
            this.ultraGrid1.AfterRowActivate += new System.EventHandler(this.ultraGrid1_AfterRowActivate);
            this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
            // 
            // dsPanelTitleBarOptionsButton1
            // 
            this.dsPanelTitleBarOptionsButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
            this.dsPanelTitleBarOptionsButton1.Appearance = appearance1;
            this.dsPanelTitleBarOptionsButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            this.dsPanelTitleBarOptionsButton1.Location = new System.Drawing.Point(392, 0);
            this.dsPanelTitleBarOptionsButton1.Name = "dsPanelTitleBarOptionsButton1";
            this.dsPanelTitleBarOptionsButton1.PopupItemKey = "Options";
            this.dsPanelTitleBarOptionsButton1.PopupItemProvider = this.ultraToolbarsManager1;
            this.dsPanelTitleBarOptionsButton1.RightAlignPopup = Infragistics.Win.DefaultableBoolean.True;
            this.dsPanelTitleBarOptionsButton1.ShowFocusRect = false;
            this.dsPanelTitleBarOptionsButton1.ShowOutline = false;
            this.dsPanelTitleBarOptionsButton1.Size = new System.Drawing.Size(208, 23);
            this.dsPanelTitleBarOptionsButton1.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropDownButtonOnly;
            this.dsPanelTitleBarOptionsButton1.SupportThemes = false;
            this.dsPanelTitleBarOptionsButton1.TabIndex = 6;
            this.dsPanelTitleBarOptionsButton1.Text = "Options";
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "Options";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1});
            ultraToolbar1.Visible = false;
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            popupMenuTool2.SharedProps.Caption = "Options";
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1});
            buttonTool2.SharedProps.Caption = "Clear DTCs";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool2});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // dsPanelTitleBar1
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance2;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(598, 23);
            this.dsPanelTitleBar1.TabIndex = 0;
            this.dsPanelTitleBar1.Text = "dsPanelTitleBar1";
            // 
            // _TroubleCodesControlBase_Toolbars_Dock_Area_Left
            // 
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.Name = "_TroubleCodesControlBase_Toolbars_Dock_Area_Left";
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 208);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TroubleCodesControlBase_Toolbars_Dock_Area_Right
            // 
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(600, 0);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.Name = "_TroubleCodesControlBase_Toolbars_Dock_Area_Right";
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 208);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TroubleCodesControlBase_Toolbars_Dock_Area_Top
            // 
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.Name = "_TroubleCodesControlBase_Toolbars_Dock_Area_Top";
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(600, 0);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _TroubleCodesControlBase_Toolbars_Dock_Area_Bottom
            // 
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 208);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.Name = "_TroubleCodesControlBase_Toolbars_Dock_Area_Bottom";
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(600, 0);
            this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // TroubleCodesControlBase
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._TroubleCodesControlBase_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._TroubleCodesControlBase_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._TroubleCodesControlBase_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._TroubleCodesControlBase_Toolbars_Dock_Area_Bottom);
            this.Name = "TroubleCodesControlBase";
            this.Size = new System.Drawing.Size(600, 208);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        /// <summary>
        /// Column names are localized strings, so every later lookup by name must use the same
        /// resource key. By ADO.NET default, adding the relation also creates constraints: DTC
        /// codes must be unique, and a Description row's code must already exist in DTC.
        /// </summary>
        protected void InitializeGrid()
        {
            DataTable dtcTable = new DataTable("DTC");
            dtcTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE"), typeof(System.String));
            dtcTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_CATEGORY"), typeof(System.String));
            dtcTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DTC_CAUSED_MIL"), typeof(System.String));

            DataTable descriptionTable = new DataTable("Description");
            descriptionTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE"), typeof(System.String));
            descriptionTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DTC_DATABASE"), typeof(System.String));
            descriptionTable.Columns.Add(DynoScanStrings.Strings.GetString("IDS_DESCRIPTION"), typeof(System.String));

            DataSet dataSet = new DataSet();
            dataSet.Tables.Add(dtcTable);
            dataSet.Tables.Add(descriptionTable);

            DataRelation descriptionRelation = new DataRelation("DTCDescription",
                                                                dataSet.Tables["DTC"].Columns[DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE")],
                                                                dataSet.Tables["Description"].Columns[DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE")]);

            dataSet.Relations.Add(descriptionRelation);
            this.ultraGrid1.DataSource = dataSet;

            // Band 1 is the Description child band. Its code column is hidden because the parent
            // row already shows the code.
            this.ultraGrid1.DisplayLayout.Bands[1].Columns[0].Hidden = true;
        }

        protected void ClearGrid()
        {
            DataSet dataSet = (DataSet)this.ultraGrid1.DataSource;

            // Clear empties both tables. AcceptChanges then commits, so no pending row changes are
            // left in the DataSet.
            dataSet.Clear();
            dataSet.AcceptChanges();
        }

        /// <summary>
        /// Runs from the grid's InitializeLayout handler and indexes columns by position, so it
        /// depends on the column order in InitializeGrid.
        /// </summary>
        protected void SetColumnWidths()
        {
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 50;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 50;
            this.ultraGrid1.DisplayLayout.Bands[0].Columns[2].Width = 25;

            this.ultraGrid1.DisplayLayout.Bands[1].Columns[0].Width = 1;
            this.ultraGrid1.DisplayLayout.Bands[1].Columns[1].Width = 35;
            this.ultraGrid1.DisplayLayout.Bands[1].Columns[2].Width = 150;
        }

        /// <summary>
        /// Callers must pass a non-null code, since the first character is read below; an empty
        /// string is ignored.
        /// </summary>
        protected void DisplayDTC(string dtc)
        {
            DataSet dataSet = (DataSet)this.ultraGrid1.DataSource;

            if (dtc == "")
            {
                return;
            }

            // Keeps each code to one parent row, as the relation's uniqueness constraint requires.
            // A code such as "P0301" that is reported twice is added only once.
            if (IsDTCInGrid(dtc))
            {
                return;
            }

            string category;
            // Example: "P0301" gives 'P', so the category is the powertrain string, and "U0100"
            // gives the network-error string.
            char dtcType = dtc[0];

            switch (dtcType)
            {
                case 'P':
                    category = DynoScanStrings.Strings.GetString("IDS_POWERTRAIN");
                    break;

                case 'B':
                    category = DynoScanStrings.Strings.GetString("IDS_BODY");
                    break;

                case 'C':
                    category = DynoScanStrings.Strings.GetString("IDS_CHASSIS");
                    break;

                case 'U':
                    category = DynoScanStrings.Strings.GetString("IDS_NETWORK_ERROR");
                    break;

                // Any other first letter, including lower case, leaves the category empty.
                default:
                    category = "";
                    break;
            }

            // Only two values are supplied, so the MIL column stays empty until
            // DisplayDTCCausedMIL fills it.
            dataSet.Tables["DTC"].Rows.Add(new object[] { dtc, category });

            //Add a description row for each matching definition
            DynoScanStrings.DTCResultCollection results = DynoScanStrings.DTC.FindDTCDefinitions(dtc);            

            foreach (DynoScanStrings.DTCResult result in results)
            {
                // Each result's name goes into the database column and its text into the
                // description column.
                dataSet.Tables["Description"].Rows.Add(new object[] { dtc, result.name, result.description });
            }

            if (results.Count == 0)
            {
                // With no definitions, one placeholder row still gives the code a child row.
                dataSet.Tables["Description"].Rows.Add(new object[] { dtc, "n/a", DynoScanStrings.Strings.GetString("IDS_DTC_NOT_FOUND") });
            }
        }

        /// <summary>
        /// Each element goes through the same empty and duplicate filtering as a single code.
        /// </summary>
        protected void DisplayDTC(string[] dtcs)
        {
            foreach (string dtc in dtcs)
            {
                this.DisplayDTC(dtc);
            }
        }

        /// <summary>
        /// Searches only the top-level code rows and marks the first match. A code not yet shown is
        /// ignored, so it must be displayed before it is marked.
        /// </summary>
        protected void DisplayDTCCausedMIL(string dtc)
        {
            if (dtc == null)
            {
                return;
            }

            //Go through the list to find the matching DTC
            foreach (UltraGridRow row in this.ultraGrid1.Rows)
            {
                if ((string)(row.Cells[DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE")].Value) == dtc)
                {
                    //Add an indication that the DTC caused the MIL to be turned on
                    row.Cells[2].Value = DynoScanStrings.Strings.GetString("IDS_YES");
                    break;
                }
            }
        }

        protected bool IsDTCInGrid(string dtc)
        {
            // Linear scan of the parent rows, comparing the code column by its localized name.
            foreach (UltraGridRow row in this.ultraGrid1.Rows)
            {
                if ((string)(row.Cells[DynoScanStrings.Strings.GetString("IDS_DIAGNOSTIC_TROUBLE_CODE")].Value) == dtc)
                {
                    return true;
                }
            }

            return false;
        }

        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Matches the tool key, not the localized caption.
            if (e.Tool.Key == "Clear DTCs")
            {
                ClearDTCs();
            }
        }

        private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
        {
            SetColumnWidths();
        }

        private void ultraGrid1_AfterRowActivate(object sender, EventArgs e)
        {
            // Clears activation as soon as a row is activated, so no row stays active in the grid.
            this.ultraGrid1.ActiveRow = null;
        }
    }
}
