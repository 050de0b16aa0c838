/*
 * Holds the line chart's appearance settings: line thickness, start and end cap styles, draw
 * style, midpoint anchors, highlighting, null handling and a collection of chart text. Every field
 * starts at a DefaultConstants value. Each property setter stores the new value and then calls
 * UpdateAll(false, true), so the owning chart picks up the change. The ShouldSerialize and Reset
 * pairs compare against, and restore, those same defaults. ShouldSerialize reports whether any
 * setting, or the text collection, needs saving.
 */
using System.ComponentModel;

using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;


namespace Infragistics.UltraChart.Resources.Appearance
{
	public class LineChartAppearance : ChartTypeAppearance
	{
        private int lineThickness = DefaultConstants.D_LineChartLineThickness;
		private LineCapStyle startStyle = DefaultConstants.D_LineChartStartStyle;
        private LineCapStyle endStyle = DefaultConstants.D_LineChartEndStyle;
		private LineDrawStyle drawStyle = DefaultConstants.D_LineChartDrawStyle;
		private bool midPointAnchors = DefaultConstants.D_LineChartMidPointAnchors;
        private NullHandling nullHandling = DefaultConstants.D_NullHandler;
        private bool highLightLines = DefaultConstants.D_LineChartHightLightLines;
		/// <summary>
		/// The collection is created here, before either constructor body runs, so both
		/// constructors can point its cApp back at this appearance.
		/// </summary>
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();

        /// <summary>
        /// Both constructors must link cApp, because the collection's back-reference is not set
        /// anywhere else except ResetChartText.
        /// </summary>
        public LineChartAppearance() : base() { this.chartTextAppearance.cApp = this; }
		public LineChartAppearance( IChartComponent component ) : base( component ) { this.chartTextAppearance.cApp = this; }

		[ LocalizedDescription("SR_0"),
		  NotifyParentProperty( true )
		]
		public int Thickness
		{
			get { return this.lineThickness; }
			set
			{
				// The value is checked against the range 0 to D_LineLineThicknessMax before
				// anything changes. The field assignment and the chart update are reached only
				// after this call returns.
				ValidatePropertyInt( "Thickness", value, 0, DefaultConstants.D_LineLineThicknessMax );
				this.lineThickness = value;
				// UpdateAll runs after the field is written, so the refresh reads the new
				// thickness rather than the old one.
				this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeThickness()
		{
			return this.lineThickness != DefaultConstants.D_LineChartLineThickness;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetThickness()
		{
			// Resetting goes through the property setter, so the default is validated like any
			// other value and also triggers UpdateAll. The other resets that assign through their
			// properties behave the same way.
			this.Thickness = DefaultConstants.D_LineChartLineThickness;
		}
		[ LocalizedDescription("SR_1"),
		  NotifyParentProperty( true )
		]
		public LineCapStyle StartStyle
		{
			get
			{ return this.startStyle; }
				set
				{
					this.startStyle = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeStartStyle()
		{
			return this.startStyle != DefaultConstants.D_LineChartStartStyle;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetStartStyle()
		{
			this.StartStyle = DefaultConstants.D_LineChartStartStyle;
		}

		[ NotifyParentProperty( true )
		, LocalizedDescription("SR_2") ]
		public LineCapStyle EndStyle
		{
			get
			{ return this.endStyle; }
				set
				{
					this.endStyle = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeEndStyle()
		{
			return this.endStyle != DefaultConstants.D_LineChartEndStyle;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEndStyle()
		{
			this.EndStyle = DefaultConstants.D_LineChartEndStyle;
		}

		[ LocalizedDescription("SR_3"),
		  NotifyParentProperty( true )
		]
		public LineDrawStyle DrawStyle
		{
			get
			{ return this.drawStyle; }
				set
				{
					this.drawStyle = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeDrawStyle()
		{
			return this.drawStyle != DefaultConstants.D_LineChartDrawStyle;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetDrawStyle()
		{
			this.DrawStyle = DefaultConstants.D_LineChartDrawStyle;
		}

		[ NotifyParentProperty( true )
		, LocalizedDescription("SR_4") ]
		public bool MidPointAnchors
		{
			get
			{ return this.midPointAnchors; }
				set
				{
					this.midPointAnchors = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeMidPointAnchors()
		{
			return this.midPointAnchors != DefaultConstants.D_LineChartMidPointAnchors;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetMidPointAnchors()
		{
			this.MidPointAnchors = DefaultConstants.D_LineChartMidPointAnchors;
		}

		[ NotifyParentProperty( true )
		, LocalizedDescription("SR_4") ]
		public bool HighLightLines
		{
			get
			{ return this.highLightLines; }
				set
				{
					this.highLightLines = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeHighLightLines()
		{
			return this.highLightLines != DefaultConstants.D_LineChartHightLightLines;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetHighLightLines()
		{
			this.HighLightLines = DefaultConstants.D_LineChartHightLightLines;
		}

		[ LocalizedDescription("SR_212"),
		  NotifyParentProperty( true )
		]
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
				set
				{
					this.nullHandling = value;
					this.UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeNullHandling()
		{
			return this.nullHandling != DefaultConstants.D_NullHandler;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetNullHandling()
		{
			this.nullHandling = DefaultConstants.D_NullHandler;
		}
		
		#region ChartText
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		, LocalizedDescription("SR_283") 
		, NotifyParentProperty( true )
		, System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty)
		]
		public ChartTextCollection ChartText { get { return this.chartTextAppearance; } }

		[ EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeChartText()
		{
            // Chart text is saved only when the collection holds at least one item. An empty
            // collection counts as the default.
            if (chartTextAppearance.Count>0)
                return true;

			return false;
		}

		[ EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetChartText()
		{
			// The collection is replaced rather than cleared. A collection obtained earlier from
			// ChartText therefore no longer belongs to this appearance. cApp has to be linked on
			// the new collection just as the constructors do, and UpdateAll then refreshes the
			// chart.
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}
		#endregion

		
		[ EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerialize()
		{
			// Returns true when at least one setting differs from its default or chart text
			// exists. Each check only reads state, so the short-circuit order has no side effects.
			return this.ShouldSerializeDrawStyle() || this.ShouldSerializeEndStyle() ||
				this.ShouldSerializeMidPointAnchors() || this.ShouldSerializeStartStyle() ||
				this.ShouldSerializeThickness() || this.ShouldSerializeNullHandling() || this.ShouldSerializeHighLightLines() ||
                this.ShouldSerializeChartText();
		}
	}
}
