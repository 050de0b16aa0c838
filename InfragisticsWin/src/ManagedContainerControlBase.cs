using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract class for ContainerControl objects rendered with the UltraControlManager.
	/// </summary>
	public abstract class ManagedContainerControlBase : ContainerControl, IUltraControlElement
	{
		#region Member Variables

		private UltraComponentControlManagerBase owner = null;
		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler = null;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new instance of <see cref="ManagedContainerControlBase"/>.
		/// </summary>
		protected ManagedContainerControlBase()
		{
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			// With Opaque and AllPaintingInWmPaint set there is no background erase, so the
			// element must cover the whole client area.
			this.SetStyle( ControlStyles.Opaque, true );

			this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );

			this.UpdateStyles();

			// Static event; the handler must be removed in Dispose or the static event keeps this
			// control reachable.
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
				// The element's current cursor wins, then the owner's cursor, then the base value.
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
		EditorBrowsable( EditorBrowsableState.Advanced ),
		Browsable(false),
		DefaultValue(null)
		]
		public UltraComponentControlManagerBase Owner
		{
			get
			{
				return this.owner;
			}
			set
			{
				// One owner for the lifetime of the control: only switching to a different owner
				// throws, and setting the same value returns early.
				if ( this.owner != null && value != this.owner )
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_101") );

				if ( this.owner == value )
					return;

				this.owner = value;

				// The owner's hook runs after the field is assigned, so the control already
				// reports its new owner during the call.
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
				// Cached so subscribing and unsubscribing use the same delegate instance.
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
			// Painting is suppressed without an owner and while the owner is updating; EndUpdate
			// invalidates the owned controls to repaint them.
			if ( this.ControlUIElement != null && this.owner != null && !this.owner.IsUpdating )
			{
				// The element buffers its own drawing only when Windows Forms double buffering is
				// off.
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

			// Handlers attached to KeyDown can set Handled to stop the element's key processing.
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
				// Double buffering is the default until an owner is assigned.
				if ( null == this.owner )
					return true;

				return UltraControlBase.ShouldUseDoubleBuffer( this.owner.SupportThemes, this.owner.AlphaBlendMode );
			}
		}

		private void VerifyDoubleBufferState()
		{
			// Skipped until the handle exists; OnCreateControl checks again after creation.
			if ( this.IsDisposed || this.Disposing || !this.Created )
				return;

			bool useDoubleBuffer = this.UseDoubleBuffer;

			if ( useDoubleBuffer != this.GetStyle( ControlStyles.DoubleBuffer ) )
				this.SetStyle( ControlStyles.DoubleBuffer, useDoubleBuffer );
		}

		#region OnCreateControl
		/// <summary>
		/// Overridden. Raises the CreateControl event
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();

			// Applies the buffering decision that earlier calls skipped because the handle did not
			// exist yet.
			VerifyDoubleBufferState();
		}
		#endregion OnCreateControl

		#region Dispose
		/// <summary>
		/// Overridden
		/// </summary>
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
