using System;
using System.Globalization;
using System.IO;
using DynoScanCommon;

namespace PdbReader
{
	/// <summary>
	/// Live-data databases (type 2). App info: make[20], year[6], vin[18], note[80], vehicle make,
	/// interface type, fuel-trim parse mode and parameter count (a byte each), total messages
	/// (u32), then 8 bytes per parameter: data source type, mode, id (u16), sub-id (u16), sample
	/// speed (0 high, 1 medium, 2 low) and metric flag. Records: received frames of 20 bytes, the
	/// reply bytes from the service byte on (14), ECU address, interface type, time (u32 ticks).
	/// </summary>
	public partial class LiveDataDb
	{
		static readonly Parameter.SampleSpeed[] speeds = { Parameter.SampleSpeed.HIGH, Parameter.SampleSpeed.MEDIUM, Parameter.SampleSpeed.LOW };

		public bool GetAppInfo(string source, LiveDataAppInfo appInfo)
		{
			byte[] info;
			byte[][] records;
			if (!Read(source, new DatabaseHdrType(), out info, out records) || info.Length < 132 || info.Length < 132 + 8 * info[127])
				return false;
			appInfo.Make = Text(info, 0, 20);
			appInfo.Year = Text(info, 20, 6);
			appInfo.VIN = Text(info, 26, 18);
			appInfo.Note = Text(info, 44, 80);
			appInfo.VehicleMake = (Vehicle.Make)info[124];
			appInfo.InterfaceType = (InterfaceType)info[125];
			appInfo.FuelTrimParseMode = (OBD.FuelTrimParseMode)info[126];
			appInfo.TotalMsgs = U32(info, 128);
			for (int i = 0; i < info[127]; i++)
			{
				int at = 132 + 8 * i;
				Parameter parameter = new Parameter();
				parameter.Source = new DataSource((DataSourceType)info[at], info[at + 1], U16(info, at + 2), U16(info, at + 4));
				parameter.Speed = speeds[Math.Min((int)info[at + 6], 2)];
				parameter.Metric = info[at + 7] != 0;
				parameter.Valid = true;
				appInfo.ParameterCollection.Add(parameter);
			}
			return true;
		}

		public bool GetMessages(string source, AdapterFrameInCollection data)
		{
			byte[] info;
			byte[][] records;
			if (!Read(source, new DatabaseHdrType(), out info, out records))
				return false;
			foreach (byte[] record in records)
			{
				for (int at = 0; at + 20 <= record.Length; at += 20)
				{
					AdapterFrameIn frame = new AdapterFrameIn();
					Array.Copy(record, at, frame.frame, 0, 14);
					frame.addr = record[at + 14];
					frame.interfaceType = (InterfaceType)record[at + 15];
					frame.recvTime = U32(record, at + 16);
					data.Add(frame);
				}
			}
			return true;
		}

		/// <summary>Writes the recording as CSV: the header line, then one line per value of each
		/// mode 01 or 02 reply (sample number, time, parameter, value, units), metric, decoded
		/// through LiveDataInfo with the recording's fuel-trim parse mode.</summary>
		public bool ConvertPDBToCSV(string source, string destination)
		{
			LiveDataAppInfo appInfo = new LiveDataAppInfo();
			AdapterFrameInCollection frames = new AdapterFrameInCollection();
			if (!GetAppInfo(source, appInfo) || !GetMessages(source, frames))
				return false;
			bool parseMode = Module.bfx;
			OBD.SetFuelTrimParseMode(appInfo.FuelTrimParseMode);
			try
			{
				using (StreamWriter writer = new StreamWriter(destination))
				{
					writer.WriteLine(CsvHeader(source, appInfo.Make, appInfo.Year, appInfo.VIN, appInfo.Note));
					writer.WriteLine("Sample,Time,Parameter,Value,Units");
					int sample = 0;
					foreach (AdapterFrameIn frame in frames)
					{
						sample++;
						byte mode = (byte)(frame.frame[0] - 0x40);
						if (mode != 1 && mode != 2)
							continue;
						for (ushort sub = 0; sub < 2; sub++)
						{
							LiveDataInfo info = new LiveDataInfo();
							LiveData value = new LiveData();
							if (!info.Create(new DataSource(DataSourceType.OBD_PID, mode, frame.frame[1], sub), appInfo.VehicleMake, appInfo.InterfaceType)
								|| !info.Decode(frame.frame, mode == 2 ? 3 : 2, value))
								continue;
							writer.WriteLine(sample + "," + frame.recvTime + "," + info.name + "," + value.valueStr + "," + info.metric.units);
						}
					}
				}
			}
			finally
			{
				Module.bfx = parseMode;
			}
			return true;
		}
	}
}
