using System;
using System.Collections.Generic;
using System.Threading;
using Xunit;

namespace DynoScanCommon.Tests
{
	/// <summary>
	/// The vehicle-communication engine as the program joins it (MainApp, the connect dialogs, the
	/// panels), against the demo vehicle. With no form open, FormSafeCallback runs the handlers on
	/// the thread that raises them (the communication thread), so the handlers here only collect.
	/// The VIN's path on through the program's MessageConcatinator is DynoScan's to test.
	/// </summary>
	public class EngineTests : IDisposable
	{
		readonly OBD obd = new OBD();
		readonly List<object> parsed = new List<object>();

		public EngineTests()
		{
			CommonThread.Instance();
			MessageHandler.CommunicationEnable = false;
			MessageHandler.Instance().DeleteAllMessages();
			MessageHandler.RcvdMsg += RcvdMsg;
		}

		public void Dispose()
		{
			MessageHandler.RcvdMsg -= RcvdMsg;
			MessageHandler.CommunicationEnable = false;
			MessageHandler.Instance().DeleteAllMessages();
			obd.Dispose();
		}

		void RcvdMsg(AdapterFrameIn frame)
		{
			lock (parsed)
				parsed.Add(frame);
			obd.ParseData(frame);
		}

		void Collect(object data)
		{
			lock (parsed)
				parsed.Add(data);
		}

		T WaitFor<T>(Predicate<T> match) where T : class
		{
			for (int waited = 0; waited < 5000; waited += 20)
			{
				lock (parsed)
					foreach (object o in parsed)
						if (o is T && match((T)o))
							return (T)o;
				Thread.Sleep(20);
			}
			return null;
		}

		/// <summary>Connects to a fresh demo vehicle as ConnectStep1 does for a generic connection.</summary>
		static void ConnectToDemo()
		{
			SIO.DemoMode = false;
			SIO.DemoMode = true;
			Vehicle.VehicleMake = Vehicle.Make.NO_MAKE;
			Vehicle.VehicleCommType = Vehicle.CommType.NO_COMM;
			Func<bool, DetectErr> detect = AutoDetect.Instance().AutoDetectVehicleBegin;
			IAsyncResult result = detect.BeginInvoke(true, null, null);
			Assert.Equal(DetectErr.ConnectOK, detect.EndInvoke(result));
			AutoDetect.Instance().AutoDetectVehicleEnd();
			MessageHandler.SamplingEnable = true;
		}

		[Fact]
		public void DetectionFindsTheDemoVehicleAndItsSupportedPids()
		{
			bool success = false;
			AutoDetect.SuccessEventHandler onSuccess = delegate { success = true; };
			AutoDetect.Success += onSuccess;
			try
			{
				ConnectToDemo();
			}
			finally
			{
				AutoDetect.Success -= onSuccess;
			}
			Assert.True(success);
			Assert.True(MessageHandler.CommunicationEnable);
			Assert.Equal(InterfaceType.ISO15765KWP2000, SIO.Instance().CurrentInterface);
			Assert.True(SupportedPids.Live.IsPidSupported(0x01, 0x0C));
			Assert.True(SupportedPids.Live.IsPidSupported(0x01, 0x46));
			Assert.False(SupportedPids.Live.IsPidSupported(0x01, 0x0A));
			Assert.True(SupportedPids.Live.IsPidSupported(0x02, 0x02));
			Assert.True(SupportedPids.Live.IsPidSupported(0x09, 0x02));
			Assert.True(SupportedPids.Live.IsPidSupported(0x06, 0x21));
			Assert.False(SupportedPids.Live.IsEmpty(0x08));
			Assert.Equal(OBD.FuelTrimParseMode.BYTE_1_MODE, OBD.GetFuelTrimParseMode());
		}

		[Fact]
		public void NoAdapterGivesTheNoScanToolResult()
		{
			SIO.DemoMode = false;
			SIO.CloseComPort();
			Assert.Equal(DetectErr.SIO_NO_COMMUNICATION, AutoDetect.Instance().AutoDetectVehicleBegin(true));
		}

		[Fact]
		public void TheVinArrivesThroughParsedDataMode9()
		{
			ConnectToDemo();
			obd.ParsedDataMode9 += Collect;
			MessageHandler.Instance().RequestVehicleInformation(0x01);
			MessageHandler.Instance().RequestVehicleInformation(0x02);
			MessageHandler.CommunicationEnable = true;

			Mode9Data vin = WaitFor<Mode9Data>(m => m.infoType == (byte)Mode9InfoType.VIN);
			Assert.NotNull(vin);
			Assert.Equal("1G1ZT53826F109149", vin.data.info.str);
			Assert.True(vin.isDataCAN);
			Assert.Equal(0xE8, vin.addr);
			Assert.NotNull(WaitFor<Mode9Data>(m => m.infoType == 0x01 && m.data.info.num == 1));
		}

