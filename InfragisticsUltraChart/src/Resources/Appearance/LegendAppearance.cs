/*
 * Stores the settings of the chart legend and tells the owning chart to refresh when any of them
 * changes. These cover visibility, placement, size share, font, colors, border, margins, opacity,
 * format string and which chart type's data the legend lists. Every setter writes its backing
 * field and then calls the inherited UpdateAll. Visible, Location, SpanPercentage and
 * DataAssociation pass true as the first argument, while the other setters pass false. Each
 * property has a ShouldSerialize method that compares it with a DefaultConstants value, and a
 * Reset method that restores it. Margins live in a child MarginsAppearance bound back to this
 * object under the name "Margins".
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Web.UI;
using System.Drawing.Design;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;


namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Properties associated to the chart's legend.
	/// </summary>
	public class LegendAppearance : ChartAppearance
	{

		#region subs - default constructors
			/// <summary>
		/// Default constructor.
		/// </summary>
		public LegendAppearance() : base()
		{
			// The margins object is built here rather than in a field initializer so that it can
			// receive this instance as its parent. It also gets the property name "Margins" and
			// the legend's default margins.
			this.marginsAppearance = new MarginsAppearance(this, "Margins", DefaultConstants.D_LegendMargins);
		}
		
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The parent object.</param>
		public LegendAppearance(IChartComponent component) : base(component)
		{
			// Same setup as the parameterless constructor. Both constructors must create the
			// margins object, since the Margins getter and ShouldSerializeMargins read it without
			// a null check.
			this.marginsAppearance = new MarginsAppearance(this, "Margins", DefaultConstants.D_LegendMargins);
		}
		#endregion subs - default constructors
		#region subs and funcs - Visibility Property

		/// <summary>
		/// Gets or sets the Visibility of the Legend.
		/// </summary>
		[LocalizedDescription("SR_84")]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				return this.visible;
			}

			set
			{
				this.visible = value;
				
				// Passes true as the first argument, as Location, SpanPercentage and
				// DataAssociation also do.
				this.UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			return this.Visible != DefaultConstants.D_LegendVisible;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			this.Visible = DefaultConstants.D_LegendVisible;
		}
		#endregion subs and funcs - Visibility Property
		#region subs and funcs - Legend Location

		/// <summary>
		/// Location of the legend inside the picture control.
		/// </summary>
		[LocalizedDescription("SR_85")]
		[NotifyParentProperty(true)]
		public LegendLocation Location
		{
			get
			{
				return this.location;
			}

			set
			{
				this.location = value;

				this.UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLocation()
		{
			return this.Location != DefaultConstants.D_LegendLocation;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocation()
		{
			this.Location = DefaultConstants.D_LegendLocation;
		}
		#endregion subs and funcs - Legend Location
		#region subs and funcs - Span Percentage

		/// <summary>
		/// Gets or sets the width or height percentage of the legend.
		/// </summary>
		[LocalizedDescription("SR_86")]
		[NotifyParentProperty(true)]
		public int SpanPercentage
		{
			get
			{
				return this.widthOrHeightPercentage;
			}

			set
			{
				// The percentage of the width or height is checked against 0 through 100 before
				// the field is written.
				this.ValidatePropertyInt("SpanPercentage", value, 0, 100);
				this.widthOrHeightPercentage = value;

				this.UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSpanPercentage()
		{
			return this.SpanPercentage != DefaultConstants.D_LegendSpanPercent;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSpanPercentage() 
		{
			this.SpanPercentage = DefaultConstants.D_LegendSpanPercent;
		}
		#endregion subs and funcs - Width Percentage
		#region subs and funcs - LegendTextStyle

		/// <summary>
		/// Gets the font appearance of text in the legend.  
		/// </summary>
		[LocalizedDescription("SR_87")]
		[NotifyParentProperty(true)]
		public System.Drawing.Font Font
		{
			get
			{
				return this.fontStyle;
			}
			set
			{
				this.fontStyle = value;
				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			// Compared with Equals against D_LegendTextFont, so a separate Font object with the
			// same family, size and style counts as the default.
			return !this.Font.Equals( DefaultConstants.D_LegendTextFont );
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			this.Font = DefaultConstants.D_LegendTextFont;
		}
		#endregion subs and funcs - LegendTextStyle

		#region FontColor

		/// <summary>
		/// Gets or sets the color of text in the legend.
		/// </summary>
		[LocalizedDescription("SR_88")]
		[NotifyParentProperty(true)]
		public Color FontColor
		{
			get
			{
				return this.fontColor;
			}
			set
			{
				this.fontColor = value;
				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			// Color equality is used, so a color with the same components as D_LegendTextColor is
			// treated as the default.
			return this.FontColor != DefaultConstants.D_LegendTextColor;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			this.FontColor = DefaultConstants.D_LegendTextColor;
		}
		#endregion FontColor
		
		#region Color Properties

		#region BackgroundColor
		
		/// <summary>
		/// Gets or sets the background color of the legend.		
		/// </summary>
		[LocalizedDescription("SR_89")]
		[NotifyParentProperty(true)]
		public Color BackgroundColor
		{
			get
			{
				return this.backgroundColor;
			}
			set
			{
				this.backgroundColor = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackgroundColor()
		{
			return this.BackgroundColor != DefaultConstants.D_LegendBackgroundColor;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackgroundColor()
		{
			this.BackgroundColor = DefaultConstants.D_LegendBackgroundColor;
		}
		
		#endregion BackgroundColor

		#region BorderColor
		
		/// <summary>
		/// Gets or sets the border color of the legend.
		/// </summary>
		[LocalizedDescription("SR_91")]
		[NotifyParentProperty(true)]
		public Color BorderColor
		{
			get
			{
				return  this.borderColor;
			}
			set
			{
				this.borderColor = value;

				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
			return  this.BorderColor != DefaultConstants.D_LegendBorderColor;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
			this.BorderColor = DefaultConstants.D_LegendBorderColor;
		}

		#endregion BorderColor

		#endregion Color Properties

		#region Thickness

		/// <summary>
		/// Gets or sets the border size of the legend.
		/// </summary>
		[LocalizedDescription("SR_90")]
		[NotifyParentProperty(true)]
		[Editor(typeof(LineThicknessEditor), typeof(UITypeEditor))]
		public int BorderThickness
		{
			get
			{
				return this.borderThickness;
			}
			set
			{
				// Checked against the same maximum used for line thicknesses elsewhere, with zero
				// allowed.
				this.ValidatePropertyInt("BorderThickness", value, 0,   DefaultConstants.D_LineLineThicknessMax);
				this.borderThickness = value;

				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderThickness()
		{
			return this.BorderThickness != DefaultConstants.D_LegendBorderThickness;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderThickness()
		{
			this.BorderThickness = DefaultConstants.D_LegendBorderThickness;
		}

		#endregion Thickness

		#region Margins
		#region margin fields
		/// <summary>
		/// Set in both constructors and replaced as a whole by the Margins setter.
		/// </summary>
		private MarginsAppearance marginsAppearance;
		#endregion margin fields
		#region Property Implementations
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[System.Web.UI.PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[LocalizedDescription("SR_92")]
		public MarginsAppearance Margins
		{
			get
			{
				return this.marginsAppearance;
			}
			set
			{
				this.marginsAppearance = value;
				// A replacement object is re-parented to this legend and given the property name
				// "Margins", so it is tied to this appearance the same way as the object made in
				// the constructor.
				this.marginsAppearance.SetParentAppearance(this);

				this.marginsAppearance.SetParentProperty("Margins");
				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMargins()
		{
			// Compares each side with D_LegendMargins. If any one of the four sides differs, for
			// instance only Left, the result is true and the margins are serialized.
			return this.marginsAppearance.Top != DefaultConstants.D_LegendMargins.Top
				|| this.marginsAppearance.Left	!= DefaultConstants.D_LegendMargins.Left
				|| this.marginsAppearance.Right	!= DefaultConstants.D_LegendMargins.Right
				|| this.marginsAppearance.Bottom!= DefaultConstants.D_LegendMargins.Bottom;
		}
		#endregion property implementations

		#endregion Margins

		#region Draw Style

		/// <summary>
		/// Gets or sets the draw style of the border line of the legend.
		/// </summary>
		/// <value>Possible selections include: Dashed, Solid, etc. </value>
		[LocalizedDescription("SR_93")]
		[NotifyParentProperty(true)]
		[Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
		public LineDrawStyle BorderStyle
		{
			get
			{
				return this.drawStyle;
			}
			set
			{
				this.drawStyle = value;
				
				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderStyle()
		{
			// Compared with D_LegendDrawStyle, the same value that ResetBorderStyle restores.
			return this.BorderStyle != DefaultConstants.D_LegendDrawStyle;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderStyle() 
		{
			this.BorderStyle = DefaultConstants.D_LegendDrawStyle;
		}
		#endregion Draw Style

		#region Alpha

		/// <summary>
		/// Gets or sets the legend's alpha level.
		/// </summary>
		[LocalizedDescription("SR_67")]
		[NotifyParentProperty(true)]
		[Editor(typeof(OpacityEditor), typeof(UITypeEditor))]
		public byte AlphaLevel
		{
			get
			{
				return this.alpha;
			}
			set
			{
				this.alpha = value;

				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
			// Compared with the shared D_ColorAlpha default rather than with a legend-specific
			// one.
			return this.alpha != DefaultConstants.D_ColorAlpha;			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
			this.AlphaLevel = DefaultConstants.D_ColorAlpha;
		}
		#endregion Alpha
		public override string ToString()
		{
			string str = "";
			// Shows the location name while the legend is visible. When it is hidden, the
			// localized string SR_18 is shown instead, and the location does not appear.
			str += this.Visible ? this.Location.ToString() : SR.GetString("SR_18");
			return str;
		}

		#region Data Association
		#region Format String
		/// <summary>
		/// The format string to use when rendering the text within the legend items.
		/// Defaults to the string format specification that has been associated with the Y/X Axis that has been associated with the series item.
		/// </summary>
		[LocalizedDescription("SR_94")]
		[NotifyParentProperty(true)]
		public string FormatString
		{
			get
			{
				return this.formatString;
			}

			set
			{
				this.formatString = value;

				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFormatString()
		{
			// String != compares text, so an equal string built elsewhere still counts as the
			// default. A null value against a non-null default counts as a difference.
			return this.formatString != DefaultConstants.D_LegendFormatString;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFormatString()
		{
			this.FormatString = DefaultConstants.D_LegendFormatString;
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Returns true as soon as any one of the listed checks is true. The DataAssociation
			// check is not part of this combination.
			return this.ShouldSerializeAlphaLevel () ||
				this.ShouldSerializeBackgroundColor () ||
				this.ShouldSerializeBorderColor () ||
				this.ShouldSerializeBorderStyle () ||
				this.ShouldSerializeBorderThickness () ||
				this.ShouldSerializeFont () ||
				this.ShouldSerializeFontColor () ||
				this.ShouldSerializeFormatString () ||
				this.ShouldSerializeLocation () ||
				this.ShouldSerializeMargins () ||
				this.ShouldSerializeSpanPercentage () ||
				this.ShouldSerializeVisible ();
		}
		#endregion Format String
		#region Chart Type Data Association
		/// <summary>
		/// Specifies which chart type the legend represents.
		/// </summary>
		[LocalizedDescription("SR_277")]
		[NotifyParentProperty(true)]
		public ChartTypeData DataAssociation
		{
			get
			{
				return this.chartTypeData;
			}

			set
			{
				this.chartTypeData = value;

				// Uses true as the first UpdateAll argument, like Visible, Location and
				// SpanPercentage.
				this.UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDataAssociation()
		{
			return this.chartTypeData != Shared.Styles.ChartTypeData.DefaultData;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDataAssociation()
		{
			// Writes the field directly instead of going through the setter, so no UpdateAll call
			// follows this reset.
			this.chartTypeData = Shared.Styles.ChartTypeData.DefaultData;
		}
		
		#endregion Chart Type Data Association
		#endregion Data Association

		#region little private implementation fields and structs
		
		/// <summary>
		/// Stores the user preferences concerning chart legend properties.
		/// </summary>
		private LegendLocation location = LegendLocation.Right; 
		/// <summary>
		/// Most fields start from the same DefaultConstants values that their ShouldSerialize
		/// methods compare against, so a new legend reports them as unchanged. The location field
		/// instead starts from LegendLocation.Right.
		/// </summary>
		private Font fontStyle = DefaultConstants.D_LegendTextFont;
		private Color fontColor = DefaultConstants.D_LegendTextColor;
		private ChartTypeData chartTypeData = ChartTypeData.DefaultData;

		private int widthOrHeightPercentage = DefaultConstants.D_LegendSpanPercent;
		private Color backgroundColor = DefaultConstants.D_LegendBackgroundColor; 
		private Color borderColor = DefaultConstants.D_LegendBorderColor; 
		private int borderThickness = DefaultConstants.D_LegendBorderThickness;
		private LineDrawStyle drawStyle = DefaultConstants.D_LegendDrawStyle; 
		private bool visible = DefaultConstants.D_LegendVisible;
		private byte alpha = DefaultConstants.D_ColorAlpha;
		private string formatString = DefaultConstants.D_LegendFormatString;

		#endregion little private implementation fields and structs

	}
}
