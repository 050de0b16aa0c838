/*
 * Describes one named region of a skin bitmap. Load copies that region into a bitmap of its own,
 * which Image then exposes. The tile mode and destination rectangle are only stored here.
 */
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for SkinElement.
	/// </summary>
	public class SkinElement
	{
		private Rectangle mSourceRect;
		private Rectangle mDestinationRect;
		private Bitmap mImage;
		private string mId;
		/// <summary>
		/// Stays Stretched unless the three-argument constructor sets another mode.
		/// </summary>
		private SkinTile mTile = SkinTile.Stretched;


		public SkinElement(string mId, Rectangle mSourceRect)
		{
			this.mSourceRect = mSourceRect;
			this.mId = mId;
		}

		
		public SkinElement(string mId, Rectangle mSourceRect, SkinTile mTile)
		{
			this.mSourceRect = mSourceRect;
			this.mId = mId;
			this.mTile = mTile;
		}

		
		/// <summary>
		/// Each call replaces Image with a new bitmap the size of the source rectangle, copied from
		/// that rectangle moved by the offsets. With offsets (32, 0), an element at (0, 0, 32, 32)
		/// reads pixels from (32, 0, 32, 32).
		/// </summary>
		public void Load(Image sourceImage, int offsetX, int offsetY)
		{
			mImage = new Bitmap((int)(mSourceRect.Width), (int)(mSourceRect.Height));
			Graphics g = Graphics.FromImage(mImage);
			g.DrawImage(sourceImage, new Rectangle(0, 0, mSourceRect.Width, mSourceRect.Height), mSourceRect.X + offsetX, (int)(mSourceRect.Y + offsetY), mSourceRect.Width, mSourceRect.Height, GraphicsUnit.Pixel); 
			g.Dispose();
		}

		#region Properties

		public SkinTile Tile
		{
			get { return mTile; }
			set { mTile = value; }
		}
		
		public Rectangle SourceRect
		{
			get { return mSourceRect; }
			set { mSourceRect = value; }
		}

		public Rectangle DestinationRect
		{
			get { return mDestinationRect; }
			set { mDestinationRect = value; }
		}


		public Bitmap Image
		{
			get { return mImage; }
			set { mImage = value; }
		}


		public string Id
		{
			get { return mId; }
			set { mId = value; }
		}
		#endregion
	}
}
