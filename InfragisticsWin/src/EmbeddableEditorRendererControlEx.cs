using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Specialized control that renders the contents of an EmbeddableEditorBase object 
	/// which is owned by an EmbeddableEditorOwnerBase object
	/// </summary>
	internal class EmbeddableEditorRendererControlEx : Infragistics.Win.EmbeddableEditorRendererControl
	{
		#region Constructor
		internal EmbeddableEditorRendererControlEx( ) : base()
		{
		}
		#endregion Constructor

		#region WndProc

		/// <summary>
		/// Processes Windows messages.
		/// </summary>
		/// <param name="m">The Windows <see cref="System.Windows.Forms.Message"/> to process.</param>
		protected override void WndProc( ref Message m ) 
		{
			// Hit testing is answered here so mouse messages go to the window underneath and the
			// control never receives them.
			int msg = m.Msg;

			switch ( msg )
			{
				// WM_NCHITTEST: report the control as transparent to hit testing
				case 0x0084:
				{
					// HTTRANSPARENT
					m.Result = (IntPtr)(-1);
					return;
				}

			}
			// Every other message goes through the normal handling.
			base.WndProc( ref m );
		}
		#endregion WndProc
	}
}
