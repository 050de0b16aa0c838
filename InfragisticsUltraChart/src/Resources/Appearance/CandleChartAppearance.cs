/*
 * Holds the candle chart settings: colors for rising and falling ranges, for the wick and for the
 * volume bars, the wick thickness, whether the volume, high-low and open-close parts are shown,
 * and a SkipN count. Each setter stores its value without any range check and then calls
 * UpdateAll(false, true). Each property has a ShouldSerialize/Reset pair in the component-model
 * naming convention that compares against or restores a DefaultConstants value. The resets write
 * the field directly and do not call UpdateAll. ShouldSerialize() combines the nine comparisons to
 * report whether anything differs from its default.
 */
using System;
using Infragistics.UltraChart.Shared.Styles;
using System.Drawing;
using System.ComponentModel;

using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance 
{

	public class CandleChartAppearance : ChartTypeAppearance 
	{
		/// <summary>
		/// Unlike the bubble appearance, neither constructor wires up a text collection; all state
		/// lives in the fields initialized at the end of the class.
		/// </summary>
		public CandleChartAppearance() 
		{
		}

		public CandleChartAppearance(IChartComponent component) : base(component) 
		{
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_46")]
		public Color PositiveRangeColor 
		{
			get 
			{
				return positiverangecolor;
			}
			set 
			{
				this.positiverangecolor = value;
				this.UpdateAll(false, true);
			}
		}

		protected bool ShouldSerializePositiveRangeColor() 
		{
			// Color equality also compares how the color was made: if the default is a named
			// color, an equal ARGB value built with Color.FromArgb still counts as different and
			// is serialized.
			return (positiverangecolor != DefaultConstants.D_CandlePositiveRangeColor);
		}

		public void ResetPositiveRangeColor() 
		{
			// Writes the field directly, so this call does not refresh the chart through
			// UpdateAll.
			positiverangecolor = DefaultConstants.D_CandlePositiveRangeColor;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_47")]
		public Color NegativeRangeColor 
		{
			get 
			{
				return negativerangecolor;
			}
			set 
			{
				negativerangecolor = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeNegativeRangeColor() 
		{
			return (negativerangecolor != DefaultConstants.D_CandleNegativeRangeColor);
		}

		public void ResetNegativeRangeColor() 
		{
			negativerangecolor = DefaultConstants.D_CandleNegativeRangeColor;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_48")]
		public Color WickColor 
		{
			get 
			{
				return candlelinecolor;
			}
			set 
			{
				candlelinecolor = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeWickColor() 
		{
			return (candlelinecolor != DefaultConstants.D_CandleLineColor);
		}

		public void ResetWickColor() 
		{
			candlelinecolor = DefaultConstants.D_CandleLineColor;
		}

		[LocalizedDescription("SR_48")]
		[NotifyParentProperty(true)]
		public Color VolumeColor 
		{
			get 
			{
				return volumeBarColor;
			}
			set 
			{
				volumeBarColor = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeVolumeColor() 
		{
			return (volumeBarColor != DefaultConstants.D_CandleVolumeBarColor);
		}

		public void ResetVolumeColor() 
		{
			volumeBarColor = DefaultConstants.D_CandleVolumeBarColor;
		}

		/// <summary>
		/// The editor is named by an assembly-qualified string, so its type is resolved only when a
		/// designer asks for it.
		/// </summary>
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Infragistics.UltraChart.Resources.v4", "System.Drawing.Design.UITypeEditor, System.Drawing, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a"),LocalizedDescription("SR_49")]
		[NotifyParentProperty(true)]
		public int WickThickness 
		{
			get 
			{
				return candlelinethickness;
			}
			set 
			{
				// Any int is stored as given, including zero or negative thickness.
				candlelinethickness = value;
				UpdateAll(false, true);
			}
		}

		protected bool ShouldSerializeWickThickness() 
		{
			return (candlelinethickness != DefaultConstants.D_CandleLineThickness);
		}

		public void ResetWickThickness() 
		{
			candlelinethickness = DefaultConstants.D_CandleLineThickness;
		}

		[NotifyParentProperty(true), LocalizedDescription("SR_50")]
		public bool VolumeVisible 
		{
			get 
			{
				return showvolume;
			}
			set 
			{
				showvolume = value;
				UpdateAll(false, true);
			}
		}

		protected bool ShouldSerializeVolumeVisible() 
		{
			return (showvolume != DefaultConstants.D_CandleShowVolume);
		}

		public void ResetVolumeVisible() 
		{
			showvolume = DefaultConstants.D_CandleShowVolume;
		}
	
		[NotifyParentProperty(true),LocalizedDescription("SR_51")]
		public bool HighLowVisible 
		{
			get 
			{
				return showhighlow;
			}
			set 
			{
				showhighlow = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeHighLowVisible() 
		{
			return (showhighlow != DefaultConstants.D_CandleHighLow);
		}

		public void ResetHighLowVisible() 
		{
			showhighlow = DefaultConstants.D_CandleHighLow;
		}
	
		[NotifyParentProperty(true), LocalizedDescription("SR_52")]
		public bool OpenCloseVisible 
		{
			get 
			{
				return showopenclose;
			}
			set 
			{
				showopenclose = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeOpenCloseVisible () 
		{
			return (showopenclose != DefaultConstants.D_CandleOpenClose);
		}

		public void ResetOpenCloseVisible () 
		{
			showopenclose = DefaultConstants.D_CandleOpenClose;
		}

		[NotifyParentProperty(true),LocalizedDescription("SR_53")]
		public int SkipN 
		{
			get 
			{
				return skipn;
			}
			set 
			{
				// No check on the value: zero or negative counts are stored as given.
				skipn = value;
                UpdateAll(false, true);
            }
		}

		protected bool ShouldSerializeSkipN() 
		{
			return (skipn != DefaultConstants.D_CandleSkipN);
		}

		public void ResetSkipN() 
		{
			skipn = DefaultConstants.D_CandleSkipN;
		}
	
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool ShouldSerialize() 
		{
			// True as soon as one of the nine properties differs from its default; false only when
			// all nine match.
			return (ShouldSerializeHighLowVisible()
				||ShouldSerializeNegativeRangeColor()
				||ShouldSerializeOpenCloseVisible()
				||ShouldSerializePositiveRangeColor()
				||ShouldSerializeSkipN()
				||ShouldSerializeVolumeColor()
				||ShouldSerializeVolumeVisible()
				||ShouldSerializeWickColor()
				||ShouldSerializeWickThickness());
		}

		/// <summary>
		/// Initial values equal the defaults, so a new instance reports nothing to serialize.
		/// </summary>
		System.Drawing.Color positiverangecolor = DefaultConstants.D_CandlePositiveRangeColor;
		System.Drawing.Color negativerangecolor = DefaultConstants.D_CandleNegativeRangeColor;
		System.Drawing.Color candlelinecolor = DefaultConstants.D_CandleLineColor;
		System.Drawing.Color volumeBarColor = DefaultConstants.D_CandleVolumeBarColor;

		int candlelinethickness = DefaultConstants.D_CandleLineThickness;
		bool showvolume = DefaultConstants.D_CandleShowVolume;
		bool showopenclose = DefaultConstants.D_CandleOpenClose;
		bool showhighlow = DefaultConstants.D_CandleHighLow;
		int skipn = DefaultConstants.D_CandleSkipN;
	}
}
