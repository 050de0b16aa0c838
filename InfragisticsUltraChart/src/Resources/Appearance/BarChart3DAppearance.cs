/*
 * Holds bar spacing and null-handling settings for 3D bar charts, and calls UpdateAll after each
 * change through a setter. BarSpacing is range-checked before it is stored. Each setting has a
 * ShouldSerialize and Reset pair, and ShouldSerialize combines them for the designer.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class BarChart3DAppearance:ChartTypeAppearance
	{
		private int				bar_spacing = DefaultConstants.D_BarColumnInterSpacing;
		private NullHandling	nullHandling = DefaultConstants.D_NullHandler;

		public BarChart3DAppearance():base()
		{
		}
		public BarChart3DAppearance(IChartComponent component):base(component){}

		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_36")]
		public int BarSpacing
		{
			get
			{
				return bar_spacing;
			}

			set
			{
				// Rejects values outside 0 to D_BarColumnInterSpacingMax before the field changes,
				// so an invalid value never reaches bar_spacing.
				base.ValidatePropertyInt("BarSpacing", value, 0, DefaultConstants.D_BarColumnInterSpacingMax);
				bar_spacing = value;
				this.UpdateAll(false, true);
			}
		}
		protected bool ShouldSerializeBarSpacing() {
			return bar_spacing != DefaultConstants.D_BarColumnInterSpacing;
		}
		public void ResetBarSpacing() {
			BarSpacing = DefaultConstants.D_BarColumnInterSpacing;
		}

		[LocalizedDescription("SR_278")]
		[NotifyParentProperty(true)]

		public NullHandling NullHandling
		{
			get
			{
				return nullHandling;
			}
			set
			{
				nullHandling = value;
				UpdateAll(false, true);
			}
		}
		protected bool ShouldSerializeNullHandling() {
			return nullHandling != DefaultConstants.D_NullHandler;
		}
		public void ResetNullHandling() {
			// Assigns the field directly, so unlike the setter it does not call UpdateAll.
			nullHandling = DefaultConstants.D_NullHandler;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			return (	ShouldSerializeBarSpacing() || ShouldSerializeNullHandling());
		}

	}
}
