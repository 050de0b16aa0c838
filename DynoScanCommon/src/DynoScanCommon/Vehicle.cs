using System;

namespace DynoScanCommon
{
	/// <summary>
	/// The vehicle the program is connected to, as the connect dialogs and the detection leave
	/// it: make, kind of link, detection mode, target ECU (make-specific links) and VIN.
	/// </summary>
	public class Vehicle
	{
		/// <summary>Numbers are stored in live-data files; keep them. The names of one make mean
		/// one value; a generic (any make) connection leaves NO_MAKE, which the screens also test as
		/// OTHERS and UNKNOWN.</summary>
		public enum Make
		{
			NO_MAKE = 0, OTHERS = NO_MAKE, UNKNOWN = NO_MAKE, Unknown = NO_MAKE,
			GM = 1,
			TOYOTA = 2, Toyota = TOYOTA,
			NISSAN = 3, Nissan = NISSAN,
			FORD = 4, FORD_LINCOLN_MERCURY = FORD, Ford = FORD,
			MAZDA = 5, Mazda = MAZDA,
			HONDA = 6, Honda = HONDA,
			ACURA = 7,
			SUBARU = 8,
		}

		/// <summary>NO_COMM is what a generic connection leaves: the standard OBD-II (SAE J1979)
		/// services, which the screens test as SAE, OBD2 and GM. ENHANCED is a make-specific link
		/// to one ECU. DIS (a disconnected link) is what the vehicle-information screen skips.</summary>
		public enum CommType
		{
			NO_COMM = 0, NoComm = NO_COMM, UNKNOWN = NO_COMM, SAE = NO_COMM, OBD2 = NO_COMM, GM = NO_COMM,
			ENHANCED = 1,
			DIS = 2,
		}

		/// <summary>How the detection talks to the target ECU: on CAN or on a K-line/J1850 bus.</summary>
		public enum DetectMode
		{
			NO_MODE = 0, NONE = NO_MODE,
			CAN_11_BIT = 1, CAN_MODE = CAN_11_BIT, CommInterface_CAN = CAN_11_BIT,
			ISO_K = 2, OBD_PLUS_1_MODE = ISO_K, CommInterface_J1850 = ISO_K,
		}

		public static Make VehicleMake = Make.NO_MAKE;
		public static CommType VehicleCommType = CommType.NO_COMM;
		public static DetectMode VehicleDetectMode = DetectMode.NO_MODE;
		public static byte VehicleTargetEcu;
		public static string VIN;

		/// <summary>The make-specific PIDs of the connected make: numeric ones (one value per PID)
		/// and packeted ones (several values in one reply). No make-specific PID list
		/// is known, so both lists are empty and the parameter lists offer the
		/// standard PIDs.</summary>
		static readonly DataSource[] numericPids = new DataSource[0];
		static readonly DataSource[] packetedPids = new DataSource[0];

		/// <summary>The index-th numeric PID, or null past the end of the list.</summary>
		public static DataSource GetNumericPid(int index)
		{
			return index >= 0 && index < numericPids.Length ? numericPids[index] : null;
		}

		/// <summary>The index-th packeted PID, or null past the end of the list.</summary>
		public static DataSource GetPacketedPid(int index)
		{
			return index >= 0 && index < packetedPids.Length ? packetedPids[index] : null;
		}
	}

	/// <summary>Mode 09 info types (SAE J1979).</summary>
	public enum Mode9InfoType : byte
	{
		VIN = 0x02,
		// MessageConcatinator shows this one as 8 hex digits of a number: the CVN.
		CALIBRATION_ID_COUNT = 0x06,
		// Off CAN, MessageConcatinator collects the next info type's messages after these counts:
		// 01 counts the VIN's messages, 03 the calibration IDs'.
		CALIBRATION_IDS = 0x01,
		CVN_IDS = 0x03,
		IGNITION_COUNTER = 0x08,
		// The text it collects after CVN_IDS and shows like the VIN: the calibration ID.
		ESN = 0x04,
	}

	/// <summary>Services whose replies are bitmaps: mode 01 (monitor status, O2 sensor
	/// locations) and the make-specific diagnostic responses (mode 21).</summary>
	public enum Mode : byte
	{
		BITMAP_PID = 0x01,
		RESPONSE_DIAGNOSTIC = 0x21,
	}

	public class Protocol
	{
		public class Pid
		{
			/// <summary>The services that carry live PIDs: standard mode 01 and the make-specific
			/// mode 21.</summary>
			public enum PidClass : byte
			{
				MODE1 = 0x01,
				MODE_VANITY = 0x21,
			}
		}
	}
}
