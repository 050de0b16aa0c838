using DynoScanCommon;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>The VIN of the demo vehicle, from its mode-09 replies through the program's MessageConcatinator.</summary>
	public class VinTests
	{
		[Fact]
		public void TheVinArrivesThroughMessageConcatinator()
		{
			ScanToolTests.ConnectDemo();

			OBD obd = new OBD();
			MessageConcatinator concatinator = new MessageConcatinator();
			string vin = null;
			concatinator.ParsedData += delegate(Mode9Data data, string name, string value, string units, string key)
			{
				if (data.infoType == (byte)Mode9InfoType.VIN)
					vin = value;
			};
			OBD.ParsedDataMode9EventHandler onMode9 = concatinator.Parse;
			MessageHandler.RcvdMsgEventHandler onFrame = obd.ParseData;
			obd.ParsedDataMode9 += onMode9;
			MessageHandler.RcvdMsg += onFrame;
			try
			{
				MessageHandler.Instance().DeleteAllMessages();
				MessageHandler.Instance().RequestVehicleInformation(0x01);
				MessageHandler.Instance().RequestVehicleInformation(0x02);
				MessageHandler.SamplingEnable = true;
				MessageHandler.CommunicationEnable = true;
				// The replies reach the UI thread through an open form (Print leaves Mono's status
				// dialog open), so this thread pumps messages while it waits.
				ScanToolTests.PumpUntil(() => vin != null);
				Assert.Equal("1G1ZT53826F109149", vin);
			}
			finally
			{
				MessageHandler.CommunicationEnable = false;
				MessageHandler.RcvdMsg -= onFrame;
				obd.ParsedDataMode9 -= onMode9;
				MessageHandler.Instance().DeleteAllMessages();
			}
		}
	}
}
