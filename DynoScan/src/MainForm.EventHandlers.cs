using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Threading.Tasks;

using DynoScanCommon;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win;
using PropertyGridX;
using PdbReader;
using Microsoft.Win32;
using System.ComponentModel.Design;
using DynoScanStrings;

namespace DynoScan
{
    /// <summary>
    /// MainForm is the main Dyno-Scan graphical user interface.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Pause is reset to unchecked and enabled, Hold to disabled and the status text to play,
        /// and each mode then overrides these. Pause is disabled in LIVE and RECORD, and Hold is
        /// enabled only in LIVE. Unknown modes throw, so standard is always assigned before it is
        /// checked.
        /// </summary>
        private void ModeChanged(LiveDataRecorder.Mode mode)
        {
            StateButtonTool standard;
            StateButtonTool pauseTool = (StateButtonTool)ultraToolbarsManager1.Tools["Pause"];

            pauseTool.Checked = false;
            pauseTool.SharedProps.Enabled = true;

            StateButtonTool holdTool = (StateButtonTool)ultraToolbarsManager1.Tools["Hold"];
            holdTool.SharedProps.Enabled = false;

            ultraStatusBar1.Panels["Playback Mode"].Text = DynoScanStrings.Strings.GetString("IDS_PLAY");
            switch (mode)
            {
                case LiveDataRecorder.Mode.LIVE:
                    pauseTool.SharedProps.Enabled = false;
                    holdTool.SharedProps.Enabled = true;
                    standard = (StateButtonTool)ultraToolbarsManager1.Tools["Live"];
                    ultraStatusBar1.Panels["Playback Mode"].Text = DynoScanStrings.Strings.GetString("IDS_LIVE");
                    break;

                case LiveDataRecorder.Mode.PLAY:
                    standard = (StateButtonTool)ultraToolbarsManager1.Tools["Play"];
                    break;

                case LiveDataRecorder.Mode.RECORD:
                    pauseTool.SharedProps.Enabled = false;
                    standard = (StateButtonTool)ultraToolbarsManager1.Tools["Record"];
                    break;

                case LiveDataRecorder.Mode.STOP:
                    standard = (StateButtonTool)ultraToolbarsManager1.Tools["Stop"];
                    break;

                default:
                    throw new System.ArgumentOutOfRangeException("mode", "A mode is not handled");
            }
            standard.Checked = true;
        }

        /// <summary>
        /// Hold is checked exactly when sampling is disabled.
        /// </summary>
        private void SamplingEnableChanged()
        {
            StateButtonTool holdTool = (StateButtonTool)ultraToolbarsManager1.Tools[ultraToolbarsManager1.Tools.IndexOf("Hold")];
            if (DynoScanCommon.MessageHandler.SamplingEnable)
            {
                holdTool.Checked = false;
            }
            else
            {
                holdTool.Checked = true;
            }
        }

        private void PercentPlaybackChanged(PlaybackThread.PlaybackPosition pos)
        {
            playbackUltraProgressBar1.Value = pos.Percent;
            ultraStatusBar1.Panels["Playback Position"].ProgressBarInfo.Value = pos.Percent;
        }

        /// <summary>
        /// Both bars are forced to full on completion, whatever percent was last reported.
        /// </summary>
        private void PlaybackComplete()
        {
            playbackUltraProgressBar1.Value = 100;
            ultraStatusBar1.Panels["Playback Position"].ProgressBarInfo.Value = 100;
        }

