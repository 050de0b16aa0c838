/*
 * Exposes four integer margins (Top, Left, Right, Bottom) as designer-editable properties, all
 * backed by a single Margins object. Each setter writes straight into that object and then calls
 * UpdateParentProperty, so the owning appearance learns of the change. GetMargins hands the held
 * object back to internal callers. Serialization and reset compare each side against
 * DefaultConstants.D_TitleMargins.
 */
using System;
using System.ComponentModel;


namespace Infragistics.UltraChart.Resources.Appearance
{
    #region MarginsAppearance
	/// <summary>
	/// Appearance Object containing margin appearance properties.
    /// </summary>
	public class MarginsAppearance : AppearanceHelper
	{
		#region Fields
		private Infragistics.UltraChart.Shared.Styles.Margins margins;
		#endregion

		#region Constructors
		public MarginsAppearance() : base()
		{
            // All four sides start at zero. ShouldSerialize and Reset use D_TitleMargins instead,
            // so a side is saved whenever it differs from D_TitleMargins, whether or not it is
            // zero.
            margins = new Infragistics.UltraChart.Shared.Styles.Margins(0,0,0,0);
		}
		internal MarginsAppearance(ChartAppearance parent, string property, Infragistics.UltraChart.Shared.Styles.Margins margins ) : base( parent, property )
		{
            // Builds a new Margins from the one passed in. The parent and property name go to the
            // base constructor.
            this.margins = new Infragistics.UltraChart.Shared.Styles.Margins(margins);
		}
		#endregion

		#region Methods
		internal Infragistics.UltraChart.Shared.Styles.Margins GetMargins() 
		{ 
			return margins; 
		}
		#endregion


		#region Properties

		#region Top
		[ LocalizedDescription("SR_95"),
		  NotifyParentProperty( true )
		]
		public int Top
		{
			get{ return this.margins.Top; }
				set
				{
					// No range check is made here. Any int, including a negative one, is stored
					// before the parent is notified, and the other three setters work the same
					// way.
					this.margins.Top = value;
					this.UpdateParentProperty();
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeTop()
		{
            // Each side is judged on its own, so changing only Top leaves Left, Right and Bottom
            // unserialized while they match D_TitleMargins.
            return this.margins.Top != DefaultConstants.D_TitleMargins.Top;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetTop()
		{
            // Reset assigns through the setter, so restoring the default also notifies the parent.
            this.Top = DefaultConstants.D_TitleMargins.Top;
		}
		#endregion

		#region Left
		[ LocalizedDescription("SR_96"),
		  NotifyParentProperty( true )
		]
		public int Left
		{
			get{ return this.margins.Left; }
				set
				{
					this.margins.Left = value;
					this.UpdateParentProperty();
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLeft()
		{
            return this.margins.Left != DefaultConstants.D_TitleMargins.Left;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLeft()
		{
            this.Left = DefaultConstants.D_TitleMargins.Left;
		}
		#endregion
		
		#region Right
		[ LocalizedDescription("SR_97"),
		  NotifyParentProperty( true )
		]
		public int Right
		{
			get{ return this.margins.Right; }
				set
				{
					this.margins.Right = value;
					this.UpdateParentProperty();
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeRight()
		{
            return this.margins.Right != DefaultConstants.D_TitleMargins.Right;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetRight()
		{
            this.Right = DefaultConstants.D_TitleMargins.Right;
		}
		#endregion

		#region Bottom
		[ LocalizedDescription("SR_98"),
		  NotifyParentProperty( true )
		]
		public int Bottom
		{
			get{ return this.margins.Bottom; }
				set
				{
					this.margins.Bottom = value;
					this.UpdateParentProperty();
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeBottom()
		{
            return this.margins.Bottom != DefaultConstants.D_TitleMargins.Bottom;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetBottom()
		{
            this.Bottom = DefaultConstants.D_TitleMargins.Bottom;
		}
		#endregion

		
		public override string ToString()
		{
			// Sides appear in the order Top, Left, Right, Bottom, separated by spaces. For
			// example, Top 5, Left 10, Right 15 and Bottom 20 give "(5 10 15 20)".
			return "(" + this.margins.Top + " " + this.margins.Left + " " + this.margins.Right + " " + this.margins.Bottom + ")";
		}
		#endregion
	}
    #endregion  //MarginsAppearance
}
