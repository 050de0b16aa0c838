/*
 * Event data holding one background Image, stored by reference and returned unchanged by getImage;
 * a null image comes back as null.
 */
namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System;
	using System.Drawing;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartBackgroundImageChangedEventArgs Class

	public class ChartBackgroundImageChangedEventArgs : EventArgs
	{
		#region Instance Variables

		private Image image;

		#endregion

		#region Constructor

		public ChartBackgroundImageChangedEventArgs( Image img )
		{
			this.image = img;
		}

		#endregion
	
		#region Instance Methods

		public Image getImage( )
		{
			return this.image;
		}
			
		#endregion
	}
	#endregion
}
