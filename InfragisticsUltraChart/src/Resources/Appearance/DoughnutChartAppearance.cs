using System.ComponentModel;
using System.Web.UI;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Specifies all appearance attributes that apply to the ChartType.Doughnut.
	/// </summary>
	/// <remarks>
	/// <p class="body"> 
	/// The properties of <b>DoughnutChartAppearance</b> determine the appearance of a Doughnut <see cref="ChartType"/>.
	/// Use a <b>DoughnutChartAppearance</b> object to customize elements of the Doughnut chart such as the appearance of slice breaks and inner radius.
    /// The <b>DoughnutChartAppearance</b> object belongs to the <see cref="ChartAppearance"/> object.
	/// </p>
	/// 
	/// <p class="body">All changes made to an instance of this class will be reflected in the UltraChart.</P>
	/// </remarks>
	/// <seealso cref="UltraChart.ChartType"/>
	/// <seealso cref="LineChartAppearance"/>
	/// <seealso cref="PieLabelAppearance"/>
	public class DoughnutChartAppearance : PieChartAppearance
	{
		/// <summary>
		/// Inherits every pie setting and adds only the hole size.
		/// </summary>
		private int innerRadius = DefaultConstants.D_DoughnutChartInnerRadius;

		/// <summary>
		/// Constructor
		/// </summary>
		public DoughnutChartAppearance()
		{
		}

		/// <summary>
		/// internal use only
		/// </summary>
		/// <param name="component">component</param>
		public DoughnutChartAppearance(IChartComponent component) : base(component)
		{
		}
		
		/// <summary>
		/// Set the inner radius of the doughnut chart (25-75)
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_108")]
		public int InnerRadius
		{
			get
			{
				return this.innerRadius;
			}
			set
			{
				// The value must be between 25 and 75. The range error reports the property name
				// "StartAngle".
				ValidatePropertyInt("StartAngle",value,25,75);
				this.innerRadius = value;
				UpdateAll(false, true);
			}
		}
		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeInnerRadius() 
		{
			return (this.innerRadius != DefaultConstants.D_DoughnutChartInnerRadius);
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetInnerRadius()
		{
			// Unlike the setter, the reset does not redraw.
			this.innerRadius = DefaultConstants.D_DoughnutChartInnerRadius;
		}
	}
}
