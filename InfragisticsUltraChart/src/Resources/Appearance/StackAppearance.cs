using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">This object defines all the custom display features supported by the Stack ChartType. It has only one property, StackStyle.</p>
	/// 
	/// <p class="body">StackStyle -
	/// <p class="body">This property is used to determine how the data in the data source will be arranged in the stacks.</p>
	/// <p class="body">The possible values for this property are as follows...</p><br><br>
	/// Regular - A regular stack bar chart uses each column of data from the data source and stacks each data column one on top of the other. Each column of data has its own X-axis label.</p><br>
	/// Group By Row - This chart type has one stack per row in the data source. Each column of data in a row gets their own stack in the stack. Each column has its own X-axis label.</p><br>
	/// Group By Level - This chart type uses the first column of a data source as the level for every row of data. Each row of data gets its own stack. Each row has its own X-axis label.<p><br>
	/// </p>
	/// </p> 
	/// 
	/// <p class="body">Used in the BarChart type only.</p>
	/// </summary>
	public class StackAppearance : ChartTypeAppearance 
	{
		#region Data Members

		/// <summary>
		/// Default comes from D_StackStyle and is compared against it when saving.
		/// </summary>
		private StackStyle stackStyle = DefaultConstants.D_StackStyle;

		#endregion //Data Members

		#region Constructors

		public StackAppearance()
		{		
		}

		public StackAppearance(IChartComponent component) : base(component)
		{
		}

		#endregion //Constructors
	
		#region Properties

		#region StackStyle

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>StackAppearance</ClassName>
		///  <PropertyName>StackStyle</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property is used to determine how the data in the data source will be arranged in the stacks.</p>
		/// <p class="body">The possible values for this property are as follows...</p><br><br>
		/// Regular - A regular stack bar chart uses each column of data from the data source and stacks each data column one on top of the other. Each column of data has its own X-axis label.</p><br>
		/// Group By Row - This chart type has one stack per row in the data source. Each column of data in a row gets their own stack in the stack. Each column has its own X-axis label.</p><br>
		/// Group By Level - This chart type uses the first column of a data source as the level for every row of data. Each row of data gets its own stack. Each row has its own X-axis label.<p><br>
		/// </p>
		/// </summary>
		public StackStyle StackStyle
		{
			get{	return stackStyle;	}
			// Any enum value is stored without a check.
			set	{ stackStyle = value; UpdateAll(false, true);	}
		}
		

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeStackStyle()
		{
			return stackStyle != DefaultConstants.D_StackStyle;
		}		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetStackStyle()
		{
			// Writes the field directly, so no refresh is raised.
			stackStyle	= DefaultConstants.D_StackStyle;
		}

		#endregion StackStyle

		#region ShouldSerialize
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// StackStyle is the only setting, so the whole object is saved exactly when it differs
			// from D_StackStyle.
			return ShouldSerializeStackStyle();
		}
		#endregion ShouldSerialize

		#endregion Properties
	}
}