        /// <summary>
        /// If the setup file cannot be read, the grids and the status panel keep their previous
        /// content.
        /// </summary>
        private void DynoSetupFileChanged(string fileName)
        {

            dynoSetupAppInfo = MainApp.DynoSetupRecorder.ReadFile();

            if (dynoSetupAppInfo == null) return;

            PropertyGridObjectChange(fileName);

            ultraStatusBar1.Panels["Dyno Setup"].Text = Path.GetFileName(fileName);

        }
        /// <summary>
        /// The title comes from the recorder of the active tab, not from fileName. The status
        /// panels are picked by the extension of fileName, matched case-insensitively. A null name
        /// still updates the title but leaves the panels alone, and other extensions change no
        /// panel.
        /// </summary>
        private void FileChanged(string fileName)
        {
            PropertyGridObjectChange(fileName);

            switch (ultraTabMainControl.ActiveTab.Text)
            {
                case "Power Torque":
                    Text = "Lorralia Dyno-Scan - " + Path.GetFileName(MainApp.PowerTorqueRecorder.FileName);
                    break;
                case "Acceleration":
                    Text = "Lorralia Dyno-Scan - " + Path.GetFileName(MainApp.AccelerationRecorder.FileName);
                    break;
                case "Live Data":
                case "Analyze Live Data":
                    Text = "Lorralia Dyno-Scan - " + Path.GetFileName(MainApp.LiveDataRecorder.FileName);
                    break;
                default:
                    Text = "Lorralia Dyno-Scan";
                    break;
            }
            

            if (fileName == null) return;

            switch(Path.GetExtension(fileName).ToLower())
            {
                case ".pt":
                    ultraStatusBar1.Panels["Power Torque"].Text = Path.GetFileName(fileName);
                    break;
                case ".ac":
                    ultraStatusBar1.Panels["Acceleration"].Text = Path.GetFileName(fileName);
                    break;
                case ".ld":
                    ultraStatusBar1.Panels["Live Data"].Text = Path.GetFileName(fileName);
                    break;
            }

        }

        /// <summary>
        /// Grids change only when the active tab matches the file extension. If the tab matches but
        /// the extension does not, the grids keep their previous objects. A Power Torque or
        /// Acceleration tab with no statistics yet falls through to the final else and clears both
        /// grids.
        /// </summary>
        private void PropertyGridObjectChange(string fileName)
        {
            if (null != dynoSetupAppInfo)
                dynoSetupPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(dynoSetupAppInfo);

            if (fileName == null || fileName == "")
            {
                statisticsPropertyGrid.SelectedObject = null;
                runPropertyGrid.SelectedObject = null;
                return;
            }

            string fileExtension = Path.GetExtension(fileName).ToLower();
            // A name with no extension gives an empty string here, and the grids are cleared.
            if (fileExtension == null || fileExtension == "")
            {
                statisticsPropertyGrid.SelectedObject = null;
                runPropertyGrid.SelectedObject = null;
                return;
            }

            if (ultraTabMainControl.ActiveTab.Text == "Power Torque"
                && null != powerTorqueMainPanelControl1.PowerTorqueControl.PowerTorqueStatistics)
            {
                if (fileExtension == ".pt")
                {
                    statisticsPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(
                        powerTorqueMainPanelControl1.PowerTorqueControl.PowerTorqueStatistics);

                    if (null != powerTorqueMainPanelControl1.PowerTorqueControl.RunAppInfo)
                    {
                        runPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(
                            powerTorqueMainPanelControl1.PowerTorqueControl.RunAppInfo);
                    }
                }
            }
            else if (ultraTabMainControl.ActiveTab.Text == "Acceleration"
                && null != accelerationMainPanelControl1.AccelerationControl.AccelerationStatistics)
            {
                if (fileExtension == ".ac")
                {
                    statisticsPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(
                        accelerationMainPanelControl1.AccelerationControl.AccelerationStatistics);

                    if (null != accelerationMainPanelControl1.AccelerationControl.RunAppInfo)
                    {
                        runPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(
                            accelerationMainPanelControl1.AccelerationControl.RunAppInfo);
                    }
                }
            }
            else if (ultraTabMainControl.ActiveTab.Text == "Live Data" || ultraTabMainControl.ActiveTab.Text == "Analyze Live Data")
            {
                if (fileExtension == ".ld")
                {
                    // Live data files have no statistics object, so only the run grid is filled,
                    // and only when the header can be read.
                    statisticsPropertyGrid.SelectedObject = null;

                    LiveDataAppInfo liveDataAppInfo = MainApp.LiveDataRecorder.ReadHeader();
                    if (liveDataAppInfo != null)
                    {
                        runPropertyGrid.SelectedObject = new PropDispNameWrapperIDS(liveDataAppInfo);
                    }
                }
            }
            else
            {
                statisticsPropertyGrid.SelectedObject = null;
                runPropertyGrid.SelectedObject = null;
            }

        }