		[Fact]
		public void RpmArrivesAsLiveDataThroughLiveDataManager()
		{
			ConnectToDemo();
			LiveDataManager.ParsedLiveDataEventHandler onLiveData = Collect;
			LiveDataManager.ParsedLiveData += onLiveData;
			try
			{
				MessageHandler.MetricEnglish = true;
				DataSource rpm = new DataSource(DataSourceType.OBD_PID, 0x01, 0x0C, 0);
				Assert.True(LiveDataManager.Instance().IsDataSourceSupported(rpm));
				LiveDataManager.Instance().Start(rpm, (ushort)Parameter.SampleSpeed.HIGH);
				MessageHandler.CommunicationEnable = true;

				LiveData first = WaitFor<LiveData>(d => d.dataSource == rpm);
				Assert.NotNull(first);
				Assert.InRange(first.valueFloat, 700f, 7000f);
				Assert.Equal(first.valueFloat.ToString("F0", System.Globalization.CultureInfo.InvariantCulture), first.valueStr);
				// Sampled again and again, and the engine's speed moves.
				Assert.NotNull(WaitFor<LiveData>(d => d.dataSource == rpm && d.recvTime > first.recvTime && d.valueFloat != first.valueFloat));
			}
			finally
			{
				LiveDataManager.ParsedLiveData -= onLiveData;
			}
		}

		[Fact]
		public void StoredTroubleCodesArriveAndAreGoneAfterAClear()
		{
			ConnectToDemo();
			obd.ParsedDataDtcPid += Collect;
			MessageHandler.Instance().RequestStoredTroubleCodes();
			MessageHandler.CommunicationEnable = true;

			DtcPid misfire = WaitFor<DtcPid>(d => d.dtc == "P0301");
			Assert.NotNull(misfire);
			Assert.Equal(3, misfire.dataSource.mode);
			Assert.True(misfire.dtcCausedMil);
			Assert.NotNull(WaitFor<DtcPid>(d => d.dtc == "P0420"));

			// As TroubleCodesControlBase.ClearDTCs: the panels' reads are queued, then the clear.
			MessageHandler.SamplingEnable = false;
			lock (parsed)
				parsed.Clear();
			MessageHandler.Instance().RequestStoredTroubleCodes();
			MessageHandler.Instance().RequestClearTroubleCodes();
			MessageHandler.SamplingEnable = true;

			Assert.NotNull(WaitFor<AdapterFrameIn>(f => f.frame[0] == 0x44));
			Assert.NotNull(WaitFor<AdapterFrameIn>(f => f.frame[0] == 0x43));
			lock (parsed)
				Assert.DoesNotContain(parsed, o => o is DtcPid);
		}

		[Fact]
		public void AnUnansweredRequestRaisesCommunicationFailed()
		{
			ConnectToDemo();
			MessageHandler.CommunicationFailedEventHandler onFailed = m => { lock (parsed) parsed.Add(m); };
			MessageHandler.CommunicationFailed += onFailed;
			try
			{
				// The demo vehicle has no info type 0A (ECU name).
				MessageHandler.Instance().RequestVehicleInformation(0x0A);
				MessageHandler.CommunicationEnable = true;
				ObdMsg msg = WaitFor<ObdMsg>(m => true);
				Assert.NotNull(msg);
				Assert.Equal(new byte[] { 0x09, 0x0A }, new byte[] { msg.msg[0], msg.msg[1] });
			}
			finally
			{
				MessageHandler.CommunicationFailed -= onFailed;
			}
		}

		[Fact]
		public void ARefusedOnBoardTestArrivesAsTestId127WithItsResponseCode()
		{
			OBD parser = new OBD();
			parser.ParsedDataMode8 += Collect;
			AdapterFrameIn frame = new AdapterFrameIn();
			new byte[] { 0x7F, 0x08, 0x22 }.CopyTo(frame.frame, 0);
			frame.interfaceType = InterfaceType.CAN_SI_500KB;
			parser.ParseData(frame);
			Mode8Data refused = WaitFor<Mode8Data>(m => true);
			Assert.Equal(127, refused.testID);
			Assert.Equal(0x22, refused.data.dataBytes[0]);
			parser.Dispose();
		}

		[Fact]
		public void OffCanAVinComesAsNumberedMessagesOfFourCharacters()
		{
			OBD parser = new OBD();
			parser.ParsedDataMode9 += Collect;
			AdapterFrameIn frame = new AdapterFrameIn();
			new byte[] { 0x49, 0x02, 0x01, 0x00, 0x00, 0x00, 0x31 }.CopyTo(frame.frame, 0);
			frame.addr = 0x10;
			frame.interfaceType = InterfaceType.VPW;
			parser.ParseData(frame);
			new byte[] { 0x49, 0x02, 0x02, 0x47, 0x31, 0x5A, 0x54 }.CopyTo(frame.frame, 0);
			parser.ParseData(frame);
			lock (parsed)
			{
				Assert.Equal(2, parsed.Count);
				Mode9Data first = (Mode9Data)parsed[0], second = (Mode9Data)parsed[1];
				Assert.False(first.isDataCAN);
				Assert.Equal("1", first.data.info.str);
				Assert.Equal(1, first.messageCount);
				Assert.Equal("G1ZT", second.data.info.str);
				Assert.Equal(2, second.messageCount);
			}
			parser.Dispose();
		}
	}
}
