/*
 * Provides a base user control for live-data panels that all share one OBD decoder. The static
 * constructor hooks the message handler, so every received adapter frame is parsed by that shared
 * decoder, and it disposes the decoder at process exit. Each instance receives decoded data only
 * while LiveDataEnabled is true, which attaches or detaches its overridable handlers. Subclasses
 * override the empty virtual hooks to display data. Requests to add or delete windows, and global
 * reset and clear requests, go out through events raised by the Fire methods.
 */
using System;
using DynoScanCommon;
using Infragistics.Win.UltraWinGrid;
using System.Windows.Forms;
using System.Drawing;

namespace DynoScan
{
    public class LiveDataControlBase : System.Windows.Forms.UserControl
    {
        #region Delegates
        public delegate LiveDataControlBase AddGraphWindowEventHandler();
        public delegate LiveDataControlBase AddListWindowEventHandler();
        public delegate void DeleteWindowEventHandler(Control ctrl);
        public delegate void ResetDisplayedDataEventHandler();
        public delegate void ClearAllParametersEventHandler();
        #endregion
        #region Enums
        #endregion
        #region Events
        public event AddGraphWindowEventHandler AddGraphWindow;
        public event AddListWindowEventHandler AddListWindow;
        public event DeleteWindowEventHandler DeleteWindow;
        /// <summary>
        /// These two events are static, so one invocation list serves every panel, and disposing an
        /// instance does not remove handlers added here.
        /// </summary>
        public static event ResetDisplayedDataEventHandler ResetDisplayedData;
        public static event ClearAllParametersEventHandler ClearAllParameters;
        #endregion
        #region Variables
        /// <summary>
        /// There is a single decoder for the whole process, created when the type is first
        /// initialized, and every instance subscribes to its parsed-data events.
        /// </summary>
        private static OBD obd = new OBD();
        /// <summary>
        /// Records whether this instance's handlers are attached, because adding the same handler
        /// to an event twice would deliver every update twice.
        /// </summary>
        private bool enabled = false;

        #endregion
        #region Constructors
        public LiveDataControlBase()
        {
        }

        /// <summary>
        /// Runs once, before the type is first used. RcvdMsg is never unsubscribed, so frames keep
        /// being parsed for the life of the process, even when no panel is enabled.
        /// </summary>
        static LiveDataControlBase()
        {
            // static ctor is called once on start

            // get the OBD stuff here
            DynoScanCommon.MessageHandler.RcvdMsg += new DynoScanCommon.MessageHandler.RcvdMsgEventHandler(MessageHandler_RcvdMsg);

            // the shared decoder lives as long as the process
            AppDomain.CurrentDomain.ProcessExit += new EventHandler(CurrentDomain_ProcessExit);
        }
        #endregion
        #region Destructors
        /// <summary>
        /// The decoder is static and shared by every panel, so it is disposed at process exit
        /// rather than when any single instance is finalized.
        /// </summary>
        private static void CurrentDomain_ProcessExit(object sender, EventArgs e)
        {
            LiveDataControlBase.obd.Dispose();
        }


        #endregion
        #region Delegate Methods

        #endregion
        #region Event Handlers
        #endregion
        #region Methods
        /// <summary>
        /// Disposing also runs the Dispose override, which switches live data off before the
        /// control is torn down.
        /// </summary>
        public void Close()
        {
            this.Dispose();
        }
        #endregion
        #region Properties
        public static OBD OBD
        {
            get { return obd; }
        }

