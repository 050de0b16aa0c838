/*
 * Builds a chart legend that pairs a colored box with a text label for each discrete color, adding
 * both as primitives to a scene graph. FillSceneGraph sends DataValueLinearColorModel to a
 * gradient legend and pie charts without a custom model to the pie path, which folds small slices
 * into one others entry; everything else takes a general path over rows, columns or custom palette
 * ranges. Both list paths stack entries downward and wrap into a new column when the next entry
 * would pass the bottom. When a new column would not fit, they add a small text marker at the
 * bottom-right and stop. GetLabel writes item values into the core's Environment table before
 * formatting, so PieHelper must run first for pie percentages to appear.
 */
namespace Infragistics.UltraChart.Core.Layers
{
	using System;
	using System.Collections;
	using System.Drawing;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Appearance;
	using Infragistics.UltraChart.Core.ColorModel;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Data;
	using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Core.Util;
    
	/// <summary>
	/// Legend layer that shows a color box and a label for each discrete color of the chart.
	/// </summary>
	public class DiscreteColorLegendLayer : LegendLayer
	{

		/// <summary>
		/// Indexes of pie rows whose share is at least OthersCategoryPercent, in row order; rebuilt
		/// on each PieHelper call.
		/// </summary>
		private ArrayList rowsToShow = null;
		/// <summary>
		/// Maps each boxed row index to its percentage, plus the key "other" for the combined
		/// share; once non-null, GetLabel publishes PERCENT_VALUE from it.
		/// </summary>
		private Hashtable rowsToShowPercentValue = null;
		/// <summary>
		/// Last row folded into the others entry, whose colors that entry reuses; it keeps its
		/// value between calls.
		/// </summary>
		int othersRow = -1;

		/// <summary>
		/// Creates a new instance of DiscreteColorLegendLayer
		/// </summary>
		/// <param name="component"></param>
		public DiscreteColorLegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{ }

