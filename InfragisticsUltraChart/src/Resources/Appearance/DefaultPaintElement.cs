/*
 * Holds one fixed set of paint settings (fill and stroke colors, three opacity bytes, stroke
 * width, shadow, hatch, gradient, image wrap and fit, and element type) that other code can read
 * but not change. The constructor stores each value once, and each property only returns its
 * field, so an instance never changes after it is built.
 */
namespace Infragistics.UltraChart.Resources.Appearance
{
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Drawing2D;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Resources.Editor;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Styles;


	internal class DefaultPaintElement
	{
		private byte _fillStopOpacity = 255;
		private byte _fillOpacity = 255;
		private byte _strokeOpacity = 255;
		private int _strokeWidth = 1;
		private System.Drawing.Color _stroke = System.Drawing.Color.Black;
		private bool _shadow = false;
		private System.Drawing.Color _fill = Color.Transparent;
		private System.Drawing.Color _fillStopColor = Color.Transparent;
		private WrapMode _imageWrapMode = WrapMode.Tile;
		private FillHatchStyle _hatch = FillHatchStyle.None;
		private GradientStyle _gradientStyle = GradientStyle.None;
		private PaintElementType _elementType = PaintElementType.SolidFill;
		/// <summary>
		/// The constructor has no parameter for this field, so every instance keeps StretchedFit.
		/// </summary>
		private ImageFitStyle _ImageFitStyle = ImageFitStyle.StretchedFit;
		public byte FillStopOpacity{get{return _fillStopOpacity;}}
		public byte FillOpacity{get{return _fillOpacity;}}
		public byte StrokeOpacity{get{return _strokeOpacity;}}
		public int StrokeWidth{get{return _strokeWidth;}}
		public System.Drawing.Color Stroke{ get{return _stroke;}}
		public bool Shadow{ get{return _shadow;}}
		public System.Drawing.Color Fill {  get{ return _fill;	}}

		public Color FillStopColor{ get{return _fillStopColor;}}

		public WrapMode ImageWrapMode{ get{return _imageWrapMode;}}
		public FillHatchStyle Hatch{ get{return _hatch;}}
		public GradientStyle FillGradientStyle{ get{return _gradientStyle;}}
		public PaintElementType ElementType{ get{return _elementType;}}
		public ImageFitStyle ImageFitStyle{ get{return _ImageFitStyle;}}
		/// <summary>
		/// Each argument is stored exactly as passed, with no checks: a strokeWidth of 0 or below
		/// is kept, and the opacity bytes can only hold 0 to 255. The initializers above are
		/// overwritten for every field except _ImageFitStyle.
		/// </summary>
		public DefaultPaintElement
			(byte fillStopOpacity
			, byte fillOpacity
			, byte strokeOpacity
			, int strokeWidth
			, System.Drawing.Color stroke
			, bool shadow
			, System.Drawing.Color fill
			, System.Drawing.Color fillStopColor
			, WrapMode imageWrapMode
			, FillHatchStyle hatch
			, GradientStyle gradientStyle
			, PaintElementType elementType
			)
		{
			_fillStopOpacity = fillStopOpacity;
			_fillOpacity = fillOpacity;
			_strokeOpacity = strokeOpacity;
			_strokeWidth = strokeWidth;
			_stroke = stroke;
			_shadow = shadow;
			_fill = fill;
			_fillStopColor = fillStopColor;
			_imageWrapMode = imageWrapMode;
			_hatch = hatch;
			_gradientStyle = gradientStyle;
			_elementType = elementType;
		}
	}
}
