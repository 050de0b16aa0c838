namespace Infragistics.UltraChart.Resources.Appearance
{
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Core.Util;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using Infragistics.UltraChart.Resources.Editor;

	/// <summary>
	/// The apperance portion of a radar chart
	/// </summary>
	public class RadarChartAppearance 
		: ChartTypeAppearance
	{
		// initial values
		private int lineThickness = DefaultConstants.D_RadarDataLineThickness;
		private LineDrawStyle drawStyle = DefaultConstants.D_RadarDataLineStyle;
		private  bool colorFill = DefaultConstants.D_RadarColorFill;
		private LineCapStyle endStyle = DefaultConstants.D_RadarDataLineEndStyle;
		private bool midPointAnchors = DefaultConstants.D_RadarMidPoints;
		/// <summary>
		/// Starts at zero, which may differ from D_SplineChartSplineTension; if so, a new instance
		/// already counts as changed for serialization.
		/// </summary>
		private float splineTension = 0;

		/// <summary>
		/// default contructor for the radar chart appearance
		/// </summary>
		public RadarChartAppearance()
			: base()
		{
		}

		/// <summary>
		/// contructor associating the radar chart appearance with a chart component
		/// </summary>
		public RadarChartAppearance(IChartComponent component)
			: base(component)
		{
		}

		#region LineEndCapStyle

		/// <summary>
		/// Gets/Sets style of the end caps of the lines for the radar chart
		/// </summary>
		[Editor(typeof(LineCapStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("SR_7")]
		[NotifyParentProperty(true)]
		public LineCapStyle LineEndCapStyle
		{
			get
			{
				return this.endStyle;
			}
			set
			{
				this.endStyle = value;
				// Every radar setter repaints through UpdateAll(false, true) after storing its
				// value.
				this.UpdateAll(false, true);
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineEndCapStyle()
		{
			return !(this.endStyle == DefaultConstants.D_RadarDataLineEndStyle);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the LineEndCapStyle property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineEndCapStyle()
		{
			// Writes the field directly, so no UpdateAll repaint happens on reset.
			this.endStyle = DefaultConstants.D_RadarDataLineEndStyle;
		}

		#endregion //LineEndCapStyle

		#region MidPointAnchors

		/// <summary>
		/// Gets or sets whether or not to display the anchors for midpoints in the radar chart.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_4")]
		public bool MidPointAnchors
		{
			get
			{
				return this.midPointAnchors;
			}
			set
			{
				this.midPointAnchors = value;
				this.UpdateAll(false, true);
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMidPointAnchors()
		{
			return !(this.midPointAnchors == DefaultConstants.D_RadarMidPoints);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the MidPointAnchors property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMidPointAnchors()
		{
			this.MidPointAnchors = DefaultConstants.D_RadarMidPoints;
		}

		#endregion  //MidPointAnchors 

		#region LineDrawStyle

		/// <summary>
		/// Gets or sets the drawing style of the lines for the radar chart.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_8")]
		[Editor(typeof(LineStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public LineDrawStyle LineDrawStyle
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
		protected bool ShouldSerializeLineDrawStyle()
		{
			return !(this.drawStyle == DefaultConstants.D_RadarDataLineStyle);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the LineDrawStyle property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineDrawStyle()
		{
            // Restores the axis line default, not D_RadarDataLineStyle that
            // ShouldSerializeLineDrawStyle compares against, so after a reset the value can still
            // be reported as changed.
            this.LineDrawStyle = DefaultConstants.D_AxisLineStyle.DrawStyle;
		}

		#endregion  // LineDrewStyle

		#region LineThickness

		/// <summary>
		/// Gets or sets the line thickness of the lines in the chart
		/// </summary>
		[Editor(typeof(LineThicknessEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_103")]
		public int LineThickness
		{
			get
			{
				return this.lineThickness;
			}
			set
			{
				// No range validation here, unlike SplineTension; any int is accepted.
				this.lineThickness = value;
				this.UpdateAll(false, true);
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineThickness()
		{
			return !(this.lineThickness == DefaultConstants.D_RadarDataLineThickness);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the LineThickness property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineThickness()
		{
			// Field write without UpdateAll, so the chart is not redrawn by this reset.
			this.lineThickness = DefaultConstants.D_RadarDataLineThickness;
		}

		#endregion //LineThickness

		#region SplineTension

		/// <summary>
		/// Gets or sets the spline tension of the lines in the chart
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_213")]
		public float SplineTension
		{
			get
			{
				return this.splineTension;
			}
			set
			{
				// Allowed range is 0 to 0.5 inclusive; the check runs before assignment so a
				// rejected value leaves the old tension.
				this.ValidatePropertyDouble ("SplineTension", value, 0d, 0.5);
				this.splineTension = value;
				this.UpdateAll(false, true);
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSplineTension()
		{
			return !(this.splineTension == DefaultConstants.D_SplineChartSplineTension);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the SpineTension property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSplineTension()
		{
			// Bypasses the setter, so neither validation nor repaint runs.
			this.splineTension = DefaultConstants.D_SplineChartSplineTension;
		}

		#endregion //SpineTension

		#region ColorFill

		/// <summary>
		/// Gets/Sets whether the radar should have a color fill
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_48")]
		public bool ColorFill
		{
			get
			{
				return this.colorFill;
			}
			set
			{
				this.colorFill = value;
				this.UpdateAll(false, true);
			}
		}


		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColorFill()
		{
			return !(this.colorFill == DefaultConstants.D_RadarColorFill);
		}
      
		/// <summary>
		/// Returns/Sets default setting for the ColorFill property.
		/// </summary>        
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColorFill()
		{
			// Field write without UpdateAll, matching the other direct resets in this class.
			this.colorFill = DefaultConstants.D_RadarColorFill;
		}

		#endregion //ColorFill

		#region EditorBrowsableShouldSerialize

		/// <summary>
		/// Determines if the object has to be serialized
		/// by the designer.  No need for the developer to use.
		/// </summary>
		/// <returns>TRUE if the object is not in its default state.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// SplineTension is not included, so a changed tension alone does not make this return
			// true.
			return ShouldSerializeColorFill() ||
				ShouldSerializeLineEndCapStyle() ||
				ShouldSerializeMidPointAnchors() ||
				ShouldSerializeLineDrawStyle() ||
				ShouldSerializeLineThickness();
		}

		#endregion  //EditorBrowsableShouldSerialize
	}
}
