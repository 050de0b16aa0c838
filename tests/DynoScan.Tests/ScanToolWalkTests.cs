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
	}
}
