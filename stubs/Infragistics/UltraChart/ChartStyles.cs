// Stand-in for the chart library's style and paint classes that InfragisticsUltraChart's appearances use: Shared.Styles.Margins and
// LineStyle, Resources.Appearance.PaintElement(Collection), DrillElement and DrillDownID, and the part of the partial
// DataAppearance that InfragisticsUltraChart calls but does not hold (ShouldSerializeUseMinMax). Compiled into InfragisticsUltraChart's assembly.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>Space left around an element, in pixels.</summary>
	[Serializable]
	public class Margins
	{
		public int Left, Right, Top, Bottom;

		public Margins(int left, int right, int top, int bottom)
		{
			Left = left;
			Right = right;
			Top = top;
			Bottom = bottom;
		}

		public Margins(Margins margins) : this(margins.Left, margins.Right, margins.Top, margins.Bottom) { }
	}

	/// <summary>How a line is drawn and how its end looks.</summary>
	[Serializable]
	public class LineStyle
	{
		public LineDrawStyle DrawStyle = LineDrawStyle.Solid;
		public LineCapStyle EndStyle = LineCapStyle.NoAnchor;

		public LineStyle() { }

		public LineStyle(LineDrawStyle drawStyle, LineCapStyle endStyle)
		{
			DrawStyle = drawStyle;
			EndStyle = endStyle;
		}
	}
}

namespace Infragistics.UltraChart.Resources.Appearance
{
	public partial class DataAppearance
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeUseMinMax()
		{
			return useMinMax;
		}
	}

	/// <summary>How an area is filled and outlined (defaults as in DefaultPaintElement).</summary>
	[TypeConverter(typeof(PaintElementConverter))]
	[Serializable]
	public class PaintElement : AppearanceHelper
	{
		private Color fill, fillStopColor, stroke;
		private byte fillOpacity, fillStopOpacity, strokeOpacity;
		private int strokeWidth;
		private bool shadow;
		private WrapMode imageWrapMode;
		private FillHatchStyle hatch;
		private GradientStyle fillGradientStyle;
		private PaintElementType elementType;
		private ImageFitStyle imageFitStyle;
		[NonSerialized] private DefaultPaintElement defaults;

		public PaintElement() { ResetAll(); }

		public PaintElement(ChartAppearance parent, string property) : base(parent, property) { ResetAll(); }

		/// <summary>Its defaults are those of defaults instead of the generic ones.</summary>
		internal PaintElement(ChartAppearance parent, string property, DefaultPaintElement defaults) : base(parent, property)
		{
			this.defaults = defaults;
			ResetAll();
		}

		/// <summary>A gradient fill from fill to fillStopColor.</summary>
		public PaintElement(Color fill, Color fillStopColor, GradientStyle gradientStyle) : this()
		{
			this.fill = fill;
			this.fillStopColor = fillStopColor;
			fillGradientStyle = gradientStyle;
			elementType = PaintElementType.Gradient;
		}

		public Color Fill { get { return fill; } set { fill = value; Changed(); } }
		public Color FillStopColor { get { return fillStopColor; } set { fillStopColor = value; Changed(); } }
		public byte FillOpacity { get { return fillOpacity; } set { fillOpacity = value; Changed(); } }
		public byte FillStopOpacity { get { return fillStopOpacity; } set { fillStopOpacity = value; Changed(); } }
		public Color Stroke { get { return stroke; } set { stroke = value; Changed(); } }
		public byte StrokeOpacity { get { return strokeOpacity; } set { strokeOpacity = value; Changed(); } }
		public int StrokeWidth { get { return strokeWidth; } set { strokeWidth = value; Changed(); } }
		public bool Shadow { get { return shadow; } set { shadow = value; Changed(); } }
		public WrapMode ImageWrapMode { get { return imageWrapMode; } set { imageWrapMode = value; Changed(); } }
		public FillHatchStyle Hatch { get { return hatch; } set { hatch = value; Changed(); } }
		public GradientStyle FillGradientStyle { get { return fillGradientStyle; } set { fillGradientStyle = value; Changed(); } }
		public PaintElementType ElementType { get { return elementType; } set { elementType = value; Changed(); } }
		public ImageFitStyle ImageFitStyle { get { return imageFitStyle; } set { imageFitStyle = value; Changed(); } }

		private void Changed()
		{
			SetDirty(true);
			UpdateParentProperty();
			UpdateAll(false, true);
		}

		/// <summary>True when any setting differs from its default.</summary>
		public bool ShouldSerialize()
		{
			PaintElement d = new PaintElement();
			d.defaults = defaults;
			d.ResetAll();
			return fill != d.fill || fillStopColor != d.fillStopColor || stroke != d.stroke || fillOpacity != d.fillOpacity ||
				fillStopOpacity != d.fillStopOpacity || strokeOpacity != d.strokeOpacity || strokeWidth != d.strokeWidth ||
				shadow != d.shadow || imageWrapMode != d.imageWrapMode || hatch != d.hatch ||
				fillGradientStyle != d.fillGradientStyle || elementType != d.elementType || imageFitStyle != d.imageFitStyle;
		}

		/// <summary>Every setting back to its default.</summary>
		public void ResetAll()
		{
			fill = fillStopColor = Color.Transparent;
			stroke = Color.Black;
			fillOpacity = fillStopOpacity = strokeOpacity = 255;
			strokeWidth = 1;
			shadow = false;
			imageWrapMode = WrapMode.Tile;
			hatch = FillHatchStyle.None;
			fillGradientStyle = GradientStyle.None;
			elementType = PaintElementType.SolidFill;
			imageFitStyle = ImageFitStyle.StretchedFit;
			if (defaults == null)
				return;
			fill = defaults.Fill;
			fillStopColor = defaults.FillStopColor;
			stroke = defaults.Stroke;
			fillOpacity = defaults.FillOpacity;
			fillStopOpacity = defaults.FillStopOpacity;
			strokeOpacity = defaults.StrokeOpacity;
			strokeWidth = defaults.StrokeWidth;
			shadow = defaults.Shadow;
			imageWrapMode = defaults.ImageWrapMode;
			hatch = defaults.Hatch;
			fillGradientStyle = defaults.FillGradientStyle;
			elementType = defaults.ElementType;
			imageFitStyle = defaults.ImageFitStyle;
		}
	}

	/// <summary>The paint elements of a skin.</summary>
	public class PaintElementCollection : CollectionBase
	{
		public IChartComponent Component { get; set; }
		public PaintElement this[int index] { get { return (PaintElement)InnerList[index]; } }

		public int Add(PaintElement element)
		{
			element.SetComponent(Component);
			return InnerList.Add(element);
		}
	}

	/// <summary>The data item (row and column) a drill-down starts from.</summary>
	[Serializable]
	public class DrillDownID
	{
		public DrillDownID() { }
		public DrillDownID(int row, int column) { Row = row; Column = column; }
		public int Row { get; set; }
		public int Column { get; set; }
	}

	/// <summary>What clicking a data item drills down to: a chart type and data source, and a handler.</summary>
	[Serializable]
	public class DrillElement
	{
		public DrillDownID ID { get; set; } = new DrillDownID();
		public ChartType ChartType { get; set; }
		public object DataSource { get; set; }
		public IDrillDown DrillDown { get; set; }
	}
}
