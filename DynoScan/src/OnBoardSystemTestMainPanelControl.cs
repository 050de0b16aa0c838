using System.ComponentModel;
using System.Windows.Forms;

using Strings = DynoScanStrings;
using DynoScanCommon;

namespace DynoScan
{
    /// <summary>
    /// Class for creating the on-board system test main panel
    /// </summary>
    public class OnBoardSystemTestMainPanelControl : MainPanelControlBase
    {
        //=========================================================================================================
        // C O N S T R U C T O R
        //---------------------------------------------------------------------------------------------------------
        public OnBoardSystemTestMainPanelControl()
        {
            // This call is required by the Windows.Forms Designer.
            // ------------------------------------------------------------------------------------------------
            InitializeComponent();
            // The control window is added before the test description window.
            AddBiDirectionalControlControlWindow();
            AddBiDirectionalTestDescriptionControlWindow();
    

        }
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only when disposing is true, and the base class is
            // always called.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();

        }

        private void AddBiDirectionalControlControlWindow()
        {
            BiDirectionalControlControl bidiControl = new BiDirectionalControlControl();
            this.Controls.Add(bidiControl);
            // The control is made a child of this panel before it is registered as a window.
            AddWindow(bidiControl);
        }
        private void AddBiDirectionalTestDescriptionControlWindow()
        {
            BiDirectionalTestDescriptionControl bidiControl = new BiDirectionalTestDescriptionControl();
            this.Controls.Add(bidiControl);
            // This window gets the same two steps, in the same order, as the control window.
            AddWindow(bidiControl);
        }


 
    }
}
