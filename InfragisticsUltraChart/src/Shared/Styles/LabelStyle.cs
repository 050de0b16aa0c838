/*
 * Holds the settings for drawing a chart label: font, color, wrapping, clipping, best-fit sizing,
 * horizontal and vertical alignment, orientation, rotation angle, flip and an integer offset. Most
 * fields start from DefaultConstants values, while flip starts false and the offset starts at
 * zero. Copy builds a new LabelStyle through the eight-argument constructor and then sets the four
 * values that constructor does not take.
 */
namespace Infragistics.UltraChart.Shared.Styles
{
    #region Using Directives

    using System;
    using System.Text;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Drawing.Text;
    using Infragistics.UltraChart.Shared;
    using Infragistics.UltraChart.Resources.Appearance;
    using Infragistics.UltraChart.Shared.Serializations;
    using Infragistics.UltraChart.Shared.Events;
    using Infragistics.Shared.Serialization;
    using Infragistics.UltraChart.Resources;
    using System.Runtime.CompilerServices;
    using RuntimeResources = Infragistics.UltraChart.Resources.SR;

    #endregion

	#region LabelStyle Class

	[Serializable]
	public class LabelStyle 
	{
		#region Instance Variables

		/// <summary>
		/// Integer offset exposed as Dx and Dy. Both start at zero and are set only through those
		/// properties or by Copy.
		/// </summary>
		private int dx, dy;

		private System.Drawing.Font fontStyle  = Infragistics.UltraChart.Resources.DefaultConstants.D_TextFont;
		private System.Drawing.Color fontColor  = Infragistics.UltraChart.Resources.DefaultConstants.D_TextColor; 
		private bool wrapText = Infragistics.UltraChart.Resources.DefaultConstants.D_TextWrapText;
		private bool clipText = Infragistics.UltraChart.Resources.DefaultConstants.D_TextClipText;
		private bool fontSizeBestFit = Infragistics.UltraChart.Resources.DefaultConstants.D_TextFontSizeBestFit;
		private System.Drawing.StringAlignment horizontalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_TextHorizontalAlign;
		private System.Drawing.StringAlignment verticalAlign = Infragistics.UltraChart.Resources.DefaultConstants.D_TextVerticalAlign;
		private TextOrientation orientation = Infragistics.UltraChart.Resources.DefaultConstants.D_TextOrientation;
		/// <summary>
		/// Set only through RotationAngle or Copy. No range check is applied, so any int, including
		/// negative values or values above 360, is stored as given.
		/// </summary>
		private int rotationAngle = Infragistics.UltraChart.Resources.DefaultConstants.D_TextRotationAngle;
		private bool flip = false;

		#endregion

		#region Constructor

		public LabelStyle( )
		{
		}

		/// <summary>
		/// Rotation angle, flip and offset keep their defaults.
		/// </summary>
		public LabelStyle( System.Drawing.Font font, Color color, bool wrap, bool clip, bool bestFit, StringAlignment h, StringAlignment v, TextOrientation orient )
		{
			this.fontStyle = font;
			this.fontColor = color;
			this.wrapText = wrap;
			this.clipText = clip;
			this.fontSizeBestFit = bestFit;
			this.horizontalAlign = h;
			this.verticalAlign = v;
			this.orientation = orient;
		}

		
		#endregion
	
		#region Methods
										
		/// <summary>
		/// The copy shares the same Font object as this style, because Font is a class. Colors,
		/// alignments, flags and numbers are value types, so changing them on the copy leaves the
		/// original unchanged.
		/// </summary>
		public LabelStyle Copy()
		{
			LabelStyle tmp = new LabelStyle( fontStyle, fontColor, wrapText, clipText, fontSizeBestFit, horizontalAlign, verticalAlign, orientation);
			// The constructor does not take these values, so they are copied after it runs.
			tmp.rotationAngle = this.rotationAngle;
			tmp.flip = this.flip;
			tmp.dx = this.dx;
			tmp.dy = this.dy;
			return tmp;
		}
		
		#endregion

		#region Properties

		/// <summary>
		/// The setter stores the value as given, with no null check, so a null font is kept and
		/// returned by the getter.
		/// </summary>
		public Font Font
		{
			get
			{
				return this.fontStyle;
			}
			set
			{
				this.fontStyle = value;
			}
		}

		public System.Drawing.Color FontColor
		{
			get
			{
				return this.fontColor;
			}
			set
			{
				this.fontColor = value;
			}
		}

		public bool WrapText
		{
			get
			{
				return this.wrapText;
			}
			set
			{
				this.wrapText = value;
			}
		}

		public StringAlignment HorizontalAlign
		{
			get
			{
				return this.horizontalAlign;
			}
			set
			{
				this.horizontalAlign = value;
			}
		}

		public StringAlignment VerticalAlign
		{
			get
			{
				return this.verticalAlign;
			}
			set
			{
				this.verticalAlign = value;
			}
		}

		public bool ClipText
		{
			get
			{
				return this.clipText;
			}
			set
			{
				this.clipText = value;
			}
		}

		public TextOrientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				this.orientation = value;
			}
		
		}

		public int RotationAngle
		{
			get
			{
				return this.rotationAngle;
			}
			set
			{
				this.rotationAngle = value;
			}
		}

		public bool FontSizeBestFit
		{
			get
			{
				return this.fontSizeBestFit;
			}
			set
			{
				this.fontSizeBestFit = value;
			}
		}

		#endregion

		#region Instance Methods

		/// <summary>
		/// Returns a fixed localized resource string rather than a description of the settings, so
		/// styles that differ print the same text.
		/// </summary>
		public override string ToString( )
		{
			return Infragistics.UltraChart.Resources.SR.GetString( "SR_56" );
		}

		public bool Flip
		{
			get { return flip; }
			set { flip = value; }
		}

		public int Dx
		{
			get { return dx; }
			set { dx = value; }
		}


		public int Dy
		{
			get { return dy; }
			set { dy = value; }
		}


		#endregion
	}

	#endregion
}
