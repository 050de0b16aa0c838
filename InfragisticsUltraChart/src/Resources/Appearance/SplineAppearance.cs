/*
 * Stores the line thickness, draw style and spline tension for a spline-drawn line, such as the
 * LineAppearance member of ScatterChartAppearance. Each setter stores the value, calls
 * UpdateAll(true, true) and then UpdateParentProperty; Thickness and SplineTension are
 * range-checked first. ShouldSerialize reports whether any of the three differs from its default,
 * and ScatterChartAppearance folds that result into its own check.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">This object is used to specify the appearance of all the style objects used to represent that belong to an overall spline element.</p>
	/// </summary>
	public class SplineAppearance : AppearanceHelper 
	{
		#region Data Members

		private int lineThickness = DefaultConstants.D_LineChartLineThickness;
		private LineDrawStyle drawStyle = DefaultConstants.D_LineChartDrawStyle;
		private float splineTension = DefaultConstants.D_SplineChartSplineTension;

		#endregion //Data Members

		#region Constructors

		public SplineAppearance()
		{	
			component = null;
		}

		public SplineAppearance(IChartComponent chartComponent)
		{
			this.component = chartComponent;
		}

		/// <summary>
		/// Used by ScatterChartAppearance, which passes itself and the property name LineAppearance
		/// to the base class; the component is left null.
		/// </summary>
		internal SplineAppearance(ChartAppearance parent, 
			string property, Margins margins) : base(parent, property)
		{
			component = null;
		}

		#endregion
		
		#region Properties

		#region Thickness
		/// <summary>
		/// Sets width of spline.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_0")]
		public int Thickness
		{
			get{	return lineThickness;	}
			// The accepted range is 0 to D_LineLineThicknessMax, and both update calls run only
			// after the field is written.
			set	{ValidatePropertyInt("Thickness", value, 0, DefaultConstants.D_LineLineThicknessMax); lineThickness = value; UpdateAll(true, true);	UpdateParentProperty();}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeThickness()
		{
			return lineThickness != DefaultConstants.D_LineChartLineThickness;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetThickness()
		{
			Thickness	= DefaultConstants.D_LineChartLineThickness;
		}
		
		#endregion Thickness

		#region DrawStyle
		/// <summary>
		/// Sets the draw style of the line.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_3")]
		public LineDrawStyle DrawStyle
		{
			get{	return drawStyle;	}
			set	{ 
					drawStyle = value;
					UpdateAll(true, true);
					UpdateParentProperty();
				}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDrawStyle()
		{
			return drawStyle != DefaultConstants.D_LineChartDrawStyle;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetDrawStyle()
		{
			DrawStyle	= DefaultConstants.D_LineChartDrawStyle;
		}

		#endregion DrawStyle

		#region SplneTension

		[LocalizedDescription("SR_213")]
		[NotifyParentProperty(true)]
		public float SplineTension
		{
			get{	return splineTension;	}
			// Tension must lie in 0 to 0.5; the float is widened to double for the check.
			set{ValidatePropertyDouble("SplineTension", value, 0, 0.5); splineTension = value; UpdateAll(true, true);	UpdateParentProperty();}
		}
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return splineTension != DefaultConstants.D_SplineChartSplineTension;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			// Writes the field directly, so unlike ResetThickness and ResetDrawStyle no range
			// check or update call runs.
			splineTension	= DefaultConstants.D_SplineChartSplineTension;
		}
		
		#endregion SplineTension
 
		#region ShouldSerialize
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// True when any one of the three settings is off its default; for example, a changed
			// Thickness alone is enough.
			return ShouldSerializeDrawStyle() || ShouldSerializeThickness() 
				  || ShouldSerializeSplineTension();
		}
		#endregion ShouldSerialize

		#endregion Properties
	}
}
