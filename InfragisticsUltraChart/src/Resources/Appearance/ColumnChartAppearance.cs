#region Using directives

using System.ComponentModel;

using Infragistics.UltraChart.Shared.Styles;

using System.Web.UI;

#endregion

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Class that is used to configure column chart specific appearance options
	/// </summary>
	public class ColumnChartAppearance :  ColumnChart3DAppearance
	{
		int series_spacing = DefaultConstants.D_BarColumnSeriesSpacing;
		/// <summary>
		/// This field hides the base class NullHandling, so the base value and this value are
		/// stored separately.
		/// </summary>
		NullHandling nullHandling = DefaultConstants.D_NullHandler;
		ChartTextCollection chartTextAppearance;

		//Constructor		
		/// <summary>
		/// Constructor for the column chart appearance class
		/// </summary>
		public ColumnChartAppearance()
			: base()
		{		
			this.chartTextAppearance = new ChartTextCollection(this);
		}

		/// <summary>
		/// Constructor for the column chart appearance class
		/// </summary>
		/// <param name="component">The controlling component</param>
		public ColumnChartAppearance(IChartComponent component)
			: base(component)
		{
			this.chartTextAppearance = new ChartTextCollection(this);
		}

		/// <summary>
		/// Sets the behavior of the chart for null values
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_212")]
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
		/// Determine if the NullHandling should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			return (this.nullHandling != DefaultConstants.D_NullHandler);
		}

		/// <summary>
		/// Reset the NullHandling
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			this.nullHandling = DefaultConstants.D_NullHandler;
		}

		/// <summary>
		/// Gets or sets the space between individual column groups.
		/// </summary>
		/// <remarks>The spacing you can select is from 0 pixels to 40 pixels - the default value is 3. Note that a larger value yields a smaller column width.</remarks>
		[LocalizedDescription("SR_70")]
		[NotifyParentProperty(true)]
		public int SeriesSpacing
		{
			get 
			{
				return this.series_spacing;
			}
			set 
			{ 
				// Series spacing is limited to 0 through D_BarColumnSeriesSpacingMax; the check
				// comes before the assignment.
				ValidatePropertyInt( "SeriesSpacing", value, 0, DefaultConstants.D_BarColumnSeriesSpacingMax );
				this.series_spacing = value; 
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the SeriesSpacing should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeriesSpacing()
		{
			if ( this.component != null )
			{
				// In a column-and-line chart the column part is set up with a series spacing of 0,
				// so 0 counts as the default there and anything else is persisted.
				if ( this.component.ChartType == ChartType.ColumnLineChart )
					return ( this.series_spacing != 0 );
				else 
					return (this.series_spacing != DefaultConstants.D_BarColumnSeriesSpacing);
			}
			// With no component the chart type is unknown, so the ordinary column default is used.
			return (this.series_spacing != DefaultConstants.D_BarColumnSeriesSpacing);
		}

		/// <summary>
		/// Resets the SeriesSpacing
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSeriesSpacing()
		{
			this.SeriesSpacing = DefaultConstants.D_BarColumnSeriesSpacing;
		}

		/// <summary>
		/// Specify to display the Chart Text on the particular column
		/// </summary>
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_283")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
		{
			get 
			{
				return this.chartTextAppearance;
			}
		}

		/// <summary>
		/// Determine if the chart ChartText should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText()
		{
			// Text settings are persisted only when the collection has at least one entry.
			if (this.chartTextAppearance.Count > 0 )
				return true;

			return false;
		}		
		
		/// <summary>
		/// Resets the chart ChartText
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartText()
		{
			// A new collection replaces the old one instead of clearing it, so anyone still
			// holding the old collection keeps its entries.
			this.chartTextAppearance = new ChartTextCollection(this);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Determines whether a value needs to be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			// Also covers the inherited column spacing and this class's own null handling.
			return this.ShouldSerializeColumnSpacing() ||
				this.ShouldSerializeSeriesSpacing() || 
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeChartText();
		}
	}	
}
