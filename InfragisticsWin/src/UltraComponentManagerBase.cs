using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win
{
	#region UltraComponentBase

	/// <summary>
	/// UltraWin component base
	/// </summary>
	public abstract class UltraComponentBase : Component
	{
		#region Event handler objects

		// event ids
		private static readonly object EVENT_PROPERTYCHANGED    = new object();

		/// <summary>
		/// Created on first use through the Events property, so a component with no handlers
		/// allocates nothing.
		/// </summary>
		private Infragistics.Shared.EventHandlerDictionary events = null;
		
		#endregion Event handler objects

		#region Events
						
		/// <summary>
		/// Event that is raised when a control property changes.
		/// </summary>
		[LocalizedDescription("LD_UltraComponentBase_E_PropertyChanged")]
		[LocalizedCategory("LC_Property Changed")]
		public event Infragistics.Win.PropertyChangedEventHandler PropertyChanged 
		{
			add    { this.Events.AddHandler(EVENT_PROPERTYCHANGED, value); }
			remove { this.Events.RemoveHandler(EVENT_PROPERTYCHANGED, value); }
		}

		#endregion Events

		#region NotifyDesignEnvironmentOfChange

		/// <summary>
		/// Notifies design environment of change
		/// </summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			// Outside design mode nothing is sent. A change notification with a null member marks
			// the whole component as modified.
			if ( this.DesignMode )
			{
				try
				{
					IComponentChangeService ccs = this.GetService( typeof( IComponentChangeService  ) ) as IComponentChangeService;
					
					if ( ccs != null )
					{
						// Notify the changing of the control
						ccs.OnComponentChanging(this, null);

						// Notify the changed of the control
						ccs.OnComponentChanged(this, null, null, null);
					}
				}
				catch (Exception)
				{
				}
			}
		}
		#endregion NotifyDesignEnvironmentOfChange

		#region OnPropertyChangedBase
		/// <summary>
		/// Called when property changing for the component
		/// </summary>
		/// <param name="e">An <see cref="System.EventArgs">EventArgs</see> that contains the event data. Should be a <see cref="Infragistics.Win.PropertyChangedEventArgs">PropertyChangedEventArgs</see></param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// The designer is notified before event handlers run.
			NotifyDesignEnvironmentOfChange();

			// Call the event if set
			PropertyChangedEventHandler handler = (PropertyChangedEventHandler)this.Events[EVENT_PROPERTYCHANGED];
			if ( null != handler )
				handler( this, e );
		}
		#endregion OnPropertyChangedBase
		
		#region NotifyPropChange
		
		/// <summary>
		/// Notifes a change in the specified property
		/// </summary>
		/// <param name="propId">Id of property that changed</param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]     
		protected void NotifyPropChange( Enum propId )
		{
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		/// Notifes a change in the specified property
		/// </summary>
		/// <param name="propId">Id of property that changed</param>
		/// <param name="trigger">Object that caused this change notification</param>
		[EditorBrowsable( EditorBrowsableState.Advanced )]     
		protected void NotifyPropChange( Enum propId, Infragistics.Shared.PropChangeInfo trigger )
		{
			this.OnPropertyChanged( new Infragistics.Win.PropertyChangedEventArgs( new Infragistics.Shared.PropChangeInfo( 
				this, propId, trigger ) ) );
		}
		#endregion NotifyPropChange
				
		#region Events

		/// <summary>
		/// Returns a reference to the list of events handled by this component.
		/// </summary>
		protected Infragistics.Shared.EventHandlerDictionary Events 
		{
			get
			{
				// Capacity 8 is only the starting size of the dictionary.
				if ( this.events == null )
					events = new Infragistics.Shared.EventHandlerDictionary( 8 );

				return events;
			}
		}
		#endregion Events
	}
	#endregion UltraComponentBase

	#region UltraComponentControlManagerBase
	
	/// <summary>
	/// Base component class for UltraWin control manager objects.
	/// </summary>
	[Designer(typeof(UltraComponentManagerDesigner), typeof(IDesigner))]
	public abstract class UltraComponentControlManagerBase 
		: UltraComponentBase
		, IUltraControl
	{
		#region Member Variables and Events

		private ISelectionManager			selMgr				=	null;

		private IUIElementDrawFilter drawFilter = null;
		private IUIElementCursorFilter cursorFilter = null;
		private IUIElementCreationFilter creationFilter = null;

		private bool						supportThemes		=	true;
		private bool						flatMode			=	false;
		private bool						updating			=	false;

		private bool						alphaBlendEnabled	= true;

		private bool visible = true;
		private System.Windows.Forms.Cursor cursor = Cursors.Default;
		private bool enabled = true;

		// event ids
		private static readonly object EVENT_MOUSEENTERELEMENT    = new object();
		private static readonly object EVENT_MOUSELEAVEELEMENT    = new object();

		private AlphaBlendMode alphaBlendMode = AlphaBlendMode.Optimized;

		#endregion Member Variables and Events

		#region Events
		/// <summary>
		/// Occurs when the mouse enters a UIElement.
		/// </summary>
		/// <event cref="UIElement">UIElementEventHandler</event>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseEnterElement")]
		[LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseEnterElement
		{
			add { this.Events.AddHandler(EVENT_MOUSEENTERELEMENT, value); }
			remove { this.Events.RemoveHandler(EVENT_MOUSEENTERELEMENT, value); }
		}



		/// <summary>
		/// Occurs when the mouse leaves a UIElement.
		/// </summary>
		/// <event cref="UIElement">UIElementEventHandler</event>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseLeaveElement")]
		[LocalizedCategory("LC_Mouse")]
		public event UIElementEventHandler MouseLeaveElement
		{
			add { this.Events.AddHandler(EVENT_MOUSELEAVEELEMENT, value); }
			remove { this.Events.RemoveHandler(EVENT_MOUSELEAVEELEMENT, value); }
		}
		#endregion Events

		#region Newly Added Methods And Overridables

			#region GetSelectionManager

		/// <summary>
		/// Returns the selection manager for this control.
		/// </summary>
		/// <returns>Returns the selection manager for this control.</returns>
		protected virtual ISelectionManager GetSelectionManager()
		{
			// A derived class that implements ISelectionManager acts as its own selection manager
			// unless this method is overridden.
			if (this is ISelectionManager)
				return (ISelectionManager) this ;
			return null;
		}
		
		#endregion GetSelectionManager

			#region OnMouseEnterElement, OnMouseLeaveElement

		/// <summary>
		/// Invokes the event handler for the <see cref="MouseEnterElement"/> event.
		/// </summary>
		/// <param name="e"><see cref="UIElementEventArgs"/> } that contains the event data</param>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e )
		{
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[EVENT_MOUSEENTERELEMENT];
			if ( null != handler )
				handler( this, e );
		}



		/// <summary>
		/// Invokes the event handler for the <see cref="MouseLeaveElement"/> event.
		/// </summary>
		/// <param name="e"><see cref="UIElementEventArgs"/> that contains the event data</param>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
		{
			UIElementEventHandler handler = (UIElementEventHandler)this.Events[EVENT_MOUSELEAVEELEMENT];
			if ( null != handler )
				handler( this, e );
		}

			#endregion OnMouseEnterElement, OnMouseLeaveElement

			#region BeginUpdate, EndUpdate

		/// <summary>
		/// Prevents painting the control until EndUpdate is called.
		/// </summary>
		/// <seealso cref="EndUpdate"/>
		public virtual void BeginUpdate()
		{
			// A flag rather than a counter: nested BeginUpdate calls end at the first EndUpdate.
			this.updating = true;

		}

		/// <summary>
		/// Resumes painting the control.
		/// </summary>
		/// <seealso cref="BeginUpdate"/>
		public virtual void EndUpdate()
		{
			this.updating = false;

			// Repaints every owned control, since OnPaint drew nothing while updating.
			this.InvalidateControls();
		}
			#endregion BeginUpdate, EndUpdate

			#region ManagedControlInitialized

		/// <summary>
		/// Called when a ManagedControlBase based control has been initialized. 
		/// </summary>
		/// <param name="control">The managed control that has just been initialized.</param>
		protected internal virtual void ManagedControlInitialized( System.Windows.Forms.Control control )
		{
		}

			#endregion ManagedControlInitialized

		#endregion Newly Added Methods And Overridables

		#region Abstract Overridables

		/// <summary>
		/// Invalidates (redraws) all controls that use this UltraComponentBase.
		/// </summary>
		protected abstract void InvalidateControls();

		/// <summary>
		/// Causes the element on all controls using this instance of UltraControlManager to be recreated before next paint operation.
		/// </summary>
		protected abstract void DirtyChildElements();

		/// <summary>
		/// Changes form visible property for associated controls
		/// </summary>
		protected abstract void ChangeControlsVisibleState();

		/// <summary>
		/// Changes form Enabled property for associated controls
		/// </summary>
		protected abstract void ChangeControlsEnabledState();

		#endregion Abstract Overridables

		#region Public Properties

            #region IsUpdating

		/// <summary>
		/// Returns true between calls to BeginUpdate and EndUpdate.
		/// </summary>
		[Browsable(false)]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsUpdating
		{
			get
			{
				return this.updating;
			}
		}

            #endregion IsUpdating

			#region IsFlatMode
		
		/// <summary>
		/// Indicates whether the control should draw a border around the control.
		/// </summary>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_FlatMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(false)]
		public bool FlatMode 
		{
			get 
			{
				return this.flatMode;
			}
			set 
			{
				if ( value != this.flatMode )
				{
					this.flatMode = value;
					// Border appearance changes layout, so the elements are rebuilt; a plain
					// invalidate would not be enough.
					this.DirtyChildElements();
					this.NotifyPropChange( UltraControlPropIds.FlatMode );
				}
			}
		}

			#endregion IsFlatMode
		
			#region SupportThemes

		/// <summary>
		/// Indicates whether themes should be applied
		/// </summary>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_SupportThemes")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public bool SupportThemes
		{
			get
			{
				return this.supportThemes;
			}
			set
			{
				if ( value == this.supportThemes )
					return;

				this.supportThemes = value;

				// Owned controls re-check double buffering only on theme change, creation or owner
				// assignment, not here.
				this.InvalidateControls();

				this.NotifyPropChange( UltraControlPropIds.SupportThemes );
			}
		}
			#endregion SupportThemes

			#region Cursor
		/// <summary>
		/// Returns or sets the cursor used to paint elements on owned controls.
		/// </summary>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_Cursor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Windows.Forms.Cursor Cursor
		{
			get
			{
				return this.cursor;
			}
			// Setting the cursor raises no change notification and invalidates nothing; controls
			// read it the next time their Cursor is queried.
			set
			{
				this.cursor = value;
			}
		}

		/// <summary>
		/// This function is used by the designer to determine if the Cursor property 
		/// value differs from its default value and thus needs to be serialized.
		/// </summary>
		/// <returns>True if the property value should be serialized, false otherwise.</returns>
		protected bool ShouldSerializeCursor()
		{
			// Compared by reference against the shared default cursor instance.
			return this.cursor != Cursors.Default;
		}

		/// <summary>
		/// Resets the <b>Cursor</b> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]     
		public void ResetCursor()
		{
			this.Cursor = Cursors.Default;
		}

			#endregion Cursor

			#region AlphaBlendEnabled, AlphaBlendMode
		/// <summary>
		/// If true, all elements on this control will draw alpha blend to perform per-element translucency.
		/// </summary>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendEnabled")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[Obsolete("The 'AlphaBlendEnabled' property has been deprecated. The 'AlphaBlendMode' property should be used instead.")]
		public virtual bool AlphaBlendEnabled 
		{
			get { return this.alphaBlendEnabled; }
			set 
			{
				if ( this.alphaBlendEnabled != value )
				{
					this.alphaBlendEnabled = value;

					// Keeps the obsolete flag in step with AlphaBlendMode: true maps to Optimized,
					// false to Disabled.
					if (value)
					{
						this.alphaBlendMode = AlphaBlendMode.Optimized;
					}
					else
					{
						this.alphaBlendMode = AlphaBlendMode.Disabled;
					}

                    this.InvalidateControls();

					this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
				}
			}
		}

		/// <summary>
		/// Sets whether elements are to be drawn optimized based on alpha and whether reflection is enabled, or disabled (no translucency)
		/// </summary>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendMode")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(AlphaBlendMode.Optimized)]
		public AlphaBlendMode AlphaBlendMode
		{
			get { return this.alphaBlendMode; }
			set 
			{
				// Setting the mode does not update alphaBlendEnabled, so the two can disagree once
				// the mode is set directly.
				if (this.alphaBlendMode != value)
				{
					this.alphaBlendMode = value;

					this.InvalidateControls();

					this.NotifyPropChange( UltraControlPropIds.AlphaBlendMode );
				}

			}
		}

			#endregion AlphaBlendEnabled, AlphaBlendMode

			#region Visible

		/// <summary>
		/// Indicates whether controls associated with this control manager are visible.
		/// </summary>
		/// <value>True to make Controls visible, false to hide</value>
		/// <remarks>
		/// <p class="body">
		/// The drawing of the controls will be surpressed if <b>Visible</b> is <b>False</b>. By default, this property is set to <b>True</b>.
		/// </p>
		/// </remarks>
		/// <seealso cref="System.Windows.Forms.Control.Visible"/>
		[LocalizedDescription("LD_UltraComponentControlManagerBase_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		public virtual bool Visible
		{
			get { return this.visible ; }
			set 
			{ 
				if ( value == this.visible )
					return;

				this.visible = value; 

				// Change form visible property
				this.ChangeControlsVisibleState();

				this.NotifyPropChange( UltraComponentPropIds.Visible );
			}
		}

			#endregion Visible

			#region Enabled

		/// <summary>
		/// Indicates whether controls associated with this control manager are enabled for input.
		/// </summary>
		/// <value>True to enable Controls, false to disable</value>
		/// <remarks>
		/// <p class="body">
		/// Controls associated with this control manager will not respond to mouse and keyboard events if the <b>Enabled</b> property is <b>False</b>. By default, this property is set to <b>True</b>. 
		/// </p>
		/// </remarks>
		/// <seealso cref="System.Windows.Forms.Control.Enabled"/>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraComponentControlManagerBase_P_Enabled"),
		DefaultValue(true)
		]
		public bool Enabled 
		{
			get { return this.enabled; }
			set 
			{ 
				if ( value == this.enabled )
					return;

				this.enabled = value; 

				// Change form Enabled property
				this.ChangeControlsEnabledState();

				this.NotifyPropChange( UltraComponentPropIds.Enabled );
			}
		}

			#endregion Enabled
	
		#endregion Public Properties

		#region Overrides

		#region OnPropertyChanged

			#region DrawFilter
		
		/// <summary>
		/// Returns or sets a filter that allows control the drawing of individual or entire UIElements.
		/// </summary>
		/// <value>Filter object that inherits from <see cref="IUIElementDrawFilter"/> and allows control over the drawing of individual or entire UIElements.</value>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}
		
			set
			{
				if ( value != this.drawFilter )
				{
					this.drawFilter = value;
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.DrawFilter );
				}
			}
		}

			#endregion DrawFilter

			#region CreationFilter
		
		/// <summary>
		/// Returns or sets a filter that allows controls the creation of certain UltraWinDock or UltraWinTree elements.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}
		
			set
			{
				if ( value != this.creationFilter )
				{
					this.creationFilter = value;
					this.InvalidateControls();
					this.NotifyPropChange( UltraControlPropIds.CreationFilter );
				}
			}
		}

			#endregion CreationFilter

			#region CursorFilter
		
		/// <summary>
		/// Returns or sets a filter that allows modifying the cursor on a per-element basis.
		/// </summary>
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public IUIElementCursorFilter CursorFilter
		{
			get
			{
				return this.cursorFilter;
			}
		
			set
			{
				// Unlike the other filters, a cursor change does not invalidate, since the cursor
				// filter does not affect drawing.
				if ( value != this.cursorFilter )
				{
					this.cursorFilter = value;
					this.NotifyPropChange( UltraControlPropIds.CursorFilter );
				}
			}
		}

			#endregion CursorFilter

		#endregion OnPropertyChanged
			
		#region IUltraControl Properties

		IUIElementDrawFilter IUltraControl.DrawFilter
		{
			get { return this.DrawFilter; }
		}

		IUIElementCreationFilter IUltraControl.CreationFilter
		{
			get { return this.CreationFilter; }
		}

		IUIElementCursorFilter IUltraControl.CursorFilter
		{
			get { return this.CursorFilter; }
		}

		ISelectionManager IUltraControl.SelectionManager
		{
			get { return this.GetSelectionManager(); }
		}

		bool IUltraControl.IsFlatMode
		{
			get { return this.FlatMode; }
		}

		bool IUltraControl.SupportThemes
		{
			get { return this.SupportThemes; }
		}

		System.Windows.Forms.Cursor IUltraControl.DefaultCursor
		{
			// Returns the stored field directly.
			get { return this.cursor; }
		}

		void IUltraControl.FireMouseEnterElement( UIElementEventArgs e )
		{
			this.OnMouseEnterElement( e );
		}

		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs e )
		{
			this.OnMouseLeaveElement( e );
		}

		#endregion IUltraControl Properties

		#endregion Overrides
	}

	#endregion UltraComponentControlManagerBase
}