        /// <summary>
        /// The edited object is written back to the file of whichever tab is active. For live data,
        /// the wrapped header is unwrapped and written as the file header.
        /// </summary>
        private void runPropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {

            if (ultraTabMainControl.ActiveTab.Text == "Power Torque")
            {
                powerTorqueMainPanelControl1.PowerTorqueControl.WriteFile();
            }
            else if (ultraTabMainControl.ActiveTab.Text == "Acceleration")
            {
                accelerationMainPanelControl1.AccelerationControl.WriteFile();
            }
            else if (ultraTabMainControl.ActiveTab.Text == "Live Data" || ultraTabMainControl.ActiveTab.Text == "Analyze Live Data")
            {
                PropDispNameWrapper wrap = (PropDispNameWrapper)runPropertyGrid.SelectedObject;
                MainApp.LiveDataRecorder.WriteHeader((LiveDataAppInfo)wrap.Unwrap);
            }
        }

        private void dynoSetupPropertyGrid_PropertyValueChanged(object s, System.Windows.Forms.PropertyValueChangedEventArgs e)
        {
            MainApp.DynoSetupRecorder.WriteFile(dynoSetupAppInfo);
        }


        #region Explorer Bar Navigation

        private void navigationExplorerBar_ActiveItemChanged(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
        {
            SwitchScreens(e.Item.Key);
        }

        /// <summary>
        /// Live data is switched off on every control of the current tab before only the new page
        /// is switched on. An unknown screen name throws after the messages are deleted and live
        /// data is off, but before any page changes.
        /// </summary>
        private void SwitchScreens(string screen)
        {

            DynoScanCommon.MessageHandler messageHandler = DynoScanCommon.MessageHandler.Instance();
            messageHandler.DeleteAllMessages();

            CommonThread.Instance().OneShotDelay();

            if (ultraTabMainControl.ActiveTab != null)
                SetPropertyOnAllContainedControls("LiveDataEnabled", ultraTabMainControl.ActiveTab.TabControl, typeof(LiveDataControlBase), new object[] { false });
            else
                SetPropertyOnAllContainedControls("LiveDataEnabled", ultraTabMainControl, typeof(LiveDataControlBase), new object[] { false });

            UltraTabPageControl pageControlToEnable;

            if (screen == "Live Data")
            {
                pageControlToEnable = liveDataPage;
            }
            else if (screen == "General Information")
            {
                pageControlToEnable = generalInformationPage;
            }
            else if (screen == "Trouble Codes")
            {
                pageControlToEnable = diagnosticTroubleCodesPage;
            }
            else if (screen == "Oxygen Sensors")
            {
                pageControlToEnable = oxygenSensorsPage;
            }
            else if (screen == "Power Torque")
            {
                pageControlToEnable = powerVsTorquePage;
            }
            else if (screen == "Acceleration")
            {
                pageControlToEnable = accelerationPage;
            }
            else if (screen == "Test Results")
            {
                pageControlToEnable = testResultsPage;
            }
            else if (screen == "System Tests")
            {
                pageControlToEnable = systemTestsPage;
            }
            else if (screen == "Analyze Live Data")
            {
                pageControlToEnable = analyzePage;
            }
            else
            {
                throw new System.InvalidOperationException("Invalid explorer bar selection");
            }

            // Select the page
            pageControlToEnable.Tab.Selected = true;

            SetPropertyOnAllContainedControls("LiveDataEnabled", pageControlToEnable, typeof(LiveDataControlBase), new object[] { true });


            // Live Data, Power Torque and Acceleration use fast sampling. Every other screen
            // forces sampling on and the recorder back to live, and passes null so the title
            // resets and the run and statistics grids are cleared.
            if (screen == "Live Data")
            {
                DynoScanCommon.MessageHandler.FastSampling = true;
                ToolbarEnable("Playback Control", true);
                ToolbarEnable("Live Data Control", true);
                FileChanged(MainApp.LiveDataRecorder.FileName);
            }
            else if (screen == "Power Torque")
            {
                DynoScanCommon.MessageHandler.FastSampling = true;
                ToolbarEnable("Playback Control", false);
                ToolbarEnable("Live Data Control", false);
                FileChanged(MainApp.PowerTorqueRecorder.FileName);
            }
            else if (screen == "Acceleration")
            {
                DynoScanCommon.MessageHandler.FastSampling = true;
                ToolbarEnable("Playback Control", false);
                ToolbarEnable("Live Data Control", false);
                FileChanged(MainApp.AccelerationRecorder.FileName);
            }
            else if (screen == "Analyze Live Data")
            {
                DynoScanCommon.MessageHandler.FastSampling = false;
                ToolbarEnableAnalyzeLiveData("Playback Control", true);
                ToolbarEnable("Live Data Control", false);
                DynoScanCommon.MessageHandler.SamplingEnable = true;
                MainApp.LiveDataRecorder.LiveData();
                FileChanged(MainApp.LiveDataRecorder.FileName);
            }
            else
            {
                DynoScanCommon.MessageHandler.FastSampling = false;
                ToolbarEnable("Playback Control", false);
                ToolbarEnable("Live Data Control", false);
                DynoScanCommon.MessageHandler.SamplingEnable = true;
                MainApp.LiveDataRecorder.LiveData();
                FileChanged(null);
            }

            // Update requests go out only after the new page's controls are enabled.
            DynoScanCommon.MessageHandler.FireUpdateRequestMessages();

        }

        private void ToolbarEnable(string name, bool enable)
        {
            // BeginUpdate and EndUpdate bracket the loop so the toolbar is changed in one batch.
            ultraToolbarsManager1.BeginUpdate();

            UltraToolbar theBar = (UltraToolbar)ultraToolbarsManager1.Toolbars[ultraToolbarsManager1.Toolbars.IndexOf(name)];

            foreach (ToolBase tool in theBar.Tools)
            {
                tool.SharedProps.Enabled = enable;
            }

            ultraToolbarsManager1.EndUpdate();
        }
        private void ToolbarEnableAnalyzeLiveData(string name, bool enable)
        {
            ultraToolbarsManager1.BeginUpdate();

            UltraToolbar theBar = (UltraToolbar)ultraToolbarsManager1.Toolbars[ultraToolbarsManager1.Toolbars.IndexOf(name)];

            foreach (ToolBase tool in theBar.Tools)
            {
                // In Analyze Live Data, these three tools are always disabled and the rest follow
                // the enable flag.
                if (tool.Key == "Live" || tool.Key == "Record" || tool.Key == "Set Playback Position...")
                {
                    tool.SharedProps.Enabled = false;
                }
                else
                {
                    tool.SharedProps.Enabled = enable;
                }
            }

            ultraToolbarsManager1.EndUpdate();
        }

        #endregion Explorer Bar Navigation

        #region Stop Drawing Utilities

        /// <summary>
        /// Each Before handler is paired with an After handler below, so BeginUIBusy and EndUIBusy
        /// calls stay balanced. Drawing is suspended only for splitter drags and dock changes.
        /// </summary>
        private void ultraDockManager1_BeforeSplitterDrag(object sender, Infragistics.Win.UltraWinDock.CancelablePanesEventArgs e)
        {
            DynoScanCommon.LineGraph.DisableScreenDraw();
            BeginUIBusy();
        }

        private void ultraDockManager1_AfterSplitterDrag(object sender, Infragistics.Win.UltraWinDock.PanesEventArgs e)
        {
            DynoScanCommon.LineGraph.EnableScreenDraw();
            EndUIBusy();
        }

        private void ultraDockManager1_BeforeDockChangeStart(object sender, Infragistics.Win.UltraWinDock.CancelablePaneEventArgs e)
        {
            DynoScanCommon.LineGraph.DisableScreenDraw();
            BeginUIBusy();
        }

        private void ultraDockManager1_AfterDockChange(object sender, Infragistics.Win.UltraWinDock.PaneEventArgs e)
        {
            DynoScanCommon.LineGraph.EnableScreenDraw();
            EndUIBusy();
        }

        /// <summary>
        /// Flyouts, dropdowns and the customize dialog mark the UI busy but leave graph drawing on.
        /// </summary>
        private void ultraDockManager1_BeforeShowFlyout(object sender, Infragistics.Win.UltraWinDock.CancelableControlPaneEventArgs e)
        {
            BeginUIBusy();
        }

        private void ultraDockManager1_AfterHideFlyout(object sender, Infragistics.Win.UltraWinDock.ControlPaneEventArgs e)
        {
            EndUIBusy();
        }

        private void ultraToolbarsManager1_BeforeToolDropdown(object sender, Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventArgs e)
        {
            BeginUIBusy();
        }

        private void ultraToolbarsManager1_AfterToolCloseup(object sender, Infragistics.Win.UltraWinToolbars.ToolDropdownEventArgs e)
        {
            EndUIBusy();
        }

        private void ultraToolbarsManager1_BeforeDisplayCustomizeDialog(object sender, Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventArgs e)
        {
            BeginUIBusy();
        }

        private void ultraToolbarsManager1_AfterCustomizeDialogClosed(object sender, EventArgs e)
        {
            EndUIBusy();
        }

        #endregion Stop Drawing Utilities

        #region Application Open Close

        /// <summary>
        /// Drawing stops first, then the recorder closes and the common thread stops, and only then
        /// are options and layout saved.
        /// </summary>
        private void Main_Closing(object sender, CancelEventArgs e)
        {
            DynoScanCommon.LineGraph.DisableScreenDraw();

            MainApp.LiveDataRecorder.Close();

            CommonThread.Instance().Stop();

            SaveOptions();
        }

        #endregion Application Open Close


        private void MainForm_Load(object sender, EventArgs e)
        {
            LocalizationInitialization();

            //
            //	Open the graph and list windows in the Live Data Windows container
            //

            liveDataMainPanelControl.AddGraphWindow();
            liveDataMainPanelControl.AddListWindow();

            // The default graph and list windows must be added before this, since LoadOptions may
            // clear and replace them.
            LoadOptions();
            StateButtonTool tool;

            tool = (StateButtonTool)ultraToolbarsManager1.Toolbars["Playback Control"].Tools["Live"];
            tool.Checked = true;

            tool = (StateButtonTool)ultraToolbarsManager1.Toolbars["Live Data Control"].Tools["Hold"];
            tool.Checked = false;

            OpenFile(MainApp.FileToOpen);

            MainApp.StartupComplete();

            AddTerminalOptionToMenu();

            // Checking for evalution copy issues
            while (true)
            {
                try
                {
                    // Validation repeats after each accepted product key dialog until it passes.
                    // Cancel shows the exit message, requests Application.Exit and leaves the
                    // loop, and Load still returns normally.
                    license = LicenseManager.Validate(typeof(MainForm), this);
                }
                catch (LicenseException)
                {
                    DialogResult answer;
                    using (ProductKey key = new DynoScan.ProductKey(GetType()))
                        answer = key.ShowDialog();
                    if (answer == DialogResult.Cancel)
                    {
                        MessageBox.Show(DynoScanStrings.Strings.GetString("IDS_PRODUCT_KEY_ERROR_EXIT_MESSAGE"),
                                        DynoScanStrings.Strings.GetString("IDS_PRODUCT_KEY_ERROR"),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Error);
                        Application.Exit();
                        // The form is closed now; a maximized state left on it would make Mono's
                        // Application.Run reach for the disposed form's handle after Load.
                        WindowState = FormWindowState.Normal;
                        break;
                    }
                    continue;
                }
                break;
            }
        }

        #region UserOptions

        private void LoadOptions()
        {
            bool ultraOptionOk = false;

            try
            {
                UserOptions userOptions = UserOptions.Load();

                //
                //	Maximize the form if this is a first time run
                //

                if (null == userOptions)
                {
                    // With no saved options, only the window state is set; MainApp.Options is not
                    // replaced and the fonts are not applied.
                    this.WindowState = FormWindowState.Maximized;
                    return;
                }

                MainApp.Options = userOptions;

                ClientSize = userOptions.ClientSize;
                Location = userOptions.Location;
                WindowState = userOptions.WindowState;
            }

            catch (System.Exception)
            {
                // Any exception while loading options leaves MainApp.Options as it was and skips
                // user parameters, layout and fonts.
                return;
            }

            if (MainApp.Options.ReloadLastUserParameters)
            {
                //
                //	Delete existing widgets.
                //

                liveDataMainPanelControl.ClearWindows();
                // The graph and list windows added in MainForm_Load are replaced here by the saved
                // ones.
                LoadUserParameters(liveDataMainPanelControl);

                //
                //	Open WinSettings (a combined file for window and toolbar settings)
                //	check for the 1strun file and if it exists, delete the file

                try
                {
                    // A "1strun" marker deletes itself and the saved layout file, then returns
                    // early, so the default layout is kept and the font step below is skipped for
                    // this run.
                    if (File.Exists(MainApp.ApplicationDataDir() + "1strun"))
                    {
                        File.Delete(MainApp.ApplicationDataDir() + "1strun");
                        File.Delete(MainApp.ApplicationDataDir() + WinSettingsFile);
                        return;
                    }
                    else if (File.Exists(MainApp.ApplicationDataDir() + WinSettingsFile))
                    {
                        Stream inFile = File.OpenRead(MainApp.ApplicationDataDir() + WinSettingsFile);
                        // An empty settings file skips both loads, so the designer layout stays.
                        if (inFile.Length != 0)
                        {
                            ultraDockManager1.LoadFromBinary(inFile);
                            // The dock manager and the toolbars manager read one after the other
                            // from the same stream, so this order must match the save order in
                            // SaveOptions.
                            ultraToolbarsManager1.LoadFromBinary(inFile);
                        }
                        inFile.Close();
                    }
                }
                catch (System.Exception)
                {
                    // Any failure while reading the layout sets this flag, and the fonts are then
                    // not applied to the live data controls.
                    ultraOptionOk = true;
                }
            }

            // Fonts are applied when the layout loaded, when there was no layout file, or when
            // ReloadLastUserParameters is off.
            if (!ultraOptionOk)
            {
                InvokeMethodOnAllContainedControls("SetFontData", ultraTabMainControl, typeof(LiveDataControlBase),
                    new object[] { MainApp.Options.FontData, MainApp.Options.FontColor });
            }
        }

        private void SaveOptions()
        {
            //
            //	Record the client size and location so that we can
            //	restore the same size and position on the next run.
            //
            //	There if two situations to watch out for. These are where the
            //	window is maximized or minimized. If we record the location
            //	or size in these cases things get really weird.
            //
            if (this.WindowState == FormWindowState.Minimized)
            {
                //
                //	Minimized (That is just plain silly!)
                //

                MainApp.Options.WindowState = FormWindowState.Maximized;
            }
            else
            {
                //
                //	Maximized or normal
                //

                MainApp.Options.Location = Location;
                MainApp.Options.ClientSize = ClientSize;
                // The size and location are from the normal or maximized window. A minimized
                // window stores Maximized and keeps the previously stored location and size.
                MainApp.Options.WindowState = this.WindowState;
            }

//
//	Save all the container settings
//

            MainApp.Options.LiveDataParameters.Clear();

            //
            //	Save the show parameters.
            //

            SaveUserParameters(liveDataMainPanelControl);

//
//	Save options
//

            UserOptions.Save(MainApp.Options);

            //
            //	Save the Dock and Toolbar settings to the Settings file
            //

            try
            {
                // File.Create replaces any earlier layout file.
                Stream outFile = File.Create(MainApp.ApplicationDataDir() + WinSettingsFile);
                // Both managers write into one file, dock layout first, then toolbars; LoadOptions
                // reads them back in this order.
                ultraDockManager1.SaveAsBinary(outFile);
                ultraToolbarsManager1.SaveAsBinary(outFile, true);
                outFile.Close();
            }

            catch (System.Exception ex)
            {
                // A failure here is reported but does not undo the options already saved by
                // UserOptions.Save.
                MessageBox.Show(ex.Message, "Save Dock Settings Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        #endregion UserOptions

        private void ultraDockManager1_InitializePane(object sender, Infragistics.Win.UltraWinDock.InitializePaneEventArgs e)
        {
            ultraDockManager1.SplitterBarAppearance.BackColor = Office2003Colors.DockAreaGradientDark;
        }
    }
}
