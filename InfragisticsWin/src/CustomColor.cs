using System;
using System.Drawing;
using SC = System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>
	/// Object that links a color to a custom control color index.
	/// </summary>
	[SC::TypeConverter(typeof(SC::ExpandableObjectConverter))]
	public class CustomColor
	{
		private Color color = Color.Empty ;

		// By default don't assign a color index so the code will have to try to find
		// a color that closely matches this color index instead of relying on some 
		// default mapping.
		//
		private int index = -1 ;

		/// <summary>
		/// Constructor accepting a color value.
		/// </summary>
		/// <param name="color"></param>
		public CustomColor( Color color )
		{
			// By default don't assign a color index so the code will have to try to find
			// a color that closely matches this color index instead of relying on some 
			// default mapping.
			//
			this.index = -1;

			this.color = color ;
		}

		/// <summary>
		/// Constructor accepting a color index.
		/// </summary>
		/// <param name="index"></param>
		public CustomColor( int index )
		{
			// Any int is stored as given; no range check is made.
			this.index = index ;

			// Use the hex-code for White since empty colors are not serialized.
			//
			this.color = Color.FromArgb( 0xffffff );
		}

		/// <summary>
		/// Constructor accepting a color value and a color index.
		/// </summary>
		/// <param name="color"></param>
		/// <param name="index"></param>
		public CustomColor( Color color, int index )
		{
			this.index = index ;
			this.color = color ;
		}


		/// <summary>
		/// Color assigned to the color index.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}
		
		/// <summary>
		/// Color index whose value is being modified.
		/// </summary>
		internal int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}


		internal void Reset( )
		{
			// Keep this value identical to the one tested in ColorShouldSerialize, or a reset
			// color would still be saved. The index is left unchanged.
			this.color = Color.FromArgb( 0xffffff );
		}


		internal bool ColorShouldSerialize
		{
			get
			{
                // Color equality also compares the known-color name, so Color.White counts as a
                // change here; only an unnamed value equal to FromArgb(0xffffff) skips
                // serialization.
                bool sColors = ( this.Color != Color.FromArgb( 0xffffff ) );
				return sColors;
			}
		}
	}
}
