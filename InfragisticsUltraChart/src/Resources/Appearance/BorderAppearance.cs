/*
 * Describes a chart border's color, thickness, corner radius, raised look and line draw style, and
 * calls UpdateAll on every change made through a setter. Thickness is the only setting that is
 * range-checked. Each setting has a ShouldSerialize and Reset pair, combined by ShouldSerialize.
 * ToString summarizes the border for display.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Web.UI;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
    [Serializable]
	public class BorderAppearance:ChartAppearance
	{
		private Color borderColor = DefaultConstants.D_BorderColor;
		private int borderThickness = DefaultConstants.D_BorderThickness;
		/// <summary>
		/// Only DrawStyle is read from or written to this line style.
		/// </summary>
		private LineStyle lineStyle = new LineStyle();
		private int cornerRadius = DefaultConstants.D_CornerRadius;
		private bool mRaised = DefaultConstants.D_BorderRaised;

		public BorderAppearance():base(){}
		public BorderAppearance(IChartComponent component):base(component){}

		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_33")]
		public Color Color
		{
			get
			{
				return borderColor;
			}
			set
			{
				borderColor = value;
				this.UpdateAll(false, true);
			}
		}
		protected bool ShouldSerializeColor() {
			return Color != DefaultConstants.D_BorderColor;
		}
		public void ResetColor() {
			Color = DefaultConstants.D_BorderColor;
		}

		[LocalizedDescription("SR_38")]
		[NotifyParentProperty(true)]
		[Editor(typeof (LineThicknessEditor), typeof (UITypeEditor))]
		public int Thickness
		{
			get
			{
				return borderThickness;
			}
			set
			{
				// Rejects values outside 0 to D_LineLineThicknessMax before the field is written.
				base.ValidatePropertyInt("Thickness", value, 0, DefaultConstants.D_LineLineThicknessMax);
				borderThickness = value;
				// Thickness, CornerRadius and Raised pass true as the first UpdateAll argument;
				// Color and DrawStyle pass false.
				this.UpdateAll(true, true);
			}
		}
		protected bool ShouldSerializeThickness() {
			return Thickness != DefaultConstants.D_BorderThickness;
		}
		public void ResetThickness() {
			Thickness = DefaultConstants.D_BorderThickness;
		}

		[LocalizedDescription("SR_267")]
		[NotifyParentProperty(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[PersistenceMode(PersistenceMode.Attribute)]
		public int CornerRadius
		{
			get
			{
				return this.cornerRadius;
			}
			set
			{
				// Stored without a range check, unlike Thickness.
				this.cornerRadius = value;
				this.UpdateAll(true, true);
			}
		}
		protected bool ShouldSerializeCornerRadius() {
			return this.CornerRadius != DefaultConstants.D_CornerRadius;
		}
		public void ResetCornerRadius() {
			CornerRadius = DefaultConstants.D_CornerRadius;
		}

		[LocalizedDescription("SR_239")]
		[NotifyParentProperty(true)]
		public bool Raised
		{
			get
			{
				return this.mRaised;
			}
			set
			{
				this.mRaised = value;
				this.UpdateAll(true, true);
			}
		}
		protected bool ShouldSerializeRaised() {
			return Raised != DefaultConstants.D_BorderRaised;
		}
		public void ResetRaised() {
			Raised = DefaultConstants.D_BorderRaised;
		}

		[LocalizedDescription("SR_39")]
		[NotifyParentProperty(true)]
		[Editor(typeof (LineStyleEditor), typeof (UITypeEditor))]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return lineStyle.DrawStyle;
			}
			set
			{
				lineStyle.DrawStyle = value;
				this.UpdateAll(false, true);
			}
		}
		protected bool ShouldSerializeDrawStyle() {
			return DrawStyle != DefaultConstants.D_BorderDrawStyle;
		}
		public void ResetDrawStyle() {
			DrawStyle = DefaultConstants.D_BorderDrawStyle;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return (ShouldSerializeColor() || ShouldSerializeDrawStyle() || ShouldSerializeThickness() || ShouldSerializeCornerRadius() || this.ShouldSerializeRaised());
		}

		public override string ToString()
		{
			// A thickness of 0 or less is shown as the localized SR_18 text. Otherwise the result
			// is the color name and draw style, for example "Red, " followed by the style name for
			// Color.Red, or a hex ARGB name for a color that is not a named color.
			if (borderThickness <= 0)            
				return SR.GetString("SR_18");                
			return borderColor.Name + ", " +  lineStyle.DrawStyle.ToString();
		}
	}
}
