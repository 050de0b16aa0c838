namespace DynoScanCommon {
    
    
    /// <summary>Represents the class for the custom C++ global function __crt_dll_initialize.</summary>
    public class ManagedDllInit {

        /// <summary>Represents the C++ global function __crt_dll_initialize.</summary>
        /// <returns>a System.Int32 instance.</returns>
        public static System.Int32 minitialize() {
            // Starts at 1 and is replaced by the native result. 0 is the value used to report an
            // exception.
            int mret = 1;
            try {
                mret = Module.__crt_dll_initialize();
            }
            catch (System.Exception e) {
                // The exception is swallowed after its message is printed, so callers see only the
                // 0 return.
                System.Console.WriteLine(e.Message);
                mret = 0;
            }
            return mret;
        }

        /// <summary>Represents the C++ global function __crt_dll_terminate.</summary>
        /// <returns>a System.Int32 instance.</returns>
        public static System.Int32 mterminate() {
            // Starts at 1 and is replaced by the native result. 0 is the value used to report an
            // exception.
            int mret = 1;
            try {
                mret = Module.__crt_dll_terminate();
            }
            catch (System.Exception e) {
                // The exception is swallowed and reported only through the 0 return.
                System.Console.WriteLine(e.Message);
                mret = 0;
            }
            return mret;
        }
    }
}
