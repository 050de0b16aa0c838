namespace Infragistics.UltraChart.Resources.Appearance
{
	using Infragistics.UltraChart.Shared.Styles;

    /// <summary>
    /// AreaChartAppearance contains the values necessary to config an area chart.  These values are ignored by other chart types.
    /// </summary>
    /// <seealso cref="ChartTypeAppearance">ChartTypeAppearance Members</seealso>
    /// <remarks>
    ///  <para><strong>Code Example:</strong></para> 
    ///    <code>
    /// 	// Set c# areaChart property
    /// 	ultraChart1.AreaChart.LineThickness = 10;
    ///     ultraChart1.AreaChart.LineStartCapStyle = LineCapStyle.DiamondCapAnchor;
    ///     ultraChart1.AreaChart.LineEndCapStyle = LineCapStyle.SquareCapAnchor;
    ///     ultraChart1.AreaChart.LineDrawStyle = LineDrawStyle.Dot;
    ///     ultraChart1.AreaChart.MidPointAnchors = true;
    /// 	ultraChart1.AreaChart.NullHandling = NullHandling.DontPlot;
    /// 	//Set c# chart text appearance
    /// 
    ///     ultraChart1.AreaChart.ChartText[0].OutlineColor = Color.Cyan;
    /// 	ultraChart1.AreaChart.ChartText[0].Text = "This is a test";
    /// 	ultraChart1.AreaChart.ChartText[0].AnchorToOrigin = true;
    /// 
		///     //Set VB LineThickness property
    ///     ultraChart1.AreaChart.LineThickness = 10
    /// 
    ///     //Set VB LineStartCapStyle property
    ///     ultraChart1.AreaChart.LineStartCapStyle = LineCapStyle.DiamondCapAnchor
    ///     
    ///     //Set VB LineEndCapStyle property
    ///     ultraChart1.AreaChart.LineEndCapStyle = LineCapStyle.SquareCapAnchor
    ///     
    ///     //Set VB LineDrawStyle property
    ///     ultraChart1.AreaChart.LineDrawStyle = LineDrawStyle.Dot
    ///     
    ///     //Set VB MidPointAnchors property
    ///     ultraChart1.AreaChart.MidPointAnchors = true
    ///     
    ///     //Set VB NullHandling property
    ///     ultraChart1.AreaChart.NullHandling = NullHandling.DontPlot
    ///     
    ///     //Set VB ChartText
    ///     ultraChart1.AreaChart.ChartText(0).OutlineColor = Color.Cyan
    ///     
    ///     //Set VB AnchorToOrigin property
    ///     ultraChart1.AreaChart.ChartText(0).AnchorToOrigin = true
    /// 
    ///   </code>
    /// </remarks>
    public class AreaChartAppearance : ChartTypeAppearance
    {


        #region Private Members

        /// <summary>
        /// Owned text annotations; created in both constructors with this appearance as owner, so
        /// it is never null and ChartText never returns null.
        /// </summary>
        private ChartTextCollection         chartTextAppearance; 
        private int                         lineThickness = DefaultConstants.D_AreaChartLineThickness;
        private LineCapStyle                startStyle = DefaultConstants.D_AreaChartStartStyle;
        private LineCapStyle                endStyle = DefaultConstants.D_AreaChartEndStyle;
        private LineDrawStyle               drawStyle = DefaultConstants.D_AreaChartDrawStyle;
        private bool                        midPointAnchors = DefaultConstants.D_AreaChartMidPointAnchors;
        private NullHandling                nullHandling = DefaultConstants.D_NullHandler;

        #endregion Private Members

        #region Constructors

        /// <summary>
        /// Areachart appearance
        /// </summary>
        public AreaChartAppearance()
        {
            chartTextAppearance = new ChartTextCollection(this); 
        }
		
        /// <summary>
        /// Constructor that takes an IChartComponent.
        /// </summary>
        /// <param name="component">An IchartComponent.</param>
        public AreaChartAppearance(IChartComponent component) : base(component)
        {
            chartTextAppearance = new ChartTextCollection(this); 
        }
	

        #endregion Constructors

        #region Properties

        /// <summary>
        /// LineThickness determines how thick the areachart lines appear.
        /// </summary>
        [LocalizedDescription("SR_0")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public int LineThickness
        {
            get { return lineThickness; }
            set 
            { 
                // Throws ArgumentOutOfRangeException before the field is touched, so a rejected
                // value leaves the old thickness in place and no redraw is requested. The range is
                // inclusive: 1 and the maximum are both accepted, 0 and negatives are not.
                ValidatePropertyInt( "LineThickness", value, 1, DefaultConstants.D_LineLineThicknessMax );

                lineThickness = value;
                // Every setter here passes resize false and invalidate true: these settings only
                // change how series are drawn, so the chart is repainted but its layout is not
                // recomputed. The call does nothing while noUpdate is set or no component is
                // attached.
                UpdateAll(false, true);
            }
        }
        
        // Serializes the LineThickness property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeLineThickness()
        {
            // The comparison must use the same constant as the field initializer and
            // ResetLineThickness, or the designer would save or drop the default value.
            return !( lineThickness == DefaultConstants.D_AreaChartLineThickness );
        }

        /// <summary>
        /// This method is called by the designer to reset the LineThickness property to its default value.
        /// </summary>

        public void ResetLineThickness()
        {
            // Goes through the property setter, so the reset value is range checked and triggers a
            // repaint like any user assignment.
            LineThickness = DefaultConstants.D_AreaChartLineThickness;
        }

        /// <summary>
        /// LineStartCapStyle will determine the start cap style of the area chart.
        /// </summary>
        [LocalizedDescription("SR_1")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public LineCapStyle LineStartCapStyle
        {
            get { return startStyle; }
            set 
            { 
				// Any enum value is stored as given; no range check is done on cap styles.
				startStyle = value;
                UpdateAll(false, true);
            }
        }
        
        // Serializes the LineStartCapStyle property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeLineStartCapStyle()
        {
            return !( startStyle == DefaultConstants.D_AreaChartStartStyle );
        }

        /// <summary>
        /// This method is called by the designer to reset the LineStartCapStyle property to its default value.
        /// </summary>
        public void ResetLineStartCapStyle()
        {
            LineStartCapStyle = DefaultConstants.D_AreaChartStartStyle;
        }

        /// <summary>
        /// LineEndCapStyle will determine the end cap style of the area chart.
        /// </summary>
        [LocalizedDescription("SR_2")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public LineCapStyle LineEndCapStyle
        {
            get { return endStyle; }
            set 
            { 
				endStyle = value;
                UpdateAll(false, true);
            }
        }

        // Serializes the LineEndCapStyle property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeLineEndCapStyle()
        {
            return !( endStyle == DefaultConstants.D_AreaChartEndStyle );
        }

        /// <summary>
        /// This method is called by the designer to reset the LineEndCapStyle property to its default value.
        /// </summary>
        public void ResetLineEndCapStyle()
        {
            LineEndCapStyle = DefaultConstants.D_AreaChartEndStyle;
        }


        /// <summary>
        /// LineDrawStyle determines the draw outline style of the area chart.
        /// </summary>
        [LocalizedDescription("SR_3")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public LineDrawStyle LineDrawStyle
        {
            get { return drawStyle; }
            set 
            { 
                drawStyle = value;
                UpdateAll(false, true);
            }
        }

        // Serializes the LineDrawStyle property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeDrawStyle()
        {
            // Named for DrawStyle rather than LineDrawStyle, so the designer's name-based lookup
            // for ShouldSerializeLineDrawStyle and ResetLineDrawStyle does not match it;
            // ShouldSerialize below still calls it directly.
            return !( drawStyle == DefaultConstants.D_AreaChartDrawStyle );
        }

        /// <summary>
        /// This method is called by the designer to reset the LineDrawStyle property to its default value.
        /// </summary>
        public void ResetDrawStyle()
        {
            LineDrawStyle = DefaultConstants.D_AreaChartDrawStyle;
        }
	

        /// <summary>
        /// MidPointAnchors determines if the middle of each chart path segment has a point anchor or not.
        /// </summary>
        [LocalizedDescription("SR_4")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public bool MidPointAnchors
        {
            get { return midPointAnchors; }
            set 
            { 
				midPointAnchors = value;
                UpdateAll(false, true);
            }
        }

        // Serializes the MidPointAnchors property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeMidPointAnchors()
        {
            return !( midPointAnchors == DefaultConstants.D_AreaChartMidPointAnchors );
        }

        /// <summary>
        /// This method is called by the designer to reset the MidPointAnchors property to its default value.
        /// </summary>
        public void ResetMidPointAnchors()
        {
            MidPointAnchors = DefaultConstants.D_AreaChartMidPointAnchors;
        }

        /// <summary>
        /// NullHandling determines how to handle null values.
        /// </summary>
        [LocalizedDescription("SR_212")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        public NullHandling NullHandling
        {
            get {	return nullHandling; }
            set 
            { 
				nullHandling = value;
                UpdateAll(false, true);
            }
        }

        // Serializes the NullHandling property only when it is not equal to its default.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeNullHandling()
        {
            return !( nullHandling == DefaultConstants.D_NullHandler );
        }

        /// <summary>
        /// This method is called by the designer to reset the NullHandling property to its default value.
        /// </summary>
        public void ResetNullHandling()
        {
            // Writes the field directly rather than going through the property, so unlike the
            // other Reset methods this one requests no repaint.
            nullHandling = DefaultConstants.D_NullHandler;
        }


        /// <summary>
        /// ChartText contains the chart text annotations.
        /// </summary>
        [LocalizedDescription("SR_283")]
        [ System.ComponentModel.NotifyParentProperty( true ) ]
        [System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)]
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content)]
		public ChartTextCollection ChartText
        {
            get 
            {
				return chartTextAppearance;
            }
        }

        // Serializes the ChartText Collection only if it is not empty.
        // This method is called by the designer and the CodeDom serializer.
        protected bool ShouldSerializeChartText()
        {
            // An empty collection is not saved; any entry at all causes the whole collection to be
            // written out as content.
            if (chartTextAppearance.Count > 0) 
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// This method is called by the designer to clear the ChartText collection.
        /// </summary>
        public void ResetChartText()
        {
			// Clear empties the collection in place, so the same collection instance stays
			// attached to ChartText.
			chartTextAppearance.Clear();
			// The owner is set again after clearing so items added later still report changes to
			// this appearance.
			chartTextAppearance.cApp = this;
            // Repaint after clearing so removed annotations disappear immediately.
            UpdateAll(false, true);
        }

        #endregion Properties

        #region Utility Methods

        /// <summary>
        /// This method is called by the designer to determine if any AreaChart properties should be serialized.
        /// </summary>
        /// <returns>True if any of the AreaChart properties should be serialized.</returns>
        [System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
        public bool ShouldSerialize()
        {
            // True when any single setting differs from its default or any text annotation exists;
            // the parent uses this to decide whether to persist the whole AreaChart block. Each
            // new property needs its own check added here.
            return  ShouldSerializeDrawStyle()         || 
                    ShouldSerializeLineEndCapStyle()   ||
                    ShouldSerializeLineStartCapStyle() ||
                    ShouldSerializeLineThickness()     ||
                    ShouldSerializeMidPointAnchors()   ||
                    ShouldSerializeNullHandling()	   ||
		            ShouldSerializeChartText();
        }

        #endregion Utility Methods
	}

}
