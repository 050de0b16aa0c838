using System.Drawing;
using System.IO;
using System.Xml;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Infragistics.Tests
{
	/// <summary>InfragisticsUltraChart: appearances built, persisted with XmlPersist and read back.</summary>
	public class UltraChartTests
	{
		[Fact]
		public void AxisLegendAndTitleSettingsSurviveXmlPersist()
		{
			TestChart chart = new TestChart();
			chart.Axis.X.LineThickness = 3;
			chart.Axis.Y.Extent = 55;
			chart.Axis.Y.Labels.ItemFormatString = "<DATA_VALUE:0.0>";
			chart.Axis.Y.MajorGridLines.Color = Color.Red;
			chart.Legend.Visible = true;
			chart.Legend.Location = LegendLocation.Bottom;
			chart.Legend.SpanPercentage = 30;
			chart.Legend.Margins.Left = 12;
			chart.TitleTop.Text = "Dyno run";
			chart.TitleTop.FontColor = Color.Blue;
			chart.TitleTop.HorizontalAlign = StringAlignment.Center;
			Assert.True(chart.Invalidations > 0);

			StringWriter xml = new StringWriter();
			XmlPersist.Persist(chart, xml);

			TestChart loaded = new TestChart();
			XmlPersist.UnPersist(loaded, new XmlTextReader(new StringReader(xml.ToString())));

			Assert.Equal(3, loaded.Axis.X.LineThickness);
			Assert.Equal(55, loaded.Axis.Y.Extent);
			Assert.Equal("<DATA_VALUE:0.0>", loaded.Axis.Y.Labels.ItemFormatString);
			Assert.Equal(Color.Red.ToArgb(), loaded.Axis.Y.MajorGridLines.Color.ToArgb());
			Assert.Equal(chart.Axis.X.Extent, loaded.Axis.X.Extent);
			Assert.True(loaded.Legend.Visible);
			Assert.Equal(LegendLocation.Bottom, loaded.Legend.Location);
			Assert.Equal(30, loaded.Legend.SpanPercentage);
			Assert.Equal(12, loaded.Legend.Margins.Left);
			Assert.Equal(DefaultConstants.D_LegendMargins.Top, loaded.Legend.Margins.Top);
			Assert.Equal("Dyno run", loaded.TitleTop.Text);
			Assert.Equal(Color.Blue.ToArgb(), loaded.TitleTop.FontColor.ToArgb());
			Assert.Equal(StringAlignment.Center, loaded.TitleTop.HorizontalAlign);
		}
	}
}
