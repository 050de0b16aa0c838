/*
 * Holds the scroll bar's width, height and visibility, plus a scroll position and a scale
 * fraction, for an appearance that sits under a named property of a parent ChartAppearance. Every
 * setter stores its value and then calls UpdateParentProperty so the owner learns of the change.
 * Scroll and Scale are first checked against the range 0 to 1, and their ShouldSerialize methods
 * report only values away from their defaults.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">This object holds all the attributes for viewing and navigating with the chart control.</p>
	/// </summary>
	public class ScrollScaleAppearance : AppearanceHelper 
	{
		#region Data Members

		private System.Drawing.Color sboutline = System.Drawing.Color.Black;
		private int sbWidth = 15;
		private int sbHeight = 10;
		/// <summary>
		/// Hidden by default.
		/// </summary>
		private bool sbVisible = false;

		/// <summary>
		/// Scroll starts at 0 and Scale at 1, which are the values ShouldSerializeScroll and
		/// ShouldSerializeScale treat as defaults.
		/// </summary>
		private double _Scroll = 0; // temp
		private double _Scale = 1;	// temp

		#endregion //Data Members

		#region Constructors
		public ScrollScaleAppearance() 
		{
		}

		/// <summary>
		/// Passes the owning appearance and the name of the property it lives under to the base
		/// class.
		/// </summary>
		public ScrollScaleAppearance(ChartAppearance parent, 
									 string property) : base(parent, property)
		{
		}
		#endregion //Constructors

		#region Properties

		#region Public Propeties

		#region ScrollBarWidth
		
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScrollScaleAppearance</ClassName>
		///  <PropertyName>Width</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This is the width of the scrollbar .</p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_241")]
		public int Width
		{
			get{	return sbWidth;	}
			// No range check here, so any int, including zero or a negative number, is stored
			// before the parent is notified.
			set		{sbWidth = value; UpdateParentProperty();}
		}
		#endregion ScrollBarWidth

		#region ScrollBarHeight
		
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScrollScaleAppearance</ClassName>
		///  <PropertyName>Height</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This is the scroll bars height.</p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_242")]
		public int Height
		{
			get{	return sbHeight;	}
			set		{sbHeight = value; UpdateParentProperty();}
		}
		#endregion ScrollBarHeight

		#region ScrollBarVisible

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScrollScaleAppearance</ClassName>
		///  <PropertyName>Visible</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Determines if the scroll bar is visible.</p>
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_243")]
		public bool Visible
		{
			get{	return sbVisible;	}
			set	{ sbVisible = value; UpdateParentProperty();}
		}
		#endregion ScrollBarVisible

		#region Scroll
		
		[LocalizedDescription("SR_262")]
		public virtual double Scroll
		{
			get	{return _Scroll;}
			set	{
					// The value is checked against the range 0 to 1 before it is stored and the
					// parent is notified.
					ValidatePropertyDouble("Scroll",
											value,
											0,1);
					_Scroll = value;
					UpdateParentProperty();
				}
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScroll()
		{
			// Only a positive position is saved: 0.25 gives true, while the default 0 gives false.
			return ( _Scroll > 0);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected void ResetScroll()
		{
			// Goes through the property, so the range check and parent notification run as well.
			Scroll = 0;
		}
		#endregion Scroll

		#region Scale

		[LocalizedDescription("SR_263")]
		public virtual double Scale
		{
			get{	return _Scale;	}
			set	{
					ValidatePropertyDouble("Scale",
											value,
											0,1);
					_Scale=value;
					UpdateParentProperty();
				}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScale()
		{
			// Anything below full scale is saved: 0.5 gives true, while the default 1 gives false.
			return (_Scale < 1);
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected void ResetScale()
		{
			Scale = 1;
		}
		#endregion Scale

		#endregion Public Propeties

		#endregion Properties
	}
}
