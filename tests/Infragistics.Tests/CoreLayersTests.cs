using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>InfragisticsUltraChartCoreLayers: DiscreteColorLegendLayer fills a scene graph with a box and a label per legend entry.</summary>
	public class CoreLayersTests
	{
		private static List<string> Legend(TestChart chart, DataTable table, out List<Box> boxes)
		{
			ChartCore core = new ChartCore(chart, new ChartDataModel(table), new Rectangle(0, 0, 400, 300));
			SceneGraph scene = new SceneGraph();
			new DiscreteColorLegendLayer(chart, core).FillSceneGraph(scene);
			boxes = new List<Box>();
			List<string> labels = new List<string>();
			foreach (Primitive p in scene)
			{
				if (p is Box && p.Row >= 0)
					boxes.Add((Box)p);
				else if (p is Text)
					labels.Add(((Text)p).text);
			}
			return labels;
		}

		[Fact]
		public void PieLegendHasAnEntryPerRowWithSmallSlicesGroupedAsOthers()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Gear", typeof(string));
			table.Columns.Add("Time", typeof(double));
			foreach (object[] row in new[] { new object[] { "First", 50.0 }, new object[] { "Second", 30.0 }, new object[] { "Third", 18.0 }, new object[] { "Fourth", 2.0 } })
				table.Rows.Add(row);
			TestChart chart = new TestChart();
			chart.ChartType = ChartType.PieChart;
			chart.Legend.Visible = true;

			List<Box> boxes;
			Assert.Equal(new[] { "First", "Second", "Third", "Others" }, Legend(chart, table, out boxes));
			Assert.Equal(4, boxes.Count);
			Assert.NotEqual(boxes[0].fillColor, boxes[1].fillColor);

			chart.PieChart.OthersCategoryPercent = 0;
			Assert.Equal(new[] { "First", "Second", "Third", "Fourth" }, Legend(chart, table, out boxes));
		}

		[Fact]
		public void ColumnLegendHasAnEntryPerSeries()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Run", typeof(string));
			table.Columns.Add("Power", typeof(double));
			table.Columns.Add("Torque", typeof(double));
			table.Rows.Add("1", 100.0, 200.0);
			TestChart chart = new TestChart();
			chart.ChartType = ChartType.ColumnChart;

			List<Box> boxes;
			Assert.Equal(new[] { "Power", "Torque" }, Legend(chart, table, out boxes));
			Assert.Equal(new[] { 0, 1 }, boxes.ConvertAll(b => b.Column));
			Assert.Equal(255, boxes[1].fillColor.A);
		}
	}
}
