// Stand-in for Infragistics.UltraChart.Shared.Styles.DefaultConstants (the tooltip defaults the tooltip appearances read
// beside Resources.DefaultConstants). Compiled into InfragisticsUltraChart's second assembly, where the two names don't meet.
namespace Infragistics.UltraChart.Shared.Styles
{
	internal static class DefaultConstants
	{
		/// <summary>Tooltips show on a mouse click by default: no.</summary>
		public static readonly bool D_TooltipAutoMouseClick = false;
		/// <summary>Tooltips show as the mouse moves by default: yes.</summary>
		public static readonly bool D_TooltipAutoMouseMove = true;
	}
}
