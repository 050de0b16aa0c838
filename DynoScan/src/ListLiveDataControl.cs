/*
 * Shows live readings as a grid with one row per parameter, holding its name, value, units, min,
 * max and a bar. Assigning parameters, or accepting the edit dialog, runs PopulateGrid, which
 * builds the rows and one MinMaxTracker per parameter in the same order. OnUpdateRequestMessages
 * starts the live data manager for each valid parameter. OnParsedLiveData then finds each
 * reading's row by position and writes its value, bar and running min/max. Menu items and the
 * close button pass pane add and delete requests to the base class, and reset events clear the
 * trackers and cells.
 */
using System;
using Infragistics.Win.UltraWinToolbars;
using DynoScanCommon;
using System.Data;

namespace DynoScan
{
	public class ListLiveDataControl : LiveDataControlBase
	{
		/// <summary>
		/// Holds one tracker per parameter at the same index as its grid row. It is null until
		/// PopulateGrid first runs with a non-empty list, and an empty list leaves the previous
		/// array in place.
		/// </summary>
		MinMaxTracker[] minMaxTracker;
		/// <summary>
		/// The array order sets the row order, and OnParsedLiveData relies on that when it matches
		/// readings to rows.
		/// </summary>
		DynoScanCommon.Parameter[] parameters;
		private System.Windows.Forms.Panel mainPanel;
		private DynoScan.DsControls.DsPanelTitleBarOptionsButton dsPanelTitleBarOptionsButton1;
		private DsPanelTitleBar dsPanelTitleBar1;
		private DsUltraGrid ultraGrid1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ListLiveDataControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ListLiveDataControl_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ListLiveDataControl_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _ListLiveDataControl_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.Misc.UltraButton closeButton;
		private System.Windows.Forms.Label hint;
		private System.ComponentModel.IContainer components;

		DynoScanCommon.OBD m_obd = new DynoScanCommon.OBD();

