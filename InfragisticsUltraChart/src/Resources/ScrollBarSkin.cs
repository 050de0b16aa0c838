/*
 * Cuts thirty 24-pixel-square images from a grid in which each column is a state and each row a
 * part.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	public class ScrollBarSkin : ASkin
	{
		public ScrollBarSkin(Bitmap bmp)
		{
			mElements = new SkinElement[30];
			string[] mElementNames = new string[] {	"top",	"bottom",	"left",		"right",	"scroll_v",	"scroll_h",	"back_v",	"back_h",	"plus",		"minus"};
			string[] mStates = new string[] {"", "over", "down"};
			for (int s = 0; s < mStates.Length; s++)
			{
				for (int i = 0; i < mElementNames.Length; i++)
				{
					// For example, s = 1 and i = 4 give index 14, id "scroll_v_over" and a
					// rectangle at (24, 96). The plain state gives ids ending in "_", such as
					// "top_".
					mElements[s * mElementNames.Length + i] = new SkinElement(mElementNames[i] + "_" + mStates[s], new Rectangle(s * 24, i * 24, 24, 24)); 
				}
			}
			LoadSkin(bmp);
		}
	}
}
