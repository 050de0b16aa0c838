/*
 * Converts between managed objects and fixed-layout unmanaged records by reading and writing raw
 * values at hard-coded byte offsets. LiveDataInfo works in both directions.
 * AddRawPidBuilderLiveDataInfo allocates a 172-byte record, clears a few fields, fills it from a
 * managed object through Convert, and passes it to Module.fvx. Each PID class derives from
 * LogData, reads its own fields from offset 16 onward, and then hands the same pointer to
 * LogData.Convert for the shared part. The ModeData family holds mode, address and receive time,
 * and its subclasses add containers for per-mode test results.
 */
using System;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;


namespace DynoScanCommon
{
    public partial class LiveDataInfo
    {
        public string name;
        public string nameShort;

        public class English
        {
            /// <summary>
            /// Convert writes the English limits and precision only when this flag is set, and
            /// reads them back only when the record's flag byte is nonzero; otherwise the managed
            /// English fields keep whatever they held.
            /// </summary>
            public bool valid;
            public string strMax;
            public string strMin;
            public float floatMax;
            public float floatMin;
            public int precision;
            public string units;
        }
        public English english;

        public class Metric
        {
            public string strMax;
            public string strMin;
            public float floatMax;
            public float floatMin;
            public int precision;
            public string units;
            /// <summary>
            /// Convert copies exactly 8 bytes in both directions, so this array needs at least 8
            /// elements. A shorter array makes Marshal.Copy throw on the way out and the indexer
            /// throw on the way back.
            /// </summary>
            public byte[] obdSendMsg;
            public int obdSendMsgLen;
            public int bitOffset;
            public int bitLength;
            public float scale;
            public float offset;
        }
        public Metric metric;



        /// <summary>
        /// Delegates to the three-argument Create, supplying Vehicle.VehicleMake and the current
        /// interface from SIO.Instance().
        /// </summary>
        public Boolean Create(DataSource dataSource)
        {
            return Create( dataSource, Vehicle.VehicleMake, SIO.Instance().CurrentInterface );
        }
        unsafe public static void AddRawPidBuilderLiveDataInfo(LiveDataInfo liveDataInfo)
        {
            // The 172-byte block ends exactly where the 24-byte units buffer at 148 ends. The
            // finally frees it only when the clearing steps throw before constructed is set. On
            // success the block is not freed here but passed to Module.fvx once Convert has filled
            // it.
            Unmanaged.LiveDataInfo* liveDataInfoPtr = (Unmanaged.LiveDataInfo*)Module.@new(172u);
            Boolean constructed = false;
            try
            {
                if (liveDataInfoPtr != null)
                {
                    *(int*)((byte*)liveDataInfoPtr + 0) = 0;
                    *(int*)((byte*)liveDataInfoPtr + 4) = 0;
                    *(sbyte*)((byte*)liveDataInfoPtr + 12) = 0;
                    *(sbyte*)((byte*)liveDataInfoPtr + 124) = 0;
                    *(sbyte*)((byte*)liveDataInfoPtr + 148) = 0;
                }
                constructed = true;
            }
            finally
            {
                if (!constructed)
                    Module.delete(liveDataInfoPtr);
            }
            Convert(liveDataInfo, liveDataInfoPtr);
            Module.fvx(liveDataInfoPtr);
        }
        public static void DeleteAllRawPidBuilderLiveDataInfo()
        {
            // Only calls Module.fvy; no managed state is touched.
            Module.fvy();
        }
        /// <summary>
        /// Writes the managed fields into the record and sets the int at 8 to 1 each time. Every
        /// string is copied with a fixed length and its last byte is then forced to zero, so
        /// over-long text is truncated rather than overflowing. Both name offsets, at 0 and 4,
        /// point at the same buffer, so reading the record back gives nameShort equal to name.
        /// </summary>
        unsafe static void Convert(LiveDataInfo s, Unmanaged.LiveDataInfo* d)
        {
            *(int*)((byte*)d + 8) = 1;

            IntPtr tmpPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s.name);
            sbyte* name_Ptr = (sbyte*)tmpPtr.ToPointer();
            sbyte* name_Ptr_Dest = (sbyte*)((byte*)d + 124);
            // The name buffer runs from 124 to 147, and zeroing byte 147 keeps at most 23
            // characters. A 30-character name comes back as its first 23.
            Module.strncpy(name_Ptr_Dest, name_Ptr, 24);
            *(sbyte*)((byte*)d + 147) = 0;
            *(int*)((byte*)d + 4) = (int)((byte*)name_Ptr_Dest - (byte*)d);
            *(int*)((byte*)d + 0) = (int)((byte*)name_Ptr_Dest - (byte*)d);


