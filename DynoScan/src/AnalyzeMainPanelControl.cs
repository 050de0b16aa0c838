using System.ComponentModel;
using System.Windows.Forms;

using Iocomp.Instrumentation;
using DynoScanCommon;

namespace DynoScan {
    /// <summary>
    /// Summary description for AnalyzeMainPanelControl.
    /// </summary>
    public class AnalyzeMainPanelControl : MainPanelControlBase {
        private System.ComponentModel.IContainer components = null;

        AnalyzeLiveDataControl _analyzeControl = null;

        public AnalyzeMainPanelControl() {
            InitializeComponent();
            // The live-data window is built in the constructor, so AnalyzeControl is set as soon
            // as the panel exists.
            AddAnalyzeWindow();
        }

        public AnalyzeLiveDataControl AnalyzeControl { get { return _analyzeControl; } }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if (disposing && components != null ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.Name = "AnalyzeMainPanelControl";
        }
        #endregion

        private void AddAnalyzeWindow() {
            // create
            _analyzeControl = new AnalyzeLiveDataControl();
            // add
            this.Controls.Add(_analyzeControl);
            // Added as a child control first and then passed to AddWindow on the base panel; the
            // base panel's handling of it is not seen here.
            AddWindow(_analyzeControl);
        }
    }
}
