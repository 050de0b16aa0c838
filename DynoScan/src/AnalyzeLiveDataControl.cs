/*
 * Plots a recorded live data file against time and replays it by scrolling the chart and moving
 * the map. A recorder file change calls FileChanged, which stops playback, starts the map and
 * rebuilds the chart. The rebuild runs through UpdateGraph, DisplayChart, AddChannel and
 * AddChannelData, and each parameter gets one Y axis, one channel and one Parameters menu item,
 * all sharing the same key. Play, Pause and Stop drive timer1, whose ticks step _playbackPos
 * through the samples of _playbackTrace and raise percent and completion events. Mouse and key
 * releases on the cursor or X axis move the map and set the playback position again. The toolbar
 * menu toggles the legend, file label, markers, axis layout and the visibility of each parameter.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using Infragistics.Win.UltraWinToolbars;
using DynoScanCommon;


namespace DynoScan
{
    public class AnalyzeLiveDataControl : LiveDataControlBase
    {
        /// <summary>
        /// Its sample X values set the playback steps. AddChannel or the fallback loop in
        /// DisplayChart chooses it, and DisplayChart sets it back to null before each rebuild.
        /// </summary>
        private Iocomp.Classes.PlotChannelTrace _playbackTrace = null;
        /// <summary>
        /// Index into _playbackTrace of the sample last scrolled to. Stop and the end of playback
        /// set it back to 0.
        /// </summary>
        private int _playbackPos = 0;
        /// <summary>
        /// Last valid index of _playbackTrace, set only in SetPlaybackPositionUnderCursor. Play
        /// compares against it, and it is the divisor for the reported percentage.
        /// </summary>
        private int _maxPlaybackPos = 0;
        /// <summary>
        /// Time of the first record in seconds. Plot X values start at zero, so this is added back
        /// to a plot time before the map is positioned.
        /// </summary>
        private double _dataStartTime = 0;
        /// <summary>
        /// Only PLAY and STOP are ever assigned here, and Pause leaves it unchanged.
        /// </summary>
        private LiveDataRecorder.Mode _mode = LiveDataRecorder.Mode.STOP;
        /// <summary>
        /// Both of these are copied from the file header in UpdateGraph and passed to
        /// LiveDataInfo.Create, so each parameter's name, units and range match the recorded
        /// vehicle and interface.
        /// </summary>
        private Vehicle.Make _vehicleMake = Vehicle.Make.UNKNOWN;
        private InterfaceType _interfaceType;

        /// <summary>
        /// Raised by Play only when playback actually starts, and by Stop on every call, even when
        /// already stopped.
        /// </summary>
        public event ModeChangedEventHandler ModeChanged;
        public delegate void ModeChangedEventHandler(LiveDataRecorder.Mode mode);

        /// <summary>
        /// Raised with a whole percentage from 0 to 100 by UpdatePlaybackPosition, both during
        /// playback and when the cursor is moved.
        /// </summary>
        public event PercentPlaybackChangedEventHandler PercentPlaybackChanged;
        public delegate void PercentPlaybackChangedEventHandler(PlaybackThread.PlaybackPosition pos);

        /// <summary>
        /// Raised when UpdateScrollPosition reaches the end, after Stop has already raised
        /// ModeChanged with STOP.
        /// </summary>
        public event PlaybackCompleteEventHandler PlaybackComplete;
        public delegate void PlaybackCompleteEventHandler();

        /// <summary>
        /// Indexed by the number of channels already plotted, so the first parameter is red, the
        /// second green and so on. The table has 22 entries.
        /// </summary>
        private Color[] color = new[]
                                    {
                                        Color.Red,
                                        Color.Green,
                                        Color.Blue,
                                        Color.Violet,
                                        Color.Purple,
                                        Color.Cyan,
                                        Color.Magenta,
                                        Color.Orange,
                                        Color.SkyBlue,
                                        Color.Orange,
                                        Color.MintCream,
                                        Color.RoyalBlue,
                                        Color.Indigo,
                                        Color.Azure,
                                        Color.Pink,
                                        Color.Beige,
                                        Color.Brown,
                                        Color.BlueViolet,
                                        Color.Yellow,
                                        Color.CadetBlue,
                                        Color.White,
                                        Color.Gold
                                    };

        /// <summary>
        /// Holds the Options popup, the fixed state buttons and one StateButtonTool per plotted
        /// parameter. Every lookup here goes by the tool key, never by the caption.
        /// </summary>
        private UltraToolbarsManager ultraToolbarsManager1;
        private System.Windows.Forms.Panel panel1;
        private DynoScan.DsControls.DsPanelTitleBarOptionsButton dsPanelTitleBarOptionsButton1;
        private DynoScan.DsPanelTitleBar dsPanelTitleBar1;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AnalyzeLiveDataControl_Toolbars_Dock_Area_Left;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AnalyzeLiveDataControl_Toolbars_Dock_Area_Right;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AnalyzeLiveDataControl_Toolbars_Dock_Area_Top;
        private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom;
        private System.Windows.Forms.ImageList imageList1;
        private Iocomp.Instrumentation.Plotting.PlotToolBarStandard plotToolBarStandard1;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton1;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton2;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton3;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton4;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton5;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton6;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton7;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton8;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton9;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton10;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton11;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton12;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton13;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton16;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton17;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton18;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton19;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton20;
        private Iocomp.Classes.PlotToolBarButton plotToolBarButton21;
        private System.Windows.Forms.ImageList imageList2;
        private System.Windows.Forms.ImageList imageList3;
        /// <summary>
        /// The chart. Its designer axis and channel are removed by ClearChart, while the data
        /// cursor, legend, label and X axis stay for the control's lifetime.
        /// </summary>
        private Iocomp.Instrumentation.Plotting.Plot plot1;
        /// <summary>
        /// A System.Timers.Timer whose Elapsed event calls timer1_Elapsed. Its Interval is in
        /// milliseconds.
        /// </summary>
        private System.Timers.Timer timer1;
        private System.ComponentModel.IContainer components;

        public AnalyzeLiveDataControl()
        {
            // Must run first, because every line below uses plot1, timer1 or the toolbar tools it
            // creates.
            InitializeComponent();

            // Every recorder file change reloads this panel through FileChanged.
            MainApp.LiveDataRecorder.FileChanged += FileChanged;

            // The designer creates exactly one data cursor, and these handlers rely on it being at
            // index 0.
            plot1.DataCursors[0].CustomizeHintText += Form1_CustomizeHintText;

            // Releases on the cursor and on the X axis share one handler, so both move the map and
            // set the playback position again in the same way.
            plot1.DataCursors[0].MouseUp += AnalyzeLiveDataControl_MouseUp;
            plot1.XAxes[0].MouseUp += AnalyzeLiveDataControl_MouseUp;
            // A key release on the X axis does the same work as a mouse release there.
            plot1.XAxes[0].KeyUp += AnalyzeLiveDataControl_KeyUp;

            // Replaces the designer's captions with localized text. The tool keys keep their fixed
            // strings, which ToolClick and the Checked lookups compare against.
            LocalizationInitialization();

            // The designer leaves the timer enabled, so it is stopped here before any file is
            // loaded.
            timer1.Stop();
            // PlaybackSpeed is in seconds and Interval in milliseconds, so 0.5 gives 500.
            timer1.Interval = MainApp.Options.PlaybackSpeed*1000.0;

        }

        /// <summary>
        /// Changes captions only. Tool keys and axis names are left alone, so lookups by key keep
        /// working in any language.
        /// </summary>
        public void LocalizationInitialization()
        {
            dsPanelTitleBar1.Text = DynoScanStrings.Strings.GetString("IDS_ANALYZE_LIVE_DATA");
            dsPanelTitleBarOptionsButton1.Text = DynoScanStrings.Strings.GetString("IDS_OPTIONS");
            // Joins the two localized strings as "time (seconds)" in the form "{0} ({1})".
            plot1.XAxes[0].TitleText = string.Format("{0} ({1})", DynoScanStrings.Strings.GetString("IDS_TIME"), DynoScanStrings.Strings.GetString("IDS_SECONDS"));

            ultraToolbarsManager1.Tools["Side-By-Side View"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SIDE_BY_SIDE_VIEW");
            ultraToolbarsManager1.Tools["Show Markers"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SHOW_MARKERS");
            ultraToolbarsManager1.Tools["Show File Name"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SHOW_FILE_NAME");
            ultraToolbarsManager1.Tools["Show Legend"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SHOW_LEGEND");
            ultraToolbarsManager1.Tools["Show All Parameters"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_SHOW_ALL_PARAMETERS");
            ultraToolbarsManager1.Tools["Hide All Parameters"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_HIDE_ALL_PARAMETERS");
            ultraToolbarsManager1.Tools["Parameters"].SharedProps.Caption = DynoScanStrings.Strings.GetString("IDS_PARAMETERS");
        }

        protected override void Dispose( bool disposing )
        {
            // Only the managed components need releasing here. Native resources are left to
            // base.Dispose.
            if( disposing )
            {

                // components holds the toolbar manager and the image lists created with it. Child
                // controls such as panel1 and plot1 are released through base.Dispose.
                if( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        public void Play()
        {
            // A second Play while already playing would read the cursor again and jump the
            // position, so it is ignored.
            if (_mode == LiveDataRecorder.Mode.PLAY)
            {
                return;
            }

            // The cursor position is read first so that play starts where the user left the
            // cursor. A cursor at the end returns below without changing the mode.
            SetPlaybackPositionUnderCursor();

            // Also returns when no trace is loaded, since both positions are then still 0. The
            // mode stays STOP and no event is raised.
            if (_playbackPos >= _maxPlaybackPos)
            {
                return;
            }
            // Takes the first step at once instead of waiting for a full timer interval.
            UpdateScrollPosition();
            // The map camera is reset before the first step so the map starts from its default
            // view.
            MainApp.GoogleEarth.SetDefaultCameraPosition();

            // The interval is read again on every play so that a changed option takes effect. A
            // PlaybackSpeed of 0.25 gives a 250 ms tick.
            timer1.Interval = MainApp.Options.PlaybackSpeed * 1000.0;
            timer1.Start();
            // Playback uses an autopilot speed of 4.5, while the release handlers use 1.0 outside
            // playback.
            MainApp.GoogleEarth.SetAutoPilotSpeed(4.5);

            // The mode is set only after the timer is running, so listeners see PLAY only once
            // ticks can arrive.
            _mode = LiveDataRecorder.Mode.PLAY;

            if (ModeChanged != null)
            {
                ModeChanged(LiveDataRecorder.Mode.PLAY);
            }
        }

        public void Stop()
        {
            // The position goes back to the start, so the next Play works out its position from
            // the cursor again.
            _playbackPos = 0;

            // Stopping the timer is all the cleanup needed. The X axis and map stay where playback
            // left them.
            timer1.Stop();

            // Setting STOP also makes Pause ignore later calls until Play runs again.
            _mode = LiveDataRecorder.Mode.STOP;

            if (ModeChanged != null)
            {
                ModeChanged(LiveDataRecorder.Mode.STOP);
            }
        }

        /// <summary>
        /// Takes effect only while playing and never changes the mode, so the position is kept
        /// across a pause.
        /// </summary>
        public bool Pause
        {
            set
            {
                if (_mode != LiveDataRecorder.Mode.PLAY)
                {
                    return;
                }
                if (value)
                {
                    // Only the timer stops. _playbackPos and _mode are kept, so a later resume
                    // continues from the same sample.
                    timer1.Stop();
                }
                else
                {
                    timer1.Start();
                }
            }
        }

        /// <summary>
        /// Subscribed in the constructor, so this runs for every file the recorder loads. Note that
        /// UpdateGraph reads the data and header from the recorder, not from the file argument.
        /// </summary>
        private void FileChanged(string file)
        {
            // Stops the timer before the chart is rebuilt, so no tick runs against a cleared
            // chart.
            Stop();

            // The map is started before the chart is drawn, and its result decides whether the
            // track is drawn afterwards.
            bool kml = MainApp.GoogleEarth.Start();

            Cursor.Current = Cursors.WaitCursor;

            // The return value is not checked, so a missing collection or header still goes on to
            // tile and set up the map.
            UpdateGraph(file);
            TileWindows.Tile();

            // The track and camera are set up only when the map start reported success.
            if (kml)
            {
                MainApp.GoogleEarth.DrawLineString();
                MainApp.GoogleEarth.SetDefaultCameraPosition();
            }

            Cursor.Current = Cursors.Default;
        }

        private bool UpdateGraph(string fileName)
        {
            LiveDataCollection collection = MainApp.LiveDataRecorder.LiveDataCollection;
            if (collection == null)
            {
                return false;
            }

            // Reads the header of the file the recorder holds. It supplies the parameter list and
            // the vehicle details used for every channel.
            PdbReader.LiveDataAppInfo header = MainApp.LiveDataRecorder.ReadHeader();
            if (header == null)
            {
                return false;
            }

            // Stored before any channel is built, because AddChannel and AddChannelData pass these
            // values to LiveDataInfo.Create.
            _vehicleMake = header.VehicleMake;
            _interfaceType = header.InterfaceType;

            // Cleared here as well as in DisplayChart, so an empty recording still removes the
            // previous file's axes and channels.
            ClearChart();

            // An empty recording leaves a cleared chart and still counts as loaded.
            if (collection.Count == 0)
            {
                return true;
            }

            // The range arguments are passed but the X axis limits are set inside DisplayChart
            // from the last record.
            DisplayChart(header, ref collection, 0, collection[collection.Count - 1].recvTime / 1000.0 - _dataStartTime);

            // Fits the X axis to all the plotted data after every channel has been added.
            plot1.XAxes[0].Tracking.ZoomToFitAll();

            return true;
        }

        /// <summary>
        /// Called only from Load, and only once, before any file is drawn for this control.
        /// </summary>
        private void InitChart()
        {

            // Applies the menu's saved state to the chart, which only has its designer contents at
            // this point.
            ShowLegend = ((StateButtonTool) ultraToolbarsManager1.Tools["Show Legend"]).Checked;
            ShowFileName = ((StateButtonTool) ultraToolbarsManager1.Tools["Show File Name"]).Checked;
            ShowSideBySide = ((StateButtonTool) ultraToolbarsManager1.Tools["Side-By-Side View"]).Checked;

            // Blank until DisplayChart puts the recorder's file name in it.
            plot1.Labels[0].Text = "";
            // Only the limit switches are turned on here. DisplayChart sets the limit values for
            // each file.
            plot1.XAxes[0].ScaleRange.LimitSpanUpperEnabled = true;
            plot1.XAxes[0].ScaleRange.LimitMinLowerEnabled = true;

            ClearChart();
        }

        private void ClearChart()
        {
            // Removes every Y axis and channel, including the designer's defaults. The data
            // cursor, legend, label and X axis stay.
            plot1.YAxes.Clear();
            plot1.Channels.Clear();
        }

        private void DisplayChart( PdbReader.LiveDataAppInfo header, ref LiveDataCollection collection, double minRange, double maxRange)
        {
            ClearChart();
            // The menu must be emptied before channels are added, because AddChannel skips any key
            // already in the toolbar manager. Keys left over from the previous file would block
            // their channels.
            RemoveAllChannelsFromShortcutMenu();

            plot1.Labels[0].Text = MainApp.LiveDataRecorder.FileName;
            // The X axis can't be scrolled to before the first record, which plots at 0 s.
            plot1.XAxes[0].ScaleRange.LimitMinLowerValue = 0;

            if( collection.Count > 0 )
            {
                plot1.XAxes[0].ScaleRange.LimitMaxUpperValue = collection[collection.Count - 1].recvTime/1000.0;
            }

            plot1.XAxes[0].ScaleRange.LimitSpanLowerEnabled = true;
            plot1.XAxes[0].ScaleRange.LimitMinLowerEnabled = true;

            // Only the first parameter's key is given to the data cursor, so the cursor follows
            // the first parameter in the header.
            bool first = true;
            // Cleared so that a trace from the previous file is never kept when the new file has
            // no channel with data.
            _playbackTrace = null;

            foreach(Parameter parameter in header.ParameterCollection)
            {
                AddChannel( parameter, ref collection, first );
                first = false;
            }

            // If no log-file channel had data, the last channel with any points is used instead,
            // since the loop does not stop at the first match.
            if (_playbackTrace == null && header.ParameterCollection.Count > 0)
            {
                for (int i = 0; i < plot1.Channels.Count; i++)
                {
                    if (plot1.Channels.Trace[i].Count > 0)
                    {
                        _playbackTrace = plot1.Channels.Trace[i];
                    }
                }
            }


            // Applies the menu states to the new axes, channels and markers. New channels start
            // visible and their menu items start checked.
            ShowSideBySide = ((StateButtonTool)ultraToolbarsManager1.Tools["Side-By-Side View"]).Checked;
            ShowMarkers = ((StateButtonTool) ultraToolbarsManager1.Tools["Show Markers"]).Checked;
            ShowLegend = ((StateButtonTool)ultraToolbarsManager1.Tools["Show Legend"]).Checked;
            ShowFileName = ((StateButtonTool)ultraToolbarsManager1.Tools["Show File Name"]).Checked;
        }

        private void AddChannel(Parameter parameter, ref LiveDataCollection collection, bool first)
        {
            // Starts with default values. A formula parameter with no matching formula keeps them.
            LiveDataInfo info = new LiveDataInfo();
            
            if( parameter.Source.type != DataSourceType.FORMULA )
            {
                // Every non-formula source gets its name, units and range from the source, the
                // vehicle make and the interface type.
                info.Create(parameter.Source, _vehicleMake, _interfaceType);
            }
            else
            {
                // Formula parameters take their name, units and range from the matching formula.
                // Only metric fields are filled, so the metric units are always shown. With no
                // match the info stays at its defaults.
                foreach (Formula formula in SupportedFormulas.LiveDataFile.FormulaCollection)
                {
                    // Compares the sources with ==, and the first matching formula wins.
                    if (formula.Parameter.Source == parameter.Source)
                    {
                        info.name = formula.Name;
                        info.nameShort = formula.Name;
                        info.english.valid = false;
                        info.metric.units = formula.Units;
                        info.metric.precision = 2;
                        info.metric.floatMax = System.Xml.XmlConvert.ToSingle(formula.Max);
                        info.metric.floatMin = System.Xml.XmlConvert.ToSingle(formula.Min);
                        info.metric.strMax = formula.Max;
                        info.metric.strMin = formula.Min;
                        break;
                    }
                }
            }

            // This key is used as the axis name, the channel name and the menu tool key. ToolClick
            // and the hint text rely on all three being equal, and the hint text takes the units
            // from the last parentheses.
            String Key;

            // English units appear only when the options are not metric and English info exists. A
            // name of Speed with metric units km/h gives the key "Speed (km/h)".
            if( MainApp.Options.Metric == false && info.english.valid ) 
            {
                Key = info.name + " (" + info.english.units + ")";
            }
            else
            {
                Key = info.name + " (" + info.metric.units + ")";
            }

            // Instead of default yaxis use first parameter string as axis information (for new file loads)
            if (first)
            {
                (plot1.DataCursors[0] as Iocomp.Classes.PlotDataCursorChannel).ChannelName = Key;
            }

            // A duplicate key means the parameter is already plotted, so the first one wins and no
            // axis, channel or menu item is made for the repeat.
            foreach(ToolBase tool in ultraToolbarsManager1.Tools)
            {
                if( tool.Key == Key )
                {
                    return;
                }
            }

            Iocomp.Classes.PlotYAxis plotYAxis = new Iocomp.Classes.PlotYAxis();


            if( MainApp.Options.Metric == false && info.english.valid )
            {
                // Span is max minus min, so a parameter from 0 to 8000 gets a span of 8000
                // starting at 0.
                plotYAxis.ScaleRange.Min = info.english.floatMin;
                plotYAxis.ScaleRange.Span = info.english.floatMax - plotYAxis.ScaleRange.Min;
                plotYAxis.TextFormatting.Precision = info.english.precision;
            }
            else
            {
                plotYAxis.ScaleRange.Min = info.metric.floatMin;
                plotYAxis.ScaleRange.Span = info.metric.floatMax - plotYAxis.ScaleRange.Min;
                plotYAxis.TextFormatting.Precision = info.metric.precision;
            }
            // The scroll limits are pinned to the parameter's defined range. A minimum of -40 and
            // a maximum of 215 give a span of 255, and the axis can't be moved outside it.
            plotYAxis.ScaleRange.LimitMinLowerValue = plotYAxis.ScaleRange.Min;
            // Max is the value Min plus Span as set above, so it is the parameter's defined
            // maximum.
            plotYAxis.ScaleRange.LimitMaxUpperValue = plotYAxis.ScaleRange.Max;

            plotYAxis.GridLines.Visible = false;
            plotYAxis.UserCanEdit = false;
            // The name must equal the key, because ToolClick finds the channel through
            // plot1.Channels[yAxis.Name] when the menu item with that key is clicked.
            plotYAxis.Name = Key;
            plotYAxis.Title.Text = Key;
            plotYAxis.Title.Visible = true;
            // The colour is picked before the channel is added, so the axis and its channel get
            // the same index. Past the end of the colour table every channel is Aquamarine.
            plotYAxis.Color = plot1.Channels.Count < color.Length ? color[plot1.Channels.Count] : Color.Aquamarine;
            plotYAxis.Title.MarginSpacing = 0;

            // The axis is added before its channel, and the channel is tied to it by name through
            // YAxisName below.
            plot1.YAxes.Add(plotYAxis);

            Iocomp.Classes.PlotChannelTrace plotChannel = new Iocomp.Classes.PlotChannelTrace();

            plotChannel.UserCanEdit = false;
            plotChannel.Color = plot1.Channels.Count < color.Length ? color[plot1.Channels.Count] : Color.Aquamarine;
            plotChannel.TitleText = Key;
            plotChannel.Name = Key;
            // This ties the channel to the axis made above. AddChannelData later reaches that axis
            // through trace.YAxis.
            plotChannel.YAxisName = Key;

            plot1.Channels.Add( plotChannel );
            
            // The data is filled in only after the channel has been added to the plot and named.
            AddChannelData( parameter, ref collection, plotChannel );

            // A channel read from the log file with at least one point becomes the playback trace,
            // and a later match replaces an earlier one.
            if (parameter.Source.type == DataSourceType.LIVEDATAFILE && plotChannel.Count > 0)
            {
                _playbackTrace = plotChannel;
            }
            // The menu item is added last, so a duplicate key that returned early never gets one.
            AddChannelToShortcutMenu(Key);
        }

        private void AddChannelData(Parameter parameter, ref LiveDataCollection collection, Iocomp.Classes.PlotChannelTrace trace)
        {
            LiveDataInfo info = new LiveDataInfo();
            info.Create(parameter.Source, _vehicleMake, _interfaceType);

            // Save off the base time when the user first hit record so the data always starts at zero
            _dataStartTime = (double) collection[0].recvTime/1000.0;

            // Only strictly rising timestamps are plotted, which drops repeated and backward
            // samples. Starting one below the first timestamp lets the first sample pass the test.
            uint lastTimestamp = collection[0].recvTime - 1; // Make sure we plot the first data pt

            // Every call scans the whole collection and keeps only the samples of this parameter,
            // so the work grows with parameters times records.
            foreach( LiveData data in collection )
            {
                if( data.dataSource == parameter.Source )
                {
                    // Each matching sample is converted to the unit system in the options before
                    // its value is read.
                    if( MainApp.Options.Metric )
                    {
                        data.ToMetric();
                    }
                    else
                    {
                        data.ToEnglish();
                    }

                    if( data.recvTime > lastTimestamp )
                    {
                        // X values are seconds from the first record in the whole collection, not
                        // the first record of this parameter. With a first recvTime of 12500 ms, a
                        // sample at 13750 ms plots at 1.25 s.
                        trace.AddXY( (data.recvTime - collection[0].recvTime)/1000.0, data.valueFloat );
                        lastTimestamp = data.recvTime;
                    }
                }
            }

            // Fits this channel's Y axis to the points just plotted.
            trace.YAxis.Tracking.ZoomToFitAll();
        }

        private void AddChannelToShortcutMenu(string name)
        {
            // The tool key is the axis and channel key, which is how ToolClick finds them again.
            StateButtonTool stb = new StateButtonTool(name);
            // Checked to match the channel, which is visible when it is added.
            stb.Checked = true;
            stb.SharedProps.Caption = name;
            stb.MenuDisplayStyle = StateButtonMenuDisplayStyle.WhenInMenus;
            ultraToolbarsManager1.Tools.Add(stb);

            // Add tool to popup tool if applicable
            PopupMenuTool popupTool = ultraToolbarsManager1.Tools["Parameters"] as PopupMenuTool;
            // Adds an instance of the root tool to the Parameters popup by key.
            // RemoveAllChannelsFromShortcutMenu removes the root tools to empty the popup.
            popupTool.Tools.AddTool(name);
        }

        private void RemoveAllChannelsFromShortcutMenu()
        {
            PopupMenuTool popupTool = ultraToolbarsManager1.Tools["Parameters"] as PopupMenuTool;

            // The loop ends only because removing the root tool also removes its instance from the
            // Parameters popup.
            while (popupTool.Tools.Count > 0)
            {
                ultraToolbarsManager1.Tools.RemoveAt(ultraToolbarsManager1.Tools[popupTool.Tools[0].Key].Index);
            }
        }

        /// <summary>
        /// Converts the cursor's percent position to plot seconds and then to recording time. When
        /// the map can't be placed, playback stops.
        /// </summary>
        private void UpdateGoogleEarthPosition(bool checkDestination)
        {
            // The cursor's pointer position is a percent of the X axis, and PercentToValue turns
            // it into plot seconds.
            double current = plot1.DataCursors.Channel[0].XAxis.PercentToValue(plot1.DataCursors.Channel[0].Pointer1.Position);

            // A cursor at 1.25 s with a start time of 12.5 s asks the map for 13.75 s. Timer ticks
            // pass true for checkDestination, and the release handlers pass false.
            if( MainApp.GoogleEarth.SetPosition(current + _dataStartTime, checkDestination) == false )
            {
                Stop();
            }
        }

        /// <summary>
        /// Runs once per timer tick and once when play starts. The pre-increment moves to the next
        /// sample before the bounds test, so playback ends when the step would pass the last sample
        /// or when the cursor already lies beyond the trace's last X value.
        /// </summary>
        private void UpdateScrollPosition()
        {
            // End of playback
            if ((++_playbackPos >= _playbackTrace.Count) ||
                plot1.DataCursors.Channel[0].XAxis.PercentToValue(plot1.DataCursors.Channel[0].Pointer1.Position) > _playbackTrace.GetX(_playbackTrace.Count - 1))
            {
                // Stop also sets this to 0. The next Play then reads the start position from the
                // cursor.
                _playbackPos = 0;
                Stop();

                if (PlaybackComplete != null)
                {
                    PlaybackComplete();
                }

                return;
            }

            // Scrolls by the real gap between two recorded samples, so the view moves at the
            // recording's own pace. Samples at 1.20 s and 1.45 s move the axis minimum by 0.25 s.
            double deltaTime = _playbackTrace.GetX(_playbackPos) - _playbackTrace.GetX(_playbackPos - 1);

            // Only the axis minimum moves here. The cursor time is read again by
            // UpdateGoogleEarthPosition right after this step.
            plot1.XAxes[0].Min += deltaTime;

            // Reports progress once for each sample step.
            UpdatePlaybackPosition();
        }

        /// <summary>
        /// Playback starts from the first sample strictly later than the cursor. For samples at 0,
        /// 0.5 and 1.0 s and a cursor at 0.6 s the position is 2. If no trace is loaded, both
        /// positions stay unchanged.
        /// </summary>
        private void SetPlaybackPositionUnderCursor()
        {
            if (_playbackTrace == null || _playbackTrace.Count == 0)
            {
                return;
            }

            double current = plot1.DataCursors.Channel[0].XAxis.PercentToValue(plot1.DataCursors.Channel[0].Pointer1.Position);

            // Worked out again on every call, so it always matches the trace of the file now
            // drawn.
            _maxPlaybackPos = _playbackTrace.Count - 1;
            _playbackPos = 0;

            // Find the offset in the data file
            for (int i = 0; i < _playbackTrace.Count; i++)
            {
                double time = _playbackTrace[i].X;
                
                if (time > current)
                {
                    _playbackPos = i;
                    break;
                }
            }

            // Go to the end of the data if user selected the end
            if (_playbackTrace[_playbackTrace.Count-1].X <= current)
            {
                // A cursor at or past the last sample sets the position to the last index, so Play
                // sees the end and returns.
                _playbackPos = _playbackTrace.Count - 1;
            }

            UpdatePlaybackPosition();
        }

        private void UpdatePlaybackPosition()
        {
            // Position as a whole percentage of the trace, clamped to 0..100. Position 50 of a
            // maximum of 200 reports 25.
            int position = (int)(((float)_playbackPos / (float)_maxPlaybackPos) * 100.0f);

            if (position < 0)
            {
                position = 0;
            }
            // A position above the maximum can't report more than 100.
            if (position > 100)
            {
                position = 100;
            }

            if (PercentPlaybackChanged != null)
            {
                PercentPlaybackChanged(new PlaybackThread.PlaybackPosition(position));
            }
        }

        private bool ShowSideBySide
        {
            set
            {
                if (value)
                {
                    int count = 1;

                    // Side by side stacks every axis at full height, each with its own dock order.
                    foreach (Iocomp.Classes.PlotYAxis yAxis in plot1.YAxes)
                    {
                        // Every axis gets the full height here, hidden ones too, and DockOrder 1,
                        // 2, 3 and so on gives each one its own slot.
                        yAxis.DockPercentStop = 1.0;
                        yAxis.DockPercentStart = 0.0;
                        yAxis.DockOrder = count++;
                    }
                }
                else
                {
                    // Get total visible axis count
                    int total = 0;
                    // Counts visible channels but splits visible axes. ToolClick keeps the two in
                    // step by toggling the axis and its channel together.
                    foreach (Iocomp.Classes.PlotChannelBase channel in plot1.Channels)
                    {
                        if (channel.Visible)
                        {
                            total++;
                        }
                    }

                    // Evenly space visible axis
                    double split = 0;

                    // When not side by side, each visible axis gets an equal slice of the height.
                    // Four visible axes take 0-0.25, 0.25-0.5 and so on. The clamp stops rounding
                    // from pushing the last slice past 1.0.
                    foreach (Iocomp.Classes.PlotYAxis yAxis in plot1.YAxes)
                    {
                        if (yAxis.Visible)
                        {
                            yAxis.DockPercentStart = split;
                            // With three visible axes each one takes about 0.333 of the height.
                            split += (1.0 / total);

                            if (split > 1.0)
                            {
                                split = 1.0;
                            }

                            yAxis.DockPercentStop = split;
                            // All visible axes share DockOrder 1, so they share one slot and
                            // divide its height by the start and stop fractions above.
                            yAxis.DockOrder = 1;
                        }
                    }
                }
            }
        }

        private bool ShowLegend
        {
            set
            {
                foreach (Iocomp.Classes.PlotLegendBase plotLegend in plot1.Legends)
                {
                    // Covers the single designer legend, which is never removed by ClearChart.
                    plotLegend.Visible = value;
                }
            }
        }

        private bool ShowFileName
        {
            set
            {
                foreach (Iocomp.Classes.PlotLabelBase plotLabel in plot1.Labels)
                {
                    // The only label is label 0, which DisplayChart fills with the file name, so
                    // this shows or hides the file name.
                    plotLabel.Visible = value;
                }
            }
        }

        private bool ShowMarkers
        {
            set
            {
                // Every channel added by AddChannel is a PlotChannelTrace, so the cast in the loop
                // holds.
                foreach (Iocomp.Classes.PlotChannelTrace plotTrace in plot1.Channels)
                {
                    plotTrace.Markers.Visible = value;
                }
            }
        }

        /// <summary>
        /// Only a release with a mouse button reports a change. Outside playback the map moves at
        /// normal speed and is recentred unless it follows the vehicle. The map is moved before the
        /// playback position is worked out again.
        /// </summary>
        private void AnalyzeLiveDataControl_MouseUp(object sender, MouseEventArgs e)
        {
            // A release with no mouse button is ignored.
            if (e.Button != MouseButtons.None)
            {
                if (_mode != LiveDataRecorder.Mode.PLAY)
                {
                    // Outside playback the map moves at autopilot speed 1.0, not the 4.5 used by
                    // Play.
                    MainApp.GoogleEarth.SetAutoPilotSpeed(1.0);
                    if( MainApp.Options.FollowVehiclePlayback == false )
                    {
                        MainApp.GoogleEarth.SetDefaultCameraPosition();
                    }
                }
                // The map is moved first, then the playback position is worked out from the same
                // cursor position.
                UpdateGoogleEarthPosition(false);
                SetPlaybackPositionUnderCursor();
            }
        }

        /// <summary>
        /// Any key release on the X axis is treated like a mouse release on it.
        /// </summary>
        private void AnalyzeLiveDataControl_KeyUp(object sender, KeyEventArgs e)
        {
            if (_mode != LiveDataRecorder.Mode.PLAY)
            {
                MainApp.GoogleEarth.SetAutoPilotSpeed(1.0);
                if (MainApp.Options.FollowVehiclePlayback == false)
                {
                    MainApp.GoogleEarth.SetDefaultCameraPosition();
                }
            }
            UpdateGoogleEarthPosition(false);
            SetPlaybackPositionUnderCursor();
        }

        /// <summary>
        /// Change the data cursor box to diplay time and channel width
        /// instead of just units and the channel data
        /// </summary>
        private void Form1_CustomizeHintText(object sender, Iocomp.Classes.PlotDataCursorCustomizeHintTextEventArgs e) 
        {
            Iocomp.Classes.PlotXAxis plotXAxis = e.DataCursor.XAxis; 
            Iocomp.Classes.PlotYAxis plotYAxis = e.DataCursor.YAxis; 
            // Pointer1 gives the X position and Pointer2 the Y position, each as a percent that is
            // turned into an axis value.
            double pointerX = plotXAxis.PercentToValue(e.DataCursor.Pointer1.Position); 
            double pointerY = plotYAxis.PercentToValue(e.DataCursor.Pointer2.Position); 

            string yLabel = "";
            if (e.DataCursor.YAxisName != null)
            {
                yLabel = e.DataCursor.YAxisName;
                // Takes the text between the last pair of parentheses. For "Speed (km/h)" the '('
                // is at 6 and the ')' at 11, so Substring(7, 4) gives "km/h".
                yLabel = yLabel.Substring(yLabel.LastIndexOf("(") + 1, yLabel.LastIndexOf(")") - yLabel.LastIndexOf("(") - 1);
            }

            Iocomp.Classes.PlotDataCursorChannel plotDataCursorChannel = e.DataCursor as Iocomp.Classes.PlotDataCursorChannel;

            // Styles not listed keep the library's own text.
            switch (plotDataCursorChannel.Style)
            {    
                case Iocomp.Types.PlotDataCursorMultipleStyle.ValueXY:
                    // Builds the text from scratch as "value units, time seconds", with both
                    // numbers formatted by their axis.
                    e.Text = plotYAxis.ScaleDisplay.TextFormatting.GetText(pointerY) + " " + yLabel + ", " +
                             plotXAxis.ScaleDisplay.TextFormatting.GetText(pointerX) + " " + DynoScanStrings.Strings.GetString("IDS_SECONDS");
                    break;
                case Iocomp.Types.PlotDataCursorMultipleStyle.ValueX:
                case Iocomp.Types.PlotDataCursorMultipleStyle.DeltaX:
                    // Only the seconds word is added after the library's own text.
                    e.Text = e.Text + " " + DynoScanStrings.Strings.GetString("IDS_SECONDS");
                    break;
                case Iocomp.Types.PlotDataCursorMultipleStyle.ValueY:
                case Iocomp.Types.PlotDataCursorMultipleStyle.DeltaY:
                    // Only the units taken from the axis key are added after the library's own
                    // text.
                    e.Text = e.Text + " " + yLabel;
                    break;
            }
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Options");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool14 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Side-By-Side View", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool16 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Markers", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool17 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show File Name", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool18 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Legend", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show All Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hide All Parameters");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Parameters");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool20 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Side-By-Side View", "");
            Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool("Parameters");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool23 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show File Name", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool24 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Legend", "");
            Infragistics.Win.UltraWinToolbars.StateButtonTool stateButtonTool25 = new Infragistics.Win.UltraWinToolbars.StateButtonTool("Show Markers", "");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Show All Parameters");
            Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool("Hide All Parameters");
            Iocomp.Classes.PlotChannelTrace plotChannelTrace1 = new Iocomp.Classes.PlotChannelTrace();
            Iocomp.Classes.PlotDataCursorChannel plotDataCursorChannel1 = new Iocomp.Classes.PlotDataCursorChannel();
            Iocomp.Classes.PlotDataView plotDataView1 = new Iocomp.Classes.PlotDataView();
            Iocomp.Classes.PlotLabelBasic plotLabelBasic1 = new Iocomp.Classes.PlotLabelBasic();
            Iocomp.Classes.PlotLegendBasic plotLegendBasic1 = new Iocomp.Classes.PlotLegendBasic();
            Iocomp.Classes.PlotXAxis plotXAxis1 = new Iocomp.Classes.PlotXAxis();
            Iocomp.Classes.PlotYAxis plotYAxis1 = new Iocomp.Classes.PlotYAxis();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnalyzeLiveDataControl));
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.ultraToolbarsManager1 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.plot1 = new Iocomp.Instrumentation.Plotting.Plot();
            this.plotToolBarStandard1 = new Iocomp.Instrumentation.Plotting.PlotToolBarStandard();
            this.plotToolBarButton1 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton2 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton3 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton4 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton5 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton6 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton7 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton8 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton9 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton10 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton11 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton12 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton13 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton16 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton17 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton18 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton19 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton20 = new Iocomp.Classes.PlotToolBarButton();
            this.plotToolBarButton21 = new Iocomp.Classes.PlotToolBarButton();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.dsPanelTitleBarOptionsButton1 = new DynoScan.DsControls.DsPanelTitleBarOptionsButton();
            this.dsPanelTitleBar1 = new DynoScan.DsPanelTitleBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.timer1 = new System.Timers.Timer();
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
            this.SuspendLayout();
            // 
            // ultraToolbarsManager1
            // 
            this.ultraToolbarsManager1.DockWithinContainer = this;
            this.ultraToolbarsManager1.ShowFullMenusDelay = 500;
            this.ultraToolbarsManager1.Style = Infragistics.Win.UltraWinToolbars.ToolbarStyle.Office2003;
            ultraToolbar1.DockedColumn = 0;
            ultraToolbar1.DockedRow = 0;
            ultraToolbar1.FloatingLocation = new System.Drawing.Point(2302, 588);
            ultraToolbar1.FloatingSize = new System.Drawing.Size(58, 22);
            ultraToolbar1.Text = "Options";
            ultraToolbar1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1});
            ultraToolbar1.Visible = false;
            this.ultraToolbarsManager1.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1});
            popupMenuTool2.SharedProps.Caption = "Options";
            stateButtonTool14.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool16.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool17.Checked = true;
            stateButtonTool17.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool18.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            buttonTool5.InstanceProps.IsFirstInGroup = true;
            popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            stateButtonTool14,
            stateButtonTool16,
            stateButtonTool17,
            stateButtonTool18,
            buttonTool5,
            buttonTool6,
            popupMenuTool3});
            stateButtonTool20.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool20.SharedProps.Caption = "Side-By-Side View";
            popupMenuTool4.SharedProps.Caption = "Parameters";
            stateButtonTool23.Checked = true;
            stateButtonTool23.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool23.SharedProps.Caption = "Show File Name";
            stateButtonTool24.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool24.SharedProps.Caption = "Show Legend";
            stateButtonTool25.MenuDisplayStyle = Infragistics.Win.UltraWinToolbars.StateButtonMenuDisplayStyle.WhenInMenus;
            stateButtonTool25.SharedProps.Caption = "Show Markers";
            buttonTool7.SharedProps.Caption = "Show All Parameters";
            buttonTool8.SharedProps.Caption = "Hide All Parameters";
            this.ultraToolbarsManager1.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool2,
            stateButtonTool20,
            popupMenuTool4,
            stateButtonTool23,
            stateButtonTool24,
            stateButtonTool25,
            buttonTool7,
            buttonTool8});
            this.ultraToolbarsManager1.ToolClick += new Infragistics.Win.UltraWinToolbars.ToolClickEventHandler(this.ultraToolbarsManager1_ToolClick);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.plot1);
            this.panel1.Controls.Add(this.plotToolBarStandard1);
            this.panel1.Controls.Add(this.dsPanelTitleBarOptionsButton1);
            this.panel1.Controls.Add(this.dsPanelTitleBar1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(568, 240);
            this.panel1.TabIndex = 5;
            // 
            // plot1
            // 
            this.plot1.LoadingBegin();
            this.plot1.Background.GradientStartColor = System.Drawing.Color.DimGray;
            this.plot1.Background.GradientStopColor = System.Drawing.Color.Black;
            this.plot1.Background.Style = Iocomp.Types.PlotBrushStyle.Gradient;
            plotChannelTrace1.Color = System.Drawing.Color.Red;
            plotChannelTrace1.Name = "Channel 1";
            plotChannelTrace1.TitleText = "Channel 1";
            plotChannelTrace1.UserCanEdit = false;
            this.plot1.Channels.Add(plotChannelTrace1);
            plotDataCursorChannel1.Hint.Fill.Pen.Color = System.Drawing.SystemColors.InfoText;
            plotDataCursorChannel1.Name = "Data-Cursor 1";
            plotDataCursorChannel1.TitleText = "Data-Cursor 1";
            plotDataCursorChannel1.UserCanEdit = false;
            this.plot1.DataCursors.Add(plotDataCursorChannel1);
            plotDataView1.ContextMenuEnabled = false;
            plotDataView1.Name = "Data-View 1";
            plotDataView1.TitleText = "Data-View 1";
            plotDataView1.UserCanEdit = false;
            this.plot1.DataViews.Add(plotDataView1);
            this.plot1.Dock = System.Windows.Forms.DockStyle.Fill;
            plotLabelBasic1.DockOrder = 0;
            plotLabelBasic1.Name = "Label 1";
            plotLabelBasic1.TitleText = "Label 1";
            plotLabelBasic1.UserCanEdit = false;
            this.plot1.Labels.Add(plotLabelBasic1);
            plotLegendBasic1.ContextMenuEnabled = false;
            plotLegendBasic1.DockOrder = 0;
            plotLegendBasic1.Name = "Legend 1";
            plotLegendBasic1.TitleText = "Legend 1";
            plotLegendBasic1.UserCanEdit = false;
            this.plot1.Legends.Add(plotLegendBasic1);
            this.plot1.Location = new System.Drawing.Point(0, 51);
            this.plot1.Name = "plot1";
            this.plot1.Size = new System.Drawing.Size(566, 187);
            this.plot1.TabIndex = 13;
            this.plot1.UpdateFrameRate = 50;
            plotXAxis1.Color = System.Drawing.Color.White;
            plotXAxis1.DockOrder = 0;
            plotXAxis1.GridLines.Visible = false;
            plotXAxis1.Name = "X-Axis 1";
            plotXAxis1.ScaleDisplay.TextFormatting.Precision = 3;
            plotXAxis1.Title.Text = "Labelxxx";
            plotXAxis1.Title.Visible = true;
            plotXAxis1.UserCanEdit = false;
            this.plot1.XAxes.Add(plotXAxis1);
            plotYAxis1.Color = System.Drawing.Color.White;
            plotYAxis1.DockOrder = 0;
            plotYAxis1.Name = "Y-Axis 1";
            plotYAxis1.ScaleDisplay.TextFormatting.Precision = 2;
            plotYAxis1.Title.Text = "Y-Axis 1";
            plotYAxis1.UserCanEdit = false;
            this.plot1.YAxes.Add(plotYAxis1);
            this.plot1.LoadingEnd();
            // 
            // plotToolBarStandard1
            // 
            this.plotToolBarStandard1.LoadingBegin();
            this.plotToolBarStandard1.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
            this.plotToolBarStandard1.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
            this.plotToolBarButton1,
            this.plotToolBarButton2,
            this.plotToolBarButton3,
            this.plotToolBarButton4,
            this.plotToolBarButton5,
            this.plotToolBarButton6,
            this.plotToolBarButton7,
            this.plotToolBarButton8,
            this.plotToolBarButton9,
            this.plotToolBarButton10,
            this.plotToolBarButton11,
            this.plotToolBarButton12,
            this.plotToolBarButton13,
            this.plotToolBarButton16,
            this.plotToolBarButton17,
            this.plotToolBarButton18,
            this.plotToolBarButton19,
            this.plotToolBarButton20,
            this.plotToolBarButton21});
            this.plotToolBarStandard1.DropDownArrows = true;
            this.plotToolBarStandard1.ImageList = this.imageList2;
            this.plotToolBarStandard1.Location = new System.Drawing.Point(0, 23);
            this.plotToolBarStandard1.Name = "plotToolBarStandard1";
            this.plotToolBarStandard1.Plot = this.plot1;
            this.plotToolBarStandard1.ShowToolTips = true;
            this.plotToolBarStandard1.Size = new System.Drawing.Size(566, 28);
            this.plotToolBarStandard1.TabIndex = 12;
            this.plotToolBarStandard1.LoadingEnd();
            // 
            // plotToolBarButton1
            // 
            this.plotToolBarButton1.LoadingBegin();
            this.plotToolBarButton1.Enabled = false;
            this.plotToolBarButton1.ImageIndex = 0;
            this.plotToolBarButton1.ToolTipText = "Tracking Resume";
            this.plotToolBarButton1.LoadingEnd();
            // 
            // plotToolBarButton2
            // 
            this.plotToolBarButton2.LoadingBegin();
            this.plotToolBarButton2.Command = Iocomp.Types.PlotToolBarCommandStyle.TrackingPause;
            this.plotToolBarButton2.ImageIndex = 1;
            this.plotToolBarButton2.ToolTipText = "Tracking Pause";
            this.plotToolBarButton2.LoadingEnd();
            // 
            // plotToolBarButton3
            // 
            this.plotToolBarButton3.LoadingBegin();
            this.plotToolBarButton3.Command = Iocomp.Types.PlotToolBarCommandStyle.Nothing;
            this.plotToolBarButton3.Enabled = false;
            this.plotToolBarButton3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.plotToolBarButton3.LoadingEnd();
            // 
            // plotToolBarButton4
            // 
            this.plotToolBarButton4.LoadingBegin();
            this.plotToolBarButton4.Command = Iocomp.Types.PlotToolBarCommandStyle.AxisScroll;
            this.plotToolBarButton4.ImageIndex = 2;
            this.plotToolBarButton4.Pushed = true;
            this.plotToolBarButton4.ToolTipText = "Axes Scroll";
            this.plotToolBarButton4.LoadingEnd();
            // 
            // plotToolBarButton5
            // 
            this.plotToolBarButton5.LoadingBegin();
            this.plotToolBarButton5.Command = Iocomp.Types.PlotToolBarCommandStyle.AxisZoom;
            this.plotToolBarButton5.ImageIndex = 3;
            this.plotToolBarButton5.ToolTipText = "Axes Zoom";
            this.plotToolBarButton5.LoadingEnd();
            // 
            // plotToolBarButton6
            // 
            this.plotToolBarButton6.LoadingBegin();
            this.plotToolBarButton6.Command = Iocomp.Types.PlotToolBarCommandStyle.Nothing;
            this.plotToolBarButton6.Enabled = false;
            this.plotToolBarButton6.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.plotToolBarButton6.LoadingEnd();
            // 
            // plotToolBarButton7
            // 
            this.plotToolBarButton7.LoadingBegin();
            this.plotToolBarButton7.Command = Iocomp.Types.PlotToolBarCommandStyle.ZoomOut;
            this.plotToolBarButton7.ImageIndex = 4;
            this.plotToolBarButton7.ToolTipText = "Zoom-Out";
            this.plotToolBarButton7.LoadingEnd();
            // 
            // plotToolBarButton8
            // 
            this.plotToolBarButton8.LoadingBegin();
            this.plotToolBarButton8.Command = Iocomp.Types.PlotToolBarCommandStyle.ZoomIn;
            this.plotToolBarButton8.ImageIndex = 5;
            this.plotToolBarButton8.ToolTipText = "Zoom-In";
            this.plotToolBarButton8.LoadingEnd();
            // 
            // plotToolBarButton9
            // 
            this.plotToolBarButton9.LoadingBegin();
            this.plotToolBarButton9.Command = Iocomp.Types.PlotToolBarCommandStyle.Nothing;
            this.plotToolBarButton9.Enabled = false;
            this.plotToolBarButton9.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.plotToolBarButton9.LoadingEnd();
            // 
            // plotToolBarButton10
            // 
            this.plotToolBarButton10.LoadingBegin();
            this.plotToolBarButton10.Command = Iocomp.Types.PlotToolBarCommandStyle.ModeSelect;
            this.plotToolBarButton10.ImageIndex = 6;
            this.plotToolBarButton10.Pushed = true;
            this.plotToolBarButton10.ToolTipText = "Select";
            this.plotToolBarButton10.LoadingEnd();
            // 
            // plotToolBarButton11
            // 
            this.plotToolBarButton11.LoadingBegin();
            this.plotToolBarButton11.Command = Iocomp.Types.PlotToolBarCommandStyle.ModeZoomBox;
            this.plotToolBarButton11.ImageIndex = 7;
            this.plotToolBarButton11.ToolTipText = "Zoom-Box";
            this.plotToolBarButton11.LoadingEnd();
            // 
            // plotToolBarButton12
            // 
            this.plotToolBarButton12.LoadingBegin();
            this.plotToolBarButton12.Command = Iocomp.Types.PlotToolBarCommandStyle.ModeDataCursor;
            this.plotToolBarButton12.ImageIndex = 8;
            this.plotToolBarButton12.ToolTipText = "Data-Cursor";
            this.plotToolBarButton12.LoadingEnd();
            // 
            // plotToolBarButton13
            // 
            this.plotToolBarButton13.LoadingBegin();
            this.plotToolBarButton13.Command = Iocomp.Types.PlotToolBarCommandStyle.Nothing;
            this.plotToolBarButton13.Enabled = false;
            this.plotToolBarButton13.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.plotToolBarButton13.LoadingEnd();
            // 
            // plotToolBarButton16
            // 
            this.plotToolBarButton16.LoadingBegin();
            this.plotToolBarButton16.Command = Iocomp.Types.PlotToolBarCommandStyle.BitmapCopy;
            this.plotToolBarButton16.ImageIndex = 10;
            this.plotToolBarButton16.ToolTipText = "Copy to Clipboard";
            this.plotToolBarButton16.LoadingEnd();
            // 
            // plotToolBarButton17
            // 
            this.plotToolBarButton17.LoadingBegin();
            this.plotToolBarButton17.Command = Iocomp.Types.PlotToolBarCommandStyle.BitmapSave;
            this.plotToolBarButton17.ImageIndex = 11;
            this.plotToolBarButton17.ToolTipText = "Save";
            this.plotToolBarButton17.LoadingEnd();
            // 
            // plotToolBarButton18
            // 
            this.plotToolBarButton18.LoadingBegin();
            this.plotToolBarButton18.Command = Iocomp.Types.PlotToolBarCommandStyle.Nothing;
            this.plotToolBarButton18.Enabled = false;
            this.plotToolBarButton18.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.plotToolBarButton18.LoadingEnd();
            // 
            // plotToolBarButton19
            // 
            this.plotToolBarButton19.LoadingBegin();
            this.plotToolBarButton19.Command = Iocomp.Types.PlotToolBarCommandStyle.PrintPage;
            this.plotToolBarButton19.ImageIndex = 12;
            this.plotToolBarButton19.ToolTipText = "Print";
            this.plotToolBarButton19.LoadingEnd();
            // 
            // plotToolBarButton20
            // 
            this.plotToolBarButton20.LoadingBegin();
            this.plotToolBarButton20.Command = Iocomp.Types.PlotToolBarCommandStyle.PrintPreview;
            this.plotToolBarButton20.ImageIndex = 13;
            this.plotToolBarButton20.ToolTipText = "Preview";
            this.plotToolBarButton20.LoadingEnd();
            // 
            // plotToolBarButton21
            // 
            this.plotToolBarButton21.LoadingBegin();
            this.plotToolBarButton21.Command = Iocomp.Types.PlotToolBarCommandStyle.PrintSetup;
            this.plotToolBarButton21.ImageIndex = 14;
            this.plotToolBarButton21.ToolTipText = "Page Setup";
            this.plotToolBarButton21.LoadingEnd();
            // 
            // imageList2
            // 
            this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // dsPanelTitleBarOptionsButton1
            // 
            this.dsPanelTitleBarOptionsButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            appearance1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance1.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance1.TextHAlign = Infragistics.Win.HAlign.Right;
            this.dsPanelTitleBarOptionsButton1.Appearance = appearance1;
            this.dsPanelTitleBarOptionsButton1.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Flat;
            this.dsPanelTitleBarOptionsButton1.Location = new System.Drawing.Point(360, 0);
            this.dsPanelTitleBarOptionsButton1.Name = "dsPanelTitleBarOptionsButton1";
            this.dsPanelTitleBarOptionsButton1.PopupItemKey = "Options";
            this.dsPanelTitleBarOptionsButton1.PopupItemProvider = this.ultraToolbarsManager1;
            this.dsPanelTitleBarOptionsButton1.RightAlignPopup = Infragistics.Win.DefaultableBoolean.True;
            this.dsPanelTitleBarOptionsButton1.ShowFocusRect = false;
            this.dsPanelTitleBarOptionsButton1.ShowOutline = false;
            this.dsPanelTitleBarOptionsButton1.Size = new System.Drawing.Size(208, 23);
            this.dsPanelTitleBarOptionsButton1.Style = Infragistics.Win.Misc.SplitButtonDisplayStyle.DropdownButtonOnRight;
            this.dsPanelTitleBarOptionsButton1.SupportThemes = false;
            this.dsPanelTitleBarOptionsButton1.TabIndex = 11;
            this.dsPanelTitleBarOptionsButton1.Text = "Options";
            // 
            // dsPanelTitleBar1
            // 
            appearance2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            appearance2.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(7)))), ((int)(((byte)(59)))), ((int)(((byte)(150)))));
            appearance2.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
            appearance2.TextVAlign = Infragistics.Win.VAlign.Middle;
            this.dsPanelTitleBar1.Appearance = appearance2;
            this.dsPanelTitleBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.dsPanelTitleBar1.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dsPanelTitleBar1.Location = new System.Drawing.Point(0, 0);
            this.dsPanelTitleBar1.Name = "dsPanelTitleBar1";
            this.dsPanelTitleBar1.Size = new System.Drawing.Size(566, 23);
            this.dsPanelTitleBar1.TabIndex = 8;
            this.dsPanelTitleBar1.Text = "Analyze Live Data";
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // _AnalyzeLiveDataControl_Toolbars_Dock_Area_Left
            // 
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.Location = new System.Drawing.Point(0, 0);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.Name = "_AnalyzeLiveDataControl_Toolbars_Dock_Area_Left";
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.Size = new System.Drawing.Size(0, 240);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AnalyzeLiveDataControl_Toolbars_Dock_Area_Right
            // 
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.Location = new System.Drawing.Point(568, 0);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.Name = "_AnalyzeLiveDataControl_Toolbars_Dock_Area_Right";
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.Size = new System.Drawing.Size(0, 240);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AnalyzeLiveDataControl_Toolbars_Dock_Area_Top
            // 
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.Location = new System.Drawing.Point(0, 0);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.Name = "_AnalyzeLiveDataControl_Toolbars_Dock_Area_Top";
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.Size = new System.Drawing.Size(568, 0);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // _AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom
            // 
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.AccessibleRole = System.Windows.Forms.AccessibleRole.Grip;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(158)))), ((int)(((byte)(190)))), ((int)(((byte)(245)))));
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.ForeColor = System.Drawing.SystemColors.ControlText;
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.Location = new System.Drawing.Point(0, 240);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.Name = "_AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom";
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.Size = new System.Drawing.Size(568, 0);
            this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom.ToolbarsManager = this.ultraToolbarsManager1;
            // 
            // imageList3
            // 
            this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 250;
            this.timer1.SynchronizingObject = this;
            this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
            // 
            // AnalyzeLiveDataControl
            // 
            this.Controls.Add(this.panel1);
            this.Controls.Add(this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Left);
            this.Controls.Add(this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Right);
            this.Controls.Add(this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Top);
            this.Controls.Add(this._AnalyzeLiveDataControl_Toolbars_Dock_Area_Bottom);
            this.Name = "AnalyzeLiveDataControl";
            this.Size = new System.Drawing.Size(568, 240);
            this.Load += new System.EventHandler(this.AnalyzeLiveDataControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ultraToolbarsManager1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private void AnalyzeLiveDataControl_Load(object sender, System.EventArgs e)
        {
            // Applies the menu states and clears the chart before any file is drawn again.
            InitChart();
            // Load runs when the screen is first shown; a file opened before then was drawn and
            // then cleared by InitChart, so it is drawn again.
            if (MainApp.LiveDataRecorder.FileName != "")
            {
                UpdateGraph(MainApp.LiveDataRecorder.FileName);
            }
        }

        /// <summary>
        /// One handler serves every tool. The fixed keys are checked first, then any key that
        /// equals an axis name, and the layout is applied again at the end.
        /// </summary>
        private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
        {
            // Update the Markers on the chart
            if (e.Tool.Key == "Show Markers")
            {
                // This is a plain if, not part of the else-if chain below, but its key matches
                // none of the later tests.
                ShowMarkers = ((StateButtonTool) ultraToolbarsManager1.Tools["Show Markers"]).Checked;
            }
            if (e.Tool.Key == "Side-By-Side View")
            {
                ShowSideBySide = ((StateButtonTool) ultraToolbarsManager1.Tools["Side-By-Side View"]).Checked;
            }
            else if (e.Tool.Key == "Show Legend")
            {
                ShowLegend = ((StateButtonTool) ultraToolbarsManager1.Tools["Show Legend"]).Checked;
            }
            else if (e.Tool.Key == "Show File Name")
            {
                ShowFileName = ((StateButtonTool) ultraToolbarsManager1.Tools["Show File Name"]).Checked;
            }
            else if( e.Tool.Key == "Show All Parameters" )
            {
                PopupMenuTool popupTool = ultraToolbarsManager1.Tools["Parameters"] as PopupMenuTool;

                // Every item in the Parameters popup was added by AddChannelToShortcutMenu as a
                // StateButtonTool, so the cast holds.
                foreach (ToolBase stb in popupTool.Tools)
                {
                    ((StateButtonTool) stb).Checked = true;
                }
            }
            else if (e.Tool.Key == "Hide All Parameters")
            {
                PopupMenuTool popupTool = ultraToolbarsManager1.Tools["Parameters"] as PopupMenuTool;

                foreach (ToolBase stb in popupTool.Tools)
                {
                    ((StateButtonTool)stb).Checked = false;
                }
            }

            // Hide unused y-axis and graphs
            foreach (Iocomp.Classes.PlotYAxis yAxis in plot1.YAxes)
            {
                // Menu items for parameters are keyed by the axis name, and the channel has the
                // same name, so one lookup toggles both.
                if (e.Tool.Key == yAxis.Name)
                {
                    // Reads the Checked state of the root tool with the clicked key, which is the
                    // same tool whose instance sits in the Parameters popup.
                    StateButtonTool stb = ((StateButtonTool)ultraToolbarsManager1.Tools[e.Tool.Key]);

                    if (stb.Checked)
                    {
                        yAxis.Visible = true;
                        // The channel is looked up by the axis name, which AddChannel set equal to
                        // the channel name.
                        plot1.Channels[yAxis.Name].Visible = true;
                    }
                    else
                    {
                        yAxis.Visible = false;
                        plot1.Channels[yAxis.Name].Visible = false;
                    }
                }
            }
            // Runs after every click because hiding or showing a parameter changes how many axes
            // share the height.
            ShowSideBySide = ((StateButtonTool)ultraToolbarsManager1.Tools["Side-By-Side View"]).Checked;
        }

        /// <summary>
        /// The designer sets SynchronizingObject to this control, so this runs on the UI thread and
        /// may touch the plot.
        /// </summary>
        private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A tick that reaches the end stops the timer inside this call.
            UpdateScrollPosition();
            // Moves the map after the scroll step. If the step reached the end, Stop has already
            // run, and SetPosition can call Stop again when it fails.
            UpdateGoogleEarthPosition(true);
        }
    }
}
