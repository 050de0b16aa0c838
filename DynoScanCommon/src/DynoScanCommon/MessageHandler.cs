/*
 * Wraps a native message handler that is reached only through the static pointer m_pC. The request
 * methods pass that pointer to Module functions. The boolean properties read and write single
 * bytes at fixed offsets of the native object. Notifications go out through static multicast
 * delegates: the Fire methods hand them to FormSafeCallback.Invoke, and the raise_ methods call
 * them directly under the type lock. The static constructor builds the one shared instance, but
 * m_pC must point at the native object before any request, property or Fire method is used.
 */
namespace DynoScanCommon {
    
    
    /// <summary>Represents the .NET wrapper class for the C++ class MessageHandler.</summary>
    public partial class MessageHandler : ManagedBase {
        
        /// <summary>Represents the type of LostCommunicationEventHandler.</summary>
        public delegate void LostCommunicationEventHandler();
        
        /// <summary>Represents the type of CommunicationFailedEventHandler.</summary>
        public delegate void CommunicationFailedEventHandler(ObdMsg pMsg);
        
        /// <summary>Represents the type of RcvdMsgEventHandler.</summary>
        public delegate void RcvdMsgEventHandler(AdapterFrameIn pRecvMsg);
        
        /// <summary>Represents the type of UpdateRequestMessagesEventHandler.</summary>
        public delegate void UpdateRequestMessagesEventHandler();
        
        /// <summary>Represents the type of SamplingEnableChangedEventHandler.</summary>
        public delegate void SamplingEnableChangedEventHandler();
        
        /// <summary>Represents the field LostCommunication.</summary>
        private static MessageHandler.LostCommunicationEventHandler LostCommunication_Event;
        
        /// <summary>Represents the field CommunicationFailed.</summary>
        private static MessageHandler.CommunicationFailedEventHandler CommunicationFailed_Event;
        
        /// <summary>Represents the field RcvdMsg.</summary>
        private static MessageHandler.RcvdMsgEventHandler RcvdMsg_Event;
        
        /// <summary>Represents the field UpdateRequestMessages.</summary>
        private static MessageHandler.UpdateRequestMessagesEventHandler UpdateRequestMessages_Event;
        
        /// <summary>Represents the field SamplingEnableChanged.</summary>
        private static MessageHandler.SamplingEnableChangedEventHandler SamplingEnableChanged_Event;
        
        /// <summary>Represents the field _instance.</summary>
        private static MessageHandler _instance;
        
        /// <summary>Represents the field m_pC.</summary>
        private static unsafe Unmanaged.MessageHandler* m_pC;
        
        /// <summary>Represents the field m_refCount.</summary>
        private static int m_refCount;
        
        /// <summary>Represents the field m_client.</summary>
        private static unsafe MessageHandlerClientImpl* m_client;
        
        /// <summary>Represents the C++ DeleteAllMessages method.</summary>
        public unsafe void DeleteAllMessages() {
            // Passes only the shared native pointer. Because m_pC is static, every MessageHandler
            // reference acts on the same native object.
            Module.foe(m_pC);
        }

        /// <summary>Represents the C++ RequestPowerTrainFreeze method.</summary>
        /// <param name="pid">a System.Byte parameter.</param>
        /// <param name="frame">a System.Byte parameter.</param>
        /// <param name="interval">a System.UInt16 parameter.</param>
        public unsafe void RequestPowerTrainFreeze(System.Byte pid, System.Byte frame, System.UInt16 interval) {
            // In the default unchecked context, the ushort-to-short cast keeps the 16 bits, so an
            // interval of 40000 arrives as -25536; pid and frame pass through unchanged.
            Module.foi(m_pC, pid, frame, ((short)(interval)));
        }

        /// <summary>Represents the C++ RequestStoredTroubleCodes method.</summary>
        public unsafe void RequestStoredTroubleCodes() {
            // Each request method below follows the same pattern: one Module call with m_pC plus
            // any byte arguments, with no result returned and no state kept on the managed side.
            Module.foj(m_pC);
        }
        
        /// <summary>Represents the C++ RequestPendingTroubleCodes method.</summary>
        public unsafe void RequestPendingTroubleCodes() {
            Module.fol(m_pC);
        }
        
        /// <summary>Represents the C++ RequestClearTroubleCodes method.</summary>
        public unsafe void RequestClearTroubleCodes() {
            Module.fok(m_pC);
        }

        /// <summary>Represents the C++ RequestOxygenSensorResults method.</summary>
        /// <param name="testID">a System.Byte parameter.</param>
        /// <param name="sensor">a System.Byte parameter.</param>
        public unsafe void RequestOxygenSensorResults(System.Byte testID, System.Byte sensor) {
            // Both bytes are forwarded in the order received: testID first, then sensor.
            Module.fom(m_pC, testID, sensor);
        }

