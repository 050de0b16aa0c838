#region Using directives

using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;

using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Editor;

using System.Web.UI;
#endregion

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A class for chart color settings
	/// </summary>
	/// <remarks>The ColorAppearance class contains color-related settings that are used in drawing the chart. The class has settings to specify the color or colors used, and it also has settings for transparency, grayscaling, and skins. Use the ColorModels class to set the appearance and color attributes of any chart that supports the ColorAppearance class.</remarks>
	public class ColorAppearance : ChartAppearance
	{
		//Declaration
		private SkinAppearance mSkinAppearance;

		// Color Properties
		private ColorModels colorModel = DefaultConstants.D_ColorModel;
		/// <summary>
		/// Scaling starts at None here but is compared against DefaultConstants.D_ColorScaling when
		/// deciding serialization, so the two must agree or an untouched chart will persist this
		/// value.
		/// </summary>
		private ColorScaling colorScaling = ColorScaling.None;
		private Color colorStart = DefaultConstants.D_ColorStart;
		private Color colorEnd = DefaultConstants.D_ColorEnd;
		private bool grayscale = DefaultConstants.D_ColorGrayscale;
		private byte alpha = DefaultConstants.D_ColorAlpha;
		
		//array that represents the custom color palette
		private Color[] palette = new Color[1];
		
		//Constructors
		/// <summary>
		/// A class for chart color settings.
		/// </summary>
		public ColorAppearance() : base()
		{
			//Dirty the object by default
			this.dirty = true;

			//Need to construct the skin object
			mSkinAppearance = new SkinAppearance();
		}

		/// <summary>
		/// Constructor for a color settings appearance object
		/// </summary>
		/// <param name="component">The controlling component</param>
		public ColorAppearance(IChartComponent component) : base(component)
		{
			//Dirty the object by default
			this.dirty = true;

			//Need to construct the skin object
			mSkinAppearance = new SkinAppearance(component);
		}

		//Custom Properties
		/// <summary>
		/// Object that sets chart colors based on a Windows XP Theme
		/// </summary>
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_17")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public SkinAppearance Skin
		{
			get 
			{				
				return mSkinAppearance; 
			}
			set 
			{
				// A null skin is replaced by a fresh one so ShouldSerializeSkin and
				// ShouldSerialize can call into mSkinAppearance without a null check.
				if (value == null)
				{
					value = new SkinAppearance(this.component);
				}
				mSkinAppearance = value;

				// Unlike the other setters this passes true as the first argument and does not set
				// dirty itself.
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Determine if we should serialize the skin object
		/// </summary>
		protected bool ShouldSerializeSkin()
		{
			return mSkinAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Reset the skin object
		/// </summary>
		public void ResetSkin()
		{
			// Assigning null goes through the Skin setter, which builds a new default skin and
			// triggers the update.
			this.Skin = null;
		}

		/// <summary>
		/// Sets the default color model used to fill the chart
		/// </summary>
		/// <remarks>You can use the ModelStyle enumeration to select a color model for the Fill method. The Fill method allows you to fill a chart with colors based on predefined models, and you can also modify the colors using the ColorScaling enumeration and the Gray method.</remarks>		
		/// <seealso cref="Infragistics.UltraChart.Shared.Styles.ColorScaling"/>
		[LocalizedDescription("SR_62")]
		[NotifyParentProperty(true)]
		public ColorModels ModelStyle
		{
			get 
			{
				return this.colorModel; 
			}
			set 
			{ 
				this.colorModel = value;
				// Marking the object dirty before UpdateAll lets the update see that colours must
				// be rebuilt.
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the ModelStyle should be serialized
		/// </summary>
		protected bool ShouldSerializeModelStyle()
		{
			return (this.colorModel != DefaultConstants.D_ColorModel);
		}

		/// <summary>
		/// Sets how colors are modified when the Fill method is used with the ColorModel property
		/// </summary>
		/// <remarks>The Fill method allows you to fill a chart with colors based on predefined models, and you can also modify the colors using the ColorScaling enumeration and the Gray method.</remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_63")]
		public ColorScaling Scaling
		{
			get
			{
				return this.colorScaling; 
			}
			set 
			{ 
				this.colorScaling = value; 
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the Scaling should be serialized
		/// </summary>
		protected bool ShouldSerializeScaling()
		{
			return (this.colorScaling != DefaultConstants.D_ColorScaling);
		}

		/// <summary>
		/// Gets or sets the color used to begin a color gradient when using ColorModels.GradientModel
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_64")]
		public Color ColorBegin
		{
			get 
			{
				return this.colorStart;
			}
			set 
			{ 
				this.colorStart = value; 
				this.dirty = true;				
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the Color Begin should be serialized
		/// </summary>
		protected bool ShouldSerializeColorBegin()
		{
			return (this.colorStart != DefaultConstants.D_ColorStart);
		}

		/// <summary>
		/// Gets or sets the color used to end a color gradient when using ColorModels.GradientModel
		/// </summary>
		[LocalizedDescription("SR_65")]
		[NotifyParentProperty(true)]
		public Color ColorEnd
		{
			get 
			{
				return this.colorEnd;
			}
			set 
			{ 
				this.colorEnd = value; 
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the color end should be serialized
		/// </summary>
		protected bool ShouldSerializeColorEnd()
		{
			return (this.colorEnd != DefaultConstants.D_ColorEnd);
		}

		/// <summary>
		/// Gets or sets a value indicating whether a color gradient is non-gray, or completely composed of shades of gray
		/// </summary>
		[LocalizedDescription("SR_66")]
		[NotifyParentProperty(true)]
		public bool Grayscale
		{
			get 
			{
				return this.grayscale;
			}
			set 
			{ 
				this.grayscale = value; 
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the Grayscale property should be serialized
		/// </summary>
		protected bool ShouldSerializeGrayscale()
		{
			return (this.grayscale != DefaultConstants.D_ColorGrayscale);
		}

		/// <summary>
		/// Gets or sets the value that determines how transparent a chart is.  
		/// </summary>
		/// <remarks>A value of 255 signifies fully opaque and 0 is fully transparent.</remarks>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_67")]
		[Editor(typeof(OpacityEditor), typeof(UITypeEditor))]
		public byte AlphaLevel
		{
			get 
			{
				return this.alpha;
			}
			set 
			{ 
				this.alpha = value;
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the AlphaLevel should be serialized
		/// </summary>
		protected bool ShouldSerializeAlphaLevel()
		{
			return (this.alpha != DefaultConstants.D_ColorAlpha);
		}

		/// <summary>
		/// Gets or sets the colors used as a user-defined Palette
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_68")]
		[TypeConverter(typeof(CollectionConverter))]
		public Color[] CustomPalette
		{
			get 
			{				
				return this.palette; 
			}
			set 
			{
				// Null is stored as given, so readers of CustomPalette must handle a null array;
				// ShouldSerializeCustomPalette already does.
				if (value != null)
				{
					//set palette
					this.palette = value;

					//convert color names into rgb format
					ConvertPaletteFromNameToRGBForWeb();
				}
				else
					this.palette = null;
				// The palette is assigned by reference, and the name-to-RGB conversion rewrites
				// the caller's array in place.
				this.dirty = true;
				UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Determine if the CustomPalette should be serialized
		/// </summary>
		protected bool ShouldSerializeCustomPalette()
		{
			if (this.palette == null)
				return false;

			// A single Color.Empty entry is the same shape as the initial one-element array, so it
			// counts as unset and is not persisted.
			if (this.palette.Length == 1 && this.palette[0] == Color.Empty)
				return false;

			return true;
		}

		/// <summary>
		/// Determines whether a value needs to be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// The object is persisted if any single colour setting or the skin differs from its
			// default.
			return this.ShouldSerializeAlphaLevel() ||
				this.ShouldSerializeColorBegin() ||
				this.ShouldSerializeColorEnd() ||
				this.ShouldSerializeCustomPalette() ||
				this.ShouldSerializeGrayscale() ||
				this.ShouldSerializeModelStyle() ||
				this.ShouldSerializeScaling() ||
				this.mSkinAppearance.ShouldSerialize();
		}

		//Method to convert custom palette name into rgb
		private void ConvertPaletteFromNameToRGBForWeb()
		{
			// Runs on every CustomPalette assignment that is not null, including an empty array,
			// where the loop does nothing.
			int paletteLen = this.palette.Length;

			for (int i = 0; i < paletteLen; i++)
			{				
				//if color defined with name #FF0000
				if (this.palette[i].Name != null && this.palette[i].Name[0] == '#')
				{
					// A name starting with '#' is parsed as an HTML hex colour, so "#FF0000"
					// becomes the ARGB value 255,255,0,0.
					this.palette[i] = System.Drawing.ColorTranslator.FromHtml(this.palette[i].Name);
				}
				//color defined with color name Color.Red
				else 
				{
					// Rebuilding from ToArgb keeps the channels but drops the known-colour name,
					// so every entry ends up as a plain ARGB colour.
					this.palette[i] = System.Drawing.Color.FromArgb( this.palette[i].ToArgb() );
				}
			}			
		}

		//Overriden Methods

		/// <summary>
		/// Overrides the ToString method.  Returns a user interface label for the collection
		/// </summary>
		/// <returns>The user interface label as string</returns>
		public override string ToString()
		{
			// Builds a label such as the model name, then ",Scaling" only when scaling is not
			// None, then the localized grayscale text when grayscale is on.
			return this.colorModel.ToString() + 
				((this.Scaling != ColorScaling.None) ? "," + this.Scaling.ToString() : "") +
				((this.grayscale) ? "," + SR.GetString("SR_190") : "");
		}
	}
}
