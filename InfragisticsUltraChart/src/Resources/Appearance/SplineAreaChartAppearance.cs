/*
 * Extends the area chart appearance with a spline tension value kept in the range 0 to 0.5.
 * Setting it calls UpdateAll(false, true), and ShouldSerialize adds the tension check to the base
 * class's own.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">Appearance for spline area chart</p>
	/// </summary>
	public class SplineAreaChartAppearance : AreaChartAppearance 
	{
		#region Data Members

		private float splineTension = DefaultConstants.D_SplineChartSplineTension;

		#endregion //Data Members

		#region Constructors
		public SplineAreaChartAppearance()
		{
		}

		public SplineAreaChartAppearance(IChartComponent component) : base(component)
		{
		}
		#endregion //Constructors

		#region Properties

		#region Public Propeties

		#region SplneTension
		/// <summary>
		/// Provides access to the associated SplineTension property
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_213")]
		public float SplineTension
		{
			get{	return splineTension;	}
			// Validation runs before the assignment, and only then is the chart updated.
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
			// Writes the field directly, bypassing the range check and the UpdateAll call in the
			// setter.
			splineTension	= DefaultConstants.D_SplineChartSplineTension;
		}
		#endregion SplineTension

		#region Methods

		#region Public Methods
		
		#region ShouldSerialize
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// The base check runs first; any tension other than the default makes this true even
			// when nothing in the base class has changed.
			return base.ShouldSerialize() || ShouldSerializeSplineTension();
		}
		#endregion ShouldSerialize

		#endregion Public Methods

		#endregion Methods

		#endregion

		#endregion Properties
	}
}
