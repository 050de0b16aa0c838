/*
 * A Windows Forms control for choosing one data parameter to log, along with its sample speed and
 * units. ChangeParameter stores the caller's Parameter and the play flag, and fills the list once,
 * while it is empty. In play mode the items come from the recorder's data sources; otherwise they
 * come from the OBD, enhanced, derived, local and PID builder sources the vehicle supports. It
 * then selects the item matching the parameter's source and sets both combo boxes. Each list item
 * carries its DataSource in Tag, and selecting one raises ParameterChanged with its name. Reading
 * Value writes the current choices back into the stored Parameter.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DynoScanCommon;

#endregion

namespace DynoScan
{
	/// <summary>
	/// Summary description for ParameterSelectControl.
	/// </summary>
	public class ParameterSelectControl : System.Windows.Forms.UserControl
	{
		#region Copied, Compiler-generated Code

		#region Event Handlers

    // Define the EcuChangedEventHandler delegate 
    public delegate void EcuChangedEventHandler(string ecu); 

    // Define the ParameterChangedEventHandler delegate 
    public delegate void ParameterChangedEventHandler(string pidName);

    // Define the ParameterChanged event - make it a notification chain 
    public event ParameterChangedEventHandler ParameterChanged;

		#endregion Event Handlers

		#endregion Copied, Compiler-generated Code
		
		#region Private Member Data

    private DynoScanCommon.OBD obd = new DynoScanCommon.OBD();

    /// <summary>
    /// The caller's own object from ChangeParameter. Value fills it in place and hands back the
    /// same instance, and it stays null until ChangeParameter runs.
    /// </summary>
    private DynoScanCommon.Parameter m_parameter;
    /// <summary>
    /// Set only by ChangeParameter. True lists recorded data sources instead of vehicle-supported
    /// ones and disables the sample speed box.
    /// </summary>
    private bool m_play;

    /// <summary>
    /// Single-select and sorted ascending. Every item's Tag is the DataSource it names, which the
    /// casts in the selection handler, InitLists and StoreFormData rely on.
    /// </summary>
    private System.Windows.Forms.ListView listViewParameter;
    private Infragistics.Win.Misc.UltraLabel ultraLabel2;
    /// <summary>
    /// Items by index: 0 High, 1 Medium, 2 Low. LocalizationInitialization, InitPushButtons and
    /// StoreFormData all assume this order.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraComboEditor sampleSpeed;
    /// <summary>
    /// Items by index: 0 English, 1 Metric, matching the Metric mapping in InitPushButtons and
    /// StoreFormData.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraComboEditor unitsOfMeasure;
    private Infragistics.Win.Misc.UltraLabel ultraLabel3;
    private Infragistics.Win.Misc.UltraLabel ultraLabel4;
    private System.ComponentModel.Container components = null;

		#endregion Private Member Data

		#region Public Interface Methods

    public ParameterSelectControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

    /// <summary>
    /// The finalizer releases the OBD object only when the control was never disposed; Dispose(bool)
    /// releases it otherwise.
    /// </summary>
    ~ParameterSelectControl()
    {
        obd.Dispose();
    }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			if( disposing )
			{
				obd.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Replaces the designer's English texts with resource strings. The Items indices assume
		/// the item order built in InitializeComponent.
		/// </summary>
		public void LocalizationInitialization()
		{
            this.ultraLabel3.Text = DynoScanStrings.Strings.GetString("IDS_SAMPLE_SPEED") + ":";
            this.ultraLabel4.Text = DynoScanStrings.Strings.GetString("IDS_UNITS_OF_MEASURE") + ":";
            this.ultraLabel2.Text = DynoScanStrings.Strings.GetString("IDS_PARAMETERS") + ":";
            this.sampleSpeed.Items[0].DisplayText = DynoScanStrings.Strings.GetString("IDS_HIGH");
            this.sampleSpeed.Items[1].DisplayText = DynoScanStrings.Strings.GetString("IDS_MEDIUM");
            this.sampleSpeed.Items[2].DisplayText = DynoScanStrings.Strings.GetString("IDS_LOW");
            this.unitsOfMeasure.Items[0].DisplayText = DynoScanStrings.Strings.GetString("IDS_ENGLISH");
            this.unitsOfMeasure.Items[1].DisplayText = DynoScanStrings.Strings.GetString("IDS_METRIC");
		}

		private void ParameterSelectControl_Load(object sender, System.EventArgs e)
		{
			LocalizationInitialization();
		}

		/// <summary>
		/// Selecting a different item in a ListView fires this twice, once for the deselect and
		/// once for the select. The empty-selection return skips the first of these.
		/// </summary>
		private void listViewParameter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			ListView.SelectedListViewItemCollection selColl = listViewParameter.SelectedItems;
			
			if (selColl.Count == 0)
			{
				return;
			}

			ListViewItem item = selColl[0];
			// Safe to cast because every populate path stores a DataSource in Tag.
			DynoScanCommon.DataSource dataSource = (DynoScanCommon.DataSource) item.Tag;

			LiveDataInfo liveDataInfo = new LiveDataInfo();
			liveDataInfo.Create(dataSource);
			
            // Don't call delegate if there are no event handlers registered
            if (ParameterChanged != null)
            {
                ParameterChanged(liveDataInfo.name);
            }
		}
				
		/// <summary>
		/// Each read copies the current UI state into m_parameter first, so the result reflects the
		/// latest choices. It is null if ChangeParameter was never called.
		/// </summary>
		public DynoScanCommon.Parameter Value
		{
			get
			{
				StoreFormData(m_parameter);
				return m_parameter;
			}
		}
		#endregion Public Interface Methods

		#region Private Methods

		//------------------------------------------------------------------------
		//
		// ChangeParameter()
		//
		// - Public function called by the parent dialog to select another
		//   PID to datalog.
		//
		//------------------------------------------------------------------------
		public void ChangeParameter(Parameter parameter, bool play)
		{
			// Store the flag before InitLists runs, because both its early exits and the choice of
			// list source read m_play.
			m_play = play;
			m_parameter = parameter;

			InitLists(parameter);
			InitPushButtons(parameter);
		}

		/// <summary>
		/// Returns the control's live item collection, so changes to it show up in the list.
		/// </summary>
		public ListView.ListViewItemCollection GetParameterList()
		{
			return listViewParameter.Items;
		}
		
		//------------------------------------------------------------------------
		//
		// PopulateParameterList()
		//
		// - Fill-in parameter list with parameters that ECU supports.
		//
		//------------------------------------------------------------------------
		private bool PopulateParameterList()
		{
			// Suspends repainting while possibly hundreds of items are added; EndUpdate below
			// redraws once.
			listViewParameter.BeginUpdate();

			if (m_play == true)
			{
				PopulateDataSources(MainApp.LiveDataRecorder.DataSources);
			}
			else
			{
                PopulateObdPids();
                PopulateEnhancedObdPids();
                PopulateDerivedValues();
                PopulateLocalData();                
                PopulatePidBuilderPids();
            }

			listViewParameter.EndUpdate();

			// Returns true on every path, and InitLists ignores the result.
			return true;
		}

        /// <summary>
        /// Walks the PID builder table by index. Each entry's metric send message is wrapped in a
        /// PID_BUILDER ObdMsg and then in a DataSource. Items are added directly rather than
        /// through AddParameterToListView, using the name from the info already fetched.
        /// </summary>
        private void PopulatePidBuilderPids()
        {
            int numberOfLiveData = LiveDataInfo.GetRawPidBuilderLiveDataInfoCnt();

            for (int i = 0; i < numberOfLiveData; i++)
            {
                LiveDataInfo liveDataInfo = new LiveDataInfo();
                if (!LiveDataInfo.GetRawPidBuilderLiveDataInfo(i, liveDataInfo))
                {
                    // The first index that fails ends the walk, and entries already added stay in
                    // the list.
                    return;
                }

                ObdMsg obdMsg  = new ObdMsg();
                obdMsg.commType = CommType.PID_BUILDER;
                obdMsg.msg      = liveDataInfo.metric.obdSendMsg;
                obdMsg.length   = liveDataInfo.metric.obdSendMsgLen;

                DataSource dataSource = new DataSource();
                dataSource.Create(obdMsg);

                ListViewItem item = new ListViewItem();
                item.Text = liveDataInfo.name;
                item.Tag = dataSource;
                listViewParameter.Items.Add(item);
            }
        }

		/// <summary>
		/// Only SAEMODE1, DERIVED and LOCAL sources from the recording are listed; sources of any
		/// other type are left out.
		/// </summary>
		private void PopulateDataSources(DataSourceCollection dataSourceCollection)
		{			
			foreach (DataSource dataSource in dataSourceCollection)
			{
				//
				// Filter out the OBD DataSources as we only can select from the supported ones.
				//
				if (dataSource.type == DataSourceType.SAEMODE1 || 
					dataSource.type == DataSourceType.DERIVED ||
					dataSource.type == DataSourceType.LOCAL)
				{
					AddParameterToListView(dataSource);
				}
			}		
		}

        /// <summary>
        /// Adds the single local source with id 0. AddParameterToListView repeats both the Create
        /// and empty-name checks, so the item is added only when Create succeeds with a non-empty
        /// name.
        /// </summary>
        private void PopulateLocalData()
        {
            DataSource dataSource = new DataSource(DataSourceType.LOCAL, 0,0,0);
            dataSource.id = 0;

            LiveDataInfo liveDataInfo = new LiveDataInfo();
            if (liveDataInfo.Create(dataSource))
            {
                if (liveDataInfo.name == "")
                {
                    return;
                }
            }
            AddParameterToListView(dataSource);
        }

        private void PopulateDerivedValues()
        {
            // On GM, only target ECU 0x10 gets derived values. The four makes below get none.
            if (Vehicle.VehicleMake == Vehicle.Make.GM && 
                Vehicle.VehicleTargetEcu != 0x10)
            {
                return;
            }

            if (Vehicle.VehicleMake == Vehicle.Make.SUBARU ||
                Vehicle.VehicleMake == Vehicle.Make.HONDA  ||
                Vehicle.VehicleMake == Vehicle.Make.ACURA  ||  
                Vehicle.VehicleMake == Vehicle.Make.TOYOTA)
            {
                return;
            }

            // Tries ids 0 through 254. With a byte counter, widening the test to <= 0xFF would
            // wrap i to 0 and never end.
            for (byte i = 0 ; i < 0xFF ; i++)
            {
			    DataSource dataSource = new DataSource(DataSourceType.DERIVED,0,0,0);
			    dataSource.id = i;

                // Only sources LiveDataManager reports as supported are named and listed.
                if (LiveDataManager.Instance().IsDataSourceSupported(dataSource))
                {
                    LiveDataInfo liveDataInfo = new LiveDataInfo();                    
                    if (liveDataInfo.Create(dataSource))
                    {
                        if (liveDataInfo.name == "")
                        {
                            continue;
                        }
                    }                
                    AddParameterToListView(dataSource);
                }
            }
        }

        private void PopulateObdPids()
        {
            // Same make and ECU gate as the derived values.
            if (Vehicle.VehicleMake == Vehicle.Make.GM && 
                Vehicle.VehicleTargetEcu != 0x10)
            {
                return;
            }

            if (Vehicle.VehicleMake == Vehicle.Make.SUBARU ||
                Vehicle.VehicleMake == Vehicle.Make.HONDA  ||
                Vehicle.VehicleMake == Vehicle.Make.ACURA  ||
                Vehicle.VehicleMake == Vehicle.Make.TOYOTA)
            {
                return;
            }

            // Clearing here wipes items only when this runs first in the live branch; the
            // enhanced, derived, local and PID builder lists that follow append to the cleared
            // view, so this call must stay ahead of them. The column stays: without it the
            // details view shows no items.
            listViewParameter.Items.Clear();
            // Tries offsets 0 through 0x87 under mode 1. Each supported offset contributes
            // pidIndex 0..0x1F, for example offset 0 yields 32 candidate sources.
            // AddParameterToListView drops any that fail Create or lack a name.
            for (ushort pidOffset = 0 ; pidOffset <= 0x87 ; pidOffset++)
            {
                if (SupportedPids.Live.IsPidSupported(1, pidOffset))
                {
                    for (ushort pidIndex = 0 ; pidIndex < 0x20 ; pidIndex++)
                    {
				        DataSource dataSource = new DataSource(DataSourceType.SAEMODE1,1, pidOffset, pidIndex);
                        AddParameterToListView(dataSource);
                    }
                }
            }
        }

        /// <summary>
        /// Lists the vehicle's numeric PIDs, then its packeted PIDs. Each table is read by index
        /// until a null entry. For Ford a PID is kept only when the high byte of its id equals the
        /// target ECU and the low byte is supported under service 0x21; for example, id 0x10A3
        /// needs ECU 0x10 and PID 0xA3. Other makes keep every entry.
        /// </summary>
        private void PopulateEnhancedObdPids()
        {
            if (Vehicle.VehicleMake == Vehicle.Make.GM && 
                Vehicle.VehicleTargetEcu != 0x10)
            {
                return;
            }

            if (Vehicle.VehicleMake == Vehicle.Make.SUBARU ||
                Vehicle.VehicleMake == Vehicle.Make.HONDA  ||
                Vehicle.VehicleMake == Vehicle.Make.TOYOTA ||
                Vehicle.VehicleMake == Vehicle.Make.ACURA)
            {
                return;
            }

            // 0xFFFF is only an upper cap; a null entry normally ends the table first.
            for (int i = 0 ; i < 0xFFFF ; i++)
            {
                DataSource dataSource = Vehicle.GetNumericPid(i);
                if (dataSource == null)
                {
                    break;
                }
                if (Vehicle.VehicleMake == Vehicle.Make.FORD)
                {
                    // does the ecu and service support the pid?
                    if (Vehicle.VehicleTargetEcu == (dataSource.id >> 8) &&
                        SupportedPids.Live.IsPidSupported(0x21,
                                                          (ushort)(dataSource.id & 0xFF)) == true)
                    {
				        AddParameterToListView(dataSource);
                    }
                }
                else
                {
				    AddParameterToListView(dataSource);
                }
            }

            // The packeted table is read with the same null-terminated walk and Ford filter as the
            // numeric one.
            for (int i = 0 ; i < 0xFFFF ; i++)
            {
                DataSource dataSource = Vehicle.GetPacketedPid(i);
                if (dataSource == null)
                {
                    break;
                }
                if (Vehicle.VehicleMake == Vehicle.Make.FORD)
                {
                    // does the ecu and service support the pid?
                    if (Vehicle.VehicleTargetEcu == (dataSource.id >> 8) &&
                        SupportedPids.Live.IsPidSupported(0x21,
                                                          (ushort)(dataSource.id & 0xFF)) == true)
                    {
				        AddParameterToListView(dataSource);
                    }
                }
                else
                {
				    AddParameterToListView(dataSource);
                }
            }
        }

		/// <summary>
		/// The common add path. A source that fails LiveDataInfo.Create or has an empty name is
		/// silently skipped.
		/// </summary>
		private void AddParameterToListView(DataSource dataSource)
		{
            LiveDataInfo liveDataInfo = new LiveDataInfo();
            if (!liveDataInfo.Create(dataSource))
            {
                return;
            }

			//
			// Ignore the PIDs that do not have a name specified.
			//
			if (liveDataInfo.name == "")
			{
				return;
			}

			ListViewItem item = new ListViewItem();
			item.Text = liveDataInfo.name;
			item.Tag = dataSource;
			listViewParameter.Items.Add(item);
		}

		/// <summary>
		/// Leaves the list untouched when nothing is available to show. It populates only while the
		/// list is empty, so the list built by the first successful call is kept for later calls,
		/// whatever play value they pass.
		/// </summary>
		private void InitLists(Parameter parameter)
		{
            // Check to see if this vehicle supports any PIDs (hard to believe there would
            // be a vehicle in existence that didn't).
			if (m_play == false &&
				(SupportedPids.Live.Count(1) == 0 && SupportedPids.Live.Count(0x21) == 0))
			{
				return;
			}
		
			if (m_play == true &&
				MainApp.LiveDataRecorder.DataSources.Count == 0)
			{
				return;
			}

			if (listViewParameter.Items.Count == 0)
			{
				PopulateParameterList();
			}

			// Preselects only when the caller's parameter is valid. The first item whose Tag
			// equals its Source under DataSource's == operator is selected and scrolled into view.
			if (parameter.Valid)
			{
				ListView.ListViewItemCollection itemCollection = listViewParameter.Items;
				foreach (ListViewItem item in itemCollection)
				{
					if ((DataSource)item.Tag == parameter.Source)
					{
						item.Selected = true;
						item.EnsureVisible();
						break;
					}
				}
			}
		}

		/// <summary>
		/// Maps the parameter onto the combo boxes, the reverse of StoreFormData. A Speed outside
		/// the three named values leaves sampleSpeed as it was.
		/// </summary>
		private void InitPushButtons(Parameter parameter)
		{
			if (parameter.Metric)
			{
                unitsOfMeasure.SelectedIndex = 1;            
            }
			else
			{
                unitsOfMeasure.SelectedIndex = 0;
			}
			
			if (parameter.Speed == Parameter.SampleSpeed.HIGH)
			{
                sampleSpeed.SelectedIndex          = 0;
			}
			else if (parameter.Speed == Parameter.SampleSpeed.MEDIUM)
			{
                sampleSpeed.SelectedIndex = 1;
			}
			else if (parameter.Speed == Parameter.SampleSpeed.LOW)
			{
                sampleSpeed.SelectedIndex = 2;
			}

            if (m_play)
            {
                sampleSpeed.Enabled = false;
            }
		}
        
		/// <summary>
		/// Reads the combo boxes and selection back into the parameter. Any speed index other than
		/// 1 or 2, including -1 for no choice, gives HIGH. Any units index other than 1 gives
		/// English.
		/// </summary>
		private void StoreFormData(Parameter parameters)
		{
			if (parameters == null)
			{
				return;
			}

			ListView.SelectedListViewItemCollection selItems = listViewParameter.SelectedItems;

			if (sampleSpeed.SelectedIndex == 2)
			{
				parameters.Speed = Parameter.SampleSpeed.LOW;
			}
			else if (sampleSpeed.SelectedIndex == 1)
			{
				parameters.Speed = Parameter.SampleSpeed.MEDIUM;
			}
			else
			{
				parameters.Speed = Parameter.SampleSpeed.HIGH;
			}

			if (unitsOfMeasure.SelectedIndex == 1)
			{
				parameters.Metric = true;
			}
			else
			{
				parameters.Metric = false;
			}

			// With no selection the parameter is marked invalid, and its Source keeps whatever
			// value it had before.
			if (selItems.Count == 0)
			{
				parameters.Valid = false;
			}
			else
			{
				ListViewItem item = selItems[0];
				parameters.Source = (DataSource) item.Tag;
            
				LiveDataInfo liveDataInfo = new LiveDataInfo();

				liveDataInfo.Create(parameters.Source);
				parameters.Valid = true;
			}
		}

		#endregion Private Methods

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            this.ultraLabel2 = new Infragistics.Win.Misc.UltraLabel();
            this.listViewParameter = new System.Windows.Forms.ListView();
            this.sampleSpeed = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.unitsOfMeasure = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
            this.ultraLabel3 = new Infragistics.Win.Misc.UltraLabel();
            this.ultraLabel4 = new Infragistics.Win.Misc.UltraLabel();
            ((System.ComponentModel.ISupportInitialize)(this.sampleSpeed)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsOfMeasure)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraLabel2
            // 
            this.ultraLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel2.Location = new System.Drawing.Point(16, 72);
            this.ultraLabel2.Name = "ultraLabel2";
            this.ultraLabel2.Size = new System.Drawing.Size(272, 16);
            this.ultraLabel2.TabIndex = 22;
            this.ultraLabel2.Text = "Parameters:";
            // 
            // listViewParameter
            // 
            this.listViewParameter.FullRowSelect = true;
            this.listViewParameter.GridLines = true;
            this.listViewParameter.HideSelection = false;
            this.listViewParameter.Location = new System.Drawing.Point(16, 88);
            this.listViewParameter.MultiSelect = false;
            this.listViewParameter.Name = "listViewParameter";
            this.listViewParameter.Size = new System.Drawing.Size(512, 240);
            this.listViewParameter.Sorting = System.Windows.Forms.SortOrder.Ascending;
            this.listViewParameter.TabIndex = 18;
            this.listViewParameter.View = System.Windows.Forms.View.Details;
            this.listViewParameter.Columns.Add("", 490);
            this.listViewParameter.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listViewParameter.SelectedIndexChanged += new System.EventHandler(this.listViewParameter_SelectedIndexChanged);
            // 
            // sampleSpeed
            // 
            valueListItem1.DataValue = "High";
            valueListItem1.DisplayText = "High";
            valueListItem2.DataValue = "Medium";
            valueListItem2.DisplayText = "Medium";
            valueListItem3.DataValue = "Low";
            valueListItem3.DisplayText = "Low";
            this.sampleSpeed.Items.Add(valueListItem1);
            this.sampleSpeed.Items.Add(valueListItem2);
            this.sampleSpeed.Items.Add(valueListItem3);
            this.sampleSpeed.Location = new System.Drawing.Point(16, 40);
            this.sampleSpeed.Name = "sampleSpeed";
            this.sampleSpeed.Size = new System.Drawing.Size(104, 21);
            this.sampleSpeed.TabIndex = 24;
            this.sampleSpeed.Text = null;
            // 
            // unitsOfMeasure
            // 
            valueListItem4.DataValue = "English";
            valueListItem4.DisplayText = "English";
            valueListItem5.DataValue = "Metric";
            valueListItem5.DisplayText = "Metric";
            this.unitsOfMeasure.Items.Add(valueListItem4);
            this.unitsOfMeasure.Items.Add(valueListItem5);
            this.unitsOfMeasure.Location = new System.Drawing.Point(152, 40);
            this.unitsOfMeasure.Name = "unitsOfMeasure";
            this.unitsOfMeasure.Size = new System.Drawing.Size(104, 21);
            this.unitsOfMeasure.TabIndex = 25;
            this.unitsOfMeasure.Text = null;
            // 
            // ultraLabel3
            // 
            appearance7.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel3.Appearance = appearance7;
            this.ultraLabel3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel3.Location = new System.Drawing.Point(16, 8);
            this.ultraLabel3.Name = "ultraLabel3";
            this.ultraLabel3.Size = new System.Drawing.Size(120, 32);
            this.ultraLabel3.TabIndex = 26;
            this.ultraLabel3.Text = "Sample Speed:";
            // 
            // ultraLabel4
            // 
            appearance8.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.ultraLabel4.Appearance = appearance8;
            this.ultraLabel4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.ultraLabel4.Location = new System.Drawing.Point(152, 8);
            this.ultraLabel4.Name = "ultraLabel4";
            this.ultraLabel4.Size = new System.Drawing.Size(112, 32);
            this.ultraLabel4.TabIndex = 27;
            this.ultraLabel4.Text = "Units of Measure:";
            // 
            // ParameterSelectControl
            // 
            this.Controls.Add(this.ultraLabel4);
            this.Controls.Add(this.ultraLabel3);
            this.Controls.Add(this.unitsOfMeasure);
            this.Controls.Add(this.sampleSpeed);
            this.Controls.Add(this.ultraLabel2);
            this.Controls.Add(this.listViewParameter);
            this.Name = "ParameterSelectControl";
            this.Size = new System.Drawing.Size(536, 344);
            this.Load += new System.EventHandler(this.ParameterSelectControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.sampleSpeed)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.unitsOfMeasure)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
