using System.ComponentModel;
using System.Windows.Forms;

namespace DynoScan
{
    /// <summary>
    /// The power torque main panel control class.
    /// </summary>
    public class PowerTorqueMainPanelControl : MainPanelControlBase
	{
        /// <summary>
		/// Reserved variable.
		/// </summary>
		private Container components = null;

        /// <summary>
        /// The power torque control member.
        /// </summary>
        private PowerTorqueControl _powerTorqueControl = null;

        
        /// <summary>
        /// Initializes a new instance of the PowerTorqueMainPanelControl class.
        /// </summary>
        public PowerTorqueMainPanelControl()
		{
            // InitializeComponent must run first, so the components container exists before the
            // window is added and before Dispose can reach it.
            InitializeComponent();

            // The PowerTorqueControl property returns null until this has run.
            AddPowerTorqueWindow();
        }


        /// <summary>
        /// Gets the power torque control.
        /// </summary>
        public PowerTorqueControl PowerTorqueControl
        {
            get { return _powerTorqueControl; }
        }


        /// <summary>
		/// Clean up any resources being used.
        /// </summary>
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
		/// Initializes visual and data components.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}


        /// <summary>
        /// Adds the power/torque window.
        /// </summary>
        private void AddPowerTorqueWindow()
        {
            _powerTorqueControl = new PowerTorqueControl();

            // Adding to Controls makes this panel the parent, so the child is laid out and
            // disposed with it. AddWindow then registers the same instance with the base class.
            Controls.Add(_powerTorqueControl);

            AddWindow(_powerTorqueControl);
        }
    }
}
