/*
 * Holds a set of named skin elements that a subclass creates in its constructor. LoadSkin then
 * cuts each element's image out of one shared bitmap. Callers can list the element ids or look an
 * element up by id.
 */
using System;
using System.Drawing;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for Skin.
	/// </summary>
	public abstract class ASkin
	{
		#region Variabile membre
		protected SkinElement[] mElements;
		#endregion

		#region Proprieta
		public SkinElement[] Elements
		{
			get { return mElements; }
			set { mElements = value; }
		}
		#endregion

		#region Metode
		
		public void LoadSkin(Bitmap bmp)
		{
			LoadSkin(bmp, 0, 0);
		}

		/// <summary>
		/// The offsets shift every element's source rectangle by the same amount, so one bitmap can
		/// hold several copies of a skin side by side. Null slots are skipped.
		/// </summary>
		public void LoadSkin(Bitmap bmp, int offsetX, int offsetY)
		{
			if (mElements != null)
			{
				for (int i = 0; i < mElements.Length; i++)
				{
					if (mElements[i] != null)
					{
						mElements[i].Load(bmp, offsetX, offsetY);
					}
				}
			}
		}

		/// <summary>
		/// LoadSkin must have run first, because an element's Image is only created by its Load
		/// call.
		/// </summary>
		public void MakeTransparent(Color transparent)
		{
			if (mElements != null)
			{
				for (int i = 0; i < mElements.Length; i++)
				{
					if (mElements[i] != null)
					{
						mElements[i].Image.MakeTransparent(transparent);
					}
				}
			}
		}


		public string [] Keys
		{
			get
			{
				string [] keys = null;

				// A null or empty array gives null rather than an empty array. A null slot leaves
				// a null entry at the same index, so the keys line up with Elements.
				if (mElements != null && mElements.Length > 0)
				{
					keys = new string[mElements.Length];
					for (int i = 0; i < mElements.Length; i++)
					{
						if (mElements[i] != null)
						{
							keys[i] = mElements[i].Id;
						}
					}
				}

				return keys;
			}
		}


		/// <summary>
		/// The match is exact and case-sensitive, and the first element with that id wins; a null
		/// slot in the array is skipped here, as in Keys.
		/// </summary>
		public SkinElement this[string Id]
		{
			get
			{
				SkinElement element = null;

				if (mElements != null && mElements.Length > 0)
				{
					for (int i = 0; i < mElements.Length; i++)
					{
						if (mElements[i] != null && mElements[i].Id.Equals(Id))
						{
							element = mElements[i];
							break;
						}
					}
				}

				return element;
			}
		}

		#endregion
	}
}
