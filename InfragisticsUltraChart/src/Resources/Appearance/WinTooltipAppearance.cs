using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Localization;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance for Tooltips
	/// </summary>
	[ Serializable () ]
	public class WinTooltipAppearance : ChartAppearance
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public WinTooltipAppearance()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">The chart component that owns this appearance.</param>
		public WinTooltipAppearance( IChartComponent component ) : base( component )
		{
			// The same precedence as in ShouldSerializeDisplay and ResetDisplay applies: click
			// first, then move, else Never.
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick == true )
				this.display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			else if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove == true )
				this.display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;

			// The paint element exists only when the component constructor runs. The
			// BorderThickness setter checks for null for this reason, as do ShouldSerializePE and
			// ResetPE.
			this.mPE = new PaintElement( this, "PE" );
		}

		/// <summary>
		/// Determines whether tooltips are displayed. Tooltips may be set to not be displayed (Never), 
		/// to be displayed on an event of the mouse moving over a data point, or by mouse clicking on a data point. 
		/// </summary>
		[LocalizedDescription("SR_148")]
		[ NotifyParentProperty( true ) ]
		public TooltipDisplay Display	
		{
			get
			{
				return display;
			}

			set
			{
				display = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeDisplay Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="Display"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Display"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeDisplay()
		{
			// This has to match the constructor's choice, or an untouched appearance would be
			// serialized.
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick == true )
				return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			else if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove == true )
				return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;
			return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never;
		}

		#endregion ShouldSerializeDisplay Method

		#region ResetDisplay Method

		/// <summary>
		/// Resets the Display value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDisplay()
		{
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick == true )
				this.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			else if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove == true )
				this.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;
			else
				this.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never;
		}

		#endregion ResetDisplay Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Determines whether data point is highlighted when a tooltip appears. Example: 
		/// If the tooltip appears when the mouse moves over a bar segment, the bar would be highlighted.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_157")]
		public bool HighlightDataPoint
		{
			get
			{
				return this.highlightData;
			}

			set
			{
				this.highlightData = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeHighlightDataPoint Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="HighlightDataPoint"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="HighlightDataPoint"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHighlightDataPoint()
		{
			return ( this.highlightData != DefaultConstants.D_TooltipHighlightData );
		}

		#endregion ShouldSerializeHighlightDataPoint Method

		#region ResetHighlightDataPoint Method

		/// <summary>
		/// Resets the HighlightDataPoint value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHighlightDataPoint()
		{
			this.HighlightDataPoint = DefaultConstants.D_TooltipHighlightData;
		}


		#endregion ResetHighlightDataPoint Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Specifies the information displayed in the tooltip.
		/// </summary>
		[LocalizedDescription("SR_149")]
		[ NotifyParentProperty( true ) ]
		public TooltipStyle Format
		{
			get
			{
				return format;
			}

			set
			{
				format = value;
				// The string is regenerated first so the update sees text that matches the new
				// style. Custom keeps whatever string was last assigned.
				this.GenerateFormatString();
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFormat Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="Format"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Format"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFormat()
		{
			// Only FormatString is persisted. Restoring it goes through its setter, which sets
			// Format back to Custom.
			return false;
		}

		#endregion ShouldSerializeFormat Method

		#region ResetFormat Method

		/// <summary>
		/// Resets the Format value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFormat()
		{
			this.Format = DefaultConstants.D_TooltipFormat;
		}

		#endregion ResetFormat Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// <p class="body">Determines the format of the tooltip. A format string
		/// is a standard C# format string. The value, row, column, percent value of
		/// the data/legend are available to the format string and powerful conditional
		/// expressions are also supported.</p>
		/// <p class="body">The tooltip can contain up to 4 lines of data. A inline break 
		/// tag "&lt;BR&gt;" can be used to have the tooltip starting the next line.</p>
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_150")]
		public string FormatString
		{
			get
			{
				return formatString;
			}

			set
			{
				formatString = value;
				// Any assigned text, including one equal to a preset, marks the style as Custom.
				format = TooltipStyle.Custom;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFormatString Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="FormatString"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="FormatString"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFormatString()
		{
			return ( this.formatString != DefaultConstants.D_TooltipFormatData );
		}

		#endregion ShouldSerializeFormatString Method

		#region ResetFormatString Method

		/// <summary>
		/// Resets the FormatString value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFormatString()
		{
			// The reset goes through ResetFormat so the string is rebuilt from the default style.
			this.ResetFormat();
		}

		#endregion ResetFormatString Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Determines font settings for the tooltip.
		/// </summary>
		[LocalizedDescription("SR_151")]
		[ NotifyParentProperty( true ) ]
		public Font Font
		{
			get
			{
				return font;
			}

			set
			{
				// The Font reference is stored as given, so the caller and this appearance share
				// the same object.
				font = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFont Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="Font"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Font"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFont()
		{
            return !( this.font == DefaultConstants.D_LabelFont );
		}

		#endregion ShouldSerializeFont Method

		#region ResetFont Method

		/// <summary>
		/// Resets the Font value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFont()
		{
			this.Font = DefaultConstants.D_LabelFont;
		}

		#endregion ResetFont Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// The color of text appearing in the tooltip.
		/// </summary>
		[LocalizedDescription("SR_152")]
		[ NotifyParentProperty( true ) ]
		public Color FontColor
		{
			get
			{
				return fontColor;
			}

			set
			{
				fontColor = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFontColor Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="FontColor"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="FontColor"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeFontColor()
		{
			return this.fontColor != DefaultConstants.D_TextColor;
		}

		#endregion ShouldSerializeFontColor Method

		#region ResetFontColor Method

		/// <summary>
		/// Resets the FontColor value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetFontColor()
		{
			this.FontColor = DefaultConstants.D_TextColor;
		}

		#endregion ResetFontColor Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Determines the alpha level (translucence) of the tooltip background color.
		/// </summary>
		[LocalizedDescription("SR_67")]
		[ Editor( typeof(Infragistics.UltraChart.Resources.Editor.OpacityEditor), typeof( UITypeEditor ) ) ]
		[ NotifyParentProperty( true ) ]
		public Byte AlphaLevel
		{
			get
			{
				return alpha;
			}
			set
			{
				alpha = value;
				// Only the alpha channel is replaced; the RGB of the current background is kept.
				// For example, (255, 10, 20, 30) with AlphaLevel 128 becomes (128, 10, 20, 30).
				this.backColor = Color.FromArgb( this.alpha, this.backColor );				
				this.dirty = true;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeAlphaLevel Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="AlphaLevel"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="AlphaLevel"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAlphaLevel()
		{
			return ( this.alpha != DefaultConstants.D_ColorAlpha );
		}

		#endregion ShouldSerializeAlphaLevel Method

		#region ResetAlphaLevel Method

		/// <summary>
		/// Resets the AlphaLevel value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAlphaLevel()
		{
			// This writes the field directly. backColor is not rewritten and no update is raised,
			// unlike the AlphaLevel setter.
			this.alpha = DefaultConstants.D_ColorAlpha;
		}

		#endregion ResetAlphaLevel Method

		#endregion ShouldSerialize_Reset Methods


		
		/// <summary>
		/// Determines the line style of the tooltip border.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ Editor ( typeof ( Infragistics.UltraChart.Resources.Editor.LineStyleEditor ), typeof ( UITypeEditor ) ) ]
		[LocalizedDescription("SR_158")]
		public LineDrawStyle BorderStyle
		{
			get
			{
				return borderStyle;
			}
			set
			{
				borderStyle = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBorderStyle Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="BorderStyle"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BorderStyle"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderStyle()
		{
			return ( this.borderStyle != DefaultConstants.D_BorderDrawStyle );
		}

		#endregion ShouldSerializeBorderStyle Method

		#region ResetBorderStyle Method

		/// <summary>
		/// Resets the BorderStyle value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle()
		{
			this.BorderStyle = DefaultConstants.D_BorderDrawStyle;
		}

		#endregion ResetBorderStyle Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Resets the Overflow value to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOverflow()
		{
			// The Overflow setter does not call UpdateAll, so the reset is not pushed out from
			// this object either.
			this.Overflow = DefaultConstants.D_TooltipOverflow;
		}

		#region ShouldSerializeOverflow Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="Overflow"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Overflow"/> has been modified.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOverflow()
		{
			return (this.Overflow != DefaultConstants.D_TooltipOverflow);
		}

		#endregion ShouldSerializeOverflow Method

		/// <summary>
		/// The border thickness, applicable if there's a border for the tooltip.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[ Editor ( typeof ( Infragistics.UltraChart.Resources.Editor.LineThicknessEditor ), typeof ( UITypeEditor ) ) ]
		[LocalizedDescription("SR_154")]
		public int BorderThickness
		{
			get
			{
				return borderThickness;
			}
			set
			{
				this.borderThickness = value;
				// The thickness is also copied to the paint element's stroke width so both stay in
				// step. The null check covers instances made with the parameterless constructor.
				if ( this.mPE != null )
					this.mPE.StrokeWidth = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBorderThickness Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="BorderThickness"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BorderThickness"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderThickness()
		{
			return ( this.borderThickness != DefaultConstants.D_BorderThickness );
		}

		#endregion ShouldSerializeBorderThickness Method

		#region ResetBorderThickness Method

		/// <summary>
		/// Resets the BorderThickness value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderThickness()
		{
			this.BorderThickness = DefaultConstants.D_BorderThickness;
		}

		#endregion ResetBorderThickness Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Determines the color of the tooltip border.
		/// </summary>
		[LocalizedDescription("SR_155")]
		[ NotifyParentProperty( true ) ]
		public Color BorderColor
		{
			get
			{
				return borderColor;
			}

			set
			{
				borderColor = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBorderColor Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="BorderColor"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BorderColor"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderColor()
		{
			return borderColor != DefaultConstants.D_BorderColor;
		}

		#endregion ShouldSerializeBorderColor Method

		#region ResetBorderColor Method

		/// <summary>
		/// Resets the BorderColor value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderColor()
		{
			this.BorderColor = DefaultConstants.D_BorderColor;
		}

		#endregion ResetBorderColor Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Determines the color of the tooltip background.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_156")]
		public Color BackColor
		{
			get
			{
				return backColor;
			}

			set
			{
				backColor = value;
				this.UpdateAll( false, true );
				// This runs after backColor is stored, so alpha picks up the new color's own
				// alpha. Setting FromArgb(64, Red) leaves AlphaLevel at 64. The AlphaLevel setter
				// then rebuilds the same ARGB and calls UpdateAll a second time.
				this.AlphaLevel = backColor.A;
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBackColor Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="BackColor"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BackColor"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBackColor()
		{
			// The default background is built with the default alpha, matching the field
			// initializer and ResetBackColor, so an untouched instance compares equal.
			return this.backColor != Color.FromArgb( DefaultConstants.D_ColorAlpha, DefaultConstants.D_TooltipBackColor );
		}

		#endregion ShouldSerializeBackColor Method

		#region ResetBackColor Method

		/// <summary>
		/// Resets the BackColor value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBackColor()
		{
			this.BackColor = Color.FromArgb( DefaultConstants.D_ColorAlpha, DefaultConstants.D_TooltipBackColor );
		}

		#endregion ResetBackColor Method

		#endregion ShouldSerialize_Reset Methods


		
		/// <summary>
		/// Color used to highlight the data point on the chart when the mouse is over this data point. 
		/// To activate this feature, set the <b>HighlightDataPoint</b> property to true.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_159")]
		public Color HighlightFillColor
		{
			get
			{
				return highlightFillColor;
			}

			set
			{
				highlightFillColor = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeHighlightFillColor Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="HighlightFillColor"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="HighlightFillColor"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHighlightFillColor()
		{
			return ( this.highlightFillColor != DefaultConstants.D_TooltipHighlightFillColor );
		}

		#endregion ShouldSerializeHighlightFillColor Method

		#region ResetHighlightFillColor Method

		/// <summary>
		/// Resets the HighlightFillColor value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHighlightFillColor()
		{
			this.HighlightFillColor = DefaultConstants.D_TooltipHighlightFillColor;
		}

		#endregion ResetHighlightFillColor Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// The color for the boundaries of the highlight bound.
		/// </summary>
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_160")]		
		public Color HighlightOutlineColor
		{
			get
			{
				return highlightOutlineColor;
			}

			set
			{
				highlightOutlineColor = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeHighlightOutlineColor Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="HighlightOutlineColor"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="HighlightOutlineColor"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeHighlightOutlineColor()
		{
			return ( highlightOutlineColor != DefaultConstants.D_TooltipHighlightOutlineColor );
		}

		#endregion ShouldSerializeHighlightOutlineColor Method

		#region ResetHighlightOutlineColor Method

		/// <summary>
		/// Resets the HighlightOutlineColor value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHighlightOutlineColor()
		{
			this.HighlightOutlineColor = DefaultConstants.D_TooltipHighlightOutlineColor;
		}

		#endregion ResetHighlightOutlineColor Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Used to attach a data point to a tool tip and highlighten the iterem.
		/// Be default the same row column will exist for every plot level - i.e. if you have a bar chart then
		/// attaching to a specific row column right now will display that row column on all chart levels.
		/// </summary>
		public void SetHighlightDataPoint( int row, int column )
		{
			// The Point is used as a (row, column) pair: X holds the row and Y the column.
			// Repeated calls append duplicates; nothing is replaced.
			this.highlightRowsCols.Add( new Point( row, column ) );
			this.UpdateAll( false, true );
		}

		/// <summary>
		/// This clears all previously set highlight range data	 
		/// </summary>
		public void SetHighlightClearAll()
		{
			// This empties every pair added through SetHighlightDataPoint and then raises one
			// update.
			this.highlightRowsCols.Clear();
			this.UpdateAll( false, true );
		}

		/// <summary>
		/// This method recieves <see cref="ChartDataEventArgs"/> corresponding
		/// to the element clicked at.
		/// </summary>
		/// <param name="x">The x coordinate of the point.</param>
		/// <param name="y">The y coordinate of the point.</param>
		/// <returns>The chart information at the point, or null when no component is attached.</returns>
		public ChartDataEventArgs GetChartInfoFromPoint( int x, int y )
		{
			if ( component != null )
				return component.GetChartInfoFromPoint( new Point( x, y ) );
			else
				return null;
		}

		/// <summary>
		/// This method is used to generate the exact format string corresponding to the
		/// token.
		/// </summary>
		protected void GenerateFormatString()
		{
			switch ( format )
			{
				case TooltipStyle.None:
					formatString = "";
					break;
				case TooltipStyle.DataValue:
					formatString = DefaultConstants.D_TooltipFormatData;
					break;
				case TooltipStyle.LabelPlusDataValue:
					formatString = DefaultConstants.D_TooltipFormatLabelPlusData;
					break;
				case TooltipStyle.RowColumnPlusDataValue:
					formatString = DefaultConstants.D_TooltipFormatRowColumnPlusData;
					break;
			}
		}

		/// <summary>
		/// Return the object has data that need to the serialized
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			// The checks are ORed with short-circuiting. Note that ShouldSerializePE dereferences
			// the paint element, when one exists, once it is reached.
			return ShouldSerializeAlphaLevel() || 
				ShouldSerializeBackColor() || 
				ShouldSerializeBorderColor() || 
				ShouldSerializeBorderStyle() || 
				ShouldSerializeBorderThickness() || 
				ShouldSerializeDisplay() ||
				ShouldSerializeFont() ||
				ShouldSerializeFontColor() ||
				ShouldSerializeFormat() ||
				ShouldSerializeFormatString() ||
				ShouldSerializeHighlightDataPoint() ||
				ShouldSerializeHighlightFillColor() ||
				ShouldSerializeHighlightOutlineColor() ||				
				ShouldSerializePE() ||
				ShouldSerializeOverflow();
		}

		/// <summary>
		/// Used to display a friendly value in the PropertyGrid for this object.
		/// </summary>
		public override string ToString()
		{
			return ( this.display == Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never ) ? SR.GetString( "SR_18" ) : this.display.ToString();
		}

		private PaintElement mPE;

		/// <summary>
		/// Determines background paint element of the tooltip.<br />
		/// <b>Accessibility:</b> Use this property to change attributes of the custom tooltip.
		/// </summary>
		[ TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ NotifyParentProperty( true ) ]
		[LocalizedDescription("SR_220")]
		public PaintElement PE
		{
			get
			{
				return this.mPE;
			}
			set
			{
				this.mPE = value;
				this.UpdateAll( false, true );
			}

		}
		#region ShouldSerialize_Reset Methods

		#region ShouldSerializePE Method

		/// <summary>
		/// Returns a boolean value indicating whether the associated <see cref="PE"/> has been modified.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="PE"/> has been modified.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializePE()
		{
			// This defers entirely to the paint element's own check, so changes made through PE
			// count as modifications of this appearance.
			return this.mPE != null && this.mPE.ShouldSerialize();
		}

		#endregion ShouldSerializePE Method

		#region ResetPE Method

		/// <summary>
		/// Resets the PE value to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPE()
		{
			// The existing paint element is reset in place rather than replaced, so references
			// obtained from PE stay valid.
			if ( this.mPE != null )
				this.mPE.ResetAll();
			this.UpdateAll( false, true );
		}

		#endregion ResetPE Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// These defaults must match the values that the ShouldSerialize and Reset methods compare
		/// against and assign.
		/// </summary>
		private string formatString = DefaultConstants.D_TooltipFormatData;
		private TooltipStyle format = DefaultConstants.D_TooltipFormat;
		private TooltipDisplay display = TooltipDisplay.Never;


		/// <summary>
		/// TooltipControl and UseControl are hidden from the designer and raise no update when
		/// changed.
		/// </summary>
		private Control mTooltipControl;

		/// <summary>
		/// Used to get and set the tooltip control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public Control TooltipControl
		{
			get
			{
				return this.mTooltipControl;
			}
			set
			{
				this.mTooltipControl = value;
			}
		}


		private bool mUserControl = false;

		/// <summary>
		/// Specifies whether a user control is used or not.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[BrowsableAttribute(false)]
		public bool UseControl
		{
			get
			{
				return this.mUserControl;
			}
			set
			{
				this.mUserControl = value;
			}
		}

		private Font font = DefaultConstants.D_LabelFont;
		private Color fontColor = DefaultConstants.D_TextColor;
		private LineDrawStyle borderStyle = DefaultConstants.D_BorderDrawStyle;
		private int borderThickness = DefaultConstants.D_BorderThickness;
		private Color borderColor = DefaultConstants.D_BorderColor;
		/// <summary>
		/// The default background carries the default alpha so that backColor.A and alpha agree
		/// from the start.
		/// </summary>
		private Color backColor = Color.FromArgb( DefaultConstants.D_ColorAlpha, DefaultConstants.D_TooltipBackColor );
		private Byte alpha = DefaultConstants.D_ColorAlpha;

		private bool highlightData = DefaultConstants.D_TooltipHighlightData;
		private Color highlightFillColor = DefaultConstants.D_TooltipHighlightFillColor;
		private Color highlightOutlineColor = DefaultConstants.D_TooltipHighlightOutlineColor;
		/// <summary>
		/// Each instance owns its own list, so highlight pairs are never shared between
		/// appearances.
		/// </summary>
		private ArrayList highlightRowsCols = new ArrayList();

		private TooltipOverflow _Overflow;

		/// <summary>
		/// The overflow behavior for the tooltip. The tooltip can be clipped,
		/// push the data graph, or for OverChart render types, expand past the bounds of the chart.
		/// </summary>
		[LocalizedDescription("SR_276")]
		public TooltipOverflow Overflow
		{
			get
			{
				return this._Overflow;
			}
			set
			{
				this._Overflow = value;
			}
		}
	}
}




/// <summary>
/// Class PointConverter.
/// </summary>
/// <remarks>Converter to supports Point as a Serializable type.</remarks>
public class PointConverter : 
	System.ComponentModel.TypeConverter
{
	/// <summary>
	/// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context. 
	/// </summary>
	/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides contextual information.</param>
	/// <param name="sourceType">A <see cref="Type"/> that represents the type you want to convert from.</param>
	/// <returns>True when the source type can be converted.</returns>
	public override bool CanConvertFrom( System.ComponentModel.ITypeDescriptorContext context, Type sourceType )
	{
		if ( sourceType == typeof ( string ) ) return true;
		// Only strings are added here; every other source type is left to the base converter.
		return base.CanConvertFrom( context, sourceType );;
	}


	/// <summary>
	/// Converts the given object to the type of this converter, using the specified context and culture information.
	/// </summary>
	/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides contextual information.</param>
	/// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use as the current culture.</param>
	/// <param name="value">The <see cref="Object"/> to convert.</param>
	/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
	public override object ConvertFrom( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value )
	{
		if ( value is string )
		{
			string v = (string)value;
			// The expected form is "X,Y", the same form ConvertTo writes; "3,4" gives Point(3, 4).
			// Input with no comma throws IndexOutOfRangeException. Parts after the second are
			// ignored, and int.Parse uses the current culture.
			string[] v2 = v.Split( ',' );
			return new Point( int.Parse( v2[0] ), int.Parse( v2[1] ) );
			
		}
		return base.ConvertFrom( context, culture, value );
	}

	/// <summary>
	/// Converts the given value object to the specified type, using the specified context and culture information.
	/// </summary>
	/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides contextual information.</param>
	/// <param name="culture">A <see cref="System.Globalization.CultureInfo"/> If null is passed, the current culture is assumed.</param>
	/// <param name="value">The <see cref="Object"/> to convert.</param>
	/// <param name="destinationType">The <see cref="Type"/> to convert the value to.</param>
	/// <returns>An <see cref="Object"/> that represents the converted value.</returns>
	public override object ConvertTo( System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType )
	{
		if ( destinationType == typeof ( string ) )
		{
			// This is the inverse of ConvertFrom: Point(-3, 4) becomes "-3,4". The value must be a
			// Point or the cast throws.
			return ((Point)value).X.ToString() + "," + ((Point)value).Y.ToString();

		}

		return base.ConvertTo( context, culture, value, destinationType );
	}
}
