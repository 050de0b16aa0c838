using System;
using System.Text;
using System.Threading;
using System.Reflection;
using System.Resources;
using System.ComponentModel;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinProgressBar;
using Microsoft.VisualBasic.FileIO;
using DynoScanCommon;
using System.Runtime.InteropServices;
using PdbReader;
using RegLicense;

namespace DynoScan
{
    [GuidAttribute("3897CE8F-D168-4de5-9DCA-50DDCB32A647")]
    [LicenseProvider(typeof(RegistryLicenseProvider))]
    public partial class MainForm : Form
    {
        private ResourceManager strings = new ResourceManager("DynoScan.Resources.Strings", Assembly.GetExecutingAssembly());

        private const string WinSettingsFile = "WinSettings";


        private DynoSetupAppInfo dynoSetupAppInfo = null;
        private License license = null;

        public MainForm()
        {
            InitializeComponent();

            // Opens on the General Information screen. The argument must match the navigation item
            // key used in LocalizationInitialization, not its translated caption.
            SwitchScreens("General Information");
            
            // Puts the toolbars into live mode directly, before any recorder event can fire, so
            // the first screen never shows an undefined mode.
            ModeChanged(LiveDataRecorder.Mode.LIVE);

            // These recorders are shared through MainApp, so each subscription makes them hold a
            // reference to this form for as long as the handler stays attached.
            MainApp.LiveDataRecorder.ModeChanged += ModeChanged;
            MainApp.LiveDataRecorder.PercentPlaybackChanged += PercentPlaybackChanged;
            MainApp.LiveDataRecorder.PlaybackComplete += PlaybackComplete;
            MainApp.LiveDataRecorder.FileChanged += FileChanged;
            // All three recorders report file changes through the same handler, so FileChanged
            // must handle a change from any of them.
            MainApp.PowerTorqueRecorder.FileChanged += FileChanged;
            MainApp.AccelerationRecorder.FileChanged += FileChanged;
            MainApp.DynoSetupRecorder.FileChanged += DynoSetupFileChanged;

            MessageHandler.SamplingEnableChanged += SamplingEnableChanged;

            AccelerationControl.StatisticsChanged += PropertyGridObjectChange;
            PowerTorqueControl.StatisticsChanged += PropertyGridObjectChange;

            runPropertyGrid.PropertyValueChanged += runPropertyGrid_PropertyValueChanged;
            dynoSetupPropertyGrid.PropertyValueChanged += dynoSetupPropertyGrid_PropertyValueChanged;

            // The analyze control raises the same mode and playback events as the live data
            // recorder and uses the same handlers, so those handlers must accept either source.
            analyzeLiveDataControl1.ModeChanged += ModeChanged;
            analyzeLiveDataControl1.PercentPlaybackChanged += PercentPlaybackChanged;
            analyzeLiveDataControl1.PlaybackComplete += PlaybackComplete;
        }
     	
