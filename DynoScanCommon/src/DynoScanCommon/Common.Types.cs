/*
 * Defines shared enums and field-only record classes used across the scan and dyno code, plus a
 * license class whose shown members are a native pointer and a __dtor. Several enums give more
 * than one name to the same number, so code should compare values, not names. For such a value,
 * Enum.ToString and Enum.GetName may return any of the aliased names.
 */
using System;
using DynoC2cli;

namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for Common.
	/// </summary>
	public enum AccelerationType
	{
		ACCEL_X_AXIS		= 0,
		ACCEL_Y_AXIS		= 1,
		ACCEL_Z_AXIS		= 2,
	};

	public partial class LorraliaLicense : ManagedBase
	{
		private unsafe Unmanaged.LorraliaLicense* m_pC;

		/// <summary>
		/// Only stops finalization; it releases nothing itself.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}
	}
	
	public partial class BitmapPidInfo
	{
		public DataSource dataSource;
		public ushort sizeInBits;
		public string name; 
		public string groupName;
		public string meaning0;
		public string meaning1;
	}

	public enum CommType
	{
		GENERIC		= 0,		
		ENHANCED			= 1,
		RAW_PID_BUILDER		= 2,
		/// <summary>
		/// PID_BUILDER and DEVICE_RAW share the value 2 with RAW_PID_BUILDER.
		/// </summary>
		PID_BUILDER = RAW_PID_BUILDER, DEVICE_RAW = RAW_PID_BUILDER,
	};

	public enum DataSourceType
	{
        OBD_PID = 0,
        ANALOG_IN = 1,
        DIGITAL_IN = 2,
        DERIVED_VALUE = 3,
        FORMULA = 4,
        GPS = 5,
        GPS_POSITION = 6,
        LOCAL_DATA = 7,
        ACCELERATION = 8,
        RAW_PID_BUILDER = 9,
        /// <summary>
        /// Every alias on these lines maps to one of the values 0 to 9 above, most of them to
        /// OBD_PID. A switch therefore cannot list an alias beside its target, because that makes a
        /// duplicate case label.
        /// </summary>
        OBD = OBD_PID, OBD_CARB = OBD_PID, SAEMODE1 = OBD_PID, mode1 = OBD_PID, modePid = OBD_PID, SID = OBD_PID,
        POWERTRAIN = OBD_PID, DATA_SOURCE_TYPE_REGULAR = OBD_PID, Calculated = OBD_PID, Mode8Response = OBD_PID,
        LIVEDATAFILE = OBD_PID, DERIVED = DERIVED_VALUE, LOCAL = LOCAL_DATA, ACCEL = ACCELERATION,
        PIDBUILDER = RAW_PID_BUILDER
	};

	public enum DetectErr
	{
		/// <summary>
		/// The members are declared in descending order but with explicit values, so AD_SUCCESS is
		/// 0 wherever it sits. The aliases below fold into these three codes.
		/// </summary>
		AD_NO_VEHICLE = 2,
		AD_NO_SCAN_TOOL = 1,
		AD_SUCCESS = 0,
		ConnectOK = AD_SUCCESS, SIO_NO_COMMUNICATION = AD_NO_SCAN_TOOL, No_Communication = AD_NO_SCAN_TOOL,
		COMM_FAILED = AD_NO_SCAN_TOOL, NO_VEHICLE_COMMUNICATION = AD_NO_VEHICLE, NO_RESPONSE = AD_NO_VEHICLE
	};
	
	public enum InterfaceType
	{
		/// <summary>
		/// Members without an initializer count up from VPW = 0 in declaration order, so
		/// KWP_FAST_INIT is 9, LOCAL_DATA 10 and OBD2_MAX_IP_USB 20. Inserting a member shifts
		/// every later value.
		/// </summary>
		VPW  ,
		ISO  ,
		PWM  ,      /* SAE J1850 PWM */
		PWM_IFR,
		KWP_SLOW_INIT, /* ISO 14230 aka Key Word Protocol */
		CAN_SI_250KB,
		CAN_SI_500KB,
		CAN_EI_250KB,
		CAN_EI_500KB,
		KWP_FAST_INIT,/* Aka KWP 2000 Fast Init */
		LOCAL_DATA,	  /* Local - no ecu communication */
		KWP_FAST_INIT_9600, /* KWP Fast Init at 9600 baud */
		NONE, BLOCKDATA, BLOCKDATAONLY, BLOCKMSGSTANDARD, SEEDKEY3, /* adapter modes, no vehicle protocol */
		OBD2_MAX, OBD2_MAX_USB, OBD2_MAX_IP, OBD2_MAX_IP_USB, /* adapter models */
		/// <summary>
		/// These aliases are tied to earlier members by name rather than continuing the count. For
		/// example, raw11bit and ISO15765KWP2000 both equal CAN_SI_500KB (6).
		/// </summary>
		ISO9141 = ISO, KWP2000 = KWP_FAST_INIT, raw11bit = CAN_SI_500KB, raw11bitCH = CAN_SI_250KB,
		raw29bitCH = CAN_EI_500KB, ISO15765KWP2000 = CAN_SI_500KB, ISO15765UDS = CAN_SI_250KB,
		ISO15765UDSExtended = CAN_EI_500KB, ISO15765J1939 = CAN_EI_250KB
	};

	public class ControlPidInfo
	{
		public DataSource dataSource;
		public string name;
		public string meaning0;
		public string meaning1;
		public bool writeBoolean;
	};
	
	public partial class StatePidInfo
	{
		public DataSource dataSource;
		public ushort sizeInBits;
		public string name;
		public string groupName;
		public string meaning;
	}
} // end of namespace DynoScanCommon
