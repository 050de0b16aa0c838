using System;
using DynoScanStrings;

namespace DynoScanCommon
{
	/// <summary>
	/// One bit of a bitmap PID (subId = bit number, 0 the least significant bit of the last data
	/// byte): PID 01, the monitor status (A7 the MIL, B0-B2 continuous monitors supported, B4-B6
	/// incomplete, C0-C7 non-continuous monitors supported, D0-D7 incomplete), and PIDs 13 and 1D,
	/// the oxygen sensors present (bit n: location n of the sensor-location tables).
	/// </summary>
	public partial class BitmapPidInfo
	{
		static readonly string[] continuous = { "IDS_MISFIRE_MONITOR", "IDS_FUEL_SYSTEM_MONITOR", "IDS_COMPREHENSIVE_COMPONENT_MONITOR" };
		static readonly string[] nonContinuous = {
			"IDS_CATALYST_MONITOR", "IDS_HEATED_CATALYST_MONITOR", "IDS_EVAPORATIVE_SYSTEM_MONITOR", "IDS_SECONDARY_AIR_SYSTEM_MONITOR",
			"IDS_AC_REFRIGERANT_MONITOR", "IDS_OXYGEN_SENSOR_MONITOR", "IDS_OXYGEN_SENSOR_HEATER_MONITOR", "IDS_EGR_SYSTEM_MONITOR" };

		public bool Create(DataSource dataSource)
		{
			this.dataSource = dataSource;
			sizeInBits = 1;
			if ((dataSource.mode != 1 && dataSource.mode != 2) || dataSource.subId > 31)
				return false;
			int bit = dataSource.subId;
			if (dataSource.id == 0x13 || dataSource.id == 0x1D)
			{
				if (bit > 7)
					return false;
				string location = dataSource.id == 0x1D ? OxygenSensorLocationsAlt.GetString(bit.ToString()) : OxygenSensorLocations.GetString(bit.ToString());
				Set(location, Strings.GetString("IDS_SENSOR_LOCATION"), Strings.GetString("IDS_NOT_PRESENT"), Strings.GetString("IDS_PRESENT"));
				return true;
			}
			if (dataSource.id != 0x01)
				return false;
			if (bit == 31)
				Set(Strings.GetString("IDS_MIL"), Strings.GetString("IDS_STATUS"), Strings.GetString("IDS_OFF"), Strings.GetString("IDS_ON"));
			else if (bit >= 16 && bit <= 18)
				Supported(continuous[bit - 16], "IDS_CONTINUOUS_MONITORS");
			else if (bit >= 20 && bit <= 22)
				Incomplete(continuous[bit - 20], "IDS_CONTINUOUS_MONITORS");
			else if (bit >= 8 && bit <= 15)
				Supported(nonContinuous[bit - 8], "IDS_NON_CONTINUOUS_MONITORS");
			else if (bit <= 7)
				Incomplete(nonContinuous[bit], "IDS_NON_CONTINUOUS_MONITORS");
			else
				return false;
			return true;
		}

		void Supported(string monitor, string group)
		{
			Set(Strings.GetString(monitor), Strings.GetString(group), Strings.GetString("IDS_NOT_SUPPORTED"), Strings.GetString("IDS_SUPPORTED"));
		}

		void Incomplete(string monitor, string group)
		{
			Set(Strings.GetString(monitor), Strings.GetString(group), Strings.GetString("IDS_COMPLETE"), Strings.GetString("IDS_INCOMPLETE"));
		}

		void Set(string name, string groupName, string meaning0, string meaning1)
		{
			this.name = name != null ? name : "";
			this.groupName = groupName;
			this.meaning0 = meaning0;
			this.meaning1 = meaning1;
		}
	}

	/// <summary>
	/// A multi-bit state of a mode 01 PID; the data source carries the field + 1 in the high byte
	/// of subId and its value in the low byte: PID 01 field 0, the number of stored DTCs; PID 03
	/// fields 0 and 1, fuel systems 1 and 2; PID 12, the commanded secondary air; PID 1C, the OBD
	/// standard the vehicle meets (names from the PID tables, states from the string table).
	/// </summary>
	public partial class StatePidInfo
	{
		static readonly string[] fuelSystem = { "IDS_OPEN_LOOP_NOT_WARM", "IDS_CLOSED_LOOP", "IDS_OPEN_LOOP_LOAD_OR_DECELERATION", "IDS_OPEN_LOOP_SYSTEM_FAILURE", "IDS_CLOSED_LOOP_FEEDBACK_FAULT" };
		static readonly string[] secondaryAir = { "IDS_UPSTREAM_OF_CATALYST", "IDS_DOWNSTREAM_OF_CATALYST", "IDS_OUTSIDE_ATMOSPHERE_OR_OFF", "IDS_PUMP_ON_FOR_DIAGNOSTICS" };
		static readonly string[] obdStandard = {
			"IDS_OBD_II_CARB", "IDS_OBD_EPA", "IDS_OBD_AND_OBD_II", "IDS_OBD_I", "IDS_NOT_OBD_COMPLIANT", "IDS_EOBD", "IDS_EOBD_AND_OBD_II",
			"IDS_EOBD_AND_OBD", "IDS_EOBD_OBD_AND_OBD_II", "IDS_JOBD", "IDS_JOBD_AND_OBD_II", "IDS_JOBD_AND_EOBD", "IDS_JOBD_EOBD_AND_OBD_II" };

		public bool Create(DataSource dataSource)
		{
			this.dataSource = dataSource;
			if (dataSource.mode != 1 && dataSource.mode != 2)
				return false;
			int field = (dataSource.subId >> 8) - 1;
			int value = dataSource.subId & 0xFF;
			string meaningKey = null;
			if (dataSource.id == 0x01 && field == 0)
			{
				Set(7, Strings.GetString("IDS_NUMBER_OF_DTCS"));
				meaning = (value & 0x7F).ToString();
				return true;
			}
			if (dataSource.id == 0x03 && field <= 1)
			{
				meaningKey = Bit(fuelSystem, value);
				Set(8, field == 0 ? PidNames.GetString("3") : SubPidNames.GetString("3-1"));
			}
			else if (dataSource.id == 0x12 && field == 0)
			{
				meaningKey = Bit(secondaryAir, value);
				Set(8, PidNames.GetString("18"));
			}
			else if (dataSource.id == 0x1C && field == 0)
			{
				meaningKey = value >= 1 && value <= obdStandard.Length ? obdStandard[value - 1] : null;
				Set(8, PidNames.GetString("28"));
			}
			else
			{
				return false;
			}
			meaning = meaningKey != null ? Strings.GetString(meaningKey) : value.ToString();
			return true;
		}

		/// <summary>The name of the one bit set in value (bit 0 first), or null.</summary>
		static string Bit(string[] names, int value)
		{
			for (int i = 0; i < names.Length; i++)
				if (value == 1 << i)
					return names[i];
			return null;
		}

		void Set(ushort bits, string text)
		{
			sizeInBits = bits;
			name = text != null ? text : "";
			groupName = Strings.GetString("IDS_STATUS");
		}
	}
}
