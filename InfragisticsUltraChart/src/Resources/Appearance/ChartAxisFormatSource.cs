/*
 * Answers per-chart, per-axis questions about axis labels by reading parallel static tables, each
 * indexed first by the integer value of a ChartType and then by the integer value of an
 * AxisNumber. The static constructor fills seven 28-row arrays before any member runs. Six of them
 * hold label formats, series-label formats, default visibility, label and group-label orientation,
 * and horizontal alignment. The seventh assigns one of three handler methods to each chart row.
 * The indexer and GetItemFormats go through that handler, which reads itemFormats and returns
 * either the enum value or a format string built by FormatStringFrom; the candle handler
 * substitutes the fixed "<ITEM_LABEL:MM-dd-yy>" pattern on X and X2. Instances keep only the last
 * chart type and its handler, and every other query is a direct array read.
 */
using System;
using System.Drawing;

using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An <see cref="Axis"/>'s <see cref="Axis.ItemLabel"/> format source.  
	/// This classes main purpose is to format the axis labels.  This class uses 
	/// a central location for all the heuristics associated with the different 
	/// display types and their axis label appearance.
	/// </summary>
	public class ChartAxisFormatSource
	{
		#region Statics
		/// <summary>
		/// Label format per chart row and axis column. The indexer and GetItemFormats see it only
		/// through a handler from formattersForChart. Each row has six entries, so an axis whose
		/// integer value is above 5 throws IndexOutOfRangeException.
		/// </summary>
		private static readonly AxisItemLabelFormat[][]	itemFormats;
		/// <summary>
		/// Series-label format per chart row. Unlike the other tables, each row holds only two
		/// entries, so SeriesLabelFormat accepts only axis values 0 and 1 and throws
		/// IndexOutOfRangeException for any other axis.
		/// </summary>
		private static readonly AxisSeriesLabelFormat[][]seriesFormats;
		/// <summary>
		/// Default visibility per chart row and axis column, read only by IsVisible.
		/// </summary>
		private static readonly bool[][]					visibleByDefault;
		/// <summary>
		/// Item label text orientation per chart row and axis column, read only by
		/// LabelOrientation.
		/// </summary>
		private static readonly TextOrientation[][]		labelOrientation;
		/// <summary>
		/// Group label text orientation per chart row and axis column, read only by the static
		/// GroupLabelOrientation.
		/// </summary>
		private static readonly TextOrientation[][]		groupLabelOrientation;
		/// <summary>
		/// Horizontal label alignment per chart row and axis column, read only by HorizontalAlign.
		/// </summary>
		private static readonly StringAlignment[][]		labelHAlign;
		/// <summary>
		/// One handler delegate per chart row, built from only three distinct methods, so many
		/// chart types share a handler. The indexer caches an entry from here, while GetItemFormats
		/// calls its entry directly each time.
		/// </summary>
		private static readonly ChartHandler[]			formattersForChart;
		
		/// <summary>
		/// The runtime runs this once, before the first instance is created or any static member is
		/// used, so every lookup can assume the tables are filled. All seven arrays must keep the
		/// same 28-row chart order. A ChartType whose integer value is negative or above 27 makes
		/// every lookup throw IndexOutOfRangeException, so adding a chart type means adding a row
		/// to each table.
		/// </summary>
		static ChartAxisFormatSource()
		{
			// Rows at index 8 to 12, 17 and 18 (all handled by handleChart3D) fill column 2 and
			// repeat it in column 5, leaving columns 3 and 4 None. Row 13 shares that handler but
			// fills only columns 0 and 1. Many other rows repeat columns 0 and 1 in columns 3 and
			// 4. The candle-handled rows 14, 25, 26 and 27 hold Custom in columns 0 and 3, which
			// FormatStringFrom turns into an empty string.
			itemFormats = new AxisItemLabelFormat[28][]
			{
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.None, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.DataValue, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None, AxisItemLabelFormat.Custom, AxisItemLabelFormat.DataValue, AxisItemLabelFormat.None},
				new AxisItemLabelFormat[6]{ AxisItemLabelFormat.Custom, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None, AxisItemLabelFormat.Custom, AxisItemLabelFormat.ItemLabel, AxisItemLabelFormat.None},
			};
		
			// Only rows 0, 16 and 23 give a series label in column 0, and only rows 1 and 15 give
			// one in column 1. Every other row returns None for both columns.
			seriesFormats = new AxisSeriesLabelFormat[28][]
			{
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.SeriesLabel},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.SeriesLabel, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
				new AxisSeriesLabelFormat[2]{ AxisSeriesLabelFormat.None, AxisSeriesLabelFormat.None},
			};
		
			// Rows handled by handleChart3D show all six axes, except row 13, which, like row 20,
			// hides every axis. Rows 23 and 24 also show columns 3 and 4. The remaining rows show
			// only columns 0 and 1.
			visibleByDefault = new Boolean[28][]
			{
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ false, false, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, true, true, true, true},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ false, false, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, true, true, false},
				new Boolean[6]{ true, true, false, true, true, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
				new Boolean[6]{ true, true, false, false, false, false},
			};
			
			// Each row uses one of two patterns: VerticalLeftFacing in columns 0 and 3 with
			// Horizontal elsewhere, or Horizontal throughout. The all-Horizontal rows 4, 13, 19
			// and 20 are also the only rows whose itemFormats columns 2 to 5 are all None.
			labelOrientation = new TextOrientation[28][]
			{
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
			};
		
			// Matches labelOrientation row for row except rows 0, 1, 15 and 23. Those four rows
			// turn column 1 VerticalLeftFacing, and rows 0, 1 and 23 also turn column 4
			// VerticalLeftFacing. Rows 0, 15 and 23 make column 0 Horizontal, and rows 0 and 23
			// make column 3 Horizontal too. Columns 2 and 5 are Horizontal in every row.
			groupLabelOrientation = new TextOrientation[28][]
			{
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
				new TextOrientation[6] {TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal, TextOrientation.VerticalLeftFacing, TextOrientation.Horizontal, TextOrientation.Horizontal},
			};
			
			// Columns 0, 4 and 5 are Near in every row. Rows handled by handleChart3D use Near,
			// Far, Far, Far, Near, Near, and rows 4, 19 and 20 are Near throughout. Row 15 has Far
			// only in column 1, and every other row uses Near, Far, Near, Far, Near, Near.
			labelHAlign = new StringAlignment[28][]
			{
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Far, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
				new StringAlignment[6]{ StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Far, StringAlignment.Near, StringAlignment.Near},
			};

			// Rows 8 to 13, 17 and 18 go to handleChart3D, rows 14 and 25 to 27 go to
			// handleCandleChart, and the rest go to handleChart2D. handleChart2D and handleChart3D
			// perform the same lookup, so only the candle rows change what the indexer returns
			// compared with a plain table read.
			formattersForChart = new ChartHandler[28]
			{ 
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleCandleChart),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart3D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleChart2D),
				new ChartHandler(handleCandleChart),
				new ChartHandler(handleCandleChart),
				new ChartHandler(handleCandleChart)
			};
		}
		#endregion Statics

		#region Axis labeling delegates
		// A simple delegate to type the handler function.
		// The handler takes the chart type, axis type, 
		// and a boolean indicating the desire to return 
		// a format string instead of a format type
		private delegate object ChartHandler( ChartType chart, AxisNumber axis, bool asString);
		#endregion Axis labeling delegates

		#region Axis format handlers

		/// <summary>
		/// Static method, that formats a string according to <see cref="AxisItemLabelFormat"/> id.
		/// </summary>
		/// <param name="formatID">Format ID, which will be used for building string.</param>
		/// <returns></returns>
		public static string FormatStringFrom( AxisItemLabelFormat formatID )
		{
			// Custom, None and any value without its own case all give String.Empty, so a caller
			// cannot tell them apart from the result. For example, a Custom entry from itemFormats
			// reaches the indexer as an empty string unless handleCandleChart replaces it first.
			switch( formatID )
			{
				case AxisItemLabelFormat.Custom:
					return String.Empty;
				case AxisItemLabelFormat.DataValue:
					// The three non-empty results come from DefaultConstants, so the default label
					// text for data values, item labels and their combination is defined there
					// rather than in this switch.
					return DefaultConstants.D_AxisLabelFormatData; 
				case AxisItemLabelFormat.ItemLabel:
					return DefaultConstants.D_AxisLabelFormatItem; 
				// No row in itemFormats holds Label_and_Data, so this case is reached only when a
				// caller passes that value to FormatStringFrom directly.
				case AxisItemLabelFormat.Label_and_Data:
					return DefaultConstants.D_AxisLabelFormatItemData; 
				case AxisItemLabelFormat.None:
				default:
					return String.Empty; 
			}
		}
		
		/// <summary>
		/// Handler for 2D universal chart type. Normal formatting of values for value axis, and
		/// category for a category axis, nothing for z.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <param name="asString"></param>
		/// <returns></returns>
		private static object handleChart2D( ChartType chart, AxisNumber axis, bool asString )
		{
			object o;

			// The entry comes out of the table boxed as object. With asString false the caller
			// unboxes it back to AxisItemLabelFormat, as GetItemFormats does. Example: for a chart
			// whose integer value is 0 and axis column 0, the entry is ItemLabel, so this returns
			// D_AxisLabelFormatItem as a string, or ItemLabel boxed.
			o = itemFormats[ (int)chart ][ (int)axis ];
			if( asString )
				return (object)FormatStringFrom( (AxisItemLabelFormat)o ); 
			else
				return o; 
		}

		/// <summary>
		/// Handler for custom 3D chart types. Normal 3D formatting.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <param name="asString"></param>
		/// <returns></returns>
		private static object handleChart3D( ChartType chart, AxisNumber axis, bool asString )
		{
			object o;

			// Same lookup and conversion as handleChart2D, against the same itemFormats table, so
			// charts routed here differ from 2D charts only by what their rows hold.
			o = itemFormats[ (int)chart ][ (int)axis ];
			if( asString )
				return (object)FormatStringFrom((AxisItemLabelFormat)o); 
			else
				return o; 
		}

		/// <summary>
		/// If asString is true and the chart is Candle Chart, then ignore the value and return
		/// "<ITEM_LABEL:MM-dd-yy>" for the the X and X2 axis.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <param name="asString"></param>
		/// <returns></returns>
		private static object handleCandleChart( ChartType chart, AxisNumber axis, bool asString )
		{
			// Starts false so that, when the caller asked for the enum (asString false), the
			// fall-through call at the end also returns the enum.
			bool returningString = false;

			// if he wants a format string determine which border its on 
			// for some possible future support of something more.
			if( asString )
			{
				// X and X2 skip itemFormats entirely and get the fixed pattern, whatever their
				// table entry holds.
				if( (axis == AxisNumber.X_Axis) || (axis == AxisNumber.X2_Axis) )
				{
					return (object)"<ITEM_LABEL:MM-dd-yy>";
				}
				else
				{
					// Carries the string request on, so every other axis gets FormatStringFrom of
					// its itemFormats entry, exactly as handleChart2D would give.
					returningString = true;
				}
			}
			// Example: asString true on X2_Axis returns the fixed pattern above, and asString true
			// on any other axis reaches handleChart2D with true. With asString false, any axis, X
			// included, reaches handleChart2D with false and returns the boxed table value, so
			// GetItemFormats sees the raw entry rather than the pattern.
			return handleChart2D( chart, axis, returningString );
		}
		#endregion Axis format handlers

		#region PentaChart
		#region variables
		/// <summary>
		/// Handler the indexer last selected. It is paired with chartType so the indexer fetches a
		/// new one only when the chart changes.
		/// </summary>
		private ChartHandler	getChartFormatString;
		/// <summary>
		/// Chart type the cached handler belongs to. Only createChartHandler writes it.
		/// </summary>
		private ChartType		chartType;
		#endregion Member Variables

		/// <summary>
		/// Sets the init chart and format handler to column chart
		/// </summary>
		public ChartAxisFormatSource()
		{
			// Starts the cache on ColumnChart. createChartHandler also records that type in
			// chartType, so a first indexer call for ColumnChart reuses this handler without
			// another lookup.
			this.getChartFormatString = createChartHandler( ChartType.ColumnChart );
		}

		/// <summary>
		/// Returns a handler based on the passed in chart type.
		/// </summary>
		/// <param name="chart"></param>
		/// <returns></returns>
		private ChartHandler createChartHandler( ChartType chart )
		{
			// Recording the type here keeps chartType and the returned handler in step, and the
			// indexer relies on that pairing. A handler left over from another chart would apply
			// that chart's rule. For instance, handleChart2D serving a candle chart would skip the
			// fixed X and X2 pattern.
			chartType = chart;
			return formattersForChart[ (int)chart ];
		}

		/// <summary>
		/// Provides the format string for the given chart and the axis
		/// </summary>
		public string this[ ChartType chart, AxisNumber axis ]
		{
			// Reading this indexer can write instance state, because a change of chart replaces
			// both cached fields before the handler runs.
			get
			{
				// only construct new handler when it is needed
				if( chart != chartType )
				{
					// create the new handler
					this.getChartFormatString = createChartHandler( chart );
				}
				// The cast holds because every handler returns a string when asString is true.
				// handleChart2D and handleChart3D return the result of FormatStringFrom, and
				// handleCandleChart returns its fixed pattern or handleChart2D's string.
				return (string)this.getChartFormatString( chart, axis, true );
			}
		}

		/// <summary>
		/// Gets the format as a handle to the <see cref="AxisItemLabelFormat"/> in the <see cref="ChartAxisFormatSource.itemFormats"/> array.
		/// </summary>
		/// <param name="chart">Chart type</param>
		/// <param name="axis">Axis number</param>
		/// <returns></returns>
		public AxisItemLabelFormat GetItemFormats( ChartType chart, AxisNumber axis )
		{
			// Goes straight to formattersForChart without touching the cache or chartType, and
			// asks for the enum. The unboxing cast holds because every handler returns the boxed
			// itemFormats entry when asString is false, so candle charts report their table value
			// here even on X and X2.
			return (AxisItemLabelFormat)formattersForChart[ (int)chart ]( chart, axis, false);
		}

		/// <summary>
		/// Returns flag, that indicates, if axis should be visible.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <returns></returns>
		public bool IsVisible( ChartType chart, AxisNumber axis )
		{
			// Reads the static table directly, so the instance supplies nothing to the result.
			// Rows 13 and 20 return false for every axis.
			return visibleByDefault[ (int)chart ][ (int)axis ];
		}

		/// <summary>
		/// Gets the label <see cref="TextOrientation"/> from the <see cref="ChartAxisFormatSource.labelOrientation"/> array (by chart type and axis number).
		/// </summary>
		/// <param name="chart">Chart type</param>
		/// <param name="axis">Axis number</param>
		/// <returns></returns>
		public  TextOrientation LabelOrientation( ChartType chart, AxisNumber axis )
		{
			// Direct read from the static table. Only VerticalLeftFacing and Horizontal occur in
			// it, so callers never receive another orientation from here.
			return labelOrientation[ (int)chart ][ (int)axis ];
		}

		/// <summary>
		/// Static method, that returns grouping label text orientation
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <returns></returns>
		public static TextOrientation GroupLabelOrientation( ChartType chart, AxisNumber axis )
		{
			// Static, like SeriesLabelFormat, so it works without an instance. The runtime still
			// runs the static constructor first, so the table is filled.
			return groupLabelOrientation[ (int)chart ][ (int)axis ];
		}

		/// <summary>
		/// Static method, that returns the format of series labels - in <see cref="ChartAxisFormatSource.seriesFormats"/>.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <returns></returns>
		public static AxisSeriesLabelFormat SeriesLabelFormat( ChartType chart, AxisNumber axis )
		{
			// An axis value above 1 falls outside each two-entry row and throws
			// IndexOutOfRangeException. Within range, most chart rows answer None.
			return seriesFormats[ (int)chart ][ (int)axis ];
		}

		/// <summary>
		/// Returns <see cref="StringAlignment"/> for the label in <see cref="ChartAxisFormatSource.labelHAlign"/>.
		/// </summary>
		/// <param name="chart"></param>
		/// <param name="axis"></param>
		/// <returns></returns>
		public StringAlignment HorizontalAlign( ChartType chart, AxisNumber axis )
		{
			// Direct read from the static table. Every row gives Near for columns 0, 4 and 5, so
			// only columns 1 to 3 vary by chart type.
			return labelHAlign[ (int)chart ][ (int)axis ];
		}

		#endregion PentaChart
	}
}
