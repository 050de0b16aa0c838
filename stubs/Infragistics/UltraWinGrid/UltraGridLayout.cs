// Stand-in for Infragistics.Win.UltraWinGrid's layout, bands, columns, rows and cells, written from the program's callers over System.Data tables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum ViewStyle { MultiBand, SingleBand }

	public enum ViewStyleBand { Vertical, Horizontal, OutlookGroupBy }

	public enum UpdateMode { OnCellChangeOrLostFocus, OnCellChange, OnRowChange, OnRowChangeOrLostFocus, OnUpdate }

	public enum AllowAddNew { Default, No, Yes }

	public enum CellClickAction { Default, Edit, RowSelect, CellSelect }

	public enum SelectType { Default, None, Single, Extended }

	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }

	public enum SortIndicator { Default, None, Ascending, Descending, Disabled }

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			Layout = layout;
		}

		public UltraGridLayout Layout { get; private set; }
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

	/// <summary>
	/// Settings for every band. AllowUpdate False makes the cells read-only; HeaderClickAction
	/// SortSingle or SortMulti sorts by a clicked header (SortMulti adds the column with Ctrl held).
	/// </summary>
	public class UltraGridOverride
	{
		public DefaultableBoolean AllowUpdate { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }

		/// <summary>Text of a cell whose value is null.</summary>
		public string NullText { get; set; }
	}

	/// <summary>A prompt area of the grid (the add-new box or the group-by box); neither is shown.</summary>
	public class UltraGridPromptArea
	{
		public string Prompt { get; set; }
	}

	/// <summary>
	/// The grid's layout: appearance, column fitting, view style and the bands made from the data
	/// source (band 0 is the root table, each relation to a child table adds a band under it).
	/// </summary>
	public class UltraGridLayout
	{
		private readonly UltraGrid grid;
		private Appearance appearance = new Appearance();
		private bool autoFitColumns;
		private ViewStyle viewStyle;

		internal UltraGridLayout(UltraGrid grid)
		{
			this.grid = grid;
			Override = new UltraGridOverride();
			Bands = new BandsCollection();
			AddNewBox = new UltraGridPromptArea();
			GroupByBox = new UltraGridPromptArea();
			BandsSerializer = new List<UltraGridBand>();
		}

		internal UltraGrid Grid
		{
			get { return grid; }
		}

		public Appearance Appearance
		{
			get { return appearance; }
			set
			{
				appearance = value ?? new Appearance();
				grid.AppearanceChanged();
			}
		}

		/// <summary>Columns share the grid's width in proportion to their Width.</summary>
		public bool AutoFitColumns
		{
			get { return autoFitColumns; }
			set
			{
				autoFitColumns = value;
				grid.LayoutChanged();
			}
		}

		/// <summary>SingleBand shows only band 0; MultiBand shows each row's child rows under it.</summary>
		public ViewStyle ViewStyle
		{
			get { return viewStyle; }
			set
			{
				viewStyle = value;
				grid.LayoutChanged();
			}
		}

		public ViewStyleBand ViewStyleBand { get; set; }
		public UltraGridOverride Override { get; private set; }
		public BandsCollection Bands { get; private set; }
		public UltraGridPromptArea AddNewBox { get; private set; }
		public UltraGridPromptArea GroupByBox { get; private set; }

		/// <summary>Bands the designer saved; the bands in use come from the data source.</summary>
		public List<UltraGridBand> BandsSerializer { get; private set; }

		internal void Bind(object dataSource)
		{
			Bands.Items.Clear();
			DataTable root = dataSource as DataTable;
			DataSet dataSet = dataSource as DataSet;
			if (dataSet != null)
			{
				root = dataSet.Tables.Cast<DataTable>().FirstOrDefault(t => t.ParentRelations.Count == 0);
				if (root == null && dataSet.Tables.Count > 0)
				{
					root = dataSet.Tables[0];
				}
			}
			if (root != null)
			{
				AddBand(root, null, null);
			}
		}

		private void AddBand(DataTable table, DataRelation relation, UltraGridBand parent)
		{
			UltraGridBand band = new UltraGridBand(relation == null ? table.TableName : relation.RelationName, parent == null ? -1 : parent.Index);
			band.Attach(this, Bands.Count, table, relation, parent);
			Bands.Items.Add(band);
			if (parent != null)
			{
				parent.ChildBands.Add(band);
			}
			// A relation back to a table already above this band would never end.
			for (UltraGridBand above = parent; above != null; above = above.ParentBand)
			{
				if (above.Table == table)
				{
					return;
				}
			}
			foreach (DataRelation child in table.ChildRelations)
			{
				AddBand(child.ChildTable, child, band);
			}
		}
	}

	public class BandsCollection : IEnumerable<UltraGridBand>
	{
		internal readonly List<UltraGridBand> Items = new List<UltraGridBand>();

		public int Count
		{
			get { return Items.Count; }
		}

		public UltraGridBand this[int index]
		{
			get { return Items[index]; }
		}

		public UltraGridBand this[string key]
		{
			get
			{
				UltraGridBand band = Items.Find(b => b.Key == key);
				if (band == null)
				{
					throw new ArgumentException("No band with key '" + key + "'.");
				}
				return band;
			}
		}

		public IEnumerator<UltraGridBand> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>The rows of one table: its columns and the columns its rows are sorted by.</summary>
	public class UltraGridBand
	{
		public UltraGridBand(string key, int parentIndex)
		{
			Key = key;
			Columns = new ColumnsCollection();
			SortedColumns = new SortedColumnsCollection(this);
			ChildBands = new List<UltraGridBand>();
		}

		public string Key { get; private set; }
		public int Index { get; private set; }
		public UltraGridBand ParentBand { get; private set; }
		public ColumnsCollection Columns { get; private set; }
		public SortedColumnsCollection SortedColumns { get; private set; }
		public int LevelCount { get; set; }

		internal UltraGridLayout Layout { get; private set; }
		internal DataTable Table { get; private set; }
		internal DataRelation Relation { get; private set; }
		internal List<UltraGridBand> ChildBands { get; private set; }

		internal UltraGrid Grid
		{
			get { return Layout == null ? null : Layout.Grid; }
		}

		internal void Attach(UltraGridLayout layout, int index, DataTable table, DataRelation relation, UltraGridBand parent)
		{
			Layout = layout;
			Index = index;
			Table = table;
			Relation = relation;
			ParentBand = parent;
			foreach (DataColumn column in table.Columns)
			{
				if (column.ColumnMapping != MappingType.Hidden)
				{
					Columns.Items.Add(new UltraGridColumn(this, Columns.Count, column));
				}
			}
		}

		internal List<UltraGridColumn> VisibleColumns()
		{
			return Columns.Items.Where(c => !c.Hidden).ToList();
		}
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>
	{
		internal readonly List<UltraGridColumn> Items = new List<UltraGridColumn>();

		public int Count
		{
			get { return Items.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return Items[index]; }
		}

		public UltraGridColumn this[string key]
		{
			get
			{
				UltraGridColumn column = Items.Find(c => c.Key == key);
				if (column == null)
				{
					throw new ArgumentException("No column with key '" + key + "'.");
				}
				return column;
			}
		}

		public IEnumerator<UltraGridColumn> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	/// <summary>
	/// The band's columns whose SortIndicator is Ascending or Descending, first one first. Rows are
	/// kept in this order whenever rows are added or removed, and on RefreshSort.
	/// </summary>
	public class SortedColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private readonly UltraGridBand band;
		internal readonly List<UltraGridColumn> Items = new List<UltraGridColumn>();

		internal SortedColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count
		{
			get { return Items.Count; }
		}

		public UltraGridColumn this[int index]
		{
			get { return Items[index]; }
		}

		/// <summary>Sorts the rows again, after values they are sorted by have changed.</summary>
		public void RefreshSort(bool regroup)
		{
			if (band.Grid != null)
			{
				band.Grid.RowsChanged();
			}
		}

		public IEnumerator<UltraGridColumn> GetEnumerator()
		{
			return Items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Items.GetEnumerator();
		}
	}

	public class ColumnHeader
	{
		private readonly UltraGridColumn column;
		private string caption;

		internal ColumnHeader(UltraGridColumn column, string caption)
		{
			this.column = column;
			this.caption = caption;
		}

		public string Caption
		{
			get { return caption; }
			set
			{
				caption = value;
				column.Changed(false);
			}
		}
	}

	/// <summary>
	/// A column of a band. Its SortComparer, when set, is handed the two UltraGridCell objects to
	/// order; an UltraProgressBar as EditorControl draws the cells' values as bars.
	/// </summary>
	public class UltraGridColumn
	{
		private int width = 100;
		private bool hidden;
		private SortIndicator sortIndicator;
		private IComparer sortComparer;
		private Control editorControl;

		internal UltraGridColumn(UltraGridBand band, int index, DataColumn dataColumn)
		{
			Band = band;
			Index = index;
			DataColumn = dataColumn;
			Key = dataColumn.ColumnName;
			Header = new ColumnHeader(this, dataColumn.Caption);
			CellAppearance = new Appearance();
		}

		public string Key { get; private set; }
		public int Index { get; private set; }
		public UltraGridBand Band { get; private set; }
		public ColumnHeader Header { get; private set; }
		public Appearance CellAppearance { get; private set; }

		internal DataColumn DataColumn { get; private set; }

		public int Width
		{
			get { return width; }
			set
			{
				width = value;
				Changed(false);
			}
		}

		public bool Hidden
		{
			get { return hidden; }
			set
			{
				hidden = value;
				Changed(true);
			}
		}

		public SortIndicator SortIndicator
		{
			get { return sortIndicator; }
			set
			{
				sortIndicator = value;
				List<UltraGridColumn> sorted = Band.SortedColumns.Items;
				bool sorting = value == SortIndicator.Ascending || value == SortIndicator.Descending;
				if (sorting && !sorted.Contains(this))
				{
					sorted.Add(this);
				}
				else if (!sorting)
				{
					sorted.Remove(this);
				}
				Changed(true);
			}
		}

		public IComparer SortComparer
		{
			get { return sortComparer; }
			set
			{
				sortComparer = value;
				Changed(true);
			}
		}

		/// <summary>The control that shows and edits the cells; it is not shown itself.</summary>
		public Control EditorControl
		{
			get { return editorControl; }
			set
			{
				editorControl = value;
				if (value != null)
				{
					value.Visible = false;
				}
				Changed(false);
			}
		}

		internal void Changed(bool rows)
		{
			UltraGrid grid = Band.Grid;
			if (grid == null)
			{
				return;
			}
			if (rows)
			{
				grid.RowsChanged();
			}
			grid.LayoutChanged();
		}
	}

	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		private readonly List<UltraGridRow> items;

		internal RowsCollection(List<UltraGridRow> items)
		{
			this.items = items;
		}

		public int Count
		{
			get { return items.Count; }
		}

		public UltraGridRow this[int index]
		{
			get { return items[index]; }
		}

		public IEnumerator<UltraGridRow> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return items.GetEnumerator();
		}
	}

	/// <summary>A row of a band, showing one DataRow.</summary>
	public class UltraGridRow
	{
		internal UltraGridRow(UltraGridBand band, DataRow dataRow)
		{
			Band = band;
			DataRow = dataRow;
			Cells = new CellsCollection(this);
			ChildRows = new List<UltraGridRow>();
		}

		public UltraGridBand Band { get; private set; }
		public CellsCollection Cells { get; private set; }

		internal DataRow DataRow { get; private set; }

		/// <summary>Rows of the child bands, band by band, each band's rows sorted.</summary>
		internal List<UltraGridRow> ChildRows { get; set; }
	}

	public class CellsCollection
	{
		private readonly UltraGridRow row;
		private readonly UltraGridCell[] cells;

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
			cells = new UltraGridCell[row.Band.Columns.Count];
		}

		public int Count
		{
			get { return cells.Length; }
		}

		public UltraGridCell this[int index]
		{
			get
			{
				if (cells[index] == null)
				{
					cells[index] = new UltraGridCell(row, row.Band.Columns[index]);
				}
				return cells[index];
			}
		}

		public UltraGridCell this[string key]
		{
			get { return this[row.Band.Columns[key].Index]; }
		}
	}

	/// <summary>A cell: reads and writes its row's DataRow in its column.</summary>
	public class UltraGridCell
	{
		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			Row = row;
			Column = column;
		}

		public UltraGridRow Row { get; private set; }
		public UltraGridColumn Column { get; private set; }

		/// <summary>The value in the data source (DBNull.Value when empty); null is stored as DBNull.</summary>
		public object Value
		{
			get { return Row.DataRow[Column.DataColumn]; }
			set { Row.DataRow[Column.DataColumn] = value ?? DBNull.Value; }
		}

		/// <summary>The value as shown: the override's NullText when empty.</summary>
		public string Text
		{
			get
			{
				object value = Value;
				if (value == null || value == DBNull.Value)
				{
					string nullText = Column.Band.Layout == null ? null : Column.Band.Layout.Override.NullText;
					return nullText ?? string.Empty;
				}
				return Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}
	}
}
