using System;
using System.Runtime.InteropServices;
using DynoC2cli;

/// <summary>
/// The native types the wrappers point at, with the byte offsets the wrappers read and write.
/// Unmanaged and Module stand in the global namespace, as the native layer of a mixed assembly
/// does, so the wrappers reach them from DynoScanCommon and PdbReader with or without
/// "using DynoC2cli". Other parts of the native layer add their own partial pieces (each piece
/// that uses pointers declares itself unsafe). Pointers are pointer-sized, so a record holding
/// one is laid out for the process it runs in; records the wrappers read at fixed offsets keep
/// pointers out of those offsets.
/// </summary>
public static unsafe partial class Unmanaged
{
	/// <summary>172 bytes. The string pointers at 0, 4, 52 and 92 are kept as offsets from the
	/// start of the record (the name and units buffers live inside it), so they fit in 4 bytes on
	/// any platform.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 172)]
	public struct LiveDataInfo
	{
		[FieldOffset(0)] public int name;
		[FieldOffset(4)] public int nameShort;
		[FieldOffset(8)] public int metricValid;
		[FieldOffset(12)] public byte englishValid;
		[FieldOffset(13)] public fixed sbyte englishStrMax[12];
		[FieldOffset(25)] public fixed sbyte englishStrMin[12];
		[FieldOffset(40)] public float englishMax;
		[FieldOffset(44)] public float englishMin;
		[FieldOffset(48)] public int englishPrecision;
		[FieldOffset(52)] public int englishUnits;
		[FieldOffset(56)] public fixed sbyte metricStrMax[12];
		[FieldOffset(68)] public fixed sbyte metricStrMin[12];
		[FieldOffset(80)] public float metricMax;
		[FieldOffset(84)] public float metricMin;
		[FieldOffset(88)] public int metricPrecision;
		[FieldOffset(92)] public int metricUnits;
		[FieldOffset(96)] public fixed byte obdSendMsg[8];
		[FieldOffset(104)] public int sendLen;
		[FieldOffset(108)] public int bitOffset;
		[FieldOffset(112)] public int bitLength;
		[FieldOffset(116)] public float scale;
		[FieldOffset(120)] public float offset;
		[FieldOffset(124)] public fixed sbyte nameBuffer[24];
		[FieldOffset(148)] public fixed sbyte unitsBuffer[24];
	}

	/// <summary>A CPList of SupportedPidBitfields, 16 bytes: the head node at 0 (null when
	/// empty), the iterator position at 8, the number of entries at 12.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct SupportedPids
	{
		[FieldOffset(0)] public CPList list;
	}

	/// <summary>42 bytes, packed: mode, ECU address, eight 32-bit bitmaps (PIDs 01-20, 21-40 ...,
	/// the most significant bit first), eight valid flags.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 42, Pack = 1)]
	public struct SupportedPidBitfields
	{
		[FieldOffset(0)] public byte mode;
		[FieldOffset(1)] public byte ecuAddr;
		[FieldOffset(2)] public fixed uint PIDs[8];
		[FieldOffset(34)] public fixed byte valid[8];
	}

	/// <summary>The data source of a native record, 8 bytes: type, mode, sub-id, id.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct DataSource
	{
		[FieldOffset(0)] public byte type;
		[FieldOffset(1)] public byte mode;
		[FieldOffset(2)] public ushort subId;
		[FieldOffset(4)] public uint id;
	}

	/// <summary>Header of every parsed record, 16 bytes: data source, receive time; the record's
	/// own fields start at 16.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct LogData
	{
		[FieldOffset(0)] public DataSource dataSource;
		[FieldOffset(8)] public uint recvTime;
	}

	[StructLayout(LayoutKind.Explicit, Size = 20)]
	public struct BitmapPid
	{
		[FieldOffset(0)] public LogData header;
		[FieldOffset(16)] public byte state;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	public struct RawPid
	{
		[FieldOffset(0)] public LogData header;
		[FieldOffset(16)] public fixed byte data[4];
		[FieldOffset(20)] public byte ecuAddr;
	}

