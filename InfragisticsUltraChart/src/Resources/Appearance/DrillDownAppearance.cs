using System;
using System.Drawing.Design;
using System.Web.UI;
using System.Collections;

using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Resources.Editor;
using System.Drawing.Imaging;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Properties associated to drill-down.
	/// </summary>
	public class DrillDownAppearance : ChartAppearance
	{
		/// <summary>
		/// Index into _lkupEnabledFlags and _lkupEnabledHandlers: 0 means disabled and 1 means
		/// enabled. Any other value would index outside both two-element tables.
		/// </summary>
		private int _enabled;
		private bool _showButton;
		private DrillElement[]  _drillElements;
		private DrillDownEventHandler _drillEh;

		private Stack _ancestors;
		/// <summary>
		/// Maps the _enabled index to the public bool, so Enabled can be read without branching.
		/// </summary>
		private static  bool[] _lkupEnabledFlags = new bool[]{false,  true};
		private DrillDownEventHandler[] _lkupEnabledHandlers;

		public DrillDownAppearance():base()
		{
			init();
		}

		public DrillDownAppearance(IChartComponent component):base(component)
		{
			init();
		}


		private void init()
		{
			this._enabled = 0;
			this._showButton = false;
			// The order must match _lkupEnabledFlags: index 0 does nothing and index 1 drills. The
			// Enabled setter selects the handler by the same index.
			this._lkupEnabledHandlers = new DrillDownEventHandler[]{new DrillDownEventHandler(doNothing), new DrillDownEventHandler(doDrilling)};


			this._drillElements = null;
			// Starts on the no-op handler, which agrees with _enabled = 0 above.
			this._drillEh = new DrillDownEventHandler(doNothing);

			// Each successful drill pushes one RestorableContext here and each DrillBack pops one,
			// so Count is the drill depth.
			this._ancestors = new Stack(10);


		}


		/// <summary>
		/// Handler exposed while drill-down is disabled, so callers can always invoke
		/// DrillDownHandler without a null check.
		/// </summary>
		private void doNothing(object sender, ChartDataEventArgs e)
		{
		}

		/// <summary>
		/// DrillDown event handler 
		/// </summary>
		private void doDrilling(object sender, ChartDataEventArgs e)
		{

			// Stays empty when sender is null or is not a string, so the "Drill.Prev" test below
			// fails and the row/column search runs instead.
			string arg = string.Empty;

			if (sender != null)
			{
				try
				{
					arg = sender as string;
				}
				catch (InvalidCastException )
				{
				}
			}
			
			// A string sender of "Drill.Prev" is the back-step request. It pops one level and
			// skips the element search.
			if ("Drill.Prev".Equals(arg))
			{
				this.DrillBack();
				return;
			}

			if (this._drillElements != null)
			{
				for (int i = 0, n = this.DrillElements.Length; i < n; i++)
				{
					DrillElement drill = this.DrillElements[i];
					DrillDownID id	 = drill.ID;

					// Only the first element whose ID matches both row and column is used. Every
					// path below leaves the loop after it.
					if (e.DataRow == id.Row && e.DataColumn == id.Column)
					{
						// we'll be executing the following code when we match the row and col;
						// the hierarchy matched.

						RestorableContext rc = new RestorableContext(this);

						// The current chart type, data source and elements are saved before
						// anything is changed, so that DrillBack can return to this exact state.
						this.Ancestors.Push(rc);

						// call the custom drill-down event then.
						if (drill.DrillDown != null)
						{
							// The custom Drill call runs before the data source and chart type are
							// switched, so it still sees the parent chart.
							drill.DrillDown.Drill(id.Row,  id.Column, drill.ChartType,  drill.DataSource);

							IDrillDown2 cancelable = drill.DrillDown as IDrillDown2;
							if (cancelable != null && cancelable.Cancel)
							{
								this.Ancestors.Pop();
								return;
							}
						}

						// The data source is set before the chart type, and both come from the
						// matched element.
						DataAppearance data = this.component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;

						// set the datasource
						data.DataSource = drill.DataSource;

						// set the chartType
						this.component.SetProperty("ChartType", drill.ChartType);

						// Plain IDrillDown handlers, or no handler, end here once the switch is
						// done. Only IDrillDown2 gets the PostDrill step; its Cancel was read right
						// after Drill, before the data source and chart type were switched.
						if ( drill.DrillDown == null || false == (drill.DrillDown is IDrillDown2) )
							break;

						IDrillDown2 dd = (IDrillDown2)drill.DrillDown;

						dd.PostDrill( id.Row,  id.Column, drill.ChartType,  drill.DataSource );
						return;
					}
				}// search using row and column
			}

		}

		public override string ToString()
		{
			if (this._drillElements != null)
				return this._drillElements.Length + " - element(s)";
			else
				return "none";
		}

		/// <summary>
		/// Returns false and changes nothing when the stack is empty. Otherwise it undoes exactly
		/// one drill level.
		/// </summary>
		public bool DrillBack()
		{
			if (this.Ancestors.Count > 0)
			{
				// we won't be restoring the datasource through the binding, but through the properties directly as they're already bound
				RestorableContext rc = this.Ancestors.Pop() as RestorableContext;

				// RestoreTo assigns DrillElements through the property setter. That setter
				// re-enables drilling whenever the restored array is non-empty.
				rc.RestoreTo(this);

				return true;
			}

			return false;
		}


		#region private internal class RestorableContext

		/// <summary>
		/// this class saves and restores the chart type and chart datasource
		/// </summary>
		private class RestorableContext
		{
			object _dataSource;
			DrillElement[] _drillHierarchy;
			Shared.Styles.ChartType _parentChartType;

			/// <summary>
			/// Captures the parent state at the moment of a drill. The chart type is read outside
			/// the try block, so a failure there propagates to the caller.
			/// </summary>
			internal RestorableContext(DrillDownAppearance ddApp)
			{
				this._dataSource			= null;
				// The array is sized from the current DrillElements. Its contents are copied
				// inside the try block below.
				this._drillHierarchy		= new DrillElement[ddApp.DrillElements.Length];
				this._parentChartType		= (ChartType)ddApp.component.GetProperty("ChartType");

				DataAppearance dataApp		= null;
				try
				{
					dataApp					= ddApp.component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance;
					this._dataSource		= dataApp.DataSource;
					// The element array is copied so that replacing DrillElements later does not
					// change this snapshot.
					ddApp.DrillElements.CopyTo(this._drillHierarchy, 0);
				}
				catch(InvalidCastException)
				{
				}
				catch(NullReferenceException)
				{
				}
			}


			internal void RestoreTo(DrillDownAppearance ddApp)
			{
				try
				{
					(ddApp.component.GetChartAppearance(ChartAppearanceTypes.Data) as DataAppearance).DataSource = this._dataSource;
				}
				catch(InvalidCastException)
				{
				}
				catch(NullReferenceException)
				{
				}


				// The element array is restored before the chart type. Both assignments trigger
				// updates of the component.
				ddApp.DrillElements = this._drillHierarchy;
				ddApp.component.SetProperty("ChartType", this._parentChartType);
			}

		}

		#endregion private internal class RestorableContext


		#region Properties

		/// <summary>
		/// Gets the ancestors.
		/// </summary>
		internal Stack Ancestors
		{
			get
			{
				return this._ancestors;
			}
		}


		/// <summary>
		/// Gets or sets the actual drilldown parameter(s). These configure the actual response of the chart when a particular element is clicked.
		/// </summary>
		[LocalizedDescription("SR_270")]
		public DrillElement[] DrillElements
		{
			get
			{
				return this._drillElements;
			}
			set
			{
				// Assigning a non-empty array switches Enabled on. A null or empty array leaves
				// Enabled as it was.
				this._drillElements = value;

				if(value != null && value.Length > 0)
				{
					this.Enabled = true;				
				}

				this.UpdateAll(false, true);
			}
		}


		/// <summary>
		/// Gets or sets whether drill down functionality is enabled.
		/// </summary>
		[LocalizedDescription("SR_271")]
		public bool Enabled
		{
			get
			{
				return  _lkupEnabledFlags[this._enabled];
			}
			set
			{
				// Toggles only on an actual change. This keeps _enabled and _drillEh in step and
				// avoids redundant updates.
				if (_lkupEnabledFlags[this._enabled] != value)
				{
					// Flips the index between 0 and 1. For example, (~0 & 1) is 1 and (~1 & 1) is
					// 0.
					this._enabled = ~this._enabled & 0X1;
					// The exposed handler is swapped together with the flag, so DrillDownHandler
					// always matches Enabled.
					this._drillEh = this._lkupEnabledHandlers [this._enabled];
					this.UpdateAll(false, true);
				}
			}
		}

		/// <summary>
		/// Gets a DrillDown event handler that will conditionally call the user specified DrillDown event.
		/// </summary>
		[LocalizedDescription("SR_272")]
		public DrillDownEventHandler DrillDownHandler
		{
			// The returned delegate depends on Enabled at the time of the read. A caller that
			// keeps it will not see later toggles.
			get
			{
				return this._drillEh;
			}
		}






		/// <summary>
		/// Gets or sets whether the drill back button is visible.
		/// </summary>
		[LocalizedDescription("SR_273")]
		public bool ShowButton
		{
			get
			{
				return this._showButton;
			}
			set
			{
				this._showButton = value;
				this.UpdateAll(false, true);
			}
		}



		/// <summary>
		/// Gets the number of times you've drilled down
		/// </summary>
		[LocalizedDescription("SR_274")]
		public int Depth
		{
			get
			{
				// This is the number of saved contexts, so it drops by one on each successful
				// DrillBack.
				return this._ancestors.Count;
			}
		}
		#endregion Properties

	}
}