        /// <summary>Represents the C++ RequestTestResultsNonCont method.</summary>
        /// <param name="testID">a System.Byte parameter.</param>
        public unsafe void RequestTestResultsNonCont(System.Byte testID) {
            Module.fon(m_pC, testID);
        }

        /// <summary>Represents the C++ RequestVehicleInformation method.</summary>
        /// <param name="infoType">a System.Byte parameter.</param>
        public unsafe void RequestVehicleInformation(System.Byte infoType) {
            Module.fop(m_pC, infoType);
        }

        /// <summary>Represents the method that handles UpdateRequestMessagesEvent of C++ class MessageHandler.</summary>
        public static unsafe void FireUpdateRequestMessages() {
            // Makes the same native call as DeleteAllMessages before notifying, so subscribers run
            // only after that call has returned.
            Module.foe(m_pC);
            if ((MessageHandler.UpdateRequestMessages_Event != null)) {
                // The delegate is handed to FormSafeCallback.Invoke rather than called directly,
                // unlike raise_UpdateRequestMessages, and this method takes no lock.
                FormSafeCallback.Invoke(((System.Delegate)(MessageHandler.UpdateRequestMessages_Event)));
            }
        }
        
        /// <summary>Represents the C++ LostCommuicationErrorEnable method.</summary>
        public unsafe System.Boolean LostCommuicationErrorEnable {
            // Write-only flag stored as one byte at offset 16 of the native object. The setter is
            // per instance but goes through the static pointer, so all instances change the same
            // byte.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                *(((bool*)(((((byte*)(m_pC))) + 16)))) = value;
            }
        }
        
