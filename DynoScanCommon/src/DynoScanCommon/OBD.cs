namespace DynoScanCommon {
    
    
    /// <summary>Represents the .NET wrapper class for the C++ class OBD.</summary>
    public partial class OBD : ManagedBase, System.IDisposable {
        
        /// <summary>Represents the scale used for managed values.</summary>
        public const int MANAGED_SCALE = 1000;
        
        /// <summary>Represents the type of FuelTrimParseMode.</summary>
        public enum FuelTrimParseMode : int {
            
            /// <summary>Represents the enum.</summary>
            BYTE_2_MODE = 1,
            
            /// <summary>Represents the enum.</summary>
            BYTE_1_MODE = 0,
        }
        
        /// <summary>Represents the type of ParsedDataRawPidEventHandler.</summary>
        public delegate void ParsedDataRawPidEventHandler(RawPid __unnamed000);
        
        /// <summary>Represents the type of ParsedDataLiveDataEventHandler.</summary>
        public delegate void ParsedDataLiveDataEventHandler(LiveData __unnamed000);
        
        /// <summary>Represents the type of ParsedDataBitmapPidEventHandler.</summary>
        public delegate void ParsedDataBitmapPidEventHandler(BitmapPid __unnamed000);
        
        /// <summary>Represents the type of ParsedDataDtcPidEventHandler.</summary>
        public delegate void ParsedDataDtcPidEventHandler(DtcPid __unnamed000);
        
        /// <summary>Represents the type of ParsedDataStatePidEventHandler.</summary>
        public delegate void ParsedDataStatePidEventHandler(StatePid __unnamed000);
        
        /// <summary>Represents the type of ParsedDataControlPidEventHandler.</summary>
        public delegate void ParsedDataControlPidEventHandler(ControlPid __unnamed000);
        
        /// <summary>Represents the type of ParsedDataMode5EventHandler.</summary>
        public delegate void ParsedDataMode5EventHandler(Mode5Data __unnamed000);
        
        /// <summary>Represents the type of ParsedDataMode6EventHandler.</summary>
        public delegate void ParsedDataMode6EventHandler(Mode6Data __unnamed000);
        
        /// <summary>Represents the type of ParsedDataMode8EventHandler.</summary>
        public delegate void ParsedDataMode8EventHandler(Mode8Data __unnamed000);
        
        /// <summary>Represents the type of ParsedDataMode9EventHandler.</summary>
        public delegate void ParsedDataMode9EventHandler(Mode9Data __unnamed000);
        
        /// <summary>Represents the field ParsedDataRawPid.</summary>
        private OBD.ParsedDataRawPidEventHandler ParsedDataRawPid_Event;
        
        /// <summary>Represents the field ParsedDataLiveData.</summary>
        private OBD.ParsedDataLiveDataEventHandler ParsedDataLiveData_Event;
        
        /// <summary>Represents the field ParsedDataBitmapPid.</summary>
        private OBD.ParsedDataBitmapPidEventHandler ParsedDataBitmapPid_Event;
        
        /// <summary>Represents the field ParsedDataDtcPid.</summary>
        private OBD.ParsedDataDtcPidEventHandler ParsedDataDtcPid_Event;
        
        /// <summary>Represents the field ParsedDataStatePid.</summary>
        private OBD.ParsedDataStatePidEventHandler ParsedDataStatePid_Event;
        
        /// <summary>Represents the field ParsedDataControlPid.</summary>
        private OBD.ParsedDataControlPidEventHandler ParsedDataControlPid_Event;
        
        /// <summary>Represents the field ParsedDataMode5.</summary>
        private OBD.ParsedDataMode5EventHandler ParsedDataMode5_Event;
        
        /// <summary>Represents the field ParsedDataMode6.</summary>
        private OBD.ParsedDataMode6EventHandler ParsedDataMode6_Event;
        
        /// <summary>Represents the field ParsedDataMode8.</summary>
        private OBD.ParsedDataMode8EventHandler ParsedDataMode8_Event;
        
        /// <summary>Represents the field ParsedDataMode9.</summary>
        private OBD.ParsedDataMode9EventHandler ParsedDataMode9_Event;
        
        /// <summary>Represents the field m_client.</summary>
        private unsafe COBDClientImpl* m_client;
        
        /// <summary>Represents the field m_pC.</summary>
        private unsafe Unmanaged.COBD* m_pC;
        
        /// <summary>Represents the field disposed.</summary>
        private bool disposed;
        
        /// <summary>Releases the wrapper and the underlying C++ object.</summary>
        public virtual void Dispose() {
            // Dispose(true) must run before SuppressFinalize so the finalizer is switched off only
            // after native cleanup has been attempted. A finalizer that runs later would otherwise
            // try to release the C++ object a second time.
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        
        /// <summary>Handles changing the fuel trim parse mode.</summary>
        /// <param name="mode">a FuelTrimParseMode parameter.</param>
        public static void SetFuelTrimParseMode(OBD.FuelTrimParseMode mode) {
            // Any mode other than BYTE_1_MODE sets the shared flag to true, including integer
            // values outside the enum. The flag is process-wide and is also read by
            // AutoDetect.GetFuelTrimParseMode, so this call affects every OBD instance.
            Module.bfx = (mode != OBD.FuelTrimParseMode.BYTE_1_MODE);
        }
        
        /// <summary>Handles retrieving the fuel trim parse mode.</summary>
        /// <returns>a FuelTrimParseMode instance.</returns>
        public static OBD.FuelTrimParseMode GetFuelTrimParseMode() {
            // Convert.ToInt32 maps the flag to 0 or 1, so only the two declared enum values can
            // come back. For example, setting BYTE_2_MODE stores true and reads back as 1, which
            // is BYTE_2_MODE. Setting (FuelTrimParseMode)5 also reads back as BYTE_2_MODE.
            return ((OBD.FuelTrimParseMode)(System.Convert.ToInt32(Module.bfx)));
        }
        
        /// <summary>Represents the method that handles ParsedDataRawPidEvent of C++ class OBD.</summary>
        /// <param name="pData">a RawPid parameter.</param>
        public static unsafe void FireParsedDataRawPid(RawPid pData, cx* ptr) {
            // ptr must point at an int that holds the GCHandle value for the owning OBD. The
            // handle's Target is cast straight to OBD, so ptr is required to be a live handle for
            // this class.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the data is dropped and nothing is dispatched.
            if ((((OBD)(checkHandle.Target)).ParsedDataRawPid_Event != null)) {
                // The handle is rebuilt from the same int, so it resolves to the same OBD read by
                // the check above.
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Handlers are handed to FormSafeCallback with the data boxed as object, instead
                // of being called directly on the caller's thread as raise_ParsedDataRawPid does.
                // The delegate's parameter type has to match pData.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataRawPid_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataLiveDataEvent of C++ class OBD.</summary>
        /// <param name="pData">a LiveData parameter.</param>
        public static unsafe void FireParsedDataLiveData(LiveData pData, cx* ptr) {
            // ptr must point at an int that holds the GCHandle value for the owning OBD. The
            // Target is cast to OBD without a check.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the LiveData is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataLiveData_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than a direct call, and pData is
                // passed as the single object argument.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataLiveData_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataBitmapPidEvent of C++ class OBD.</summary>
        /// <param name="pData">a BitmapPid parameter.</param>
        public static unsafe void FireParsedDataBitmapPid(BitmapPid pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the BitmapPid is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataBitmapPid_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataBitmapPid_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataDtcPidEvent of C++ class OBD.</summary>
        /// <param name="pData">a DtcPid parameter.</param>
        public static unsafe void FireParsedDataDtcPid(DtcPid pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the DtcPid is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataDtcPid_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataDtcPid_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataStatePidEvent of C++ class OBD.</summary>
        /// <param name="pData">a StatePid parameter.</param>
        public static unsafe void FireParsedDataStatePid(StatePid pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the StatePid is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataStatePid_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataStatePid_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataControlPidEvent of C++ class OBD.</summary>
        /// <param name="pData">a ControlPid parameter.</param>
        public static unsafe void FireParsedDataControlPid(ControlPid pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the ControlPid is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataControlPid_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataControlPid_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataMode5Event of C++ class OBD.</summary>
        /// <param name="pData">a Mode5Data parameter.</param>
        public static unsafe void FireParsedDataMode5(Mode5Data pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the Mode5Data is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataMode5_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataMode5_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataMode6Event of C++ class OBD.</summary>
        /// <param name="pData">a Mode6Data parameter.</param>
        public static unsafe void FireParsedDataMode6(Mode6Data pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the Mode6Data is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataMode6_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataMode6_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataMode8Event of C++ class OBD.</summary>
        /// <param name="pData">a Mode8Data parameter.</param>
        public static unsafe void FireParsedDataMode8(Mode8Data pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the Mode8Data is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataMode8_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataMode8_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Represents the method that handles ParsedDataMode9Event of C++ class OBD.</summary>
        /// <param name="pData">a Mode9Data parameter.</param>
        public static unsafe void FireParsedDataMode9(Mode9Data pData, cx* ptr) {
            // The int behind ptr is read as the GCHandle of the OBD that owns this callback.
            System.Runtime.InteropServices.GCHandle checkHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
            // With no subscribers, the Mode9Data is dropped.
            if ((((OBD)(checkHandle.Target)).ParsedDataMode9_Event != null)) {
                System.Runtime.InteropServices.GCHandle invokeHandle = ((System.Runtime.InteropServices.GCHandle)(new System.IntPtr(*(((int*)(ptr))))));
                // Dispatch goes through FormSafeCallback rather than invoking the handler on the
                // calling thread.
                FormSafeCallback.Invoke(((System.Delegate)(((OBD)(invokeHandle.Target)).ParsedDataMode9_Event)), ((object)(pData)));
            }
        }
        
        /// <summary>Occurs when ParsedDataRawPid is fired.</summary>
        public event OBD.ParsedDataRawPidEventHandler ParsedDataRawPid {
            // Synchronized on an instance member locks this OBD object, so add, remove and
            // raise_ParsedDataRawPid are serialized against each other.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine returns a new delegate, so a reader holding the old one still
                // sees a complete list. Adding the same handler twice makes it run twice.
                this.ParsedDataRawPid_Event = ((OBD.ParsedDataRawPidEventHandler)(System.Delegate.Combine(this.ParsedDataRawPid_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Remove drops only the last matching entry. Removing the final handler leaves the
                // field null, which the null checks treat as having no subscribers.
                this.ParsedDataRawPid_Event = ((OBD.ParsedDataRawPidEventHandler)(System.Delegate.Remove(this.ParsedDataRawPid_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataLiveData is fired.</summary>
        public event OBD.ParsedDataLiveDataEventHandler ParsedDataLiveData {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataLiveData_Event = ((OBD.ParsedDataLiveDataEventHandler)(System.Delegate.Combine(this.ParsedDataLiveData_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataLiveData_Event = ((OBD.ParsedDataLiveDataEventHandler)(System.Delegate.Remove(this.ParsedDataLiveData_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataBitmapPid is fired.</summary>
        public event OBD.ParsedDataBitmapPidEventHandler ParsedDataBitmapPid {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataBitmapPid_Event = ((OBD.ParsedDataBitmapPidEventHandler)(System.Delegate.Combine(this.ParsedDataBitmapPid_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataBitmapPid_Event = ((OBD.ParsedDataBitmapPidEventHandler)(System.Delegate.Remove(this.ParsedDataBitmapPid_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataDtcPid is fired.</summary>
        public event OBD.ParsedDataDtcPidEventHandler ParsedDataDtcPid {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataDtcPid_Event = ((OBD.ParsedDataDtcPidEventHandler)(System.Delegate.Combine(this.ParsedDataDtcPid_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataDtcPid_Event = ((OBD.ParsedDataDtcPidEventHandler)(System.Delegate.Remove(this.ParsedDataDtcPid_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataStatePid is fired.</summary>
        public event OBD.ParsedDataStatePidEventHandler ParsedDataStatePid {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataStatePid_Event = ((OBD.ParsedDataStatePidEventHandler)(System.Delegate.Combine(this.ParsedDataStatePid_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataStatePid_Event = ((OBD.ParsedDataStatePidEventHandler)(System.Delegate.Remove(this.ParsedDataStatePid_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataControlPid is fired.</summary>
        public event OBD.ParsedDataControlPidEventHandler ParsedDataControlPid {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataControlPid_Event = ((OBD.ParsedDataControlPidEventHandler)(System.Delegate.Combine(this.ParsedDataControlPid_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataControlPid_Event = ((OBD.ParsedDataControlPidEventHandler)(System.Delegate.Remove(this.ParsedDataControlPid_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataMode5 is fired.</summary>
        public event OBD.ParsedDataMode5EventHandler ParsedDataMode5 {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataMode5_Event = ((OBD.ParsedDataMode5EventHandler)(System.Delegate.Combine(this.ParsedDataMode5_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataMode5_Event = ((OBD.ParsedDataMode5EventHandler)(System.Delegate.Remove(this.ParsedDataMode5_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataMode6 is fired.</summary>
        public event OBD.ParsedDataMode6EventHandler ParsedDataMode6 {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataMode6_Event = ((OBD.ParsedDataMode6EventHandler)(System.Delegate.Combine(this.ParsedDataMode6_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataMode6_Event = ((OBD.ParsedDataMode6EventHandler)(System.Delegate.Remove(this.ParsedDataMode6_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataMode8 is fired.</summary>
        public event OBD.ParsedDataMode8EventHandler ParsedDataMode8 {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataMode8_Event = ((OBD.ParsedDataMode8EventHandler)(System.Delegate.Combine(this.ParsedDataMode8_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataMode8_Event = ((OBD.ParsedDataMode8EventHandler)(System.Delegate.Remove(this.ParsedDataMode8_Event, value)));
            }
        }

        /// <summary>Occurs when ParsedDataMode9 is fired.</summary>
        public event OBD.ParsedDataMode9EventHandler ParsedDataMode9 {
            // Locks this OBD object, shared with the other synchronized accessors and raise
            // methods.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new invocation list, and duplicate handlers are kept.
                this.ParsedDataMode9_Event = ((OBD.ParsedDataMode9EventHandler)(System.Delegate.Combine(this.ParsedDataMode9_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                this.ParsedDataMode9_Event = ((OBD.ParsedDataMode9EventHandler)(System.Delegate.Remove(this.ParsedDataMode9_Event, value)));
            }
        }

        /// <summary>Raises the ParsedDataRawPid event.</summary>
        /// <param name="i1">A RawPid that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataRawPid(RawPid i1) {
            // Handlers run on the caller's thread while the lock on this object is held, unlike
            // FireParsedDataRawPid. A handler that waits on another thread which subscribes to or
            // unsubscribes from this object can therefore block.
            if ((this.ParsedDataRawPid_Event != null)) {
                // An exception from any handler stops the remaining handlers and propagates to the
                // caller.
                this.ParsedDataRawPid_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataLiveData event.</summary>
        /// <param name="i1">A LiveData that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataLiveData(LiveData i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataLiveData_Event != null)) {
                this.ParsedDataLiveData_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataBitmapPid event.</summary>
        /// <param name="i1">A BitmapPid that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataBitmapPid(BitmapPid i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataBitmapPid_Event != null)) {
                this.ParsedDataBitmapPid_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataDtcPid event.</summary>
        /// <param name="i1">A DtcPid that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataDtcPid(DtcPid i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataDtcPid_Event != null)) {
                this.ParsedDataDtcPid_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataStatePid event.</summary>
        /// <param name="i1">A StatePid that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataStatePid(StatePid i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataStatePid_Event != null)) {
                this.ParsedDataStatePid_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataControlPid event.</summary>
        /// <param name="i1">A ControlPid that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataControlPid(ControlPid i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataControlPid_Event != null)) {
                this.ParsedDataControlPid_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataMode5 event.</summary>
        /// <param name="i1">A Mode5Data that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataMode5(Mode5Data i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataMode5_Event != null)) {
                this.ParsedDataMode5_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataMode6 event.</summary>
        /// <param name="i1">A Mode6Data that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataMode6(Mode6Data i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataMode6_Event != null)) {
                this.ParsedDataMode6_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataMode8 event.</summary>
        /// <param name="i1">A Mode8Data that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataMode8(Mode8Data i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataMode8_Event != null)) {
                this.ParsedDataMode8_Event(i1);
            }
        }
        
        /// <summary>Raises the ParsedDataMode9 event.</summary>
        /// <param name="i1">A Mode9Data that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected void raise_ParsedDataMode9(Mode9Data i1) {
            // Handlers run synchronously under the object lock, without going through
            // FormSafeCallback.
            if ((this.ParsedDataMode9_Event != null)) {
                this.ParsedDataMode9_Event(i1);
            }
        }
    }
}
