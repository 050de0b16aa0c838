#region Using directives

using System.ComponentModel;

using Infragistics.UltraChart.Shared.Styles;

#endregion

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Defines the interactive behavior of a 3D chart surface
	/// </summary>
	public class ColumnChart3DAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Column spacing starts at D_BarColumnInterSpacing and is limited to 0 through
		/// D_BarColumnInterSpacingMax by the setter.
		/// </summary>
		int column_spacing = DefaultConstants.D_BarColumnInterSpacing;
		NullHandling nullHandling = DefaultConstants.D_NullHandler;

		//Constructor
		/// <summary>
		/// Defines the interactive behavior of a 3D column chart
		/// </summary>
		public ColumnChart3DAppearance()
			: base()
		{
		}

		/// <summary>
		/// Defines the interactive behavior of a 3D column chart
		/// </summary>
		/// <param name="component">The controlling component</param>
		public ColumnChart3DAppearance(IChartComponent component)
			: base(component)
		{
		}

		/// <summary>
		/// Gets or sets the space that exists between each abutting column.
		/// </summary>
		/// <remarks>The spacing you can select is from 0 pixels to 20 pixels - the default value is 0. Note that a larger value yields a smaller column width.</remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_69")]
		public int ColumnSpacing
		{
			get 
			{
				return this.column_spacing;
			}
			set 
			{ 
				// Validation runs before the assignment, so an out-of-range value never reaches
				// the field.
				ValidatePropertyInt( "ColumnSpacing", value, 0, DefaultConstants.D_BarColumnInterSpacingMax );
				this.column_spacing = value; 
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines if the ColumnSpacing should be serialized
		/// </summary>
		protected bool ShouldSerializeColumnSpacing()
		{
			return (this.column_spacing != DefaultConstants.D_BarColumnInterSpacing);
		}

		/// <summary>
		/// Resets the ColumnSpacing
		/// </summary>
		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = DefaultConstants.D_BarColumnInterSpacing;
		}

		/// <summary>
		/// Sets the behavior of the chart for null values
		/// </summary>
		[LocalizedDescription("SR_278")]
		[NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get 
			{
				return this.nullHandling;
			}
			set 
			{ 
				this.nullHandling = value; 
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determines whether the null handling should be serialized
		/// </summary>
		protected bool ShouldSerializeNullHandling()
		{
			return (this.nullHandling != DefaultConstants.D_NullHandler);
		}

		/// <summary>
		/// Resets the NullHandling
		/// </summary>
		public void ResetNullHandling()
		{
			// Writes the field directly, so unlike the setter no UpdateAll is triggered on reset.
			this.nullHandling = DefaultConstants.D_NullHandler;
		}

		/// <summary>
		/// Determines whether a value needs to be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Persisted when either the spacing or the null handling differs from its default.
			return this.ShouldSerializeColumnSpacing() ||
				this.ShouldSerializeNullHandling();
		}
	}
}
