using System;

namespace DynoScanCommon
{
	/// <summary>
	/// The rest of the MessageHandler wrapper: its native handler (made once, with the single
	/// instance), the requests the program makes beyond the wrapped ones, the options the sampler
	/// computes with, and the events the communication thread raises, on the UI thread.
	/// </summary>
	public partial class MessageHandler
	{
		unsafe MessageHandler()
		{
			m_pC = Module.MessageHandlerNew();
			m_refCount++;
		}

		/// <summary>Added to the manifold pressure (kPa) in the boost value.</summary>
		public static float BoostCalibration { get; set; }
		/// <summary>Litres; gives the air flow of an engine without a MAF sensor.</summary>
		public static float EngineSize { get; set; } = 3.0f;
		/// <summary>Percent added to the trip distance.</summary>
		public static float DistanceCorrection { get; set; }
		/// <summary>Percent added to the vehicle speed.</summary>
		public static float VehicleSpeedCorrection { get; set; }
		/// <summary>Percent added to the fuel economy.</summary>
		public static float MpgCorrection { get; set; }
		/// <summary>Price of a litre (metric) or gallon (English) of fuel.</summary>
		public static float FuelCost { get; set; } = 4.0f;
		/// <summary>0 gasoline, 1 diesel.</summary>
		public static ushort FuelType { get; set; }
		/// <summary>Live data in metric units when set, English ones otherwise.</summary>
		public static bool MetricEnglish { get; set; }
		/// <summary>FastSampling takes effect only while this is set.</summary>
		public static bool FastSamplingPreference { get; set; } = true;
		public static bool ComLog { get; set; }
		public static bool CAN6xCommunicationPreference { get; set; }

		/// <summary>A mode 01 (or make-specific mode 21) PID at an interval in ms: 0 as often as
		/// possible, 65535 once.</summary>
		public void RequestPowerTrain(DataSource dataSource, ushort interval)
		{
			Module.QueueRequest(Module.Msg(dataSource.mode, (byte)dataSource.id), interval, false, false);
		}

		/// <summary>Mode 08: runs an on-board test, once.</summary>
		public void RequestOnBoardSystemTest(DataSource dataSource, byte data)
		{
			Module.QueueRequest(Module.Msg(0x08, (byte)dataSource.id, data, 0, 0, 0, 0), Module.ONCE, false, false);
		}

		/// <summary>A message of the PID builder, sent once as it is.</summary>
		public void RequestRawMessage(ObdMsg msg)
		{
			Module.QueueRequest(msg, Module.ONCE, false, false);
		}

		/// <summary>Starts the fuel used (and the average economy) from zero.</summary>
		public static void ResetFuelUsed()
		{
			Module.ResetFuelUsed();
		}

		internal static void FireRcvdMsg(AdapterFrameIn frame)
		{
			if (RcvdMsg_Event != null)
				FormSafeCallback.Invoke(RcvdMsg_Event, frame);
		}

		internal static void FireCommunicationFailed(ObdMsg msg)
		{
			if (CommunicationFailed_Event != null)
				FormSafeCallback.Invoke(CommunicationFailed_Event, msg);
		}

		internal static void FireLostCommunication()
		{
			if (LostCommunication_Event != null)
				FormSafeCallback.Invoke(LostCommunication_Event);
		}
	}
}
