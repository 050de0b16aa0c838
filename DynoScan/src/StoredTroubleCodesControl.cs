#region Using directives

using System.ComponentModel;
using System.Windows.Forms;

// User's directives
using DynoScanCommon;
using DynoScanStrings;

#endregion Using directives

namespace DynoScan
{
    /// <summary>
    /// Stored codes panel: shows the codes reported under mode 3, marks the ones that turned the
    /// MIL on, and asks for them again on each update request.
    /// </summary>
    public class StoredTroubleCodesControl : DynoScan.TroubleCodesControlBase
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public StoredTroubleCodesControl()
        {
            InitializeComponent();

            this.dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_STORED_DIAGNOSTIC_TROUBLE_CODES");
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
            // Only codes from the latest reply are listed.
            this.ClearGrid();

            // Sent on the generic OBD link, as the pending codes are.
            if (DynoScanCommon.Vehicle.VehicleCommType == DynoScanCommon.Vehicle.CommType.OBD2)
            {
                //Request that the vehicle's stored trouble codes are reported
                DynoScanCommon.MessageHandler messageHandler
                    = DynoScanCommon.MessageHandler.Instance();
                messageHandler.RequestStoredTroubleCodes();
            }
        }

        protected override void OnParsedDataDtcPid(DynoScanCommon.DtcPid data)
        {
            // Only replies tagged as mode 3 are shown here.
            if (data.dataSource.mode != 3)
            {
                return;
            }

            //Diplay the outputs
            this.DisplayDTC(data.dtc);
            if (data.dtcCausedMil)
            {
                this.DisplayDTCCausedMIL(data.dtc);
            }
        }
    }
}
