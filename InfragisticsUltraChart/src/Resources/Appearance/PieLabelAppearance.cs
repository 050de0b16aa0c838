namespace Infragistics.UltraChart.Resources.Appearance
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Core.Util;
	using System.Xml.Serialization;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Primitives;
	using System.Drawing.Drawing2D;
	using Infragistics.UltraChart.Resources.Editor;

	/// <summary>
	/// Summary description for PieLabelAppearance .
	/// </summary>
	public class PieLabelAppearance
		: AppearanceHelper
	{

		// initialize the variables

		private PieLabelFormat pieLabelStyle = DefaultConstants.D_PieChartLabelFormat;
		/// <summary>
		/// Format and FormatString start as a matching pair; changing one default without the other
		/// makes ShouldSerializeFormatString disagree with the initial Format.
		/// </summary>
		private string labelFormatString = DefaultConstants.D_PieChartLabelPercentValue;
		private LabelStyle labelStyle = DefaultConstants.D_PieChartLabelStyle;
		private LineStyle lineStyle = DefaultConstants.D_PieChartLineStyle;
		private bool labelLines = DefaultConstants.D_PieChartLeaderLines;
		private int labelLineThickness = DefaultConstants.D_PieChartLeaderLineThickness;
		private System.Drawing.Color borderColor = DefaultConstants.D_PieChartLabelBorderColor;
		private System.Drawing.Color fillColor = DefaultConstants.D_PieChartLabelFillColor;
		private LineDrawStyle borderDrawStyle = DefaultConstants.D_PieChartLabelBorderDrawStyle;
		private int borderThickness = DefaultConstants.D_PieChartLabelBorderThickness;

		/// <summary>
		/// Default contructor
		/// </summary>
		public PieLabelAppearance()
		{
		}

		/// <summary>
		/// Constructor to associate the Appearance object with its parent
		/// </summary>
		/// <param name="parent">Parent</param>
		/// <param name="property">Associated Property</param>
		internal PieLabelAppearance(ChartAppearance parent, string property)
			: base(parent, property)
		{
		}

		/// <summary>
		/// Internal method to return the associated LabelStyle
		/// </summary>
		/// <returns></returns>
		internal LabelStyle GetLabelStyle()
		{
			return labelStyle;
		}

		/// <summary>
		/// This method returns a string representation of the
		/// Pie Label Appearance Element.
		/// </summary>
		/// <returns>A string representation of the Pie Label Appearance Element.</returns>
		public override string ToString()
		{

			// FormatString is concatenated as-is, so an empty format yields "()".
			string description = "(" + FormatString + ")";

			return description;
		}

		#region FormatString

		/// <summary>
		/// Returns or sets the type of format to use when displaying text.
		/// </summary>
        [LocalizedDescription("SR_115")]
        public PieLabelFormat Format
		{
			get
			{
				return this.pieLabelStyle;
			}
			set
			{
				// Format must be stored before GenerateFormatString runs, because that method
				// switches on the stored value.
				this.pieLabelStyle = value;
				// Regenerating the string here overwrites any custom FormatString the user had
				// typed.
				this.GenerateFormatString();
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeFormat()
        {
            // Format is never persisted on its own; it is carried by FormatString, which forces
            // Format to Custom when restored.
            return false;
        }

        /// <summary>
        /// Returns/Sets default setting for the Format property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFormat()
        {
            // Goes through the setter so FormatString is regenerated and the parent is notified.
            this.Format = DefaultConstants.D_PieChartLabelFormat;
        }

		/// <summary>
		/// Returns or sets the Format String used to display the labels.
		/// </summary>
        [LocalizedDescription("SR_116")]
        [NotifyParentProperty(true)]
        public string FormatString
		{
			get
			{
				return this.labelFormatString;
			}
			set
			{
				// Assigning any string, even one equal to a preset, marks the format as Custom;
				// the preset is not detected back.
				this.labelFormatString = value;
				this.pieLabelStyle = PieLabelFormat.Custom;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeFormatString()
        {
            // Only the string is compared, so a non-default Format whose generated string differs
            // is still persisted through this check.
            return this.labelFormatString != DefaultConstants.D_PieChartLabelPercentValue;
        }

        /// <summary>
        /// Returns/Sets default setting for the FormatString property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFormatString()
        {
            // Resetting the string means resetting the format, which regenerates the default
            // string from it.
            this.ResetFormat();
        }

		#endregion  //Format and FormatString

		#region LeaderLinesVisible

		/// <summary>
		/// Returns or sets Whether the LeaderLines are visible.
		/// </summary>
        [LocalizedDescription("SR_117")]
        public bool LeaderLinesVisible
		{
			get
			{
				return this.labelLines;
			}
			set
			{
				this.labelLines = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLeaderLinesVisible()
        {
            return !(this.labelLines == DefaultConstants.D_PieChartLeaderLines);
        }

        /// <summary>
        /// Returns/Sets default setting for the LeaderLinesVisible property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLeaderLinesVisible()
        {
            this.LeaderLinesVisible = DefaultConstants.D_PieChartLeaderLines;
        }

		#endregion  //LeaderLinesVisible

		#region LeaderLineThickness

		/// <summary>
		/// Returns or sets Thickness of Displayed Leader Lines to the given value.

		/// </summary>
		[Editor(typeof(LineThicknessEditor), typeof(UITypeEditor))]
		[LocalizedDescription("SR_118")]
		public int LeaderLineThickness
		{
			get
			{
				return this.labelLineThickness;
			}
			set
			{
				// Validated before storing, so an out-of-range value leaves the old thickness in
				// place; zero is allowed.
				this.ValidatePropertyInt ("LeaderLineThickness", value, 0, DefaultConstants.D_LineLineThicknessMax);
				this.labelLineThickness = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLeaderLineThickness()
        {
            return !(this.labelLineThickness == DefaultConstants.D_PieChartLeaderLineThickness);
        }

        /// <summary>
        /// Returns/Sets default setting for the LeaderLineThickness property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLeaderLineThickness()
        {
            this.LeaderLineThickness = DefaultConstants.D_PieChartLeaderLineThickness;
        }

		#endregion  //LeaderLineThickness

		#region Font

		/// <summary>
		/// Returns or sets the Font information for the labels.
		/// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_119")]
        public System.Drawing.Font Font
		{
			get
			{
				return this.labelStyle.Font;
			}
			set
			{
				// Writes into the shared labelStyle object rather than a field of this class.
				this.labelStyle.Font = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeFont()
        {
            // Font equality compares value, so a new but identical font is treated as default and
            // not persisted.
            return !this.Font.Equals(DefaultConstants.D_PieChartLabelStyleFont);
        }

        /// <summary>
        /// Returns/Sets default setting for the Font property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFont()
        {
            // A clone is assigned so later changes to this label's font cannot alter the shared
            // default font object.
            this.Font = (System.Drawing.Font)DefaultConstants.D_PieChartLabelStyleFont.Clone();
        }

		#endregion  //Font

		#region FontColor
		
		/// <summary>
		/// Returns or sets Color of the font to use when displaying the text for labels.
		/// </summary>
        [LocalizedDescription("SR_120")]
        [NotifyParentProperty(true)]
        public System.Drawing.Color FontColor
		{
			get
			{
				return this.labelStyle.FontColor;
			}
			set
			{
				this.labelStyle.FontColor = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeFontColor()
        {
            // The default compared here is the general text color, not a pie-specific constant.
            return this.FontColor != DefaultConstants.D_TextColor;
        }

        /// <summary>
        /// Returns/Sets default setting for the FontColor property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFontColor()
        {
            this.FontColor = DefaultConstants.D_TextColor;
        }

		#endregion	//FontColor

		#region LeaderEndStyle

		/// <summary>
		/// Returns or sets the Style of the end of the label lines.
		/// </summary>
		[Editor(typeof(LineCapStyleEditor), typeof(UITypeEditor))]
		[LocalizedDescription("SR_121")]
		[NotifyParentProperty(true)]
		public LineCapStyle LeaderEndStyle
		{
			get
			{
				return this.lineStyle.EndStyle;
			}
			set
			{
				this.lineStyle.EndStyle = value;
				this.UpdateParentProperty();
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeLeaderEndStyle()
        {
            // Compared against the end style of the shared default line style, which must stay
            // unmodified for this check to hold.
            return !(this.lineStyle.EndStyle == DefaultConstants.D_PieChartLineStyle.EndStyle);
        }

        /// <summary>
        /// Returns/Sets default setting for the LeaderEndStyle property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetLeaderEndStyle()
        {
            this.LeaderEndStyle = DefaultConstants.D_PieChartLineStyle.EndStyle;
        }

		#endregion  //LeaderEndStyle

		#region LeaderDrawStyle

		/// <summary>
		/// Returns or sets the Draw Style of the end of the label lines.
		/// </summary>
		[Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_122")]
		public LineDrawStyle LeaderDrawStyle
		{
			get
			{
				return this.lineStyle.DrawStyle;
			}
			set
			{
				this.lineStyle.DrawStyle = value;
				this.UpdateParentProperty();
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLeaderDrawStyle()
		{
			return !(this.lineStyle.DrawStyle == DefaultConstants.D_PieChartLineStyle.DrawStyle);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the LeaderDrawStyle property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLeaderDrawStyle()
		{
			this.LeaderDrawStyle = DefaultConstants.D_PieChartLineStyle.DrawStyle;
		}

		#endregion  //LeaderDrawStyle

		#region BorderColor

		/// <summary>
		/// Returns or sets the border color for the Pie Labels.
		/// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_123")]
        public System.Drawing.Color BorderColor
		{
			get
			{
				return this.borderColor;
			}
			set
			{
				this.borderColor = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeBorderColor()
        {
            return this.BorderColor != DefaultConstants.D_PieChartLabelBorderColor;
        }

        /// <summary>
        /// Returns/Sets default setting for the BorderColor property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetBorderColor()
        {
            this.BorderColor = DefaultConstants.D_PieChartLabelBorderColor;
        }

		#endregion  //BorderColor 

		#region FillColor

		/// <summary>
		/// Returns or sets the interior color of the Pie Labels.
		/// </summary>
        [NotifyParentProperty(true)]
        [LocalizedDescription("SR_124")]
        public System.Drawing.Color FillColor
		{
			get
			{
				return this.fillColor;
			}
			set
			{
				this.fillColor = value;
				this.UpdateParentProperty();
			}
		}


        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeFillColor()
        {
            return this.FillColor != DefaultConstants.D_PieChartLabelFillColor;
        }

        /// <summary>
        /// Returns/Sets default setting for the FillColor property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFillColor()
        {
            this.FillColor = DefaultConstants.D_PieChartLabelFillColor;
        }

		#endregion  //FillColor

		#region BorderThickness

		/// <summary>
		/// Returns or sets the pen width of the Pie Label border.

		/// </summary>
		[Editor(typeof(LineThicknessEditor), typeof(UITypeEditor))]
		[LocalizedDescription("SR_125")]
		[NotifyParentProperty(true)]
		public int BorderThickness
		{
			get
			{
				return this.borderThickness;
			}
			set
			{
				// Same 0..max range as leader lines; validation fails before the field changes.
				this.ValidatePropertyInt ("BorderThickness", value, 0, DefaultConstants.D_LineLineThicknessMax);
				this.borderThickness = value;
				this.UpdateParentProperty();
			}
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeBorderThickness()
        {
            return !(this.BorderThickness == DefaultConstants.D_PieChartLabelBorderThickness);
        }

        /// <summary>
        /// Returns/Sets default setting for the BorderThickness property.
        /// </summary>        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetBorderThickness()
        {
            this.BorderThickness = DefaultConstants.D_PieChartLabelBorderThickness;
        }

		#endregion  //BorderThickness

		#region BorderDrawStyle

		/// <summary>
		/// Returns or sets the border's draw style of the Pie Labels.
		/// </summary>
		[NotifyParentProperty(true)]
		[Editor(typeof(LineStyleEditor), typeof(UITypeEditor))]
		[LocalizedDescription("SR_126")]
		public LineDrawStyle BorderDrawStyle
		{
			get
			{
				return this.borderDrawStyle;
			}
			set
			{
				this.borderDrawStyle = value;
				this.UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderDrawStyle()
		{
			return !(this.BorderDrawStyle == DefaultConstants.D_PieChartLabelBorderDrawStyle);
		}

		/// <summary>
		/// Returns/Sets default setting for the DrawStyle property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDrawStyle()
		{
			this.BorderDrawStyle = DefaultConstants.D_PieChartLabelBorderDrawStyle;
		}

		#endregion  //DrawStyle

		#region Generate Format String

		/// <summary>
		/// PieLabelFormat.Custom has no case, so choosing Custom keeps whatever string is already
		/// stored.
		/// </summary>
		private void GenerateFormatString()
		{
			switch (this.pieLabelStyle)
			{
				case PieLabelFormat.ItemLabel:
					this.labelFormatString  = DefaultConstants.D_PieChartLabelItemLabel;
					break;
				case PieLabelFormat.DataValue:
					this.labelFormatString  = DefaultConstants.D_PieChartLabelDataValue;
					break;
				case PieLabelFormat.PercentValue:
					this.labelFormatString  = DefaultConstants.D_PieChartLabelPercentValue;
					break;
				case PieLabelFormat.Label_and_Percent:
					this.labelFormatString  = DefaultConstants.D_PieChartLabelLabelandPercent;
					break;
				case PieLabelFormat.None:
					// None clears the string, so the label text is empty.
					this.labelFormatString = "";
					break;
			}
		}

		#endregion  //Generate Format String

		#region EditorBrowsableShouldSerialize

		/// <summary>
        /// determines property persistence in the designer.
		/// </summary>
        /// <returns>true if this instance has been modified from its original (default) state; otherwise, false.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerialize()
        {            
            // True when any single property differs from its default, letting the designer skip
            // the whole object otherwise.
            return this.ShouldSerializeBorderColor() ||
                this.ShouldSerializeBorderDrawStyle() ||
                this.ShouldSerializeBorderThickness() ||
                this.ShouldSerializeFillColor() ||
                this.ShouldSerializeFont() ||
                this.ShouldSerializeFontColor() ||
                this.ShouldSerializeFormat() ||
                this.ShouldSerializeFormatString()  ||
                this.ShouldSerializeLeaderDrawStyle() ||
                this.ShouldSerializeLeaderEndStyle() ||
                this.ShouldSerializeLeaderLinesVisible() ||
                this.ShouldSerializeLeaderLineThickness();
        }

		#endregion  //EditorBrowsableShouldSerialize

	}
}