		/// <summary>
		/// Pie legend: kept slices are listed by their original row index (through temp), followed
		/// by one others entry when PieHelper folded any slices.
		/// </summary>
		private void FillSceneGraphPie(SceneGraph scene)
		{
			// Must run before any GetLabel call here, because it rebuilds rowsToShow and the
			// percent table that labels read.
			bool didComputeOthersRow = PieHelper(scene);
			int [] temp = new int[rowsToShow.Count];
			rowsToShow.CopyTo(temp);

			// Get the appearance object
			Resources.Appearance.LegendAppearance appearance = (LegendAppearance)GetAppearance();

			// Get the size for drawing the Legend
			Rectangle drawRect = GetOuterDrawRect();

			// Create a graph based on the buffered size
			Rectangle graphRect = new Rectangle(drawRect.X+boundsBuffer, drawRect.Y+boundsBuffer, 
				drawRect.Width-(boundsBuffer*2), 
				drawRect.Height-(boundsBuffer*2));

			// The buffer can consume the whole legend area, leaving nothing to draw.
			if (graphRect.Width <= 0 || graphRect.Height <= 0) return;


			int BOX_SIZE_PCT = 10, LEGEND_SIZE_PCT = (100-BOX_SIZE_PCT);
			bool fColorByRow = GetColorByRow();
			int NUMROWS = (fColorByRow ? data.GetRowCount() : data.GetColumnCount());
			if (didComputeOthersRow)
			{
				// Kept rows plus the single others entry, e.g. 6 rows with 2 below the threshold
				// gives temp.Length 4 and NUMROWS 5.
				NUMROWS = temp.Length + 1;
			}
			int legendWidth = LEGEND_SIZE_PCT * graphRect.Width / 100;
		
			SizeF ss2 = Platform.GetStringSizePixels("Test String", appearance.Font);
			SizeF cwidth = Platform.GetStringSizePixels("T", appearance.Font);
			int strHeight = (int)(ss2.Height);

			// get all strings and
			// search for max string width
			string [] str = new string[NUMROWS];
			for (int i=0; i<NUMROWS; i++)
			{
				str[i] = GetLabel(i, appearance.FormatString);
			}
			// maxWidth is only used to step x to the next column and to test whether that column
			// fits.
			int maxWidth = Platform.GetStringArrayAverageSizePixels(str, appearance.Font, 80);


			
			
			// The box side equals the text height, and columns are separated by twice that.
			int MaxBoxSize =  strHeight;
			int boxSize = MaxBoxSize;
			int boxHeight = boxSize;
			int xmargin = boxSize*2;
			int x = 0;
			int curRow = 0;

			// Line pitch is 1.5 times the text height, e.g. 12 px text gives an 18 px pitch.
			strHeight += (strHeight/2);

			// determine what to print if things get cramped.
			string morestr = SR.GetString("SR_27");

			for (int row = 0; row < NUMROWS; row++)
			{
				// Wraps when the next entry's bottom would pass the area: with height 100 and
				// pitch 18, curRow 4 ends at 90 and fits, curRow 5 would end at 108 and wraps.
				if (((strHeight)*curRow+strHeight) > graphRect.Height) 
				{
					// An overflow on the first entry keeps x at 0 instead of skipping a column.
					if (row != 0)
					{
						x += maxWidth + boxSize + xmargin;
					}
					// No room for another column: the marker replaces all remaining entries and
					// the method returns.
					if ((x+maxWidth) > graphRect.Width) 
					{
						Font theFont = new Font(FontFamily.GenericSansSerif, 7.0f);
						SizeF ss1 = Platform.GetStringSizePixels(morestr, theFont);
						// Right-aligned to the area and shifted 5 px below the measured bottom.
						Text textPrim = new Text(new Point(graphRect.Right - (int)(ss1.Width), graphRect.Bottom - (int)(ss1.Height) + 5), morestr);
						textPrim.GetLabelStyle().Font = theFont;
						textPrim.Path = Path;
						scene.Add(textPrim);
						return;
					}
					curRow = 0;
				}
				Box box2 = new Box(new Point(graphRect.X+x, graphRect.Y + (strHeight*curRow)), boxSize, boxHeight);

				if (!didComputeOthersRow)
				{
					box2.drawColor = GetOutlineColor(row);
					box2.fillColor = GetFillColor(row);
				}
				else
				{
					// The last entry is the others entry and takes the colors of othersRow;
					// earlier entries map through temp to their real row.
					if(didComputeOthersRow && (row == NUMROWS -1))
					{
						box2.drawColor = GetOutlineColor(othersRow);
						box2.fillColor = GetFillColor(othersRow);
					}
					else
					{
						box2.drawColor = GetOutlineColor(temp[row]);
						box2.fillColor = GetFillColor(temp[row]);
					}
				}

				box2.Path = Path;
				// Row and Column carry the display position, not the underlying data row.
				box2.Row = box2.Column = row;
				box2.Caps = PCaps.Skin;

				scene.Add(box2);

				Text text;
				if(!didComputeOthersRow)
				{
					// The label starts just right of the box and uses the full area height.
					Rectangle textRect = new Rectangle(
						graphRect.X+x+boxSize, 
						graphRect.Y + strHeight*curRow, 
						graphRect.Width-(int)(cwidth.Width), graphRect.Height);

					text = new Text(textRect, GetLabel(row, appearance.FormatString), new LabelStyle());
				}
				else
				{
					if(didComputeOthersRow && (row == NUMROWS -1))
					{
		
						Rectangle textRect = new Rectangle(
							graphRect.X+x+boxSize, 
							graphRect.Y + strHeight*curRow, 
							graphRect.Width-(int)(cwidth.Width), graphRect.Height);
			
						// Index -1 makes GetLabel use the others text and the "other" percentage.
						text = new Text(textRect, GetLabel(-1, appearance.FormatString), new LabelStyle());
					}
					else
					{
						
						Rectangle textRect = new Rectangle(
							graphRect.X+x+boxSize, 
							graphRect.Y + strHeight*curRow, 
							graphRect.Width-(int)(cwidth.Width), graphRect.Height);
			
						text = new Text(textRect, GetLabel(temp[row], appearance.FormatString), new LabelStyle());
					}
				}
				// Replaces the style given to the constructor before setting font, color and near
				// alignment.
				text.labelStyle = new LabelStyle();
				text.labelStyle.Font = appearance.Font;
				text.labelStyle.FontColor = appearance.FontColor;
				text.labelStyle.HorizontalAlign = StringAlignment.Near;
				text.labelStyle.VerticalAlign = StringAlignment.Near;
				text.Path = Path;
				scene.Add(text);
				curRow++;
			}

		}