        public bool LiveDataEnabled
        {
            get { return enabled; }
            set
            {
                // Returning early on an unchanged value means setting true twice subscribes only
                // once, and OnLiveDataEnabledChanged fires only on a real transition.
                if (value == enabled)
                    return;

                if (value == true)
                {
                    if (enabled == false)
                    {
                        // subscribe to parsed data from the parameter collection manager
                        LiveDataManager.ParsedLiveData += new LiveDataManager.ParsedLiveDataEventHandler(OnParsedLiveData);

                        // subscribe to parsed data from the OBD parser
                        obd.ParsedDataBitmapPid += new OBD.ParsedDataBitmapPidEventHandler(OnParsedDataBitmapPid);
                        obd.ParsedDataDtcPid += new OBD.ParsedDataDtcPidEventHandler(OnParsedDataDtcPid);
                        obd.ParsedDataStatePid += new OBD.ParsedDataStatePidEventHandler(OnParsedDataStatePid);
                        obd.ParsedDataControlPid += new OBD.ParsedDataControlPidEventHandler(OnParsedDataControlPid);

                        obd.ParsedDataMode5 += new OBD.ParsedDataMode5EventHandler(OnParsedDataMode5);
                        obd.ParsedDataMode6 += new OBD.ParsedDataMode6EventHandler(OnParsedDataMode6);
                        obd.ParsedDataMode8 += new OBD.ParsedDataMode8EventHandler(OnParsedDataMode8);
                        obd.ParsedDataMode9 += new OBD.ParsedDataMode9EventHandler(OnParsedDataMode9);

                        // subscribe to the "update request messages" event
                        MessageHandler.UpdateRequestMessages += new MessageHandler.UpdateRequestMessagesEventHandler(OnUpdateRequestMessages);

                        enabled = true;
                    }
                }
                else
                {
                    // unsubscribe from live data events
                    LiveDataManager.ParsedLiveData -= new LiveDataManager.ParsedLiveDataEventHandler(OnParsedLiveData);

                    // unsubscribe from OBD events
                    obd.ParsedDataBitmapPid -= new OBD.ParsedDataBitmapPidEventHandler(OnParsedDataBitmapPid);
                    obd.ParsedDataDtcPid -= new OBD.ParsedDataDtcPidEventHandler(OnParsedDataDtcPid);
                    obd.ParsedDataStatePid -= new OBD.ParsedDataStatePidEventHandler(OnParsedDataStatePid);
                    obd.ParsedDataControlPid -= new OBD.ParsedDataControlPidEventHandler(OnParsedDataControlPid);

                    obd.ParsedDataMode5 -= new OBD.ParsedDataMode5EventHandler(OnParsedDataMode5);
                    obd.ParsedDataMode6 -= new OBD.ParsedDataMode6EventHandler(OnParsedDataMode6);
                    obd.ParsedDataMode8 -= new OBD.ParsedDataMode8EventHandler(OnParsedDataMode8);
                    obd.ParsedDataMode9 -= new OBD.ParsedDataMode9EventHandler(OnParsedDataMode9);

                    // unsubscribe from the "update request messages" event
                    MessageHandler.UpdateRequestMessages -= new MessageHandler.UpdateRequestMessagesEventHandler(OnUpdateRequestMessages);

                    enabled = false;
                }

                // Subclasses are notified only after the subscriptions and the enabled field
                // already match the new state.
                OnLiveDataEnabledChanged(value);
            }
        }
        /// <summary>
        /// The base adds nothing to the collection, and subclasses fill in their selected
        /// parameters.
        /// </summary>
        public virtual void GetSelectedParameters(ref ParameterCollection parameterCollection)
        {

        }
        public virtual void SetFontData(Infragistics.Win.FontData f, Color fontColor)
        {
        }
        /// <summary>
        /// The base has no parameters: it returns null and ignores any assignment.
        /// </summary>
        public virtual Parameter[] Parameters
        {
            get { return null; }
            set { }
        }
        /// <summary>
        /// This and the following empty hooks are what the events subscribed in LiveDataEnabled
        /// invoke, so a subclass overrides only the kinds of data it shows.
        /// </summary>
        protected virtual void OnParsedLiveData(LiveData data)
        {
        }
        protected virtual void OnParsedDataBitmapPid(BitmapPid data)
        {
        }
        protected virtual void OnParsedDataDtcPid(DtcPid data)
        {
        }
        protected virtual void OnParsedDataStatePid(StatePid data)
        {
        }
        protected virtual void OnParsedDataControlPid(ControlPid data)
        {
        }
        protected virtual void OnParsedDataMode5(Mode5Data data)
        {
        }
        protected virtual void OnParsedDataMode6(Mode6Data data)
        {
        }
        protected virtual void OnParsedDataMode8(Mode8Data data)
        {
        }
        protected virtual void OnParsedDataMode9(Mode9Data data)
        {
        }
        protected virtual void OnUpdateRequestMessages()
        {
        }
        protected virtual void OnLiveDataEnabledChanged(bool state)
        {
        }

        /// <summary>
        /// The &amp;&amp; short-circuits, so data is cast to LogData only for a valid parameter,
        /// and a LiveData of another type then throws InvalidCastException. For example, a valid
        /// parameter whose Source equals the data's dataSource returns true, while an invalid
        /// parameter returns false without inspecting data.
        /// </summary>
        public static bool IsMatchingData(LiveData data, Parameter p)
        {
            if (p.Valid && ((LogData)data).dataSource == p.Source)
                return true;
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            // Detaching first stops the static events and shared decoder from calling into a
            // disposed control and from keeping it reachable.
            LiveDataEnabled = false;
            base.Dispose(disposing);
        }

        protected void FireAddGraphWindow()
        {
            // When there are no subscribers, nothing is raised, and the control returned by the
            // handler is discarded.
            if (AddGraphWindow != null)
                AddGraphWindow();
        }
        protected void FireAddListWindow()
        {
            if (AddListWindow != null)
                AddListWindow();
        }
        protected void FireDeleteWindow(Control ctrl)
        {
            if (this.DeleteWindow != null)
                DeleteWindow(ctrl);
        }
        /// <summary>
        /// This is static, so any code can raise it and it reaches every subscriber, whichever
        /// panel added the handler.
        /// </summary>
        public static void FireResetDisplayedData()
        {
            if (ResetDisplayedData != null)
                ResetDisplayedData();
        }
        public static void FireClearAllParameters()
        {
            if (ClearAllParameters != null)
                ClearAllParameters();
        }
        #endregion

        /// <summary>
        /// Called for each frame the message handler receives. The shared decoder then raises its
        /// parsed-data events, which reach only the panels whose live data is enabled.
        /// </summary>
        private static void MessageHandler_RcvdMsg(AdapterFrameIn recvMsg)
        {
            obd.ParseData(recvMsg);
        }
    }
}
