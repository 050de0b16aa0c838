/*
 * Builds the oxygen sensors main panel from two child windows, the test results grid and the
 * output legend. The constructor creates the results window first, then the legend. Each window is
 * added to this control's Controls and then registered through the base class's AddWindow.
 */
using System.ComponentModel;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;

using DynoScanCommon;
using DynoScanStrings;

namespace DynoScan
{
	/// <summary>
	/// OxygenSensorsMainPanelControl
	/// </summary>
	public class OxygenSensorsMainPanelControl : MainPanelControlBase
	{		
        private System.ComponentModel.IContainer components = null;
		
		public OxygenSensorsMainPanelControl()
		{
			InitializeComponent();

            AddOxygenSensorsWindow();
            AddOxygenSensorsOutputLegendWindow();
		}

        #region Component Designer generated code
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
        /// <summary>
        /// Only creates the component container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
        }
        #endregion

        private void AddOxygenSensorsWindow()
		{
            // The results control sets up its own grid and title in its constructor.
            OxygenSensorsControl control = new OxygenSensorsControl();
            this.Controls.Add(control);
            AddWindow(control);
        }

        private void AddOxygenSensorsOutputLegendWindow()
        {
            OxygenSensorOutputLegendControl control = new OxygenSensorOutputLegendControl();
            this.Controls.Add(control);
            AddWindow(control);
        }
	}
  
}
