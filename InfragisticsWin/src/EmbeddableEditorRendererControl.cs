/*
 * Hosts one editor's embeddable UI element as the whole content of a small control. Initialize
 * stores the editor, owner and owner context and dirties the child elements. The nested main
 * element then asks the editor for its element in PositionChildElements, passing the previous
 * element back in, and sizes it to the area inside the borders. Resize and size-change handlers
 * keep the main element's rectangle equal to the client area. That rectangle setter re-verifies
 * the children, so layout is redone whenever the size really changes.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Specialized control that renders the contents of an EmbeddableEditorBase object 
	/// which is owned by an EmbeddableEditorOwnerBase object
	/// </summary>
	internal class EmbeddableEditorRendererControl : Infragistics.Win.UltraControlBase
	{
		#region Member Variables

		private EmbeddableEditorBase						editor			= null;
		private EmbeddableEditorOwnerBase					owner			= null;
		private object										ownerContext	= null;
		private ControlUIElementBase						controlElement	= null;

		#endregion Member Variables

		#region Constructor

		internal EmbeddableEditorRendererControl()
		{
			// The control cannot take focus, handles mouse input itself and raises no standard
			// Click.
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.UserMouse, true );
			this.SetStyle( ControlStyles.StandardClick, false );
			this.UpdateStyles();

			
			// Reading ControlUIElement creates the main element lazily. Its Rect setter then
			// verifies children, but before Initialize the editor is null, so positioning returns
			// without adding anything.
			this.ControlUIElement.Rect = this.ClientRectangle;
		}

		#endregion Constructor

		#region Initialization

		internal void Initialize( EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null == editor )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_168"), SR.GetString("LE_ArgumentNullException_168") );

			if ( null == owner )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_67"), SR.GetString("LE_ArgumentNullException_169") );

			this.editor			= editor;
			this.owner			= owner;
			this.ownerContext	= ownerContext;

			// Marks the children stale so the next verification asks the new editor for its
			// element.
			this.ControlUIElement.DirtyChildElements();
		}

		#endregion Initialization

		#region Properties

		internal EmbeddableEditorBase Editor
		{
			get
			{
				return this.editor;
			}
		}

		internal EmbeddableEditorOwnerBase Owner
		{
			get
			{
				return owner;
			}
		}

		internal object OwnerContext
		{
			get
			{
				return this.ownerContext;
			}
		}

		#endregion Properties

		#region Overrides

		/// <summary>
		/// Creates the main element on first access and returns the same instance after that.
		/// </summary>
		protected override Infragistics.Win.ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					controlElement = new MainUIElement( this );

				return controlElement;
			}
		}

		
		#region OnResize
		/// <summary>
		/// Called when the controlresizes.
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs"/> that contains the event data.</param>
		protected override void OnResize( EventArgs e )
		{
			// Dirties the children before the Rect is set, because the setter only verifies
			// children when the rectangle differs. A change that keeps the same rectangle is
			// rebuilt on a later verification.
			this.ControlUIElement.DirtyChildElements();
			base.OnResize( e );
			this.ControlUIElement.Rect = this.ClientRectangle;
		}
		#endregion OnResize

		#region OnSizeChanged
		/// <summary>
		/// Occurs when the Size property value changes.
		/// </summary>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void OnSizeChanged( EventArgs e )
		{
			this.ControlUIElement.DirtyChildElements();
			base.OnSizeChanged( e );
			this.ControlUIElement.Rect = this.ClientRectangle;
		}
		#endregion OnSizeChanged

		#endregion Overrides

		#region class MainUIElement

		private class MainUIElement : ControlUIElementBase
		{
			#region Member Variables

			private EmbeddableEditorRendererControl		rendererControl	=	null;
			private EmbeddableUIElementBase				embeddableElement = null;

			#endregion MemberVariables

			#region Constructor

			internal MainUIElement( EmbeddableEditorRendererControl	control ) : base( control, control, false )
			{
				if ( null == control )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_170"), SR.GetString("LE_ArgumentNullException_170") );

				this.rendererControl = control;
			}

			#endregion Constructor

			#region Properties

			public override Rectangle Rect
			{
				get
				{
					return base.Rect;
				}
				set
				{
					// An equal rectangle skips verification, so repeated events at the same size
					// do no layout work.
					if ( this.rectValue != value )
					{
						base.Rect = value;
						this.VerifyChildElements( true );
					}
				}
			}

			private EmbeddableEditorRendererControl RendererControl
			{
				get
				{
					return rendererControl;
				}
			}

			#endregion Properties

			#region Overrides

			protected override void PositionChildElements()
			{
				// Without an editor or owner there is nothing to host, and the existing children
				// are left untouched.
				if ( null == this.RendererControl ||
					null == this.RendererControl.Editor )
					return;

				if ( null == this.RendererControl.Owner )
					return;

				EmbeddableEditorBase		editor		= this.RendererControl.Editor;
				EmbeddableEditorOwnerBase	owner		= this.RendererControl.Owner;
				object						context		= this.RendererControl.OwnerContext;

				// The previous element is passed back, so the editor can reuse it instead of
				// building a new one.
				this.embeddableElement = editor.GetEmbeddableElement( 
					this, owner, context, false, 
					false, false, true, this. embeddableElement );

				// Clearing before adding keeps at most one child: the editor's element, or none
				// when the editor returns null.
				this.ChildElements.Clear();

				if ( null != this.embeddableElement )
				{
					// The element fills the area inside this element's borders, which matches the
					// client rectangle set by the control.
					this.embeddableElement.Rect = this.RectInsideBorders;
					this.ChildElements.Add( this.embeddableElement );
				}
			}
							#region OnPreMouseDown
				protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
				{
					return true;
				}
				#endregion OnPreMouseDown

	
			#endregion Overrides
		}

		#endregion class MainUIElement
	}
}
