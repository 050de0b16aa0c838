// Stand-in for Infragistics.UltraChart.Resources.DefaultConstants: the default values of the chart's appearance settings.
// Compiled into InfragisticsUltraChart's assembly (it holds InfragisticsUltraChart's LabelStyle and enums).
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>Default values of the chart settings; appearances start from them and persist only what differs.</summary>
	public static class DefaultConstants
	{
		// Keys of the label environment (the data row and column a label is for).
		public static readonly string ENV_DATA_ROW = "DATA_ROW";
		public static readonly string ENV_DATA_COLUMN = "DATA_COLUMN";

		// Fonts and text.
		public static readonly Font D_TextFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Color D_TextColor = Color.Black;
		public static readonly bool D_TextWrapText = false;
		public static readonly bool D_TextClipText = true;
		public static readonly bool D_TextFontSizeBestFit = false;
		public static readonly StringAlignment D_TextHorizontalAlign = StringAlignment.Near;
		public static readonly StringAlignment D_TextVerticalAlign = StringAlignment.Near;
		public static readonly TextOrientation D_TextOrientation = TextOrientation.Horizontal;
		public static readonly int D_TextRotationAngle = 0;
		public static readonly Font D_LabelFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Font D_ChartTextFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly int D_ChartTextPositionFromRadius = 50;

		// Titles.
		public static readonly Font D_TitleFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Font D_TitleFontFooter = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Color D_TitleFontColor = Color.Black;
		public static readonly Margins D_TitleMargins = new Margins(5, 5, 5, 5);
		public static readonly int D_TitleExtentMax = 500;
		public static readonly bool D_TopTitleVisible = true;
		public static readonly bool D_BottomTitleVisible = true;
		public static readonly bool D_LeftTitleVisible = false;
		public static readonly bool D_RightTitleVisible = false;
		public static readonly int D_TopTitleHeight = 26;
		public static readonly int D_BottomTitleHeight = 26;
		public static readonly int D_LeftTitleWidth = 26;
		public static readonly int D_RightTitleWidth = 26;
		public static readonly TextOrientation D_TopTitleOrientation = TextOrientation.Horizontal;
		public static readonly TextOrientation D_BottomTitleOrientation = TextOrientation.Horizontal;
		public static readonly TextOrientation D_LeftTitleOrientation = TextOrientation.VerticalLeftFacing;
		public static readonly TextOrientation D_RightTitleOrientation = TextOrientation.VerticalRightFacing;

		// Legend.
		public static readonly bool D_LegendVisible = false;
		public static readonly LegendLocation D_LegendLocation = LegendLocation.Right;
		public static readonly int D_LegendSpanPercent = 25;
		public static readonly Font D_LegendTextFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Color D_LegendTextColor = Color.Black;
		public static readonly Color D_LegendBackgroundColor = Color.FloralWhite;
		public static readonly Color D_LegendBorderColor = Color.Navy;
		public static readonly int D_LegendBorderThickness = 1;
		public static readonly LineDrawStyle D_LegendDrawStyle = LineDrawStyle.Solid;
		public static readonly string D_LegendFormatString = "<ITEM_LABEL>";
		public static readonly Margins D_LegendMargins = new Margins(5, 5, 5, 5);

		// Border and colours.
		public static readonly Color D_BorderColor = Color.Gray;
		public static readonly LineDrawStyle D_BorderDrawStyle = LineDrawStyle.Solid;
		public static readonly int D_BorderThickness = 1;
		public static readonly bool D_BorderRaised = false;
		public static readonly int D_CornerRadius = 0;
		public static readonly byte D_ColorAlpha = 255;
		public static readonly Color D_ColorStart = Color.DarkGoldenrod;
		public static readonly Color D_ColorEnd = Color.Navy;
		public static readonly bool D_ColorGrayscale = false;
		public static readonly ColorModels D_ColorModel = ColorModels.LinearRange;
		public static readonly ColorScaling D_ColorScaling = ColorScaling.None;
		public static readonly Color D_Grid3DXYPlaneColor = Color.LightGray;
		public static readonly bool D_EnableFadingEffect = false;

		// Axes.
		public static readonly bool D_AxisVisible = true;
		public static readonly int D_AxisThickness = 2;
		public static readonly int D_AxisExtent = 80;
		public static readonly int D_AxisExtentMax = 500;
		public static readonly LineStyle D_AxisLineStyle = new LineStyle(LineDrawStyle.Solid, LineCapStyle.NoAnchor);
		public static readonly AxisTickStyle D_AxisTickStyle = AxisTickStyle.Percentage;
		public static readonly double D_AxisTickDistanceDefaultPercentage = 10.0;
		public static readonly double D_AxisTickInterval = 0.0;
		public static readonly bool D_AxisLabelVisible = true;
		public static readonly Font D_AxisLabelFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly string D_AxisLabelFormatData = "<DATA_VALUE:00.##>";
		public static readonly string D_AxisLabelFormatItem = "<ITEM_LABEL>";
		public static readonly string D_AxisLabelFormatItemData = "<ITEM_LABEL> <DATA_VALUE:00.##>";
		public static readonly string D_AxisLabelFormatSeries = "<SERIES_LABEL>";
		public static readonly AxisItemLabelFormat D_AxisLabelItemFormat = AxisItemLabelFormat.ItemLabel;
		public static readonly AxisSeriesLabelFormat D_AxisLabelSeriesFormat = AxisSeriesLabelFormat.SeriesLabel;
		public static readonly LabelStyle D_AxisXLabelStyle = AxisLabelStyle(StringAlignment.Near, TextOrientation.VerticalLeftFacing);
		public static readonly LabelStyle D_AxisX2LabelStyle = AxisLabelStyle(StringAlignment.Far, TextOrientation.VerticalLeftFacing);
		public static readonly LabelStyle D_AxisYLabelStyle = AxisLabelStyle(StringAlignment.Far, TextOrientation.Horizontal);
		public static readonly LabelStyle D_AxisY2LabelStyle = AxisLabelStyle(StringAlignment.Near, TextOrientation.Horizontal);
		public static readonly LabelStyle D_AxisZLabelStyle = AxisLabelStyle(StringAlignment.Near, TextOrientation.Horizontal);
		public static readonly bool D_AxisMajorGridLineVisible = true;
		public static readonly bool D_AxisMinorGridLineVisible = false;
		public static readonly Color D_AxisMajorGridLineColor = Color.Gainsboro;
		public static readonly Color D_AxisMinorGridLineColor = Color.LightGray;
		public static readonly LineStyle D_AxisMajorGridLineStyle = new LineStyle(LineDrawStyle.Dot, LineCapStyle.NoAnchor);
		public static readonly LineStyle D_AxisMinorGridLineStyle = new LineStyle(LineDrawStyle.Dot, LineCapStyle.NoAnchor);
		public static readonly int D_ColumnIndexMax = 1000;
		public static readonly RulerGenre D_DateRulerGenre = RulerGenre.Discrete;

		// Data.
		public static readonly int D_DataRowLabelsColumn = -1;
		public static readonly bool D_DataUseRowLabels = false;
		public static readonly bool D_DataSwapRowsAndColumns = false;
		public static readonly bool D_DataZeroAligned = false;
		public static readonly NullHandling D_NullHandler = NullHandling.Zero;

		// Bar and column charts.
		public static readonly int D_BarColumnInterSpacing = 1;
		public static readonly int D_BarColumnInterSpacingMax = 500;
		public static readonly int D_BarColumnSeriesSpacing = 1;
		public static readonly int D_BarColumnSeriesSpacingMax = 500;

		// Line, area, spline and radar charts.
		public static readonly int D_LineLineThickness = 2;
		public static readonly int D_LineLineThicknessMax = 50;
		public static readonly LineDrawStyle D_LineChartDrawStyle = LineDrawStyle.Solid;
		public static readonly LineCapStyle D_LineChartStartStyle = LineCapStyle.NoAnchor;
		public static readonly LineCapStyle D_LineChartEndStyle = LineCapStyle.NoAnchor;
		public static readonly int D_LineChartLineThickness = 2;
		public static readonly bool D_LineChartMidPointAnchors = false;
		public static readonly bool D_LineChartHightLightLines = false;
		public static readonly LineDrawStyle D_AreaChartDrawStyle = LineDrawStyle.Solid;
		public static readonly LineCapStyle D_AreaChartStartStyle = LineCapStyle.NoAnchor;
		public static readonly LineCapStyle D_AreaChartEndStyle = LineCapStyle.NoAnchor;
		public static readonly int D_AreaChartLineThickness = 0;
		public static readonly bool D_AreaChartMidPointAnchors = false;
		public static readonly float D_SplineChartSplineTension = 0.5f;
		public static readonly bool D_RadarColorFill = false;
		public static readonly LineDrawStyle D_RadarDataLineStyle = LineDrawStyle.Solid;
		public static readonly LineCapStyle D_RadarDataLineEndStyle = LineCapStyle.NoAnchor;
		public static readonly int D_RadarDataLineThickness = 2;
		public static readonly bool D_RadarMidPoints = true;
		public static readonly StackStyle D_StackStyle = StackStyle.Normal;

		// Pie and doughnut charts.
		public static readonly int PieRadiusFactor = 90;
		public static readonly int D_PieChartDataColIndex = 0;
		public static readonly int D_PieChartStartAngle = 0;
		public static readonly int D_PieThickness = 20;
		public static readonly int D_DoughnutChartInnerRadius = 50;
		public static readonly bool D_PieChartBreakAllSlices = false;
		public static readonly bool D_PieChartBreakAlternatingSlices = false;
		public static readonly bool D_PieChartBreakOthersSlice = false;
		public static readonly int D_PieChartBreakDistancePercentage = 10;
		public static readonly double D_PieChartOthersCategoryPercent = 3.0;
		public static readonly string D_PieChartOthersCategoryText = "Others";
		public static readonly PieLabelFormat D_PieChartLabelFormat = PieLabelFormat.PercentValue;
		public static readonly string D_PieChartLabelPercentValue = "<PERCENT_VALUE:#0.00>%";
		public static readonly string D_PieChartLabelDataValue = "<DATA_VALUE:00.##>";
		public static readonly string D_PieChartLabelItemLabel = "<ITEM_LABEL>";
		public static readonly string D_PieChartLabelLabelandPercent = "<ITEM_LABEL> <PERCENT_VALUE:#0.00>%";
		public static readonly LabelStyle D_PieChartLabelStyle = new LabelStyle();
		public static readonly Font D_PieChartLabelStyleFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly Color D_PieChartLabelBorderColor = Color.Black;
		public static readonly LineDrawStyle D_PieChartLabelBorderDrawStyle = LineDrawStyle.Solid;
		public static readonly int D_PieChartLabelBorderThickness = 0;
		public static readonly Color D_PieChartLabelFillColor = Color.Transparent;
		public static readonly bool D_PieChartLeaderLines = true;
		public static readonly int D_PieChartLeaderLineThickness = 1;
		public static readonly LineStyle D_PieChartLineStyle = new LineStyle(LineDrawStyle.Solid, LineCapStyle.ArrowAnchor);

		// Scatter and bubble charts.
		public static readonly int D_ScatterChartColumnX = 0;
		public static readonly int D_ScatterChartColumnY = 1;
		public static readonly int D_ScatterChartGroupByColumn = 2;
		public static readonly bool D_ScatterChartUseGroupByColumn = false;
		public static readonly bool D_ScatterChartConnectWithLines = false;
		public static readonly char D_ScatterChartSymbol = 'A';
		public static readonly Font D_ScatterChartSymbolFont = new Font(FontFamily.GenericSansSerif, 7.8f);
		public static readonly SymbolIcon D_ScatterChartSymbolIcon = SymbolIcon.Circle;
		public static readonly SymbolIconSize D_ScatterChartSymbolIconSize = SymbolIconSize.Small;
		public static readonly int D_BubbleChartColumnX = 0;
		public static readonly int D_BubbleChartColumnY = 1;
		public static readonly int D_BubbleChartColumnZ = 2;
		public static readonly int D_BubbleChartColorCueColumn = -1;
		public static readonly ChartSortType D_BubbleChartSortByRadius = ChartSortType.Descending;
		public static readonly BubbleShape D_BubbleDefaultBubbleShape = BubbleShape.Circle;

		// Candle and heat-map charts.
		public static readonly bool D_CandleHighLow = true;
		public static readonly bool D_CandleOpenClose = true;
		public static readonly bool D_CandleShowVolume = true;
		public static readonly int D_CandleSkipN = 0;
		public static readonly int D_CandleLineThickness = 1;
		public static readonly Color D_CandleLineColor = Color.Black;
		public static readonly Color D_CandlePositiveRangeColor = Color.White;
		public static readonly Color D_CandleNegativeRangeColor = Color.Black;
		public static readonly Color D_CandleVolumeBarColor = Color.Gray;
		public static readonly HeatMapRenderQuality D_HeatMapRenderQuality = HeatMapRenderQuality.MediumQuality;

		// 3D view.
		public static readonly float D_View3DXrot = 30f;
		public static readonly float D_View3DYrot = 30f;
		public static readonly float D_View3DZrot = 0f;
		public static readonly float D_View3DScale = 75f;

		// Strip lines.
		public static readonly bool D_StripLineVisibility = false;
		public static readonly int D_StripLineInterval = 2;
		public static readonly byte D_StripLineStrokeOpacity = 255;
		public static readonly int D_StripLineStrokeWidth = 0;
		public static readonly Color D_StripLineStroke = Color.Black;
		public static readonly Color D_StripLineStartColor = Color.LightGray;
		public static readonly Color D_StripLineEndColor = Color.LightGray;
		public static readonly GradientStyle D_StripLineGradient = GradientStyle.None;

		// Tooltips.
		public static readonly TooltipStyle D_TooltipFormat = TooltipStyle.DataValue;
		public static readonly string D_TooltipFormatData = "<DATA_VALUE:00.##>";
		public static readonly string D_TooltipFormatLabelPlusData = "<ITEM_LABEL> <DATA_VALUE:00.##>";
		public static readonly string D_TooltipFormatRowColumnPlusData = "<ROW_LABEL>, <SERIES_LABEL>: <DATA_VALUE:00.##>";
		public static readonly Color D_TooltipBackColor = Color.LightYellow;
		public static readonly bool D_TooltipHighlightData = true;
		public static readonly Color D_TooltipHighlightFillColor = Color.DimGray;
		public static readonly Color D_TooltipHighlightOutlineColor = Color.Black;
		public static readonly TooltipOverflow D_TooltipOverflow = TooltipOverflow.None;

		private static LabelStyle AxisLabelStyle(StringAlignment horizontalAlign, TextOrientation orientation)
		{
			LabelStyle style = new LabelStyle();
			style.Font = D_AxisLabelFont;
			style.HorizontalAlign = horizontalAlign;
			style.VerticalAlign = StringAlignment.Center;
			style.Orientation = orientation;
			return style;
		}
	}
}