        /// <summary>Represents the C++ CommunicationEnable method.</summary>
        public static unsafe System.Boolean CommunicationEnable {
            // Byte offset 12 holds this flag; the offsets used here (12, 14, 15, 16) must match
            // the native object's layout, or the wrong field is overwritten.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                *(((bool*)(((((byte*)(m_pC))) + 12)))) = value;
            }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                // Any nonzero byte reads as true, so a native value of 0x02 yields true, while
                // writing true from here stores 1.
                return (*((((byte*)(m_pC))) + 12) != 0);
            }
        }

        /// <summary>Represents the C++ SamplingEnable method.</summary>
        public static unsafe System.Boolean SamplingEnable {
            // Byte offset 14 holds the sampling flag.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                *(((bool*)(((((byte*)(m_pC))) + 14)))) = value;
                // The change event fires after the byte is written, so handlers that read
                // SamplingEnable see the new value. It fires on every set, even when the value is
                // unchanged.
                if ((MessageHandler.SamplingEnableChanged_Event != null)) {
                    FormSafeCallback.Invoke(((System.Delegate)(MessageHandler.SamplingEnableChanged_Event)));
                }
            }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                return (*((((byte*)(m_pC))) + 14) != 0);
            }
        }

        /// <summary>Represents the C++ FastSampling method.</summary>
        public static unsafe System.Boolean FastSampling {
            // Byte offset 15 holds this flag. Setting it raises no event, unlike SamplingEnable.
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            set {
                *(((bool*)(((((byte*)(m_pC))) + 15)))) = value;
            }
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
            get {
                // As with the other flags, any nonzero byte counts as true.
                return (*((((byte*)(m_pC))) + 15) != 0);
            }
        }

        /// <summary>Represents the C++ Instance method.</summary>
        /// <returns>a MessageHandler instance.</returns>
        public static MessageHandler Instance() {
            // Returns the object made by the static constructor, which runs before the first
            // access to any static member, so this is not null once the constructor has finished.
            return MessageHandler._instance;
        }

        /// <summary>Initializes the static state and creates the single instance.</summary>
        static unsafe MessageHandler() {
            // Fields are reset explicitly before the instance is built, so the instance
            // constructor starts from null pointers and a zero count.
            MessageHandler._instance = null;
            MessageHandler.m_pC = null;
            MessageHandler.m_refCount = 0;
            MessageHandler.m_client = null;
            // Created last, after every static field has its starting value.
            MessageHandler._instance = new MessageHandler();
        }

        /// <summary>Occurs when LostCommunication is fired.</summary>
        public static event MessageHandler.LostCommunicationEventHandler LostCommunication {
            // Synchronized on a static accessor locks on the type itself, so add, remove and every
            // raise_ method in this class serialize against one another.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Delegate.Combine with a null list returns just the new handler; adding the same
                // handler twice makes it run twice.
                MessageHandler.LostCommunication_Event = ((MessageHandler.LostCommunicationEventHandler)(System.Delegate.Combine(MessageHandler.LostCommunication_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // Removing the last handler leaves null, which is what the null checks before each
                // invocation rely on. Removing a handler that was never added leaves the list as
                // it is.
                MessageHandler.LostCommunication_Event = ((MessageHandler.LostCommunicationEventHandler)(System.Delegate.Remove(MessageHandler.LostCommunication_Event, value)));
            }
        }

        /// <summary>Raises the LostCommunication event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_LostCommunication() {
            if ((MessageHandler.LostCommunication_Event != null)) {
                // Handlers run on the calling thread while the type lock is held, so other
                // threads' add, remove and raise calls wait until all handlers return.
                MessageHandler.LostCommunication_Event();
            }
        }
        
        /// <summary>Occurs when CommunicationFailed is fired.</summary>
        public static event MessageHandler.CommunicationFailedEventHandler CommunicationFailed {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Same combine pattern, for handlers that take the ObdMsg.
                MessageHandler.CommunicationFailed_Event = ((MessageHandler.CommunicationFailedEventHandler)(System.Delegate.Combine(MessageHandler.CommunicationFailed_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                MessageHandler.CommunicationFailed_Event = ((MessageHandler.CommunicationFailedEventHandler)(System.Delegate.Remove(MessageHandler.CommunicationFailed_Event, value)));
            }
        }
        
        /// <summary>Raises the CommunicationFailed event.</summary>
        /// <param name="i1">A ObdMsg that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_CommunicationFailed(ObdMsg i1) {
            if ((MessageHandler.CommunicationFailed_Event != null)) {
                // Every subscribed handler receives the same ObdMsg object.
                MessageHandler.CommunicationFailed_Event(i1);
            }
        }
        
        /// <summary>Occurs when RcvdMsg is fired.</summary>
        public static event MessageHandler.RcvdMsgEventHandler RcvdMsg {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Same combine pattern, for received-frame handlers.
                MessageHandler.RcvdMsg_Event = ((MessageHandler.RcvdMsgEventHandler)(System.Delegate.Combine(MessageHandler.RcvdMsg_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                MessageHandler.RcvdMsg_Event = ((MessageHandler.RcvdMsgEventHandler)(System.Delegate.Remove(MessageHandler.RcvdMsg_Event, value)));
            }
        }
        
        /// <summary>Raises the RcvdMsg event.</summary>
        /// <param name="i1">A AdapterFrameIn that represents the i1 parameter.</param>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_RcvdMsg(AdapterFrameIn i1) {
            if ((MessageHandler.RcvdMsg_Event != null)) {
                // Each handler gets the same AdapterFrameIn. If one handler throws, the handlers
                // after it in the list do not run.
                MessageHandler.RcvdMsg_Event(i1);
            }
        }
        
        /// <summary>Occurs when UpdateRequestMessages is fired.</summary>
        public static event MessageHandler.UpdateRequestMessagesEventHandler UpdateRequestMessages {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // UpdateRequestMessages is raised either here directly or through
                // FireUpdateRequestMessages, and only the Fire path makes the native call first.
                MessageHandler.UpdateRequestMessages_Event = ((MessageHandler.UpdateRequestMessagesEventHandler)(System.Delegate.Combine(MessageHandler.UpdateRequestMessages_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                MessageHandler.UpdateRequestMessages_Event = ((MessageHandler.UpdateRequestMessagesEventHandler)(System.Delegate.Remove(MessageHandler.UpdateRequestMessages_Event, value)));
            }
        }
        
        /// <summary>Raises the UpdateRequestMessages event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_UpdateRequestMessages() {
            if ((MessageHandler.UpdateRequestMessages_Event != null)) {
                // Unlike FireUpdateRequestMessages, this path makes no native call before
                // invoking.
                MessageHandler.UpdateRequestMessages_Event();
            }
        }
        
        /// <summary>Occurs when SamplingEnableChanged is fired.</summary>
        public static event MessageHandler.SamplingEnableChangedEventHandler SamplingEnableChanged {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // The SamplingEnable setter notifies these subscribers through
                // FormSafeCallback.Invoke, not through raise_SamplingEnableChanged.
                MessageHandler.SamplingEnableChanged_Event = ((MessageHandler.SamplingEnableChangedEventHandler)(System.Delegate.Combine(MessageHandler.SamplingEnableChanged_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                MessageHandler.SamplingEnableChanged_Event = ((MessageHandler.SamplingEnableChangedEventHandler)(System.Delegate.Remove(MessageHandler.SamplingEnableChanged_Event, value)));
            }
        }
        
        /// <summary>Raises the SamplingEnableChanged event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_SamplingEnableChanged() {
            if ((MessageHandler.SamplingEnableChanged_Event != null)) {
                // Calls the handlers directly under the type lock, without going through
                // FormSafeCallback.
                MessageHandler.SamplingEnableChanged_Event();
            }
        }
    }
}
