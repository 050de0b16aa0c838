using System.Collections.Generic;
using DynoScanCommon;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>Faults found walking the scan-tool screens and the tools.</summary>
	public class ScanToolWalkTests
	{
		static Mode9Data Info(byte type, bool can, byte message, uint num, string str)
		{
			Mode9Data m = new Mode9Data();
			m.addr = 0xE8;
			m.infoType = type;
			m.isDataCAN = can;
			m.messageCount = message;
			m.dataItem = 1;
			m.data.info.num = num;
			m.data.info.str = str;
			return m;
		}

		/// <summary>Vehicle Information shows the calibration ID and CVN (on CAN, and the calibration
		/// ID's messages joined off CAN), and no message count.</summary>
		[Fact]
		public void VehicleInformationShowsCalibrationIdAndCvn()
		{
			MessageConcatinator concatinator = new MessageConcatinator();
			List<string> shown = new List<string>();
			concatinator.ParsedData += delegate(Mode9Data data, string name, string value, string units, string key)
			{
				shown.Add(name + "=" + value);
			};
			concatinator.Parse(Info(0x03, true, 1, 1, ""));
			concatinator.Parse(Info(0x04, true, 1, 0, "12612345AA"));
			concatinator.Parse(Info(0x06, true, 1, 0x1A2B3C4D, "1A2B3C4D"));
			concatinator.Parse(Info(0x03, false, 1, 4, ""));
			for (byte i = 1; i <= 4; i++)
				concatinator.Parse(Info(0x04, false, i, 0, new[] { "1261", "2345", "AA", "" }[i - 1]));
			Assert.Equal(new[] { "Calibration ID=12612345AA", "Calibration Verification Number=1A2B3C4D", "Calibration ID=12612345AA " }, shown);
		}
			/// <summary>After the codes are cleared (MIL off, no codes) the number of codes of PID 01 is
		/// its own row, not the monitor of bit 0 that VehicleMonitorTestStatusControl finds by data
		/// source.</summary>
		[Fact]
		public void NoStoredCodesStayApartFromTheFirstMonitorBit()
		{
			OBD obd = new OBD();
			List<DataSource> bits = new List<DataSource>();
			StatePid count = null;
			obd.ParsedDataBitmapPid += delegate(BitmapPid b) { bits.Add(b.dataSource); };
			obd.ParsedDataStatePid += delegate(StatePid s) { count = s; };
			AdapterFrameIn frame = new AdapterFrameIn();
			frame.frame = new byte[] { 0x41, 0x01, 0x00, 0x07, 0xE5, 0x00 };
			frame.addr = 0xE8;
			frame.interfaceType = InterfaceType.CAN_SI_500KB;
			obd.ParseData(frame);

			Assert.Equal(32, bits.Count);
			Assert.DoesNotContain(count.dataSource, bits);
			StatePidInfo info = new StatePidInfo();
			Assert.True(info.Create(count.dataSource));
			Assert.Equal("Number of DTCs", info.name);
			Assert.Equal("0", info.meaning);
		}
	}
}
