namespace DynoScan
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Security.Permissions;
	using DynoScanCommon;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinGrid;

	/// <summary>
	/// Summary description for TestResultsMainPanelControl.
	/// </summary>
	public class TestResultsMainPanelControl : MainPanelControlBase
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds the panel from two child controls, test results first and the legend second. Each
		/// one is added to Controls and then passed to AddWindow.
		/// </summary>
		public TestResultsMainPanelControl()
			: base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			AddTestResultsWindow();
			AddOxygenSensorsOutputLegendWindow();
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

		/// <summary>
		/// The new control belongs to this panel's Controls collection, which disposes it along
		/// with the panel.
		/// </summary>
		void AddTestResultsWindow()
		{
			TestResultsControl tr = new TestResultsControl();
			this.Controls.Add(tr);
			AddWindow(tr);
		}

		void AddOxygenSensorsOutputLegendWindow()
		{
			OxygenSensorOutputLegendControl oslc = new OxygenSensorOutputLegendControl();
			this.Controls.Add(oslc);
			AddWindow(oslc);
		}
	}
}
