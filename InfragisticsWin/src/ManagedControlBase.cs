using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract class for Control objects rendered with the UltraControlManager.
	/// </summary>
	public abstract class ManagedControlBase : Control, IUltraControlElement
	{
		#region Member Variables

		private UltraComponentControlManagerBase owner = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ManagedControlBase"/>.
		/// </summary>
		protected ManagedControlBase()
		{
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			// Opaque together with AllPaintingInWmPaint means no background erase, so the UI
			// element must paint the whole client area.
			this.SetStyle( ControlStyles.Opaque, true );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );

			this.UpdateStyles();

			// Static event; the handler is removed in Dispose, otherwise the static event would
			// keep this control alive.
			XPThemes.ThemeChanged += new EventHandler( OnThemeChanged );
		}
		#endregion Constructor

		#region Properties

		/// <summary>
		/// Gets or sets the cursor that will be displayed when the mouse moves over the control.
		/// </summary>
		public override Cursor Cursor
		{
			get
			{
				// Cursor priority: the element under the mouse first, then the owner's cursor,
				// then the control's own value. The setter only stores the last of these.
				if (this.ControlUIElement != null)
				{
					Cursor cursor = this.ControlUIElement.CurrentCursor;

					if ((Cursor)null != cursor)
						return cursor;
				}
				if ( this.owner != null )
					return( this.owner.Cursor );
				return base.Cursor;
			}
			set
			{
				base.Cursor = value;
			}
		}

		/// <summary>
		/// Returns the <see cref="UltraComponentControlManagerBase"/> that owns this control.
		/// </summary>
		/// <event cref="UltraControlBase.OwnerChanged">OwnerChanged</event>
		[
		DefaultValue(null),
		Browsable(false),
		EditorBrowsable( EditorBrowsableState.Advanced )
		]
		public UltraComponentControlManagerBase Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				// An owner can be assigned once. Re-assigning the same owner does nothing, and
				// null is allowed only while no owner is set.
				if ( this.owner != null && value != this.owner )
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_101") );

				if ( this.owner == value )
					return;
				this.owner = value;

				// The owner is told after the field is set, so during the callback this control
				// already reports it as its Owner.
				if ( this.owner != null )
					this.owner.ManagedControlInitialized( this );

				this.OwnerChanged();
			}
		}

		/// <summary>
		/// Specifies the delegate to be invoked when <see cref="UIElement"/>s are added or removed.
		/// </summary>
		protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Created once and cached so the same delegate instance can be used to both
				// subscribe and unsubscribe.
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion Properties

		#region Methods

		/// <summary>
		/// Called after the control has been assigned to a new owner. This notification is delegated to <see cref="UltraControlBase"/>.
		/// </summary>
		protected virtual void OwnerChanged()
		{
			this.VerifyDoubleBufferState();
		}

		#endregion Methods

		#region Overrides

		#region OnPaint

		/// <summary>
		/// Raises the 'Paint' event.
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint( PaintEventArgs pe )
		{
			// Nothing is drawn without an owner or while the owner is between BeginUpdate and
			// EndUpdate; with the Opaque style this leaves the area unpainted.
			if ( this.ControlUIElement != null && this.owner != null && !this.owner.IsUpdating )
			{
				// Asks for buffered drawing only when the control is not already double-buffered
				// by Windows Forms.
				this.ControlUIElement.Draw( pe.Graphics, 
					pe.ClipRectangle, 
					!this.GetStyle( ControlStyles.DoubleBuffer ), 
					this.owner.AlphaBlendMode );
			}

			base.OnPaint (pe);
		}

		#endregion OnPaint
		
		#region OnKeyDown

		/// <summary>
		/// Called when the control receives KeyDown event
		/// </summary>
		/// <param name="e"><see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown( e );

			// A handler attached to KeyDown can mark the key handled to stop the element from
			// processing it.
			if ( e.Handled )
				return;

			if ( this.ControlUIElement != null )
				this.ControlUIElement.ProcessKeyDown( this, e );
		}
		#endregion OnKeyDown

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when sub object was modified
		/// </summary>
		/// <param name="propChange">Property Change info</param>
		protected virtual void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
		}

		#endregion OnSubObjectPropChanged

		#region OnThemeChanged

		/// <summary>
		/// Called when the current Windows XPThemes change.
		/// </summary>
		/// <param name="sender">Sender</param>
		/// <param name="e">The event arguments.</param>
		private void OnThemeChanged( object sender, EventArgs e )
		{
			this.VerifyDoubleBufferState();
		}

		#endregion OnThemeChanged

		#endregion Overrides

		#region Private Methods

		private bool UseDoubleBuffer
		{
			get
			{
				// With no owner, double buffering is used.
				if ( null == this.owner )
					return true;

				return UltraControlBase.ShouldUseDoubleBuffer( this.owner.SupportThemes, this.owner.AlphaBlendMode );
			}
		}

		private void VerifyDoubleBufferState()
		{
			// SetStyle is skipped until the handle exists; OnCreateControl makes the check again
			// once it does.
			if ( this.IsDisposed || this.Disposing || !this.Created )
				return;

			bool useDoubleBuffer = this.UseDoubleBuffer;

			if ( useDoubleBuffer != this.GetStyle( ControlStyles.DoubleBuffer ) )
				this.SetStyle( ControlStyles.DoubleBuffer, useDoubleBuffer );
		}

		#region OnCreateControl
		/// <summary>
		/// Overridden. Raises the CreateControl event.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Runs after creation because any earlier call from OwnerChanged or a theme change
			// returned early.
			VerifyDoubleBufferState();
		}
		#endregion OnCreateControl

		#region Dispose
		/// <summary>
		/// Overridden. Releases the unmanaged resources used by the Control and its child 
		/// controls and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; 
		/// false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ( disposing )
				Infragistics.Win.XPThemes.ThemeChanged -= new System.EventHandler( this.OnThemeChanged );

			base.Dispose (disposing);
		}
		#endregion Dispose

		#endregion Private Methods

		#region Abstract Overrides

		/// <summary>
		/// Returns the <see cref="ControlUIElement"/> associated with this control.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement
		{
			get;
		}


		#endregion Abstract Overrides

		#region IUltraControlElement Members

		ControlUIElementBase IUltraControlElement.MainUIElement
		{
			get
			{
				return this.ControlUIElement;
			}
		}

		#endregion IUltraControlElement Members

	}
}
