/*
 * Tracks running minimum and maximum values, and hosts a live-data panel that creates graph and
 * list panes on request. MinMaxTracker keeps each extreme paired with the display string that was
 * passed in alongside it, so callers can show the exact text that was seen. The panel's only
 * visible entry point is a right-click "Options" menu. Its Add Graph Pane and Add List Pane items
 * reach AddGraphWindow and AddListWindow. Each new pane has its own add and delete events wired
 * back to this panel, so panes can create more panes or ask to be removed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;

namespace DynoScan
{
    /// <summary>
    /// Holds the smallest and largest values passed to Set, with their strings. For example,
    /// Set(5,"5.0"), Set(3,"3.0"), Set(8,"8.0") leaves Min 3 with "3.0" and Max 8 with "8.0".
    /// </summary>
    public class MinMaxTracker
    {
        #region Member Variables

        private float min;
        private float max;
        private string minStr;
        private string maxStr;
        /// <summary>
        /// False until the first Set, so Min and Max read 0 before any value arrives.
        /// </summary>
        private bool valid;

        #endregion

        #region Constructors

        public MinMaxTracker()
        {
            valid = false;
        }

        #endregion

        #region Properties

        public float Min
        {
            get
            {
                return min;
            }
        }

        public float Max
        {
            get
            {
                return max;
            }
        }

        public string MinStr
        {
            get
            {
                return minStr;
            }
        }

        public string MaxStr
        {
            get
            {
                return maxStr;
            }
        }

        #endregion

        public void Set(float floatVal, string strVal)
        {
            // The first value seeds both extremes, so no sentinel range is needed.
            if (!valid)
            {
                min = max = floatVal;
                minStr = maxStr = strVal;
                valid = true;
                return;
            }
            // Returning after a new max skips the min test, which is harmless because a value
            // above max cannot also be below min. Ties keep the earlier string.
            if (floatVal > max)
            {
                max = floatVal;
                maxStr = strVal;
                return;
            }
            if (floatVal < min)
            {
                min = floatVal;
                minStr = strVal;
            }
        }

        public bool Valid
        {
            get
            {
                return valid;
            }
        }

        /// <summary>
        /// Only the flag and numbers are cleared, and the next Set reseeds everything.
        /// </summary>
        public void Reset()
        {
            valid = false;
            min = max = 0;
        }
    }

    public class LiveDataMainPanelControl : MainPanelControlBase
    {
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LiveDataControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LiveDataControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LiveDataControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _LiveDataControl_Toolbars_Dock_Area_Bottom;
        private System.ComponentModel.IContainer components;


        public LiveDataMainPanelControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The components container owns the toolbars manager, so disposing it releases the menu
        /// tools.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The docked toolbar is hidden, so the "Options" popup is reached only through the context
        /// menu set on this control. The two button keys must match the strings tested in
        /// ultraToolbarsManager1_ToolClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add Graph Pane");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Add List Pane");
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._LiveDataControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LiveDataControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LiveDataControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._LiveDataControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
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
            buttonTool2});
            buttonTool3.SharedProps.Caption = "Add Graph Pane";
            buttonTool4.SharedProps.Caption = "Add List Pane";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            buttonTool3,
            buttonTool4});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // _LiveDataControl_Toolbars_Dock_Area_Left
            // 
            this._LiveDataControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._LiveDataControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.SystemColors.Control;
            this._LiveDataControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._LiveDataControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LiveDataControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._LiveDataControl_Toolbars_Dock_Area_Left.Name = "_LiveDataControl_Toolbars_Dock_Area_Left";
            this._LiveDataControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 200);
            this._LiveDataControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _LiveDataControl_Toolbars_Dock_Area_Right
            // 
            this._LiveDataControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._LiveDataControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.SystemColors.Control;
            this._LiveDataControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._LiveDataControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LiveDataControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(256, 0);
            this._LiveDataControl_Toolbars_Dock_Area_Right.Name = "_LiveDataControl_Toolbars_Dock_Area_Right";
            this._LiveDataControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 200);
            this._LiveDataControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _LiveDataControl_Toolbars_Dock_Area_Top
            // 
            this._LiveDataControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._LiveDataControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.SystemColors.Control;
            this._LiveDataControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._LiveDataControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LiveDataControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._LiveDataControl_Toolbars_Dock_Area_Top.Name = "_LiveDataControl_Toolbars_Dock_Area_Top";
            this._LiveDataControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(256, 0);
            this._LiveDataControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _LiveDataControl_Toolbars_Dock_Area_Bottom
            // 
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.SystemColors.Control;
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 200);
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.Name = "_LiveDataControl_Toolbars_Dock_Area_Bottom";
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(256, 0);
            this._LiveDataControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // ultraToolbarsManager1.ContextMenuUltra
            // 
            this.ultraToolbarsManager1.SetContextMenuUltra(this, "Options");
            // 
            // LiveDataMainPanelControl
            // 
            this.Controls.Add(this._LiveDataControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._LiveDataControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._LiveDataControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._LiveDataControl_Toolbars_Dock_Area_Bottom);
            this.Name = "LiveDataMainPanelControl";
            this.Size = new System.Drawing.Size(256, 200);
            this.Load += new System.EventHandler(this.LiveDataMainPanelControl_Load);
            this.Controls.SetChildIndex(this._LiveDataControl_Toolbars_Dock_Area_Bottom, 0);
            this.Controls.SetChildIndex(this._LiveDataControl_Toolbars_Dock_Area_Top, 0);
            this.Controls.SetChildIndex(this._LiveDataControl_Toolbars_Dock_Area_Right, 0);
            this.Controls.SetChildIndex(this._LiveDataControl_Toolbars_Dock_Area_Left, 0);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.ResumeLayout(false);

        }

        #region Class Methods - Public

        public LiveDataControlBase AddGraphWindow()
        {
            GraphLiveDataControl dataControl = new GraphLiveDataControl();
            this.Controls.Add(dataControl);
            // Subscribing the pane's events to this panel lets a pane's own menu add sibling panes
            // or delete itself.
            dataControl.AddGraphWindow += new LiveDataControlBase.AddGraphWindowEventHandler(this.AddGraphWindow);
            dataControl.AddListWindow += new LiveDataControlBase.AddListWindowEventHandler(this.AddListWindow);
            dataControl.DeleteWindow += new LiveDataControlBase.DeleteWindowEventHandler(this.DeleteWindow);
            this.AddWindow(dataControl);
            return dataControl;
        }

        public LiveDataControlBase AddListWindow()
        {
            ListLiveDataControl dataControl = new ListLiveDataControl();
            this.Controls.Add(dataControl);
            dataControl.AddGraphWindow += new LiveDataControlBase.AddGraphWindowEventHandler(this.AddGraphWindow);
            dataControl.AddListWindow += new LiveDataControlBase.AddListWindowEventHandler(this.AddListWindow);
            dataControl.DeleteWindow += new LiveDataControlBase.DeleteWindowEventHandler(this.DeleteWindow);
            this.AddWindow(dataControl);
            return dataControl;
        }

        /// <summary>
        /// ListLiveDataControl and GraphLiveDataControl create panes. LineGraphControl is accepted
        /// but returns null. Any other type, including null, throws ArgumentException.
        /// </summary>
        public LiveDataControlBase AddWindowByType(System.Type type)
        {
            LiveDataControlBase newControl = null;

            if (type == typeof(ListLiveDataControl))
            {
                newControl = this.AddListWindow();
            }
            else if (type == typeof(GraphLiveDataControl))
            {
                newControl = this.AddGraphWindow();
            }
            else if (type != typeof(LineGraphControl))
            {
                throw new ArgumentException("Invalid Window type", "type");
            }
            return newControl;
        }


        #endregion

        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Keys are compared exactly, and clicks on any other tool, such as the Options popup,
            // do nothing.
            if (e.Tool.Key == "Add Graph Pane")
            {
                this.AddGraphWindow();
            }
            if (e.Tool.Key == "Add List Pane")
            {
                this.AddListWindow();
            }
        }

        private void LiveDataMainPanelControl_Load(object sender, EventArgs e)
        {

        }
    }
}
