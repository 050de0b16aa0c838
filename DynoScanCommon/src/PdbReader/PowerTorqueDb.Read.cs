using System;
using System.IO;
using System.Globalization;

namespace PdbReader
{
	/// <summary>
	/// Power-torque databases (type 1); acceleration databases (type 4) share the app-info block.
	/// App info: make[20], year[6], vin[18], note[80], ticks per second (u16), dyno setup
	/// name[32] and note[80], 2 bytes padding, then nine doubles: weight (lb), temperature (F),
	/// elevation (ft), humidity (%), pressure (inHg), drag coefficient, frontal area (ft2), gear
	/// ratio, tire diameter (in) - 312 bytes. Records: samples of 8 bytes, the value (rpm, or
	/// speed in km/h) as a signed 32-bit number and its time in ticks.
	/// </summary>
	public partial class PowerTorqueDb
	{
		public bool GetAppInfo(string source, RunAppInfo appInfo)
		{
			byte[] info;
			byte[][] records;
			if (!Read(source, new DatabaseHdrType(), out info, out records) || info.Length < 312)
				return false;
			appInfo.Make = Text(info, 0, 20);
			appInfo.Year = Text(info, 20, 6);
			appInfo.VIN = Text(info, 26, 18);
			appInfo.Note = Text(info, 44, 80);
			appInfo.TicksPerSecond = U16(info, 124);
			appInfo.DynoSetupName = Text(info, 126, 32);
			appInfo.DynoSetupNote = Text(info, 158, 80);
			CultureInfo culture = appInfo.Setup.Culture;
			appInfo.Weight = F64(info, 240).ToString(culture);
			appInfo.Temp = F64(info, 248).ToString(culture);
			appInfo.Elevation = F64(info, 256).ToString(culture);
			appInfo.Humidity = F64(info, 264).ToString(culture);
			appInfo.Pressure = F64(info, 272).ToString(culture);
			appInfo.Cd = F64(info, 280).ToString(culture);
			appInfo.FrontalArea = F64(info, 288).ToString(culture);
			appInfo.GearRatio = F64(info, 296).ToString(culture);
			appInfo.TireDia = F64(info, 304).ToString(culture);
			return true;
		}

		public bool GetMessages(string source, PowerTorqueRecCollection data)
		{
			int[] values;
			uint[] times;
			if (!ReadSamples(source, out values, out times))
				return false;
			for (int i = 0; i < values.Length; i++)
			{
				PowerTorqueRec rec = new PowerTorqueRec();
				rec.RPM = values[i];
				rec.recvTimeRPM = times[i];
				data.Add(rec);
			}
			return true;
		}

		/// <summary>Writes the run as CSV: the header line, then sample number, rpm and time.</summary>
		public bool ConvertPDBToCSV(string source, string destination)
		{
			return SamplesToCsv(source, destination, "Sample,RPM,Time");
		}

		/// <summary>The 8-byte samples of all records, in order.</summary>
		internal static bool ReadSamples(string source, out int[] values, out uint[] times)
		{
			byte[] info;
			byte[][] records;
			values = new int[0];
			times = new uint[0];
			if (!Read(source, new DatabaseHdrType(), out info, out records))
				return false;
			int count = 0;
			foreach (byte[] record in records)
				count += record.Length / 8;
			values = new int[count];
			times = new uint[count];
			int n = 0;
			foreach (byte[] record in records)
			{
				for (int at = 0; at + 8 <= record.Length; at += 8, n++)
				{
					values[n] = (int)U32(record, at);
					times[n] = U32(record, at + 4);
				}
			}
			return true;
		}

		internal static bool SamplesToCsv(string source, string destination, string titles)
		{
			RunAppInfo appInfo = new RunAppInfo();
			int[] values;
			uint[] times;
			if (!new PowerTorqueDb().GetAppInfo(source, appInfo) || !ReadSamples(source, out values, out times))
				return false;
			using (StreamWriter writer = new StreamWriter(destination))
			{
				writer.WriteLine(CsvHeader(source, appInfo.Make, appInfo.Year, appInfo.VIN, appInfo.Note));
				writer.WriteLine(titles);
				for (int i = 0; i < values.Length; i++)
					writer.WriteLine((i + 1) + "," + values[i] + "," + times[i]);
			}
			return true;
		}
	}

	/// <summary>Acceleration databases (type 4): the run app info of power-torque databases and
	/// 8-byte samples of speed (km/h) and time.</summary>
	public partial class AccelerationDb
	{
		public bool GetMessages(string source, AccelerationRecCollection data)
		{
			int[] values;
			uint[] times;
			if (!PowerTorqueDb.ReadSamples(source, out values, out times))
				return false;
			for (int i = 0; i < values.Length; i++)
			{
				AccelerationRec rec = new AccelerationRec();
				rec.speed = values[i];
				rec.recvTimeSpeed = times[i];
				data.Add(rec);
			}
			return true;
		}

		/// <summary>Writes the run as CSV: the header line, then sample number, speed and time.</summary>
		public bool ConvertPDBToCSV(string source, string destination)
		{
			return PowerTorqueDb.SamplesToCsv(source, destination, "Sample,Speed,Time");
		}
	}
}
