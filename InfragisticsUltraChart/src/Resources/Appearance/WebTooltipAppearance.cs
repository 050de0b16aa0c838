using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Web.UI.WebControls;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Localization;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Summary description for TooltipAppearance.
	/// </summary>
	public class WebTooltipAppearance : ChartAppearance
	{
		/// <summary>
		/// Unlike most settings here, Overflow's setter never calls UpdateAll, so changing it alone
		/// does not push an update from this object.
		/// </summary>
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

		/// <summary>
		/// Constructor
		/// </summary>
		public WebTooltipAppearance()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="component">The chart component that owns this appearance.</param>
		public WebTooltipAppearance( IChartComponent component ) : base( component )
		{
			// Click takes precedence over move when both shared defaults are set. If neither is
			// set, the field initializer's Never stands. The parameterless constructor skips this
			// step and always starts at Never.
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick )
				this.display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			else if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove )
				this.display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;
		}

		/// <summary>
		/// Specifies whether the tooltip will appear or not and how it will appear on the chart.
		/// </summary>
		[LocalizedDescription("SR_148")]
		[NotifyParentProperty( true )]
		public TooltipDisplay Display	
		{
			get
			{
				return display;
			}

			set
			{
				display = value;
				// Every visible setting change is pushed through UpdateAll. Only the Font setter
				// passes true as the first argument.
				this.UpdateAll( false, true );
			}

		}
		
		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeDisplay Method

		/// <summary>
		/// Specifies whether the associated <see cref="Display"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Display"/> has been modified.</returns>
		protected bool ShouldSerializeDisplay()
		{
			// This must follow the same precedence as the constructor and ResetDisplay. Otherwise
			// a freshly built instance would report Display as modified and get serialized.
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick )
				return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove )
				return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;

			return this.display != Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never;
		}

		#endregion ShouldSerializeDisplay Method

		#region ResetDisplay Method

		/// <summary>
		/// Resets the Display value to its default value.
		/// </summary>
		public void ResetDisplay()
		{
			if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseClick )
				this.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseClick;
			else if ( Infragistics.UltraChart.Shared.Styles.DefaultConstants.D_TooltipAutoMouseMove )
				this.Display = Infragistics.UltraChart.Shared.Styles.TooltipDisplay.MouseMove;
			else
				this.Display = TooltipDisplay.Never;
		}

		#endregion ResetDisplay Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Specifies the information displayed in the tooltip.
		/// </summary>
		[LocalizedDescription("SR_149")]
		[NotifyParentProperty( true )]
		public TooltipStyle Format
		{
			get
			{
				return format;
			}

			set
			{
				format = value;
				// The format string is regenerated before UpdateAll, so the update already sees
				// the text for the new style. For Custom the existing string is kept as is.
				this.GenerateFormatString();
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFormat Method

		/// <summary>
		/// Specifies whether the associated <see cref="Format"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Format"/> has been modified.</returns>
		protected bool ShouldSerializeFormat()
		{
			// Format is never serialized; only FormatString is. On load the FormatString setter
			// forces Custom. So a preset such as LabelPlusDataValue comes back as Custom with the
			// same text.
			return false;
		}

		#endregion ShouldSerializeFormat Method

		#region ResetFormat Method

		/// <summary>
		/// Resets the Format value to its default value.
		/// </summary>
		public void ResetFormat()
		{
			this.Format = DefaultConstants.D_TooltipFormat;
		}

		#endregion ResetFormat Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Determines the format of the tooltip. A format string
		/// is a standard C# format string. The value, row, column, percent value of
		/// the data/legend are available to the format string and powerful conditional
		/// expressions are also supported.
		/// </summary>
		[NotifyParentProperty( true )]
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
				// Assigning text always switches the style to Custom, even when the text equals a
				// preset string. Setting Format afterwards overwrites this text for any preset
				// other than Custom.
				format = TooltipStyle.Custom;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFormatString Method

		/// <summary>
		/// Specifies whether the associated <see cref="FormatString"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="FormatString"/> has been modified.</returns>
		protected bool ShouldSerializeFormatString()
		{
			// The comparison is against the same value the formatString field starts with.
			return this.formatString != DefaultConstants.D_TooltipFormatData;
		}

		#endregion ShouldSerializeFormatString Method

		#region ResetFormatString Method

		/// <summary>
		/// Resets the FormatString value to its default value.
		/// </summary>
		public void ResetFormatString()
		{
			// Resetting goes through Format so that the string is regenerated from the default
			// style rather than assigned separately.
			this.ResetFormat();
		}

		#endregion ResetFormatString Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Determines font settings for the tooltip.
		/// </summary>
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
		[LocalizedDescription("SR_151")]
		public FontInfo Font
		{
			get
			{
				return font;
			}

			set
			{
				// The members are copied into the FontInfo this object already holds, so the
				// getter keeps returning the same instance. A null value throws here, before
				// UpdateAll runs.
				font.Bold = value.Bold;
				font.Italic = value.Italic;
				font.Name = value.Name;
				font.Names = value.Names;
				font.Overline = value.Overline;
				font.Size = value.Size;
				font.Strikeout = value.Strikeout;
				font.Underline = value.Underline;
				this.UpdateAll( true, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeFont Method

		/// <summary>
		/// Specifies whether the associated <see cref="Font"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Font"/> has been modified.</returns>
		protected bool ShouldSerializeFont()
		{
            // A fresh Style's font is the baseline, the same source the field initializer and
            // ResetFont use.
            FontInfo temp = new Style().Font;

            if (
                font.Bold != temp.Bold ||
                font.Italic != temp.Italic ||
                font.Name != temp.Name ||
                font.Names != temp.Names ||
                font.Overline != temp.Overline ||
                font.Size != temp.Size ||
                font.Strikeout != temp.Strikeout ||
                font.Underline != temp.Underline
               )
                return true;

			return false;
		}

		#endregion ShouldSerializeFont Method

		#region ResetFont Method

		/// <summary>
		/// Resets the Font value to its default value.
		/// </summary>
		public void ResetFont()
		{
			this.Font = new Style().Font;
		}

		#endregion ResetFont Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// The color of text appearing in the tooltip.
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_152")]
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
		/// Specifies whether the associated <see cref="FontColor"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="FontColor"/> has been modified.</returns>
		protected bool ShouldSerializeFontColor()
		{
			return this.fontColor != DefaultConstants.D_TextColor;
		}

		#endregion ShouldSerializeFontColor Method

		#region ResetFontColor Method

		/// <summary>
		/// Resets the FontColor value to its default value.
		/// </summary>
		public void ResetFontColor()
		{
			this.FontColor = DefaultConstants.D_TextColor;
		}

		#endregion ResetFontColor Method

		#endregion ShouldSerialize_Reset Methods

		
		/// <summary>
		/// Determines whether or not the tooltip mechanism utilizes 
		/// <see cref="Infragistics.UltraChart.Shared.Styles.GridStyle">ChartStyle</see> 
		/// information to apply a fading effect for style such as glass/metallic.
		/// </summary>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_153")]
		public bool EnableFadingEffect
		{
			get
			{
				return enableFading;
			}
			set
			{
				// No UpdateAll here, so toggling fading does not itself trigger an update.
				enableFading = value;
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeEnableFadingEffect Method

		/// <summary>
		/// Specifies whether the associated <see cref="EnableFadingEffect"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="EnableFadingEffect"/> has been modified.</returns>
		protected bool ShouldSerializeEnableFadingEffect()
		{
			return ( this.enableFading != DefaultConstants.D_EnableFadingEffect );
		}

		#endregion ShouldSerializeEnableFadingEffect Method

		#region ResetEnableFadingEffect Method

		/// <summary>
		/// Resets the EnableFadingEffect value to its default value.
		/// </summary>
		public void ResetEnableFadingEffect()
		{
			this.EnableFadingEffect =  DefaultConstants.D_EnableFadingEffect;
		}

		#endregion ResetEnableFadingEffect Method

		#endregion ShouldSerialize_Reset Methods

		

		/// <summary>
		/// The border thickness for the tooltip.
		/// </summary>
		[NotifyParentProperty( true )]
		[Editor( typeof ( Infragistics.UltraChart.Resources.Editor.LineThicknessEditor ), typeof ( System.Drawing.Design.UITypeEditor ) )]
		[LocalizedDescription("SR_154")]
		public int BorderThickness
		{
			get
			{
				return borderThickness;
			}
			set
			{
				borderThickness = value;
				this.UpdateAll( false, true );
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBorderThickness Method

		/// <summary>
		/// Specifies whether the associated <see cref="BorderThickness"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BorderThickness"/> has been modified.</returns>
		protected bool ShouldSerializeBorderThickness()
		{
			return ( this.borderThickness != DefaultConstants.D_BorderThickness );
		}

		#endregion ShouldSerializeBorderThickness Method

		#region ResetBorderThickness Method

		/// <summary>
		/// Resets the BorderThickness value to its default value.
		/// </summary>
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
		[NotifyParentProperty( true )]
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
		/// Specifies whether the associated <see cref="BorderColor"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BorderColor"/> has been modified.</returns>
		protected bool ShouldSerializeBorderColor()
		{
			return borderColor != DefaultConstants.D_BorderColor;
		}

		#endregion ShouldSerializeBorderColor Method

		#region ResetBorderColor Method

		/// <summary>
		/// Resets the BorderColor value to its default value.
		/// </summary>
		public void ResetBorderColor()
		{
			this.BorderColor = DefaultConstants.D_BorderColor;
		}

		#endregion ResetBorderColor Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Determines the color of the tooltip background.
		/// </summary>
		[NotifyParentProperty( true )]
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
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializeBackColor Method

		/// <summary>
		/// Specifies whether the associated <see cref="BackColor"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="BackColor"/> has been modified.</returns>
		protected bool ShouldSerializeBackColor()
		{
			return this.backColor != DefaultConstants.D_TooltipBackColor;
		}

		#endregion ShouldSerializeBackColor Method

		#region ResetBackColor Method

		/// <summary>
		/// Resets the BackColor value to its default value.
		/// </summary>
		public void ResetBackColor()
		{
			this.BackColor = DefaultConstants.D_TooltipBackColor;
		}

		#endregion ResetBackColor Method

		#endregion ShouldSerialize_Reset Methods


		/// <summary>
		/// This method recieves <see cref="ChartDataEventArgs"/> corresponding
		/// to the chart based on the point given.
		/// </summary>
		/// <param name="x">The x coordinate of the point.</param>
		/// <param name="y">The y coordinate of the point.</param>
		/// <returns>The chart information at the point, or null when no component is attached.</returns>
		public ChartDataEventArgs GetChartInfoFromPoint( int x, int y )
		{
			// With no owning component there is nothing to hit-test, so null is returned instead
			// of throwing.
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
			// Custom and any other value fall through and leave formatString untouched. This is
			// what lets a custom string survive a Format assignment of Custom.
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
		/// Used to display a friendly value in the PropertyGrid for this object.
		/// </summary>
		public override string ToString()
		{
			// Never is shown through a localized string; every other mode is shown by its enum
			// name.
			return ( this.display == Infragistics.UltraChart.Shared.Styles.TooltipDisplay.Never ) ? SR.GetString( "SR_18" ) : this.display.ToString();
		}

		/// <summary>
		/// Gets or sets padding values designating space around the tooltip.
		/// </summary>
		/// <value>The value must be specified in pixels. The default value is 0.</value>
		[NotifyParentProperty( true )]
		[LocalizedDescription("SR_275")]
		public int Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				// The value is in pixels. This setter, like ResetPadding, does not call UpdateAll.
				this.padding = value;
			}
		}

		#region ShouldSerialize_Reset Methods

		#region ShouldSerializePadding Method

		/// <summary>
		/// Specifies whether the associated <see cref="Padding"/> has been modified and the ObjectModel should be serialized.
		/// </summary>
		/// <returns>A boolean indicating whether the associated <see cref="Padding"/> has been modified.</returns>
		protected bool ShouldSerializePadding()
		{
			return ( 0 != this.padding );
		}

		#endregion ShouldSerializePadding Method

		#region ResetPadding Method

		/// <summary>
		/// Resets the Padding value to its default value.
		/// </summary>
		public void ResetPadding()
		{
			this.padding = 0;
		}

		#endregion ResetPadding Method

		#endregion ShouldSerialize_Reset Methods

		/// <summary>
		/// Return the object has data that need to the serialized
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			// The checks are ORed with short-circuiting, so the first modified setting decides and
			// the later checks are not evaluated.
			return ShouldSerializeBackColor() || 
				ShouldSerializeBorderColor() || 
				ShouldSerializeBorderThickness() || 
				ShouldSerializeDisplay() ||
				ShouldSerializeEnableFadingEffect() ||
				ShouldSerializeFont() ||
				ShouldSerializeFontColor() ||
				ShouldSerializeFormat() ||
				ShouldSerializeFormatString() ||
				ShouldSerializePadding();
		}

		/// <summary>
		/// These initializers define the defaults that the ShouldSerialize methods compare against,
		/// so both places must change together.
		/// </summary>
		private TooltipDisplay display = TooltipDisplay.Never;
		private TooltipStyle format = DefaultConstants.D_TooltipFormat;
		private string formatString = DefaultConstants.D_TooltipFormatData;
		
		/// <summary>
		/// Each instance gets its own FontInfo from a new Style, so the Font setter's in-place copy
		/// never touches a shared object.
		/// </summary>
		private FontInfo font = new Style().Font;
		private Color fontColor = DefaultConstants.D_TextColor;
		private int borderThickness = DefaultConstants.D_BorderThickness;
		private Color borderColor = DefaultConstants.D_BorderColor;
		private Color backColor = DefaultConstants.D_TooltipBackColor;
		private Int32 alpha = DefaultConstants.D_ColorAlpha;

		private bool highlightData = DefaultConstants.D_TooltipHighlightData;
		private Color highlightFillColor = DefaultConstants.D_TooltipHighlightFillColor;
		private Color highlightOutlineColor = DefaultConstants.D_TooltipHighlightOutlineColor;
		private ArrayList highlightRowsCols = new ArrayList();
		private bool enableFading = DefaultConstants.D_EnableFadingEffect;

		/// <summary>
		/// The default of 0 is hard-coded here and in ShouldSerializePadding and ResetPadding.
		/// </summary>
		private int padding = 0;
	}
}
