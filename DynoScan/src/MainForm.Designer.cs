namespace DynoScan
{
    partial class MainForm
    {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar navigationExplorerBar;
		private System.Windows.Forms.Panel filePropertiesPanel;
		private System.Windows.Forms.PropertyGrid runPropertyGrid;
		private System.Windows.Forms.Panel dynoSetupPanel;
		private System.Windows.Forms.PropertyGrid dynoSetupPropertyGrid;
		private System.Windows.Forms.Panel runStatisticsPanel;
		private System.Windows.Forms.PropertyGrid statisticsPropertyGrid;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl liveDataPage;
		private LiveDataMainPanelControl liveDataMainPanelControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl generalInformationPage;
		private GeneralInformationMainPanelControl generalInformationMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl diagnosticTroubleCodesPage;
		private TroubleCodesMainPanelControl troubleCodesMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl oxygenSensorsPage;
		private OxygenSensorsMainPanelControl oxygenSensorsMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl powerVsTorquePage;
		private PowerTorqueMainPanelControl powerTorqueMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl accelerationPage;
		private AccelerationMainPanelControl accelerationMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl fuelEconomyPage;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl testResultsPage;
		private TestResultsMainPanelControl testResultsMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl hiddenToolbarControlsPage1;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar playbackUltraProgressBar1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl systemTestsPage;
		private OnBoardSystemTestMainPanelControl onBoardSystemTestMainPanelControl1;
		private Infragistics.Win.UltraWinTabControl.UltraTabPageControl analyzePage;
		private AnalyzeLiveDataControl analyzeLiveDataControl1; 
        private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainUnpinnedTabAreaLeft;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _MainUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.AutoHideControl _MainAutoHideControl;
		private Infragistics.Win.UltraWinStatusBar.UltraStatusBar ultraStatusBar1;
		private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabMainControl;
		private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabMainPage;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Main_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Main_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Main_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _Main_Toolbars_Dock_Area_Bottom;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea2;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow5;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow4;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow2;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
            Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
            Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedLeft, new System.Guid("12b02d46-f21b-462a-b9c6-b4b69e89a56f"));
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("ab79936a-80ed-497d-9135-0923459cb94b"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("12b02d46-f21b-462a-b9c6-b4b69e89a56f"), -1);
            Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane2 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("6b4d41f8-3091-45ad-a53d-18f514f600cb"));
            Infragistics.Win.UltraWinDock.DockableGroupPane dockableGroupPane1 = new Infragistics.Win.UltraWinDock.DockableGroupPane(new System.Guid("1f4eb51c-daa5-47ff-be26-050e0c0f911a"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6b4d41f8-3091-45ad-a53d-18f514f600cb"), -1);
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane2 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("a68c521c-198a-41d0-84f2-a4f537fe9094"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("1f4eb51c-daa5-47ff-be26-050e0c0f911a"), -1);
            Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane3 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("9d8ca85b-c0be-4ef1-96d2-39a077d7d0d4"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("1f4eb51c-daa5-47ff-be26-050e0c0f911a"), -1);
            Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane4 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("c6c2d428-bae8-45c6-9944-0c1121ac8239"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("6b4d41f8-3091-45ad-a53d-18f514f600cb"), -1);
            Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel2 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel3 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel4 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel5 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel6 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel7 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinStatusBar.UltraStatusPanel ultraStatusPanel8 = new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab(true);
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab9 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab10 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab11 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinToolbars.OptionSet optionSet1 = new Infragistics.Win.UltraWinToolbars.OptionSet("Playback");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("MainMenu");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Live Data");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Playback");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Playback Control");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool1 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Live", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool2 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Play", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool3 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool4 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Record", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool5 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set Playback Position...");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool1 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Playback Progress");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar3 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Live Data Control");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool6 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hold", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in X");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out X");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in Y");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out Y");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar4 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear DTCs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Dyno Run...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Code Search...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compute Gear Ratio...");
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar5 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Connect");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Open");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool9 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("File");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Connect");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool10 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool11 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Open");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool12 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Import");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool13 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print to Image File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Exit");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool14 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Help");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool("User Manual");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DashDyno User Manual");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Product Registration Keys...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About Lorralia Dyno-Scan...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About Hardware...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About Lorralia Dyno-Scan...");
            Infragistics.Win.Appearance appearance17 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance18 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool("About Hardware...");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool7 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Live", "Playback");
            Infragistics.Win.Appearance appearance19 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance20 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool8 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Play", "Playback");
            Infragistics.Win.Appearance appearance21 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance22 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool9 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
            Infragistics.Win.Appearance appearance23 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance24 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool10 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", "Playback");
            Infragistics.Win.Appearance appearance25 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance26 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool11 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Record", "Playback");
            Infragistics.Win.Appearance appearance27 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance28 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in X");
            Infragistics.Win.Appearance appearance29 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance30 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out X");
            Infragistics.Win.Appearance appearance31 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance32 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in Y");
            Infragistics.Win.Appearance appearance33 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out Y");
            Infragistics.Win.Appearance appearance35 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance36 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool12 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hold", "");
            Infragistics.Win.Appearance appearance37 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance38 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool15 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool13 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Live", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Play", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool15 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Stop", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Record", "Playback");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Pause", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set Playback Position...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool16 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Live Data");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Hold", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in X");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out X");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom in Y");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Zoom out Y");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool17 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Open");
            Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance40 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Live Data File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Power Torque File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Acceleration File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Dyno Setup File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Power Torque File...");
            Infragistics.Win.Appearance appearance41 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance42 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Acceleration File...");
            Infragistics.Win.Appearance appearance43 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance44 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Dyno Setup File...");
            Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance46 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Open Live Data File...");
            Infragistics.Win.Appearance appearance47 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance48 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool18 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("New");
            Infragistics.Win.Appearance appearance49 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance50 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Live Data File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Power Torque File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Acceleration File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Dyno Setup File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New DashDyno Alarm File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Live Data File...");
            Infragistics.Win.Appearance appearance51 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance52 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Power Torque File...");
            Infragistics.Win.Appearance appearance53 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance54 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Acceleration File...");
            Infragistics.Win.Appearance appearance55 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance56 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New Dyno Setup File...");
            Infragistics.Win.Appearance appearance57 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance58 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool19 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Import");
            Infragistics.Win.Appearance appearance59 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance60 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Palm PDB File...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool20 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Export");
            Infragistics.Win.Appearance appearance61 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance62 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Single-Point Row CSV File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Multi-Point Row CSV File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrackVision File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Merge Files...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Palm PDB File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool57 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Single-Point Row CSV File...");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool21 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Tools");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool58 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear DTCs");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool59 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Dyno Run...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool60 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compute Gear Ratio...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool61 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Code Search...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool62 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PID Builder...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool63 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find OBD II Adapter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool64 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool65 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Compute Gear Ratio...");
            Infragistics.Win.Appearance appearance63 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance64 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool66 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Code Search...");
            Infragistics.Win.Appearance appearance65 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance66 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool67 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Options...");
            Infragistics.Win.Appearance appearance67 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance68 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool68 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Connect");
            Infragistics.Win.Appearance appearance69 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance70 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool22 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("View");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool19 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Navigation", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool69 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Dyno Setup Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool70 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File Properties");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool71 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Statistics");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Navigation", "");
            Infragistics.Win.Appearance appearance71 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance72 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool23 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Toolbars");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool72 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Contents...");
            Infragistics.Win.Appearance appearance73 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance74 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool73 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Index...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool74 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Search...");
            Infragistics.Win.UltraWinToolbars.ControlContainerTool controlContainerTool2 = new Infragistics.Win.UltraWinToolbars.ControlContainerTool("Playback Progress");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool75 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Set Playback Position...");
            Infragistics.Win.Appearance appearance75 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance76 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool76 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Dyno Setup Properties");
            Infragistics.Win.Appearance appearance77 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance78 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool77 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Run Statistics");
            Infragistics.Win.Appearance appearance79 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance80 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool78 = new Infragistics.Win.UltraWinToolbars.ButtonTool("File Properties");
            Infragistics.Win.Appearance appearance81 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance82 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool79 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Dyno Run...");
            Infragistics.Win.Appearance appearance83 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance84 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool80 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Clear DTCs");
            Infragistics.Win.Appearance appearance85 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance86 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool81 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print...");
            Infragistics.Win.Appearance appearance87 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance88 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool82 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Print to Image File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool83 = new Infragistics.Win.UltraWinToolbars.ButtonTool("User Manual");
            Infragistics.Win.Appearance appearance89 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance90 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool84 = new Infragistics.Win.UltraWinToolbars.ButtonTool("DashDyno User Manual");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool85 = new Infragistics.Win.UltraWinToolbars.ButtonTool("TrackVision File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool86 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Multi-Point Row CSV File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool87 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Product Registration Keys...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool88 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Merge Files...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool89 = new Infragistics.Win.UltraWinToolbars.ButtonTool("New DashDyno Alarm File...");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool90 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Find OBD II Adapter");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool91 = new Infragistics.Win.UltraWinToolbars.ButtonTool("PID Builder...");
            Infragistics.Win.Appearance appearance91 = new Infragistics.Win.Appearance();
            this.navigationExplorerBar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
            this.filePropertiesPanel = new System.Windows.Forms.Panel();
            this.runPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.dynoSetupPanel = new System.Windows.Forms.Panel();
            this.dynoSetupPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.runStatisticsPanel = new System.Windows.Forms.Panel();
            this.statisticsPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.liveDataPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.liveDataMainPanelControl = new DynoScan.LiveDataMainPanelControl();
            this.generalInformationPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.generalInformationMainPanelControl1 = new DynoScan.GeneralInformationMainPanelControl();
            this.diagnosticTroubleCodesPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.troubleCodesMainPanelControl1 = new DynoScan.TroubleCodesMainPanelControl();
            this.oxygenSensorsPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.oxygenSensorsMainPanelControl1 = new DynoScan.OxygenSensorsMainPanelControl();
            this.powerVsTorquePage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.powerTorqueMainPanelControl1 = new DynoScan.PowerTorqueMainPanelControl();
            this.accelerationPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.accelerationMainPanelControl1 = new DynoScan.AccelerationMainPanelControl();
            this.fuelEconomyPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.testResultsPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.testResultsMainPanelControl1 = new DynoScan.TestResultsMainPanelControl();
            this.hiddenToolbarControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.playbackUltraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
            this.systemTestsPage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.onBoardSystemTestMainPanelControl1 = new DynoScan.OnBoardSystemTestMainPanelControl();
            this.analyzePage = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.analyzeLiveDataControl1 = new DynoScan.AnalyzeLiveDataControl();
            this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
            this._MainUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
            this._MainAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
            this.ultraStatusBar1 = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
            this.ultraTabMainControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabMainPage = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this._Main_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Main_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Main_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._Main_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.windowDockingArea2 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            this.dockableWindow5 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow4 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow2 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
            this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
            ((System.ComponentModel.ISupportInitialize)(this.navigationExplorerBar)).BeginInit();
            this.filePropertiesPanel.SuspendLayout();
            this.dynoSetupPanel.SuspendLayout();
            this.runStatisticsPanel.SuspendLayout();
            this.liveDataPage.SuspendLayout();
            this.generalInformationPage.SuspendLayout();
            this.diagnosticTroubleCodesPage.SuspendLayout();
            this.oxygenSensorsPage.SuspendLayout();
            this.powerVsTorquePage.SuspendLayout();
            this.accelerationPage.SuspendLayout();
            this.testResultsPage.SuspendLayout();
            this.hiddenToolbarControlsPage1.SuspendLayout();
            this.systemTestsPage.SuspendLayout();
            this.analyzePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabMainControl)).BeginInit();
            this.ultraTabMainControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.windowDockingArea2.SuspendLayout();
            this.dockableWindow5.SuspendLayout();
            this.dockableWindow4.SuspendLayout();
            this.dockableWindow2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.windowDockingArea1.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigationExplorerBar
            // 
            appearance1.BorderColor = System.Drawing.Color.Black;
            this.navigationExplorerBar.Appearance = appearance1;
            this.navigationExplorerBar.Dock = System.Windows.Forms.DockStyle.Left;
            ultraExplorerBarItem1.Checked = true;
            ultraExplorerBarItem1.Key = "General Information";
            appearance2.Image = ((object)(resources.GetObject("appearance2.Image")));
            ultraExplorerBarItem1.Settings.AppearancesLarge.Appearance = appearance2;
            ultraExplorerBarItem1.Text = "General Information";
            ultraExplorerBarItem2.Key = "Trouble Codes";
            appearance3.Image = ((object)(resources.GetObject("appearance3.Image")));
            ultraExplorerBarItem2.Settings.AppearancesLarge.Appearance = appearance3;
            ultraExplorerBarItem2.Text = "Trouble Codes";
            ultraExplorerBarItem3.Key = "Live Data";
            appearance4.Image = ((object)(resources.GetObject("appearance4.Image")));
            ultraExplorerBarItem3.Settings.AppearancesLarge.Appearance = appearance4;
            ultraExplorerBarItem3.Text = "Live Data";
            ultraExplorerBarItem4.Key = "Oxygen Sensors";
            appearance5.Image = ((object)(resources.GetObject("appearance5.Image")));
            ultraExplorerBarItem4.Settings.AppearancesLarge.Appearance = appearance5;
            ultraExplorerBarItem4.Text = "Oxygen Sensors";
            ultraExplorerBarItem5.Key = "Test Results";
            appearance6.Image = ((object)(resources.GetObject("appearance6.Image")));
            ultraExplorerBarItem5.Settings.AppearancesLarge.Appearance = appearance6;
            ultraExplorerBarItem5.Text = "Test Results";
            ultraExplorerBarItem6.Key = "System Tests";
            appearance7.Image = ((object)(resources.GetObject("appearance7.Image")));
            ultraExplorerBarItem6.Settings.AppearancesLarge.Appearance = appearance7;
            ultraExplorerBarItem6.Text = "System Tests";
            ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem1,
            ultraExplorerBarItem2,
            ultraExplorerBarItem3,
            ultraExplorerBarItem4,
            ultraExplorerBarItem5,
            ultraExplorerBarItem6});
            ultraExplorerBarGroup1.Key = "Scan Tool";
            ultraExplorerBarGroup1.Text = "Scan Tool";
            ultraExplorerBarItem7.Key = "Power Torque";
            appearance8.Image = ((object)(resources.GetObject("appearance8.Image")));
            ultraExplorerBarItem7.Settings.AppearancesLarge.Appearance = appearance8;
            ultraExplorerBarItem7.Text = "Power Torque";
            ultraExplorerBarItem8.Key = "Acceleration";
            appearance9.Image = ((object)(resources.GetObject("appearance9.Image")));
            ultraExplorerBarItem8.Settings.AppearancesLarge.Appearance = appearance9;
            ultraExplorerBarItem8.Text = "Acceleration";
            ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem7,
            ultraExplorerBarItem8});
            ultraExplorerBarGroup2.Key = "Dyno";
            ultraExplorerBarGroup2.Text = "Dyno";
            ultraExplorerBarItem9.Key = "Analyze Live Data";
            appearance10.Image = ((object)(resources.GetObject("appearance10.Image")));
            ultraExplorerBarItem9.Settings.AppearancesLarge.Appearance = appearance10;
            ultraExplorerBarItem9.Text = "Analyze Live Data";
            ultraExplorerBarGroup3.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
            ultraExplorerBarItem9});
            ultraExplorerBarGroup3.Key = "Analyze";
            ultraExplorerBarGroup3.Text = "Analyze";
            this.navigationExplorerBar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
            ultraExplorerBarGroup1,
            ultraExplorerBarGroup2,
            ultraExplorerBarGroup3});
            this.navigationExplorerBar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.LargeImagesWithText;
            this.navigationExplorerBar.ItemSettings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.StateButton;
            this.navigationExplorerBar.Location = new System.Drawing.Point(0, 18);
            this.navigationExplorerBar.Name = "navigationExplorerBar";
            this.navigationExplorerBar.Size = new System.Drawing.Size(122, 439);
            this.navigationExplorerBar.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.OutlookNavigator;
            this.navigationExplorerBar.TabIndex = 15;
            this.navigationExplorerBar.ActiveItemChanged += new Infragistics.Win.UltraWinExplorerBar.ActiveItemChangedEventHandler(this.navigationExplorerBar_ActiveItemChanged);
            // 
            // filePropertiesPanel
            // 
            this.filePropertiesPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.filePropertiesPanel.Controls.Add(this.runPropertyGrid);
            this.filePropertiesPanel.Location = new System.Drawing.Point(0, 18);
            this.filePropertiesPanel.Name = "filePropertiesPanel";
            this.filePropertiesPanel.Size = new System.Drawing.Size(216, 186);
            this.filePropertiesPanel.TabIndex = 1;
            // 
            // runPropertyGrid
            // 
            this.runPropertyGrid.CommandsVisibleIfAvailable = true;
            this.runPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.runPropertyGrid.LargeButtons = false;
            this.runPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.runPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.runPropertyGrid.Name = "runPropertyGrid";
            this.runPropertyGrid.Size = new System.Drawing.Size(214, 184);
            this.runPropertyGrid.TabIndex = 1;
            this.runPropertyGrid.Text = "runPropertyGrid";
            this.runPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.runPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // dynoSetupPanel
            // 
            this.dynoSetupPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dynoSetupPanel.Controls.Add(this.dynoSetupPropertyGrid);
            this.dynoSetupPanel.Location = new System.Drawing.Point(0, 18);
            this.dynoSetupPanel.Name = "dynoSetupPanel";
            this.dynoSetupPanel.Size = new System.Drawing.Size(306, 180);
            this.dynoSetupPanel.TabIndex = 1;
            // 
            // dynoSetupPropertyGrid
            // 
            this.dynoSetupPropertyGrid.CommandsVisibleIfAvailable = true;
            this.dynoSetupPropertyGrid.Cursor = System.Windows.Forms.Cursors.HSplit;
            this.dynoSetupPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynoSetupPropertyGrid.LargeButtons = false;
            this.dynoSetupPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.dynoSetupPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.dynoSetupPropertyGrid.Name = "dynoSetupPropertyGrid";
            this.dynoSetupPropertyGrid.Size = new System.Drawing.Size(304, 178);
            this.dynoSetupPropertyGrid.TabIndex = 1;
            this.dynoSetupPropertyGrid.Text = "Dyno Setup Properties";
            this.dynoSetupPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.dynoSetupPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // runStatisticsPanel
            // 
            this.runStatisticsPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.runStatisticsPanel.Controls.Add(this.statisticsPropertyGrid);
            this.runStatisticsPanel.Location = new System.Drawing.Point(0, 18);
            this.runStatisticsPanel.Name = "runStatisticsPanel";
            this.runStatisticsPanel.Size = new System.Drawing.Size(216, 208);
            this.runStatisticsPanel.TabIndex = 1;
            // 
            // statisticsPropertyGrid
            // 
            this.statisticsPropertyGrid.CommandsVisibleIfAvailable = true;
            this.statisticsPropertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.statisticsPropertyGrid.LargeButtons = false;
            this.statisticsPropertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.statisticsPropertyGrid.Location = new System.Drawing.Point(0, 0);
            this.statisticsPropertyGrid.Name = "statisticsPropertyGrid";
            this.statisticsPropertyGrid.Size = new System.Drawing.Size(214, 206);
            this.statisticsPropertyGrid.TabIndex = 1;
            this.statisticsPropertyGrid.Text = "statisticsPropertyGrid";
            this.statisticsPropertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.statisticsPropertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            // 
            // liveDataPage
            // 
            this.liveDataPage.Controls.Add(this.liveDataMainPanelControl);
            this.liveDataPage.Location = new System.Drawing.Point(-10000, -10000);
            this.liveDataPage.Name = "liveDataPage";
            this.liveDataPage.Size = new System.Drawing.Size(668, 457);
            // 
            // liveDataMainPanelControl
            // 
            this.liveDataMainPanelControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.liveDataMainPanelControl.Location = new System.Drawing.Point(0, 0);
            this.liveDataMainPanelControl.Name = "liveDataMainPanelControl";
            this.liveDataMainPanelControl.Size = new System.Drawing.Size(668, 457);
            this.liveDataMainPanelControl.TabIndex = 0;
            // 
            // generalInformationPage
            // 
            this.generalInformationPage.Controls.Add(this.generalInformationMainPanelControl1);
            this.generalInformationPage.Location = new System.Drawing.Point(0, 0);
            this.generalInformationPage.Name = "generalInformationPage";
            this.generalInformationPage.Size = new System.Drawing.Size(668, 457);
            // 
            // generalInformationMainPanelControl1
            // 
            this.generalInformationMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generalInformationMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.generalInformationMainPanelControl1.Name = "generalInformationMainPanelControl1";
            this.generalInformationMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.generalInformationMainPanelControl1.TabIndex = 0;
            // 
            // diagnosticTroubleCodesPage
            // 
            this.diagnosticTroubleCodesPage.Controls.Add(this.troubleCodesMainPanelControl1);
            this.diagnosticTroubleCodesPage.Location = new System.Drawing.Point(-10000, -10000);
            this.diagnosticTroubleCodesPage.Name = "diagnosticTroubleCodesPage";
            this.diagnosticTroubleCodesPage.Size = new System.Drawing.Size(668, 457);
            // 
            // troubleCodesMainPanelControl1
            // 
            this.troubleCodesMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.troubleCodesMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.troubleCodesMainPanelControl1.Name = "troubleCodesMainPanelControl1";
            this.troubleCodesMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.troubleCodesMainPanelControl1.TabIndex = 0;
            // 
            // oxygenSensorsPage
            // 
            this.oxygenSensorsPage.Controls.Add(this.oxygenSensorsMainPanelControl1);
            this.oxygenSensorsPage.Location = new System.Drawing.Point(-10000, -10000);
            this.oxygenSensorsPage.Name = "oxygenSensorsPage";
            this.oxygenSensorsPage.Size = new System.Drawing.Size(668, 457);
            // 
            // oxygenSensorsMainPanelControl1
            // 
            this.oxygenSensorsMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oxygenSensorsMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.oxygenSensorsMainPanelControl1.Name = "oxygenSensorsMainPanelControl1";
            this.oxygenSensorsMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.oxygenSensorsMainPanelControl1.TabIndex = 0;
            // 
            // powerVsTorquePage
            // 
            this.powerVsTorquePage.Controls.Add(this.powerTorqueMainPanelControl1);
            this.powerVsTorquePage.Location = new System.Drawing.Point(-10000, -10000);
            this.powerVsTorquePage.Name = "powerVsTorquePage";
            this.powerVsTorquePage.Size = new System.Drawing.Size(668, 457);
            // 
            // powerTorqueMainPanelControl1
            // 
            this.powerTorqueMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.powerTorqueMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.powerTorqueMainPanelControl1.Name = "powerTorqueMainPanelControl1";
            this.powerTorqueMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.powerTorqueMainPanelControl1.TabIndex = 0;
            // 
            // accelerationPage
            // 
            this.accelerationPage.Controls.Add(this.accelerationMainPanelControl1);
            this.accelerationPage.Location = new System.Drawing.Point(-10000, -10000);
            this.accelerationPage.Name = "accelerationPage";
            this.accelerationPage.Size = new System.Drawing.Size(668, 457);
            // 
            // accelerationMainPanelControl1
            // 
            this.accelerationMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.accelerationMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.accelerationMainPanelControl1.Name = "accelerationMainPanelControl1";
            this.accelerationMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.accelerationMainPanelControl1.TabIndex = 0;
            // 
            // fuelEconomyPage
            // 
            this.fuelEconomyPage.Location = new System.Drawing.Point(-10000, -10000);
            this.fuelEconomyPage.Name = "fuelEconomyPage";
            this.fuelEconomyPage.Size = new System.Drawing.Size(668, 457);
            // 
            // testResultsPage
            // 
            this.testResultsPage.Controls.Add(this.testResultsMainPanelControl1);
            this.testResultsPage.Location = new System.Drawing.Point(-10000, -10000);
            this.testResultsPage.Name = "testResultsPage";
            this.testResultsPage.Size = new System.Drawing.Size(668, 457);
            // 
            // testResultsMainPanelControl1
            // 
            this.testResultsMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.testResultsMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.testResultsMainPanelControl1.Name = "testResultsMainPanelControl1";
            this.testResultsMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.testResultsMainPanelControl1.TabIndex = 0;
            // 
            // hiddenToolbarControlsPage1
            // 
            this.hiddenToolbarControlsPage1.Controls.Add(this.playbackUltraProgressBar1);
            this.hiddenToolbarControlsPage1.Location = new System.Drawing.Point(-10000, -10000);
            this.hiddenToolbarControlsPage1.Name = "hiddenToolbarControlsPage1";
            this.hiddenToolbarControlsPage1.Size = new System.Drawing.Size(668, 457);
            // 
            // playbackUltraProgressBar1
            // 
            this.playbackUltraProgressBar1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.playbackUltraProgressBar1.Location = new System.Drawing.Point(-10027, -10039);
            this.playbackUltraProgressBar1.Name = "playbackUltraProgressBar1";
            this.playbackUltraProgressBar1.Size = new System.Drawing.Size(128, 20);
            this.playbackUltraProgressBar1.SupportThemes = false;
            this.playbackUltraProgressBar1.TabIndex = 0;
            this.playbackUltraProgressBar1.Text = "[Formatted]";
            // 
            // systemTestsPage
            // 
            this.systemTestsPage.Controls.Add(this.onBoardSystemTestMainPanelControl1);
            this.systemTestsPage.Location = new System.Drawing.Point(-10000, -10000);
            this.systemTestsPage.Name = "systemTestsPage";
            this.systemTestsPage.Size = new System.Drawing.Size(668, 457);
            // 
            // onBoardSystemTestMainPanelControl1
            // 
            this.onBoardSystemTestMainPanelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.onBoardSystemTestMainPanelControl1.Location = new System.Drawing.Point(0, 0);
            this.onBoardSystemTestMainPanelControl1.Name = "onBoardSystemTestMainPanelControl1";
            this.onBoardSystemTestMainPanelControl1.Size = new System.Drawing.Size(668, 457);
            this.onBoardSystemTestMainPanelControl1.TabIndex = 0;
            // 
            // analyzePage
            // 
            this.analyzePage.Controls.Add(this.analyzeLiveDataControl1);
            this.analyzePage.Location = new System.Drawing.Point(-10000, -10000);
            this.analyzePage.Name = "analyzePage";
            this.analyzePage.Size = new System.Drawing.Size(668, 457);
            // 
            // analyzeLiveDataControl1
            // 
            this.analyzeLiveDataControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.analyzeLiveDataControl1.LiveDataEnabled = false;
            this.analyzeLiveDataControl1.Location = new System.Drawing.Point(0, 0);
            this.analyzeLiveDataControl1.Name = "analyzeLiveDataControl1";
            this.analyzeLiveDataControl1.Parameters = null;
            this.analyzeLiveDataControl1.Size = new System.Drawing.Size(668, 457);
            this.analyzeLiveDataControl1.TabIndex = 0;
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.AnimationSpeed = Infragistics.Win.UltraWinDock.AnimationSpeed.VerySlow;
            dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
            dockAreaPane1.DockedBefore = new System.Guid("6b4d41f8-3091-45ad-a53d-18f514f600cb");
            dockableControlPane1.Control = this.navigationExplorerBar;
            dockableControlPane1.Key = "Navigation";
            dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(0, 0, 175, 567);
            appearance11.Image = ((object)(resources.GetObject("appearance11.Image")));
            dockableControlPane1.Settings.TabAppearance = appearance11;
            dockableControlPane1.Size = new System.Drawing.Size(100, 100);
            dockableControlPane1.Text = "Navigation";
            dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane1});
            dockAreaPane1.Size = new System.Drawing.Size(122, 457);
            dockAreaPane2.FloatingLocation = new System.Drawing.Point(377, 247);
            dockableGroupPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup;
            dockableControlPane2.Control = this.filePropertiesPanel;
            dockableControlPane2.Key = "File Properties";
            dockableControlPane2.OriginalControlBounds = new System.Drawing.Rectangle(496, 280, 200, 100);
            appearance12.Image = ((object)(resources.GetObject("appearance12.Image")));
            dockableControlPane2.Settings.TabAppearance = appearance12;
            dockableControlPane2.Size = new System.Drawing.Size(216, 206);
            dockableControlPane2.Text = "File Properties";
            dockableControlPane3.Control = this.dynoSetupPanel;
            dockableControlPane3.Key = "Dyno Setup Properties";
            dockableControlPane3.OriginalControlBounds = new System.Drawing.Rectangle(424, 160, 200, 100);
            appearance13.Image = ((object)(resources.GetObject("appearance13.Image")));
            dockableControlPane3.Settings.TabAppearance = appearance13;
            dockableControlPane3.Size = new System.Drawing.Size(216, 206);
            dockableControlPane3.Text = "Dyno Setup Properties";
            dockableGroupPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableControlPane2,
            dockableControlPane3});
            dockableGroupPane1.Size = new System.Drawing.Size(216, 226);
            dockableControlPane4.Control = this.runStatisticsPanel;
            dockableControlPane4.Key = "Run Statistics";
            dockableControlPane4.OriginalControlBounds = new System.Drawing.Rectangle(504, 320, 200, 100);
            appearance14.Image = ((object)(resources.GetObject("appearance14.Image")));
            dockableControlPane4.Settings.TabAppearance = appearance14;
            dockableControlPane4.Size = new System.Drawing.Size(216, 226);
            dockableControlPane4.Text = "Run Statistics";
            dockAreaPane2.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
            dockableGroupPane1,
            dockableControlPane4});
            dockAreaPane2.SelectedTabIndex = 1;
            dockAreaPane2.Size = new System.Drawing.Size(216, 457);
            this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
            dockAreaPane1,
            dockAreaPane2});
            this.ultraDockManager1.DragWindowStyle = Infragistics.Win.UltraWinDock.DragWindowStyle.LayeredWindow;
            this.ultraDockManager1.HostControl = this;
            this.ultraDockManager1.BeforeDockChangeStart += new Infragistics.Win.UltraWinDock.CancelablePaneEventHandler(this.ultraDockManager1_BeforeDockChangeStart);
            this.ultraDockManager1.InitializePane += new Infragistics.Win.UltraWinDock.InitializePaneEventHandler(this.ultraDockManager1_InitializePane);
            this.ultraDockManager1.AfterDockChange += new Infragistics.Win.UltraWinDock.PaneEventHandler(this.ultraDockManager1_AfterDockChange);
            this.ultraDockManager1.BeforeSplitterDrag += new Infragistics.Win.UltraWinDock.CancelablePanesEventHandler(this.ultraDockManager1_BeforeSplitterDrag);
            this.ultraDockManager1.AfterHideFlyout += new Infragistics.Win.UltraWinDock.ControlPaneEventHandler(this.ultraDockManager1_AfterHideFlyout);
            this.ultraDockManager1.AfterSplitterDrag += new Infragistics.Win.UltraWinDock.PanesEventHandler(this.ultraDockManager1_AfterSplitterDrag);
            this.ultraDockManager1.BeforeShowFlyout += new Infragistics.Win.UltraWinDock.CancelableControlPaneEventHandler(this.ultraDockManager1_BeforeShowFlyout);
            // 
            // _MainUnpinnedTabAreaLeft
            // 
            this._MainUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this._MainUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 52);
            this._MainUnpinnedTabAreaLeft.Name = "_MainUnpinnedTabAreaLeft";
            this._MainUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
            this._MainUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 457);
            this._MainUnpinnedTabAreaLeft.TabIndex = 2;
            // 
            // _MainUnpinnedTabAreaRight
            // 
            this._MainUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
            this._MainUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainUnpinnedTabAreaRight.Location = new System.Drawing.Point(1016, 52);
            this._MainUnpinnedTabAreaRight.Name = "_MainUnpinnedTabAreaRight";
            this._MainUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
            this._MainUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 457);
            this._MainUnpinnedTabAreaRight.TabIndex = 3;
            // 
            // _MainUnpinnedTabAreaTop
            // 
            this._MainUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
            this._MainUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 52);
            this._MainUnpinnedTabAreaTop.Name = "_MainUnpinnedTabAreaTop";
            this._MainUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
            this._MainUnpinnedTabAreaTop.Size = new System.Drawing.Size(1016, 0);
            this._MainUnpinnedTabAreaTop.TabIndex = 4;
            // 
            // _MainUnpinnedTabAreaBottom
            // 
            this._MainUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._MainUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 509);
            this._MainUnpinnedTabAreaBottom.Name = "_MainUnpinnedTabAreaBottom";
            this._MainUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
            this._MainUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1016, 0);
            this._MainUnpinnedTabAreaBottom.TabIndex = 5;
            // 
            // _MainAutoHideControl
            // 
            this._MainAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._MainAutoHideControl.Location = new System.Drawing.Point(21, 0);
            this._MainAutoHideControl.Name = "_MainAutoHideControl";
            this._MainAutoHideControl.Owner = this.ultraDockManager1;
            this._MainAutoHideControl.Size = new System.Drawing.Size(293, 590);
            this._MainAutoHideControl.TabIndex = 6;
            // 
            // ultraStatusBar1
            // 
            appearance15.BackColor = System.Drawing.SystemColors.Control;
            this.ultraStatusBar1.Appearance = appearance15;
            this.ultraStatusBar1.Location = new System.Drawing.Point(0, 509);
            this.ultraStatusBar1.Name = "ultraStatusBar1";
            this.ultraStatusBar1.Padding = new Infragistics.Win.UltraWinStatusBar.UIElementMargins(0, 2, 0, 0);
            ultraStatusPanel1.Key = "Connection";
            ultraStatusPanel1.Text = "Not Connected";
            ultraStatusPanel1.ToolTipText = "Indicates the connection to vehicle status.";
            ultraStatusPanel1.WrapText = Infragistics.Win.DefaultableBoolean.False;
            ultraStatusPanel2.Key = "Protocol";
            ultraStatusPanel2.ToolTipText = "Indicates the vehicle protocol currently in use.";
            ultraStatusPanel2.WrapText = Infragistics.Win.DefaultableBoolean.False;
            ultraStatusPanel3.Key = "Playback Mode";
            ultraStatusPanel3.ToolTipText = "Indicates playback mode, either Live or Play.";
            ultraStatusPanel3.WrapText = Infragistics.Win.DefaultableBoolean.False;
            ultraStatusPanel4.Key = "Playback Position";
            appearance16.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            ultraStatusPanel4.ProgressBarInfo.Appearance = appearance16;
            ultraStatusPanel4.Style = Infragistics.Win.UltraWinStatusBar.PanelStyle.ProgressBar;
            ultraStatusPanel4.ToolTipText = "Indicates the playback position within the file.";
            ultraStatusPanel5.Key = "Live Data";
            ultraStatusPanel5.ToolTipText = "The currently open Live Data file.";
            ultraStatusPanel5.Width = 150;
            ultraStatusPanel6.Key = "Power Torque";
            ultraStatusPanel6.ToolTipText = "The currently open Power Torque file.";
            ultraStatusPanel6.Width = 150;
            ultraStatusPanel7.Key = "Acceleration";
            ultraStatusPanel7.ToolTipText = "The currently open Acceleration file.";
            ultraStatusPanel7.Width = 150;
            ultraStatusPanel8.Key = "Dyno Setup";
            ultraStatusPanel8.ToolTipText = "The currently open Dyno Setup file.";
            ultraStatusPanel8.Width = 150;
            this.ultraStatusBar1.Panels.AddRange(new Infragistics.Win.UltraWinStatusBar.UltraStatusPanel[] {
            ultraStatusPanel1,
            ultraStatusPanel2,
            ultraStatusPanel3,
            ultraStatusPanel4,
            ultraStatusPanel5,
            ultraStatusPanel6,
            ultraStatusPanel7,
            ultraStatusPanel8});
            this.ultraStatusBar1.Size = new System.Drawing.Size(1016, 23);
            this.ultraStatusBar1.TabIndex = 14;
            this.ultraStatusBar1.Text = "ultraStatusBar1";
            // 
            // ultraTabMainControl
            // 
            this.ultraTabMainControl.BackColor = System.Drawing.SystemColors.Control;
            this.ultraTabMainControl.Controls.Add(this.ultraTabMainPage);
            this.ultraTabMainControl.Controls.Add(this.liveDataPage);
            this.ultraTabMainControl.Controls.Add(this.generalInformationPage);
            this.ultraTabMainControl.Controls.Add(this.diagnosticTroubleCodesPage);
            this.ultraTabMainControl.Controls.Add(this.oxygenSensorsPage);
            this.ultraTabMainControl.Controls.Add(this.powerVsTorquePage);
            this.ultraTabMainControl.Controls.Add(this.accelerationPage);
            this.ultraTabMainControl.Controls.Add(this.fuelEconomyPage);
            this.ultraTabMainControl.Controls.Add(this.testResultsPage);
            this.ultraTabMainControl.Controls.Add(this.hiddenToolbarControlsPage1);
            this.ultraTabMainControl.Controls.Add(this.systemTestsPage);
            this.ultraTabMainControl.Controls.Add(this.analyzePage);
            this.ultraTabMainControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabMainControl.Location = new System.Drawing.Point(127, 52);
            this.ultraTabMainControl.Name = "ultraTabMainControl";
            this.ultraTabMainControl.SharedControlsPage = this.ultraTabMainPage;
            this.ultraTabMainControl.Size = new System.Drawing.Size(668, 457);
            this.ultraTabMainControl.Style = Infragistics.Win.UltraWinTabControl.UltraTabControlStyle.Wizard;
            this.ultraTabMainControl.TabIndex = 17;
            ultraTab1.TabPage = this.liveDataPage;
            ultraTab1.Text = "Live Data";
            ultraTab2.TabPage = this.generalInformationPage;
            ultraTab2.Text = "General Information";
            ultraTab3.TabPage = this.diagnosticTroubleCodesPage;
            ultraTab3.Text = "Trouble Codes";
            ultraTab4.TabPage = this.oxygenSensorsPage;
            ultraTab4.Text = "Oxygen Sensors";
            ultraTab5.TabPage = this.powerVsTorquePage;
            ultraTab5.Text = "Power Torque";
            ultraTab6.TabPage = this.accelerationPage;
            ultraTab6.Text = "Acceleration";
            ultraTab7.TabPage = this.fuelEconomyPage;
            ultraTab7.Text = "Test Results";
            ultraTab8.TabPage = this.testResultsPage;
            ultraTab8.Text = "Fuel Economy";
            ultraTab9.TabPage = this.hiddenToolbarControlsPage1;
            ultraTab9.Text = "Hidden Tab";
            ultraTab10.TabPage = this.systemTestsPage;
            ultraTab10.Text = "System Tests";
            ultraTab11.TabPage = this.analyzePage;
            ultraTab11.Text = "Analyze Live Data";
            this.ultraTabMainControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1,
            ultraTab2,
            ultraTab3,
            ultraTab4,
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8,
            ultraTab9,
            ultraTab10,
            ultraTab11});
            this.ultraTabMainControl.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabMainControl_SelectedTabChanged);
            // 
            // ultraTabMainPage
            // 
            this.ultraTabMainPage.Location = new System.Drawing.Point(-10000, -10000);
            this.ultraTabMainPage.Name = "ultraTabMainPage";
            this.ultraTabMainPage.Size = new System.Drawing.Size(668, 457);
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ImageSizeLarge = new System.Drawing.Size(24, 24);
            this.ultraToolbarsManager1.MenuAnimationStyle = Infragistics.Win.UltraWinToolbars.MenuAnimationStyle.Slide;
            optionSet1.AllowAllUp = false;
            this.ultraToolbarsManager1.OptionSets.Add(optionSet1);
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.IsMainMenuBar = true;
            ultraToolbar1.Text = "MainMenu";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2,
            popupMenuTool3,
            popupMenuTool4,
            popupMenuTool5,
            popupMenuTool6});
            ultraToolbar2.DockedColumn = 2;
            ultraToolbar2.DockedRow = 1;
            ultraToolbar2.FloatingSize = new System.Drawing.Size(663, 24);
            ultraToolbar2.Text = "Playback Control";
            stateButtonTool1.Checked = true;
            stateButtonTool1.InstanceProps.IsFirstInGroup = true;
            stateButtonTool1.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool2.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool3.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool4.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool5.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            buttonTool1.InstanceProps.IsFirstInGroup = true;
            controlContainerTool1.Control = this.playbackUltraProgressBar1;
            controlContainerTool1.InstanceProps.Width = 130;
            ultraToolbar2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool1,
            stateButtonTool2,
            stateButtonTool3,
            stateButtonTool4,
            stateButtonTool5,
            buttonTool1,
            controlContainerTool1});
            ultraToolbar3.DockedColumn = 1;
            ultraToolbar3.DockedRow = 1;
            ultraToolbar3.FloatingSize = new System.Drawing.Size(16, 16);
            ultraToolbar3.Text = "Live Data Control";
            stateButtonTool6.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            buttonTool2.InstanceProps.IsFirstInGroup = true;
            buttonTool4.InstanceProps.IsFirstInGroup = true;
            ultraToolbar3.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool6,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5});
            ultraToolbar4.DockedColumn = 3;
            ultraToolbar4.DockedRow = 1;
            ultraToolbar4.FloatingLocation = new System.Drawing.Point(33, 193);
            ultraToolbar4.FloatingSize = new System.Drawing.Size(60, 96);
            ultraToolbar4.Text = "Tools";
            ultraToolbar4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10});
            ultraToolbar5.DockedColumn = 0;
            ultraToolbar5.DockedRow = 1;
            ultraToolbar5.FloatingLocation = new System.Drawing.Point(36, 190);
            ultraToolbar5.FloatingSize = new System.Drawing.Size(166, 24);
            ultraToolbar5.Text = "File";
            buttonTool12.InstanceProps.IsFirstInGroup = true;
            popupMenuTool7.InstanceProps.IsFirstInGroup = true;
            popupMenuTool8.InstanceProps.IsFirstInGroup = true;
            ultraToolbar5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool11,
            buttonTool12,
            popupMenuTool7,
            popupMenuTool8});
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2,
            ultraToolbar3,
            ultraToolbar4,
            ultraToolbar5});
            buttonTool13.SharedPropsInternal.Caption = "E&xit";
            popupMenuTool9.SharedPropsInternal.Caption = "&File";
            popupMenuTool10.InstanceProps.IsFirstInGroup = true;
            buttonTool15.InstanceProps.IsFirstInGroup = true;
            buttonTool17.InstanceProps.IsFirstInGroup = true;
            popupMenuTool9.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool14,
            popupMenuTool10,
            popupMenuTool11,
            popupMenuTool12,
            popupMenuTool13,
            buttonTool15,
            buttonTool16,
            buttonTool17});
            popupMenuTool14.SharedPropsInternal.Caption = "&Help";
            buttonTool18.InstanceProps.IsFirstInGroup = true;
            buttonTool20.InstanceProps.IsFirstInGroup = true;
            buttonTool21.InstanceProps.IsFirstInGroup = true;
            popupMenuTool14.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool18,
            buttonTool19,
            buttonTool20,
            buttonTool21,
            buttonTool22});
            appearance17.Image = ((object)(resources.GetObject("appearance17.Image")));
            buttonTool23.SharedPropsInternal.AppearancesLarge.Appearance = appearance17;
            appearance18.Image = ((object)(resources.GetObject("appearance18.Image")));
            buttonTool23.SharedPropsInternal.AppearancesSmall.Appearance = appearance18;
            buttonTool23.SharedPropsInternal.Caption = "&About Lorralia Dyno-Scan...";
            buttonTool24.SharedPropsInternal.Caption = "About &Hardware...";
            stateButtonTool7.Checked = true;
            stateButtonTool7.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool7.OptionSetKey = "Playback";
            appearance19.Image = ((object)(resources.GetObject("appearance19.Image")));
            stateButtonTool7.SharedPropsInternal.AppearancesLarge.Appearance = appearance19;
            appearance20.Image = ((object)(resources.GetObject("appearance20.Image")));
            stateButtonTool7.SharedPropsInternal.AppearancesSmall.Appearance = appearance20;
            stateButtonTool7.SharedPropsInternal.Caption = "L&ive";
            stateButtonTool7.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool7.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlL;
            stateButtonTool8.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool8.OptionSetKey = "Playback";
            appearance21.Image = ((object)(resources.GetObject("appearance21.Image")));
            stateButtonTool8.SharedPropsInternal.AppearancesLarge.Appearance = appearance21;
            appearance22.Image = ((object)(resources.GetObject("appearance22.Image")));
            stateButtonTool8.SharedPropsInternal.AppearancesSmall.Appearance = appearance22;
            stateButtonTool8.SharedPropsInternal.Caption = "&Play";
            stateButtonTool8.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlP;
            stateButtonTool9.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            appearance23.Image = ((object)(resources.GetObject("appearance23.Image")));
            stateButtonTool9.SharedPropsInternal.AppearancesLarge.Appearance = appearance23;
            appearance24.Image = ((object)(resources.GetObject("appearance24.Image")));
            stateButtonTool9.SharedPropsInternal.AppearancesSmall.Appearance = appearance24;
            stateButtonTool9.SharedPropsInternal.Caption = "Pause";
            stateButtonTool9.SharedPropsInternal.Enabled = false;
            stateButtonTool10.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool10.OptionSetKey = "Playback";
            appearance25.Image = ((object)(resources.GetObject("appearance25.Image")));
            stateButtonTool10.SharedPropsInternal.AppearancesLarge.Appearance = appearance25;
            appearance26.Image = ((object)(resources.GetObject("appearance26.Image")));
            stateButtonTool10.SharedPropsInternal.AppearancesSmall.Appearance = appearance26;
            stateButtonTool10.SharedPropsInternal.Caption = "&Stop";
            stateButtonTool10.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlS;
            stateButtonTool11.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool11.OptionSetKey = "Playback";
            appearance27.Image = ((object)(resources.GetObject("appearance27.Image")));
            stateButtonTool11.SharedPropsInternal.AppearancesLarge.Appearance = appearance27;
            appearance28.Image = ((object)(resources.GetObject("appearance28.Image")));
            stateButtonTool11.SharedPropsInternal.AppearancesSmall.Appearance = appearance28;
            stateButtonTool11.SharedPropsInternal.Caption = "&Record";
            stateButtonTool11.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlR;
            appearance29.Image = ((object)(resources.GetObject("appearance29.Image")));
            buttonTool25.SharedPropsInternal.AppearancesLarge.Appearance = appearance29;
            appearance30.Image = ((object)(resources.GetObject("appearance30.Image")));
            buttonTool25.SharedPropsInternal.AppearancesSmall.Appearance = appearance30;
            buttonTool25.SharedPropsInternal.Caption = "Zoom &in X";
            buttonTool25.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            appearance31.Image = ((object)(resources.GetObject("appearance31.Image")));
            buttonTool26.SharedPropsInternal.AppearancesLarge.Appearance = appearance31;
            appearance32.Image = ((object)(resources.GetObject("appearance32.Image")));
            buttonTool26.SharedPropsInternal.AppearancesSmall.Appearance = appearance32;
            buttonTool26.SharedPropsInternal.Caption = "Zoom &out X";
            buttonTool26.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftX;
            appearance33.Image = ((object)(resources.GetObject("appearance33.Image")));
            buttonTool27.SharedPropsInternal.AppearancesLarge.Appearance = appearance33;
            appearance34.Image = ((object)(resources.GetObject("appearance34.Image")));
            buttonTool27.SharedPropsInternal.AppearancesSmall.Appearance = appearance34;
            buttonTool27.SharedPropsInternal.Caption = "&Zoom in Y";
            buttonTool27.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlY;
            appearance35.Image = ((object)(resources.GetObject("appearance35.Image")));
            buttonTool28.SharedPropsInternal.AppearancesLarge.Appearance = appearance35;
            appearance36.Image = ((object)(resources.GetObject("appearance36.Image")));
            buttonTool28.SharedPropsInternal.AppearancesSmall.Appearance = appearance36;
            buttonTool28.SharedPropsInternal.Caption = "Zoom out &Y";
            buttonTool28.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlShiftY;
            stateButtonTool12.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            appearance37.Image = ((object)(resources.GetObject("appearance37.Image")));
            stateButtonTool12.SharedPropsInternal.AppearancesLarge.Appearance = appearance37;
            appearance38.Image = ((object)(resources.GetObject("appearance38.Image")));
            stateButtonTool12.SharedPropsInternal.AppearancesSmall.Appearance = appearance38;
            stateButtonTool12.SharedPropsInternal.Caption = "Hol&d";
            stateButtonTool12.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            stateButtonTool12.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlH;
            popupMenuTool15.SharedPropsInternal.Caption = "&Playback";
            stateButtonTool13.Checked = true;
            stateButtonTool13.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool15.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            stateButtonTool17.InstanceProps.IsFirstInGroup = true;
            buttonTool29.InstanceProps.IsFirstInGroup = true;
            popupMenuTool15.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool13,
            stateButtonTool14,
            stateButtonTool15,
            stateButtonTool16,
            stateButtonTool17,
            buttonTool29});
            popupMenuTool16.SharedPropsInternal.Caption = "&Live Data";
            stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.DisplayToolImage;
            buttonTool30.InstanceProps.IsFirstInGroup = true;
            buttonTool32.InstanceProps.IsFirstInGroup = true;
            popupMenuTool16.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool18,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33});
            appearance39.Image = ((object)(resources.GetObject("appearance39.Image")));
            popupMenuTool17.SharedPropsInternal.AppearancesLarge.Appearance = appearance39;
            appearance40.Image = ((object)(resources.GetObject("appearance40.Image")));
            popupMenuTool17.SharedPropsInternal.AppearancesSmall.Appearance = appearance40;
            popupMenuTool17.SharedPropsInternal.Caption = "&Open";
            popupMenuTool17.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            popupMenuTool17.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool34,
            buttonTool35,
            buttonTool36,
            buttonTool37});
            appearance41.Image = ((object)(resources.GetObject("appearance41.Image")));
            buttonTool38.SharedPropsInternal.AppearancesLarge.Appearance = appearance41;
            appearance42.Image = ((object)(resources.GetObject("appearance42.Image")));
            buttonTool38.SharedPropsInternal.AppearancesSmall.Appearance = appearance42;
            buttonTool38.SharedPropsInternal.Caption = "&Power Torque File...";
            appearance43.Image = ((object)(resources.GetObject("appearance43.Image")));
            buttonTool39.SharedPropsInternal.AppearancesLarge.Appearance = appearance43;
            appearance44.Image = ((object)(resources.GetObject("appearance44.Image")));
            buttonTool39.SharedPropsInternal.AppearancesSmall.Appearance = appearance44;
            buttonTool39.SharedPropsInternal.Caption = "&Acceleration File...";
            appearance45.Image = ((object)(resources.GetObject("appearance45.Image")));
            buttonTool40.SharedPropsInternal.AppearancesLarge.Appearance = appearance45;
            appearance46.Image = ((object)(resources.GetObject("appearance46.Image")));
            buttonTool40.SharedPropsInternal.AppearancesSmall.Appearance = appearance46;
            buttonTool40.SharedPropsInternal.Caption = "&Dyno Setup File...";
            appearance47.Image = ((object)(resources.GetObject("appearance47.Image")));
            buttonTool41.SharedPropsInternal.AppearancesLarge.Appearance = appearance47;
            appearance48.Image = ((object)(resources.GetObject("appearance48.Image")));
            buttonTool41.SharedPropsInternal.AppearancesSmall.Appearance = appearance48;
            buttonTool41.SharedPropsInternal.Caption = "&Live Data File...";
            appearance49.Image = ((object)(resources.GetObject("appearance49.Image")));
            popupMenuTool18.SharedPropsInternal.AppearancesLarge.Appearance = appearance49;
            appearance50.Image = ((object)(resources.GetObject("appearance50.Image")));
            popupMenuTool18.SharedPropsInternal.AppearancesSmall.Appearance = appearance50;
            popupMenuTool18.SharedPropsInternal.Caption = "&New";
            popupMenuTool18.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool46.InstanceProps.IsFirstInGroup = true;
            popupMenuTool18.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool42,
            buttonTool43,
            buttonTool44,
            buttonTool45,
            buttonTool46});
            appearance51.Image = ((object)(resources.GetObject("appearance51.Image")));
            buttonTool47.SharedPropsInternal.AppearancesLarge.Appearance = appearance51;
            appearance52.Image = ((object)(resources.GetObject("appearance52.Image")));
            buttonTool47.SharedPropsInternal.AppearancesSmall.Appearance = appearance52;
            buttonTool47.SharedPropsInternal.Caption = "&Live Data File...";
            appearance53.Image = ((object)(resources.GetObject("appearance53.Image")));
            buttonTool48.SharedPropsInternal.AppearancesLarge.Appearance = appearance53;
            appearance54.Image = ((object)(resources.GetObject("appearance54.Image")));
            buttonTool48.SharedPropsInternal.AppearancesSmall.Appearance = appearance54;
            buttonTool48.SharedPropsInternal.Caption = "&Power Torque File...";
            appearance55.Image = ((object)(resources.GetObject("appearance55.Image")));
            buttonTool49.SharedPropsInternal.AppearancesLarge.Appearance = appearance55;
            appearance56.Image = ((object)(resources.GetObject("appearance56.Image")));
            buttonTool49.SharedPropsInternal.AppearancesSmall.Appearance = appearance56;
            buttonTool49.SharedPropsInternal.Caption = "&Acceleration File...";
            appearance57.Image = ((object)(resources.GetObject("appearance57.Image")));
            buttonTool50.SharedPropsInternal.AppearancesLarge.Appearance = appearance57;
            appearance58.Image = ((object)(resources.GetObject("appearance58.Image")));
            buttonTool50.SharedPropsInternal.AppearancesSmall.Appearance = appearance58;
            buttonTool50.SharedPropsInternal.Caption = "&Dyno Setup File...";
            appearance59.Image = ((object)(resources.GetObject("appearance59.Image")));
            popupMenuTool19.SharedPropsInternal.AppearancesLarge.Appearance = appearance59;
            appearance60.Image = ((object)(resources.GetObject("appearance60.Image")));
            popupMenuTool19.SharedPropsInternal.AppearancesSmall.Appearance = appearance60;
            popupMenuTool19.SharedPropsInternal.Caption = "&Import";
            popupMenuTool19.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool51});
            appearance61.Image = ((object)(resources.GetObject("appearance61.Image")));
            popupMenuTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance61;
            appearance62.Image = ((object)(resources.GetObject("appearance62.Image")));
            popupMenuTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance62;
            popupMenuTool20.SharedPropsInternal.Caption = "&Export";
            popupMenuTool20.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool52,
            buttonTool53,
            buttonTool54,
            buttonTool55});
            buttonTool56.SharedPropsInternal.Caption = "&Palm PDB File...";
            buttonTool57.SharedPropsInternal.Caption = "Single-Point Row CSV File...";
            popupMenuTool21.SharedPropsInternal.Caption = "&Tools";
            buttonTool63.InstanceProps.IsFirstInGroup = true;
            popupMenuTool21.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool58,
            buttonTool59,
            buttonTool60,
            buttonTool61,
            buttonTool62,
            buttonTool63,
            buttonTool64});
            appearance63.Image = ((object)(resources.GetObject("appearance63.Image")));
            buttonTool65.SharedPropsInternal.AppearancesLarge.Appearance = appearance63;
            appearance64.Image = ((object)(resources.GetObject("appearance64.Image")));
            buttonTool65.SharedPropsInternal.AppearancesSmall.Appearance = appearance64;
            buttonTool65.SharedPropsInternal.Caption = "Compute &Gear Ratio...";
            appearance65.Image = ((object)(resources.GetObject("appearance65.Image")));
            buttonTool66.SharedPropsInternal.AppearancesLarge.Appearance = appearance65;
            appearance66.Image = ((object)(resources.GetObject("appearance66.Image")));
            buttonTool66.SharedPropsInternal.AppearancesSmall.Appearance = appearance66;
            buttonTool66.SharedPropsInternal.Caption = "Code &Search...";
            appearance67.Image = ((object)(resources.GetObject("appearance67.Image")));
            buttonTool67.SharedPropsInternal.AppearancesLarge.Appearance = appearance67;
            appearance68.Image = ((object)(resources.GetObject("appearance68.Image")));
            buttonTool67.SharedPropsInternal.AppearancesSmall.Appearance = appearance68;
            buttonTool67.SharedPropsInternal.Caption = "&Options...";
            appearance69.Image = ((object)(resources.GetObject("appearance69.Image")));
            buttonTool68.SharedPropsInternal.AppearancesLarge.Appearance = appearance69;
            appearance70.Image = ((object)(resources.GetObject("appearance70.Image")));
            buttonTool68.SharedPropsInternal.AppearancesSmall.Appearance = appearance70;
            buttonTool68.SharedPropsInternal.Caption = "&Connect";
            buttonTool68.SharedPropsInternal.DisplayStyle = Infragistics.Win.UltraWinToolbars.ToolDisplayStyle.ImageAndText;
            buttonTool68.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F2;
            popupMenuTool22.SharedPropsInternal.Caption = "&View";
            popupMenuTool22.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool19,
            buttonTool69,
            buttonTool70,
            buttonTool71});
            appearance71.Image = ((object)(resources.GetObject("appearance71.Image")));
            stateButtonTool20.SharedPropsInternal.AppearancesLarge.Appearance = appearance71;
            appearance72.Image = ((object)(resources.GetObject("appearance72.Image")));
            stateButtonTool20.SharedPropsInternal.AppearancesSmall.Appearance = appearance72;
            stateButtonTool20.SharedPropsInternal.Caption = "&Navigation";
            stateButtonTool20.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F3;
            popupMenuTool23.SharedPropsInternal.Caption = "Toolbars";
            appearance73.Image = ((object)(resources.GetObject("appearance73.Image")));
            buttonTool72.SharedPropsInternal.AppearancesLarge.Appearance = appearance73;
            appearance74.Image = ((object)(resources.GetObject("appearance74.Image")));
            buttonTool72.SharedPropsInternal.AppearancesSmall.Appearance = appearance74;
            buttonTool72.SharedPropsInternal.Caption = "&Contents...";
            buttonTool72.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
            buttonTool73.SharedPropsInternal.Caption = "&Index...";
            buttonTool74.SharedPropsInternal.Caption = "&Search...";
            controlContainerTool2.Control = this.playbackUltraProgressBar1;
            controlContainerTool2.SharedPropsInternal.Caption = "Playback Progress";
            controlContainerTool2.SharedPropsInternal.Width = 130;
            appearance75.Image = ((object)(resources.GetObject("appearance75.Image")));
            buttonTool75.SharedPropsInternal.AppearancesLarge.Appearance = appearance75;
            appearance76.Image = ((object)(resources.GetObject("appearance76.Image")));
            buttonTool75.SharedPropsInternal.AppearancesSmall.Appearance = appearance76;
            buttonTool75.SharedPropsInternal.Caption = "S&et Playback Position...";
            appearance77.Image = ((object)(resources.GetObject("appearance77.Image")));
            buttonTool76.SharedPropsInternal.AppearancesLarge.Appearance = appearance77;
            appearance78.Image = ((object)(resources.GetObject("appearance78.Image")));
            buttonTool76.SharedPropsInternal.AppearancesSmall.Appearance = appearance78;
            buttonTool76.SharedPropsInternal.Caption = "&Dyno Setup Properties";
            buttonTool76.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F4;
            appearance79.Image = ((object)(resources.GetObject("appearance79.Image")));
            buttonTool77.SharedPropsInternal.AppearancesLarge.Appearance = appearance79;
            appearance80.Image = ((object)(resources.GetObject("appearance80.Image")));
            buttonTool77.SharedPropsInternal.AppearancesSmall.Appearance = appearance80;
            buttonTool77.SharedPropsInternal.Caption = "&Run Statistics";
            buttonTool77.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F6;
            appearance81.Image = ((object)(resources.GetObject("appearance81.Image")));
            buttonTool78.SharedPropsInternal.AppearancesLarge.Appearance = appearance81;
            appearance82.Image = ((object)(resources.GetObject("appearance82.Image")));
            buttonTool78.SharedPropsInternal.AppearancesSmall.Appearance = appearance82;
            buttonTool78.SharedPropsInternal.Caption = "&File Properties";
            buttonTool78.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F5;
            appearance83.Image = ((object)(resources.GetObject("appearance83.Image")));
            buttonTool79.SharedPropsInternal.AppearancesLarge.Appearance = appearance83;
            appearance84.Image = ((object)(resources.GetObject("appearance84.Image")));
            buttonTool79.SharedPropsInternal.AppearancesSmall.Appearance = appearance84;
            buttonTool79.SharedPropsInternal.Caption = "&Dyno Run...";
            buttonTool79.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.CtrlD;
            appearance85.Image = ((object)(resources.GetObject("appearance85.Image")));
            buttonTool80.SharedPropsInternal.AppearancesLarge.Appearance = appearance85;
            appearance86.Image = ((object)(resources.GetObject("appearance86.Image")));
            buttonTool80.SharedPropsInternal.AppearancesSmall.Appearance = appearance86;
            buttonTool80.SharedPropsInternal.Caption = "&Clear DTCs";
            appearance87.Image = ((object)(resources.GetObject("appearance87.Image")));
            buttonTool81.SharedPropsInternal.AppearancesLarge.Appearance = appearance87;
            appearance88.Image = ((object)(resources.GetObject("appearance88.Image")));
            buttonTool81.SharedPropsInternal.AppearancesSmall.Appearance = appearance88;
            buttonTool81.SharedPropsInternal.Caption = "&Print...";
            buttonTool82.SharedPropsInternal.Caption = "Print to Image File...";
            appearance89.Image = ((object)(resources.GetObject("appearance89.Image")));
            buttonTool83.SharedPropsInternal.AppearancesLarge.Appearance = appearance89;
            appearance90.Image = ((object)(resources.GetObject("appearance90.Image")));
            buttonTool83.SharedPropsInternal.AppearancesSmall.Appearance = appearance90;
            buttonTool83.SharedPropsInternal.Caption = "User Manual";
            buttonTool83.SharedPropsInternal.Shortcut = System.Windows.Forms.Shortcut.F1;
            buttonTool84.SharedPropsInternal.Caption = "DashDyno User Manual";
            buttonTool85.SharedPropsInternal.Caption = "TrackVision File...";
            buttonTool86.SharedPropsInternal.Caption = "Multi-Point Row CSV File...";
            buttonTool87.SharedPropsInternal.Caption = "Product Registration Keys...";
            buttonTool88.SharedPropsInternal.Caption = "Merge Files...";
            buttonTool89.SharedPropsInternal.Caption = "DashDyno Alarm File...";
            buttonTool90.SharedPropsInternal.Caption = "Find OBD II Adapter";
            appearance91.Image = ((object)(resources.GetObject("appearance91.Image")));
            buttonTool91.SharedPropsInternal.AppearancesLarge.Appearance = appearance91;
            buttonTool91.SharedPropsInternal.Caption = "PID Builder...";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool13,
            popupMenuTool9,
            popupMenuTool14,
            buttonTool23,
            buttonTool24,
            stateButtonTool7,
            stateButtonTool8,
            stateButtonTool9,
            stateButtonTool10,
            stateButtonTool11,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            stateButtonTool12,
            popupMenuTool15,
            popupMenuTool16,
            popupMenuTool17,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            buttonTool41,
            popupMenuTool18,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            popupMenuTool19,
            popupMenuTool20,
            buttonTool56,
            buttonTool57,
            popupMenuTool21,
            buttonTool65,
            buttonTool66,
            buttonTool67,
            buttonTool68,
            popupMenuTool22,
            stateButtonTool20,
            popupMenuTool23,
            buttonTool72,
            buttonTool73,
            buttonTool74,
            controlContainerTool2,
            buttonTool75,
            buttonTool76,
            buttonTool77,
            buttonTool78,
            buttonTool79,
            buttonTool80,
            buttonTool81,
            buttonTool82,
            buttonTool83,
            buttonTool84,
            buttonTool85,
            buttonTool86,
            buttonTool87,
            buttonTool88,
            buttonTool89,
            buttonTool90,
            buttonTool91});
            this.ultraToolbarsManager1.BeforeToolDropdown += new Infragistics.Win.UltraWinToolbars.BeforeToolDropdownEventHandler(this.ultraToolbarsManager1_BeforeToolDropdown);
            this.ultraToolbarsManager1.AfterToolCloseup += new Infragistics.Win.UltraWinToolbars.ToolDropdownEventHandler(this.ultraToolbarsManager1_AfterToolCloseup);
            this.ultraToolbarsManager1.BeforeDisplayCustomizeDialog += new Infragistics.Win.UltraWinToolbars.BeforeDisplayCustomizeDialogEventHandler(this.ultraToolbarsManager1_BeforeDisplayCustomizeDialog);
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            this.ultraToolbarsManager1.AfterCustomizeDialogClosed += new System.EventHandler(this.ultraToolbarsManager1_AfterCustomizeDialogClosed);
            // 
            // _Main_Toolbars_Dock_Area_Left
            // 
            this._Main_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Main_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._Main_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._Main_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Main_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 52);
            this._Main_Toolbars_Dock_Area_Left.Name = "_Main_Toolbars_Dock_Area_Left";
            this._Main_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 457);
            this._Main_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Main_Toolbars_Dock_Area_Right
            // 
            this._Main_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Main_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._Main_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._Main_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Main_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(1016, 52);
            this._Main_Toolbars_Dock_Area_Right.Name = "_Main_Toolbars_Dock_Area_Right";
            this._Main_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 457);
            this._Main_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Main_Toolbars_Dock_Area_Top
            // 
            this._Main_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Main_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._Main_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._Main_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Main_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._Main_Toolbars_Dock_Area_Top.Name = "_Main_Toolbars_Dock_Area_Top";
            this._Main_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(1016, 52);
            this._Main_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _Main_Toolbars_Dock_Area_Bottom
            // 
            this._Main_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this._Main_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._Main_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._Main_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._Main_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 509);
            this._Main_Toolbars_Dock_Area_Bottom.Name = "_Main_Toolbars_Dock_Area_Bottom";
            this._Main_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(1016, 0);
            this._Main_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Controls.Add(this.dockableWindow5);
            this.windowDockingArea2.Dock = System.Windows.Forms.DockStyle.Left;
            this.windowDockingArea2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 52);
            this.windowDockingArea2.Name = "windowDockingArea2";
            this.windowDockingArea2.Owner = this.ultraDockManager1;
            this.windowDockingArea2.Size = new System.Drawing.Size(127, 457);
            this.windowDockingArea2.TabIndex = 0;
            // 
            // dockableWindow5
            // 
            this.dockableWindow5.Controls.Add(this.navigationExplorerBar);
            this.dockableWindow5.Location = new System.Drawing.Point(0, 0);
            this.dockableWindow5.Name = "dockableWindow5";
            this.dockableWindow5.Owner = this.ultraDockManager1;
            this.dockableWindow5.Size = new System.Drawing.Size(122, 457);
            this.dockableWindow5.TabIndex = 0;
            // 
            // dockableWindow4
            // 
            this.dockableWindow4.Controls.Add(this.filePropertiesPanel);
            this.dockableWindow4.Location = new System.Drawing.Point(5, 0);
            this.dockableWindow4.Name = "dockableWindow4";
            this.dockableWindow4.Owner = this.ultraDockManager1;
            this.dockableWindow4.Size = new System.Drawing.Size(216, 206);
            this.dockableWindow4.TabIndex = 0;
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Controls.Add(this.dynoSetupPanel);
            this.dockableWindow2.Location = new System.Drawing.Point(-10000, 0);
            this.dockableWindow2.Name = "dockableWindow2";
            this.dockableWindow2.Owner = this.ultraDockManager1;
            this.dockableWindow2.Size = new System.Drawing.Size(309, 200);
            this.dockableWindow2.TabIndex = 0;
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Controls.Add(this.runStatisticsPanel);
            this.dockableWindow1.Location = new System.Drawing.Point(5, 231);
            this.dockableWindow1.Name = "dockableWindow1";
            this.dockableWindow1.Owner = this.ultraDockManager1;
            this.dockableWindow1.Size = new System.Drawing.Size(216, 226);
            this.dockableWindow1.TabIndex = 0;
            // 
            // windowDockingArea1
            // 
            this.windowDockingArea1.Controls.Add(this.dockableWindow1);
            this.windowDockingArea1.Controls.Add(this.dockableWindow2);
            this.windowDockingArea1.Controls.Add(this.dockableWindow4);
            this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
            this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.windowDockingArea1.Location = new System.Drawing.Point(795, 52);
            this.windowDockingArea1.Name = "windowDockingArea1";
            this.windowDockingArea1.Owner = this.ultraDockManager1;
            this.windowDockingArea1.Size = new System.Drawing.Size(221, 457);
            this.windowDockingArea1.TabIndex = 39;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(1016, 532);
            this.Controls.Add(this.ultraTabMainControl);
            this.Controls.Add(this._MainAutoHideControl);
            this.Controls.Add(this.windowDockingArea1);
            this.Controls.Add(this.windowDockingArea2);
            this.Controls.Add(this._MainUnpinnedTabAreaTop);
            this.Controls.Add(this._MainUnpinnedTabAreaBottom);
            this.Controls.Add(this._MainUnpinnedTabAreaLeft);
            this.Controls.Add(this._MainUnpinnedTabAreaRight);
            this.Controls.Add(this._Main_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._Main_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._Main_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._Main_Toolbars_Dock_Area_Bottom);
            this.Controls.Add(this.ultraStatusBar1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "Lorralia Dyno-Scan";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.Main_Closing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navigationExplorerBar)).EndInit();
            this.filePropertiesPanel.ResumeLayout(false);
            this.dynoSetupPanel.ResumeLayout(false);
            this.runStatisticsPanel.ResumeLayout(false);
            this.liveDataPage.ResumeLayout(false);
            this.generalInformationPage.ResumeLayout(false);
            this.diagnosticTroubleCodesPage.ResumeLayout(false);
            this.oxygenSensorsPage.ResumeLayout(false);
            this.powerVsTorquePage.ResumeLayout(false);
            this.accelerationPage.ResumeLayout(false);
            this.testResultsPage.ResumeLayout(false);
            this.hiddenToolbarControlsPage1.ResumeLayout(false);
            this.systemTestsPage.ResumeLayout(false);
            this.analyzePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabMainControl)).EndInit();
            this.ultraTabMainControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.windowDockingArea2.ResumeLayout(false);
            this.dockableWindow5.ResumeLayout(false);
            this.dockableWindow4.ResumeLayout(false);
            this.dockableWindow2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.windowDockingArea1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
