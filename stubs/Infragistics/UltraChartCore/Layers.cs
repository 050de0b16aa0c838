// Stand-in for the chart core (Infragistics.UltraChart.Core.ChartCore) and its layer bases (Core.Layers: Layer,
// LegendLayer, ChartLayer, PieLayer, Pie3DLayer): a layer fills the scene graph for its part of the chart.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.UltraChart.Core.ColorModel;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core
{
	/// <summary>A chart's data, colour model, bounds and label environment, shared by its layers.</summary>
	public class ChartCore
	{
		private readonly IChartComponent component;
		private readonly IChartData data;
		private readonly Hashtable environment = new Hashtable();
		private Rectangle bounds;

		public ChartCore(IChartComponent component, IChartData data, Rectangle bounds)
		{
			this.component = component;
			this.data = data;
			this.bounds = bounds;
		}

		public IChartComponent Component { get { return component; } }
		public IChartData Data { get { return data; } }
		public Rectangle Bounds { get { return bounds; } set { bounds = value; } }
		public ChartType ChartType { get { return component.ChartType; } }

		/// <summary>Values labels are formatted with ("ITEM_LABEL", "PERCENT_VALUE"...).</summary>
		public Hashtable Environment { get { return environment; } }

		/// <summary>The colour model of the ColorAppearance's model style; pie charts colour by row, others by column.</summary>
		public IColorModel ColorModel
		{
			get
			{
				ColorAppearance colors = (ColorAppearance)component.GetChartAppearance(ChartAppearanceTypes.Color);
				if (colors.ModelStyle == ColorModels.DataValueLinearRange)
					return new DataValueLinearColorModel(colors, data);
				if (colors.ModelStyle == ColorModels.DataValueCustomLinear)
					return new DataValueCustomColorModel(colors, data);
				bool pie = ChartType == ChartType.PieChart || ChartType == ChartType.PieChart3D || ChartType == ChartType.DoughnutChart;
				return new SimpleColorModel(colors, data, pie);
			}
		}

		/// <summary>The layer that draws the chart's data.</summary>
		public ChartLayer GetChartLayer()
		{
			switch (ChartType)
			{
				case ChartType.PieChart: return new PieLayer(component, this);
				case ChartType.PieChart3D: return new Pie3DLayer(component, this);
				case ChartType.DoughnutChart: return new ChartLayer(component, this, ChartAppearanceTypes.Doughnut);
				case ChartType.BarChart: return new ChartLayer(component, this, ChartAppearanceTypes.Bar);
				case ChartType.LineChart: return new ChartLayer(component, this, ChartAppearanceTypes.Line);
				case ChartType.AreaChart: return new ChartLayer(component, this, ChartAppearanceTypes.Area);
				default: return new ChartLayer(component, this, ChartAppearanceTypes.Column);
			}
		}
	}
}

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>A part of the chart that adds its primitives to the scene graph.</summary>
	public abstract class Layer
	{
		private readonly IChartComponent component;
		private readonly ChartCore core;
		protected IChartData data;
		protected IColorModel colorModel;
		protected string Path;

		protected Layer(IChartComponent component, ChartCore core)
		{
			this.component = component;
			this.core = core;
		}

		public IChartComponent ChartComponent { get { return component; } }
		public ChartCore ChartCore { get { return core; } }
		public ChartCore Core { get { return core; } }

		public abstract ChartAppearance GetAppearance();

		/// <summary>Takes the chart's current data and colour model.</summary>
		public virtual void FillSceneGraph(SceneGraph scene)
		{
			data = core.Data;
			colorModel = core.ColorModel;
		}
	}

	/// <summary>The layer of the chart's data.</summary>
	public class ChartLayer : Layer
	{
		private readonly ChartAppearanceTypes appearanceType;

		public ChartLayer(IChartComponent component, ChartCore core, ChartAppearanceTypes appearanceType) : base(component, core)
		{
			this.appearanceType = appearanceType;
			Path = "Chart";
		}

		public override ChartAppearance GetAppearance()
		{
			return ChartComponent.GetChartAppearance(appearanceType);
		}
	}

	public class PieLayer : ChartLayer
	{
		public PieLayer(IChartComponent component, ChartCore core) : base(component, core, ChartAppearanceTypes.Pie) { }
	}

	public class Pie3DLayer : ChartLayer
	{
		public Pie3DLayer(IChartComponent component, ChartCore core) : base(component, core, ChartAppearanceTypes.Pie3D) { }
	}

	/// <summary>The legend: a framed area beside the chart (by LegendAppearance's location, span and margins).</summary>
	public class LegendLayer : Layer
	{
		protected ChartLayer chart;
		/// <summary>Space between the frame and the entries.</summary>
		protected int boundsBuffer = 5;

		public LegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
			Path = "Legend";
		}

		public override ChartAppearance GetAppearance()
		{
			return ChartComponent.GetChartAppearance(ChartAppearanceTypes.Legend);
		}

		/// <summary>The legend's area: SpanPercentage of the chart at its Location, inside the margins.</summary>
		public Rectangle GetOuterDrawRect()
		{
			LegendAppearance legend = (LegendAppearance)GetAppearance();
			Rectangle b = ChartCore.Bounds;
			int w = b.Width * legend.SpanPercentage / 100, h = b.Height * legend.SpanPercentage / 100;
			Rectangle r;
			switch (legend.Location)
			{
				case LegendLocation.Left: r = new Rectangle(b.X, b.Y, w, b.Height); break;
				case LegendLocation.Top: r = new Rectangle(b.X, b.Y, b.Width, h); break;
				case LegendLocation.Bottom: r = new Rectangle(b.X, b.Bottom - h, b.Width, h); break;
				default: r = new Rectangle(b.Right - w, b.Y, w, b.Height); break;
			}
			MarginsAppearance m = legend.Margins;
			return Rectangle.FromLTRB(r.Left + m.Left, r.Top + m.Top, r.Right - m.Right, r.Bottom - m.Bottom);
		}

		/// <summary>Takes the chart layer and draws the legend's frame.</summary>
		public override void FillSceneGraph(SceneGraph scene)
		{
			base.FillSceneGraph(scene);
			chart = ChartCore.GetChartLayer();
			LegendAppearance legend = (LegendAppearance)GetAppearance();
			Box frame = new Box(GetOuterDrawRect());
			frame.fillColor = Color.FromArgb(legend.AlphaLevel, legend.BackgroundColor);
			frame.drawColor = legend.BorderThickness > 0 ? legend.BorderColor : Color.Transparent;
			frame.Path = Path;
			scene.Add(frame);
		}

		/// <summary>A legend for a colour range: steps from the smallest to the largest value, labelled at both ends.</summary>
		protected void FillSceneGraphLinearGradient(SceneGraph scene, bool horizontal)
		{
			LegendAppearance legend = (LegendAppearance)GetAppearance();
			Rectangle r = GetOuterDrawRect();
			r.Inflate(-boundsBuffer, -boundsBuffer);
			double min = double.MaxValue, max = double.MinValue;
			for (int row = 0; row < data.GetRowCount(); row++)
				for (int col = 0; col < data.GetColumnCount(); col++)
				{
					min = Math.Min(min, data.GetValue(row, col));
					max = Math.Max(max, data.GetValue(row, col));
				}
			if (min > max || r.Width <= 0 || r.Height <= 0)
				return;
			const int steps = 10;
			int labelHeight = (int)Util.Platform.GetStringSizePixels("0", legend.Font).Height;
			for (int i = 0; i < steps; i++)
			{
				Rectangle step = horizontal
					? new Rectangle(r.X + r.Width * i / steps, r.Y, r.Width / steps + 1, Math.Max(1, r.Height - labelHeight))
					: new Rectangle(r.X, r.Bottom - labelHeight - (r.Height - 2 * labelHeight) * (i + 1) / steps, r.Width / 3, (r.Height - 2 * labelHeight) / steps + 1);
				Box box = new Box(step);
				box.fillColor = box.drawColor = colorModel.getFillColor(-1, -1, min + (max - min) * i / (steps - 1));
				box.Path = Path;
				scene.Add(box);
			}
			double[] values = { min, max };
			Rectangle[] places = horizontal
				? new[] { new Rectangle(r.X, r.Bottom - labelHeight, r.Width / 2, labelHeight), new Rectangle(r.X + r.Width / 2, r.Bottom - labelHeight, r.Width / 2, labelHeight) }
				: new[] { new Rectangle(r.X + r.Width / 3, r.Bottom - labelHeight, r.Width * 2 / 3, labelHeight), new Rectangle(r.X + r.Width / 3, r.Y, r.Width * 2 / 3, labelHeight) };
			for (int i = 0; i < 2; i++)
			{
				Text t = new Text(places[i], values[i].ToString(), new LabelStyle());
				t.labelStyle.Font = legend.Font;
				t.labelStyle.FontColor = legend.FontColor;
				t.Path = Path;
				scene.Add(t);
			}
		}
	}
}
