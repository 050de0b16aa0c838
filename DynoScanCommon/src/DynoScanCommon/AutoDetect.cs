namespace DynoScanCommon {
    
    
    /// <summary>Represents the .NET wrapper class for the C++ class AutoDetect.</summary>
    public partial class AutoDetect {
        
        /// <summary>Represents the type of SuccessEventHandler.</summary>
        public delegate void SuccessEventHandler();
        
        /// <summary>Represents the type of LostCommunicationEventHandler.</summary>
        public delegate void LostCommunicationEventHandler();

        /// <summary>Represents the field Success.</summary>
        private static AutoDetect.SuccessEventHandler Success_Event;
        
        /// <summary>Represents the field LostCommunication.</summary>
        private static AutoDetect.LostCommunicationEventHandler LostCommunication_Event;
        
        /// <summary>Represents the field _instance.</summary>
        private static AutoDetect _instance;
        
        /// <summary>Represents the field m_pC.</summary>
        private static unsafe Unmanaged.AutoDetect* m_pC;
        
        /// <summary>Represents the field m_refCount.</summary>
        private static int m_refCount;
        
        /// <summary>Represents the field m_pCB.</summary>
        private static unsafe AutoDetectCb* m_pCB;
        
        /// <summary>Represents the C++ AutoDetectVehicleEnd method.</summary>
        public unsafe void AutoDetectVehicleEnd() {
            // This acts on the one shared static native object, whichever instance the call is
            // made on.
            Module.fkq(m_pC);
        }

        /// <summary>Represents the C++ GetFuelTrimParseMode method.</summary>
        /// <returns>a FuelTrimParseMode instance.</returns>
        public static OBD.FuelTrimParseMode GetFuelTrimParseMode() {
            // This reads the same process-wide flag as OBD.GetFuelTrimParseMode, so the two always
            // agree. The result is only ever 0 or 1.
            return ((OBD.FuelTrimParseMode)(System.Convert.ToInt32(Module.bfx)));
        }

        /// <summary>Represents the method that handles SuccessEvent of C++ class AutoDetect.</summary>
        public static void FireSuccess() {
            // With no subscribers, the success notification is dropped.
            if ((AutoDetect.Success_Event != null)) {
                // Handlers are reached through FormSafeCallback rather than on the caller's
                // thread.
                FormSafeCallback.Invoke(((System.Delegate)(AutoDetect.Success_Event)));
            }
        }
        
        /// <summary>Represents the method that handles LostCommunicationEvent of C++ class AutoDetect.</summary>
        public static void FireLostCommunication() {
            // With no subscribers, the notification is dropped.
            if ((AutoDetect.LostCommunication_Event != null)) {
                FormSafeCallback.Invoke(((System.Delegate)(AutoDetect.LostCommunication_Event)));
            }
        }

        /// <summary>Represents the C++ Instance method.</summary>
        /// <returns>a AutoDetect instance.</returns>
        public static AutoDetect Instance() {
            // Always returns the single object created in the static constructor.
            return AutoDetect._instance;
        }
        
        /// <summary>Initializes the static state and creates the single instance.</summary>
        static unsafe AutoDetect() {
            // Static fields are reset before the instance is created, so the new object sees a
            // null native pointer and a zero count.
            AutoDetect._instance = null;
            AutoDetect.m_pC = null;
            AutoDetect.m_refCount = 0;
            AutoDetect.m_pCB = null;
            AutoDetect._instance = new AutoDetect();
        }
        
        /// <summary>Represents the C++ LostCommunicationFromMessageHandler method.</summary>
        private void LostCommunicationFromMessageHandler() {
            // This pre-check only skips the call. raise_LostCommunication checks again under the
            // type lock, because handlers can be removed in between.
            if ((AutoDetect.LostCommunication_Event != null)) {
                // This runs handlers synchronously on the current thread, not through
                // FormSafeCallback as FireLostCommunication does.
                AutoDetect.raise_LostCommunication();
            }
        }

        /// <summary>Occurs when Success is fired.</summary>
        public static event AutoDetect.SuccessEventHandler Success {
            // On a static member, Synchronized locks the AutoDetect type.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new list, and duplicate handlers are kept.
                AutoDetect.Success_Event = ((AutoDetect.SuccessEventHandler)(System.Delegate.Combine(AutoDetect.Success_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                AutoDetect.Success_Event = ((AutoDetect.SuccessEventHandler)(System.Delegate.Remove(AutoDetect.Success_Event, value)));
            }
        }

        /// <summary>Raises the Success event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_Success() {
            // Runs handlers directly under the type lock.
            if ((AutoDetect.Success_Event != null)) {
                AutoDetect.Success_Event();
            }
        }
        
        /// <summary>Occurs when LostCommunication is fired.</summary>
        public static event AutoDetect.LostCommunicationEventHandler LostCommunication {
            // Locks the AutoDetect type, the same lock used by raise_LostCommunication.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                // Combine builds a new list, and duplicate handlers are kept.
                AutoDetect.LostCommunication_Event = ((AutoDetect.LostCommunicationEventHandler)(System.Delegate.Combine(AutoDetect.LostCommunication_Event, value)));
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                // The field becomes null once the last handler is removed.
                AutoDetect.LostCommunication_Event = ((AutoDetect.LostCommunicationEventHandler)(System.Delegate.Remove(AutoDetect.LostCommunication_Event, value)));
            }
        }
        
        /// <summary>Raises the LostCommunication event.</summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
        protected static void raise_LostCommunication() {
            // Runs handlers directly under the type lock, and an exception from a handler
            // propagates to the caller.
            if ((AutoDetect.LostCommunication_Event != null)) {
                AutoDetect.LostCommunication_Event();
            }
        }
    }
}
