using System.ComponentModel;
using System.Web.UI;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using System.Drawing.Imaging;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Heat Map chart appearance class.
	/// </summary>
	public class HeatMapChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Holds the integer value of the RenderQuality enum, which the render quality remarks
		/// describe as the number of rectangle subsets.
		/// </summary>
		private int numSubsets;
		private HeatMapRenderQuality renderQuality = DefaultConstants.D_HeatMapRenderQuality;
		private ChartTextCollection chartTextAppearance = new ChartTextCollection();
		private NullHandling nullHandling = DefaultConstants.D_NullHandler;
		/// <summary>
		/// Initializes a new instance of the <see cref="HeatMapChartAppearance"/> class.
		/// </summary>
		public HeatMapChartAppearance()
		{
			// The collection is linked back to this appearance so that it can reach its owner.
			this.chartTextAppearance.cApp = this;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="HeatMapChartAppearance"/> class.
		/// </summary>
		/// <param name="component"><see cref="IChartComponent"/> object.</param>
		public HeatMapChartAppearance(IChartComponent component) : base(component)
		{
			// Kept in step with renderQuality. The RenderQuality setter recomputes it the same
			// way.
			this.numSubsets = (int)this.renderQuality;
			this.chartTextAppearance.cApp = this;
		}

		#region Properties
		/// <summary>
		/// Gets or sets the NullValueHandler passed into the HeatMap chart.
		/// </summary>
		/// <value><see cref="NullHandling"/> enumeration.</value>
		/// <remarks>This property will tell the chart how to handle null values when
		/// they are returned as data points.</remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_212")]
		public NullHandling NullHandling
		{
			get
			{
				return this.nullHandling;
			}

			set
			{
				this.nullHandling = value;

				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeNullHandling()
		{
			return this.nullHandling != DefaultConstants.D_NullHandler;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullHandling()
		{
			this.nullHandling = DefaultConstants.D_NullHandler;
		}
		/// <summary>
		/// Gets or sets the <see cref="HeatMapRenderQuality"/> enumeration.
		/// </summary>
		/// <value><see cref="HeatMapRenderQuality"/> enumeration.</value>
		/// <remarks>This property will set the number of rectangle subsets that
		/// will be created when the chart is being rendered as a way to increase
		/// the visual quality.  If you want the smoothest possible look then 
		/// set this value to <b>HeatMapRenderQuality.VeryHigh</b>, if you want
		/// the fastest rendering speed then set this value to 
		/// <b>HeatMapRenderQuality.VeryLow</b>.</remarks>
		[LocalizedDescription("SR_83")]
		[NotifyParentProperty(true)]
		public HeatMapRenderQuality RenderQuality
		{
			get
			{
				return this.renderQuality;
			}

			set
			{
				this.renderQuality = value;
				// Recomputed on every assignment so the subset count always follows the current
				// quality.
				this.numSubsets = (int)this.renderQuality;
				this.UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeRenderQuality()
		{
			return this.renderQuality != DefaultConstants.D_HeatMapRenderQuality;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetRenderQuality()
		{
			this.RenderQuality = DefaultConstants.D_HeatMapRenderQuality;
		}
		/// <summary>
		/// Gets the <see cref="ChartTextCollection"/> collection containing the 
		/// <see cref="ChartText"/> properties.
		/// </summary>
		/// <value><see cref="ChartTextCollection"/> collection.</value>
		/// <remarks>The ChartTextCollection collections the ChartText properties used
		/// in the chart's legend, axis labels, chart text fields and annotations.</remarks>
		[System.Web.UI.PersistenceModeAttribute(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("SR_283")]
		[NotifyParentProperty(true)]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartText()
		{
			// Any text entry at all causes the collection to be serialized. An empty collection is
			// left out.
			if (this.chartTextAppearance.Count > 0)
				return true;
			else
				return false;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartText()
		{
			// A fresh collection replaces the old one, so it has to be linked to this owner again
			// before the update.
			this.chartTextAppearance = new ChartTextCollection();
			this.chartTextAppearance.cApp = this;
			this.UpdateAll(false, true);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// True when the render quality or the null handling is not the default or when chart
			// text entries exist.
			return this.ShouldSerializeRenderQuality() ||
				this.ShouldSerializeNullHandling() ||
				this.ShouldSerializeChartText();
		}

		#endregion Properties
	}
}