            // An invalid English section leaves offsets 40 to 48 as allocated, since only the
            // metric values below are always written.
            byte englishValid = (byte)(s.english.valid ? 1 : 0);
            *(byte*)((byte*)d + 12) = englishValid;
            if (englishValid == 1)
            {
                *(float*)((byte*)d + 40) = s.english.floatMax;
                *(float*)((byte*)d + 44) = s.english.floatMin;
                *(int*)((byte*)d + 48) = s.english.precision;
            }

            *(float*)((byte*)d + 80) = s.metric.floatMax;
            *(float*)((byte*)d + 84) = s.metric.floatMin;
            *(int*)((byte*)d + 88) = s.metric.precision;

            tmpPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s.metric.strMax);
            sbyte* strMax_Ptr = (sbyte*)tmpPtr.ToPointer();
            // The strMax buffer spans 56 to 67 and strMin spans 68 to 79. Zeroing the twelfth byte
            // of each limits them to 11 characters, so "12345.678901" is stored as "12345.67890".
            Module.strncpy((sbyte*)((byte*)d + 56), strMax_Ptr, 12);
            *(sbyte*)((byte*)d + 56 + 11) = 0;
            tmpPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s.metric.strMin);
            sbyte* strMin_Ptr = (sbyte*)tmpPtr.ToPointer();
            Module.strncpy((sbyte*)((byte*)d + 68), strMin_Ptr, 12);
            *(sbyte*)((byte*)d + 68 + 11) = 0;
            // Units go into the 24-byte buffer at 148 and the int at 92 is set to its offset, the
            // same pattern as the name.
            tmpPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(s.metric.units);
            sbyte* units_Ptr = (sbyte*)tmpPtr.ToPointer();
            sbyte* units_Ptr_Dest = (sbyte*)((byte*)d + 148);
            // Forcing byte 171 to zero caps units at 23 characters and keeps the string inside the
            // 172-byte block.
            Module.strncpy(units_Ptr_Dest, units_Ptr, 24);
            *(sbyte*)((byte*)d + 148 + 23) = 0;
            *(int*)((byte*)d + 92) = (int)((byte*)units_Ptr_Dest - (byte*)d);

            IntPtr tmpIntPtr1 = new IntPtr((byte*)d + 96);
            // The raw send message occupies 96 to 103, directly before its length at 104. The bit
            // offset, bit length, scale and offset follow and are copied verbatim, not interpreted
            // here.
            System.Runtime.InteropServices.Marshal.Copy(s.metric.obdSendMsg, 0, tmpIntPtr1, 8);
            *(int*)((byte*)d + 104) = s.metric.obdSendMsgLen;
            *(int*)((byte*)d + 108) = s.metric.bitOffset;
            *(int*)((byte*)d + 112) = s.metric.bitLength;
            *(float*)((byte*)d + 116) = s.metric.scale;
            *(float*)((byte*)d + 120) = s.metric.offset;

        }
        /// <summary>
        /// Reads the record back into an existing object, whose english and metric members and
        /// 8-element obdSendMsg must already exist. Limits, precision, scale and offset are plain
        /// numeric reads, while each string is read up to its first zero byte.
        /// </summary>
        unsafe static void Convert(Unmanaged.LiveDataInfo* s, LiveDataInfo d)
        {
            Boolean r = true;
            // The name fields are read through the record offsets stored at 0, 4, 52 and 92, which
            // must lead to null-terminated strings for whichever fields are read.
            d.nameShort = new string((sbyte*)s + *(int*)((byte*)s + 4));
            d.name = new string((sbyte*)s + *(int*)((byte*)s + 0));

            d.english.valid = *(byte*)((byte*)s + 12) != 0;
            // Comparing with r, which is true, is the same as testing the flag directly. The
            // English string limits live at 13 and 25, inside the gap before the floats at 40.
            if (d.english.valid == r)
            {
                d.english.floatMax = *(float*)((byte*)s + 40);
                d.english.floatMin = *(float*)((byte*)s + 44);
                d.english.strMax = new string((sbyte*)((byte*)s + 13));
                d.english.strMin = new string((sbyte*)((byte*)s + 25));
                d.english.precision = *(int*)((byte*)s + 48);
                d.english.units = new string((sbyte*)s + *(int*)((byte*)s + 52));
            }

            d.metric.floatMax = *(float*)((byte*)s + 80);
            d.metric.floatMin = *(float*)((byte*)s + 84);
            d.metric.strMax = new string((sbyte*)((byte*)s + 56));
            d.metric.strMin = new string((sbyte*)((byte*)s + 68));
            d.metric.precision = *(int*)((byte*)s + 88);
            d.metric.units = new string((sbyte*)s + *(int*)((byte*)s + 92));
            for (int i = 0; i < 8; i++)
            {
                d.metric.obdSendMsg[i] = *((byte*)s + 96 + i);
            }
            d.metric.obdSendMsgLen = *(int*)((byte*)s + 104);
            d.metric.bitOffset = *(int*)((byte*)s + 108);
            d.metric.bitLength = *(int*)((byte*)s + 112);
            d.metric.scale = *(float*)((byte*)s + 116);
            d.metric.offset = *(float*)((byte*)s + 120);
        }
    }

    /// <summary>
    /// The state comes from the single byte at 16, where any nonzero value means true.
    /// </summary>
    public class BitmapPid : LogData
    {
        unsafe public BitmapPid(Unmanaged.BitmapPid* d)
        {
            Convert(d, this);
        }
        public BitmapPid()
        {
            state = false;
        }
        public Boolean state;
        unsafe public static void Convert(Unmanaged.BitmapPid* s, BitmapPid d)
        {
            d.state = *((byte*)s + 16) != 0;
            LogData.Convert((Unmanaged.LogData*)s, (LogData)d);
        }
    }

    public class RawPid : LogData
    {
        unsafe public RawPid(Unmanaged.RawPid* d)
        {
            Convert(d, this);
        }
        public RawPid()
        {
            ecuAddr = 0;
            data = new byte[4];
            data.Initialize();
        }
        public byte[] data;
        public byte ecuAddr;
        /// <summary>
        /// data is always replaced by a new 4-byte array filled from offsets 16 to 19, and ecuAddr
        /// is the byte at 20. Any array the caller had assigned is discarded.
        /// </summary>
        unsafe public static void Convert(Unmanaged.RawPid* s, RawPid d)
        {
            d.data = new byte[4];
            d.data.Initialize();
            d.ecuAddr = *((byte*)s + 20);
            IntPtr tmpIntPtr1;
            {
                tmpIntPtr1 = new IntPtr((byte*)s + 16);
            }
            System.Runtime.InteropServices.Marshal.Copy(tmpIntPtr1, d.data, 0, 4);
            LogData.Convert((Unmanaged.LogData*)s, (LogData)d);
        }
    }
    public class DtcPid : LogData
    {
        unsafe public DtcPid(Unmanaged.DtcPid* d)
        {
            Convert(d, this);
        }
        public string dtc;
        public byte ecuAddr;
        public Boolean dtcCausedMil;
        /// <summary>
        /// The DTC text is read from offset 16 up to its zero terminator. ecuAddr is read as a
        /// signed byte and cast back, which keeps the bit pattern: 0xFF is read as -1 and stored as
        /// 255. The MIL flag is any nonzero byte at 23.
        /// </summary>
        unsafe public static void Convert(Unmanaged.DtcPid* s, DtcPid d)
        {
            d.dtc = new string((sbyte*)((byte*)s + 16));
            d.ecuAddr = (byte)*(sbyte*)((byte*)s + 22);
            d.dtcCausedMil = *((byte*)s + 23) != 0;
            LogData.Convert((Unmanaged.LogData*)s, (LogData)d);
        }
    }
    public class StatePid : LogData
    {
        unsafe public StatePid(Unmanaged.StatePid* d)
        {
            Convert(d, this);
        }
        public StatePid()
        {
        }
        /// <summary>
        /// No fields of its own, so only the shared LogData part is copied.
        /// </summary>
        unsafe public static void Convert(Unmanaged.StatePid* s, StatePid d)
        {
            LogData.Convert((Unmanaged.LogData*)s, (LogData)d);
        }
    }
    public class ControlPid : LogData
    {
        unsafe public ControlPid(Unmanaged.ControlPid* d)
        {
            Convert(d, this);
        }
        public ControlPid()
        {
            negativeResponse = 0;
            responseCode = 0;
        }
        public byte negativeResponse;
        public byte responseCode;
        /// <summary>
        /// The two response bytes sit at 16 and 17 and are copied as raw values.
        /// </summary>
        unsafe public static void Convert(Unmanaged.ControlPid* s, ControlPid d)
        {
            d.negativeResponse = *((byte*)s + 16);
            d.responseCode = *((byte*)s + 17);
            LogData.Convert((Unmanaged.LogData*)s, (LogData)d);
        }
    }

    public class ModeData
    {
        /// <summary>
        /// Bytes 2 and 3 are skipped, and the receive time is the int at 4. Casting a negative int
        /// keeps its bits, so -1 becomes 4294967295.
        /// </summary>
        unsafe public ModeData(Unmanaged.ModeData* data)
        {
            this.mode = *((byte*)data + 0);
            this.addr = *((byte*)data + 1);
            this.recvTime = (UInt32)(*(Int32*)((byte*)data + 4));
        }
        public ModeData() { }
        public byte mode;
        public byte addr;
        public UInt32 recvTime;
    };

    public class Mode4Data : ModeData
    {
        /// <summary>
        /// Adds nothing to the base record, so only mode, address and receive time are read.
        /// </summary>
        unsafe public Mode4Data(Unmanaged.Mode4Data* data)
            : base( (Unmanaged.ModeData*)data)
        {
            // do nothing
        }
        public Mode4Data() { }
    }

    public partial class Mode5Data : ModeData
    {
        public byte testID;
        public byte O2Sensor;
        public byte[] binary;

        /// <summary>
        /// Plain container with no conversion code here; supported and testResult are left null
        /// until something assigns them.
        /// </summary>
        public class Data
        {
            public byte[] supported;
            public class TestResult
            {
                public string testValue;
                public string min;
                public string max;
                public string units;
                public int testValueScaled;
            }
            public TestResult testResult;
        }
        public Data data;
    };

    public partial class Mode6Data : ModeData
    {
        public byte testID;
        public byte OBDMID;
        public class Data
        {
            public byte[] supported;
            public class TestResult
            {
                /// <summary>
                /// As in LiveDataInfo, only the English side carries a valid flag, and the metric
                /// side has none.
                /// </summary>
                public class English
                {
                    public Boolean valid;
                    public string value;
                    public string min;
                    public string max;
                    public string units;
                }
                public English english;

                public class Metric
                {
                    public string value;
                    public string min;
                    public string max;
                    public string units;
                }
                public Metric metric;
            }
            public TestResult testResult;
        }
        public Data data;
    };

    public partial class Mode8Data : ModeData
    {
        public byte testID;
        /// <summary>
        /// Holds the supported bitmap and raw data bytes as separate arrays, both null until
        /// assigned.
        /// </summary>
        public class Data
        {
            public byte[] supported;
            public byte[] dataBytes;
        }
        public Data data;
    };

    public partial class Mode9Data : ModeData
    {
        public byte infoType;
        public byte dataItem;
        public byte messageCount;
        public Boolean isDataCAN;
        public class Data
        {
            public byte[] supported;
            /// <summary>
            /// A single Info holds both a string and a number, so callers must know which one a
            /// given infoType fills.
            /// </summary>
            public class Info
            {
                public string str;
                public UInt32 num;
            }
            public Info info;
        }
        public Data data;
    };
}
