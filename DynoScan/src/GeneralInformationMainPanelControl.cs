using System.ComponentModel;
using System.Windows.Forms;
using DynoScanCommon;

namespace DynoScan

{
	/// <summary>
	/// Main panel that stacks the vehicle monitor test status window and the vehicle information
	/// window.
	/// </summary>
	public class GeneralInformationMainPanelControl : MainPanelControlBase
	{
		private System.ComponentModel.IContainer components = null;

		#region Constructors And Destructor

		/// <summary>
		/// Default constructor
		/// </summary>
		/// <remarks>
		/// Creates the components referenced by this main panel and
		/// prepares them for use.
		/// </remarks>
		public GeneralInformationMainPanelControl()
		{

			InitializeComponent ();

            // Both windows are created after InitializeComponent, so the components container
            // exists first; they are added in this order, monitor test status first.
            AddVehicleMonitorTestWindow();
			AddVehicleInformationWindow ();

		}

		/// <summary>
		/// Dispose of all resources when the component is disposed of.
		/// </summary>
		/// <param name="disposing">
		/// true if disposing.
		/// </param>
		protected override void Dispose( bool disposing )
		{
			// Only managed components are released, and only on an explicit dispose; the base
			// class still runs in every case.
			if ( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#endregion Constructors And Destructor

		#region Private Methods

		/// <summary>
		/// Initializes the GUI components.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

        /// <summary>
        /// Add vehicle monitor test status
        /// </summary>
        private void AddVehicleMonitorTestWindow()
        {
            VehicleMonitorTestStatusControl vehicleMonitorTestWindow = new VehicleMonitorTestStatusControl();
            // Each window is added both as a child control and through AddWindow; the two calls
            // are made together for every window.
            Controls.Add(vehicleMonitorTestWindow);
            AddWindow(vehicleMonitorTestWindow);
        }

        /// <summary>
        /// Adds the vehicle information panel
        /// </summary>
        private void AddVehicleInformationWindow()
		{
			VehicleInformationControl vehicleInformationWindow = new VehicleInformationControl ();
			Controls.Add ( vehicleInformationWindow );
			AddWindow ( vehicleInformationWindow );
		}

		#endregion Private Methods
	}
}
