using System;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">Appearance for spline line chart.</p>
	/// </summary>
	public class SplineChartAppearance : LineChartAppearance 
	{
		#region Data Members
		/// <summary>
		/// Starts at the shared spline tension default.
		/// </summary>
		private float splineTension = DefaultConstants.D_SplineChartSplineTension;

		#endregion //Data Members

		#region Constructors

		/// <summary>
		/// Creates a new SplineChartAppearance object under another ChartAppearance Object.
		/// </summary>
		/// <param name="component">Parent component.</param>
		public SplineChartAppearance(IChartComponent component) : base(component)
		{
		}
		public SplineChartAppearance()
		{
		}
		#endregion 
		
		#region Properties


		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>SplineChartAppearance</ClassName>
		///  <PropertyName>SplineTension</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">Controls how tight of a line the spline creates on each data element.</p>
		/// </summary>
		[LocalizedDescription("SR_213")]
		[NotifyParentProperty(true)]
		public float SplineTension
		{
			get{	return splineTension;	}
			// Tension outside 0 to 0.5 is rejected before storing; for example, 0.25 is accepted.
			set{ValidatePropertyDouble("SplineTension", value, 0, 0.5); splineTension = value; UpdateAll(false, true);}
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return splineTension != DefaultConstants.D_SplineChartSplineTension;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			// Bypasses the setter, so no refresh is triggered.
			splineTension	= DefaultConstants.D_SplineChartSplineTension;
		}
		

		#region ShouldSerialize
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Combines the inherited line settings with the tension; as in
			// SplineAreaChartAppearance, this method is not an override.
			return base.ShouldSerialize() || ShouldSerializeSplineTension();
		}
		#endregion ShouldSerialize
		#endregion Properties
	}
}
