/*
 * Splits a bitmap into equal tiles of size sz and loads each one. rocol.Width gives the number of
 * columns and rocol.Height the number of rows.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	#region TileSkin
	/// <summary>
	/// Skinurile mPanelul pentru desen ChartTile 
	/// </summary>
	public class TileSkin :ASkin
	{
		#region Constructors
		public TileSkin(Bitmap bmp, Size sz, Size rocol)
		{
			mElements = new SkinElement[rocol.Width * rocol.Height];
			int ind = 0;
			for (int i = 0; i < rocol.Width; i++)
			{
				for (int j = 0; j < rocol.Height; j++)
				{
					// Tiles are numbered column by column. With 3 rows, column 1 and row 2 give
					// index 5 and id "I5" at (sz.Width, 2·sz.Height).
					ind = i * rocol.Height + j;
					mElements[ind] = new SkinElement("I" + ind, new Rectangle(i * sz.Width, j * sz.Height, sz.Width, sz.Height));
				}
			}
			LoadSkin(bmp);
		}
		#endregion
	}
	#endregion

}
