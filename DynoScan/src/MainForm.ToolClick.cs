using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Microsoft.Win32;
using PdbReader;
using DynoScanCommon;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using DynoScanStrings;
using System.Text;
using System.Linq;
using System.Drawing.Imaging;

namespace DynoScan
{
    //
    // Main program form class
    //
    public partial class MainForm : Form
    {
        //
        // Ultra Tool Bars Manager tool click event handler
        //
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // This one result serves both connect steps, so the check further down sees step 2's
            // answer when step 2 ran, and step 1's OK when it did not.
            DialogResult Result;

            //
            // Connect
            //
            if (e.Tool.Key == "Connect")
            {
                // The mode switches to LIVE before the dialog opens, so it stays LIVE even if the
                // user cancels.
                ModeChanged(LiveDataRecorder.Mode.LIVE);
                ConnectStep1 ConnectForm1 = new ConnectStep1();
                Result = ConnectForm1.ShowDialog(this);
                if (Result == DialogResult.OK)
                {
                    // When the make is not OTHERS and step 1 found no systems, only a warning is
                    // shown. Result is still OK from step 1, so the block below still marks the
                    // program connected.
                    if (Vehicle.VehicleMake != Vehicle.Make.OTHERS && ConnectForm1.GetConnectResultCollection().Count == 0)  // IMMO for OEM but no IMMO systems found
                    {
                        MessageBox.Show(Strings.GetString("IDS_NO_ENHANCED_SYSTEMS_MESSAGE"), Strings.GetString("IDS_NO_ENHANCED_SYSTEMS"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (Vehicle.VehicleMake != Vehicle.Make.OTHERS && ConnectForm1.GetConnectResultCollection().Count > 0)  // IMMO for OEM and IMMO system found
                    {
                        ConnectStep2 ConnectForm2 = new ConnectStep2(ConnectForm1.GetConnectResultCollection());
                        Result = ConnectForm2.ShowDialog(this);
                    }
                    // For make OTHERS step 2 never runs, so this test passes on step 1's OK alone.
                    if (Result == DialogResult.OK)
                    {
                        MainApp.Connected = true; 

                        // The status bar panels are looked up by key, so these keys must match the
                        // panel keys set in the designer.
                        ultraStatusBar1.Panels["Connection"].Text = Strings.GetString("IDS_CONNECTED");
                        string CurrentProtocolString = null;
                        SIO s = SIO.Instance();
                        // The protocol text comes back through an out parameter; the null set just
                        // above is overwritten by this call.
                        s.CurrentInterfaceString(out CurrentProtocolString);
                        ultraStatusBar1.Panels["Protocol"].Text = CurrentProtocolString;
                    }
                }
                else
                {
                    // Only cancelling step 1 clears the connection state. Cancelling step 2 leaves
                    // Connected and both status panels as they were.
                    MainApp.Connected = false; 

                    ultraStatusBar1.Panels["Connection"].Text = Strings.GetString("IDS_NOT_CONNECTED");
                    ultraStatusBar1.Panels["Protocol"].Text = "";
                }
                return;
            }

            //
            // Exit
            //
            if (e.Tool.Key == "Exit")
            {
                // Closing here goes through the form's normal closing path, the same as the
                // window's close button.
                Close();
                return;
            }

            //
            // Product Registration
            //
            if (e.Tool.Key == "Product Registration Keys...")
            {
                ProductRegistrationKeys ProductRegistrationKeysForm = new ProductRegistrationKeys();
                ProductRegistrationKeysForm.ShowDialog(this);
                return;
            }

			//
			// Print
			//
			if (e.Tool.Key == "Print...")
			{
				// The whole main tab control is printed, not just the visible tab's graph.
				PrintControl p = new PrintControl();
                p.Print(ultraTabMainControl);
				return;
			}
			if (e.Tool.Key == "Print to Image File...")
			{
				// The path is not used: PrintToImageFile asks for the file with its own save dialog
				// (Constants.JpgFileFilter).
				PrintControl p = new PrintControl();
                p.PrintToImageFile(ultraTabMainControl, "c:\\test.jpg", ImageFormat.Jpeg);
				return;
			}

            //
            // Help
            //
            if (e.Tool.Key == "DashDyno User Manual")
            {
                try
                {
                    string file;
                    // BaseDirectory ends with a path separator, so the file name can be appended
                    // directly.
                    file = AppDomain.CurrentDomain.BaseDirectory + "DashDyno Manual.pdf";
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    // ProcessStartInfo defaults to shell execute on .NET Framework, so the PDF
                    // opens in whatever program is associated with .pdf.
                    System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file);
                    p.StartInfo = info;
                    p.Start();
                }
                catch (Exception)
                {
                    // Any failure to launch lands here, whether the file is missing or no PDF
                    // viewer is installed, and both show the same viewer error text.
                    MessageBox.Show(Strings.GetString("IDS_ADOBE_ERROR"), Strings.GetString("IDS_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (e.Tool.Key == "User Manual")
            {
                try
                {
                    string file;
                    // The manual is chosen by two-letter UI language code; any code not listed
                    // gets the base manual, the same file used for "en".
                    if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Español.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Italian.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual German.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "el") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Greek.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual French.pdf";
                    else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "hu") file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Hungarian.pdf";
                    else file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual.pdf";
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file);
                    p.StartInfo = info;
                    p.Start();
                }
                catch (Exception)
                {
                    MessageBox.Show(Strings.GetString("IDS_ADOBE_ERROR"), Strings.GetString("IDS_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            else if (e.Tool.Key == "Contents...")
            {
                // Greek has no compiled help file, so Contents, Index and Search all open the
                // Greek PDF manual instead. Any language not listed falls back to the English help
                // file.
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.TableOfContents);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpEspañol.chm", HelpNavigator.TableOfContents);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpItalian.chm", HelpNavigator.TableOfContents);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpGerman.chm", HelpNavigator.TableOfContents);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "el")
                {
                    // Only this Greek branch catches launch failures; the Help.ShowHelp calls in
                    // this chain have no handler around them.
                    try
                    {
                        string file;
                        file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Greek.pdf";
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file);
                        p.StartInfo = info;
                        p.Start();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Strings.GetString("IDS_ADOBE_ERROR"), Strings.GetString("IDS_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpFrench.chm", HelpNavigator.TableOfContents);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "hu") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpHungarian.chm", HelpNavigator.TableOfContents);
                else Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.TableOfContents);
                return;
            }

            else if (e.Tool.Key == "Index...")
            {
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.Index);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpEspañol.chm", HelpNavigator.Index);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpItalian.chm", HelpNavigator.Index);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpGerman.chm", HelpNavigator.Index);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "el")
                {
                    try
                    {
                        string file;
                        file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Greek.pdf";
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file);
                        p.StartInfo = info;
                        p.Start();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Strings.GetString("IDS_ADOBE_ERROR"), Strings.GetString("IDS_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpFrench.chm", HelpNavigator.Index);
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "hu") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpHungarian.chm", HelpNavigator.Index);
                else Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.Index);
                return;
            }

            else if (e.Tool.Key == "Search...")
            {
                // Find with an empty keyword opens the help viewer on its search page with no term
                // filled in.
                if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "en") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.Find, "");
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "es") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpEspañol.chm", HelpNavigator.Find, "");
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "it") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpItalian.chm", HelpNavigator.Find, "");
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "de") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpGerman.chm", HelpNavigator.Find, "");
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "el")
                {
                    try
                    {
                        string file;
                        file = AppDomain.CurrentDomain.BaseDirectory + "Dyno-Scan Manual Greek.pdf";
                        System.Diagnostics.Process p = new System.Diagnostics.Process();
                        System.Diagnostics.ProcessStartInfo info = new System.Diagnostics.ProcessStartInfo(file);
                        p.StartInfo = info;
                        p.Start();
                    }
                    catch (Exception)
                    {
                        MessageBox.Show(Strings.GetString("IDS_ADOBE_ERROR"), Strings.GetString("IDS_ERROR"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "fr") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpFrench.chm", HelpNavigator.Find, "");
                else if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName == "hu") Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelpHungarian.chm", HelpNavigator.Find, "");
                else Help.ShowHelp(this, AppDomain.CurrentDomain.BaseDirectory + "Dyno-ScanHelp.chm", HelpNavigator.Find, "");
                return;
            }

            //
            // Hold
            //
            else if (e.Tool.Key == "Hold")
            {
                // Hold turns sampling off for the whole program through a static flag, not just
                // for the active tab. Releasing Hold turns it back on.
                StateButtonTool HoldStateButtonTool = (StateButtonTool)e.Tool;
                if (HoldStateButtonTool.Checked)
                {
                    DynoScanCommon.MessageHandler.SamplingEnable = false;
                }
                else
                {
                    DynoScanCommon.MessageHandler.SamplingEnable = true;
                }
                return;
            }

            //
            // Zoom in
            //
            else if (e.Tool.Key == "Zoom in X")
            {
                // Each long action is bracketed by BeginUIBusy and EndUIBusy so the UI reads as
                // busy while it runs.
                BeginUIBusy();
                // The method is passed by name as a string, so the compiler does not check it
                // against LineGraphControl.
                InvokeMethodOnAllContainedControls("ZoomInX", ultraTabMainControl, typeof(LineGraphControl));
                EndUIBusy();
                return;
            }

            //
            // Zoom out
            //
            else if (e.Tool.Key == "Zoom out X")
            {
                BeginUIBusy();
                InvokeMethodOnAllContainedControls("ZoomOutX", ultraTabMainControl, typeof(LineGraphControl));
                EndUIBusy();
                return;
            }

            //
            // Zoom in
            //
            else if (e.Tool.Key == "Zoom in Y")
            {
                BeginUIBusy();
                // The method is called twice, with 0 and then 1, so both indices zoom together.
                // The int cast keeps the boxed argument an Int32 so it matches an int parameter.
                InvokeMethodOnAllContainedControls("ZoomInY", ultraTabMainControl, typeof(LineGraphControl), new object[] { (int)0 });
                InvokeMethodOnAllContainedControls("ZoomInY", ultraTabMainControl, typeof(LineGraphControl), new object[] { (int)1 });
                EndUIBusy();
                return;
            }

            //
            // Zoom out
            //
            else if (e.Tool.Key == "Zoom out Y")
            {
                BeginUIBusy();

                InvokeMethodOnAllContainedControls("ZoomOutY", ultraTabMainControl, typeof(LineGraphControl), new object[] { (int)0 });
                InvokeMethodOnAllContainedControls("ZoomOutY", ultraTabMainControl, typeof(LineGraphControl), new object[] { (int)1 });
                EndUIBusy();
                return;
            }

            //
            // Live
            //
            else if (e.Tool.Key == "Live")
            {
                // Tabs are identified by their visible Text. If that text is renamed or localized,
                // Live, Play, Pause, Stop and Record stop doing anything.
                if (this.ultraTabMainControl.ActiveTab.Text == "Live Data")
                {
                    MainApp.LiveDataRecorder.LiveData();
                }
                return;
            }

            //
            // Play
            //
            else if (e.Tool.Key == "Play")
            {
                if (this.ultraTabMainControl.ActiveTab.Text == "Live Data")
                {
                    MainApp.LiveDataRecorder.Play();
                }
                else if (this.ultraTabMainControl.ActiveTab.Text == "Analyze Live Data")
                {
                    analyzeLiveDataControl1.Play();
                }
                return;
            }

            //
            // Pause
            //
            else if (e.Tool.Key == "Pause")
            {
                // The toggle's Checked value is already the new state when this event fires. On
                // any other tab the button still toggles, but nothing is paused.
                StateButtonTool PauseStateButtonTool = (StateButtonTool)e.Tool;

                if (this.ultraTabMainControl.ActiveTab.Text == "Live Data")
                {
                    MainApp.LiveDataRecorder.Pause = PauseStateButtonTool.Checked;
                }
                else if (this.ultraTabMainControl.ActiveTab.Text == "Analyze Live Data")
                {
                    analyzeLiveDataControl1.Pause = PauseStateButtonTool.Checked;
                }
                return;
            }

            //
            // Stop
            //
            else if (e.Tool.Key == "Stop")
            {
                if (this.ultraTabMainControl.ActiveTab.Text == "Live Data")
                {
                    MainApp.LiveDataRecorder.Stop();
                }
                else if (this.ultraTabMainControl.ActiveTab.Text == "Analyze Live Data")
                {
                    analyzeLiveDataControl1.Stop();
                }
                return;
            }

            //
            // Record
            //
            else if (e.Tool.Key == "Record")
            {
                if (this.ultraTabMainControl.ActiveTab.Text == "Live Data")
                {
                    BeginUIBusy();

                    ParameterCollection SelectedParameters = new ParameterCollection();

                    GetSelectedParameters(ref SelectedParameters, liveDataPage);

                    // The busy state covers only collecting the selected parameters; recording
                    // starts after the UI is released.
                    EndUIBusy();

                    MainApp.LiveDataRecorder.Record(SelectedParameters);
                }
                return;
            }
            
            //
            // Options
            //
            else if (e.Tool.Key == "Options...")
            {
                BeginUIBusy();

                Options OptionsForm = new Options();
                // Fonts are pushed to every LiveDataControlBase only when the user confirms;
                // Cancel leaves all controls unchanged.
                if (OptionsForm.ShowDialog() == DialogResult.OK)
                {
                    InvokeMethodOnAllContainedControls("SetFontData", ultraTabMainControl, typeof(LiveDataControlBase), new object[] { OptionsForm.FontData, OptionsForm.FontColor });
                }

                EndUIBusy();
                return;
            }

            //
            // Find OBD II Adapter
            //
            if (e.Tool.Key == "Find OBD II Adapter")
            {
                BeginUIBusy(); 

                FindingAdapter fa = new FindingAdapter();
                fa.Start();

                EndUIBusy();
                return;
            }
            
            //
            // Set Playback Position
            //
            if (e.Tool.Key == "Set Playback Position...")
            {
                BeginUIBusy();
 
                SetPlaybackPosition SetPlaybackPositionForm = new SetPlaybackPosition();
                // The dialog is seeded with the current position, so a cancelled dialog leaves
                // playback where it was.
                SetPlaybackPositionForm.PlaybackPosition = MainApp.LiveDataRecorder.PlaybackPosition;
                if (SetPlaybackPositionForm.ShowDialog() == DialogResult.OK)
                {
                    MainApp.LiveDataRecorder.PlaybackPosition = SetPlaybackPositionForm.PlaybackPosition;
                }

                EndUIBusy();
                return;
            }

            //
            // Compute Gear Ratio
            //
            if (e.Tool.Key == "Compute Gear Ratio...")
            {
                BeginUIBusy(); 

                GearRatio GearRatioForm = new GearRatio();
                GearRatioForm.ShowDialog();

                EndUIBusy();
                return;
            }

            //
            // Code Search
            //
            if (e.Tool.Key == "Code Search...")
            {
                BeginUIBusy(); 

                CodeSearch CodeSearchForm = new CodeSearch();
                CodeSearchForm.ShowDialog(); 

                EndUIBusy();
                return;
            }

            //
            // About
            //
            if (e.Tool.Key == "About Lorralia Dyno-Scan...")
            {
                BeginUIBusy();
                About AboutForm = new About();
                AboutForm.ShowDialog(this); 
                EndUIBusy();
                return; 
            }

            //
            // Terminal
            //
            if (e.Tool.Key == "Terminal")
            {
                return;
            }

            //
            // PID Builder
            //
            if (e.Tool.Key == "PID Builder...")
            {
                PidTest PidTestForm = new PidTest();
                PidTestForm.ShowDialog(); 
                return;
            }

            if (e.Tool.Key == "Terminal...")
            {
                using (Terminal terminal = new Terminal())
                {
                    terminal.ShowDialog();
                }
                return;
            }


			//
            // About Hardware
            //
            if (e.Tool.Key == "About Hardware...")
            {
                BeginUIBusy(); 
                AboutHardware AboutHardwareForm = new AboutHardware();
                AboutHardwareForm.ShowDialog(this); 
                EndUIBusy();
                return; 
            }

			// Load User Configuration
			//
			if (e.Tool.Key == "Load User Configuration...")
			{
				return;
			}

			//
			// Save User Configuration
			//
			if (e.Tool.Key == "Save User Configuration...")
			{
				return;
			}

            //
            // Navigation
            //
            if (e.Tool.Key == "Navigation")
            {
                BeginUIBusy();

                // Show brings back a pane that was closed or hidden, and Activate then gives it
                // focus; Show alone may leave it behind other panes.
                DockablePaneBase pane = ultraDockManager1.PaneFromControl(navigationExplorerBar);
                pane.Show();
                pane.Activate();

                EndUIBusy();
                return;
            }

            //
            // Run Statistics
            //
            if (e.Tool.Key == "Run Statistics")
            {
                BeginUIBusy();
    
                DockablePaneBase pane = ultraDockManager1.PaneFromControl(runStatisticsPanel);
                pane.Show();
                pane.Activate();

                EndUIBusy();
                return;
            }

            //
            // Dyno Setup Properties
            //
            if (e.Tool.Key == "Dyno Setup Properties")
            {
                BeginUIBusy();

                DockablePaneBase pane = ultraDockManager1.PaneFromControl(dynoSetupPanel);
                pane.Show();
                pane.Activate();

                EndUIBusy();
                return;
            }

            //
            // File Properties
            //
            if (e.Tool.Key == "File Properties")
            {
                BeginUIBusy();

                DockablePaneBase pane = ultraDockManager1.PaneFromControl(filePropertiesPanel);
                pane.Show();
                pane.Activate();

                EndUIBusy();
                return;
            }

            //
            // Live Data
            //
            if (e.Tool.Key == "Open Live Data File...")
            {
                BeginUIBusy();

                // A null name leaves the current live data file in place.
                string FileName = OpenFile(Strings.GetString("IDS_OPEN_LIVE_DATA_FILE"), ".ld", Constants.LiveDataFileFilter, "Live Data");
                if (FileName != null)
                {
                    MainApp.LiveDataRecorder.FileName = FileName;
                }

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "New Live Data File...")
            {
                BeginUIBusy();

                // Create is called only with a non-null name; a null return from NewFile changes
                // nothing.
                string FileName = NewFile(Strings.GetString("IDS_NEW_LIVE_DATA_FILE"), ".ld", Constants.LiveDataFileFilter, "Live Data");
                if (FileName != null)
                {
                    MainApp.LiveDataRecorder.Create(FileName);
                }

                EndUIBusy();
                return;
            }

            //
            // Power Torque
            //
            if (e.Tool.Key == "Open Power Torque File...")
            {
                BeginUIBusy();

                string FileName = OpenFile(Strings.GetString("IDS_OPEN_POWER_TORQUE_FILE"), ".pt", Constants.PowerTorqueFileFilter, "Power Torque");
                if (FileName != null)
                {
                    MainApp.PowerTorqueRecorder.FileName = FileName;
                }

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "New Power Torque File...")
            {
                BeginUIBusy();

                string FileName = NewFile(Strings.GetString("IDS_NEW_POWER_TORQUE_FILE"), ".pt", Constants.PowerTorqueFileFilter, "Power Torque");
                if (FileName != null)
                {
                    MainApp.PowerTorqueRecorder.Create(FileName);
                }

                EndUIBusy();
                return;
            }

            //
            // Acceleration
            //
            if (e.Tool.Key == "New Acceleration File...")
            {
                BeginUIBusy();

                string FileName = NewFile(Strings.GetString("IDS_NEW_ACCELERATION_FILE"), ".ac", Constants.AccelerationFileFilter, "Acceleration");
                if (FileName != null)
                {
                    MainApp.AccelerationRecorder.Create(FileName);
                }

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Open Acceleration File...")
            {
                BeginUIBusy();

                string FileName = OpenFile(Strings.GetString("IDS_OPEN_ACCELERATION_FILE"), ".ac", Constants.AccelerationFileFilter, "Acceleration");
                if (FileName != null)
                {
                    MainApp.AccelerationRecorder.FileName = FileName;
                }

                EndUIBusy();
                return;
            }

            //
            // Dyno Setup
            //
            if (e.Tool.Key == "New Dyno Setup File...")
            {
                BeginUIBusy();

                string FileName = NewFile(Strings.GetString("IDS_NEW_DYNO_SETUP_FILE"), ".ds", Constants.DynoSetupFileFilter, "Dyno Setup");
                if (FileName != null)
                {
                    // Create must come before WriteFile so the write has a file to go into. The
                    // field is reset to a fresh DynoSetupAppInfo, so a new setup file starts with
                    // default values rather than the previously loaded ones.
                    MainApp.DynoSetupRecorder.Create(FileName);
                    dynoSetupAppInfo = new DynoSetupAppInfo();
                    MainApp.DynoSetupRecorder.WriteFile(dynoSetupAppInfo); 
                }

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "New DashDyno Alarm File...")
            {
                BeginUIBusy();

                DashDynoAlarmFile f = new DashDynoAlarmFile();
                f.ShowDialog();

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Open Dyno Setup File...")
            {
                BeginUIBusy();

                string FileName = OpenFile(Strings.GetString("IDS_OPEN_DYNO_SETUP_FILE"), ".ds", Constants.DynoSetupFileFilter, "Dyno Setup");
                if (FileName != null)
                {
                    MainApp.DynoSetupRecorder.FileName = FileName;
                }

                EndUIBusy();
                return;
            }

            //
            // Import
            //
            if (e.Tool.Key == "Palm PDB File...")
            {
                BeginUIBusy();
                ImportExport.ImportPDB();
                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Single-Point Row CSV File...")
            {
                BeginUIBusy();
                // The three CSV menu items share one export routine and differ only in ExportType.
                ImportExport.ExportCSV(ImportExport.ExportType.SINGLE_POINT_ROW);
                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Multi-Point Row CSV File...")
            {
                BeginUIBusy();
                ImportExport.ExportCSV(ImportExport.ExportType.MULTI_POINT_ROW);
                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Merge Files...")
            {
                BeginUIBusy();
                ImportExport.MergeFiles();
                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "TrackVision File...")
            {
                BeginUIBusy();
                ImportExport.ExportCSV(ImportExport.ExportType.TRACK_VISION);
                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Dyno Run...")
            {
                BeginUIBusy();

                DynoRun f = new DynoRun();
                f.ShowDialog();

                EndUIBusy();
                return;
            }
            if (e.Tool.Key == "Clear DTCs")
            {
                BeginUIBusy();
                // Clearing codes is delegated to the stored trouble codes control inside the
                // trouble codes panel.
                troubleCodesMainPanelControl1.StoredTroubleCodesControl.ClearDTCs();
                EndUIBusy();
                return;
            }
        }
    }
}
