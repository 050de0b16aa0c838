using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Xml.Serialization;
using System.Text;
using System.Web.UI;
using Infragistics.Shared;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Data;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Chart Axis Formatting Attributes
	/// </summary>
	[Browsable( true ) ]
	public class AxisAppearance : ChartAppearance
	{
		// cached data
		private ChartAxisFormatSource cafs;
		private Infragistics.UltraChart.Shared.Styles.AxisRangeType axisRangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
		private Infragistics.UltraChart.Shared.Styles.NumericAxisType _NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
		private double _LogBase = 10.0;

		private double rangeMin;
		private double rangeMax;

		/// <summary>
		/// Flags an axis: X, X2 ,Y, Y2, Z or Z2
		/// </summary>
		public Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber;

		// initialized in constructor
		private ScrollScaleAppearance _ScrollScale;
		
		#region Initialization

		/// <summary>
		/// Initializes the visual appearance of the axis
		/// </summary>
		public AxisAppearance( ) : base( )
		{
			// Builds the child appearances before anything can read them. In this constructor
			// axisNumber is still the default, so the labels start with that value until
			// SetAxisNumber or the Labels setter changes it.
			CreateApp();
			timeAxisAppearance = new TimeAxisAppearance();
		}
		
		/// <summary>
		/// Initializes the visual appearance of the axis
		/// </summary>
		public AxisAppearance( IChartComponent component, Infragistics.UltraChart.Shared.Styles.AxisNumber axisNumber ) : base( component )
		{
			// axisNumber must be set before CreateApp so that the label appearance is built for
			// the right axis.
			this.axisNumber = axisNumber;
			CreateApp();
			// Only the primary Y axis listens for chart type changes, and only when it has a
			// component to subscribe to, because that axis is the one whose labels switch
			// orientation on a radar chart.
			if ( axisNumber == Infragistics.UltraChart.Shared.Styles.AxisNumber.Y_Axis
				&& component != null )
				component.Subscribe( "+ChartTypeChanged", new EventHandler( updateRadarYLabelOrientation ) );

			timeAxisAppearance = new TimeAxisAppearance( component );
		}
		private void CreateApp()
		{
			labelAppearance = new AxisLabelAppearance( this, "Labels", axisNumber );
			majorGridLines = new GridlinesAppearance( this, "MajorGridLines", GridlinesAppearance.GridlinesType.Major );
			minorGridLines = new GridlinesAppearance( this, "MinorGridLines", GridlinesAppearance.GridlinesType.Minor );
			stripLineAppearance = new StripLineAppearance( this, "StripLines" );
			_ScrollScale = new ScrollScaleAppearance( this, "ScrollScale" );
			// create cached data for saving defaults
			cafs = new ChartAxisFormatSource( );
		}
		/// <summary>
		/// Sets the axis number for which this appearance should correlate
		/// </summary>
		/// <param name="number"></param>
		public void SetAxisNumber( AxisNumber number )
		{
			// Only the field changes here; the existing label appearance keeps the axis number it
			// already had until Labels is assigned again.
			this.axisNumber = number;
		}
		private void updateRadarYLabelOrientation( object sender, EventArgs args )
		{
			// Forces horizontal labels whenever the chart becomes a radar chart; other chart types
			// leave the orientation as it was.
			if ( this.component.ChartType == ChartType.RadarChart )
				this.Labels.Orientation = TextOrientation.Horizontal;
		}

		#endregion //Initialization
		#region Visible

		/// <summary>
		/// Gets or sets whether the axis is visible
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_5")]
		public bool Visible
		{
			get { return axisVisible; }
			set 
			{
				axisVisible = value;
				// Visibility affects layout as well as drawing, so both update flags are passed,
				// unlike the purely visual line settings that pass false first.
				UpdateAll(true, true);
			}
		}
		/// <summary>
		/// Returns true if the Visible property differs from its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible( )
		{
			// The default visibility depends on the chart type and on which axis this is, so a
			// saved value is compared against that default. Without a component, the fixed
			// constant is used instead.
			bool def = DefaultConstants.D_AxisVisible;
			if ( component != null )
				def = cafs.IsVisible( component.ChartType, axisNumber );
			return axisVisible != def;
		}
		/// <summary>
		/// Resets the Visible property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible( )
		{
			// Uses the same default lookup as ShouldSerializeVisible, so a reset leaves nothing to
			// serialize.
			bool def = DefaultConstants.D_AxisVisible;
			if ( component != null )
				def = cafs.IsVisible( component.ChartType, axisNumber );
			Visible = def;
		}

		private bool axisVisible = DefaultConstants.D_AxisVisible;

		#endregion //Visible
		#region Line Thickness

		/// <summary>
		/// Gets or sets the thickness of the axis line
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(Infragistics.UltraChart.Resources.Editor.LineThicknessEditor), typeof(System.Drawing.Design.UITypeEditor))] 
		[LocalizedDescription("SR_6")]
		public int LineThickness
		{
			get { return lineThickness; }
			set 
			{
				// Only the range 0 to the maximum line thickness is allowed; zero is permitted.
				ValidatePropertyInt("Thickness", value, 0, DefaultConstants.D_LineLineThicknessMax);
				lineThickness = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the LineThickness property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineThickness( )
		{
			return lineThickness != DefaultConstants.D_AxisThickness;
		}
		/// <summary>
		/// Resets the LineThickness property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLineThickness( )
		{
			LineThickness = DefaultConstants.D_AxisThickness;
		}

		private int lineThickness = DefaultConstants.D_AxisThickness;

		#endregion //Line Thickness
		#region Line End Cap Style

		/// <summary>
		/// Gets or sets the way the axis lines end
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.UltraChart.Resources.Editor.LineCapStyleEditor ), typeof( UITypeEditor ) )]
		[LocalizedDescription("SR_7")]
		public Infragistics.UltraChart.Shared.Styles.LineCapStyle LineEndCapStyle
		{
			get { return endStyle; }
			set 
			{
				endStyle = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the LineEndCapStyle property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineEndCapStyle( )
		{
			return endStyle != DefaultConstants.D_AxisLineStyle.EndStyle;
		}
		/// <summary>
		/// Resets the LineEndStyle property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLineEndCapStyle( )
		{
			LineEndCapStyle = DefaultConstants.D_AxisLineStyle.EndStyle;
		}

		private Infragistics.UltraChart.Shared.Styles.LineCapStyle endStyle = Infragistics.UltraChart.Shared.Styles.LineCapStyle.NoAnchor;

		#endregion //Line End Cap Style
		#region Line Draw Style

		/// <summary>
		/// Gets or sets the style with which the axis lines are drawn
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_8")]
		[Editor( typeof( Infragistics.UltraChart.Resources.Editor.LineStyleEditor ), typeof( UITypeEditor ) )]
		public Infragistics.UltraChart.Shared.Styles.LineDrawStyle LineDrawStyle
		{
			get { return drawStyle; }
			set 
			{
				drawStyle = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the LineDrawStyle property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineDrawStyle( )
		{
			return drawStyle != DefaultConstants.D_AxisLineStyle.DrawStyle;
		}
		/// <summary>
		/// Resets the LineDrawStyle property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLineDrawStyle( )
		{
			LineDrawStyle = DefaultConstants.D_AxisLineStyle.DrawStyle;
		}

		private Infragistics.UltraChart.Shared.Styles.LineDrawStyle drawStyle = Infragistics.UltraChart.Shared.Styles.LineDrawStyle.Solid;

		#endregion //Line Draw Style
		#region Major/Minor Gridlines

		/// <summary>
		/// Gets or sets the visual appearance of the Major Gridlines
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty) ]
		[LocalizedDescription( "SR_9" ) ]
		public GridlinesAppearance MajorGridLines
		{
			get { return majorGridLines; }
			set
			{
				// Assigning null puts in a new default object rather than storing null, so
				// ShouldSerializeMajorGridLines and the renderer can always dereference the field.
				// ResetMajorGridLines depends on this.
				if ( value == null )
					value = new GridlinesAppearance( this, "MajorGridLines", GridlinesAppearance.GridlinesType.Major ); 

				majorGridLines = value;
				// A child that comes from outside is linked back to this axis and its property
				// name, so changes made inside it are reported through this axis.
				majorGridLines.SetParentAppearance( this );
				majorGridLines.SetParentProperty( "MajorGridLines" );
				UpdateAll( false, true );
			}
		}
		/// <summary>
		/// Returns true if the MajorGridlines property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMajorGridLines( )
		{
			return majorGridLines.ShouldSerialize( );
		}
		/// <summary>
		/// Resets the MajorGridlines property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetMajorGridLines( )
		{
			MajorGridLines = null;
		}

		/// <summary>
		/// Gets or sets the visual appearance of the Minor Gridlines
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty) ]
		[LocalizedDescription("SR_10")]
		public GridlinesAppearance MinorGridLines
		{
			get { return minorGridLines; }
			set
			{
				// Null becomes a fresh minor gridlines object, in the same way as MajorGridLines,
				// so the field is never null.
				if ( value == null )
					value = new GridlinesAppearance( this, "MinorGridLines", GridlinesAppearance.GridlinesType.Minor ); 

				minorGridLines = value;
				minorGridLines.SetParentAppearance( this );
				minorGridLines.SetParentProperty( "MinorGridLines" );
				UpdateAll( false, true );
			}
		}
		/// <summary>
		/// Returns true if the MinorGridlines property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMinorGridLines( )
		{
			return minorGridLines.ShouldSerialize( );
		}
		/// <summary>
		/// Resets the MinorGridlines property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetMinorGridLines( )
		{
			MinorGridLines = null;
		}

		/// <summary>
		/// gridlines appearance properties
		/// </summary>
		private GridlinesAppearance majorGridLines, minorGridLines;

		#endregion //Major/Minor Gridlines
		#region Strip Lines

		/// <summary>
		/// Gets or sets the visual appearance of the Strip Lines
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty) ]
		[LocalizedDescription("SR_236")]
		public StripLineAppearance StripLines
		{
			get { return stripLineAppearance; }
			set
			{
				// Null becomes a default StripLineAppearance, so ResetStripLines can work by
				// assigning null.
				if ( value == null )
					value = new StripLineAppearance( this, "StripLines" );

				stripLineAppearance = value;
				stripLineAppearance.SetParentAppearance( this );
				stripLineAppearance.SetParentProperty( "StripLines" );
				UpdateAll( false, true );
			}
		}
		/// <summary>
		/// Returns true if the StripLines property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeStripLines( )
		{
			return stripLineAppearance.ShouldSerialize( );
		}
		/// <summary>
		/// Resets the StripLines property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetStripLines( )
		{
			StripLines = null;
		}

		private StripLineAppearance stripLineAppearance;

		#endregion //Strip Lines
		#region Tickmark Style

		/// <summary>
		/// Gets or sets the tickmark style of the axis
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_11")]
		public Infragistics.UltraChart.Shared.Styles.AxisTickStyle TickmarkStyle
		{
			get { return tickStyle; }
			set 
			{
				tickStyle = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the TickmarkStyle property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTickmarkStyle( )
		{
			return tickStyle != DefaultConstants.D_AxisTickStyle;
		}
		/// <summary>
		/// Resets the TickmarkStyle property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetTickmarkStyle( )
		{
			TickmarkStyle = DefaultConstants.D_AxisTickStyle;
		}

		private Infragistics.UltraChart.Shared.Styles.AxisTickStyle tickStyle = DefaultConstants.D_AxisTickStyle;

		#endregion //Tickmark Style
		#region Tickmark Percentage

		/// <summary>
		/// Gets or sets the percentage offset of the tickmarks. This property only has meaning if the tickmark style is set to PECENTAGE
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_12")]
		public double TickmarkPercentage
		{
			get { return tickPercentage; }
			set 
			{
				// The range is inclusive: 0 and 100 are accepted and anything outside throws
				// before the field changes.
				if ( value > 100 || value < 0 )
					throw new ArgumentException( GetResourceString("E_PROP_PERCENTAGE"));

				tickPercentage = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the TickmarkPercentage property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTickmarkPercentage( )
		{
			return tickPercentage != DefaultConstants.D_AxisTickDistanceDefaultPercentage;
		}
		/// <summary>
		/// Resets the TickmarkPercentage property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetTickmarkPercentage( )
		{
			TickmarkPercentage = DefaultConstants.D_AxisTickDistanceDefaultPercentage;
		}

		private double tickPercentage = DefaultConstants.D_AxisTickDistanceDefaultPercentage;

		#endregion //Tickmark Percentage
		#region Tickmark Interval

		/// <summary>
		/// Gets or sets the tick interval. When the TickmarkStyle is set to DEFAULT or PERCENTAGE this property only specifies the stride of each tickmark.
		/// When the TickmarkStyle is set to VALUEBASED this property specifies exactly where along the datapoints a tickmark is drawn.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_13")]
		public double TickmarkInterval
		{
			get { return tickInterval; }
			set 
			{
				tickInterval = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the TickmarkInterval property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTickmarkInterval( )
		{
			return tickInterval != DefaultConstants.D_AxisTickInterval;
		}
		/// <summary>
		/// Resets the TickmarkInterval property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetTickmarkInterval( )
		{
			TickmarkInterval = DefaultConstants.D_AxisTickInterval;
		}

		private double tickInterval = DefaultConstants.D_AxisTickInterval;

		#endregion //Tickmark Interval
		#region Extent

		/// <summary>
		/// Gets or sets the height or width of the axis, depending on whether this is the x or y axis
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_14")]
		public int Extent
		{
			get { return widthOrHeight; }
			set 
			{
				// The extent is limited to 0 through the maximum axis extent and is checked before
				// it is stored; its change triggers a full layout update, like Visible does.
				ValidatePropertyInt(SR.GetString("SR_202"), value, 0, DefaultConstants.D_AxisExtentMax );
				widthOrHeight = value;
				UpdateAll( true, true ) ;
			}
		}
		/// <summary>
		/// Returns true if the Extent property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeExtent( )
		{
			return widthOrHeight != DefaultConstants.D_AxisExtent;
		}
		/// <summary>
		/// Resets the Extent property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetExtent( )
		{
			Extent = DefaultConstants.D_AxisExtent;
		}

		private int widthOrHeight = DefaultConstants.D_AxisExtent;

		#endregion //Extent
		#region Line Color

		/// <summary>
		/// Gets or sets the color of the axis lines
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_15")]
		public Color LineColor
		{
			get { return lineColor; }
			set 
			{
				lineColor = value;
				UpdateAll(false, true);
			}
		}
		/// <summary>
		/// Returns true if the LineColor property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineColor()
		{
			// The default for the line color is the text color constant, which matches the field's
			// starting value.
			return lineColor != DefaultConstants.D_TextColor;
		}
		/// <summary>
		/// Resets the LineColor property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLineColor( )
		{
			LineColor = DefaultConstants.D_TextColor;
		}

		private Color lineColor = DefaultConstants.D_TextColor;

		#endregion //Line Color
		#region Labels

		/// <summary>
		/// Gets or sets the visual appearance of the axis labels
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty) ]
		[LocalizedDescription("SR_17")]
		public AxisLabelAppearance Labels
		{
			get { return labelAppearance; }
			set
			{
				// Null becomes default labels for this axis. The axis number is pushed again on
				// every assignment, so labels built for another axis take this axis's number.
				if ( value == null )
					value = new AxisLabelAppearance( this, "Labels", axisNumber ); 
				labelAppearance = value;
				labelAppearance.SetAxisNumber( axisNumber );
				labelAppearance.SetParentAppearance( this );
				labelAppearance.SetParentProperty( "Labels" );
				UpdateAll( true, true );
			}
		}
		/// <summary>
		/// Returns true if the Labels property differs from its default value
		/// </summary>
		protected bool ShouldSerializeLabels( )
		{
			return labelAppearance.ShouldSerialize( );
		}
		/// <summary>
		/// Resets the Label property to its default value
		/// </summary>
		public void ResetLabels( )
		{
			// Resets the existing labels in place, so any outside reference to the label object
			// stays valid; a new object is created only when none exists.
			if ( this.labelAppearance != null )
				this.Labels.Reset( );
			else
				this.Labels = null;
		}

		private AxisLabelAppearance labelAppearance;

		#endregion //Labels
		#region AxisRangeType

		/// <summary>
		/// Gets or sets the type of data range on the axis.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_232")]
		public Infragistics.UltraChart.Shared.Styles.AxisRangeType RangeType
		{
			get { return axisRangeType; }
			set 
			{
				// The check runs before the field is written, so it sees the old range type
				// together with the stored limits.
				if ( validForLog( value ) )
				{
					this.axisRangeType = value;
					this.UpdateAll( true, true );
				}
			}
		}
		/// <summary>
		/// Returns true if the RangeType property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRangeType( )
		{
			return axisRangeType != Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
		}
		/// <summary>
		/// Resets the RangeType property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetRangeType( )
		{
			// Writes the field directly, so this reset skips the log check and the UpdateAll
			// redraw that the RangeType setter performs.
			this.axisRangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
		}

		#endregion //AxisRangeType
		#region RangeMin

		/// <summary>
		/// Minimum range value on the axis in number scale. Only applies if the RangeType is set to Custom.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_234")]
		public double RangeMin
		{
			get 
			{
				return this.rangeMin;
			}
			set 
			{
				// A value at or below zero is dropped without error while the range is Custom and
				// the scale is Logarithmic, so the previous limit stays in place; any other value
				// goes through validation before it is stored.
				if ( !(axisRangeType == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom && _NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic && value <= 0) )
				{
					this.ValidatePropertyDouble2( "RangeMin", value, Double.MinValue, Double.MaxValue, false );
					this.rangeMin = value;
					this.UpdateAll( true, true );
				}

			}
		}
		/// <summary>
		/// Returns true if the RangeMin property differs from its default value
		/// </summary>
		protected bool ShouldSerializeRangeMin( )
		{
			// Zero is the implied default of the range fields, since the fields are never given a
			// starting value.
			return RangeMin != 0;
		}
		/// <summary>
		/// Resets the RangeMin property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetRangeMin( )
		{
			this.RangeMin = 0;
		}

		#endregion //RangeMin
		#region RangeMax

		/// <summary>
		/// Maximum range value on the axis in number scale. Only applies if the RangeType is set to Custom.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_233")]
		public double RangeMax
		{
			get 
			{
				return this.rangeMax;
			}
			set 
			{
				// Same rule as RangeMin: with a Custom range on a Logarithmic scale, zero or a
				// negative maximum is ignored and the old value is kept.
				if ( !(axisRangeType == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom && _NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic && value <= 0) )
				{
					this.ValidatePropertyDouble2( "RangeMax", value, Double.MinValue, Double.MaxValue, false );
					this.rangeMax = value;
					this.UpdateAll( true, true );
				}
			}
		}
		/// <summary>
		/// Returns true if the RangeMax property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRangeMax( )
		{
			return RangeMax != 0;
		}
		/// <summary>
		/// Resets the RangeMax property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetRangeMax( )
		{
			this.RangeMax = 0;
		}

		#endregion //RangeMax
		#region NumericAxisType

		/// <summary>
		/// Flags this axis to be Linear (default), or Logarithmic.
		/// </summary>
		[LocalizedDescription("SR_235")]
		[NotifyParentProperty(true)]
		public Infragistics.UltraChart.Shared.Styles.NumericAxisType NumericAxisType
		{
			get { return _NumericAxisType; }
			set {
				// Demo data is reset only in design mode and only when changing to Logarithmic,
				// before the field changes, so the designer preview is not drawn on a log scale
				// with its old sample values.
				if ( validForLog( value ) )
				{
					if ( this.component != null &&
						this.component.IsDesignMode( ) &&
						value == NumericAxisType.Logarithmic )
						this.component.ResetDemoData( );

					this._NumericAxisType = value;
					this.UpdateAll( true, true );
				}
			}
		}
		/// <summary>
		/// Returns true if the NumericAxisType property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNumericAxisType( )
		{
			return _NumericAxisType != Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
		}
		/// <summary>
		/// Resets the NumericAxisType property to its default value		
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetNumericAxisType( )
		{
			this.NumericAxisType = Infragistics.UltraChart.Shared.Styles.NumericAxisType.Linear;
		}

		#endregion //NumericAxisType
		#region LogBase

		/// <summary>
		/// controls the logarithm base if the NumericAxisType.Logarithmic is selected.
		/// </summary>
		[LocalizedDescription("SR_237")]
		[NotifyParentProperty(true)]
		public double LogBase
		{
			get 
			{
				return this._LogBase;
			}
			set 
			{
				// The lower bound sits just above 1 because a base of exactly 1, or anything below
				// it, cannot serve as a logarithm base; 1.0000001 is the smallest value accepted.
				this.ValidatePropertyDouble( "LogBase", value, 1.0000001, 1000000.0 );
				this._LogBase = value;
				this.UpdateAll( true, true );
			}
		}
		/// <summary>
		/// Returns true if the LogBase property differs from its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLogBase( )
		{
			// Must match the starting value of _LogBase (10.0), so that an untouched axis is not
			// serialized.
			return _LogBase != 10;
		}
		/// <summary>
		/// Resets the LogBase property to its default value
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetLogBase( )
		{
			this.LogBase = 10;
		}

		#endregion //LogBase
		#region ScrollScale

		/// <summary>
		/// Gets or sets properties that control the scrolling axis calculations 
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_238")]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public ScrollScaleAppearance ScrollScale
		{
			get { return this._ScrollScale; }
			set
			{
				this._ScrollScale = value;
				this.UpdateAll( true, true );
			}
		}
		#endregion //ScrollScale

		#region Validation
		/// <summary>
		/// The lower bound is Double.Epsilon rather than zero because a logarithmic axis cannot
		/// show zero or negative values; both stored limits are checked, not the incoming value.
		/// </summary>
		private void validateRangeForLog( )
		{
			this.ValidatePropertyDouble2( "RangeMin", this.rangeMin, Double.Epsilon, Double.MaxValue, true);
			this.ValidatePropertyDouble2( "RangeMax", this.rangeMax, Double.Epsilon, Double.MaxValue, true);
		}
		/// <summary>
		/// Every path returns true, so the property setters that call this are never skipped by its
		/// result; a rejection can only come from the checks in validateRangeForLog.
		/// </summary>
		private bool validForLog( Infragistics.UltraChart.Shared.Styles.NumericAxisType nat )
		{
			// Switching to Logarithmic while the range is already Custom checks the stored limits
			// first, so a range such as 0 to 100 is tested before the scale changes.
			if ( nat == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
			{
				if ( this.axisRangeType == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom )
				{
					validateRangeForLog( );
					return true;
				}
				else
					return true;
			}
			return true;
		}
		private bool validForLog( Infragistics.UltraChart.Shared.Styles.AxisRangeType art )
		{
			// The reverse order: switching to Custom while the scale is already Logarithmic checks
			// the current limits against the same rule.
			if ( art == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom )
			{
				if ( this._NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
				{
					validateRangeForLog( );
					return true;
				}
				else
					return true;
			}
			return true;
		}
		private bool validForLog( double rangeLimit )
		{
			if ( this.axisRangeType == Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom )
			{
				if ( this._NumericAxisType == Infragistics.UltraChart.Shared.Styles.NumericAxisType.Logarithmic )
				{
					validateRangeForLog( );
					return true;
				}
				else
					return true;
			}
			return true;
		}
		#endregion //Validation

		/// <summary>
		/// Determines whether any of the values or properties in the object have values assigned to them.
		/// Used by the code generation to determine whether to serialize the objects data.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]		
		public bool ShouldSerialize( )
		{
			// Combines the child checks with this axis's own checks, so true means at least one
			// setting here differs from its default and the axis should be written out.
			return ShouldSerializeExtent() 
				|| ShouldSerializeLineColor() 
				|| ShouldSerializeLineDrawStyle() 
				|| ShouldSerializeLineEndCapStyle()
				|| ShouldSerializeLineThickness()
				|| ShouldSerializeTickmarkInterval()  
				|| ShouldSerializeMinorGridLines() 
				|| this.ShouldSerializeMajorGridLines()
				|| ShouldSerializeTickmarkPercentage()
				|| ShouldSerializeTickmarkStyle()
				|| ShouldSerializeVisible()
				|| ShouldSerializeLabels()
				|| ShouldSerializeRangeType()
				|| ShouldSerializeRangeMin()
				|| ShouldSerializeRangeMax()
				|| ShouldSerializeNumericAxisType()
				|| ShouldSerializeLogBase()
				|| ShouldSerializeStripLines()
				|| ShouldSerializeTimeAxisStyle();
		}

		/// <summary>
		/// Returns the tickmark settings as a string
		/// </summary>
		public override string ToString()
		{
			string ret = "(" + SR.GetString("SR_187") + "=";
			// With DataInterval style, an interval of 0 shows the resource text rather than a number.
			// For example, Percentage at 12.5 shows "12.5%", and 12.55 rounds to one decimal.
			if (this.TickmarkStyle == AxisTickStyle.DataInterval)
			{
				if (this.tickInterval == 0)
					ret += SR.GetString("SR_188");
				else
					ret = ret + this.tickInterval.ToString();
			}
			else if (this.TickmarkStyle == AxisTickStyle.Percentage)
				ret = ret + this.TickmarkPercentage.ToString( "#0.#" ) + "%";
			ret = ret + ")";
			return ret;
		}

		
		#region TimeAxisAppearance (time zone and format)
		/// <summary>
		/// Gets or sets Time Axis Appearance
		/// </summary>
		[NotifyParentProperty(true)]
		[TypeConverter( typeof( ExpandableObjectConverter ) ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode( PersistenceMode.InnerProperty) ]
		[LocalizedDescription( "SR_259" ) ]
		public TimeAxisAppearance TimeAxisStyle
		{
			get { return timeAxisAppearance; }
			set
			{
				// Null becomes a new time axis appearance tied to the component and then returns
				// at once; like a normal assignment, this path does not call UpdateAll.
				if( value == null )
				{
					timeAxisAppearance = new TimeAxisAppearance( component ); 
					return;
				}
				
				timeAxisAppearance = value;
			
			}
		}
		
		
		/// <summary>
		/// Returns true if the TimeAxisStyle property differs from its default value
		/// </summary>
		protected bool ShouldSerializeTimeAxisStyle( )
		{
			return timeAxisAppearance.ShouldSerialize( );
		}
		/// <summary>
		/// Resets the TimeAxisStyle property to its default value
		/// </summary>
		public void ResetTimeAxisStyle( )
		{
			if ( this.labelAppearance != null )
				this.TimeAxisStyle.ResetTimeAxisStyle( );
			else
				this.TimeAxisStyle = null;
		}

		private TimeAxisAppearance timeAxisAppearance;
		#endregion //TimeAxisAppearance (time zone and format)

	}

}
