using System.ComponentModel;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// <p class="body">The ScatterLine Appearance is used to specify the appearance of all the style objects used for the ScatterLine chart type. Which paints both short and long lines.</p>
	/// </summary>
	public class ScatterLineAppearance : ChartTypeAppearance 
	{
		#region Data Members

		// need a ScatterChartAppearance, used as a property in this class
		private ScatterChartAppearance scatterAppearance; 

		// need a LineChartAppearance, used as a property in this class
		private LineChartAppearance lineAppearance;

		// need Data for the scatter and line apperances separtetly
		private Data.DataAppearance dataAppearanceScatter;
		private Data.DataAppearance dataAppearanceLine;

		#endregion //Data Members

		#region Constructors
		/// <summary>
		/// The parameterless constructor leaves all four parts null, so their getters return null
		/// and ShouldSerialize would throw until they are assigned.
		/// </summary>
		public ScatterLineAppearance()
		{

		}

		public ScatterLineAppearance(IChartComponent component) : base(component)
		{
			// at init , contruct a ScatterCahrtAppearance and LineChartAppearance -- Step 1
			scatterAppearance = new ScatterChartAppearance(component);
			// Both child appearances share this chart component, so their changes invalidate the
			// same chart.
			lineAppearance = new LineChartAppearance(component);

			dataAppearanceScatter = new Data.DataAppearance(component);
			// The scatter and line series each keep a separate data appearance so they can be
			// configured independently.
			dataAppearanceLine = new Data.DataAppearance(component);

		}
		#endregion //Constructors

		#region Properties

		#region Public Propeties

		#region Line

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterLineAppearance</ClassName>
		///  <PropertyName>Line</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property contains all the information for the Line Appearance of a ScatterLine ChartType.</p>
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_16")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public LineChartAppearance Line
		{
			get {return lineAppearance; }
			set
			{ 				
				// Assigning null puts a new default appearance in place, so the property never
				// holds null after a set.
				if ( value == null )
					value = new LineChartAppearance(component);
				
				lineAppearance = value; 
				// Rebinds the incoming object to this chart's component before the layer cache is
				// invalidated.
				lineAppearance.SetComponent( component );
				((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}
		}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLine()
		{	return lineAppearance.ShouldSerialize();	}		


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLine()
		{			
			// Resets each line setting one at a time and leaves the instance in place, so
			// references held elsewhere stay valid.
			lineAppearance.ResetDrawStyle();
			lineAppearance.ResetEndStyle();
			lineAppearance.ResetMidPointAnchors();
			lineAppearance.ResetNullHandling();
			lineAppearance.ResetStartStyle();
			lineAppearance.ResetThickness();
		}

		#endregion Line

		#region Scatter
		
		/// <SPLPropertyInfo>
		//  <TagPrefix>igchartprop</TagPrefix>
		//  <ClassName>ScatterLineAppearance</ClassName>
		//  <PropertyName>Scatter</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property contains all the information for the Scatter Appearance of a ScatterLine ChartType.</p>
		/// </summary>
		[LocalizedCategory("SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedDescription("SR_16")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public ScatterChartAppearance Scatter
		{
			get {return scatterAppearance; }
			set
			{ 
				// Null is replaced with a new default, as in Line.
				if ( value == null )
					value = new ScatterChartAppearance(component);
				
				scatterAppearance = value; 
				scatterAppearance.SetComponent(component);
				((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}		
		}

		

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScatter()
		{	return scatterAppearance.ShouldSerialize();	}


		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetScatter()
		{			
			// NullHandling, LineAppearance and ChartText are not part of this reset.
			scatterAppearance.ResetCharacter();
			scatterAppearance.ResetCharacterFont();
			scatterAppearance.ResetColumnX();
			scatterAppearance.ResetColumnY();
			scatterAppearance.ResetConnectWithLines();
			scatterAppearance.ResetGroupByColumn();
			scatterAppearance.ResetIcon();
			scatterAppearance.ResetIconSize();
			scatterAppearance.ResetUseGroupByColumn();
		}
		#endregion Scatter

		#region ScatterData
		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterLineAppearance</ClassName>
		///  <PropertyName>ScatterData</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property contains all the information for the data appearance on the Scatter Appearance of a ScatterLine ChartType.</p>
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_13")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Data.DataAppearance ScatterData
		{
			get {return dataAppearanceScatter; }
			set
			{ 
				if ( value == null )
					value = new Data.DataAppearance(component);
				
				dataAppearanceScatter = value; 
				// this needs to be set
				dataAppearanceScatter.SetComponent(component);
				// Marks the new data appearance dirty so it is re-read on the next draw, not just
				// repainted.
				dataAppearanceScatter.SetDirty(true);
				((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}		
		}
		

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScatterData()
		{
				return this.dataAppearanceScatter.ShouldSerialize();
		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetScatterData()
		{			
			// Setting null goes through the setter, which builds a fresh default DataAppearance
			// bound to this component.
			ScatterData = null;
		}

		#endregion ScatterData

		#region LineData

		/// <SPLPropertyInfo>
		///  <TagPrefix>igchartprop</TagPrefix>
		///  <ClassName>ScatterLineAppearance</ClassName>
		///  <PropertyName>LineData</PropertyName>
		/// </SPLPropertyInfo>
		/// 
		/// <summary>
		/// <p class="body">This property contains all the information for the data appearance on the Line Appearance of a ScatterLine ChartType.</p>
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[LocalizedDescription("SR_13")]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public Data.DataAppearance LineData
		{
			get {return dataAppearanceLine; }
			set
			{ 
				if ( value == null )
					value = new Data.DataAppearance(component);
				
				dataAppearanceLine = value; 
				// this needs to be set
				dataAppearanceLine.SetComponent(component);
				dataAppearanceLine.SetDirty(true);
				((IChartComponent)this).Invalidate(Infragistics.UltraChart.Shared.Styles.CacheLevel.LayerLevelCache);
			}		
		}
		
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineData()
		{
				return this.dataAppearanceLine.ShouldSerialize();		}

		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLineData()
		{			
			// Same as ResetScatterData: the setter turns null into a new default bound to this
			// component.
			LineData = null;
		}
		#endregion LineData

		#endregion Public Propeties

		#endregion Properties

		#region Methods

		#region Public Methods

		#region ShouldSerialize
		
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// True if any of the four parts differs from its defaults.
			return  this.scatterAppearance.ShouldSerialize() || this.lineAppearance.ShouldSerialize() || this.dataAppearanceScatter.ShouldSerialize() || this.dataAppearanceLine.ShouldSerialize();
		}
		#endregion ShouldSerialize

		#endregion Public Methods

		#endregion Methods
	}
}
