// Stand-in for Infragistics.UltraChart.Data: the chart's data interfaces (IChartData, IChartDataFilter), a data model
// over a DataTable (ChartDataModel), the column filter (ChartDataFilter), the demo data (ChartDemoData, DemoTable) and
// Data.DataAppearance (the data settings of one series of a combined chart). Compiled into InfragisticsUltraChart's assembly.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
	/// <summary>Rows by columns of values with their labels.</summary>
	public interface IChartData
	{
		int GetRowCount();
		int GetColumnCount();
		double GetValue(int row, int column);
		string GetRowLabel(int row);
		string GetColumnLabel(int column);
		void SetUseRowLabels(bool useRowLabels);
		void SetRowLabelsColumn(int column);
	}

	/// <summary>Data with columns left out.</summary>
	public interface IChartDataFilter
	{
		void IncludeColumn(int column, bool include);
		/// <summary>The position among the included columns of a raw column, or -1 when it is left out.</summary>
		int GetFilteredColumnNumber(int rawColumn);
		ChartDataModel GetRawData();
	}

	/// <summary>The numeric columns of a table as data columns; row labels from a text column.</summary>
	public class ChartDataModel : IChartData
	{
		private readonly DataTable table;
		private readonly List<int> valueColumns = new List<int>();
		private bool useRowLabels = true;
		private int rowLabelsColumn = -1;

		public ChartDataModel(DataTable table)
		{
			this.table = table;
			for (int i = 0; i < table.Columns.Count; i++)
				if (IsNumeric(table.Columns[i].DataType))
					valueColumns.Add(i);
		}

		private static bool IsNumeric(Type t)
		{
			return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte) ||
				t == typeof(double) || t == typeof(float) || t == typeof(decimal);
		}

		public DataTable Table { get { return table; } }
		public int GetRowCount() { return table.Rows.Count; }
		public int GetColumnCount() { return valueColumns.Count; }

		public double GetValue(int row, int column)
		{
			object v = table.Rows[row][valueColumns[column]];
			return v == null || v is DBNull ? 0 : Convert.ToDouble(v, CultureInfo.InvariantCulture);
		}

		public string GetColumnLabel(int column) { return table.Columns[valueColumns[column]].ColumnName; }

		/// <summary>The text of the labels column (the chosen one, else the first text column), or "Row n".</summary>
		public string GetRowLabel(int row)
		{
			int c = rowLabelsColumn;
			if (c < 0)
				for (int i = 0; i < table.Columns.Count && c < 0; i++)
					if (table.Columns[i].DataType == typeof(string))
						c = i;
			if (!useRowLabels || c < 0 || c >= table.Columns.Count)
				return "Row " + (row + 1);
			return Convert.ToString(table.Rows[row][c], CultureInfo.CurrentCulture);
		}

		public void SetUseRowLabels(bool useRowLabels) { this.useRowLabels = useRowLabels; }
		public void SetRowLabelsColumn(int column) { rowLabelsColumn = column; }
	}

	/// <summary>A data model with columns left out and labels replaced.</summary>
	public class ChartDataFilter : IChartData, IChartDataFilter
	{
		private readonly ChartDataModel raw;
		private readonly List<int> excluded = new List<int>();
		private string[] rowLabels, columnLabels;

		public ChartDataFilter(ChartDataModel raw)
		{
			this.raw = raw;
		}

		public ChartDataModel GetRawData() { return raw; }

		public void IncludeColumn(int column, bool include)
		{
			excluded.Remove(column);
			if (!include)
				excluded.Add(column);
		}

		public int GetFilteredColumnNumber(int rawColumn)
		{
			if (rawColumn < 0 || rawColumn >= raw.GetColumnCount() || excluded.Contains(rawColumn))
				return -1;
			int n = 0;
			for (int i = 0; i < rawColumn; i++)
				if (!excluded.Contains(i))
					n++;
			return n;
		}

		private int RawColumn(int column)
		{
			for (int i = 0; i < raw.GetColumnCount(); i++)
				if (!excluded.Contains(i) && column-- == 0)
					return i;
			throw new ArgumentOutOfRangeException("column");
		}

		public void SetRowLabels(string[] labels) { rowLabels = labels; }
		public void SetColumnLabels(string[] labels) { columnLabels = labels; }
		public int GetRowCount() { return raw.GetRowCount(); }
		public int GetColumnCount() { return raw.GetColumnCount() - excluded.Count; }
		public double GetValue(int row, int column) { return raw.GetValue(row, RawColumn(column)); }
		public string GetRowLabel(int row) { return rowLabels != null && row < rowLabels.Length ? rowLabels[row] : raw.GetRowLabel(row); }

		public string GetColumnLabel(int column)
		{
			return columnLabels != null && column < columnLabels.Length ? columnLabels[column] : raw.GetColumnLabel(RawColumn(column));
		}

		public void SetUseRowLabels(bool useRowLabels) { raw.SetUseRowLabels(useRowLabels); }
		public void SetRowLabelsColumn(int column) { raw.SetRowLabelsColumn(column); }
	}

	/// <summary>The data a chart shows before it is given any.</summary>
	public class ChartDemoData : ChartDataModel
	{
		public ChartDemoData() : base(DemoTable.Table(0)) { }
	}

	/// <summary>Demo tables: 0 is items by series of numbers, 1 is dated rows of numbers.</summary>
	public static class DemoTable
	{
		public static DataTable Table(int kind)
		{
			DataTable t = new DataTable("Demo");
			t.Columns.Add(kind == 1 ? "Date" : "Item", kind == 1 ? typeof(DateTime) : typeof(string));
			for (int s = 1; s <= 3; s++)
				t.Columns.Add("Series " + (char)('A' + s - 1), typeof(double));
			for (int r = 0; r < 5; r++)
			{
				object label = kind == 1 ? (object)new DateTime(2000, 1, 1).AddDays(r) : "Item " + (char)('A' + r);
				t.Rows.Add(label, 10.0 * (r + 1), 5.0 * (5 - r), 3.0 * ((r * 7) % 5 + 1));
			}
			return t;
		}
	}

	/// <summary>The data settings of one series of a combined (scatter and line) chart.</summary>
	public class DataAppearance : Resources.Appearance.DataAppearance
	{
		public DataAppearance() { }
		public DataAppearance(IChartComponent component) : base(component) { }
	}
}