        /// <summary>
        /// Replaces designer captions with strings for the current UI culture. Each lookup goes by
        /// the designer key, which stays English. Renaming a key in the designer without changing
        /// it here makes that lookup fail.
        /// </summary>
        public void LocalizationInitialization()
        {
            // explorer bar items
            navigationExplorerBar.GetItemByKey("General Information").Text = DynoScanStrings.Strings.GetString("IDS_GENERAL_INFORMATION");
            navigationExplorerBar.GetItemByKey("Live Data").Text = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA");
            navigationExplorerBar.GetItemByKey("Oxygen Sensors").Text = DynoScanStrings.Strings.GetString("IDS_OXYGEN_SENSORS");
            navigationExplorerBar.GetItemByKey("Trouble Codes").Text = DynoScanStrings.Strings.GetString("IDS_TROUBLE_CODES");
            navigationExplorerBar.GetItemByKey("Power Torque").Text = DynoScanStrings.Strings.GetString("IDS_POWER_TORQUE");
            navigationExplorerBar.GetItemByKey("Acceleration").Text = DynoScanStrings.Strings.GetString("IDS_ACCELERATION");
            navigationExplorerBar.GetItemByKey("Test Results").Text = DynoScanStrings.Strings.GetString("IDS_TEST_RESULTS");
            navigationExplorerBar.GetItemByKey("System Tests").Text = DynoScanStrings.Strings.GetString("IDS_ON_BOARD_TESTS");
            navigationExplorerBar.GetItemByKey("Analyze Live Data").Text = DynoScanStrings.Strings.GetString("IDS_ANALYZE_LIVE_DATA");

            navigationExplorerBar.Groups["Scan Tool"].Text = DynoScanStrings.Strings.GetString("IDS_SCAN_TOOL");
            navigationExplorerBar.Groups["Dyno"].Text = DynoScanStrings.Strings.GetString("IDS_DYNO");
            navigationExplorerBar.Groups["Analyze"].Text = DynoScanStrings.Strings.GetString("IDS_ANALYZE");

            // menus
            ultraToolbarsManager1.Tools["File"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_FILE");
            ultraToolbarsManager1.Tools["New"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_NEW");
            ultraToolbarsManager1.Tools["Open"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_OPEN");
            ultraToolbarsManager1.Tools["Connect"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_CONNECT");
            ultraToolbarsManager1.Tools["Import"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_IMPORT");
            ultraToolbarsManager1.Tools["Export"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_EXPORT");
            ultraToolbarsManager1.Tools["Exit"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_EXIT");
            ultraToolbarsManager1.Tools["View"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_VIEW");
            ultraToolbarsManager1.Tools["Navigation"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_NAVIGATION");
            ultraToolbarsManager1.Tools["Dyno Setup Properties"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_PROPERTIES");
            ultraToolbarsManager1.Tools["File Properties"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_FILE_PROPERTIES");
            ultraToolbarsManager1.Tools["Run Statistics"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_RUN_STATISTICS");
            ultraToolbarsManager1.Tools["Live Data"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA");
            ultraToolbarsManager1.Tools["Hold"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_HOLD");
            ultraToolbarsManager1.Tools["Zoom in X"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ZOOM_IN_X");
            ultraToolbarsManager1.Tools["Zoom in Y"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ZOOM_IN_Y");
            ultraToolbarsManager1.Tools["Zoom out X"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ZOOM_OUT_X");
            ultraToolbarsManager1.Tools["Zoom out Y"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ZOOM_OUT_Y");
            ultraToolbarsManager1.Tools["Playback"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PLAYBACK");
            ultraToolbarsManager1.Tools["Live"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_LIVE");
            ultraToolbarsManager1.Tools["Play"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PLAY");
            ultraToolbarsManager1.Tools["Stop"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_STOP");
            ultraToolbarsManager1.Tools["Record"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_RECORD");
            ultraToolbarsManager1.Tools["Pause"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PAUSE");
            // Commands that open a dialog get "..." appended to the translated caption, so the
            // resource strings themselves should not include it.
            ultraToolbarsManager1.Tools["Set Playback Position..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SET_PLAYBACK_POSITION") + "...";
            ultraToolbarsManager1.Tools["Tools"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_TOOLS");
            ultraToolbarsManager1.Tools["Clear DTCs"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_CLEAR_DTCS");
            ultraToolbarsManager1.Tools["Dyno Run..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_DYNO_RUN");
            ultraToolbarsManager1.Tools["Compute Gear Ratio..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_COMPUTE_GEAR_RATIO");
            ultraToolbarsManager1.Tools["Code Search..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_CODE_SEARCH") + "...";
            ultraToolbarsManager1.Tools["Options..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_OPTIONS") + "...";
            ultraToolbarsManager1.Tools["Help"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_HELP");
            ultraToolbarsManager1.Tools["Contents..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_CONTENTS");
            ultraToolbarsManager1.Tools["Index..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_INDEX");
            ultraToolbarsManager1.Tools["Search..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SEARCH");
            ultraToolbarsManager1.Tools["About Lorralia Dyno-Scan..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ABOUT_LORRALIA_DYNO_SCAN") + "...";
            ultraToolbarsManager1.Tools["About Hardware..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ABOUT_HARDWARE") + "...";
            // The New and Open submenus reuse one string per file type. The parent menu caption
            // already says whether the file is created or opened.
            ultraToolbarsManager1.Tools["New Live Data File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA_FILE") + "...";
            ultraToolbarsManager1.Tools["New Dyno Setup File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_FILE") + "...";
            ultraToolbarsManager1.Tools["New Acceleration File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ACCELERATION_FILE") + "...";
            ultraToolbarsManager1.Tools["New Power Torque File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_POWER_TORQUE_FILE") + "...";
            ultraToolbarsManager1.Tools["Open Live Data File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA_FILE") + "...";
            ultraToolbarsManager1.Tools["Open Dyno Setup File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_FILE") + "...";
            ultraToolbarsManager1.Tools["Open Acceleration File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_ACCELERATION_FILE") + "...";
            ultraToolbarsManager1.Tools["Open Power Torque File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_POWER_TORQUE_FILE") + "...";
            ultraToolbarsManager1.Tools["Palm PDB File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PALM_PDB_FILE") + "...";
            ultraToolbarsManager1.Tools["Print..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PRINT") + "...";
            ultraToolbarsManager1.Tools["Print to Image File..."].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PRINT_TO_IMAGE_FILE") + "...";
            ultraToolbarsManager1.Tools["User Manual"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_USER_MANUAL");

            // toolbars
            ultraToolbarsManager1.Toolbars["Playback Control"].Text = DynoScanStrings.Strings.GetString("IDS_PLAYBACK_CONTROL");
            ultraToolbarsManager1.Toolbars["Live Data Control"].Text = DynoScanStrings.Strings.GetString("IDS_LIVE_DATA_CONTROL");
            ultraToolbarsManager1.Toolbars["Tools"].Text = DynoScanStrings.Strings.GetString("IDS_TOOLS");
            ultraToolbarsManager1.Toolbars["File"].Text = DynoScanStrings.Strings.GetString("IDS_FILE");

            // dockable panes
            ultraDockManager1.ControlPanes["File Properties"].Text = DynoScanStrings.Strings.GetString("IDS_FILE_PROPERTIES");
            ultraDockManager1.ControlPanes["Navigation"].Text = DynoScanStrings.Strings.GetString("IDS_NAVIGATION");
            ultraDockManager1.ControlPanes["Dyno Setup Properties"].Text = DynoScanStrings.Strings.GetString("IDS_DYNO_SETUP_PROPERTIES");
            ultraDockManager1.ControlPanes["Run Statistics"].Text = DynoScanStrings.Strings.GetString("IDS_RUN_STATISTICS");

            // status bar
            ultraStatusBar1.Panels["Connection"].Text = DynoScanStrings.Strings.GetString("IDS_NOT_CONNECTED");

            // allow for the fact that the tool bar icons don't necessarily fit into the designed for space
            if (Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName != "en")
            {
                ultraToolbarsManager1.UseLargeImagesOnToolbar = false;
            }
        }

        /// <summary>
        /// Pauses sampling and live data recording while the interface is busy. Calls nest and
        /// every call must be paired with EndUIBusy. Only the outermost call saves the current
        /// state, so with Begin, Begin, End, End the state is saved on the first Begin and restored
        /// on the last End.
        /// </summary>
        public static void BeginUIBusy()
        {
            // A nested call returns here without saving again. A second save would record the
            // already-disabled state as the one to restore.
            if (++uiBusyNestCnt > 1)
            {
                return;
            }

            // The previous sampling state is saved before it is turned off, so EndUIBusy restores
            // what the user had rather than forcing sampling back on.
            lastSamplingEnable = MessageHandler.SamplingEnable;
            MessageHandler.SamplingEnable = false;

            // The recorder's pause flag is saved the same way. A recording the user had already
            // paused stays paused after the busy period ends.
            lastPause = MainApp.LiveDataRecorder.Pause;
            MainApp.LiveDataRecorder.Pause = true;
        }

        /// <summary>
        /// Restores the state saved by the outermost BeginUIBusy. It must be called once for each
        /// BeginUIBusy.
        /// </summary>
        public static void EndUIBusy()
        {
            // Inner calls only decrement the count. The saved state is restored only when the
            // count reaches zero.
            if (--uiBusyNestCnt > 0)
            {
                return;
            }

            // The restore order matches the save order in BeginUIBusy: sampling first, then the
            // recorder pause flag.
            MessageHandler.SamplingEnable = lastSamplingEnable;

            MainApp.LiveDataRecorder.Pause = lastPause;
        }

        /// <summary>
        /// Managed resources are released only when disposing is true, because they must not be
        /// touched from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                if (license != null)
                {
                    license.Dispose();
                    // The license is set to null after disposal, so a repeated Dispose call skips
                    // it instead of disposing it twice.
                    license = null;
                }
            }

            base.Dispose(disposing);
        }
    }
}