		/// <summary>
		/// Splits pie rows by share of the total absolute value: rows below OthersCategoryPercent
		/// go to the others group. Returns true only when that group has a nonzero total and the
		/// threshold is positive.
		/// </summary>
		private bool PieHelper(SceneGraph scene)
		{
			rowsToShow = new ArrayList();
			rowsToShowPercentValue = new Hashtable();
			PieChartAppearance chartAppearance = null;

			// Get the appearance of the pie chart
			if(chart is PieLayer)
			{
				PieLayer pie = (PieLayer)chart;
				chartAppearance = (PieChartAppearance)pie.GetAppearance();
			}
			else
			{ // we're in PIE3D-land
				Pie3DLayer pie3d = (Pie3DLayer)chart;
				chartAppearance = (PieChartAppearance)pie3d.GetAppearance();
			}
			double total = 0.0;
			//get the index of the Pie Column the legend reflects
			int seriesIndex = chartAppearance.ColumnIndex;
			int connectorColumn = data.GetColumnCount();

			IChartDataFilter filter = null;
			if(data is IChartDataFilter)
			{
				filter = (IChartDataFilter)data;

				ChartDataModel oDataModel = filter.GetRawData();
				int connectorColumnRaw = oDataModel.GetColumnCount();
				// Maps the configured raw column to its filtered position; -1 means it was
				// filtered out, so the first column is used and the appearance is told so.
				seriesIndex = filter.GetFilteredColumnNumber(chartAppearance.ColumnIndex);
				if (seriesIndex == -1)
				{
					seriesIndex = 0;
					// set the connected pie chart index. this will facilliate the color model
					chartAppearance.SetDataColumnIndex(0);
				}
			}
			else if(data is ChartDemoData)
			{
				seriesIndex = DefaultConstants.D_PieChartDataColIndex;
			}

			int NUMROWS = data.GetRowCount();

			
			// Calculate the total value of all of the data
			// so the percentages can be determined
			double tot = 0;
			int k;
			// Absolute values let negative slices count by magnitude in the total.
			for (k = 0; k < NUMROWS; k++)
				tot += Math.Abs(data.GetValue(k, seriesIndex));


			double val = 0;
			total = 0;
			for (int i = 0; i < NUMROWS; i++)
			{
				val = data.GetValue(i, seriesIndex);


				// Example: values 50, 30, 15, 5 give tot 100; with a threshold of 10, only row 3
				// (5%) goes to others, so total becomes 5 and "other" becomes 5.
				double percentVal = Math.Abs(val)*100/tot;
				rowsToShowPercentValue[i] = (double)percentVal;

				if (percentVal < chartAppearance.OthersCategoryPercent)
				{
					total += Math.Abs(val);
					othersRow = i;
				}
				else
					rowsToShow.Add(i);
			}
			if (total > 0 && chartAppearance.OthersCategoryPercent > 0)
			{
				rowsToShowPercentValue["other"] = (double)(100 * total/tot);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fills the scene graph with the primitives of the legend.
		/// </summary>
		/// <param name="scene">The scene object in which to construct the primitives for this layer</param>
		public override void FillSceneGraph(SceneGraph scene)
		{
			// The base layer draws first; the legend entries are then added on top.
			base.FillSceneGraph(scene);

			// Get the color model type
			Type colorModelType = colorModel.GetType();
			// Exact type comparison, so subclasses of these models do not match.
			if(colorModelType == typeof(DataValueLinearColorModel))
			{
				FillSceneGraphLinearGradient(scene, false);
				return;
			}
			else if(chart is PieLayer || chart is Pie3DLayer)
			{
				// A pie chart with a custom model falls through to the general path, which lists
				// palette ranges.
				if(colorModelType != typeof(DataValueCustomColorModel))
				{
					FillSceneGraphPie(scene);
					return;
				}
			}

			Resources.Appearance.LegendAppearance appearance = (LegendAppearance)GetAppearance();

			// Get the size for drawing the Legend
			Rectangle drawRect = GetOuterDrawRect();

			// Create a graph based on the buffered size
			Rectangle graphRect = new Rectangle(drawRect.X+boundsBuffer, drawRect.Y+boundsBuffer, 
				drawRect.Width-(boundsBuffer*2), 
				drawRect.Height-(boundsBuffer*2));

			if (graphRect.Width <= 0 || graphRect.Height <= 0) return;


			int BOX_SIZE_PCT = 10, LEGEND_SIZE_PCT = (100-BOX_SIZE_PCT);
			bool fColorByRow = false;
			// Coloring direction: skin style follows ApplyRowWise, scatter and spline area charts
			// always color by column, and other charts ask the color model.
			if(((ColorAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Color)).ModelStyle == ColorModels.SkinStyle)
			{
				fColorByRow = ((SkinAppearance)ChartComponent.GetChartAppearance(ChartAppearanceTypes.Skin)).ApplyRowWise;
			}
			else if(this.ChartCore.ChartType == ChartType.ScatterChart || this.ChartCore.ChartType == ChartType.SplineAreaChart)
			{
				fColorByRow = false;
			}
			else
				fColorByRow = GetColorByRow();

			int NUMROWS;

			// One entry per custom palette range; Gantt charts show a single entry.
			if(colorModelType == typeof(DataValueCustomColorModel))
			{
				NUMROWS = ((DataValueCustomColorModel)colorModel).CustomPaletteLength;
			}
			else if(this.ChartCore.ChartType == ChartType.GanttChart || this.ChartCore.ChartType == ChartType.GanttChart3D)
			{
				NUMROWS = 1;
			}
			else
				NUMROWS = (fColorByRow ? data.GetRowCount() : data.GetColumnCount());
			int boxSize = BOX_SIZE_PCT * graphRect.Width / 100;
			int legendWidth = LEGEND_SIZE_PCT * graphRect.Width / 100;
		
			SizeF ss2 = Platform.GetStringSizePixels("Test String", appearance.Font);
			SizeF cwidth = Platform.GetStringSizePixels("T", appearance.Font);


			int strHeight = (int)(ss2.Height);
			string [] str = new string[NUMROWS];
			// Maps each display position to the index passed to the color lookups and stored on
			// the box.
			int [] originalRows = new int[NUMROWS];

			// Gantt charts add start-date-range labels,
			// so the color legend index is shifted accordingly.
			// This does NOT apply to the custom color model though
			if((this.ChartCore.ChartType == ChartType.GanttChart || this.ChartCore.ChartType == ChartType.GanttChart3D) && colorModelType != typeof(DataValueCustomColorModel))
			{
				// Gantt legends show only the item at index 1.
				str[0] = GetLabel(1, appearance.FormatString);
				originalRows[0] = 1;
			}
			else
			{
				for (int i=0; i<NUMROWS; i++)
				{
					str[i] = GetLabel(i, appearance.FormatString, fColorByRow, colorModelType);
					originalRows[i] = i;
				}
			}
			// 5 px padding on the measured label width.
			int maxWidth = 5 + Platform.GetStringArrayAverageSizePixels(str, appearance.Font, 100);
			
			
			int MaxBoxSize =  strHeight;
			boxSize = MaxBoxSize;
			int boxHeight = boxSize;
			int xmargin = boxSize*2;
			int x = 0;
			int curCol = 0;

			strHeight += (strHeight/2);

			string morestr = SR.GetString("SR_27");

			// Labels of the column being filled, used to re-measure width when the layout wraps.
			ArrayList additionalCols = new ArrayList();

			// Caps the label width so box plus label stay inside the area.
			maxWidth = maxWidth > (graphRect.Width-boxSize)?(graphRect.Width-boxSize):maxWidth;

			// True when the full list is taller than the area but at least one line fits; it stops
			// width re-measuring while wrapping.
			bool fNeedColumns = (strHeight * (str.Length)) > (graphRect.Height) && !(graphRect.Height<strHeight);

			if(fNeedColumns)
			{
				int numRows = (int)(Math.Ceiling((double)graphRect.Height / strHeight));
				int numOfCols = str.Length / numRows;
			}

			for (int row = 0; row < NUMROWS; row++)
			{
				if (((strHeight)*curCol+strHeight) > graphRect.Height) 
				{
					if(!fNeedColumns)
					{
						if(row > 0)
						{
							// Re-measures column width from the labels of the column just
							// finished.
							maxWidth = 5 + Platform.GetStringArrayAverageSizePixels((string[])additionalCols.ToArray(typeof(string)), appearance.Font, 100);
							maxWidth = maxWidth > (graphRect.Width-boxSize)?(graphRect.Width-boxSize):maxWidth;
						}
					}

					if (row != 0)
					{
						x += maxWidth + boxSize + xmargin;
					}
					if ((x+maxWidth) > graphRect.Width) 
					{
						Font theFont = new Font(FontFamily.GenericSansSerif, 7.0f);
						SizeF ss1 = Platform.GetStringSizePixels(morestr, theFont);
						Text textPrim = new Text(new Point(graphRect.Right - (int)(ss1.Width), graphRect.Bottom - (int)(ss1.Height) + 5), morestr);
						textPrim.GetLabelStyle().Font = theFont;
						textPrim.Path = Path;
						scene.Add(textPrim);
						return;
					}
					curCol = 0;
					additionalCols.Clear();
				}
				Box box2 = new Box(new Point(graphRect.X+x, graphRect.Y + strHeight*curCol), boxSize, boxHeight);

				box2.drawColor = GetOutlineColor(originalRows[row]);
				// Forces full opacity on the fill color.
				box2.fillColor = Color.FromArgb(255, GetFillColor(originalRows[row], colorModelType));
				box2.Path = Path;
				box2.Caps = PCaps.Skin;
				box2.Row = box2.Column = originalRows[row];

				scene.Add(box2);
				additionalCols.Add(str[row]);

				// Unlike the pie path, the text width is capped at maxWidth.
				Rectangle textRect = new Rectangle(graphRect.X+x+boxSize, 
					graphRect.Y + strHeight*curCol, 
					maxWidth, graphRect.Height);

				Text text = new Text(textRect, str[row], new LabelStyle());
				text.labelStyle.Font = appearance.Font;
				text.labelStyle.FontColor = appearance.FontColor;
				text.labelStyle.HorizontalAlign = StringAlignment.Near;
				text.labelStyle.VerticalAlign = StringAlignment.Near;
				text.Path = Path;
				scene.Add(text);
				curCol++;
			}
		}
		
		/// <summary>
		/// Overloads fill in missing arguments from the current color model.
		/// </summary>
		private string GetLabel(int i, string format)
		{
			return GetLabel(i, format, GetColorByRow());
		}

		private string GetLabel(int i, string format, Type colorModelType)
		{
			return GetLabel(i, format, GetColorByRow(), colorModelType);
		}

		private string GetLabel(int i, string format, bool pColorByRow)
		{
			return GetLabel(i, format, GetColorByRow(), colorModel.GetType());
		}

		
		/// <summary>
		/// Publishes the item's values into the core Environment (location, number, percent, label,
		/// row or column), then expands keywords in format against that table.
		/// </summary>
		private string GetLabel(int i, string format, bool pColorByRow, Type colorModelType)
		{
			this.ChartCore.Environment["LABEL_RENDER_LOCATION"] = LabelRenderLocation.Legend;
		
			this.ChartCore.Environment["ITEM_NUMBER"] = i;
			// A percent is set only after PieHelper has run; an index not in the table gives -1.
			if (rowsToShowPercentValue != null)
				this.ChartCore.Environment["PERCENT_VALUE"] = 
					rowsToShowPercentValue[i] != null ? rowsToShowPercentValue[i] : -1;
			
			if(colorModelType == typeof(DataValueCustomColorModel))
			{
				DataValueCustomColorModel cmodel = (DataValueCustomColorModel)colorModel;

				// Custom palettes label each entry with its value range, e.g. "0 ... 10".
				double min = cmodel.GetItemRangeBottomAt(i);
				double max = cmodel.GetItemRangeTopAt(i);
				this.ChartCore.Environment["ITEM_MIN"] = min;
				this.ChartCore.Environment["ITEM_MAX"] = max;
				this.ChartCore.Environment["ITEM_LABEL"] = min +" ... "+max;
			}
			else
			{
				// Non-negative indexes use the row or column label; a negative index means the pie
				// others entry.
				if (i >= 0) 
				{
					if(pColorByRow)
					{
						this.ChartCore.Environment["ITEM_LABEL"] =  data.GetRowLabel(i);
						this.ChartCore.Environment[DefaultConstants.ENV_DATA_ROW] =  i;
					}
					else
					{
						this.ChartCore.Environment["ITEM_LABEL"] =  data.GetColumnLabel(i);
						this.ChartCore.Environment[DefaultConstants.ENV_DATA_COLUMN] =  i;
					}
				}
				else 
				{
					this.ChartCore.Environment["PERCENT_VALUE"] = rowsToShowPercentValue["other"];
					PieChartAppearance cappearance = this.ChartCore.GetChartLayer().GetAppearance() as PieChartAppearance;
					if(cappearance != null)
					{
						this.ChartCore.Environment["ITEM_LABEL"] = cappearance.OthersCategoryText;
					}
				}
			}

			return LabelFormatter.replaceKeywords(this.Core.Environment, format);
		}
		
		/// <summary>
		/// For custom models the color comes from the range's bottom value; otherwise the index is
		/// passed as the row or column argument, depending on the coloring direction.
		/// </summary>
		private Color GetFillColor(int i, Type colorModelType)
		{	
			if(colorModelType == typeof(DataValueCustomColorModel))
			{
				DataValueCustomColorModel cmodel = (DataValueCustomColorModel)colorModel;
				double bottom = cmodel.GetItemRangeBottomAt(i);
				return colorModel.getFillColor(-1, -1, bottom);
			}
			else
			{
				if(GetColorByRow())
				{
					return colorModel.getFillColor(i, 0 , 0);
				}
				else
					return colorModel.getFillColor(0, i, 0);
			}
		}

		private Color GetFillColor(int i)
		{
			return GetFillColor(i, colorModel.GetType());
		}

		/// <summary>
		/// Passes i as the second argument, with zeros elsewhere.
		/// </summary>
		private Color GetOutlineColor(int i)
		{
			return colorModel.getOutlineColor(0, i, 0);
		}

		/// <summary>
		/// Casts the color model to SimpleColorModel, so other model types make the cast fail.
		/// </summary>
		private bool GetColorByRow()
		{
			return ((SimpleColorModel)colorModel).GetColorByRow();
		}
	}
}
