using System.ComponentModel;
using System.Windows.Forms;

namespace DynoScan
{
    /// <summary>
    /// The acceleration main panel control class.
    /// </summary>
    public class AccelerationMainPanelControl : MainPanelControlBase
	{
        /// <summary>
		/// Reserved variable.
		/// </summary>
		private Container components = null;

        /// <summary>
        /// The acceleration control member.
        /// </summary>
        private AccelerationControl _accelerationControl = null;

        
        /// <summary>
        /// Initializes a new instance of the AccelerationMainPanelControl class.
        /// </summary>
        public AccelerationMainPanelControl()
		{
            // InitializeComponent must run first, so the components container exists before the
            // window is added and before Dispose can reach it.
            InitializeComponent();

            // The AccelerationControl property returns null until this has run.
            AddAccelerationWindow();
        }


        /// <summary>
        /// Gets the acceleration control.
        /// </summary>
        public AccelerationControl AccelerationControl
        {
            get { return _accelerationControl; }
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
        /// Adds the acceleration window.
        /// </summary>
        private void AddAccelerationWindow()
        {
            _accelerationControl = new AccelerationControl();

            // Adding to Controls makes this panel the parent, so the child is laid out and
            // disposed with it. AddWindow then registers the same instance with the base class.
            Controls.Add(_accelerationControl);

            AddWindow(_accelerationControl);
        }
    }
}
