/*
 * Builds a panel that holds three trouble-code views: stored codes, pending codes and freeze-frame
 * data. The constructor creates each child control, adds it to Controls and registers it through
 * the base AddWindow, always in that fixed order. Only the stored-codes control is kept in a field
 * and exposed through a read-only property.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DynoScan
{
    public class TroubleCodesMainPanelControl: MainPanelControlBase
    {
        private IContainer components = null;
        private StoredTroubleCodesControl storedTroubleCodesControl;

        public TroubleCodesMainPanelControl()
        {
            InitializeComponent();

            AddStoredTroubleCodesWindow();
            AddPendingTroubleCodesWindow();
            AddFreezeFrameWindow ();
        }

        #region Properties

        public StoredTroubleCodesControl StoredTroubleCodesControl
		{
			// Returns null until the constructor has run AddStoredTroubleCodesWindow, which is the
			// only place the field is assigned.
			get { return storedTroubleCodesControl; }
		}


        #endregion Properties


        #region Overrides

		/// <summary>
		/// The designer container is released only on explicit disposal, while the base call runs
		/// on both paths.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
                    components.Dispose();
			}
			base.Dispose( disposing );
		}

        #endregion Overrides


        #region Private

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

                #region Add Windows 

        /// <summary>
        /// A control must be in Controls and also passed to AddWindow; adding it to only one of
        /// them leaves the base class's list and the visible children out of step.
        /// </summary>
        private void AddStoredTroubleCodesWindow()
        {
            storedTroubleCodesControl = new StoredTroubleCodesControl();
            Controls.Add(storedTroubleCodesControl);

            this.AddWindow(storedTroubleCodesControl);
        }

        private void AddPendingTroubleCodesWindow()
        {
            PendingTroubleCodesControl control = new PendingTroubleCodesControl();
            Controls.Add(control);

            this.AddWindow(control);
        }

        private void AddFreezeFrameWindow()
        {
            FreezeFrameControl control = new FreezeFrameControl ();
            Controls.Add(control);

            this.AddWindow(control);
        }

        #endregion Add Windows

        #endregion Private

    }
}
