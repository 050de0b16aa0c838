using System;
using System.IO;
using System.Linq;
using System.Text;
using PdbReader;
using Xunit;

namespace DynoScanCommon.Tests
{
	public class DynoScanCommonTests
	{
		[Fact]
		public void DynoMathGivesKnownValues()
		{
			DynoMath m = new DynoMath();
			Assert.Equal(24.97, m.TireDiameter(225, 45, 17), 2);
			Assert.Equal(100.0, m.Torque(m.HorsePower(74569.987), 5252.113), 3);
			Assert.Equal(60.0, m.Speed(3000, 25, m.GearRatio(3000, 25, 60)), 6);
			Assert.Equal(1.0, m.CorrFactorSAE(990 / 33.8639, 77, 0, 0), 4);
			Assert.Equal(71.0, m.MPG(10, 100, 0, 14.7f), 1);
			Assert.Equal(212, m.CtoF(100));
			Assert.Equal(1024, m.powl(2, 10));
			// A spline through y = x^2 with its true end slopes bends by 2 everywhere.
			float[] y2 = new float[4];
			m.spline(new float[] { 0, 1, 2, 3 }, new float[] { 0, 1, 4, 9 }, 4, 0, 6, y2);
			Assert.All(y2, d => Assert.Equal(2.0, d, 4));
		}

		[Fact]
		public void PowerTorqueCurveFromARun()
		{
			PowerTorqueDb.PowerTorqueRecCollection run = new PowerTorqueDb.PowerTorqueRecCollection();
			for (int i = 0; i <= 50; i++)
				run.Add(new PowerTorqueDb.PowerTorqueRec { RPM = 1000 + 100 * i, recvTimeRPM = (uint)(100 * i) });
			PowerTorque.DynoTestParameters setup = new PowerTorque.DynoTestParameters { gearRatio = 3, tireDia = 25, mass = 3000, ticksPerSecond = 1000 };
			PowerTorque powerTorque = new PowerTorque();
			powerTorque.Create(run, setup);
			PowerTorque.ResultCollection results = new PowerTorque.ResultCollection();
			powerTorque.ComputeCurve(results);

			Assert.Equal(51, results.Count);
			// At 3000 rpm (gaining 1000 rpm/s): road speed through the gearing, power = m v a.
			double v = 3000 * Math.PI * 25 / (3 * 1056.0) * 0.44704;
			double hp = 3000 * 0.45359237 * v * (v / 3000 * 1000) / 745.7;
			Assert.Equal(hp, results[20].hp, hp * 0.01);
			Assert.Equal(hp * 5252.1 / 3000, results[20].torque, hp * 0.02);
		}

		[Fact]
		public void SupportedPidsFromABitmap()
		{
			SupportedPids pids = new SupportedPids();
			pids.Add(1, 0x10, 0x00, 0xBE1FA813);
			Assert.True(pids.IsPidSupported(1, 0x0C));
			Assert.False(pids.IsPidSupported(1, 0x02));
			Assert.Equal(17, pids.Count(1));
			pids.Add(1, 0x18, 0x00, 0x80000001);
			Assert.Equal(17, pids.Count(1));
			Assert.Equal(2, pids.Count());
			Assert.True(pids.IsEmpty(9));
			Assert.Equal(0xBE1FA813u, pids[0].PIDs[0]);
			Assert.Equal(2, SupportedPids.PidGroupToIndex(0x40));
		}

		[Fact]
		public void LiveDataInfoScalesEngineRpm()
		{
			LiveDataInfo info = new LiveDataInfo();
			Assert.True(info.Create(new DataSource(DataSourceType.SAEMODE1, 1, 0x0C, 0), Vehicle.Make.NO_MAKE, InterfaceType.CAN_SI_500KB));
			LiveData rpm = new LiveData();
			Assert.True(info.Decode(new byte[] { 0x41, 0x0C, 0x1A, 0xF8 }, 2, rpm));
			Assert.Equal(1726f, rpm.valueFloat);
			Assert.Equal("Engine RPM", info.name);
			Assert.Equal("rpm", info.metric.units);
		}

		[Fact]
		public void LiveDataConvertsToEnglishAndBack()
		{
			LiveData coolant = new LiveData();
			coolant.dataSource = new DataSource(DataSourceType.OBD_PID, 1, 0x05, 0);
			LiveDataInfo info = new LiveDataInfo();
			info.Create(coolant.dataSource, Vehicle.Make.NO_MAKE, InterfaceType.ISO);
			info.Decode(new byte[] { 0x41, 0x05, 0x7B }, 2, coolant);
			coolant.ToEnglish();
			Assert.Equal("181", coolant.valueStr);
			Assert.False(coolant.metric);
			coolant.ToMetric();
			Assert.Equal("83", coolant.valueStr);
		}

