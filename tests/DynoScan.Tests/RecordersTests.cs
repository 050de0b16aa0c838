using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using DynoScan;
using DynoScanCommon;
using PdbReader;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// The program's files through its recorders: live data, power torque, acceleration, the
	/// com log, Palm PDB import and the CSV exports.
	/// </summary>
	public class RecordersTests : IDisposable
	{
		/// <summary>
		/// xUnit makes a new instance for each test, so each test gets its own folder; Dispose
		/// removes it with everything in it.
		/// </summary>
		private readonly string dir = Path.Combine(Path.GetTempPath(), "RecordersTests" + Guid.NewGuid().ToString("N"));

		public RecordersTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		private static LiveData Sample(DataSourceType type, uint id, uint time, string value)
		{
			LiveData d = new LiveData();
			d.dataSource.type = type;
			d.dataSource.id = id;
			d.valueStr = value;
			// Parsed with the invariant culture so that valueFloat matches valueStr on any
			// machine.
			d.valueFloat = float.Parse(value, CultureInfo.InvariantCulture);
			d.recvTime = time;
			d.metric = true;
			return d;
		}

		internal static Parameter Obd(uint pid)
		{
			Parameter p = new Parameter();
			p.Valid = true;
			p.Source.type = DataSourceType.OBD;
			p.Source.mode = 1;
			p.Source.id = pid;
			return p;
		}

		/// <summary>
		/// RPM (PID 12) and speed (PID 13) in turn, 100 ms apart, with one accelerometer reading.
		/// </summary>
		private string WriteLiveDataFile(LiveDataCollection data)
		{
			string file = Path.Combine(dir, "run.ld");
			LiveDataAppInfo header = new LiveDataAppInfo();
			header.Make = "Ford";
			header.Year = "2004";
			header.VIN = "1FAFP40634F172825";
			header.Note = "track day";
			header.ParameterCollection.Add(Obd(12));
			header.ParameterCollection.Add(Obd(13));
			data.Add(Sample(DataSourceType.OBD, 12, 5000, "2000"));
			data.Add(Sample(DataSourceType.OBD, 13, 5100, "0"));
			data.Add(Sample(DataSourceType.ACCEL, 0, 5150, "0.25"));
			data.Add(Sample(DataSourceType.ACCEL, 1, 5150, "-0.5"));
			data.Add(Sample(DataSourceType.ACCEL, 2, 5150, "1"));
			data.Add(Sample(DataSourceType.OBD, 12, 5200, "2500"));
			data.Add(Sample(DataSourceType.OBD, 13, 5300, "0"));
			data.Add(Sample(DataSourceType.OBD, 12, 5400, "3000"));

			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.Create(file);
			recorder.WriteFile(header, data);
			return file;
		}

		[Fact]
		public void LiveDataFileReadsBackWhatWasWritten()
		{
			LiveDataCollection written = new LiveDataCollection();
			string file = WriteLiveDataFile(written);

			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.FileName = file;

			LiveDataCollection read = recorder.LiveDataCollection;
			Assert.Equal(written.Count, read.Count);
			for (int i = 0; i < read.Count; i++)
			{
				LiveData w = (LiveData)written[i], r = (LiveData)read[i];
				Assert.Equal(w.recvTime, r.recvTime);
				Assert.Equal(w.valueStr, r.valueStr);
				Assert.Equal(w.valueFloat, r.valueFloat);
				Assert.True(w.dataSource == r.dataSource);
				Assert.Equal(w.metric, r.metric);
			}
			LiveDataAppInfo header = recorder.ReadHeader();
			// Name is the file name alone, without the folder.
			Assert.Equal(new[] { "Ford", "2004", "1FAFP40634F172825", "track day", "run.ld" },
				new[] { header.Make, header.Year, header.VIN, header.Note, header.Name });
			// The two sources are the header's parameters; the accelerometer samples add none.
			Assert.Equal(2, recorder.DataSources.Count);
			Assert.True(header.ParameterCollection[1].Source == Obd(13).Source);

			// The header is rewritten in place; the samples after it stay.
			header.Note = "second session";
			recorder.WriteHeader(header);
			Assert.Equal("second session", recorder.ReadHeader().Note);
			Assert.Equal(written.Count, recorder.ReadFile(file).Count);

			// An empty file opened holds no samples, and a new file can be made after it.
			string empty = Path.Combine(dir, "empty.ld");
			File.WriteAllText(empty, "");
			recorder.FileName = empty;
			Assert.Empty(recorder.LiveDataCollection);
			recorder.Create(Path.Combine(dir, "new.ld"));
		}

		[Fact]
		public void LiveDataFileExportsInTheThreeCsvLayouts()
		{
			string file = WriteLiveDataFile(new LiveDataCollection());
			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.FileName = file;
			LiveDataInfo rpm = new LiveDataInfo();
			rpm.Create(Obd(12).Source, Vehicle.Make.NO_MAKE, InterfaceType.VPW);

			// Single point: one row per sample of a recorded parameter (the accelerometer is not
			// one), time from the first sample, metric value and units.
			string single = Path.Combine(dir, "single.csv");
			recorder.ExportSinglePointRowCSV(single);
			string[] lines = File.ReadAllText(single).Split(new[] { "\r\n", "\r" }, StringSplitOptions.None);
			Assert.Equal("run.ld\tFord\t2004\t1FAFP40634F172825\ttrack day", lines[0]);
			// Five rows, because three of the eight samples are accelerometer readings; the first
			// column counts rows from 0.
			Assert.Equal(new[] { "0", "1", "2", "3", "4" }, lines.Skip(2).Where(l => l != "").Select(l => l.Split('\t')[0]));
			// The last row is RPM 3000 at 5400 ms, 0.4 s after the first sample at 5000 ms.
			Assert.Equal(new[] { "4", rpm.name, "0.4", "3000", rpm.metric.units }, lines[6].Split('\t').Take(5));

			// Multi point: a row each time a parameter comes again, holding the latest value of
			// each parameter; the values still collected at the end are not written.
			string multi = Path.Combine(dir, "multi.csv");
			recorder.ExportMultiPointRowCSV(multi);
			lines = File.ReadAllText(multi).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			// A title line, the column names and two rows: RPM comes again at 5200 and at 5400 ms,
			// and each row holds the value before that (2000, then 2500).
			Assert.Equal(4, lines.Length);
			Assert.Equal("Sample Time\tPosition Latitude\tPosition Longitude\tHeading\tGPS Time\t" + rpm.name, lines[1].Substring(0, lines[1].LastIndexOf('\t')));
			Assert.Equal(new[] { "0.2", "", "", "", "", "2000" }, lines[2].Split('\t').Take(6));
			Assert.Equal(new[] { "0.4", "", "", "", "", "2500" }, lines[3].Split('\t').Take(6));

			// TrackVision: ASCII, comma-separated, its own column names.
			string track = Path.Combine(dir, "track.csv");
			recorder.ExportTrackVisionCSV(track);
			lines = File.ReadAllText(track).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
			Assert.Equal(new[] { "run.ld,Ford,2004,1FAFP40634F172825,track day", "sample_time,position_latitude,position_longitude,rpm,speed_mph" },
				lines.Take(2));
			// The speed field after the last comma is cut off before the rows are compared.
			Assert.Equal(new[] { "0.2,,,2000", "0.4,,,2500" }, lines.Skip(2).Select(l => l.Substring(0, l.LastIndexOf(','))));
		}

		/// <summary>A recorder opened on a live-data file of RPM and speed holding these samples.</summary>
		private LiveDataRecorder Recorded(params LiveData[] samples)
		{
			string file = Path.Combine(dir, "samples.ld");
			LiveDataAppInfo header = new LiveDataAppInfo();
			header.ParameterCollection.Add(Obd(12));
			header.ParameterCollection.Add(Obd(13));
			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.Create(file);
			LiveDataCollection data = new LiveDataCollection();
			foreach (LiveData d in samples)
				data.Add(d);
			recorder.WriteFile(header, data);
			recorder = new LiveDataRecorder();
			recorder.FileName = file;
			return recorder;
		}

		/// <summary>A recording reaches its first GPS fix at that fix's own time: the export's row
		/// there carries the position, and playback finds it.</summary>
		[Fact]
		public void FirstGpsFixIsFoundAtItsOwnTime()
		{
			LiveData fix = Sample(DataSourceType.GPS, 0, 5000, "0"), next = Sample(DataSourceType.GPS, 0, 6000, "0");
			fix.valueStr = "$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A";
			next.valueStr = "$GPRMC,123520,A,4808.000,N,01132.000,E,022.4,084.4,230394,003.1,W";
			LiveDataRecorder recorder = Recorded(Sample(DataSourceType.OBD, 12, 4900, "2000"), Sample(DataSourceType.OBD, 12, 5000, "2100"),
				fix, next, Sample(DataSourceType.OBD, 12, 6000, "2200"));
			string multi = Path.Combine(dir, "multi.csv");
			recorder.ExportMultiPointRowCSV(multi);
			// Row 2 is the first data row; 0.1 is the fix at 5000 ms less the first sample at 4900
			// ms.
			string[] row = File.ReadAllText(multi).Split(new[] { "\r\n" }, StringSplitOptions.None)[2].Split('\t');
			Assert.Equal("0.1", row[0]);
			Assert.StartsWith("48.117", row[1]);
			// 5.0 is the fix's 5000 ms in seconds.
			Assert.True(MainApp.GoogleEarth.SetPosition(5.0, false));
		}

		/// <summary>A sample that jumps back by more than 10 s (a recording merged onto a later one)
		/// lands just past the last time.</summary>
		[Fact]
		public void SampleJumpingBackLandsJustPastTheLastTime()
		{
			LiveDataRecorder recorder = Recorded(Sample(DataSourceType.OBD, 12, 5000, "2000"), Sample(DataSourceType.OBD, 12, 90000, "2100"),
				Sample(DataSourceType.OBD, 12, 200, "2200"));
			// 200 lies more than 10 s behind 90000, so it becomes 90000 + 1.
			Assert.Equal(new uint[] { 5000, 90000, 90001 }, recorder.LiveDataCollection.Cast<LiveData>().Select(d => d.recvTime));
		}

		/// <summary>TrackVision takes English units in every row, also the row-starting parameter's.</summary>
		[Fact]
		public void TrackVisionWritesMetricSpeedInMphInEveryRow()
		{
			LiveDataRecorder recorder = Recorded(Sample(DataSourceType.OBD, 13, 1000, "100"), Sample(DataSourceType.OBD, 13, 1100, "100"),
				Sample(DataSourceType.OBD, 13, 1200, "100"), Sample(DataSourceType.OBD, 13, 1300, "100"));
			string track = Path.Combine(dir, "track.csv");
			recorder.ExportTrackVisionCSV(track);
			string[] speeds = File.ReadAllText(track).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Skip(2)
				.Select(l => l.Split(',')[4]).ToArray();
			// Four samples give three rows, because the values still collected at the end are not
			// written; 100 km/h is 62.1 mph, compared with precision 0.
			Assert.Equal(3, speeds.Length);
			Assert.All(speeds, s => Assert.Equal(62.1, double.Parse(s, CultureInfo.InvariantCulture), 0));
		}

		/// <summary>A saved PID's scale and offset read back on a machine whose decimal mark is a comma.</summary>
		[Fact]
		public void PidSavedUnderACommaCultureReadsBack()
		{
			CultureInfo kept = System.Threading.Thread.CurrentThread.CurrentCulture;
			// In this culture 0.25 would print as 0,25, yet the file must still hold 0.25 and read
			// back to the same floats.
			System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
			try
			{
				LiveDataInfo pid = new LiveDataInfo();
				pid.Create(Obd(12).Source);
				pid.metric.scale = 0.25f;
				pid.metric.offset = -0.5f;
				pid.metric.strMax = "16000";
				pid.metric.strMin = "0";
				string file = Path.Combine(dir, "rpm.pid");
				new PidBuilderRecorder().WriteFile(file, pid);
				Assert.Contains("<scale>0.25</scale>", File.ReadAllText(file));
				LiveDataInfo read = new PidBuilderRecorder().ReadFile(file);
				Assert.Equal(new[] { 0.25f, -0.5f }, new[] { read.metric.scale, read.metric.offset });
			}
			finally
			{
				// Put back even on failure, so that later tests on this thread do not run under
				// the comma culture.
				System.Threading.Thread.CurrentThread.CurrentCulture = kept;
			}
		}

		private static void Be(Stream s, long value, int bytes)
		{
			// Big-endian, most significant byte first; for example Be(s, 0x0102, 2) writes 01 02.
			for (int i = bytes - 1; i >= 0; i--)
				s.WriteByte((byte)(value >> (8 * i)));
		}

		private static void Text(byte[] b, int at, string text)
		{
			// No terminator is written, and the rest of the buffer stays zero.
			Encoding.ASCII.GetBytes(text).CopyTo(b, at);
		}

		/// <summary>
		/// A Palm database as the handheld writes it: header, record list, app info, records.
		/// </summary>
		private string Pdb(string name, uint type, byte[] appInfo, params byte[][] records)
		{
			MemoryStream pdb = new MemoryStream();
			pdb.Write(new byte[32], 0, 32);
			Be(pdb, 0, 2);
			Be(pdb, Db.CURRENT_DATABASE_VER, 2);
			Be(pdb, 0, 16);
			// The header takes 78 bytes: 32 for the name, 2 for attributes, 2 for the version, 16
			// for dates and the modification number, 4 each for the app-info offset, sort-info
			// offset, type and creator, 8 more, and 2 for the record count. Then come 8 bytes per
			// record entry and 2 pad bytes. App info starts right after, at 96 for two records.
			int at = 78 + 8 * records.Length + 2;
			Be(pdb, at, 4);
			Be(pdb, 0, 4);
			Be(pdb, type, 4);
			Be(pdb, Db.ObD2, 4);
			Be(pdb, 0, 8);
			Be(pdb, records.Length, 2);
			// Records follow the app info back to back, so each offset is the one before it plus
			// that record's length.
			at += appInfo.Length;
			foreach (byte[] record in records)
			{
				Be(pdb, at, 4);
				// Record attributes and unique ID are left zero.
				Be(pdb, 0, 4);
				at += record.Length;
			}
			Be(pdb, 0, 2);
			pdb.Write(appInfo, 0, appInfo.Length);
			foreach (byte[] record in records)
				pdb.Write(record, 0, record.Length);
			string file = Path.Combine(dir, name);
			File.WriteAllBytes(file, pdb.ToArray());
			return file;
		}

		/// <summary>
		/// The run app info of power-torque and acceleration databases, 100 ticks a second.
		/// </summary>
		private static byte[] RunInfo()
		{
			MemoryStream info = new MemoryStream();
			byte[] text = new byte[240];
			Text(text, 0, "Honda");
			Text(text, 20, "2002");
			Text(text, 26, "1HGEM21292L047875");
			Text(text, 44, "palm run");
			// Byte 125 holds the ticks per second and reads back as TicksPerSecond 100.
			text[125] = 100;
			info.Write(text, 0, text.Length);
			// Nine doubles written as big-endian IEEE bits; the header reads the first back as
			// Weight 2800 and the fifth as Pressure 29.5.
			foreach (double d in new[] { 2800, 68, 500, 40, 29.5, 0.33, 20, 4.1, 24 })
				Be(info, BitConverter.DoubleToInt64Bits(d), 8);
			return info.ToArray();
		}

		private static byte[] Samples(params int[] valueTime)
		{
			MemoryStream record = new MemoryStream();
			foreach (int v in valueTime)
				Be(record, v, 4);
			return record.ToArray();
		}

		[Fact]
		public void PalmDatabasesOfEachKindAreImported()
		{
			// Power torque (type 1): rpm samples.
			string pdb = Pdb("pt.pdb", PowerTorqueDb.POWER_TORQUE_DATABASE_TYPE, RunInfo(), Samples(2000, 10, 2100, 11), Samples(2250, 12));
			PowerTorqueRecorder powerTorque = new PowerTorqueRecorder();
			Assert.True(powerTorque.ImportPDB(pdb, Path.Combine(dir, "pt.pt")));
			Assert.Equal(new[] { "2000@10", "2100@11", "2250@12" },
				powerTorque.ReadFile().Cast<PowerTorqueDb.PowerTorqueRec>().Select(r => r.RPM + "@" + r.recvTimeRPM));
			RunAppInfo header = powerTorque.ReadHeader();
			Assert.Equal(new[] { "Honda", "2002", "1HGEM21292L047875", "palm run", "100", "2800", "29.5" },
				new[] { header.Make, header.Year, header.VIN, header.Note, header.TicksPerSecond.ToString(), header.Weight, header.Pressure });

			// Acceleration (type 4): speed samples.
			pdb = Pdb("ac.pdb", AccelerationDb.ACCELERATION_DATABASE_TYPE, RunInfo(), Samples(0, 5, 12, 30, 25, 55));
			AccelerationRecorder acceleration = new AccelerationRecorder();
			Assert.True(acceleration.ImportPDB(pdb, Path.Combine(dir, "ac.ac")));
			Assert.Equal(new[] { "0@5", "12@30", "25@55" },
				acceleration.ReadFile().Cast<AccelerationDb.AccelerationRec>().Select(r => r.speed + "@" + r.recvTimeSpeed));
			Assert.Equal("100", acceleration.ReadHeader().TicksPerSecond.ToString());

			// Live data (type 2): the received frames parsed as OBD replies (RPM 41 0C), one
			// parameter in the app info.
			byte[] info = new byte[140];
			Text(info, 0, "Toyota");
			info[125] = (byte)InterfaceType.ISO;
			info[127] = 1;
			info[133] = 1;
			info[135] = 12;
			info[139] = 1;
			// Two received frames of 20 bytes each, the second one at offset 20.
			byte[] frames = new byte[40];
			// OBD RPM is (A * 256 + B) / 4: 0x1AF8 = 6904 gives 1726, and 0x0FA0 = 4000 gives
			// 1000.
			new byte[] { 0x41, 0x0C, 0x1A, 0xF8 }.CopyTo(frames, 0);
			new byte[] { 0x41, 0x0C, 0x0F, 0xA0 }.CopyTo(frames, 20);
			frames[14] = frames[34] = 0x10;
			frames[15] = frames[35] = (byte)InterfaceType.ISO;
			pdb = Pdb("ld.pdb", LiveDataDb.LIVE_DATA_DATABASE_TYPE, info, frames);
			string ld = Path.Combine(dir, "ld.ld");
			LiveDataRecorder liveData = new LiveDataRecorder();
			// Listeners read the file they are told of, so it must be written by then.
			System.Collections.Generic.List<long> told = new System.Collections.Generic.List<long>();
			liveData.FileChanged += delegate(string f) { told.Add(File.Exists(f) ? new FileInfo(f).Length : -1); };
			Assert.True(liveData.ImportPDB(pdb, ld));
			Assert.True(told.Count > 0 && told.All(length => length > 0));
			liveData.FileName = ld;
			Assert.Equal(new[] { "1726@1", "1000@2" }, liveData.LiveDataCollection.Cast<LiveData>()
				.Where(d => d.dataSource == Obd(12).Source).Select(d => d.valueFloat + "@" + d.recvTime));
			Assert.Equal("Toyota", liveData.ReadHeader().Make);
			Assert.Single(liveData.ReadHeader().ParameterCollection);
		}

		private static RunAppInfo RunHeader(ushort ticksPerSecond)
		{
			RunAppInfo header = new RunAppInfo();
			header.Make = "Mazda";
			header.Year = "1999";
			header.VIN = "JM1NB3539X0123456";
			header.Note = "3rd gear";
			header.TicksPerSecond = ticksPerSecond;
			header.Weight = "2500";
			header.Temp = "70";
			header.Elevation = "0";
			header.Humidity = "50";
			header.Pressure = "29.92";
			header.Cd = "0.38";
			header.FrontalArea = "18.5";
			header.GearRatio = "5.5";
			header.TireDia = "23.5";
			return header;
		}

		/// <summary>
		/// A pull from 1500 to 6000 rpm in 4.5 s, sampled every 100 ms (1000 ticks a second).
		/// </summary>
		private static PowerTorqueDb.PowerTorqueRecCollection Pull()
		{
			PowerTorqueDb.PowerTorqueRecCollection records = new PowerTorqueDb.PowerTorqueRecCollection();
			for (int i = 0; i <= 45; i++)
			{
				PowerTorqueDb.PowerTorqueRec rec = new PowerTorqueDb.PowerTorqueRec();
				rec.RPM = 1500 + 100 * i;
				rec.recvTimeRPM = (uint)(20000 + 100 * i);
				records.Add(rec);
			}
			return records;
		}

		[Fact]
		public void PowerTorqueFileOpenedShowsTheCurvePowerTorqueComputes()
		{
			string file = Path.Combine(dir, "pull.pt");
			PowerTorqueControl control = new PowerTorqueControl();
			string changed = null;
			PowerTorqueControl.StatisticsChangedEventHandler handler = delegate(string f) { changed = f; };
			// StatisticsChanged is static, so the handler is removed in finally; otherwise it
			// would outlive this test and catch the files of later tests.
			PowerTorqueControl.StatisticsChanged += handler;
			try
			{
				MainApp.PowerTorqueRecorder.Create(file);
				MainApp.PowerTorqueRecorder.WriteFile(RunHeader(1000), Pull());
				MainApp.PowerTorqueRecorder.FileName = file;
				// Setting FileName alone raises the event, carrying the path.
				Assert.Equal(file, changed);

				// ExportCSV writes PowerTorque's curve, one row per 100 rpm from 1000.
				string csv = Path.Combine(dir, "pull.csv");
				MainApp.PowerTorqueRecorder.ExportCSV(csv);
				string[][] rows = File.ReadAllText(csv).Split('\r').Skip(2).Where(r => r != "")
					.Select(r => r.Split('\t')).Where(r => double.Parse(r[0], CultureInfo.InvariantCulture) != 0).ToArray();
				Assert.NotEmpty(rows);
				Assert.Equal(rows.Select(r => double.Parse(r[2], CultureInfo.InvariantCulture)), control.Graph.X);
				Assert.Equal(rows.Select(r => double.Parse(r[0], CultureInfo.InvariantCulture)), control.Graph.Y(0), new Close());
				Assert.Equal(rows.Select(r => double.Parse(r[1], CultureInfo.InvariantCulture)), control.Graph.Y(1), new Close());
				double peak = control.Graph.Y(0).Max();
				Assert.Equal(peak.ToString("F1"), control.PowerTorqueStatistics.PeakHorsepower);

				// An edit in the Run grid is saved and the curve follows it: a heavier car
				// needs more power for the same pull.
				control.RunAppInfo.Weight = "5000";
				control.WriteFile();
				Assert.Equal("5000", MainApp.PowerTorqueRecorder.ReadHeader().Weight);
				Assert.True(control.Graph.Y(0).Max() > peak);
			}
			finally
			{
				PowerTorqueControl.StatisticsChanged -= handler;
				control.Dispose();
			}
		}

		private class Close : System.Collections.Generic.IEqualityComparer<double>
		{
			public bool Equals(double a, double b)
			{
				// The tolerance is relative, 1e-9 of the larger of 1 and |a|, so values below 1
				// are held to 1e-9 absolute.
				return Math.Abs(a - b) <= 1e-9 * Math.Max(1, Math.Abs(a));
			}

			public int GetHashCode(double d)
			{
				// A constant hash puts every value in one bucket; any other hash could separate
				// values that Equals treats as equal.
				return 0;
			}
		}

		[Fact]
		public void AccelerationFileRoundTripShowsSpeedAgainstTime()
		{
			string file = Path.Combine(dir, "launch.ac");
			AccelerationDb.AccelerationRecCollection records = new AccelerationDb.AccelerationRecCollection();
			for (int i = 0; i <= 20; i++)
			{
				AccelerationDb.AccelerationRec rec = new AccelerationDb.AccelerationRec();
				rec.speed = 6 * i;
				// 250 ticks apart at 1000 ticks a second is 0.25 s per sample; the last sample, i
				// = 20, is at 5.00 s and speed 120.
				rec.recvTimeSpeed = (uint)(700 + 250 * i);
				records.Add(rec);
			}
			AccelerationControl control = new AccelerationControl();
			try
			{
				MainApp.AccelerationRecorder.Create(file);
				MainApp.AccelerationRecorder.WriteFile(RunHeader(1000), records);
				MainApp.AccelerationRecorder.FileName = file;

				AccelerationDb.AccelerationRecCollection read = MainApp.AccelerationRecorder.ReadFile();
				Assert.Equal(records.Cast<AccelerationDb.AccelerationRec>().Select(r => r.speed + "@" + r.recvTimeSpeed),
					read.Cast<AccelerationDb.AccelerationRec>().Select(r => r.speed + "@" + r.recvTimeSpeed));
				RunAppInfo header = MainApp.AccelerationRecorder.ReadHeader();
				Assert.Equal(new[] { "Mazda", "1999", "JM1NB3539X0123456", "3rd gear", "2500", "29.92", "1000" },
					new[] { header.Make, header.Year, header.VIN, header.Note, header.Weight, header.Pressure, header.TicksPerSecond.ToString() });

				Assert.Equal(Enumerable.Range(0, 21).Select(i => 0.25 * i), control.Graph.X);
				Assert.Equal(Enumerable.Range(0, 21).Select(i => 6.0 * i), control.Graph.Y(0));
				Assert.Equal("5.00", control.AccelerationStatistics.RunTime);
				Assert.Equal("120", control.AccelerationStatistics.TopSpeed);

				// The CSV export: time, speed and the horsepower the screen draws.
				string csv = Path.Combine(dir, "launch.csv");
				MainApp.AccelerationRecorder.ExportCSV(csv);
				string[] rows = File.ReadAllText(csv).Split('\r');
				Assert.Equal("Time\tSpeed\tHP", rows[1]);
				// Data rows start after the title line and the column names.
				Assert.Equal(Enumerable.Range(0, 21).Select(i => string.Join("\t", (0.25 * i).ToString(CultureInfo.InvariantCulture),
					6 * i, control.Graph.Y(1)[i].ToString(CultureInfo.InvariantCulture))), rows.Skip(2).Take(21));
			}
			finally
			{
				control.Dispose();
			}
		}

		[Fact]
		public void ComLogHoldsEveryMessageSentAndReceived()
		{
			ComLogCollection log = new ComLogCollection();
			foreach (bool sent in new[] { true, false })
			{
				ComLogRec rec = new ComLogRec();
				rec.MessageRaw = new MessageRaw();
				// 01 0C is the request as sent, and 41 0C is the reply as received.
				rec.MessageRaw.msg[0] = (byte)(sent ? 0x01 : 0x41);
				rec.MessageRaw.msg[1] = 0x0C;
				rec.MessageRaw.msgLen = 2;
				rec.Sent = sent;
				log.Add(rec);
			}
			ComLogRecorder recorder = new ComLogRecorder();
			string file = Path.Combine(dir, "comlog.cl");
			recorder.Create(file);
			recorder.WriteFile(log);

			XmlDocument doc = new XmlDocument();
			doc.Load(file);
			// Each message is an m element: s holds whether it was sent, and d holds its msgLen
			// bytes in hex joined by dashes.
			Assert.Equal(new[] { "true:01-0C", "false:41-0C" }, doc.SelectNodes("/com_log/m").Cast<XmlElement>()
				.Select(m => m.GetAttribute("s") + ":" + m.GetAttribute("d")));
		}
	}
}
