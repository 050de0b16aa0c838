using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Data;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// <B>DataAppearance</B> defines the source of the data that will be used by the chart.
	/// </summary>
	/// <remarks>
	/// <p class="body"> 
	/// The properties of <B>DataAppearance</B> determine the appearance of the chart's data source. Use the <b>DataAppearance</b> object to
	/// set the chart's data source, filter the rows and or columns of the data source to customize the chart contents, and refine the axis values
	/// displayed within the chart.
	/// </p>
    /// 
    /// <p class="body">All changes made to an instance of this class will be reflected in the UltraChart.</P>
	/// <p class="note"><B>Note: </B> Call the control's <see cref="UltraChart.DataBind">DataBind</see> method to plot the values contained by the assigned <see cref="DataSource"/>.
	/// This needs to be done only once unless the <b>DataSource</b> is changed at runtime.</p>
	/// </remarks>
	/// <seealso cref="UltraChart.AxisAppearance"/>
	/// <seealso cref="UltraChart.ChartType"/>
	/// <seealso cref="LineChartAppearance"/>
	public partial class DataAppearance : ChartAppearance
	{
		/// <summary>
		/// Public so other chart code can read the currency manager found by the last AutoBind; it
		/// is overwritten on every AutoBind call.
		/// </summary>
		public CurrencyManager cm;
		private DataColumnChangeEventHandler columnChangeEvent;
		private DataRowChangeEventHandler rowChangeEvent;
		private object dataSource = null;
		private DataTable dataTable = null;
		/// <summary>
		/// Holds boxed int column indexes. Excluding the same index twice adds it twice, and one
		/// include call removes only one copy.
		/// </summary>
		public ArrayList excludedColumns = new ArrayList();
		/// <summary>
		/// Set from the part after the first period of DataMember. It is cleared only when
		/// DataMember is set to null.
		/// </summary>
		public string relationName = null;

		private bool useRowLabelsColumn = false;
		private int rowLabelsColumn = -1;
		private bool swapRowsAndColumns = false;
		private string[] rowLabels = null;
		private string[] columnLabels = null;
		private BindingManagerBase bindingManager = null;
		private bool zeroAlign = false;
		
		private string dataMember = String.Empty;

		private bool useMinMax = false;
		/// <summary>
		/// MinValue and MaxValue default to the extremes of double, and ShouldSerialize compares
		/// against them, so only changed bounds are persisted.
		/// </summary>
		private double minValue = double.MinValue;
		private double maxValue = double.MaxValue;
		/// <summary>
		/// Records whether DataBind has run since the source was last cleared. Setting DataSource
		/// or DataMember to null resets it, and so does disposal of the source.
		/// </summary>
		private bool dataBindCalled = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public DataAppearance()
		{
		}

		/// <summary>
		/// Constructor: internal use only
		/// </summary>
		/// <param name="component">component</param>
		public DataAppearance(IChartComponent component) : base(component)
		{ 
			// The handlers are created once so the same delegate instances can be detached later
			// in InitializeAppearance. The parameterless constructor leaves them null.
			columnChangeEvent = new System.Data.DataColumnChangeEventHandler(OnDataTableColumnChanged);
			rowChangeEvent = new System.Data.DataRowChangeEventHandler(OnDataTableRowChanged);		
		}

		/// <summary>
		/// Read only property to indicate whether UltraChart's DataBind method has been called atleast once.
		/// </summary>
		/// <seealso cref="SetDataBindCalled"/>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public bool GetDataBindCalled()
		{
			return this.dataBindCalled;
		}

		/// <summary>
		/// Used by UltraChart while being serialized. Do not call this method.
		/// </summary>
		/// <param name="flag">flag</param>
		[EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
		public void SetDataBindCalled(bool flag)
		{
			this.dataBindCalled = flag;
		}		

		/// <summary>
		/// <b>DataSource </b>returns or sets a data source for the control. A data source can be any object or an object collection that exposes
		/// its properties and provides data. The data that a data source returns is either a scalar value or a collection of data.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>DataSource</b> property to specify the source that the chart will use to retrieve its data values.
		/// </p>
		/// <p class="note"><b>Note: </b> The <see cref="UltraChart.DataBind">DataBind</see> method of the chart must be called 
		/// to plot the values contained by the assigned DataSource. This needs to be done only once unless the <b>DataSource</b> is changed at
		/// runtime.</p>
		/// <p class="body">When the <b>DataSource</b> is a <b>DataSet</b>, the <see cref="DataMember"/> property selects the table to be displayed.</p>
		/// </remarks>
		/// <seealso cref="UltraChart.ChartType"/>
		/// <seealso cref="UltraChart.AxisAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Bindable(true)]
		[LocalizedCategory("SR_32")][LocalizedDescription("SR_71")]
		[NotifyParentProperty(true)]
		public object DataSource
		{
			get
			{
				return dataSource;
			}

			set
			{
				// Assigning the same source again returns early, which skips rebinding and a
				// redraw.
				if ((dataSource != null) && (dataSource.Equals(value)))
					return;

				// Detach from the old component's Disposed event before replacing it, or a
				// disposed old source would still clear the new one.
				if ((dataSource != null) && (dataSource is IComponent))
					((IComponent)dataSource).Disposed -= new EventHandler(this.DataSource_Disposed);

				dataSource = value;

				if (dataSource is IComponent)
					((IComponent)dataSource).Disposed += new EventHandler(this.DataSource_Disposed);

				if (value == null)
					this.SetDataBindCalled(false);

				// Rebind before marking dirty and redrawing so the redraw sees the new binding
				// manager.
				AutoBind();

				SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeDataSource()
		{
			// The source object itself is never persisted; it has to be assigned at runtime.
			return false;
		}

		/// <summary>
		/// Sets the <see cref="DataSource"/> property ho <b>null</b>
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// You can use this method to unbind the control from a resource. When you set the DataSource property to null, the control will disregard any
		/// DataMember property value and the chart will disassociate itself from any data source objects.
		/// </p>
		/// </remarks>
		public void ResetDataSource()
		{
			DataSource = null;
		}

		private void AutoBind()
		{
			// Automatic change tracking only applies to the WinForms control, and never at design
			// time.
			if (component is UserControl)
			{
				if (component.IsDesignMode())
				return;

				// Remove the ListChanged handler from the previous currency manager before a new
				// one is looked up. The CurrentChanged, ItemChanged and PositionChanged handlers
				// are not removed here.
				cm = bindingManager as CurrencyManager;
                if (cm != null && cm.List is IBindingList)
                    ((IBindingList)cm.List).ListChanged -= new ListChangedEventHandler(BindingListChanged);

				// A DataSet is resolved through its DataMember. Sources that are neither a DataSet
				// nor a DataTable reset bindingManager to null.
				if (DataSource != null && DataSource is DataSet && ((UserControl)component).BindingContext != null)
					bindingManager = ((Control)((UserControl)component)).BindingContext[DataSource, DataMember];
				else if (DataSource != null && DataSource is DataTable && ((UserControl)component).BindingContext != null)
					bindingManager = ((Control)((UserControl)component)).BindingContext[DataSource];
				else
					bindingManager = null;

				cm = bindingManager as CurrencyManager;
                if (cm != null && cm.List is IBindingList)
                    ((IBindingList)cm.List).ListChanged += new ListChangedEventHandler(this.BindingListChanged);

				if (cm != null)
				{
					cm.CurrentChanged += new EventHandler(this.CurrentChanged);
					cm.ItemChanged += new ItemChangedEventHandler(this.ItemChanged);
					cm.PositionChanged += new EventHandler(this.PositionChanged);
				}
				else if (DataSource != null && DataSource.GetType().Name.IndexOf("UltraDataSource") >= 0)
				{
						System.Reflection.PropertyInfo PropInfo;
					System.Reflection.EventInfo EventInfo;

						PropInfo = DataSource.GetType().GetProperty("Rows");
						EventInfo = PropInfo.PropertyType.GetEvent("ListChanged");
						EventInfo.AddEventHandler(PropInfo.GetValue(DataSource, null), new ListChangedEventHandler(this.BindingListChanged));
				}
                else if (DataSource is IListSource)
				{
                    IBindingList bl = ((IListSource)DataSource).GetList() as IBindingList;
					if (bl != null)
						bl.ListChanged += new ListChangedEventHandler(this.BindingListChanged);
				}
			}
		}

		/// <summary>
		/// Every change notification marks the data dirty and redraws.
		/// </summary>
		private void CurrentChanged(object sender, EventArgs e)
		{
			SetDirty(true);
			UpdateAll(true, true);
		}
		
		private void PositionChanged(object sender, EventArgs e)
		{
			SetDirty(true);
			UpdateAll(true, true);
		}

		private void ItemChanged(object sender, ItemChangedEventArgs e)
		{
			SetDirty(true);
			UpdateAll(true, true);
		}

		private void BindingListChanged(object sender, ListChangedEventArgs e)
		{
			SetDirty(true);
			UpdateAll(true, true);
		}

		private void DataSource_Disposed(object sender, EventArgs e)
		{
			// DataMember is cleared before DataSource so the DataSource setter rebinds with an
			// empty member.
			DataMember = null;
			DataSource = null;
			this.SetDataBindCalled(false);
		}

		/// <summary>
		/// <b>UseRowLabelsColumn</b> returns or sets a value that indicates whether the control uses a specified <see cref="RowLabelsColumn">RowLabelsColumn</see> 
		/// or automatic detection to determine where data series are stored in <see cref="DataSource">DataSource</see>.
		/// </summary>
		/// <seealso cref="RowLabelsColumn"/>
		[LocalizedCategory("SR_32")][LocalizedDescription("SR_72")]
		[NotifyParentProperty(true)]
		public bool UseRowLabelsColumn
		{
			get
			{
				return this.useRowLabelsColumn;
			}

			set
			{
				this.useRowLabelsColumn = value;
				SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeUseRowLabelsColumn() 
		{
			// Persisted only when the value differs from the library default.
			return (this.UseRowLabelsColumn != DefaultConstants.D_DataUseRowLabels);
		}

		/// <summary>
		/// Resets the <see cref="UseRowLabelsColumn"/> property to its default values.
		/// </summary>
		public void ResetUseRowLabelsColumn()
		{
			this.UseRowLabelsColumn = DefaultConstants.D_DataUseRowLabels;
		}


		/// <summary>
		/// <b>RowLabelsColumn</b> describes the intended column number (0 based) in <see cref="DataSource">DataSource</see>
		/// to be used for series names.
		/// </summary>
		/// <seealso cref="UseRowLabelsColumn"/>
		[LocalizedCategory("SR_32")][LocalizedDescription("SR_73")]
		[NotifyParentProperty(true)]
		public int RowLabelsColumn
		{
			get
			{
				return this.rowLabelsColumn;
			}

			set
			{
				this.rowLabelsColumn = value;
				SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeRowLabelsColumn() 
		{
			return (this.RowLabelsColumn != DefaultConstants.D_DataRowLabelsColumn);
		}

		/// <summary>
		/// Resets the <see cref="RowLabelsColumn"/> property to its default values.
		/// </summary>
		public void ResetRowLabelsColumn()
		{
			this.RowLabelsColumn = DefaultConstants.D_DataRowLabelsColumn;
		}
		
		/// <summary>
		/// Property: <b>MaxValue</b>: double
		/// Specifies the maximum value scale for the Y-axis when UseMinMax = true
		/// </summary>
		/// <seealso cref="UseMinMax"/>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_214")]
		[LocalizedCategory("SR_32")]
		public double MaxValue
		{
			get
			{
				return this.maxValue;
			}
			set
			{
				// There is no check here that MinValue is at most MaxValue.
				this.maxValue = value;

				SetDirty(true);
				UpdateAll(true, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeMaxValue() 
		{
			return (this.maxValue != double.MaxValue);
		}

		/// <summary>
		/// Resets the <see cref="MaxValue"/> property to its default values.
		/// </summary>
		public void ResetMaxValue()
		{
			// Unlike the setter, the reset does not mark the data dirty or redraw.
			this.maxValue = double.MaxValue;
		}

		/// <summary>
		/// Property: <b>MinValue</b>: double
		/// Specifies the minimum value scale for the Y-axis when UseMinMax = true
		/// </summary>
		/// <seealso cref="UseMinMax"/>
		[LocalizedDescription("SR_215")]
		[LocalizedCategory("SR_32")]
		[NotifyParentProperty(true)]
		public double MinValue
		{
			get
			{
				return this.minValue;
			}
			set
			{
				this.minValue = value;

				SetDirty(true);
				UpdateAll(true, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeMinValue() 
		{
			return (this.minValue != double.MinValue);
		}

		/// <summary>
		/// Resets the <see cref="MinValue"/> property to its default values.
		/// </summary>
		public void ResetMinValue()
		{
			this.minValue = double.MinValue;
		}

		/// <summary>
		/// Property: <b>UseMinMax</b>: bool
		/// Specifies whether or not to use the min and max values to set a fix scale for the Y-axis
		/// </summary>
		[LocalizedCategory("SR_32")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_216")]
		public bool UseMinMax
		{
			get
			{
				return this.useMinMax;
			}
			set
			{
				this.useMinMax = value;

				SetDirty(true);
				UpdateAll(true, true);
			}
		}

		/// <summary>
		/// Resets the <see cref="UseMinMax"/> property to its default values.
		/// </summary>
		public void ResetUseMinMax()
		{
			this.UseMinMax = false;
		}

		/// <summary>
		/// Use this method to explicitly set the
		/// <see cref="DataSource">DataSource</see>'s row labels. If these values are set the chart will not
		/// look for row labels in the column specified by <see cref="RowLabelsColumn">RowLabelsColumn</see> or use automatic detection
		/// to find the row labels.
		/// </summary>
		/// <seealso cref="GetRowLabels"/>
		/// <param name="labelStrings">labelStrings: string[]</param>
		public void SetRowLabels(string[] labelStrings)
		{
			// A null array leaves it to the chart to find row labels itself; see
			// InitializeAppearance.
			this.rowLabels = labelStrings;
			SetDirty(true);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Returns the row labels that were explicitly set with SetRowLabels
		/// </summary>
		/// <seealso cref="SetRowLabels"/>
		public string[] GetRowLabels()
		{
			return this.rowLabels;
		}

		/// <summary>
		/// Use this method to explicitly set the <see cref="DataSource">DataSource</see>'s column labels.
		/// </summary>
		/// <seealso cref="GetColumnLabels"/>
		/// <param name="labelStrings">labelStrings: string[]</param>
		public void SetColumnLabels(string[] labelStrings)
		{
			this.columnLabels = labelStrings;
			SetDirty(true);
			UpdateAll(false, true);
		}

		/// <summary>
		/// Returns the column labels that were explicitly set with SetColumnLabels
		/// </summary>
		/// <seealso cref="SetColumnLabels"/>
		public string[] GetColumnLabels()
		{
			return this.columnLabels;
		}

		/// <summary>
		/// You can exclude columns or rows from your data source by using this method. Use it to exclude
		/// a column by using the DataColumn object and specifying whether you'd like to include it. The control will
		/// map the DataColumn object you pased to it's <see cref="DataSource">DataSource</see> and exclude it from/ include
		/// it within the <see cref="DataSource">DataSource</see>.
		/// </summary>
		/// <seealso cref="IncludeColumn(System.Int32,System.Boolean)"/>
		/// <seealso cref="IncludeColumn(System.String,System.Boolean)"/>
		/// <param name="dataColumn">dataColumn: DataColumn</param>
        /// <param name="include">True to add the column. False to remove it from the data series.</param>		
		public void IncludeColumn(DataColumn dataColumn, bool include)
		{
			if (dataColumn == null) return;
			int i;

			if (!include)
			{
				// The table is looked up lazily if InitializeAppearance has not cached it yet.
				if (!EnsureTable()) return;

				// Columns are matched by reference, and the index found is passed to the integer
				// overload.
				for (i = 0; i < dataTable.Columns.Count; i++)
				{
					if (dataTable.Columns[i] == dataColumn)
					{
						IncludeColumn(i, false);
						return;
					}
				}
			}
			else
			{
				bool foundCol = false;
				// The table is looked up lazily here as well.
				if (!EnsureTable()) return;
				for (i = 0; i < dataTable.Columns.Count; i++)
				{
					if (dataTable.Columns[i] == dataColumn)
					{
						foundCol = true;
						break;
					}
				}

				if (foundCol)
					this.IncludeColumn(i, include);
			}
		}

		/// <summary>
		/// You can exclude columns or rows from your data source by using this method. Use it to exclude
		/// a column by using the name of a DataColumn object and specifying whether you'd like to include it. The control will
		/// map the DataColumn object and it's name you passed to it's <see cref="DataSource">DataSource</see> to exclude it from/ include
		/// it within the <see cref="DataSource">DataSource</see>.
		/// </summary>
		/// <seealso cref="IncludeColumn(System.Int32,System.Boolean)"/>
		/// <seealso cref="IncludeColumn(DataColumn,System.Boolean)"/>
		/// <param name="dataColumnName">name of a data column</param>
		/// <param name="include">True to add the column. False to remove it from the data series.</param>
		public void IncludeColumn(string dataColumnName, bool include)
		{
			if (dataColumnName == null) return;
			int i;

			if (!include)
			{
				if (!EnsureTable()) return;

				for (i = 0; i < dataTable.Columns.Count; i++)
				{
					// Column names are compared with ordinal, case-sensitive equality.
					if (dataTable.Columns[i].ColumnName.Equals(dataColumnName))
					{
						IncludeColumn(i, false);
						return;
					}
				}
			}
			else
			{
				bool foundCol = false;
				if (!EnsureTable()) return;
				for (i = 0; i < dataTable.Columns.Count; i++)
				{
					if (dataTable.Columns[i].ColumnName.Equals(dataColumnName))
					{
						foundCol = true;
						break;
					}
				}

				if (foundCol)
					this.IncludeColumn(i, include);
			}
		}

		/// <summary>
		/// You can exclude columns or rows from your data source by using this method. Use it to exclude
		/// a column by using the index of a column object and specifying whether you'd like to include it. The control will
		/// map the <i>columnNum</i> to it's <see cref="DataSource">DataSource</see> columns to include/exclude the data series.
		/// </summary>
		/// <seealso cref="IncludeColumn(System.String,System.Boolean)"/>
		/// <seealso cref="IncludeColumn(DataColumn,System.Boolean)"/>
		/// <param name="columnNum">index of a data column</param>
		/// <param name="include">True to add the column. False to remove it from the data series.</param>
		public void IncludeColumn(int columnNum, bool include)
		{
			// Indexes are stored unchecked. An out-of-range index only matters when it is applied
			// to the data filter.
			if (!include)
			{
				//exclude
				excludedColumns.Add(columnNum);
			}
			else
			{
				//include
				if (excludedColumns.Contains(columnNum))
					excludedColumns.Remove(columnNum);
			}

			SetDirty(true);
			UpdateAll(false,true);
		}

		/// <summary>
		/// Yuo can determine whether or not the column is being used in the chart.
		/// </summary>
		/// <param name="columnNum">number of the column</param>
        /// <returns>True if the column is excluded from the data series</returns>
		public bool IsColumnExcluded(int columnNum) 
		{
			return excludedColumns.Contains(columnNum);
		}

		/// <summary>
		/// Resets all the filtering that is done on the <see cref="DataSource">DataSource</see>.
		/// </summary>		
		public void ResetDataFilter()
		{
			// Also restores the row/column swap, but UseRowLabelsColumn, the min/max range and
			// ZeroAligned are left unchanged.
			swapRowsAndColumns = DefaultConstants.D_DataSwapRowsAndColumns;
			excludedColumns.Clear();
			rowLabels = null;
			columnLabels = null;

			SetDirty(true);
			UpdateAll(true, true);
		}

		/// <summary>
		/// <b>SwapRowsAndColumns</b> returns or sets a value which specifies how the data should be interpreted.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default the data is interpreted so that each column is a series, like in the following table:</p>
		/// <p class="body"><table class="clsOlh_Appendix" cellspacing="0">
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> ... </td>
		/// <td class="clsColumnHeadingRevision"> Series 1 </td>
		/// <td class="clsColumnHeadingRevision"> Series 4 </td>
		/// <td class="clsColumnHeadingRevision"> Series 7 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> X Value 1 </td>
		/// <td> Y Value 1 </td>
		/// <td> Y Value 4 </td>
		/// <td> Y Value 7 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> X Value 2 </td>
		/// <td> Y Value 1 </td>
		/// <td> Y Value 4 </td>
		/// <td> Y Value 7 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> X Value 3 </td>
		/// <td> Y Value 1 </td>
		/// <td> Y Value 4 </td>
		/// <td> Y Value 7 </td>
		/// </tr>
		/// </table></p>
		/// <p class="body"> If <b>SwapRowsAndColumns</b> property is set to <b>true</b>, each row will be interpreted as a series,
		/// like this:</p>
		/// <p class="body"><table class="clsOlh_Appendix" cellspacing="0">
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> ... </td>
		/// <td class="clsColumnHeadingRevision"> X Value 1 </td>
		/// <td class="clsColumnHeadingRevision"> X Value 2 </td>
		/// <td class="clsColumnHeadingRevision"> X Value 3 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> Series 1 </td>
		/// <td> Y Value 1 </td>
		/// <td> Y Value 1 </td>
		/// <td> Y Value 1 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> Series 4 </td>
		/// <td> Y Value 4 </td>
		/// <td> Y Value 4 </td>
		/// <td> Y Value 4 </td>
		/// </tr>
		/// <tr>
		/// <td class="clsColumnHeadingRevision"> Series 7 </td>
		/// <td> Y Value 7 </td>
		/// <td> Y Value 7 </td>
		/// <td> Y Value 7 </td>
		/// </tr>
		/// </table></p>
		/// </remarks>
		[LocalizedCategory("SR_32")]
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_74")]
		public bool SwapRowsAndColumns
		{
			get
			{
				return swapRowsAndColumns;
			}

			set
			{
				swapRowsAndColumns = value;
				SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeSwapRowsAndColumns() 
		{
			return (this.SwapRowsAndColumns != DefaultConstants.D_DataSwapRowsAndColumns);
		}

		/// <summary>
		/// Resets the <see cref="SwapRowsAndColumns"/> property to its default values.
		/// </summary>
		public void ResetSwapRowsAndColumns()
		{
			this.SwapRowsAndColumns = DefaultConstants.D_DataSwapRowsAndColumns;
		}

		/// <summary>
		/// Property: <b>ZeroAligned</b>:bool
		/// indicates whether the zero baseline forms the base for both negative and positive values.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedDescription("SR_75")]
		[LocalizedCategory("SR_32")]
		public bool ZeroAligned
		{
			get
			{
				return zeroAlign;
			}

			set{
				zeroAlign = value;
				SetDirty(true);
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeZeroAligned() 
		{
			return (this.zeroAlign != DefaultConstants.D_DataZeroAligned);
		}

		/// <summary>
		/// Resets the <see cref="ZeroAligned"/> property to its default values.
		/// </summary>
		public void ResetZeroAligned()
		{
			ZeroAligned = DefaultConstants.D_DataZeroAligned;
		}

		/// <summary>
		/// Resets the chart component's demo data to its default values.
		/// </summary>
		public void ResetDemoData()
		{
			component.ResetDemoData();
			SetDirty(true);
			UpdateAll(false, true);
		}

		/// <summary>
		/// This method binds the chart control to a <see cref="DataSource">DataSource</see>. After making changes to the <b>DataSource</b>,
		/// the changes will not be reflected in the chart unless UltraChart.DataBind is called. </summary>
		/// <remarks>
		/// <p class="body"> <b>Important Note:</b> This method must be called at least once for the appearances in
		/// <see cref="AxisAppearance"/> and <see cref="LineChartAppearance"/> classes to take effect.
		/// Alternatively, there is a boolean <i>DataBindMe</i> property available for the same purpose.</p>
		/// </remarks>
		public void DataBind()
		{
			// This requests a rebind on the component; the flag is recorded after the redraw is
			// queued.
			component.DataBindMe = true;
			SetDirty(true);
			UpdateAll(false, true);
			SetDataBindCalled(true);
		}

		private DataTable GetTable(object obj)
		{
			DataTable ret = null;

			if (obj is DataTable)
				ret = (DataTable)obj;
			else if (obj is DataView)
				ret = ((DataView)obj).Table;
			else if (obj is DataSet)
			{
				DataSet ds = (DataSet)obj;
				// An unknown DataMember falls back to the first table. With a DataSet that has no
				// tables, Tables[0] throws instead of returning null.
				if (ds.Tables[dataMember] != null)
					ret = ds.Tables[dataMember];
				else if (ds.Tables[0] != null)
					ret = ds.Tables[0];
			}
			return ret;
		}

		private bool EnsureTable()
		{
			if (dataTable == null)
			{
				dataTable = GetTable(DataSource);
				if (dataTable != null)
				{
					dataTable.ColumnChanged += columnChangeEvent;
					dataTable.RowChanged += rowChangeEvent;
				}
			}
			return dataTable != null;
		}

		/// <summary>
		/// Method used internally within UltraChart. Applies the appearance to the data object
		/// passed to it in order to apply the filtering and bind the data to UltraChart.
		/// </summary>
		/// <param name="data">data</param>
		public void InitializeAppearance(Infragistics.UltraChart.Data.IChartData data)
		{
			if (data == null)
				return;

			// -1 means no labels column has been chosen, so the data keeps its own setting.
			if (rowLabelsColumn != -1)
			{
				data.SetUseRowLabels(useRowLabelsColumn);
				data.SetRowLabelsColumn(rowLabelsColumn);
			}

			// Data without filter support gets no exclusions or labels, and its table events are
			// not rewired.
			if (data is Infragistics.UltraChart.Data.IChartDataFilter)
			{
				Infragistics.UltraChart.Data.IChartDataFilter filter = (Infragistics.UltraChart.Data.IChartDataFilter)data;

				int i;
				// Exclusions are applied again on every initialization, because the data object is
				// new each time.
				for (i=0;i<excludedColumns.Count;i++)
					filter.IncludeColumn((int)excludedColumns[i],false);

				if (data is Infragistics.UltraChart.Data.ChartDataFilter)
				{
					Infragistics.UltraChart.Data.ChartDataFilter cdf = (Infragistics.UltraChart.Data.ChartDataFilter)data;

					if (rowLabels != null)
						cdf.SetRowLabels(rowLabels);
					if (columnLabels != null)
						cdf.SetColumnLabels(columnLabels);
				}
			}
			else
				return;

			DataTable myTable = GetTable(DataSource);

			// Handlers are moved only when the table changes, so the same table never gets them
			// twice.
			if (dataTable != null)
			{
				if (!dataTable.Equals(myTable))
				{
					dataTable.ColumnChanged -= columnChangeEvent;
					dataTable.RowChanged -= rowChangeEvent;
					if (myTable != null)
					{
						myTable.ColumnChanged += columnChangeEvent;
						myTable.RowChanged += rowChangeEvent;
					}
				}
			}
			else
			{
				if (myTable != null)
				{
					myTable.ColumnChanged += columnChangeEvent;
					myTable.RowChanged += rowChangeEvent;
				}
			}
			dataTable = myTable;
		}

		/// <exclude/>
		protected void OnDataTableColumnChanged(object sender, DataColumnChangeEventArgs args)
		{
			// Any cell or row edit in the bound table rebinds the whole chart.
			DataBind();
		}

		/// <exclude/>
		protected void OnDataTableRowChanged(object sender, DataRowChangeEventArgs args)
		{
			DataBind();
		}

		/// <exclude/>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// ShouldSerializeUseMinMax is not shown in this file; it is part of this partial
			// class.
			return ShouldSerializeDataSource()
				|| ShouldSerializeRowLabelsColumn()
				|| ShouldSerializeSwapRowsAndColumns()
				|| ShouldSerializeUseRowLabelsColumn()
				|| ShouldSerializeZeroAligned()
				|| ShouldSerializeMinValue()
				|| ShouldSerializeMaxValue()
				|| ShouldSerializeUseMinMax()
				|| ShouldSerializeDataMember();
				
		}

		/// <exclude/>
		public override string ToString()
		{
			if (dataSource == null)
				return SR.GetString("SR_18");
			return dataSource.ToString();
		}


		/// <summary>
		/// Name of the table or list within the <see cref="DataSource"/> that the chart binds to.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the value contains a period, the part before the first period is used as the data member
		/// and the part after it as the relation name.</p>
		/// 
		/// <p class="code">cs:<br/>
		/// .DataMember = <i>strName</i> </p>
		/// </remarks>
		[LocalizedCategory("SR_32")][LocalizedDescription("SR_76")]
		[Bindable(true)]
		[NotifyParentProperty(true)]
		public string DataMember
		{
			get
			{
				return dataMember;
			}

			set
			{
				if (value == null)
					this.SetDataBindCalled(false);

				if (value != null)
				{
					// "Orders.Details" gives dataMember "Orders" and relationName "Details". Parts
					// after the second period are ignored.
					string[] members = value.Split(".".ToCharArray());
					dataMember = members.GetValue(0).ToString();

					// An empty part after the period, as in "Orders.", leaves relationName as it
					// was.
					if (members.Length>1 && members.GetValue(1)!=null && (string)members.GetValue(1) != String.Empty && (string)members.GetValue(1) != "")
					{
						relationName = members.GetValue(1).ToString();
					}
				}
				else
					dataMember = relationName = String.Empty;

				SetDirty(true);
				// AutoBind runs after dataMember is updated because the DataSet lookup uses the
				// new member.
				AutoBind();
				UpdateAll(false, true);
			}
		}

		/// <exclude/>
		protected bool ShouldSerializeDataMember() 
		{
			// Reset sets DataMember to String.Empty, so a reset member is not persisted.
			return (dataMember!=string.Empty);
		}
		/// <summary>
		/// This reset option clears the information contained within the DataMember Property and sets it to the default value.
		/// </summary>
		/// <seealso cref="DataMember"/>
		public void ResetDataMember()
		{
			this.DataMember = String.Empty;
		}
	}
}
