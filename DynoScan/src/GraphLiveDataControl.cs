/*
 * Shows a pane that plots the chosen parameters as a line graph, with a centred hint label over
 * the graph while it has no valid parameter. A toolbar manager with a hidden toolbar holds one
 * "Options" popup, which opens both as the right-click menu of the main panel and from the title
 * bar's options button. Its menu actions are routed by tool key to a parameter editor dialog or to
 * add and delete requests. The constructor subscribes to static reset and clear-all events, and
 * Dispose must remove those subscriptions and close the graph.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using System.Resources;
using DynoScanCommon;
using DynoScanStrings;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win;

namespace DynoScan
{
	/// <summary>
	/// Live data pane that shows the selected parameters as a line graph.
	/// </summary>
	public class GraphLiveDataControl : LiveDataControlBase
	{ 
		#region Generate New Definitions
		#region Generate New Control Definition


		//Declare an ultraToolbarManager
		Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;

		// Declare dock area controls that are created when the toolbar manager is instantiated
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GraphLiveDataControl_Toolbars_Dock_Area_Top;
		/// <summary>
		/// The four dock areas are given zero thickness in InitializeComponent, and the single
		/// toolbar is hidden, so the manager contributes only menus and no visible toolbar.
		/// </summary>
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GraphLiveDataControl_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GraphLiveDataControl_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _GraphLiveDataControl_Toolbars_Dock_Area_Right;


		/// <summary>
		/// Fills the control and hosts the title bar, options button, close button, graph and hint;
		/// right-clicking it opens the "Options" popup.
		/// </summary>
		private System.Windows.Forms.Panel mainPanel;
        private DsPanelTitleBar dsPanelTitleBar1;
        private DsControls.DsPanelTitleBarOptionsButton dsPanelTitleBarOptionsButton1;
        /// <summary>
        /// Holds the parameter array that the Parameters property, GetSelectedParameters and
        /// ShowHideHint all read; this class keeps no copy of its own.
        /// </summary>
        private LineGraphControl lineGraphControl1;
        private Infragistics.Win.Misc.UltraButton closeButton;
        /// <summary>
        /// Anchored to no edge, so it keeps its designer position inside the panel.
        /// </summary>
        private System.Windows.Forms.Label hint;

        #endregion Generate New Control Definition
        #endregion Generate New Definitions

		#region Constructors And Destructor

		/// <summary>
		/// Main constructor
		/// </summary>
		/// <remarks>
		/// Creates the components referenced by this panel and
		/// prepares them for use.
		/// </remarks>
		public GraphLiveDataControl()
		{

			// Must run first, because every later line uses controls and tools it creates.
			InitializeComponent();

            // The close button's Appearance is the same object that holds its image, so these
            // gradient colours are added to it rather than replacing it.
            closeButton.Appearance.BackColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientLight;
            closeButton.Appearance.BackColor2 = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderGradientDark;
            closeButton.Appearance.ForeColor = Infragistics.Win.Office2003Colors.OutlookNavPaneCurrentGroupHeaderForecolor;
            closeButton.Appearance.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;

            // These are static events, so every graph pane subscribes and each pane reacts to a
            // reset or a clear-all raised anywhere.
            LiveDataControlBase.ResetDisplayedData += new LiveDataControlBase.ResetDisplayedDataEventHandler(ResetDisplayedDataEvent);
            LiveDataControlBase.ClearAllParameters += new LiveDataControlBase.ClearAllParametersEventHandler(GraphLiveDataControl_ClearAllParameters);

            // Captions are replaced with localized strings after InitializeComponent, overriding
            // the literal texts set by the designer.
            this.dsPanelTitleBar1.Text = Strings.GetString("IDS_GRAPH");
            // Tools are looked up by key, so these keys must match the keys created in
            // InitializeComponent and tested in the click handler.
            this.ultraToolbarsManager1.Tools["Edit Parameters"].SharedProps.Caption = Strings.GetString("IDS_EDIT_PARAMETERS");
            this.ultraToolbarsManager1.Tools["Add Graph Pane"].SharedProps.Caption = Strings.GetString("IDS_ADD_GRAPH_PANE");
            this.ultraToolbarsManager1.Tools["Add List Pane"].SharedProps.Caption = Strings.GetString("IDS_ADD_LIST_PANE");
            this.ultraToolbarsManager1.Tools["Delete Pane"].SharedProps.Caption = Strings.GetString("IDS_DELETE_PANE");
            this.dsPanelTitleBarOptionsButton1.Text = Strings.GetString("IDS_OPTIONS");
            this.hint.Text = Strings.GetString("IDS_RIGHT_MOUSE_CLICK_HINT");
        }


		#endregion Constructors And Destructor

		#region Public Methods

		/// <summary>
		/// Collects the valid parameters shown by this pane.
		/// </summary>
		/// <param name="parameterCollection">
		/// The collection the valid parameters are added to.
		/// </param>
		public override void GetSelectedParameters( ref ParameterCollection parameterCollection )
		{
            // A graph with no parameter array yet contributes nothing and the collection is left
            // unchanged.
            if (this.lineGraphControl1.Parameters == null)
            {
                return;
            }
			
			// Entries are added in the graph's array order; for example [A valid, B invalid, C
			// valid] adds A and then C. Nothing here checks whether the collection already holds
			// an entry.
			foreach ( Parameter viewerParameter in this.lineGraphControl1.Parameters )
			{
				// Only valid parameters are added; invalid entries in the graph's array are
				// skipped.
				if ( viewerParameter.Valid )
				{
					//Found a valid entry for this parameter
					parameterCollection.Add ( viewerParameter );
				}
			}
		}

        /// <summary>
        /// Parameters used for this instance 
        /// </summary>
        public override Parameter[] Parameters
        {
            get
            {
                // Reads straight from the graph, so any change the graph makes to its array is
                // seen here.
                return this.lineGraphControl1.Parameters;
            }
            set
            {
                // Every assignment refreshes the hint, so the hint shows whenever no valid
                // parameter remains.
                this.lineGraphControl1.Parameters = value;
                // Must run after the assignment, since it tests the graph's new array.
                this.ShowHideHint();
            }
        }


        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Disposes of the components used by this control.
        /// </summary>
        /// <param name="disposing">
        /// true if this function is disposing of the controls.
        /// </param>
		protected override void Dispose( bool disposing )
		{
			// Removing a freshly created delegate works because delegates compare equal by target
			// and method. Without it, the static events would keep calling this pane and keep it
			// reachable after disposal.
			LiveDataControlBase.ResetDisplayedData -= new LiveDataControlBase.ResetDisplayedDataEventHandler(ResetDisplayedDataEvent);
			LiveDataControlBase.ClearAllParameters -= new LiveDataControlBase.ClearAllParametersEventHandler(GraphLiveDataControl_ClearAllParameters);
			// The graph is closed before the components are released, and on both dispose paths.
			this.lineGraphControl1.Close ();
			// The container owns the toolbar manager, which was created with this.components, so
			// the manager is released here only on the disposing path.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			// Called last, so the base class is disposed after this pane's own resources.
			base.Dispose( disposing );
		}
		#endregion Protected Methods
		#region Generate New Designer Code

		/// <summary>
		/// Filled in InitializeComponent and released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

        #region Private Methods



        /// <summary>
        /// Initializes the GUI components.
		/// </summary>
        /// <remarks>
        /// All GUI components are created and laid out within this function.
        /// </remarks>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool graphRightClickMenu = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Delete Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Edit Parameters");
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DynoScan.GraphLiveDataControl));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.mainPanel = new System.Windows.Forms.Panel();
            this.hint = new System.Windows.Forms.Label();
            this.closeButton = new Infragistics.Win.Misc.UltraButton();
            this.lineGraphControl1 = new DynoScan.LineGraphControl();
            this.dsPanelTitleBarOptionsButton1 = new DynoScan.DsControls.DsPanelTitleBarOptionsButton();
            this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.OfficeXP;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.Text = "Options";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            graphRightClickMenu});
            ultraToolbar1.Visible = false;
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            popupMenuTool1.SharedProps.Caption = "Options";
            popupMenuTool1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4});
            buttonTool5.SharedProps.Caption = "Add Graph Pane";
            buttonTool6.SharedProps.Caption = "Add List Pane";
            buttonTool7.SharedProps.Caption = "Delete Pane";
            buttonTool8.SharedProps.Caption = "Edit Parameters";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ultraToolbarsManager1.SetContextMenuUltra(this.mainPanel, "Options");
            this.mainPanel.Controls.Add(this.hint);
            this.mainPanel.Controls.Add(this.closeButton);
            this.mainPanel.Controls.Add(this.lineGraphControl1);
            this.mainPanel.Controls.Add(this.dsPanelTitleBarOptionsButton1);
            this.mainPanel.Controls.Add(this.dsPanelTitleBar1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(0, 0);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Size = new System.Drawing.Size(560, 208);
            this.mainPanel.TabIndex = 2;
            // 
            // hint
            // 
            this.hint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.hint.BackColor = System.Drawing.Color.White;
            this.hint.Location = new System.Drawing.Point(207, 88);
            this.hint.Name = "hint";
            this.hint.Size = new System.Drawing.Size(144, 56);
            this.hint.TabIndex = 9;
            this.hint.Text = "Right mouse click here.";
            this.hint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // closeButton
            // 
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.closeButton.Appearance = appearance1;
            this.closeButton.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            this.closeButton.ImageSize = new System.Drawing.Size(21, 21);
            this.closeButton.Location = new System.Drawing.Point(533, 0);
            this.closeButton.Name = "closeButton";
            this.closeButton.ShowFocusRect = false;
            this.closeButton.ShowOutline = false;
            this.closeButton.Size = new System.Drawing.Size(25, 22);
            this.closeButton.SupportThemes = false;
            this.closeButton.TabIndex = 8;
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // lineGraphControl1
            // 
            this.lineGraphControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lineGraphControl1.LiveDataEnabled = true;
            this.lineGraphControl1.Location = new System.Drawing.Point(0, 23);
            this.lineGraphControl1.Name = "lineGraphControl1";
            this.lineGraphControl1.Size = new System.Drawing.Size(558, 183);
            this.lineGraphControl1.TabIndex = 7;
            // 
            // dsPanelTitleBarOptionsButton1
            // 
            this.dsPanelTitleBarOptionsButton1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance2.TextHAlign = Infragistics.Win.HAlign.Center;
            this.dsPanelTitleBarOptionsButton1.Appearance = appearance2;
            this.dsPanelTitleBarOptionsButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCaptionButton;
            this.dsPanelTitleBarOptionsButton1.Location = new System.Drawing.Point(320, 0);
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
            // dsPanelTitleBar1
            // 
            appearance14.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance14.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance14.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance14.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance14.TextVAlign = Infragistics.Win.VAlign.Bottom;
            this.dsPanelTitleBar1.Appearance = appearance14;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(558, 23);
            this.dsPanelTitleBar1.TabIndex = 5;
            this.dsPanelTitleBar1.Text = "Graph";
            // 
            // _GraphLiveDataControl_Toolbars_Dock_Area_Top
            // 
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.Name = "_GraphLiveDataControl_Toolbars_Dock_Area_Top";
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(560, 0);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GraphLiveDataControl_Toolbars_Dock_Area_Bottom
            // 
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 208);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.Name = "_GraphLiveDataControl_Toolbars_Dock_Area_Bottom";
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(560, 0);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GraphLiveDataControl_Toolbars_Dock_Area_Left
            // 
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.Name = "_GraphLiveDataControl_Toolbars_Dock_Area_Left";
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 208);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _GraphLiveDataControl_Toolbars_Dock_Area_Right
            // 
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(560, 0);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.Name = "_GraphLiveDataControl_Toolbars_Dock_Area_Right";
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 208);
            this._GraphLiveDataControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // GraphLiveDataControl
            // 
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this._GraphLiveDataControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._GraphLiveDataControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._GraphLiveDataControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._GraphLiveDataControl_Toolbars_Dock_Area_Bottom);
            this.Name = "GraphLiveDataControl";
            this.Size = new System.Drawing.Size(560, 208);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Private Methods
        #endregion Generate New Designer Code

        /// <summary>
        /// Menu actions are dispatched by tool key; every action runs between the busy begin and
        /// end calls.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {

            // Every branch falls through to EndUIBusy below, so each click is framed by one begin
            // call and one end call.
            MainForm.BeginUIBusy();

            // The current array and its length are handed to the editor; the graph keeps its
            // parameters unless the dialog returns OK.
            if (e.Tool.Key == "Edit Parameters")
            {
                // Load files in case something changed.
                MainApp.LoadPidBuilderFiles();

                // Start the edit parameters dialog
				ParameterEdit parameterEdit = new ParameterEdit ( this.lineGraphControl1.Parameters, this.lineGraphControl1.Parameters.Length );
				
				//get the result from the dialog
				System.Windows.Forms.DialogResult userInput = parameterEdit.ShowDialog ();
				
				//check for a dialog response
				if ( userInput == System.Windows.Forms.DialogResult.OK )
				{

					//take results
					this.lineGraphControl1.Parameters = parameterEdit.Parameters;

                    // The hint is refreshed only when new parameters were taken from the dialog.
                    this.ShowHideHint();

                }
            }

            // Keys are tested with separate if statements. The four keys differ, so at most one
            // branch runs per click.
            if (e.Tool.Key == "Add Graph Pane")
            {
                // Only raises the request; this pane creates no new pane itself.
                FireAddGraphWindow();
            }

            if (e.Tool.Key == "Add List Pane")
            {
                FireAddListWindow();
            }

            // Shares the delete request with closeButton_Click, but here the request runs inside
            // the busy calls.
            if (e.Tool.Key == "Delete Pane")
            {
                // Delete Pane and the close button both raise the same delete request for this
                // pane.
                FireDeleteWindow(this);
            }

            MainForm.EndUIBusy();
        }

        /// <summary>
        /// Show or hide instruction to right click prior to configuring the pane when empty
        /// </summary>
        private void ShowHideHint()
        {
            // The hint is hidden as soon as one valid parameter is found; an empty array or one
            // with no valid entry shows it.
            foreach (Parameter parameter in this.lineGraphControl1.Parameters)
            { 
                // For example, with [invalid, valid] the first entry is skipped and the second
                // hides the hint and returns.
                if (parameter.Valid)
                {
                    this.hint.Visible = false;
                    return;
                }
            }
            // Reached only when the loop ends without finding a valid entry, including for an
            // empty array.
            this.hint.Visible = true;
        }

        /// <summary>
        /// Event handler on reset displayed data to update this control
        /// </summary>
        private void ResetDisplayedDataEvent()
        {
            // Raised through the static reset event, so every graph pane resets its display at
            // once.
            this.lineGraphControl1.ResetDisplay();
        }

        /// <summary>
        /// Handle close button clicked
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void closeButton_Click(object sender, EventArgs e)
        {
            // Raises the same request as the Delete Pane menu item, without the BeginUIBusy and
            // EndUIBusy calls.
            FireDeleteWindow(this);
        }

        /// <summary>
        /// Clear parameters when all parameters are cleared
        /// </summary>
        private void GraphLiveDataControl_ClearAllParameters()
        {
            // After clearing, the hint is refreshed so the right-click instruction reappears for
            // an empty pane.
            this.lineGraphControl1.ClearParameters();
            // Must follow ClearParameters, so the hint reflects the cleared array.
            this.ShowHideHint();
        }

    }
}
