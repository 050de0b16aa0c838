#region Using directives

using System.ComponentModel;

using Infragistics.UltraChart.Shared.Styles;

using System.Web.UI;

#endregion

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A class that controls the appearance settings for a ColumnLineChart ORC instance
	/// </summary>
	public class ColumnLineChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// These four parts are created only by the component constructor; after the parameterless
		/// constructor they stay null until assigned, and ShouldSerialize would fail on them.
		/// </summary>
		ColumnChartAppearance columnAppearance;
		LineChartAppearance lineAppearance;
		DataAppearance dataAppearanceColumn;
		DataAppearance dataAppearanceLine;

		//Constructor
		/// <summary>
		/// A class that controls the appearance settings for a ColumnLineChart ORC instance
		/// </summary>
		public ColumnLineChartAppearance()
			: base()
		{			
		}

		/// <summary>
		/// Constructor for the column/line chart appearance class
		/// </summary>
		public ColumnLineChartAppearance(IChartComponent component)
			: base(component)
		{
			this.columnAppearance = new ColumnChartAppearance( component );
			// Updates are turned off while forcing SeriesSpacing to 0, so the change does not fire
			// UpdateAll, and then the earlier setting is restored.
			bool u = this.columnAppearance.GetNoUpdate();
			this.columnAppearance.SetNoUpdate( true );
			this.columnAppearance.SeriesSpacing = 0;
			this.columnAppearance.SetNoUpdate( u );

			this.lineAppearance = new LineChartAppearance( component );
			this.dataAppearanceColumn = new DataAppearance(component);
			this.dataAppearanceLine = new DataAppearance(component);
		}

		/// <summary>
		/// Specifies various display options for the line in the chart
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_16")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public LineChartAppearance Line
		{
			get 
			{				
				return this.lineAppearance; 
			}
			set 
			{
				if (value == null)
				{
					value = new LineChartAppearance(this.component);
				}
				this.lineAppearance = value;
				// The assigned line appearance is rebound to this chart's component so it reports
				// changes to the right owner.
				this.lineAppearance.SetComponent(this.component);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determine if the chart line should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLine()
		{
			return this.lineAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Reset the Line property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLine()
		{
			// Only these line settings are reset; the line object itself is kept.
			this.lineAppearance.ResetDrawStyle();
			this.lineAppearance.ResetEndStyle();
			this.lineAppearance.ResetMidPointAnchors();
			this.lineAppearance.ResetNullHandling();
			this.lineAppearance.ResetStartStyle();
			this.lineAppearance.ResetThickness();
		}

		/// <summary>
		/// Specifies various display options for the column in the chart
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_16")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ColumnChartAppearance Column
		{
			get 
			{				
				return this.columnAppearance; 
			}
			set 
			{
				if (value == null)
				{					
					// A null column appearance is rebuilt with a series spacing of 0, matching the
					// constructor, and this happens without firing updates.
					this.columnAppearance = new ColumnChartAppearance( component );
					
					bool u = this.columnAppearance.GetNoUpdate();
					this.columnAppearance.SetNoUpdate( true );
					this.columnAppearance.SeriesSpacing = 0;
					this.columnAppearance.SetNoUpdate( u );
				}
				else
				{
					this.columnAppearance = value;
					// An assigned column appearance keeps its own SeriesSpacing and is only
					// rebound to this component.
					this.columnAppearance.SetComponent(this.component);
				}
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determine if the chart column should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumn()
		{
			return this.columnAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Reset the Column property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumn()
		{
			// ResetSeriesSpacing sets the ordinary column default, not the 0 used by the
			// constructor.
			this.columnAppearance.ResetColumnSpacing();
			this.columnAppearance.ResetNullHandling();
			this.columnAppearance.ResetSeriesSpacing();
		}

		/// <summary>
		/// Controls the drawing style used for the data in a chart
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_13")]
		public DataAppearance ColumnData
		{
			get 
			{
				return this.dataAppearanceColumn;
			}
			set 
			{
				if (value == null)
				{
					value = new DataAppearance(this.component);
				}
				this.dataAppearanceColumn = value;
				this.dataAppearanceColumn.SetComponent(this.component);
				// The new data appearance is marked dirty so its drawing style is rebuilt on the
				// next render.
				this.dataAppearanceColumn.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determine if the data drawing style for column should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnData()
		{
			return this.dataAppearanceColumn.ShouldSerialize();
		}

		/// <summary>
		/// Reset the data drawing style for column
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnData()
		{
			// Assigning null makes the ColumnData setter build a fresh default DataAppearance.
			this.ColumnData = null;
		}

		/// <summary>
		/// Controls the drawing style used for the data in a chart
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_13")]
		public DataAppearance LineData
		{
			get 
			{
				return this.dataAppearanceLine;
			}
			set 
			{
				if (value == null)
				{
					value = new DataAppearance(this.component);
				}
				this.dataAppearanceLine = value;
				this.dataAppearanceLine.SetComponent(this.component);
				this.dataAppearanceLine.SetDirty(true);
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determine if the data drawing style for line should be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineData()
		{
			return this.dataAppearanceLine.ShouldSerialize();
		}

		/// <summary>
		/// Reset the data drawing style for line
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineData()
		{
			this.LineData = null;
		}
		
		/// <summary>
		/// Determines whether a value needs to be serialized
		/// </summary>
		public bool ShouldSerialize()
		{
			// Persisted when any of the four parts differs from its default.
			return this.columnAppearance.ShouldSerialize() ||
				this.lineAppearance.ShouldSerialize() ||
				this.dataAppearanceColumn.ShouldSerialize() ||
				this.dataAppearanceLine.ShouldSerialize();
		}
	}
}
