/*
 * Event data holding one background color, read back through getColor; ToString returns a
 * localized resource string, not the color.
 */
namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System;
	using System.Drawing;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartBackColorChangedEventArgs Class

	public class ChartBackColorChangedEventArgs : EventArgs
	{
		#region Instance Variables

		private Color clr;

		#endregion

		#region Constructor

		public ChartBackColorChangedEventArgs( Color c )
		{
			// FromArgb keeps the ARGB value but drops any known-color name, so the stored color no
			// longer equals a named color such as Color.Red.
			this.clr = Color.FromArgb( c.A, c );
		}

		#endregion
	
		#region Instance Methods

		public override string ToString( )
		{
			return Infragistics.UltraChart.Resources.SR.GetString( "SR_161" );
		}

		public Color getColor( )
		{
			return this.clr;
		}

		#endregion
	}

	#endregion
}
