// Stand-in for Infragistics.Win.UltraWinGrid.UltraGrid: a grid bound to a DataTable or DataSet, shown through a DataGridView in virtual mode.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Rows follow the bound tables: adding, deleting or clearing rows re-reads them (sorted by each
	/// band's sorted columns), and changed values are redrawn. In MultiBand view each row is
	/// followed by its child band's captions and child rows, indented. The DataGridView's columns
	/// are slots: slot i shows each band's i-th visible column, with band 0's captions on top.
	/// </summary>
	public class UltraGrid : Control, ISupportInitialize
	{
		/// <summary>A line of the view: a row, or the captions of a child band.</summary>
		private class Line
		{
			public UltraGridRow Row;
			public UltraGridBand Header;
			public int Level;
		}

		private readonly DataGridView view;
		private readonly UltraGridLayout layout;
		private readonly object sync = new object();
		private object dataSource;
		private readonly List<DataTable> watched = new List<DataTable>();

		// Guarded by sync: the rows as last read from the tables.
		private RowsCollection rows = new RowsCollection(new List<UltraGridRow>());
		private Dictionary<DataRow, UltraGridRow> rowCache = new Dictionary<DataRow, UltraGridRow>();
		private bool rowsDirty;
		private bool linesDirty;
		private bool columnsDirty = true;
		private bool updatePending;

		// Used on the UI thread only.
		private List<Line> lines = new List<Line>();
		private readonly Dictionary<UltraGridBand, List<UltraGridColumn>> slots = new Dictionary<UltraGridBand, List<UltraGridColumn>>();
		private Appearance shownAppearance;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;

		public event InitializeLayoutEventHandler InitializeLayout;
		public event EventHandler AfterRowActivate;
		public event CellEventHandler CellChange;
		public event CancelEventHandler BeforeEnterEditMode;

		public UltraGrid()
		{
			view = new DataGridView();
			view.Dock = DockStyle.Fill;
			view.VirtualMode = true;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.AllowUserToResizeRows = false;
			view.AllowUserToOrderColumns = false;
			view.RowHeadersVisible = false;
			view.MultiSelect = false;
			view.SelectionMode = DataGridViewSelectionMode.CellSelect;
			view.BorderStyle = BorderStyle.None;
			view.BackgroundColor = SystemColors.Window;
			view.CellValueNeeded += View_CellValueNeeded;
			view.CellValuePushed += View_CellValuePushed;
			view.CellFormatting += View_CellFormatting;
			view.CellPainting += View_CellPainting;
			view.CellBeginEdit += View_CellBeginEdit;
			view.CurrentCellDirtyStateChanged += View_CurrentCellDirtyStateChanged;
			view.CurrentCellChanged += View_CurrentCellChanged;
			view.ColumnHeaderMouseClick += View_ColumnHeaderMouseClick;
			view.CellClick += View_CellClick;
			view.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };
			Controls.Add(view);
			layout = new UltraGridLayout(this);
			AppearanceChanged();
		}

		public UltraGridLayout DisplayLayout
		{
			get { return layout; }
		}

		/// <summary>
		/// UpdateMode is stored but never read in this stub: a value the view pushes is written to
		/// the cell at once, whatever the mode. In UltraGrid, UpdateMode decides when edits are
		/// committed to the data source.
		/// </summary>
		public UpdateMode UpdateMode { get; set; }

		/// <summary>A DataTable or a DataSet (whose relations make the child bands).</summary>
		public object DataSource
		{
			get { return dataSource; }
			set
			{
				Unwatch();
				dataSource = value;
				lock (sync)
				{
					layout.Bind(value);
					rowCache = new Dictionary<DataRow, UltraGridRow>();
					rowsDirty = true;
					columnsDirty = true;
				}
				foreach (UltraGridBand band in layout.Bands)
				{
					if (!watched.Contains(band.Table))
					{
						watched.Add(band.Table);
						band.Table.RowChanged += Table_RowChanged;
						band.Table.RowDeleted += Table_RowChanged;
						band.Table.TableCleared += Table_TableCleared;
					}
				}
				activeRow = null;
				activeCell = null;
				OnInitializeLayout(new InitializeLayoutEventArgs(layout));
				ScheduleUpdate(true);
			}
		}

		/// <summary>The rows of band 0, as the bound table holds them now.</summary>
		public RowsCollection Rows
		{
			get
			{
				lock (sync)
				{
					EnsureRows();
					return rows;
				}
			}
		}

		public UltraGridRow ActiveRow
		{
			get { return activeRow; }
			// Setting ActiveRow here raises no AfterRowActivate and does not move the view's
			// current cell, unlike UltraGrid, which raises the row-activation events when the row
			// is set in code.
			set
			{
				activeRow = value;
				if (value == null || (activeCell != null && activeCell.Row != value))
				{
					activeCell = null;
				}
			}
		}

		/// <summary>
		/// ActiveCell has no setter in this stub, unlike UltraGrid, where code can set it to
		/// activate a cell.
		/// </summary>
		public UltraGridCell ActiveCell
		{
			get { return activeCell; }
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
		{
			if (InitializeLayout != null)
			{
				InitializeLayout(this, e);
			}
		}

		protected virtual void OnAfterRowActivate()
		{
			if (AfterRowActivate != null)
			{
				AfterRowActivate(this, EventArgs.Empty);
			}
		}

		protected virtual void OnCellChange(CellEventArgs e)
		{
			if (CellChange != null)
			{
				CellChange(this, e);
			}
		}

		protected virtual void OnBeforeEnterEditMode(CancelEventArgs e)
		{
			if (BeforeEnterEditMode != null)
			{
				BeforeEnterEditMode(this, e);
			}
		}

		private void Unwatch()
		{
			foreach (DataTable table in watched)
			{
				table.RowChanged -= Table_RowChanged;
				table.RowDeleted -= Table_RowChanged;
				table.TableCleared -= Table_TableCleared;
			}
			watched.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Unwatch();
			}
			base.Dispose(disposing);
		}

		protected override void OnHandleCreated(EventArgs e)
		{
			base.OnHandleCreated(e);
			UpdateView();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			AppearanceChanged();
		}

		#region Following the data
		private void Table_RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// New, deleted, accepted or rejected rows change the row list; edited values only need
			// drawing again.
			bool structure = e.Action == DataRowAction.Add || e.Action == DataRowAction.Delete
				|| e.Action == DataRowAction.Commit || e.Action == DataRowAction.Rollback;
			if (structure)
			{
				RowsChanged();
			}
			else
			{
				ScheduleUpdate(false);
			}
		}

		private void Table_TableCleared(object sender, DataTableClearEventArgs e)
		{
			RowsChanged();
		}

		/// <summary>The rows must be read (and sorted) again.</summary>
		internal void RowsChanged()
		{
			lock (sync)
			{
				rowsDirty = true;
			}
			ScheduleUpdate(true);
		}

		/// <summary>Columns (widths, hidden, captions, editors, view style) must be laid out again.</summary>
		internal void LayoutChanged()
		{
			lock (sync)
			{
				columnsDirty = true;
			}
			ScheduleUpdate(true);
		}

		internal void AppearanceChanged()
		{
			if (shownAppearance != null)
			{
				shownAppearance.Changed -= ShownAppearance_Changed;
			}
			shownAppearance = layout == null ? null : layout.Appearance;
			if (shownAppearance != null)
			{
				shownAppearance.Changed += ShownAppearance_Changed;
			}
			ApplyAppearance();
		}

		private void ShownAppearance_Changed(object sender, EventArgs e)
		{
			ApplyAppearance();
		}

		private void ApplyAppearance()
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)ApplyAppearance);
				return;
			}
			Appearance appearance = shownAppearance ?? new Appearance();
			Font font = appearance.FontData.GetFont(Font) ?? Font;
			view.Font = font;
			view.ColumnHeadersDefaultCellStyle.Font = font;
			view.RowTemplate.Height = font.Height + 6;
			DataGridViewCellStyle style = view.DefaultCellStyle;
			style.Font = font;
			style.BackColor = appearance.BackColor.IsEmpty ? SystemColors.Window : appearance.BackColor;
			style.ForeColor = appearance.ForeColor.IsEmpty ? SystemColors.WindowText : appearance.ForeColor;
			// The active row is not highlighted.
			style.SelectionBackColor = style.BackColor;
			style.SelectionForeColor = style.ForeColor;
			view.GridColor = appearance.BorderColor.IsEmpty ? SystemColors.ControlDark : appearance.BorderColor;
			if (view.RowCount > 0)
			{
				// Shared rows in virtual mode take a new height only when made again.
				int count = view.RowCount;
				view.RowCount = 0;
				view.RowCount = count;
			}
		}

		/// <summary>Brings the view up to date on the UI thread, once for many changes.</summary>
		private void ScheduleUpdate(bool structure)
		{
			lock (sync)
			{
				if (structure)
				{
					linesDirty = true;
				}
				if (updatePending)
				{
					return;
				}
				updatePending = true;
			}
			bool queued = false;
			if (IsHandleCreated && !IsDisposed)
			{
				try
				{
					BeginInvoke((MethodInvoker)UpdateView);
					queued = true;
				}
				catch (InvalidOperationException)
				{
				}
			}
			if (!queued)
			{
				// Done when the handle is made.
				lock (sync)
				{
					updatePending = false;
				}
			}
		}

		private void EnsureRows()
		{
			if (!rowsDirty)
			{
				return;
			}
			rowsDirty = false;
			Dictionary<DataRow, UltraGridRow> cache = new Dictionary<DataRow, UltraGridRow>();
			List<UltraGridRow> list = layout.Bands.Count == 0
				? new List<UltraGridRow>()
				: ReadRows(layout.Bands[0], layout.Bands[0].Table.Rows.Cast<DataRow>(), cache);
			rowCache = cache;
			rows = new RowsCollection(list);
		}

		private List<UltraGridRow> ReadRows(UltraGridBand band, IEnumerable<DataRow> dataRows, Dictionary<DataRow, UltraGridRow> cache)
		{
			List<UltraGridRow> list = new List<UltraGridRow>();
			foreach (DataRow dataRow in dataRows)
			{
				if (dataRow.RowState == DataRowState.Deleted || dataRow.RowState == DataRowState.Detached)
				{
					continue;
				}
				UltraGridRow row;
				if (!rowCache.TryGetValue(dataRow, out row) || row.Band != band)
				{
					row = new UltraGridRow(band, dataRow);
				}
				cache[dataRow] = row;
				list.Add(row);
			}
			list = Sort(band, list);
			foreach (UltraGridRow row in list)
			{
				List<UltraGridRow> children = new List<UltraGridRow>();
				foreach (UltraGridBand child in band.ChildBands)
				{
					children.AddRange(ReadRows(child, row.DataRow.GetChildRows(child.Relation), cache));
				}
				row.ChildRows = children;
			}
			return list;
		}

		/// <summary>Orders rows by the band's sorted columns; equal rows keep the table's order.</summary>
		private static List<UltraGridRow> Sort(UltraGridBand band, List<UltraGridRow> list)
		{
			if (band.SortedColumns.Count == 0)
			{
				return list;
			}
			List<UltraGridColumn> columns = band.SortedColumns.ToList();
			// OrderBy is a stable sort.
			return list.OrderBy(row => row, Comparer<UltraGridRow>.Create((a, b) => CompareRows(columns, a, b))).ToList();
		}

		private static int CompareRows(List<UltraGridColumn> columns, UltraGridRow x, UltraGridRow y)
		{
			foreach (UltraGridColumn column in columns)
			{
				UltraGridCell cellX = x.Cells[column.Index];
				UltraGridCell cellY = y.Cells[column.Index];
				int c = column.SortComparer != null ? column.SortComparer.Compare(cellX, cellY) : CompareValues(cellX.Value, cellY.Value);
				if (column.SortIndicator == SortIndicator.Descending)
				{
					c = -c;
				}
				if (c != 0)
				{
					return c;
				}
			}
			return 0;
		}

		private static int CompareValues(object x, object y)
		{
			bool nullX = x == null || x == DBNull.Value;
			bool nullY = y == null || y == DBNull.Value;
			if (nullX || nullY)
			{
				return nullX == nullY ? 0 : (nullX ? -1 : 1);
			}
			IComparable comparable = x as IComparable;
			if (comparable != null && x.GetType() == y.GetType())
			{
				return comparable.CompareTo(y);
			}
			return string.Compare(Convert.ToString(x, CultureInfo.CurrentCulture), Convert.ToString(y, CultureInfo.CurrentCulture), StringComparison.CurrentCulture);
		}
		#endregion

		#region The view
		private bool MultiBand
		{
			get { return layout.ViewStyle != ViewStyle.SingleBand && layout.Bands.Count > 1; }
		}

		private void UpdateView()
		{
			if (IsDisposed)
			{
				return;
			}
			bool columns;
			bool structure;
			List<Line> newLines = null;
			lock (sync)
			{
				updatePending = false;
				columns = columnsDirty;
				structure = linesDirty || columns;
				columnsDirty = false;
				linesDirty = false;
				if (structure)
				{
					EnsureRows();
					newLines = new List<Line>();
					foreach (UltraGridRow row in rows)
					{
						AddLines(newLines, row, 0);
					}
				}
			}
			if (columns)
			{
				BuildColumns();
			}
			if (structure)
			{
				lines = newLines;
				if (view.RowCount != lines.Count)
				{
					view.RowCount = lines.Count;
				}
			}
			view.Invalidate();
		}

		private void AddLines(List<Line> list, UltraGridRow row, int level)
		{
			list.Add(new Line { Row = row, Level = level });
			if (!MultiBand)
			{
				return;
			}
			UltraGridBand captioned = null;
			foreach (UltraGridRow child in row.ChildRows)
			{
				if (child.Band != captioned)
				{
					captioned = child.Band;
					list.Add(new Line { Header = captioned, Level = level + 1 });
				}
				AddLines(list, child, level + 1);
			}
		}

		private void BuildColumns()
		{
			slots.Clear();
			foreach (UltraGridBand band in layout.Bands)
			{
				slots[band] = band.VisibleColumns();
			}
			IEnumerable<UltraGridBand> shown = MultiBand ? layout.Bands : layout.Bands.Take(1);
			int count = shown.Select(b => slots[b].Count).DefaultIfEmpty(0).Max();
			List<UltraGridColumn> top = layout.Bands.Count > 0 ? slots[layout.Bands[0]] : new List<UltraGridColumn>();

			view.Columns.Clear();
			view.AutoSizeColumnsMode = layout.AutoFitColumns ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
			view.ScrollBars = layout.AutoFitColumns ? ScrollBars.Vertical : ScrollBars.Both;
			for (int i = 0; i < count; i++)
			{
				UltraGridColumn column = i < top.Count ? top[i] : null;
				DataGridViewColumn slot = column != null && column.DataColumn.DataType == typeof(bool)
					? (DataGridViewColumn)new DataGridViewCheckBoxColumn()
					: new DataGridViewTextBoxColumn();
				slot.HeaderText = column != null ? column.Header.Caption : string.Empty;
				// Check boxes are toggled by View_CellClick, not by the view's own editing.
				slot.ReadOnly = slot is DataGridViewCheckBoxColumn;
				slot.SortMode = DataGridViewColumnSortMode.Programmatic;
				int slotIndex = i;
				int width = Math.Max(1, Math.Min(1000, shown.Where(b => slotIndex < slots[b].Count).Max(b => slots[b][slotIndex].Width)));
				if (layout.AutoFitColumns)
				{
					slot.FillWeight = width;
				}
				else
				{
					slot.Width = Math.Max(2, width);
				}
				view.Columns.Add(slot);
				if (column != null && column.SortIndicator == SortIndicator.Ascending)
				{
					slot.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
				}
				else if (column != null && column.SortIndicator == SortIndicator.Descending)
				{
					slot.HeaderCell.SortGlyphDirection = SortOrder.Descending;
				}
			}
		}

		/// <summary>The column of a line's band in a view column, or null.</summary>
		private UltraGridColumn ColumnAt(Line line, int slot)
		{
			List<UltraGridColumn> columns;
			UltraGridBand band = line.Header ?? line.Row.Band;
			if (!slots.TryGetValue(band, out columns) || slot < 0 || slot >= columns.Count)
			{
				return null;
			}
			return columns[slot];
		}

		private Line LineAt(int index)
		{
			return index >= 0 && index < lines.Count ? lines[index] : null;
		}

		private UltraGridCell CellAt(int rowIndex, int columnIndex)
		{
			Line line = LineAt(rowIndex);
			if (line == null || line.Row == null)
			{
				return null;
			}
			UltraGridColumn column = ColumnAt(line, columnIndex);
			return column == null ? null : line.Row.Cells[column.Index];
		}

		/// <summary>A cell's value, or null while its row is being deleted.</summary>
		private static object ValueOf(UltraGridCell cell)
		{
			DataRowState state = cell.Row.DataRow.RowState;
			if (state == DataRowState.Deleted || state == DataRowState.Detached)
			{
				return null;
			}
			try
			{
				return cell.Value;
			}
			catch (DeletedRowInaccessibleException)
			{
				return null;
			}
			catch (RowNotInTableException)
			{
				return null;
			}
		}

		private void View_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
		{
			Line line = LineAt(e.RowIndex);
			if (line == null)
			{
				return;
			}
			UltraGridColumn column = ColumnAt(line, e.ColumnIndex);
			if (column == null)
			{
				return;
			}
			if (line.Header != null)
			{
				e.Value = column.Header.Caption;
				return;
			}
			UltraGridCell cell = line.Row.Cells[column.Index];
			object value = ValueOf(cell);
			if (view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn)
			{
				e.Value = value is bool ? value : false;
			}
			else if (value == null || value == DBNull.Value)
			{
				e.Value = layout.Override.NullText ?? string.Empty;
			}
			else
			{
				e.Value = Convert.ToString(value, CultureInfo.CurrentCulture);
			}
		}

		private void View_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null)
			{
				return;
			}
			object value = e.Value;
			Type type = cell.Column.DataColumn.DataType;
			if (value != null && !type.IsInstanceOfType(value))
			{
				try
				{
					value = Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
					return;
				}
			}
			cell.Value = value;
		}

		private void View_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			Line line = LineAt(e.RowIndex);
			if (line == null)
			{
				return;
			}
			if (line.Header != null)
			{
				e.CellStyle.BackColor = SystemColors.Control;
				e.CellStyle.ForeColor = SystemColors.ControlText;
				e.CellStyle.SelectionBackColor = SystemColors.Control;
				e.CellStyle.SelectionForeColor = SystemColors.ControlText;
			}
			if (line.Level > 0 && e.ColumnIndex == 0)
			{
				e.CellStyle.Padding = new Padding(12 * line.Level, 0, 0, 0);
			}
		}

		private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			UltraProgressBar bar = cell == null ? null : cell.Column.EditorControl as UltraProgressBar;
			if (bar == null)
			{
				return;
			}
			e.PaintBackground(e.ClipBounds, false);
			object value = ValueOf(cell);
			int number = bar.Minimum;
			if (value != null && value != DBNull.Value)
			{
				try
				{
					number = Convert.ToInt32(value, CultureInfo.CurrentCulture);
				}
				catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
				{
				}
			}
			Rectangle bounds = e.CellBounds;
			bounds.Inflate(-2, -2);
			bar.DrawBar(e.Graphics, bounds, number);
			e.Handled = true;
		}

		private void View_CurrentCellChanged(object sender, EventArgs e)
		{
			DataGridViewCell current = view.CurrentCell;
			if (current == null)
			{
				return;
			}
			UltraGridCell cell = CellAt(current.RowIndex, current.ColumnIndex);
			if (cell == null)
			{
				return;
			}
			activeCell = cell;
			if (cell.Row != activeRow)
			{
				activeRow = cell.Row;
				OnAfterRowActivate();
			}
		}

		private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null)
			{
				e.Cancel = true;
				return;
			}
			if (!MayEdit(cell))
			{
				e.Cancel = true;
			}
		}

		/// <summary>Makes the cell active and raises BeforeEnterEditMode; false when it is cancelled or updates are not allowed.</summary>
		private bool MayEdit(UltraGridCell cell)
		{
			activeCell = cell;
			CancelEventArgs args = new CancelEventArgs();
			OnBeforeEnterEditMode(args);
			return !args.Cancel && layout.Override.AllowUpdate != DefaultableBoolean.False;
		}

		private void View_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			if (!view.IsCurrentCellDirty || view.CurrentCell == null)
			{
				return;
			}
			UltraGridCell cell = CellAt(view.CurrentCell.RowIndex, view.CurrentCell.ColumnIndex);
			if (cell != null)
			{
				OnCellChange(new CellEventArgs(cell));
			}
		}

		/// <summary>
		/// A click on a check box enters edit mode (BeforeEnterEditMode may cancel it) and writes the
		/// opposite of the state shown when clicked, then raises CellChange.
		/// </summary>
		private void View_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.ColumnIndex < 0 || !(view.Columns[e.ColumnIndex] is DataGridViewCheckBoxColumn))
			{
				return;
			}
			UltraGridCell cell = CellAt(e.RowIndex, e.ColumnIndex);
			if (cell == null || cell.Column.DataColumn.DataType != typeof(bool))
			{
				return;
			}
			object shown = ValueOf(cell);
			if (!MayEdit(cell))
			{
				return;
			}
			cell.Value = !(shown is bool && (bool)shown);
			OnCellChange(new CellEventArgs(cell));
		}

		private void View_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			HeaderClickAction action = layout.Override.HeaderClickAction;
			if (e.Button != MouseButtons.Left || layout.Bands.Count == 0
				|| (action != HeaderClickAction.SortSingle && action != HeaderClickAction.SortMulti))
			{
				return;
			}
			List<UltraGridColumn> top;
			if (!slots.TryGetValue(layout.Bands[0], out top) || e.ColumnIndex >= top.Count)
			{
				return;
			}
			UltraGridColumn column = top[e.ColumnIndex];
			SortIndicator next = column.SortIndicator == SortIndicator.Ascending ? SortIndicator.Descending : SortIndicator.Ascending;
			if (action == HeaderClickAction.SortSingle || (ModifierKeys & Keys.Control) == 0)
			{
				foreach (UltraGridColumn other in layout.Bands[0].SortedColumns.ToList())
				{
					if (other != column)
					{
						other.SortIndicator = SortIndicator.None;
					}
				}
			}
			column.SortIndicator = next;
		}
		#endregion
	}
}
