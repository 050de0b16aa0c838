/*
 * Event data for a scroll or scale change, carrying the value before and after the change and a
 * ScrollScaleEventType. Because it derives from CancelEventArgs, it also has a settable Cancel
 * flag, while the three values are fixed at construction and can only be read.
 */
namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System.ComponentModel;
	using Infragistics.UltraChart.Shared.Styles;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartScrollScaleEventArgs Class

	public class ChartScrollScaleEventArgs : System.ComponentModel.CancelEventArgs
	{
		#region Instance Variables

		private double oldValue;
		private double newValue;
		private ScrollScaleEventType eventType;

		#endregion

		#region Constructor

		public ChartScrollScaleEventArgs( double oldValue, double newValue, ScrollScaleEventType eventType )
		{
			this.oldValue = oldValue;
			this.newValue = newValue;
			this.eventType = eventType;
		}

		#endregion

		#region Properties

		public double OldValue
		{
			get
			{
				return this.oldValue;
			}
		}

		public double NewValue
		{
			get
			{
				return this.newValue;
			}
		}

		public ScrollScaleEventType EventType
		{
			get
			{
				return this.eventType;
			}
		}
		#endregion
	}
	#endregion
}
