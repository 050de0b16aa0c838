/*
 * Cuts four 32×32 pixel images, with ids A to D, from one row of the given bitmap at x = 0, 32, 64
 * and 96.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	public class PinSkin : ASkin
	{
		public PinSkin(Bitmap bmp)
		{
			mElements = new SkinElement[]{
											 new SkinElement("A", new Rectangle(0, 0, 32, 32)),
											 new SkinElement("B", new Rectangle(32, 0, 32, 32)),
											 new SkinElement("C", new Rectangle(64, 0, 32, 32)),
											 new SkinElement("D", new Rectangle(96, 0, 32, 32))
										 };
			LoadSkin(bmp);
		}
	}
}
