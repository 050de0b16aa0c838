/*
 * Holds the display and format settings for one axis's labels, and reports each change back to its
 * owning chart appearance through UpdateParentProperty. Most visual settings are kept in a single
 * LabelStyle object and are exposed as pass-through properties. Item and series label formats are
 * each stored twice, as an enum and as a format string, and the setters keep the two in step.
 * Defaults depend on the axis number and, for item formats, on the chart type read from the
 * component. Designer serialization uses the ShouldSerializeX and ResetX pairs, and Clone gives
 * the copy its own label style and font.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;


namespace Infragistics.UltraChart.Resources.Appearance
{
	public class AxisLabelAppearance:AppearanceHelper, ICloneable
	{
		/// <summary>
		/// Kept in step with itemFormat: the ItemFormat setter regenerates this string, and the
		/// ItemFormatString setter derives itemFormat from it.
		/// </summary>
		private string itemFormatString = string.Empty;

		private string seriesFormatString = string.Empty;

		private bool visible = true;

		/// <summary>
		/// Selects which axis's defaults the per-axis ShouldSerialize and Reset methods compare
		/// against; X_Axis and any unlisted value use the X defaults.
		/// </summary>
		private AxisNumber axisNumber;
		private AxisItemLabelFormat itemFormat;

		private AxisSeriesLabelFormat seriesFormat;

		/// <summary>
		/// Supplies the default item format for a chart type and axis pair, both as an enum
		/// (GetItemFormats) and as a string (indexer).
		/// </summary>
		private ChartAxisFormatSource cafs;
		
		/// <summary>
		/// Backing store for Font, FontColor, Flip, OrientationAngle, alignment, wrap, clip,
		/// orientation and best-fit size.
		/// </summary>
		private LabelStyle labelStyle;

		/// <summary>
		/// The parameterless form leaves axisNumber at its default enum value until SetAxisNumber
		/// is called.
		/// </summary>
		public AxisLabelAppearance():base()
		{
			this.labelStyle = new LabelStyle();
			this.cafs = new ChartAxisFormatSource();
		}
		/// <summary>
		/// Passes the parent appearance and the property name to the base, so that changes can be
		/// reported against that property.
		/// </summary>
		internal AxisLabelAppearance(ChartAppearance parent, string property, AxisNumber axisNumber):
			base(parent, property)
		{
			this.axisNumber = axisNumber;
			this.labelStyle = new LabelStyle();
			this.cafs = new ChartAxisFormatSource();
		}

		/// <summary>
		/// Lets the owner change the axis after construction; from then on, per-axis defaults
		/// follow the new axis.
		/// </summary>
		internal void SetAxisNumber(AxisNumber axis)
		{
			this.axisNumber = axis;
		}

		[LocalizedDescription("SR261")]
		[Editor(typeof(Resources.Editor.ShadowControlEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public int OrientationAngle
		{
			get
			{
				// Angle is stored as the label style's RotationAngle.
				return this.labelStyle.RotationAngle;
			}
			set
			{
				this.labelStyle.RotationAngle = value;
				base.UpdateParentProperty();
			}
		}

		[LocalizedDescription("SR260")]
		public bool Flip
		{
			get
			{
				return this.labelStyle.Flip;
			}
			set
			{
				this.labelStyle.Flip = value;
				base.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Exposes the live style object; changes made through it do not call UpdateParentProperty,
		/// unlike the wrapper properties.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public LabelStyle LabelStyle
		{
				get
				{
					return this.labelStyle;
				}
		}

		[LocalizedDescription("SR_19")]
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
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeVisible() {
			return (this.visible != DefaultConstants.D_AxisLabelVisible);
		}
		public void ResetVisible() {
			Visible = DefaultConstants.D_AxisLabelVisible;
		}

		[LocalizedDescription("SR_20")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AxisItemLabelFormat ItemFormat
		{
			get
			{
				return this.itemFormat;
			}
			set
			{
				// Regenerates itemFormatString from the new enum, unless the enum is Custom; in
				// that case the current string is kept.
				this.itemFormat = value;
				GenerateItemFormatString();
				base.UpdateParentProperty();
			}
		}
		/// <summary>
		/// The enum is never persisted on its own. The persisted ItemFormatString rebuilds it when
		/// assigned.
		/// </summary>
		protected bool ShouldSerializeItemFormat() {
			return false;
		}
		/// <summary>
		/// Does nothing when there is no component, because the default depends on the component's
		/// chart type. The value is assigned through the ItemFormat setter, so the string is
		/// regenerated and the parent is notified.
		/// </summary>
		public void ResetItemFormat() {
			if (this.component == null)
			{
				return;
			}
			ChartType type = this.component.ChartType;
			if (this.cafs != null)
			{
				this.ItemFormat = this.cafs.GetItemFormats(type, this.axisNumber);
				return;
			}
			this.ItemFormat = DefaultConstants.D_AxisLabelItemFormat;
		}

		[LocalizedDescription("SR_21")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string ItemFormatString
		{
			get
			{
				return this.itemFormatString;
			}
			set
			{
				// Clears both fields first, so null or empty input leaves an empty string with
				// format None.
				this.itemFormatString = string.Empty;
				this.itemFormat = AxisItemLabelFormat.None;
				if (value != string.Empty && value != null)
				{
					this.itemFormatString = value;
					// Compares at most the first 11 characters. A 20-character value is tested by
					// its first 11 characters against the start of the data format constant, and a
					// 4-character value by all 4. Any value whose prefix matches is treated as
					// DataValue, even if it continues differently.
					int length = Math.Min(this.itemFormatString.Length, 11);
					if (DefaultConstants.D_AxisLabelFormatData.StartsWith(this.itemFormatString.Substring(0, length)))
					{
						this.itemFormat = AxisItemLabelFormat.DataValue;
					}
					else
					{
						// Only exact matches are classified as ItemLabel or Label_and_Data;
						// anything else that is not empty is Custom.
						if (value == DefaultConstants.D_AxisLabelFormatItem)
						{
							this.itemFormat = AxisItemLabelFormat.ItemLabel;
						}
						else
						{
							if (value == DefaultConstants.D_AxisLabelFormatItemData)
							{
								this.itemFormat = AxisItemLabelFormat.Label_and_Data;
							}
							else
							{
								this.itemFormat = AxisItemLabelFormat.Custom;
							}
						}
					}
				}
				base.UpdateParentProperty();
			}
		}
		/// <summary>
		/// With no component there is no chart-type default to compare against, so the string is
		/// always serialized.
		/// </summary>
		protected bool ShouldSerializeItemFormatString() {
			if (this.component == null)
			{
				return true;
			}
			ChartType chartType = this.component.ChartType;
			// Looks up the default string for the current chart type and axis.
			string strA = this.cafs[chartType, this.axisNumber];
			return (this.itemFormatString != strA);
		}
		/// <summary>
		/// Resetting the string goes through the enum reset, which regenerates the matching string.
		/// </summary>
		public void ResetItemFormatString() {
			ResetItemFormat();
		}

		/// <summary>
		/// Hidden from designer serialization; SeriesFormatString carries the persisted value.
		/// </summary>
		[LocalizedDescription("SR_22")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[NotifyParentProperty(true)]
		public AxisSeriesLabelFormat SeriesFormat
		{
			get
			{
				return this.seriesFormat;
			}
			set
			{
				this.seriesFormat = value;
				GenerateSeriesFormatString();
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeSeriesFormat() {
			return false;
		}
		public void ResetSeriesFormat() {
			SeriesFormat = DefaultConstants.D_AxisLabelSeriesFormat;
		}

		[LocalizedDescription("SR_23")]
		[NotifyParentProperty(true)]
		public string SeriesFormatString
		{
			get
			{
				return this.seriesFormatString;
			}
			set
			{
				// Stores the raw value first, so null is kept as null, while the enum becomes
				// None.
				this.seriesFormatString = value;
				if (value == null || value == string.Empty)
				{
					this.seriesFormat = AxisSeriesLabelFormat.None;
				}
				else
				{
					if (value == DefaultConstants.D_AxisLabelFormatSeries)
					{
						this.seriesFormat = AxisSeriesLabelFormat.SeriesLabel;
					}
					else
					{
						this.seriesFormat = AxisSeriesLabelFormat.Custom;
					}
				}
				base.UpdateParentProperty();
			}
		}
		/// <summary>
		/// Serialized whenever the string differs from the series-label constant, including when it
		/// is empty.
		/// </summary>
		protected bool ShouldSerializeSeriesFormatString() {
			return (this.seriesFormatString != DefaultConstants.D_AxisLabelFormatSeries);
		}
		public void ResetSeriesFormatString() {
			ResetSeriesFormat();
		}

		[LocalizedDescription("SR_24")]
		[NotifyParentProperty(true)]
		public Font Font
		{
			get
			{
				return this.labelStyle.Font;
			}
			set
			{
				this.labelStyle.Font = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeFont() {
			// Uses Equals, so a different Font instance with equal settings counts as default.
			return !this.labelStyle.Font.Equals(DefaultConstants.D_AxisLabelFont);
		}
		public void ResetFont() {
			Font = DefaultConstants.D_AxisLabelFont;
		}

		[LocalizedDescription("SR_25")]
		[NotifyParentProperty(true)]
		public Color FontColor
		{
			get
			{
				return this.labelStyle.FontColor;
			}
			set
			{
				this.labelStyle.FontColor = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeFontColor() {
			return this.labelStyle.FontColor != DefaultConstants.D_TitleFontColor;
		}
		public void ResetFontColor() {
			this.labelStyle.FontColor = DefaultConstants.D_TitleFontColor;
		}

		[LocalizedDescription("SR_26")]
		[Browsable(false)]
		[NotifyParentProperty(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool WrapText
		{
			get
			{
				return this.labelStyle.WrapText;
			}
			set
			{
				this.labelStyle.WrapText = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeWrapText() {
			return (this.labelStyle.WrapText != DefaultConstants.D_TextWrapText);
		}
		public void ResetWrapText() {
			WrapText = DefaultConstants.D_TextWrapText;
		}

		[LocalizedDescription("SR_27")]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public StringAlignment HorizontalAlign
		{
			get
			{
				return this.labelStyle.HorizontalAlign;
			}
			set
			{
				this.labelStyle.HorizontalAlign = value;
				base.UpdateParentProperty();
			}
		}
		/// <summary>
		/// Compares against the label style defaults for this axis; the same switch shape repeats
		/// for VerticalAlign and Orientation.
		/// </summary>
		protected bool ShouldSerializeHorizontalAlign() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					return this.labelStyle.HorizontalAlign != DefaultConstants.D_AxisX2LabelStyle.HorizontalAlign;
				case AxisNumber.Y_Axis:
					return this.labelStyle.HorizontalAlign != DefaultConstants.D_AxisYLabelStyle.HorizontalAlign;
				case AxisNumber.Y2_Axis:
					return this.labelStyle.HorizontalAlign != DefaultConstants.D_AxisY2LabelStyle.HorizontalAlign;
				case AxisNumber.Z_Axis:
					return this.labelStyle.HorizontalAlign != DefaultConstants.D_AxisZLabelStyle.HorizontalAlign;
				default:
					return this.labelStyle.HorizontalAlign != DefaultConstants.D_AxisXLabelStyle.HorizontalAlign;
			}
		}
		/// <summary>
		/// Writes the label style directly, so unlike the HorizontalAlign setter it does not call
		/// UpdateParentProperty.
		/// </summary>
		public void ResetHorizontalAlign() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					this.labelStyle.HorizontalAlign = DefaultConstants.D_AxisX2LabelStyle.HorizontalAlign;
					return;
				case AxisNumber.Y_Axis:
					this.labelStyle.HorizontalAlign = DefaultConstants.D_AxisYLabelStyle.HorizontalAlign;
					return;
				case AxisNumber.Y2_Axis:
					this.labelStyle.HorizontalAlign = DefaultConstants.D_AxisY2LabelStyle.HorizontalAlign;
					return;
				case AxisNumber.Z_Axis:
					this.labelStyle.HorizontalAlign = DefaultConstants.D_AxisZLabelStyle.HorizontalAlign;
					return;
				default:
					this.labelStyle.HorizontalAlign = DefaultConstants.D_AxisXLabelStyle.HorizontalAlign;
					return;
			}
		}

		[LocalizedDescription("SR_28")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		public StringAlignment VerticalAlign
		{
			get
			{
				return this.labelStyle.VerticalAlign;
			}
			set
			{
				this.labelStyle.VerticalAlign = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeVerticalAlign() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					return this.labelStyle.VerticalAlign != DefaultConstants.D_AxisX2LabelStyle.VerticalAlign;
				case AxisNumber.Y_Axis:
					return this.labelStyle.VerticalAlign != DefaultConstants.D_AxisYLabelStyle.VerticalAlign;
				case AxisNumber.Y2_Axis:
					return this.labelStyle.VerticalAlign != DefaultConstants.D_AxisY2LabelStyle.VerticalAlign;
				case AxisNumber.Z_Axis:
					return this.labelStyle.VerticalAlign != DefaultConstants.D_AxisZLabelStyle.VerticalAlign;
				default:
					return this.labelStyle.VerticalAlign != DefaultConstants.D_AxisXLabelStyle.VerticalAlign;
			}
		}
		public void ResetVerticalAlign() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					this.labelStyle.VerticalAlign = DefaultConstants.D_AxisX2LabelStyle.VerticalAlign;
					return;
				case AxisNumber.Y_Axis:
					this.labelStyle.VerticalAlign = DefaultConstants.D_AxisYLabelStyle.VerticalAlign;
					return;
				case AxisNumber.Y2_Axis:
					this.labelStyle.VerticalAlign = DefaultConstants.D_AxisY2LabelStyle.VerticalAlign;
					return;
				case AxisNumber.Z_Axis:
					this.labelStyle.VerticalAlign = DefaultConstants.D_AxisZLabelStyle.VerticalAlign;
					return;
				default:
					this.labelStyle.VerticalAlign = DefaultConstants.D_AxisXLabelStyle.VerticalAlign;
					return;
			}
		}

		[LocalizedDescription("SR_29")]
		[NotifyParentProperty(true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public bool ClipText
		{
			get
			{
				return this.labelStyle.ClipText;
			}
			set
			{
				this.labelStyle.ClipText = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeClipText() {
			return false;
		}
		public void ResetClipText() {
		}

		[LocalizedDescription("SR_30")]
		[NotifyParentProperty(true)]
		public TextOrientation Orientation
		{
			get
			{
				return this.labelStyle.Orientation;
			}
			set
			{
				this.labelStyle.Orientation = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeOrientation() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					return this.labelStyle.Orientation != DefaultConstants.D_AxisX2LabelStyle.Orientation;
				case AxisNumber.Y_Axis:
					return this.labelStyle.Orientation != DefaultConstants.D_AxisYLabelStyle.Orientation;
				case AxisNumber.Y2_Axis:
					return this.labelStyle.Orientation != DefaultConstants.D_AxisY2LabelStyle.Orientation;
				case AxisNumber.Z_Axis:
					return this.labelStyle.Orientation != DefaultConstants.D_AxisZLabelStyle.Orientation;
				default:
					return this.labelStyle.Orientation != DefaultConstants.D_AxisXLabelStyle.Orientation;
			}
		}
		public void ResetOrientation() {
			switch (this.axisNumber) {
				case AxisNumber.X2_Axis:
					this.labelStyle.Orientation = DefaultConstants.D_AxisX2LabelStyle.Orientation;
					return;
				case AxisNumber.Y_Axis:
					this.labelStyle.Orientation = DefaultConstants.D_AxisYLabelStyle.Orientation;
					return;
				case AxisNumber.Y2_Axis:
					this.labelStyle.Orientation = DefaultConstants.D_AxisY2LabelStyle.Orientation;
					return;
				case AxisNumber.Z_Axis:
					this.labelStyle.Orientation = DefaultConstants.D_AxisZLabelStyle.Orientation;
					return;
				default:
					this.labelStyle.Orientation = DefaultConstants.D_AxisXLabelStyle.Orientation;
					return;
			}
		}

		[LocalizedDescription("SR_31")]
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool FontSizeBestFit
		{
			get
			{
				return this.labelStyle.FontSizeBestFit;
			}
			set
			{
				this.labelStyle.FontSizeBestFit = value;
				base.UpdateParentProperty();
			}
		}
		protected bool ShouldSerializeFontSizeBestFit() {
			return false;
		}
		public void ResetFontSizeBestFit() {
		}

		/// <summary>
		/// Custom is skipped because no string can be built from that enum; the user-supplied
		/// string stays in place.
		/// </summary>
		protected void GenerateItemFormatString()
		{
			if (this.itemFormat != AxisItemLabelFormat.Custom)
			{
				this.itemFormatString = ChartAxisFormatSource.FormatStringFrom(this.itemFormat);
			}
		}
		/// <summary>
		/// Only SeriesLabel and None produce a string. Custom and any other value leave
		/// seriesFormatString unchanged.
		/// </summary>
		protected void GenerateSeriesFormatString()
		{
			switch (this.seriesFormat)
			{
				case AxisSeriesLabelFormat.SeriesLabel:
					this.seriesFormatString = DefaultConstants.D_AxisLabelFormatSeries;
					return;
				
				case AxisSeriesLabelFormat.None:
					this.seriesFormatString = string.Empty;
					return;
			}
		}

		/// <summary>
		/// True if any single setting differs from its default. The || chain stops at the first
		/// true result.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return (this.ShouldSerializeClipText() || this.ShouldSerializeFont() || this.ShouldSerializeFontColor() || this.ShouldSerializeFontSizeBestFit() || this.ShouldSerializeHorizontalAlign() || this.ShouldSerializeItemFormat() || this.ShouldSerializeItemFormatString() || this.ShouldSerializeOrientation() || this.ShouldSerializeSeriesFormat() || this.ShouldSerializeSeriesFormatString() || this.ShouldSerializeVerticalAlign() || this.ShouldSerializeVisible() || this.ShouldSerializeWrapText());
		}
		/// <summary>
		/// ResetItemFormatString and ResetSeriesFormatString each repeat the preceding enum reset,
		/// so both format pairs end on their defaults. ResetItemFormat still does nothing without a
		/// component.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void Reset()
		{
			this.ResetClipText();
			this.ResetFont();
			this.ResetFontColor();
			this.ResetFontSizeBestFit();
			this.ResetHorizontalAlign();
			this.ResetItemFormat();
			this.ResetItemFormatString();
			this.ResetOrientation();
			this.ResetSeriesFormat();
			this.ResetSeriesFormatString();
			this.ResetVerticalAlign();
			this.ResetVisible();
			this.ResetWrapText();
		}
		/// <summary>
		/// Shows the item format string while the labels are visible, and otherwise the localized
		/// SR_18 text.
		/// </summary>
		public override string ToString()
		{
			if (this.visible)
			{
				return this.ItemFormatString;
			}
			return SR.GetString("SR_18");
		}

		/// <summary>
		/// MemberwiseClone shares every reference field, so the label style is replaced with a copy
		/// and its font with a cloned Font, leaving the clone's style independent. cafs and the
		/// base's references stay shared with the source.
		/// </summary>
		public virtual object Clone()
		{
			object obj = this.MemberwiseClone();
			(obj as AxisLabelAppearance).labelStyle = this.labelStyle.Copy();
			(obj as AxisLabelAppearance).labelStyle.Font = (this.labelStyle.Font.Clone() as Font);
			return obj;
		}
	}
}
