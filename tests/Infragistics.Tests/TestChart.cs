using System;
using System.Drawing;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Tests
{
	/// <summary>The chart contract as a chart control fulfils it: its appearances by name and by kind.</summary>
	public class TestChart : IChartComponent
	{
		public int Invalidations;

		public TestChart()
		{
			Axis = new ChartGridAppearance(this);
			Legend = new LegendAppearance(this);
			TitleTop = new TitleAppearance(this, TitleLocation.Top, TextOrientation.Horizontal);
			ColorModel = new ColorAppearance(this);
			Skin = new SkinAppearance(this);
			PieChart = new PieChartAppearance(this);
		}

		public ChartGridAppearance Axis { get; set; }
		public LegendAppearance Legend { get; set; }
		public TitleAppearance TitleTop { get; set; }
		public ColorAppearance ColorModel { get; set; }
		public SkinAppearance Skin { get; set; }
		public PieChartAppearance PieChart { get; set; }
		public ChartType ChartType { get; set; }

		public ChartAppearance GetChartAppearance(ChartAppearanceTypes appearanceType)
		{
			switch (appearanceType)
			{
				case ChartAppearanceTypes.Legend: return Legend;
				case ChartAppearanceTypes.TitleTop: return TitleTop;
				case ChartAppearanceTypes.Axis: return Axis;
				case ChartAppearanceTypes.Color: return ColorModel;
				case ChartAppearanceTypes.Skin: return Skin;
				case ChartAppearanceTypes.Pie: return PieChart;
				default: return null;
			}
		}

		public void ResizeAll() { }
		public void Invalidate(CacheLevel cacheLevel) { Invalidations++; }
		public ChartDataEventArgs GetChartInfoFromPoint(Point point) { return null; }
		public void OnAppearanceChanged() { }
		public bool IsDesignMode() { return false; }
		public void ResetDemoData() { }
		public object GetProperty(string propName) { return GetType().GetProperty(propName).GetValue(this, null); }
		public object SetProperty(string propName, object newValue) { GetType().GetProperty(propName).SetValue(this, newValue, null); return newValue; }
		public string[] UserLayerIndex { get; set; }
		public void DataValidity(bool validity, string info) { }
		public void DataValidity(bool validity, ChartDataInvalidEventArgs invalidArgs) { }
		public object GetComponentInfo() { return null; }
		public void Subscribe(string evtName, EventHandler handler) { }
		public bool DataBindMe { get; set; }
	}
}
