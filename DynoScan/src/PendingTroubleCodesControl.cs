#region Using directives

using System.ComponentModel;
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
    /// Summary description for PendingTroubleCodesControl.
    /// </summary>
    public class PendingTroubleCodesControl : DynoScan.TroubleCodesControlBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Pending codes panel: shows codes reported under mode 7 and asks for them again on each
        /// update request.
        /// </summary>
        public PendingTroubleCodesControl()
        {
            InitializeComponent();

            this.dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_PENDING_DIAGNOSTIC_TROUBLE_CODES");
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        protected override void OnUpdateRequestMessages()
        {
            // The grid is emptied on every update request, so only codes from the latest reply are
            // listed.
            this.ClearGrid();

            // The pending codes request is only sent on OBD2; on any other link the grid just
            // stays empty.
            if (DynoScanCommon.Vehicle.VehicleCommType == DynoScanCommon.Vehicle.CommType.OBD2)
            {
                //Request that the vehicle's pending trouble codes are reported
                DynoScanCommon.MessageHandler messageHandler
                    = DynoScanCommon.MessageHandler.Instance();
                messageHandler.RequestPendingTroubleCodes();
            }
        }

        protected override void OnParsedDataDtcPid(DynoScanCommon.DtcPid data)
        {
            // Only replies tagged as mode 7 are shown here; codes parsed from other modes are left
            // for other panels.
            if (data.dataSource.mode != 7)
            {
                return;
            }

            //Diplay the outputs
            this.DisplayDTC(data.dtc);
        }
    }
}