		[Fact]
		public void PowerTorquePdbIsRead()
		{
			byte[] appInfo = new byte[312];
			Encoding.ASCII.GetBytes("Ford").CopyTo(appInfo, 0);
			Encoding.ASCII.GetBytes("2004").CopyTo(appInfo, 20);
			BigEndian(appInfo, 124, 1000, 2);
			BitConverter.GetBytes(3000.0).Reverse().ToArray().CopyTo(appInfo, 240);
			byte[] samples = new byte[16];
			BigEndian(samples, 0, 2500, 4);
			BigEndian(samples, 4, 40, 4);
			BigEndian(samples, 8, 2600, 4);
			BigEndian(samples, 12, 140, 4);
			string file = WritePdb(PowerTorqueDb.POWER_TORQUE_DATABASE_TYPE, appInfo, samples);

			Db.DatabaseHdrType header = new Db.DatabaseHdrType();
			Assert.True(new Db().GetHeader(file, header));
			Assert.Equal(1u, header.type);
			Assert.Equal(Db.ObD2, header.creator);
			Assert.Equal(Db.CURRENT_DATABASE_VER, header.version);
			RunAppInfo run = new RunAppInfo();
			Assert.True(new PowerTorqueDb().GetAppInfo(file, run));
			Assert.Equal("Ford", run.Make);
			Assert.Equal("2004", run.Year);
			Assert.Equal(1000, run.TicksPerSecond);
			Assert.Equal(3000.0, Convert.ToDouble(run.Weight));
			PowerTorqueDb.PowerTorqueRecCollection records = new PowerTorqueDb.PowerTorqueRecCollection();
			new PowerTorqueDb().GetMessages(file, records);
			Assert.Equal(2, records.Count);
			Assert.Equal(2600, records[1].RPM);
			Assert.Equal(140u, records[1].recvTimeRPM);
		}

		[Fact]
		public void LiveDataPdbConvertsToCsv()
		{
			byte[] appInfo = new byte[132];
			byte[] frame = new byte[20];
			new byte[] { 0x41, 0x0C, 0x1A, 0xF8 }.CopyTo(frame, 0);
			BigEndian(frame, 16, 500, 4);
			string file = WritePdb(LiveDataDb.LIVE_DATA_DATABASE_TYPE, appInfo, frame);
			string csv = file + ".csv";

			Assert.True(new LiveDataDb().ConvertPDBToCSV(file, csv));
			Assert.Equal("1,500,Engine RPM,1726,rpm", File.ReadAllLines(csv)[2]);
		}

		[Fact]
		public void DataSourcesAreEqualByValue()
		{
			DataSource rpm = new DataSource(DataSourceType.SAEMODE1, 1, 0x0C, 0);
			Assert.True(rpm == new DataSource(DataSourceType.OBD_PID, 1, 0x0C, 0));
			Assert.True(rpm != new DataSource(DataSourceType.OBD_PID, 1, 0x0C, 1));
			Assert.Equal(rpm.GetHashCode(), new DataSource(DataSourceType.OBD_PID, 1, 0x0C, 0).GetHashCode());
			Assert.False(rpm == null);
		}

		[Fact]
		public void PropertyGridShowsTranslatedNames()
		{
			PdbReader.DynoSetupAppInfo setup = new PdbReader.DynoSetupAppInfo();
			PropertyGridX.PropDispNameWrapperIDS wrapper = new PropertyGridX.PropDispNameWrapperIDS(setup);
			System.ComponentModel.PropertyDescriptor weight = wrapper.GetProperties()["Weight"];
			Assert.Equal(DynoScanStrings.Strings.GetString("IDS_WEIGHT"), weight.DisplayName);
			Assert.Equal(DynoScanStrings.Strings.GetString("IDS_VEHICLE"), weight.Category);
			weight.SetValue(wrapper.GetPropertyOwner(weight), "3200");
			Assert.Equal("3200", setup.Weight);
			Assert.Same(setup, wrapper.Unwrap);
		}

		/// <summary>A Palm database of the recorder: header, record list, app info, records.</summary>
		static string WritePdb(uint type, byte[] appInfo, params byte[][] records)
		{
			int offset = 78 + 8 * records.Length + 2;
			byte[] head = new byte[offset];
			Encoding.ASCII.GetBytes("Test").CopyTo(head, 0);
			BigEndian(head, 34, Db.CURRENT_DATABASE_VER, 2);
			BigEndian(head, 52, (uint)offset, 4);
			BigEndian(head, 60, type, 4);
			BigEndian(head, 64, Db.ObD2, 4);
			BigEndian(head, 76, (uint)records.Length, 2);
			offset += appInfo.Length;
			for (int i = 0; i < records.Length; i++)
			{
				BigEndian(head, 78 + 8 * i, (uint)offset, 4);
				offset += records[i].Length;
			}
			string file = Path.GetTempFileName();
			using (FileStream s = File.Create(file))
			{
				s.Write(head, 0, head.Length);
				s.Write(appInfo, 0, appInfo.Length);
				foreach (byte[] record in records)
					s.Write(record, 0, record.Length);
			}
			return file;
		}

		static void BigEndian(byte[] b, int at, uint value, int bytes)
		{
			for (int i = bytes - 1; i >= 0; i--, value >>= 8)
				b[at + i] = (byte)value;
		}
	}
}
