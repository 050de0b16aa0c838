/*
 * Sets up a chart component for a demonstration. It loads saved settings from an embedded XML
 * resource, then picks a data source, palette and paint style by chart type. It also tunes the
 * axis label format and spline tension for some types. Every setting goes through the component's
 * string-keyed SetProperty, and all the switches run on the chart type read after the XML is
 * applied.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using ChartType = Infragistics.UltraChart.Shared.Styles.ChartType;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources
{
    /// <summary>
    /// Summary description for Util.
    /// </summary>
    public class Util
    {



        /// <summary>
        /// Prepares The Demo
        /// </summary>
        /// <param name="component">Component</param>
        public static void DemoSetup(IChartComponent component)
        {

            // A null component is rejected with a localized message before any resource is opened.
            if (component == null)
            {
                throw new Exception(SR.GetString("SR_245"));
            }

            Stream fileStream = typeof(Util).Assembly.GetManifestResourceStream("Infragistics.UltraChart.Resources.DemoStyle.xml");

            // The XML settings are applied first, so each later SetProperty call overrides
            // whatever the XML set for the same key.
            XmlPersist.UnPersist(component, new StreamReader(fileStream));



            // The chart type is read back after the XML load, so a type stored in the style
            // resource decides every switch below.
            ChartType chartType = (ChartType)component.GetProperty("ChartType");

            // Generate Demo DataTable
            DataTable dt = new DataTable("Monthly Expense");
            // The table has four double columns and one string column. Each of the six rows below
            // supplies its values in that column order.
            dt.Columns.AddRange(new DataColumn[]{
                new DataColumn("Clothes", typeof(double)),
                new DataColumn("Food", typeof(double)),
                new DataColumn("Travel", typeof(double)),
                new DataColumn("Other", typeof(double)),
                new DataColumn("Name", typeof(string))
                });

            dt.Rows.Add(new object[] { 100.0, 150.0, 320.0, 52.0, "Andy " });
            dt.Rows.Add(new object[] { 52.0, 200.0, 250.0, 90.0, "Alice " });
            dt.Rows.Add(new object[] { 5.0, 130.0, 200.0, 22.0, "Arnold " });
            dt.Rows.Add(new object[] { 19.0, 225.0, 150.0, 45.0, "Bob " });
            dt.Rows.Add(new object[] { 134.0, 156.0, 45.0, 92.0, "Charlie " });
            dt.Rows.Add(new object[] { 400.0, 300.0, 100.0, 50.0, "Davis " });

            // Setup data
            switch (chartType)
            {
                // These three types take DemoTable.Table(1) instead of the generated table. The
                // same three get a date format for the X axis labels further down.
                case ChartType.CandleChart:
                case ChartType.StepLineChart:
                case ChartType.StepAreaChart:
                    // Use Date based Table
                    component.SetProperty("Data.DataSource", DemoTable.Table(1));
                    break;
                default:
                    // Use Generated Table
                    component.SetProperty("Data.DataSource", dt);
                    break;
            }

            // The palette's length sets how many paint elements are built below.
            Color[] customPalette = new Color[]{
                                                   Color.Red,
                                                   Color.Green,
                                                   Color.Yellow,
                                                   Color.Blue,
                                                   Color.Magenta,
                                                   Color.Purple
                                               };
            component.SetProperty("ColorModel.CustomPalette", customPalette);

            // Each case that fills this array also switches the colour model to CustomSkin. The
            // default case drops the array and uses CustomLinear instead, so only the listed types
            // get skin paint elements.
            PaintElement[] paintElements = new PaintElement[customPalette.Length];

            switch (chartType)
            {
                case ChartType.ColumnChart:
                case ChartType.StackColumnChart:
                // StepAreaChart took the date-based table above, yet it shares the column-style
                // gradient here.
                case ChartType.StepAreaChart:
                    for (int i = 0; i < paintElements.Length; i++)
                    {
                        // The palette colour fades to white with a horizontal bump. The bar types
                        // below use the vertical one.
                        paintElements[i] = new PaintElement(customPalette[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump);
                    }
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);
                    break;

                case ChartType.BarChart:
                case ChartType.StackBarChart:
                    for (int i = 0; i < paintElements.Length; i++)
                    {
                        paintElements[i] = new PaintElement(customPalette[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.VerticalBump);
                    }
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);
                    break;

                case ChartType.BubbleChart:
                    for (int i = 0; i < paintElements.Length; i++)
                    {
                        // Bubble and doughnut reverse the colour order, with white first and the
                        // palette colour second.
                        paintElements[i] = new PaintElement(Color.White, customPalette[i], Infragistics.UltraChart.Shared.Styles.GradientStyle.Circular);
                    }
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);
                    break;

                case ChartType.ColumnLineChart:
                    for (int i = 0; i < paintElements.Length; i++)
                    {
                        paintElements[i] = new PaintElement(customPalette[i], Color.White, Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump);
                        // Only this case widens the stroke.
                        paintElements[i].StrokeWidth = 2;
                    }
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);

                    break;

                case ChartType.DoughnutChart:
                    for (int i = 0; i < paintElements.Length; i++)
                    {
                        paintElements[i] = new PaintElement(Color.White, customPalette[i], Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal);
                    }
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomSkin);
                    break;

                default:
                    paintElements = null;
                    component.SetProperty("ColorModel.ModelStyle", Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear);
                    break;
            }

            // The array is null only after the default case, in which case no skin elements are
            // sent.
            if (paintElements != null)
            {
                component.SetProperty("ColorModel.Skin.PaintElement", paintElements);
            }

            // Only the two stacked 2D types set ApplyRowWise to false. Every other type sets it to
            // true, including types that got no skin.
            switch (chartType)
            {
                case ChartType.StackBarChart:
                case ChartType.StackColumnChart:
                    component.SetProperty("ColorModel.Skin.ApplyRowWise", false);
                    break;
                default:
                    component.SetProperty("ColorModel.Skin.ApplyRowWise", true);
                    break;
            }

            switch (chartType)
            {
                case ChartType.BarChart:
                case ChartType.BubbleChart:
                case ChartType.ScatterChart:
                case ChartType.ScatterLineChart:
                case ChartType.StackBarChart:
                    // The custom format "00.00" keeps at least two digits before the point and
                    // exactly two after it, so 5 shows as 05.00 and 1234.5 as 1234.50.
                    component.SetProperty("Axis.X.Labels.ItemFormatString", "<DATA_VALUE:00.00>");
                    break;
                case ChartType.CandleChart:
                case ChartType.StepLineChart:
                case ChartType.StepAreaChart:
                    // "d" is the short date format of the current culture, which suits the
                    // date-based table chosen above.
                    component.SetProperty("Axis.X.Labels.ItemFormatString", "<ITEM_LABEL:d>");
                    break;

                case ChartType.RadarChart:
                    // Rotated
                    component.SetProperty("Data.SwapRowsAndColumns", true);
                    component.SetProperty("RadarChart.SplineTension", 0.4F);
                    break;

                case ChartType.SplineChart:
                case ChartType.SplineAreaChart:
                    // Both tension keys are set whichever of the two spline types is chosen, so
                    // switching between them keeps a tension of 0.3.
                    component.SetProperty("SplineChart.SplineTension", 0.3F);
                    component.SetProperty("SplineAreaChart.SplineTension", 0.3F);
                    break;
                // These types fall through to the default and change nothing here.
                // StackColumnChart, DoughnutChart and ColumnLineChart were already handled in the
                // earlier switches.
                case ChartType.StackColumnChart:
                case ChartType.Stack3DColumnChart:
                case ChartType.Stack3DBarChart:
                case ChartType.DoughnutChart:
                case ChartType.ColumnLineChart:
                default:
                    break;
            }

        }
    }
}
