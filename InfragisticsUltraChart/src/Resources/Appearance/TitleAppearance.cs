/*
 * Holds the settings of one chart title (text, extent, visibility, margins, font and alignment)
 * and reports which of them differ from their location-dependent defaults. Both constructors build
 * the margins object and then call SetupDefaults, which fills a new LabelStyle and sets the text,
 * extent and visibility for the current location. Font, color, wrapping, alignment and best-fit
 * live on that LabelStyle; Text, Extent, Visible, Margins and Orientation live in fields. Every
 * public setter except Location calls UpdateAll. Each ShouldSerialize/Reset pair rebuilds the
 * default for either the current location or the location given at construction, then compares
 * against it or assigns it.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// An object that encapsulates all the attributes to configure a chart title.
	/// </summary>
	[Serializable]
	public class TitleAppearance : ChartAppearance
	{
		/// <summary>
		/// Null until SetupDefaults picks the resource string for the location, and it stays null
		/// if the location matches none of the four cases.
		/// </summary>
		string text;
		/// <summary>
		/// Holds font, color, wrapping, alignment, best-fit and the orientation that
		/// GetTextOrientation returns; SetupDefaults replaces it with a new instance.
		/// </summary>
		Infragistics.UltraChart.Shared.Styles.LabelStyle label;
		/// <summary>
		/// Current location. The defaults that Extent, Visible and Text compare against are chosen
		/// from this value, so moving the title changes what those properties count as default.
		/// </summary>
		Infragistics.UltraChart.Shared.Styles.TitleLocation titlePanel;
		MarginsAppearance marginsAppearance;
		/// <summary>
		/// Backs the Orientation property only, separate from label.Orientation, which
		/// SetupDefaults and SetTitleLocation set.
		/// </summary>
		Infragistics.UltraChart.Shared.Styles.TextOrientation textOrientation; 
		/// <summary>
		/// Default margin values, passed to the MarginsAppearance that each constructor creates.
		/// </summary>
		Infragistics.UltraChart.Shared.Styles.Margins margins = new Infragistics.UltraChart.Shared.Styles.Margins(DefaultConstants.D_TitleMargins);
		/// <summary>
		/// Stays -1 until SetupDefaults assigns the extent for one of the four known locations.
		/// </summary>
		int widthOrHeight = -1;
		bool visible = false;
		/// <summary>
		/// Location given at construction (Top for the parameterless constructor).
		/// ShouldSerializeLocation, ResetLocation and the Font and HorizontalAlign defaults use it
		/// rather than the current location.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.TitleLocation titlePanelDefault = Infragistics.UltraChart.Shared.Styles.TitleLocation.Top;

		/// <summary>
		/// Creates an instance of a Title object.
		/// </summary>
		public TitleAppearance()
		{			
			// The parameterless constructor never assigns titlePanel, so SetupDefaults runs with
			// the enum's default value while titlePanelDefault stays Top.
			marginsAppearance = new MarginsAppearance(this, "Margins", margins);
			SetupDefaults();
		}
		/// <summary>
		/// Creates an instance of a Title object.
		/// </summary>
		/// <param name="component">The IChartComponent object it belongs to.</param>
		/// <param name="location">The location of the title in the chart.</param>
		/// <param name="orientation">The orientation of the text in the title object.</param>
		public TitleAppearance(IChartComponent component, TitleLocation location, Infragistics.UltraChart.Shared.Styles.TextOrientation orientation) : base(component)
		{
			// Both fields take the same location, so ShouldSerializeLocation starts out false and
			// the Font and HorizontalAlign defaults match what SetupDefaults chooses.
			titlePanel = location;
			titlePanelDefault = location;
			textOrientation = orientation;

			marginsAppearance = new MarginsAppearance(this, "Margins", margins);


			// Must run after titlePanel is set, because it chooses text, extent, visibility, font
			// and orientation by that location.
			SetupDefaults();
		}
		
		void SetupDefaults()
		{
			// Each title gets its own LabelStyle, and the fonts below are cloned, so this title
			// holds its own Font object rather than the shared default instance.
			label = new LabelStyle();
			label.FontColor = DefaultConstants.D_TitleFontColor;

            // If titlePanel matches no case, text stays null, extent stays -1, the title stays
            // hidden and the label keeps its own defaults apart from FontColor.
            switch(titlePanel)
			{
				case TitleLocation.Top:
					label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					text = SR.GetString("SR_182");
					widthOrHeight = DefaultConstants.D_TopTitleHeight;
					visible = DefaultConstants.D_TopTitleVisible;					
					label.Orientation = DefaultConstants.D_TopTitleOrientation;
					break;
				case TitleLocation.Left:
					label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					text = SR.GetString("SR_183");
					widthOrHeight = DefaultConstants.D_LeftTitleWidth;
					visible = DefaultConstants.D_LeftTitleVisible;
					label.Orientation = DefaultConstants.D_LeftTitleOrientation;
					break;
				case TitleLocation.Right:
					label.Font = (Font)DefaultConstants.D_TitleFont.Clone();
					text = SR.GetString("SR_184");
					widthOrHeight = DefaultConstants.D_RightTitleWidth;
					visible = DefaultConstants.D_RightTitleVisible;
					label.Orientation = DefaultConstants.D_RightTitleOrientation;
					break;
				// Bottom is the only location with the footer font and far horizontal alignment,
				// which ShouldSerializeFont and ShouldSerializeHorizontalAlign treat as its
				// defaults.
				case TitleLocation.Bottom:
					label.Font = (Font)DefaultConstants.D_TitleFontFooter.Clone();
					text = SR.GetString("SR_185");
					widthOrHeight = DefaultConstants.D_BottomTitleHeight;
					visible = DefaultConstants.D_BottomTitleVisible;
					label.Orientation = DefaultConstants.D_BottomTitleOrientation;
					label.HorizontalAlign = StringAlignment.Far;
					break;
			}
		}

		/// <summary>
		/// Sets the Location property of the title.
		/// </summary>
		/// <param name="location">The new location</param>
		public void SetTitleLocation(TitleLocation location)
		{
			// Also sets the label orientation for the new place. Text, extent, visibility and
			// titlePanelDefault keep their values.
			titlePanel = location;
			if (location == TitleLocation.Right)
				label.Orientation = DefaultConstants.D_RightTitleOrientation;
			else if (location == TitleLocation.Left)
				label.Orientation = DefaultConstants.D_LeftTitleOrientation;
			else if (location == TitleLocation.Top)
				label.Orientation = DefaultConstants.D_TopTitleOrientation;
			else if (location == TitleLocation.Bottom)
				label.Orientation = DefaultConstants.D_BottomTitleOrientation;
		}		
				
		/// <summary>
		/// Gets/sets the width or height of the title (if <seealso cref="Location"/> 
		/// is <b>Left</b> or <b>Right</b>, <seealso cref="Extent"/> is the width; 
		/// if it is <b>Top</b> or <b>Bottom</b>, it is the height).
		/// </summary>
		[LocalizedDescription("SR_133")]
		[NotifyParentProperty(true)]
		public int Extent 
		{			
			get 
			{				
				return widthOrHeight;
			}
			set 
			{
				ValidatePropertyInt("Extent", value, 0, DefaultConstants.D_TitleExtentMax);
				widthOrHeight = value;
				// Extent, Visible, Margins and Orientation pass true as the first UpdateAll
				// argument; the text-styling setters pass false.
				UpdateAll(true, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeExtent()
		{
			// The default comes from the current titlePanel. A Left title holding D_LeftTitleWidth
			// returns false; after a move to Top, the same width counts as changed unless it
			// equals D_TopTitleHeight. An unknown location compares against 0.
			int extent = 0;
			switch(titlePanel)
			{
				case TitleLocation.Top:
					extent = DefaultConstants.D_TopTitleHeight;
					break;
				case TitleLocation.Left:
					extent = DefaultConstants.D_LeftTitleWidth;
					break;
				case TitleLocation.Right:
					extent = DefaultConstants.D_RightTitleWidth;
					break;
				case TitleLocation.Bottom:
					extent = DefaultConstants.D_BottomTitleHeight;
					break;
			}
			return (Extent != extent);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetExtent()
		{
			int extent = 0;
			switch(titlePanel)
			{
				case TitleLocation.Top:
					extent = DefaultConstants.D_TopTitleHeight;
					break;
				case TitleLocation.Left:
					extent = DefaultConstants.D_LeftTitleWidth;
					break;
				case TitleLocation.Right:
					extent = DefaultConstants.D_RightTitleWidth;
					break;
				case TitleLocation.Bottom:
					extent = DefaultConstants.D_BottomTitleHeight;
					break;
			}
			// Assigning through the Extent setter means the value is validated and UpdateAll runs,
			// as for any other edit.
			Extent = extent;
		}

		/// <summary>
		/// Specifies whether or not the title object is visible.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_134")]
		public bool Visible
		{			
			get 
			{				
				return visible;
			}
			set 
			{
				visible = value;
				UpdateAll(true, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			// Works like ShouldSerializeExtent: the default visibility comes from the current
			// location, and is false for a location outside the four cases.
			bool isVisible = false;
			switch(titlePanel)
			{
				case TitleLocation.Top:
					isVisible = DefaultConstants.D_TopTitleVisible;
					break;
				case TitleLocation.Left:
					isVisible = DefaultConstants.D_LeftTitleVisible;
					break;
				case TitleLocation.Right:
					isVisible = DefaultConstants.D_RightTitleVisible;
					break;
				case TitleLocation.Bottom:
					isVisible = DefaultConstants.D_BottomTitleVisible;
					break;
			}
			return (Visible != isVisible);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			bool isVisible = false;
			switch(titlePanel)
			{
				case TitleLocation.Top:
					isVisible = DefaultConstants.D_TopTitleVisible;
					break;
				case TitleLocation.Left:
					isVisible = DefaultConstants.D_LeftTitleVisible;
					break;
				case TitleLocation.Right:
					isVisible = DefaultConstants.D_RightTitleVisible;
					break;
				case TitleLocation.Bottom:
					isVisible = DefaultConstants.D_BottomTitleVisible;
					break;
			}
			Visible = isVisible;
		}

		/// <summary>
		/// Gets/sets the text that makes up the title.
		/// </summary>
		[LocalizedDescription("SR_135")]
		[NotifyParentProperty(true)]
		public string Text
		{			
			get 
			{				
				return text;
			}
			set 
			{
				text = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeText()
		{
			// Compared against the resource string for the current location. With no matching
			// location the default is the empty string, so a null Text counts as changed.
			string textTo = "";
			switch(titlePanel)
			{
				case TitleLocation.Top:
					textTo = SR.GetString("SR_182");
					break;
				case TitleLocation.Left:
					textTo = SR.GetString("SR_183");
					break;
				case TitleLocation.Right:
					textTo = SR.GetString("SR_184");
					break;
				case TitleLocation.Bottom:
					textTo = SR.GetString("SR_185");
					break;
			}
			return (Text != textTo);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetText()
		{
			string textTo = "";
			switch(titlePanel)
			{
				case TitleLocation.Top:
					textTo = SR.GetString("SR_182");
					break;
				case TitleLocation.Left:
					textTo = SR.GetString("SR_183");
					break;
				case TitleLocation.Right:
					textTo = SR.GetString("SR_184");
					break;
				case TitleLocation.Bottom:
					textTo = SR.GetString("SR_185");
					break;
			}
			Text = textTo;
		}

		/// <summary>
		/// Gets/sets the margins of the title.
		/// </summary>
		[LocalizedDescription("SR_136")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[NotifyParentProperty(true)]
		public MarginsAppearance Margins
		{
			get
			{				
				return marginsAppearance;
			}
			set 
			{
				// The assigned object gets this title as its parent and "Margins" as its property
				// name, the same pairing the constructors use when they create it.
				marginsAppearance = value;
				marginsAppearance.SetParentAppearance(this);
				marginsAppearance.SetParentProperty("Margins");
				UpdateAll(true, true);
			}
		}
		/// <summary>
		/// Gets/sets the font of the title text.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_137")]
		public Font Font
		{
			get
			{
				return label.Font;
			}
			set 
			{
				label.Font = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFont()
		{
			// Font.Equals compares font values, not references, so the cloned font from
			// SetupDefaults equals its default. The footer font is the default only when the title
			// was built for Bottom, whatever its current location.
			if (titlePanelDefault == TitleLocation.Bottom)
				return !Font.Equals(DefaultConstants.D_TitleFontFooter);

			return !Font.Equals(DefaultConstants.D_TitleFont);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFont()
		{
			if (titlePanelDefault == TitleLocation.Bottom)
				Font = DefaultConstants.D_TitleFontFooter;
			else
				Font = DefaultConstants.D_TitleFont;
		}

		/// <summary>
		/// Gets/set the color of the text in the title.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_138")]
		public Color FontColor
		{			
			get 
			{
				return label.FontColor;
			}
			set 
			{
				label.FontColor = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontColor()
		{
			return (FontColor != DefaultConstants.D_TitleFontColor);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontColor()
		{
			FontColor = DefaultConstants.D_TitleFontColor;
		}

		/// <summary>
		/// Specifies whether the text inside of the title is wrapped if its contents would extend beyond the right edge.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_139")]
		public bool WrapText
		{			
			get 
			{				
				return label.WrapText;
			}
			set 
			{
				label.WrapText = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWrapText()
		{
			return (WrapText != DefaultConstants.D_TextWrapText);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWrapText()
		{
			WrapText = DefaultConstants.D_TextWrapText;
		}

		/// <summary>
		/// Specifies the horizontal alignment of the text within the title object.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_140")]
		public StringAlignment HorizontalAlign
		{			
			get 
			{				
				return label.HorizontalAlign;
			}
			set 
			{
				label.HorizontalAlign = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeHorizontalAlign()
		{
			// Bottom titles default to Far, matching SetupDefaults, and others to
			// D_TextHorizontalAlign. The choice follows titlePanelDefault, so a title created at
			// Bottom and later moved to Top still treats Far as its default.
			if (titlePanelDefault == TitleLocation.Bottom)
				return (HorizontalAlign != StringAlignment.Far);

			return (HorizontalAlign != DefaultConstants.D_TextHorizontalAlign);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHorizontalAlign()
		{
			if (titlePanelDefault == TitleLocation.Bottom)
				HorizontalAlign = StringAlignment.Far;
			else
				HorizontalAlign = DefaultConstants.D_TextHorizontalAlign;
		}

		/// <summary>
		/// Specifies the vertical alignment of the text within the title object.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_141")]
		public StringAlignment VerticalAlign
		{			
			get 
			{				
				return label.VerticalAlign;
			}
			set 
			{
				label.VerticalAlign = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVerticalAlign()
		{
			return (VerticalAlign != DefaultConstants.D_TextVerticalAlign);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVerticalAlign()
		{
			VerticalAlign = DefaultConstants.D_TextVerticalAlign;
		}

		/// <summary>
        /// Sizes the font for the text up to the specified size if the text does not fit at the 
		/// specified size.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_144")]
		public bool FontSizeBestFit
		{			
			get 
			{				
				return label.FontSizeBestFit;
			}
			set 
			{
				label.FontSizeBestFit = value;
				UpdateAll(false, true);
			}
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeFontSizeBestFit()
		{
			return (FontSizeBestFit != DefaultConstants.D_TextFontSizeBestFit);
		}
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFontSizeBestFit()
		{
			FontSizeBestFit = DefaultConstants.D_TextFontSizeBestFit;
		}

		/// <summary>
		/// Returns the orientation state of the text.
		/// </summary>
		public TextOrientation GetTextOrientation()
		{
			// Reads label.Orientation, set by SetupDefaults and SetTitleLocation, not the
			// textOrientation field behind the Orientation property.
			return label.Orientation;
		}

		/// <summary>
		/// This member overrides <see cref="object.ToString"/>.
		/// </summary>
		public override string ToString()
		{
			// A hidden title returns a fixed resource string instead of its text; a visible one
			// returns text, which may be null.
			if (!visible)
				return SR.GetString("SR_18");
            return text;
		}
						
		[LocalizedDescription("SR_145")]
		[NotifyParentProperty(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TitleLocation Location
		{
			get
			{
				return titlePanel;
			}
			set
			{
				// Only the stored location changes: the label orientation is untouched and
				// UpdateAll is not called. SetTitleLocation also updates the orientation.
				titlePanel = value;
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLocation()
		{
			// Compared with the location given at construction, so moving a title away from where
			// it was created marks it changed.
			return (titlePanel != titlePanelDefault);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLocation()
		{
			titlePanel = titlePanelDefault;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Font color is part of this check, so a title that differs only in FontColor is
			// reported as changed.
			return (ShouldSerializeExtent() ||
				ShouldSerializeFont() ||
				ShouldSerializeFontColor() ||
				ShouldSerializeFontSizeBestFit() ||
				ShouldSerializeHorizontalAlign() ||
				ShouldSerializeLocation() ||
				ShouldSerializeText() ||
				ShouldSerializeVerticalAlign() ||
				ShouldSerializeVisible() ||
				ShouldSerializeWrapText() ||
				ShouldSerializeOrientation());
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			// Resets eight settings and leaves Location, Visible and Orientation unchanged. Extent
			// and Text defaults follow the current location, while Font and HorizontalAlign follow
			// titlePanelDefault.
			ResetExtent();
			ResetFont();
			ResetFontColor();
			ResetFontSizeBestFit();
			ResetHorizontalAlign();
			ResetText();
			ResetVerticalAlign();
			ResetWrapText();
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedDescription("SR_30")]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public TextOrientation Orientation 
		{
			get 
			{
				return textOrientation;
			}
			set 
			{
				// Writes only textOrientation; label.Orientation, which GetTextOrientation
				// returns, keeps its value.
				textOrientation = value;
				UpdateAll(true, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeOrientation()
		{
            // The expected orientation depends on the current Location: Left expects
            // VerticalLeftFacing, Right expects VerticalRightFacing, and Top and Bottom expect
            // Horizontal. For example, a Left title with Horizontal returns true. A location
            // outside the four returns false.
            if( Location == TitleLocation.Left )
				return (textOrientation != TextOrientation.VerticalLeftFacing);
			else if( Location == TitleLocation.Right )
				return (textOrientation != TextOrientation.VerticalRightFacing);
			else 
				return ( Location == TitleLocation.Top || Location == TitleLocation.Bottom ) &&
					( textOrientation != TextOrientation.Horizontal );			
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetOrientation()
		{
		}
	}
}
