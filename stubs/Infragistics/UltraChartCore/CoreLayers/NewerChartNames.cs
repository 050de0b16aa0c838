// Stand-in for names InfragisticsUltraChartCoreLayers' layer takes from a newer chart library than InfragisticsUltraChart (ChartType.GanttChart/GanttChart3D,
// ColorModels.SkinStyle, LabelRenderLocation.Legend). Compiled into InfragisticsUltraChartCoreLayers' assembly: classes of constants in its own
// namespace are found before the enums its using directives import, so its other uses of these names go on to InfragisticsUltraChart's values.
namespace Infragistics.UltraChart.Core.Layers
{
	internal static class ChartType
	{
		public const Shared.Styles.ChartType ScatterChart = Shared.Styles.ChartType.ScatterChart;
		public const Shared.Styles.ChartType SplineAreaChart = Shared.Styles.ChartType.SplineAreaChart;
		/// <summary>InfragisticsUltraChart's chart types have no Gantt charts: these values match none of them.</summary>
		public const Shared.Styles.ChartType GanttChart = (Shared.Styles.ChartType)27;
		public const Shared.Styles.ChartType GanttChart3D = (Shared.Styles.ChartType)28;
	}

	internal static class ColorModels
	{
		/// <summary>The skin's colour model, CustomSkin in InfragisticsUltraChart (the model Util sets with a skin's paint elements).</summary>
		public const Shared.Styles.ColorModels SkinStyle = Shared.Styles.ColorModels.CustomSkin;
	}

	internal static class LabelRenderLocation
	{
		/// <summary>Labels drawn in the legend: a location after InfragisticsUltraChart's five.</summary>
		public const Shared.Styles.LabelRenderLocation Legend = (Shared.Styles.LabelRenderLocation)5;
	}
}
