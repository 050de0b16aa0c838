namespace Infragistics.UltraChart.Shared.Events
{
	#region Using Directives

	using System;
    using System.Runtime.CompilerServices;

	#endregion

	#region ChartDataEventArgs Class

	/// <summary>
	/// Describes one data cell: its row, its column, its layer and its value.
	/// </summary>
	public class ChartDataEventArgs : EventArgs
	{
		#region Instance Variables

		private int row;
		private int col;
		private double data;
		private string layerID;
		private object rowLabel;
		private object colLabel;

		#endregion

		#region Constructor

		/// <summary>
		/// Arguments are stored as given, with no range or null checks.
		/// </summary>
		public ChartDataEventArgs( int row, int column, double data, string layerID, object rowLabel, object colLabel )
		{
			this.row = row;
			this.col = column;
			this.data = data;
			this.layerID = layerID;
			this.rowLabel = rowLabel;
			this.colLabel = colLabel;

		}

		#endregion

		#region Properties

		/// <summary>
		/// The row of the cell for which a value is being requested.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_162")]
		public int DataRow
		{
			get
			{
				return this.row;
			}
		}

		/// <summary>
		/// The column of the cell for which a value is being requested.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_163")]
		public int DataColumn
		{
			get
			{
				return this.col;
			}
		}

		/// <summary>
		/// Returns the data value for the Series.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_164")]
		public double DataValue
		{
			get 
			{
				return this.data;
			}
		}
	
		/// <summary>
		/// Returns the label of the row for which this cell is contained.  The label could be a string (category) or number (for linear charts).
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_165")]
		public string RowLabel
		{
			get
			{
				// Throws a NullReferenceException when the row label passed in was null; a number
				// label comes back in its default string form.
				return this.rowLabel.ToString();
			}
		}

		/// <summary>
		/// Returns the label of the column for which this cell is contained.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_166")]
		public string ColumnLabel
		{
			get
			{
				// Same null rule as RowLabel: a null column label throws here.
				return this.colLabel.ToString();
			}
		}

		/// <summary>
		/// Specifies the layer of data this event pertains to.
		/// </summary>
		[Infragistics.UltraChart.Resources.LocalizedDescription("SR_246")]
		public string LayerID
		{
			get
			{
				return this.layerID;
			}
		}

		#endregion

		#region Instance Methods

		public override string ToString( )
		{
			// Also dereferences both labels, so it throws when either label is null; for example,
			// row label "A", column label 2, cell (0, 1), layer "L1" and value 5 give
			// "ChartDataEventArgs[A, 2]@(0, 1, L1)=5".
			return "ChartDataEventArgs[" + rowLabel.ToString() + ", " + colLabel.ToString() + "]@(" +
				row + ", " + col + ", " + layerID + ")=" + this.DataValue;
		}

		#endregion
	}

	#endregion
}
