// Stand-in for Infragistics.UltraChart.Core.ColorModel: the colour models that give each data item its fill and outline
// from the chart's ColorAppearance.
using System;
using System.Drawing;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Core.ColorModel
{
	public interface IColorModel
	{
		Color getFillColor(int row, int column, double value);
		Color getOutlineColor(int row, int column, double value);
	}

	/// <summary>One colour per row (or per column): the custom palette in turn for the custom models, else a range from
	/// ColorBegin to ColorEnd.</summary>
	public class SimpleColorModel : IColorModel
	{
		protected readonly ColorAppearance appearance;
		protected readonly IChartData data;
		private readonly bool colorByRow;

		public SimpleColorModel(ColorAppearance appearance, IChartData data, bool colorByRow)
		{
			this.appearance = appearance;
			this.data = data;
			this.colorByRow = colorByRow;
		}

		public bool GetColorByRow() { return colorByRow; }

		public virtual Color getFillColor(int row, int column, double value)
		{
			int index = colorByRow ? row : column;
			int count = colorByRow ? data.GetRowCount() : data.GetColumnCount();
			Color[] palette = appearance.CustomPalette;
			bool custom = appearance.ModelStyle == Shared.Styles.ColorModels.CustomLinear || appearance.ModelStyle == Shared.Styles.ColorModels.CustomRandom;
			if (custom && palette != null && palette.Length > 0)
				return WithAlpha(palette[Math.Max(0, index) % palette.Length]);
			return Blend(count > 1 ? (double)index / (count - 1) : 0);
		}

		/// <summary>The fill darkened.</summary>
		public Color getOutlineColor(int row, int column, double value)
		{
			Color c = getFillColor(row, column, value);
			return Color.FromArgb(c.A, c.R * 2 / 3, c.G * 2 / 3, c.B * 2 / 3);
		}

		/// <summary>The colour at position t (0 to 1) from ColorBegin to ColorEnd.</summary>
		protected Color Blend(double t)
		{
			Color a = appearance.ColorBegin, b = appearance.ColorEnd;
			t = Math.Max(0, Math.Min(1, t));
			return WithAlpha(Color.FromArgb((int)(a.R + (b.R - a.R) * t), (int)(a.G + (b.G - a.G) * t), (int)(a.B + (b.B - a.B) * t)));
		}

		protected Color WithAlpha(Color c)
		{
			return Color.FromArgb(appearance.AlphaLevel, c);
		}

		/// <summary>The smallest and largest values of the data.</summary>
		protected void GetRange(out double min, out double max)
		{
			min = double.MaxValue;
			max = double.MinValue;
			for (int r = 0; r < data.GetRowCount(); r++)
				for (int c = 0; c < data.GetColumnCount(); c++)
				{
					double v = data.GetValue(r, c);
					min = Math.Min(min, v);
					max = Math.Max(max, v);
				}
			if (min > max)
				min = max = 0;
		}
	}

	/// <summary>Colour by data value: from ColorBegin at the smallest value to ColorEnd at the largest.</summary>
	public class DataValueLinearColorModel : SimpleColorModel
	{
		public DataValueLinearColorModel(ColorAppearance appearance, IChartData data) : base(appearance, data, false) { }

		public override Color getFillColor(int row, int column, double value)
		{
			double min, max;
			GetRange(out min, out max);
			return Blend(max > min ? (value - min) / (max - min) : 0);
		}
	}

	/// <summary>Colour by data value: the value range split into equal parts, one per custom palette colour.</summary>
	public class DataValueCustomColorModel : SimpleColorModel
	{
		public DataValueCustomColorModel(ColorAppearance appearance, IChartData data) : base(appearance, data, false) { }

		public int CustomPaletteLength
		{
			get { return appearance.CustomPalette == null ? 0 : appearance.CustomPalette.Length; }
		}

		public double GetItemRangeBottomAt(int i)
		{
			double min, max;
			GetRange(out min, out max);
			return min + (max - min) * i / Math.Max(1, CustomPaletteLength);
		}

		public double GetItemRangeTopAt(int i)
		{
			return GetItemRangeBottomAt(i + 1);
		}

		public override Color getFillColor(int row, int column, double value)
		{
			int n = CustomPaletteLength;
			if (n == 0)
				return Blend(0);
			int i = 0;
			while (i < n - 1 && value >= GetItemRangeTopAt(i))
				i++;
			return WithAlpha(appearance.CustomPalette[i]);
		}
	}
}
