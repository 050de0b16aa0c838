using System;
using System.Globalization;
using DynoScanCommon;

/// <summary>The native sampler's client of the LiveDataManager wrapper; its event is static, so
/// it holds nothing.</summary>
public struct LiveDataManagerInterface
{
}

/// <summary>
/// The live-data sampler behind LiveDataManager. Start queues, through the shared MessageHandler,
/// the requests a data source needs at its sample interval: its PID, the PIDs a derived value is
/// computed from, or a PID-builder entry's message. Every mode 01 and 02 reply (whoever asked for
/// it) and every PID-builder reply becomes LiveData, scaled through LiveDataInfo, in English
/// units unless MessageHandler.MetricEnglish is set, and goes to ParsedLiveData. The derived
/// values started are computed from those PIDs as they arrive: boost, instant and average fuel
/// economy, fuel used and its cost, fuel flow, trip distance and acceleration.
/// </summary>
public static unsafe partial class Module
{
	const int DERIVED_COUNT = 11;
	static readonly bool[] derivedOn = new bool[DERIVED_COUNT];
	static float map = float.NaN, rpm = float.NaN, iat = float.NaN, maf = float.NaN, speed = float.NaN, baro = 101.3f, accelSpeed = float.NaN;
	static uint speedTime, flowTime, accelTime;
	static double fuelUsed, kmSinceReset, tripKm;

	internal static Unmanaged.LiveDataManager* LiveDataManagerNew()
	{
		Unmanaged.LiveDataManager* p = (Unmanaged.LiveDataManager*)@new((uint)sizeof(Unmanaged.LiveDataManager));
		p->messageHandler = handler;
		return p;
	}

	/// <summary>SampleData: every queued request is due now.</summary>
	public static void fwg(Unmanaged.LiveDataManager* p)
	{
		RequestsDueNow();
	}

	/// <summary>Stop: the sampler's requests and derived values end.</summary>
	public static void fwi(Unmanaged.LiveDataManager* p)
	{
		RemoveSamplerRequests();
		SamplerClear();
	}

	// The sampler samples through the MessageHandler, so its flags are the MessageHandler's.
	public static bool fwm(Unmanaged.LiveDataManager* p)
	{
		return MessageHandler.SamplingEnable;
	}

	public static void fwl(Unmanaged.LiveDataManager* p, bool value)
	{
		MessageHandler.SamplingEnable = value;
	}

	public static bool fwo(Unmanaged.LiveDataManager* p)
	{
		return MessageHandler.FastSampling;
	}

	public static void fwn(Unmanaged.LiveDataManager* p, bool value)
	{
		MessageHandler.FastSampling = value;
	}

	static void SamplerClear()
	{
		lock (derivedOn)
			Array.Clear(derivedOn, 0, DERIVED_COUNT);
	}

	internal static void ResetFuelUsed()
	{
		fuelUsed = 0;
		kmSinceReset = 0;
	}

	/// <summary>The mode 01 PIDs a derived value is computed from: the fuel flow from the MAF, or
	/// without one from MAP, rpm and intake temperature with the engine size; null for an id not
	/// derived here (horsepower, torque and gear ratio need the dyno setup).</summary>
	static byte[] DerivedInputs(uint id)
	{
		bool hasMaf = fmx(fmo(), 0x01, 0x10);
		switch (id)
		{
			case 0:
				return new byte[] { 0x0B };
			case 1:
			case 2:
				return hasMaf ? new byte[] { 0x10, 0x0D } : new byte[] { 0x0B, 0x0C, 0x0F, 0x0D };
			case 3:
			case 4:
			case 5:
				return hasMaf ? new byte[] { 0x10 } : new byte[] { 0x0B, 0x0C, 0x0F };
			case 6:
			case 10:
				return new byte[] { 0x0D };
		}
		return null;
	}

	internal static bool SamplerSupports(DataSource ds)
	{
		switch (ds.type)
		{
			case DataSourceType.OBD_PID:
				return fmx(fmo(), ds.mode, (ushort)(ds.id & 0xFF)) && new LiveDataInfo().Create(ds);
			case DataSourceType.DERIVED_VALUE:
				byte[] inputs = DerivedInputs(ds.id);
				if (inputs == null)
					return false;
				foreach (byte pid in inputs)
					if (!fmx(fmo(), 0x01, pid))
						return false;
				return true;
			case DataSourceType.RAW_PID_BUILDER:
				return Unmanaged.GetRawPidBuilderLiveDataInfo((int)ds.id) != null;
		}
		return false;
	}

	internal static void SamplerStart(DataSource ds, ushort interval)
	{
		switch (ds.type)
		{
			case DataSourceType.OBD_PID:
				QueueRequest(ds.mode == 0x02 ? Msg(0x02, (byte)ds.id, 0) : Msg(ds.mode, (byte)ds.id), interval, false, true);
				break;
			case DataSourceType.DERIVED_VALUE:
				byte[] inputs = DerivedInputs(ds.id);
				if (inputs == null)
					return;
				lock (derivedOn)
					derivedOn[ds.id] = true;
				foreach (byte pid in inputs)
					QueueRequest(Msg(0x01, pid), interval, false, true);
				if (ds.id == 0 && fmx(fmo(), 0x01, 0x33))
					QueueRequest(Msg(0x01, 0x33), ONCE, false, true);
				break;
			case DataSourceType.RAW_PID_BUILDER:
				Unmanaged.LiveDataInfo* info = Unmanaged.GetRawPidBuilderLiveDataInfo((int)ds.id);
				if (info == null)
					return;
				ObdMsg msg = new ObdMsg();
				msg.commType = CommType.RAW_PID_BUILDER;
				msg.length = Math.Min(info->sendLen, 8);
				for (int i = 0; i < 8; i++)
					msg.msg[i] = info->obdSendMsg[i];
				QueueRequest(msg, interval, false, true);
				break;
		}
	}

