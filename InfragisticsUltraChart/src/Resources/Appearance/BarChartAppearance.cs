/*
 * Extends the 3D bar settings with series spacing and a collection of chart text entries for bar
 * charts. The collection keeps a back-reference (cApp) to this appearance, which every constructor
 * and ResetChartText set. This class declares its own NullHandling field and property, hiding the
 * inherited ones, so code typed as BarChart3DAppearance reads and writes the base class's separate
 * field. ShouldSerialize also includes the inherited BarSpacing check.
 */
using System.ComponentModel;
using System.Web.UI;
using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class BarChartAppearance: BarChart3DAppearance
	{
		private NullHandling	nullHandling = DefaultConstants.D_NullHandler;
		private int series_spacing = DefaultConstants.D_BarColumnSeriesSpacing;

		private ChartTextCollection	chartTextAppearance = new ChartTextCollection();

		public BarChartAppearance():base()
		{
			// Each new collection must point back to this appearance through cApp, in both
			// constructors and in ResetChartText.
			this.chartTextAppearance.cApp = this;
		}
		public BarChartAppearance(IChartComponent component):base(component)
		{
			this.chartTextAppearance.cApp = this;
		}

		[LocalizedDescription("SR_37")]
		[NotifyParentProperty(true)]
		public int SeriesSpacing
		{
			get
			{
				return series_spacing;
			}

			set
			{
				// Accepts 0 to D_BarColumnSeriesSpacingMax. The check runs before the field is
				// written.
				this.ValidatePropertyInt("SeriesSpacing", value, 0, DefaultConstants.D_BarColumnSeriesSpacingMax);
				this.series_spacing = value;
				this.UpdateAll(false, true);
			}
		}
		protected bool ShouldSerializeSeriesSpacing() {
			return this.series_spacing != DefaultConstants.D_BarColumnSeriesSpacing;
		}
		public void ResetSeriesSpacing() {
			this.SeriesSpacing = DefaultConstants.D_BarColumnSeriesSpacing;
		}

		[LocalizedDescription("SR_278")]
		[NotifyParentProperty(true)]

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
		protected bool ShouldSerializeNullHandling() {
			return this.nullHandling != DefaultConstants.D_NullHandler;
		}
		public void ResetNullHandling() {
			this.nullHandling = DefaultConstants.D_NullHandler;
		}

		[LocalizedDescription("SR_283")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		public ChartTextCollection ChartText
		{
			get
			{
				return this.chartTextAppearance;
			}
		}
		/// <summary>
		/// Persisted only when at least one text entry exists; an empty collection is treated as
		/// default.
		/// </summary>
		protected bool ShouldSerializeChartText() {
			if( chartTextAppearance.Count > 0 )
				return true;
			else
				return false;
		}
		public void ResetChartText() {
			// Replaces the collection instead of clearing it, so any reference to the old
			// collection held elsewhere no longer affects this appearance.
			this.chartTextAppearance = new ChartTextCollection( );
			this.chartTextAppearance.cApp = this;
			this.UpdateAll( false, true );
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return (ShouldSerializeBarSpacing() ||
				ShouldSerializeSeriesSpacing() ||
				ShouldSerializeNullHandling() || ShouldSerializeChartText());
		}

	}
}
