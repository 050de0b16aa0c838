using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// This form is used to add/edit/remove parameters on the parameter edit form
	/// </summary>
	public class ParameterEdit : System.Windows.Forms.Form
	{
        // Stores the maximum allowable parameters that can be in the param list.
        private int maxSettings;
        // Represents the currently selected index in the param list.
        private int currListViewSelectedIndex = 0;

        #region GUI Component Declarations
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControl1;
        private System.Windows.Forms.Panel panel1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl liveDataTabControl;
        private System.ComponentModel.Container components = null;
        private Infragistics.Win.Misc.UltraButton buttonOK;
        private Infragistics.Win.Misc.UltraButton addParameterButton;
        private Infragistics.Win.Misc.UltraButton removeParameterButton;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.Panel panel2;
        private ParameterSelectControl parameterSelectControl1;
        private System.Windows.Forms.ColumnHeader Parameter;
        private Infragistics.Win.Misc.UltraButton cancelButton;        
        #endregion

        /// <summary>
        /// The recorder's vehicle side (live data or its recording), as
        /// against playback of a file.
        /// </summary>
        private static bool VehicleMode
        {
            get
            {
                LiveDataRecorder.Mode mode = MainApp.LiveDataRecorder.GetMode();
                return mode == LiveDataRecorder.Mode.RECORD || mode == LiveDataRecorder.Mode.LIVE;
            }
        }

        public ParameterEdit(DynoScanCommon.Parameter[] _parameters, int _maxSettings)
		{
            InitializeComponent();

            if (_maxSettings <= 0)
            {
                // Zero and negative limits are rejected.
                throw new ArgumentOutOfRangeException("maxSettings", _maxSettings, "Max settings cannot be <= 0");
            }
            if (_parameters != null && _parameters.Length > _maxSettings)
            {
                // The limit counts every supplied entry, including invalid ones that the loop
                // below drops.
                throw new ArgumentOutOfRangeException("parameters.Length", _parameters.Length, "Settings cannot exceed max parameters");
            }
            maxSettings = _maxSettings;

            // Items are created without text; ParameterChanged is the only place in this form that
            // sets an item's text.
            parameterSelectControl1.ParameterChanged += new ParameterSelectControl.ParameterChangedEventHandler(ParameterChanged);
            
            // Add items to list view.
            if (_parameters != null)
            {
                foreach (DynoScanCommon.Parameter p in _parameters) 
                {                                           
                    // Invalid parameters are dropped, and a null array yields an empty list. Each
                    // add selects the new item, so the last one added ends up selected.
                    if (p.Valid)
                    {
                        AddListViewItem((DynoScanCommon.Parameter)p.Clone());
                    }  
                }
            }            
		}


        public DynoScanCommon.Parameter[] Parameters
        {
            get
            {
                DynoScanCommon.Parameter[] dspParams;
                int stCnt = 0;
                int x;
             

                // Loop to see how many parameters are valid.
                for (x = 0; x < listView1.Items.Count; x++)
                {
                    DynoScanCommon.Parameter p = (DynoScanCommon.Parameter) listView1.Items[x].Tag;
                    if (p.Valid)
                    {
                        stCnt++;
                    }
                }

                // Crate an array of Parameter objects
                dspParams = new DynoScanCommon.Parameter[stCnt];

                // Exit if there are no valid parameters.
                if (stCnt == 0)
                {
                    // Returns an empty array, never null, when the list has no valid items.
                    return dspParams;
                }

                // Loop to add into Parameter list.
                int dstIndex = 0;
                // Invalid items are skipped by not advancing dstIndex, so the next item overwrites
                // their slot. For example, with items A valid, B invalid and C valid, stCnt is 2:
                // slot 0 gets A, slot 1 gets B and then C. The loop stops as soon as the last slot
                // holds a valid item.
                for (int i = 0; i < listView1.Items.Count; i++)
                {
                    dspParams[dstIndex] = (DynoScanCommon.Parameter) listView1.Items[i].Tag;

                    if (dspParams[dstIndex].Valid)
                    {
                        dstIndex++;
                        if (dstIndex >= stCnt)
                        {
                            break;
                        } 
                    }                    
                }

                // return DSP parameters
                return dspParams;
                             
            }
       }

       /// <summary>
       /// Initializes localized strings used by the form
       /// </summary>
       public void LocalizationInitialization()
       {
           //
           // Set Locale Strings
           //
           Text = DynoScanStrings.Strings.GetString("IDS_EDIT_PARAMETERS");
           addParameterButton.Text = DynoScanStrings.Strings.GetString("IDS_ADD_PARAMETER");
           removeParameterButton.Text = DynoScanStrings.Strings.GetString("IDS_REMOVE_PARAMETER");
           if(VehicleMode)
           {
               // The tab is found by the key "Live Data Window" set in InitializeComponent, so
               // renaming that key breaks this lookup. The caption depends on whether the recorder
               // is in record or playback mode.
               liveDataTabControl.Tabs["Live Data Window"].Text = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA") + " " + DynoScanStrings.Strings.GetString("IDS_PARAMETERS");
           }
           else
           {                                           
               liveDataTabControl.Tabs["Live Data Window"].Text = DynoScanStrings.Strings.GetString("IDS_PLAYBACK") + " " + DynoScanStrings.Strings.GetString("IDS_PARAMETERS");
           }
           listView1.Columns[0].Text = DynoScanStrings.Strings.GetString("IDS_PARAMETER");
           buttonOK.Text = DynoScanStrings.Strings.GetString("IDS_OK");
           cancelButton.Text = DynoScanStrings.Strings.GetString("IDS_CANCEL");
           
       }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ParameterEdit));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraTabPageControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.parameterSelectControl1 = new ParameterSelectControl();
            this.listView1 = new System.Windows.Forms.ListView();
            this.Parameter = new System.Windows.Forms.ColumnHeader();
            this.liveDataTabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.addParameterButton = new Infragistics.Win.Misc.UltraButton();
            this.removeParameterButton = new Infragistics.Win.Misc.UltraButton();
            this.buttonOK = new Infragistics.Win.Misc.UltraButton();
            this.cancelButton = new Infragistics.Win.Misc.UltraButton();
            this.ultraTabPageControl1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.liveDataTabControl)).BeginInit();
            this.liveDataTabControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraTabPageControl1
            // 
            this.ultraTabPageControl1.Controls.Add(this.panel1);
            this.ultraTabPageControl1.Location = new System.Drawing.Point(1, 23);
            this.ultraTabPageControl1.Name = "ultraTabPageControl1";
            this.ultraTabPageControl1.Size = new System.Drawing.Size(796, 342);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.listView1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(796, 342);
            this.panel1.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.parameterSelectControl1);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(256, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(540, 342);
            this.panel2.TabIndex = 4;
            // 
            // parameterSelectControl1
            // 
            this.parameterSelectControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.parameterSelectControl1.Location = new System.Drawing.Point(0, 0);
            this.parameterSelectControl1.Name = "parameterSelectControl1";
            this.parameterSelectControl1.Size = new System.Drawing.Size(540, 342);
            this.parameterSelectControl1.TabIndex = 0;
            // 
            // listView1
            // 
            this.listView1.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Parameter});
            this.listView1.Dock = System.Windows.Forms.DockStyle.Left;
            this.listView1.FullRowSelect = true;
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView1.HideSelection = false;
            this.listView1.Location = new System.Drawing.Point(0, 0);
            this.listView1.MultiSelect = false;
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(256, 342);
            this.listView1.TabIndex = 3;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // Parameter
            // 
            this.Parameter.Text = "Parameter";
            this.Parameter.Width = 251;
            // 
            // liveDataTabControl
            // 
            this.liveDataTabControl.Controls.Add(this.ultraTabSharedControlsPage1);
            this.liveDataTabControl.Controls.Add(this.ultraTabPageControl1);
            this.liveDataTabControl.Location = new System.Drawing.Point(8, 56);
            this.liveDataTabControl.Name = "liveDataTabControl";
            this.liveDataTabControl.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.liveDataTabControl.Size = new System.Drawing.Size(800, 368);
            this.liveDataTabControl.TabIndex = 1;
            ultraTab1.Key = "Live Data Window";
            ultraTab1.TabPage = this.ultraTabPageControl1;
            ultraTab1.Text = "Live Data Window";
            this.liveDataTabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            this.ultraTabSharedControlsPage1.Size = new System.Drawing.Size(796, 342);
            // 
            // addParameterButton
            // 
            appearance1.Image = ((object)(resources.GetObject("appearance1.Image")));
            this.addParameterButton.Appearance = appearance1;
            this.addParameterButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.addParameterButton.Location = new System.Drawing.Point(8, 16);
            this.addParameterButton.Name = "addParameterButton";
            this.addParameterButton.Size = new System.Drawing.Size(168, 26);
            this.addParameterButton.TabIndex = 3;
            this.addParameterButton.Text = "Add Parameter";
            this.addParameterButton.Click += new System.EventHandler(this.addParameterButton_Click);
            // 
            // removeParameterButton
            // 
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            this.removeParameterButton.Appearance = appearance2;
            this.removeParameterButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.removeParameterButton.Location = new System.Drawing.Point(184, 16);
            this.removeParameterButton.Name = "removeParameterButton";
            this.removeParameterButton.Size = new System.Drawing.Size(168, 26);
            this.removeParameterButton.TabIndex = 5;
            this.removeParameterButton.Text = "Remove Parameter";
            this.removeParameterButton.Click += new System.EventHandler(this.removeParameterButton_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.buttonOK.Location = new System.Drawing.Point(656, 432);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click_1);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.cancelButton.Location = new System.Drawing.Point(736, 432);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "Cancel";
            // 
            // ParameterEdit
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelButton;
            this.CausesValidation = false;
            this.ClientSize = new System.Drawing.Size(818, 464);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.removeParameterButton);
            this.Controls.Add(this.addParameterButton);
            this.Controls.Add(this.liveDataTabControl);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ParameterEdit";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parameter Edit";
            this.Load += new System.EventHandler(this.LiveDataEdit_Load);
            this.Closed += new System.EventHandler(this.ParameterEdit_Closed);
            this.ultraTabPageControl1.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.liveDataTabControl)).EndInit();
            this.liveDataTabControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Changes the parameter name text when the user selects a different
        /// parameter.
        /// </summary>
        /// <param name="pidName">The new name of the currently selected parameter.</param>
        private void ParameterChanged(string pidName)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
            // The name is applied only to the selected item; with nothing selected there is
            // nothing to rename.
            if(items.Count == 0)
            {
                return;
            }
            System.Windows.Forms.ListViewItem item = items[0];
            item.Text = pidName;
        }

        private void LiveDataEdit_Load(object sender, System.EventArgs e)
        {
            //
            // Localization
			//
            LocalizationInitialization();

        
            // Disable sampling while editing live parameters
            DynoScanCommon.MessageHandler.SamplingEnable = false;

            // Set all items selected indicated. The constructor's selections are dropped first:
            // made before the list had a window, they all stay selected under Mono.
            listView1.SelectedItems.Clear();
            foreach (System.Windows.Forms.ListViewItem item in listView1.Items)
            {
                // With MultiSelect off, each assignment moves the single selection, so every item
                // passes through listView1_SelectedIndexChanged in turn.
                item.Selected = true;
            }
            listView1.Focus();
            listView1.Select();            

            // Select the first item
            if (listView1.Items.Count > 0)
            {
                // Leaves the first item selected and loaded into the select control.
                listView1.Items[0].Selected = true;
            }

            listView1.PerformLayout();
            listView1.Refresh();
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;

            if (VehicleMode)
            {
                if(!MainApp.Connected)
                {
                    System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_NOT_CONNECTED_TO_VEHICLE_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NOT_CONNECTED_TO_VEHICLE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                    return;
                }
                // Warns only when neither the MODE1 nor the MODE_VANITY class has any supported
                // live PIDs.
                if(MainApp.Connected && (DynoScanCommon.SupportedPids.Live.Count((byte)DynoScanCommon.Protocol.Pid.PidClass.MODE1) == 0) && (DynoScanCommon.SupportedPids.Live.Count((byte)DynoScanCommon.Protocol.Pid.PidClass.MODE_VANITY) == 0))
                {
                    System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_NO_LIVE_VEHICLE_PARAMETERS_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NO_LIVE_VEHICLE_PARAMETERS"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                    return;
                }
            }
            else if (!VehicleMode)
            {
                if(MainApp.LiveDataRecorder.FileName == "")
                {
                    System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_NO_LIVE_DATA_FILE_OPEN_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NO_LIVE_DATA_FILE_OPEN"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                    return;
                }

                if(MainApp.LiveDataRecorder.DataSources.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_NO_PARAMETERS_IN_LIVE_DATA_FILE_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_NO_PARAMETERS_IN_LIVE_DATA_FILE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                    return;
                }
            }
        }

        private void ParameterEdit_Closed(object sender, System.EventArgs e)
        {
            // Closed runs for both OK and Cancel, so sampling is always restored here. This pairs
            // with the disable in LiveDataEdit_Load.
            DynoScanCommon.MessageHandler.SamplingEnable = true;

            // Handles the case where only the English units' info
            // is available for a parameter.
            DynoScanCommon.Parameter[] liveParams = Parameters;

            // check all parameters
            foreach (DynoScanCommon.Parameter param in liveParams)
            {
                // Check the english version, if invalid, then force metric to
                // true.
                DynoScanCommon.LiveDataInfo info = new DynoScanCommon.LiveDataInfo();
                info.Create(param.Source);
                // A parameter whose source has no valid English info is forced to metric.
                if (!info.english.valid)
                {
                    param.Metric = true;
                }
            }
        }

        private void buttonOK_Click_1(object sender, System.EventArgs e)
        {
            if (listView1.Items.Count > 0)
            {
                // The edit control's current value is written back into the item it was loaded
                // from. Without this, changes to the last selected parameter would be lost,
                // because the control only commits on deselection.
                listView1.Items[currListViewSelectedIndex].Tag = this.parameterSelectControl1.Value;
            }


            this.DialogResult = DialogResult.OK;
        }

        private void AddListViewItem(DynoScanCommon.Parameter p)
        {
            System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();
            item.Tag = p;
            listView1.Items.Add(item);
            item.Selected = true;
        }
       
        private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
            if (items.Count == 0)
            {
                if (listView1.Items.Count > 0 && parameterSelectControl1.Value != null)
                {
                    // In single-select mode, moving the selection from one item to another raises
                    // this event first with nothing selected. This branch is therefore the commit
                    // point for the item being left, and it relies on currListViewSelectedIndex
                    // still holding that item's index.
                    listView1.Items[currListViewSelectedIndex].Tag = this.parameterSelectControl1.Value;
                }

                this.parameterSelectControl1.Hide();

                return;
            }
            else
            {
                this.parameterSelectControl1.Show();
            }

            System.Windows.Forms.ListViewItem item = items[0];
            // Remembered so the commits in this handler and in buttonOK_Click_1 know which item
            // the control's value belongs to.
            currListViewSelectedIndex = item.Index;
            
            DynoScanCommon.Parameter p = (DynoScanCommon.Parameter) item.Tag;

            if(VehicleMode)
            {
                // The second argument is false for the vehicle (live or record) and true for playback.
                this.parameterSelectControl1.ChangeParameter(p, false);
            }
            else
            {
                this.parameterSelectControl1.ChangeParameter(p, true);
            }
        }

        private void addParameterButton_Click(object sender, System.EventArgs e)
        {
            // The limit counts all list items, valid or not.
            if(listView1.Items.Count >= maxSettings)
            {
                System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_MAX_TWO_PARAMETERS_ON_GRAPH_WINDOW_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_MAX_TWO_PARAMETERS_ON_GRAPH_WINDOW"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                this.DialogResult = DialogResult.None;
                return;
            }
            DynoScanCommon.Parameter p = new DynoScanCommon.Parameter();
            AddListViewItem(p);
        }

        private void removeParameterButton_Click(object sender, System.EventArgs e)
        {
            // Removing from an empty list only warns.
            if (listView1.Items.Count <= 0)
            {
                System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_ALL_PARAMETERS_DELETED_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_ALL_PARAMETERS_DELETED"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                this.DialogResult = DialogResult.None;
                return;
            }

            System.Windows.Forms.ListView.SelectedListViewItemCollection items = listView1.SelectedItems;
            if (items.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show( DynoScanStrings.Strings.GetString("IDS_SELECT_PARAMETER_TO_DELETE_MESSAGE"), DynoScanStrings.Strings.GetString("IDS_SELECT_PARAMETER_TO_DELETE"), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning );
                this.DialogResult = DialogResult.None;
                return;
            }
            System.Windows.Forms.ListViewItem item = items[0];
            DynoScanCommon.Parameter p = (DynoScanCommon.Parameter) item.Tag;
            // Deselected while still in the list, so listView1_SelectedIndexChanged stores the
            // select control's value into this item, not into the one that takes its index.
            item.Selected = false;
            listView1.Items.Remove(item);
            
            if (listView1.Items.Count > 0)
            {
                // After a removal, selection goes to the first item rather than to a neighbour of
                // the removed one.
                listView1.Items[0].Selected = true;
            }
        }
    }
}