	[StructLayout(LayoutKind.Explicit, Size = 24)]
	public struct DtcPid
	{
		[FieldOffset(0)] public LogData header;
		[FieldOffset(16)] public fixed sbyte dtc[6];
		[FieldOffset(22)] public byte ecuAddr;
		[FieldOffset(23)] public byte milFlag;
	}

	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct StatePid
	{
		[FieldOffset(0)] public LogData header;
	}

	[StructLayout(LayoutKind.Explicit, Size = 20)]
	public struct ControlPid
	{
		[FieldOffset(0)] public LogData header;
		[FieldOffset(16)] public byte negativeResponse;
		[FieldOffset(17)] public byte responseCode;
	}

	/// <summary>Header of a mode reply, 8 bytes: mode, ECU address, receive time.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct ModeData
	{
		[FieldOffset(0)] public byte mode;
		[FieldOffset(1)] public byte addr;
		[FieldOffset(4)] public int recvTime;
	}

	[StructLayout(LayoutKind.Explicit, Size = 8)]
	public struct Mode4Data
	{
		[FieldOffset(0)] public ModeData header;
	}

	/// <summary>A request: eight message bytes at 0, then their count and the CommType.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 16)]
	public struct ObdMsg
	{
		[FieldOffset(0)] public fixed byte msg[8];
		[FieldOffset(8)] public int length;
		[FieldOffset(12)] public int commType;
	}

	/// <summary>One sample of an acceleration run (speed in km/h, read unsigned).</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct AccelerationRec
	{
		public uint recvTimeSpeed;
		public sbyte speed;
	}

	/// <summary>An acceleration run, 508 bytes: the samples as times (s) and speeds (m/s) with
	/// the spline second derivatives of speed over time.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 508)]
	public struct Acceleration
	{
		[FieldOffset(0)] public float* time;
		[FieldOffset(8)] public float* speed;
		[FieldOffset(16)] public float* speed2;
		[FieldOffset(24)] public int count;
		[FieldOffset(28)] public int ticksPerSecond;
	}

	/// <summary>A power and torque curve, 832 bytes: horsepower and torque (lb-ft) at 1000 to
	/// 11000 rpm in 100 rpm steps, and how many steps are filled.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 832)]
	public struct PowerTorque
	{
		[FieldOffset(0)] public fixed float hp[101];
		[FieldOffset(404)] public fixed float torque[101];
		[FieldOffset(808)] public int count;
		[FieldOffset(812)] public float correction;
		[FieldOffset(816)] public double airDensity;
	}

	/// <summary>The shared request handler: the flags the wrapper reads at 12, 14, 15 and 16.</summary>
	[StructLayout(LayoutKind.Explicit, Size = 20)]
	public struct MessageHandler
	{
		[FieldOffset(12)] public bool communicationEnable;
		[FieldOffset(14)] public bool samplingEnable;
		[FieldOffset(15)] public bool fastSampling;
		[FieldOffset(16)] public bool lostCommunicationErrorEnable;
	}

	/// <summary>The live-data sampler; it samples through the shared MessageHandler.</summary>
	public struct LiveDataManager
	{
		public MessageHandler* messageHandler;
	}

	/// <summary>The vehicle detector; it detects through the shared MessageHandler.</summary>
	public struct AutoDetect
	{
		public MessageHandler* messageHandler;
	}

	/// <summary>The reply parser of one OBD wrapper, with the client that hands parsed records to
	/// the wrapper's events.</summary>
	public struct COBD
	{
		public COBDClientImpl* client;
	}

	/// <summary>Opaque objects the wrappers only hold pointers to: the key checker behind
	/// LorraliaLicense and the Palm database readers behind the PdbReader classes (written in C#, so
	/// nothing allocates them).</summary>
	public struct LorraliaLicense { }
	public struct CAccelerationDb { }
	public struct CComLogDb { }
	public struct CLiveDataDb { }
	public struct CPowerTorqueDb { }
}

/// <summary>Holds the GCHandle of the managed object a native client reports to, at 0 (the
/// wrappers read it as an int).</summary>
[StructLayout(LayoutKind.Explicit, Size = 4)]
public struct cx
{
	[FieldOffset(0)] public int handle;
}

/// <summary>The client of one COBD: calls OBD.FireParsedData*(data, &amp;owner).</summary>
public struct COBDClientImpl
{
	public cx owner;
}