		/// <summary>
		/// InitializeComponent must run before InitializeGrid, because the grid the table is bound
		/// to is created there. The handlers attached below are detached again in Dispose(bool).
		/// </summary>
		public ListLiveDataControl()
		{
			InitializeComponent();
			InitializeGrid();
			closeButton.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
			closeButton.Appearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
			closeButton.Appearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
			closeButton.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

			ResetDisplayedData += new ResetDisplayedDataEventHandler(ResetDisplayedDataEvent);
			ClearAllParameters += new ClearAllParametersEventHandler(ListLiveDataControl_ClearAllParameters);

			LiveDataEnabled = true;

			dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_LIST");
			// Only the captions are localized. The tool keys stay as the literal strings
			// ultraToolbarsManager1_ToolClick compares against, so a key renamed here must also be
			// renamed there.
			ultraToolbarsManager1.Tools["Edit Parameters"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_EDIT_PARAMETERS");
			ultraToolbarsManager1.Tools["Add Graph Pane"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ADD_GRAPH_PANE");
			ultraToolbarsManager1.Tools["Add List Pane"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ADD_LIST_PANE");
			ultraToolbarsManager1.Tools["Delete Pane"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_DELETE_PANE");
			ultraToolbarsManager1.Tools["Reset Min Max"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_RESET_MIN_MAX");
			dsPanelTitleBarOptionsButton1.Text = DynoScanStrings.Strings.GetString("IDS_OPTIONS");
			hint.Text = DynoScanStrings.Strings.GetString("IDS_RIGHT_MOUSE_CLICK_HINT");
		}

		~ListLiveDataControl()
		{
			// The finalizer releases the OBD instance of a control never disposed; Dispose(bool)
			// releases it otherwise.
			m_obd.Dispose();
		}

		/// <summary>
		/// Matching parameters are appended to the collection passed in; entries already in it are
		/// kept.
		/// </summary>
		public override void GetSelectedParameters(ref DynoScanCommon.ParameterCollection parameterCollection)
		{
			// Only valid parameters are handed out; a null list adds nothing.
			if (parameters == null) return;
			foreach (DynoScanCommon.Parameter parameter in parameters)
				if (parameter.Valid) parameterCollection.Add(parameter);
		}

		public override DynoScanCommon.Parameter[] Parameters 
		{
			get { return( parameters ); }
			// Assigning the parameters always rebuilds the grid, which also resets min/max
			// tracking.
			set { parameters = value; PopulateGrid(); }
		}

		/// <summary>
		/// Each font field is copied onto the layout-level appearance, so it applies to every grid
		/// cell that does not set its own font.
		/// </summary>
		public override void SetFontData(Infragistics.Win.FontData f, System.Drawing.Color fontColor)
		{
			ultraGrid1.DisplayLayout.Appearance.FontData.Bold = f.Bold;
			ultraGrid1.DisplayLayout.Appearance.FontData.Italic =  f.Italic;
			ultraGrid1.DisplayLayout.Appearance.FontData.Name =  f.Name;
			ultraGrid1.DisplayLayout.Appearance.FontData.SizeInPoints =  f.SizeInPoints;
			ultraGrid1.DisplayLayout.Appearance.ForeColor =  fontColor;
		}

		protected override void Dispose( bool disposing )
		{
			// Live data is turned off before the components are released, so no more readings are
			// written into a grid that is being disposed.
			LiveDataEnabled = false;
			// A newly created delegate still removes the handler, because delegates compare equal
			// by target and method.
			ResetDisplayedData -= new ResetDisplayedDataEventHandler(ResetDisplayedDataEvent);
			ClearAllParameters -= new ClearAllParametersEventHandler(ListLiveDataControl_ClearAllParameters);
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			if( disposing )
			{
				m_obd.Dispose();
			}
			base.Dispose( disposing );
		}
		#region Component Designer generated code
		/// <summary>
		/// The "Options" popup is shared by the panel's right-click menu and the title-bar options
		/// button through PopupItemKey, so both show the same five tools.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ListLiveDataControl));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("", -1);
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Options");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
			Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Parameters");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Min Max");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Pane");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Parameters");
			Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Reset Min Max");
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			this.mainPanel = new System.Windows.Forms.Panel();
			this.hint = new System.Windows.Forms.Label();
			this.closeButton = new Infragistics.Win.Misc.UltraButton();
			this.ultraGrid1 = new DynoScan.DsUltraGrid();
			this.dsPanelTitleBarOptionsButton1 = new DynoScan.DsControls.DsPanelTitleBarOptionsButton();
			this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
			this.dsPanelTitleBar1 = new DsPanelTitleBar();
			this._ListLiveDataControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ListLiveDataControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ListLiveDataControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
			this.SuspendLayout();
			// mainPanel
			this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.ultraToolbarsManager1.SetContextMenuUltra(this.mainPanel, "Options");
			this.mainPanel.Controls.Add(this.hint);
			this.mainPanel.Controls.Add(this.closeButton);
			this.mainPanel.Controls.Add(this.ultraGrid1);
			this.mainPanel.Controls.Add(this.dsPanelTitleBarOptionsButton1);
			this.mainPanel.Controls.Add(this.dsPanelTitleBar1);
			this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.mainPanel.Location = new System.Drawing.Point(0, 0);
			this.mainPanel.Name = "mainPanel";
			this.mainPanel.Size = new System.Drawing.Size(528, 192);
			this.mainPanel.TabIndex = 0;
			// hint
			this.hint.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.hint.Location = new System.Drawing.Point(191, 67);
			this.hint.Name = "hint";
			this.hint.Size = new System.Drawing.Size(144, 56);
			this.hint.TabIndex = 10;
			this.hint.Text = "Right mouse click here.";
			this.hint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// closeButton
			this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
			this.closeButton.Appearance = appearance1;
			this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
			this.closeButton.ImageSize = new System.Drawing.Size(21, 21);
			this.closeButton.Location = new System.Drawing.Point(501, 0);
			this.closeButton.Name = "closeButton";
			this.closeButton.ShowFocusRect = false;
			this.closeButton.ShowOutline = false;
			this.closeButton.Size = new System.Drawing.Size(25, 22);
			this.closeButton.SupportThemes = false;
			this.closeButton.TabIndex = 9;
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// ultraGrid1
			this.ultraGrid1.DisplayLayout.AddNewBox.Prompt = "Add ...";
			appearance2.BorderColor = System.Drawing.SystemColors.Control;
			appearance2.FontData.Bold = Infragistics.Win.DefaultableBoolean.True;
			appearance2.FontData.Name = "Arial";
			appearance2.FontData.SizeInPoints = 11F;
			this.ultraGrid1.DisplayLayout.Appearance = appearance2;
			this.ultraGrid1.DisplayLayout.AutoFitColumns = true;
			ultraGridBand1.LevelCount = 2;
			this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ultraGrid1.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column.";
			this.ultraGrid1.DisplayLayout.Override.NullText = "";
			this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGrid1.DisplayLayout.ViewStyleBand = Infragistics.Win.UltraWinGrid.ViewStyleBand.Horizontal;
			this.ultraGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraGrid1.Location = new System.Drawing.Point(0, 23);
			this.ultraGrid1.Name = "ultraGrid1";
			this.ultraGrid1.Size = new System.Drawing.Size(526, 167);
			this.ultraGrid1.TabIndex = 7;
			this.ultraGrid1.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.ultraGrid1_InitializeLayout);
			// dsPanelTitleBarOptionsButton1
			this.dsPanelTitleBarOptionsButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			appearance4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance4.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance4.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance4.TextHAlign = Infragistics.Win.HAlign.Right;
			this.dsPanelTitleBarOptionsButton1.Appearance = appearance4;
			this.dsPanelTitleBarOptionsButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBottom;
			this.dsPanelTitleBarOptionsButton1.Location = new System.Drawing.Point(288, 0);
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
			// ultraToolbarsManager1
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
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5});
			buttonTool6.SharedProps.Caption = "Add Graph Pane";
			buttonTool7.SharedProps.Caption = "Add List Pane";
			buttonTool8.SharedProps.Caption = "Delete Pane";
			buttonTool9.SharedProps.Caption = "Edit Parameters";
			buttonTool10.SharedProps.Caption = "Reset Min Max";
			this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
			this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
			// dsPanelTitleBar1
			appearance5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(89)), ((System.Byte)(135)), ((System.Byte)(214)));
			appearance5.BackColor2 = System.Drawing.Color.FromArgb(((System.Byte)(7)), ((System.Byte)(59)), ((System.Byte)(150)));
			appearance5.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
			appearance5.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			appearance5.TextVAlign = Infragistics.Win.VAlign.Middle;
			this.dsPanelTitleBar1.Appearance = appearance5;
			this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
			this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))), System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
			this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
			this.dsPanelTitleBar1.Size = new System.Drawing.Size(526, 23);
			this.dsPanelTitleBar1.TabIndex = 5;
			this.dsPanelTitleBar1.Text = "List";
			// _ListLiveDataControl_Toolbars_Dock_Area_Left
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.Name = "_ListLiveDataControl_Toolbars_Dock_Area_Left";
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 192);
			this._ListLiveDataControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
			// _ListLiveDataControl_Toolbars_Dock_Area_Right
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(528, 0);
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.Name = "_ListLiveDataControl_Toolbars_Dock_Area_Right";
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 192);
			this._ListLiveDataControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
			// _ListLiveDataControl_Toolbars_Dock_Area_Top
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.Name = "_ListLiveDataControl_Toolbars_Dock_Area_Top";
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(528, 0);
			this._ListLiveDataControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
			// _ListLiveDataControl_Toolbars_Dock_Area_Bottom
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(158)), ((System.Byte)(190)), ((System.Byte)(245)));
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 192);
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.Name = "_ListLiveDataControl_Toolbars_Dock_Area_Bottom";
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(528, 0);
			this._ListLiveDataControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
			// ListLiveDataControl
			this.Controls.Add(this.mainPanel);
			this.Controls.Add(this._ListLiveDataControl_Toolbars_Dock_Area_Left);
			this.Controls.Add(this._ListLiveDataControl_Toolbars_Dock_Area_Right);
			this.Controls.Add(this._ListLiveDataControl_Toolbars_Dock_Area_Top);
			this.Controls.Add(this._ListLiveDataControl_Toolbars_Dock_Area_Bottom);
			this.Name = "ListLiveDataControl";
			this.Size = new System.Drawing.Size(528, 192);
			this.mainPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		protected override void OnUpdateRequestMessages()
		{
			if (parameters == null) return;
			// The manager comes from its static Instance() accessor rather than from a field of
			// this control.
			LiveDataManager mgr = LiveDataManager.Instance();
			foreach (DynoScanCommon.Parameter parameter in parameters)
			{
				// Only valid parameters ask the live data manager for data, at the speed each one
				// sets.
				if (parameter.Valid)
					mgr.Start(parameter.Source, (ushort)parameter.Speed);
			}
		}

		protected override void OnParsedLiveData(DynoScanCommon.LiveData data)
		{
			// Any exception thrown while one reading is applied is swallowed, so a bad reading or
			// a row/tracker mismatch leaves the grid unchanged and does not stop the live data
			// flow.
			try
			{
				// Calculated readings with mode 2 are never shown in the list, so they are dropped
				// before any row is looked up.
				if (data.dataSource.type == DataSourceType.Calculated && data.dataSource.mode == 2) return;
				// This check also keeps an empty pane from indexing minMaxTracker, which can still
				// be null.
				if (parameters == null || ultraGrid1.Rows == null) return;

				// Skipping the increment for unmatched parameters would write values into the
				// wrong row.
				int ix = 0;
				// Rows are matched by position: the ix-th parameter is the ix-th grid row and the
				// ix-th tracker, so ix advances for every parameter, matched or not, valid or not.
				foreach (DynoScanCommon.Parameter parameter in parameters)
				{
					if (IsMatchingData(data, parameter))
					{
						// Converts the incoming reading to the units chosen for this row, so the
						// value, min/max and bar all use the same unit system as the Units column.
						if (parameter.Metric) data.ToMetric();
						else data.ToEnglish();

						// Cells are found by the localized column names that InitializeGrid used,
						// so a lookup string here must match the name the column was added with.
						ultraGrid1.Rows[ix].Cells[DynoScanStrings.Strings.GetString("IDS_VALUE")].Value = data.valueStr;
						// Set runs before MinStr and MaxStr are read, so the min/max shown already
						// includes the current reading.
						minMaxTracker[ix].Set(data.valueFloat, data.valueStr);

						ultraGrid1.Rows[ix].Cells[DynoScanStrings.Strings.GetString("IDS_BAR_GRAPH")].Value = BarPercentage(data);
						ultraGrid1.Rows[ix].Cells[DynoScanStrings.Strings.GetString("IDS_MIN")].Value = minMaxTracker[ix].MinStr;
						ultraGrid1.Rows[ix].Cells[DynoScanStrings.Strings.GetString("IDS_MAX")].Value = minMaxTracker[ix].MaxStr;

					}
					ix++;
				}
			}
			catch (System.Exception)
			{
			}
		}

		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// Every menu action runs between BeginUIBusy and EndUIBusy, so only one key is
			// expected to match.
			MainForm.BeginUIBusy();
			if (e.Tool.Key == "Edit Parameters")
			{
				// The PID builder files are loaded before the dialog is built, so the editor can
				// use them when it opens.
				MainApp.LoadPidBuilderFiles();
				// The dialog gets the current parameters; if it is cancelled, the parameters, grid
				// and live data requests stay as they were.
				ParameterEdit pe = new ParameterEdit(parameters, 512);
				if (pe.ShowDialog() ==  System.Windows.Forms.DialogResult.OK)
				{
					// The new set is taken only on OK; after that the grid is rebuilt and live
					// data requests are refreshed for the new parameters.
					parameters = pe.Parameters;
					PopulateGrid();
					DynoScanCommon.MessageHandler.FireUpdateRequestMessages();
				}
			}
			if (e.Tool.Key == "Add Graph Pane")
			{
				FireAddGraphWindow();
			}
			if (e.Tool.Key == "Add List Pane")
			{
				FireAddListWindow();
			}
			if (e.Tool.Key == "Delete Pane")
			{
				// The base class receives this control, so the pane to delete is the one whose
				// menu was used.
				FireDeleteWindow(this);
			}
			if (e.Tool.Key == "Reset Min Max")
			{
				ResetDisplay();
			}
			MainForm.EndUIBusy();
		}

		#region Grid Initialization and Populating.
		/// <summary>
		/// Binds a six-column DataTable as the grid's data source. PopulateGrid later gets the same
		/// table back by casting DataSource, so the table must stay bound.
		/// </summary>
		private void InitializeGrid()
		{
			DataTable tbl = new DataTable("List");
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_PARAMETER"), typeof(string));
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_VALUE"), typeof(string));
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_UNITS"), typeof(string));
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_MIN"), typeof(string));
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_MAX"), typeof(string));
			// The bar column holds an integer from 0 to 100, filled in by BarPercentage.
			tbl.Columns.Add(DynoScanStrings.Strings.GetString("IDS_BAR_GRAPH"), typeof(int));
			ultraGrid1.DataSource = tbl;
			// Column 5 is the bar graph column; its position comes from the order the columns are
			// added above.
			ultraGrid1.DisplayLayout.Bands[0].Columns[5].CellAppearance.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			Infragistics.Win.UltraWinGrid.ColumnsCollection columns = this.ultraGrid1.DisplayLayout.Bands[0].Columns;
			// The progress bar is added to the grid's Controls so it can serve as the bar column's
			// editor control.
			Infragistics.Win.UltraWinProgressBar.UltraProgressBar control2 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			control2.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			control2.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			this.ultraGrid1.Controls.Add(control2);
			// The progress bar becomes the editor for the integer bar column, so each cell draws
			// its 0..100 value as a bar.
			columns[5].EditorControl = control2;

		}

		/// <summary>
		/// Fills only the Parameter and Units cells. Value, Min, Max and Bar start empty and are
		/// written by OnParsedLiveData as readings arrive.
		/// </summary>
		private void PopulateGrid()
		{
			DataTable tbl = (DataTable)ultraGrid1.DataSource;
			if (tbl == null) return;
			// Old rows are cleared first, so an empty or null parameter list leaves an empty grid
			// with only the hint showing.
			tbl.Rows.Clear();
			if ((parameters == null) || (parameters.Length == 0))
			{
				hint.Visible = true;
				return;
			}
			hint.Visible = false;
			DynoScanCommon.LiveDataInfo ldi = new DynoScanCommon.LiveDataInfo();
			// Trackers are rebuilt whenever the grid is repopulated, one per parameter, so min/max
			// restart from empty after every parameter change.
			minMaxTracker = new MinMaxTracker[parameters.Length];
			for (int i = 0; i < minMaxTracker.Length; i++) minMaxTracker[i] = new MinMaxTracker();
			int ix = 0;
			DataRow row;
			foreach(DynoScanCommon.Parameter parameter in parameters)
			{
				// Create fills ldi with the name, units and ranges for this source, and the same
				// instance is reused for every parameter.
				ldi.Create(parameter.Source);
				// A source that yields no name clears every parameter, so one unknown source
				// empties the whole pane rather than leaving a gap in the row order.
				if (ldi.name == null)
				{
					ListLiveDataControl_ClearAllParameters();
					return;
				}
				row = tbl.NewRow();
				row[DynoScanStrings.Strings.GetString("IDS_PARAMETER")] = ldi.name;
				// The units chosen here follow the same Metric flag that OnParsedLiveData uses to
				// convert readings, so the Units column matches the displayed values.
				if (parameter.Metric) row[DynoScanStrings.Strings.GetString("IDS_UNITS")] = ldi.metric.units;
				else row[DynoScanStrings.Strings.GetString("IDS_UNITS")] = ldi.english.units;
                tbl.Rows.Add(row);
				ix++;
			}
		}

		/// <summary>
		/// Builds a new LiveDataInfo for the reading's source on every call and reads the range for
		/// the unit system chosen by the reading's metric flag.
		/// </summary>
		private int BarPercentage(DynoScanCommon.LiveData data)
		{
			DynoScanCommon.LiveDataInfo ldi = new DynoScanCommon.LiveDataInfo();
			ldi.Create(data.dataSource);
			float rtn;
			// Bar fill is the distance from the range minimum as a percentage of the range,
			// clamped to 0..100. Example: min 0, max 8000, value 2000 gives 100 * 2000 / 8000 =
			// 25.
			if (data.metric) rtn = 100.0F * (((float)System.Math.Abs(data.valueFloat - ldi.metric.floatMin)) / (ldi.metric.floatMax - ldi.metric.floatMin));
			else rtn = 100.0F * (((float)System.Math.Abs(data.valueFloat - ldi.english.floatMin)) / (ldi.english.floatMax - ldi.english.floatMin));
			// Values outside the range are clamped, so the bar stays full or empty instead of
			// overflowing.
			if (rtn < 0.0F) rtn = 0.0F;
			else if (rtn > 100.0F) rtn = 100.0F;
			// Convert.ToInt32 rounds to the nearest integer, and exact halves go to the even one.
			// For example 24.5 gives 24 and 25.5 gives 26.
			return Convert.ToInt32(rtn);
		}

		/// <summary>
		/// Clears the trackers and the Value, Min and Max cells. The bar column keeps its last
		/// value until the next reading.
		/// </summary>
		private void ResetDisplay()
		{
			if (minMaxTracker != null)
				foreach (MinMaxTracker mmt in minMaxTracker)
					mmt.Reset();
			if (ultraGrid1.Rows != null)
				foreach(Infragistics.Win.UltraWinGrid.UltraGridRow row in ultraGrid1.Rows)
				{
					// Clearing the cells together with the trackers keeps the displayed min/max
					// from showing values the trackers no longer hold.
					row.Cells[DynoScanStrings.Strings.GetString("IDS_MIN")].Value = null;
					row.Cells[DynoScanStrings.Strings.GetString("IDS_MAX")].Value = null;
					row.Cells[DynoScanStrings.Strings.GetString("IDS_VALUE")].Value = null;
				}
		}

		/// <summary>
		/// Pixel widths are set per column: 150 for the name, 30 for each of the four text columns
		/// and 100 for the bar.
		/// </summary>
		private void SetColumnWidths()
		{
			// Widths are set by index and so depend on the column order in InitializeGrid.
			ultraGrid1.DisplayLayout.Bands[0].Columns[0].Width = 150;
			ultraGrid1.DisplayLayout.Bands[0].Columns[1].Width = 30;
			ultraGrid1.DisplayLayout.Bands[0].Columns[2].Width = 30;
			ultraGrid1.DisplayLayout.Bands[0].Columns[3].Width = 30;
			ultraGrid1.DisplayLayout.Bands[0].Columns[4].Width = 30;
			ultraGrid1.DisplayLayout.Bands[0].Columns[5].Width = 100;
		}

		/// <summary>
		/// This handler runs when the grid sets up the layout of its bound columns, so the widths
		/// are applied after the columns exist.
		/// </summary>
		private void ultraGrid1_InitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e)
		{
			SetColumnWidths();
		}
		#endregion

		/// <summary>
		/// Handles the base class's ResetDisplayedData event with the same reset as the menu's
		/// "Reset Min Max" item.
		/// </summary>
		private void ResetDisplayedDataEvent()
		{
			ResetDisplay();
		}

		/// <summary>
		/// The close button has the same effect as the "Delete Pane" menu item.
		/// </summary>
		private void closeButton_Click(object sender, System.EventArgs e)
		{
			FireDeleteWindow(this);
		}

		/// <summary>
		/// PopulateGrid then clears the rows and shows the hint. It returns before rebuilding the
		/// trackers, so the old tracker array stays until the next non-empty list.
		/// </summary>
		private void ListLiveDataControl_ClearAllParameters()
		{
			// Uses an empty array rather than null, so later loops over the parameters run zero
			// times.
			parameters = new DynoScanCommon.Parameter[0];
			PopulateGrid();
		}
	}
}
