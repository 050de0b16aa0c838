using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance 
{
	/// <summary>
	/// The ruler plot behavior.
	/// </summary>
	public class TimeAxisAppearance : ChartTypeAppearance
	{
		Infragistics.UltraChart.Shared.Styles.RulerGenre timeAxisStyle = DefaultConstants.D_DateRulerGenre;

		/// <summary>
		/// Creates a new instance of the TimeAxisAppearance class
		/// </summary>
		public TimeAxisAppearance()
		{
		}
		
		/// <summary>
		/// Creates a new instance of the TimeAxisAppearance class
		/// </summary>
		/// <param name="component">The chart component it belongs to</param>		
		public TimeAxisAppearance(IChartComponent component)
			:base(component)
		{
		}

		/// <summary>
		/// Determines the interval to mark the strip on the series when DateStrip appearance is selected.
		/// </summary>
		/// <value>Default is <see cref="DefaultConstants.D_DateRulerGenre"/></value>
		[NotifyParentProperty(true), 
			LocalizedDescription("SR_259")]
		public Infragistics.UltraChart.Shared.Styles.RulerGenre TimeAxisStyle 
		{
			get 
			{
				return timeAxisStyle;
			}
			set 
			{
				timeAxisStyle = value;
				// Any style change triggers a refresh through UpdateAll. Only the second flag is
				// set, unlike Extent, which sets both.
				UpdateAll(false, true);
			}
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTimeAxisStyle()
		{
			return (TimeAxisStyle != DefaultConstants.D_DateRulerGenre);
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTimeAxisStyle()
		{
			// Goes through the property setter so the reset also triggers UpdateAll.
			TimeAxisStyle = DefaultConstants.D_DateRulerGenre;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new bool ShouldSerialize()
		{
			// Hides the base ShouldSerialize, so only the time-axis style decides whether this
			// object is persisted.
			return ShouldSerializeTimeAxisStyle();
		}
	}
}