	/// <summary>A reply to request, from the communication thread.</summary>
	static void SamplerReceive(ObdMsg request, AdapterFrameIn frame)
	{
		LiveDataInfo info;
		LiveData data;
		if (request.commType == CommType.RAW_PID_BUILDER)
		{
			DataSource ds = new DataSource();
			ds.Create(request);
			info = new LiveDataInfo();
			data = new LiveData();
			if (ds.id != uint.MaxValue && LiveDataInfo.GetRawPidBuilderLiveDataInfo((int)ds.id, info) && info.Decode(frame.frame, 0, data))
				Publish(data, ds, frame.recvTime, info);
			return;
		}
		byte sid = frame.frame[0];
		if (sid != 0x41 && sid != 0x42)
			return;
		byte mode = (byte)(sid - 0x40);
		byte pid = frame.frame[1];
		for (ushort sub = 0; sub < 4; sub++)
		{
			DataSource ds = new DataSource(DataSourceType.OBD_PID, mode, pid, sub);
			info = new LiveDataInfo();
			data = new LiveData();
			if (!info.Create(ds) || !info.Decode(frame.frame, mode == 0x02 ? 3 : 2, data))
				continue;
			bool input = mode == 0x01 && sub == 0;
			if (input && pid == 0x0D)
				Set(data, data.valueFloat * (1 + MessageHandler.VehicleSpeedCorrection / 100), info.metric.precision);
			float value = data.valueFloat;
			Publish(data, ds, frame.recvTime, info);
			if (input)
				Derive(pid, value, frame.recvTime);
		}
	}

	static void Derive(byte pid, float value, uint time)
	{
		switch (pid)
		{
			case 0x33:
				baro = value;
				return;
			case 0x0B:
				map = value;
				Emit(0, map - baro + MessageHandler.BoostCalibration, time);
				break;
			case 0x0C:
				rpm = value;
				break;
			case 0x0F:
				iat = value;
				break;
			case 0x10:
				maf = value;
				break;
			case 0x0D:
				double seconds = (time - speedTime) / 1000.0;
				if (!float.IsNaN(speed) && seconds > 0 && seconds < 5)
				{
					double km = (speed + value) / 2 * seconds / 3600;
					kmSinceReset += km;
					tripKm += km * (1 + MessageHandler.DistanceCorrection / 100);
				}
				// Speeds come in whole km/h many times a second: the acceleration is the mean over
				// a second, not the slope of one step.
				if (float.IsNaN(accelSpeed) || time - accelTime >= 5000)
				{
					accelSpeed = value;
					accelTime = time;
				}
				else if (time - accelTime >= 1000)
				{
					Emit(10, (value - accelSpeed) / 3.6 / ((time - accelTime) / 1000.0) / 9.81, time);
					accelSpeed = value;
					accelTime = time;
				}
				speed = value;
				speedTime = time;
				Emit(6, tripKm, time);
				return;
		}

		// Fuel flow, when its last input arrives: fuel mass from the air mass and the
		// stoichiometric ratio, in litres per hour; the MPG correction (percent) applies to it.
		bool hasMaf = fmx(fmo(), 0x01, 0x10);
		if (pid != (hasMaf ? 0x10 : 0x0C))
			return;
		float air = hasMaf ? maf : rpm / 120 * MessageHandler.EngineSize * 0.85f * (map * 1000 / (287.05f * (iat + 273.15f)));
		if (float.IsNaN(air))
			return;
		bool diesel = MessageHandler.FuelType == 1;
		double litresPerHour = air / (diesel ? 14.5 : 14.7) * 3600 / (diesel ? 832 : 745) / (1 + MessageHandler.MpgCorrection / 100);
		if (flowTime != 0 && time - flowTime < 5000)
			fuelUsed += litresPerHour * (time - flowTime) / 3600000.0;
		flowTime = time;
		Emit(5, litresPerHour, time);
		Emit(1, speed > 1 ? litresPerHour / speed * 100 : 0, time);
		Emit(2, kmSinceReset > 0.01 ? fuelUsed / kmSinceReset * 100 : 0, time);
		Emit(3, fuelUsed, time);
		// The fuel cost option is per litre in metric units, per gallon in English ones.
		Emit(4, MessageHandler.MetricEnglish ? fuelUsed * MessageHandler.FuelCost : fuelUsed / 3.785411784 * MessageHandler.FuelCost, time);
	}

	static void Emit(uint id, double value, uint time)
	{
		lock (derivedOn)
			if (!derivedOn[id])
				return;
		DataSource ds = new DataSource(DataSourceType.DERIVED_VALUE, 0, id, 0);
		LiveDataInfo info = new LiveDataInfo();
		LiveData data = new LiveData();
		info.Create(ds);
		Set(data, (float)value, info.metric.precision);
		Publish(data, ds, time, info);
	}

	static void Set(LiveData data, float value, int precision)
	{
		data.valueFloat = value;
		data.valueStr = value.ToString("F" + precision, CultureInfo.InvariantCulture);
		data.metric = true;
	}

	static void Publish(LiveData data, DataSource ds, uint time, LiveDataInfo info)
	{
		data.dataSource = ds;
		data.recvTime = time;
		if (!MessageHandler.MetricEnglish)
			data.ToEnglish(info);
		LiveDataManager.FireParsedLiveData(data);
	}
}
