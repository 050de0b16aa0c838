/*
 * Event data for invalid chart data: a message text and the LabelStyle it is paired with. Both
 * properties have setters, so either value can be replaced after construction, and the getters
 * return whatever was last set.
 */
namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartDataInvalidEventArgs Class

	public class ChartDataInvalidEventArgs : EventArgs
	{
		#region Instance Variables

		private string text;
		private Infragistics.UltraChart.Shared.Styles.LabelStyle labelStyle;

		#endregion

		#region Constructor

		public ChartDataInvalidEventArgs( string invalidDataMessage, Infragistics.UltraChart.Shared.Styles.LabelStyle style )
		{
			this.text = invalidDataMessage;
			this.labelStyle = style;
		}

		#endregion

		#region Properties

		public string Text
		{
			get
			{ 
				return this.text;
			}
			set
			{
				this.text = value;
			}
		}

		public Infragistics.UltraChart.Shared.Styles.LabelStyle LabelStyle
		{
			get
			{ 
				return this.labelStyle;
			}
			set
			{
				this.labelStyle = value;
			}
		}

		#endregion
	}

	#endregion
}
