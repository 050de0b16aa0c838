using System;
using System.Globalization;
using System.Text;
using DynoScanCommon;

/// <summary>
/// The reply parser of an OBD wrapper (COBD): each frame holds one reply from its service byte
/// on (SAE J1979), and the parser hands what it finds to the wrapper's events through its client:
/// mode 01/02 PIDs as LiveData (scaled through LiveDataInfo, metric), their data bytes as RawPid,
/// the bits of PIDs 01, 13 and 1D as BitmapPid (bit 0 the least significant of the last byte), the
/// states of PIDs 01, 03, 12 and 1C as StatePid (field + 1 in the high byte of the sub-id, so it
/// never equals a bit's, value in the low one), trouble codes of modes 03 and 07 and the freeze frame's code as DtcPid, and the
/// results of modes 05, 06, 08 and 09. A CAN reply is the whole message (its item count after
/// the ID); off CAN, items longer than a message come one message at a time, numbered, as the
/// program's MessageConcatinator joins them. A negative reply to mode 08 or 09 is reported as
/// test ID 127 or info type 7F with the response code.
/// </summary>
public static unsafe partial class Module
{
	internal static void ObdParse(Unmanaged.COBD* p, AdapterFrameIn frame)
	{
		byte[] d = frame.frame;
		if (d == null || d.Length < 3)
			return;
		cx* owner = &p->client->owner;
		bool can = SIO.Instance().IsInterfaceCAN(frame.interfaceType);
		switch (d[0])
		{
			case 0x41:
			case 0x42:
				ParsePid(owner, frame, (byte)(d[0] - 0x40));
				break;
			case 0x43:
			case 0x47:
				int first = can ? 2 : 1;
				int count = can ? d[1] : 3;
				for (int i = 0; i < count && first + 2 * i + 1 < d.Length; i++)
					FireDtc(owner, frame, (byte)(d[0] - 0x40), 0, d[first + 2 * i], d[first + 2 * i + 1], d[0] == 0x43);
				break;
			case 0x45:
				ParseMode5(owner, frame);
				break;
			case 0x46:
				ParseMode6(owner, frame, can);
				break;
			case 0x48:
				ParseMode8(owner, frame, d[1], false);
				break;
			case 0x49:
				ParseMode9(owner, frame, can);
				break;
			case 0x7F:
				if (d[1] == 0x08)
				{
					ParseMode8(owner, frame, 127, true);
				}
				else if (d[1] == 0x09)
				{
					Mode9Data m = NewMode9(frame, 0x7F, can);
					m.data.info.num = d[2];
					OBD.FireParsedDataMode9(m, owner);
				}
				break;
		}
	}

	static Unmanaged.LogData Header(DataSourceType type, byte mode, uint id, ushort subId, uint time)
	{
		Unmanaged.LogData h = new Unmanaged.LogData();
		h.dataSource.type = (byte)type;
		h.dataSource.mode = mode;
		h.dataSource.id = id;
		h.dataSource.subId = subId;
		h.recvTime = time;
		return h;
	}

	static void ParsePid(cx* owner, AdapterFrameIn frame, byte mode)
	{
		byte[] d = frame.frame;
		byte pid = d[1];
		int at = mode == 0x02 ? 3 : 2;
		uint time = frame.recvTime;
		// The values are decoded only for a wrapper that takes them (the panels' live data comes
		// from the sampler).
		for (ushort sub = 0; sub < 4 && OBD.WantsLiveData(owner); sub++)
		{
			DataSource ds = new DataSource(DataSourceType.OBD_PID, mode, pid, sub);
			LiveDataInfo info = new LiveDataInfo();
			LiveData data = new LiveData();
			if (!info.Create(ds) || !info.Decode(d, at, data))
				continue;
			data.dataSource = ds;
			data.recvTime = time;
			OBD.FireParsedDataLiveData(data, owner);
		}

		Unmanaged.RawPid raw = new Unmanaged.RawPid();
		raw.header = Header(DataSourceType.OBD_PID, mode, pid, 0, time);
		for (int i = 0; i < 4 && at + i < d.Length; i++)
			raw.data[i] = d[at + i];
		raw.ecuAddr = frame.addr;
		OBD.FireParsedDataRawPid(new RawPid(&raw), owner);

		int bytes = pid == 0x01 ? 4 : pid == 0x13 || pid == 0x1D ? 1 : 0;
		for (int bit = 0; bit < 8 * bytes && at + bytes <= d.Length; bit++)
		{
			Unmanaged.BitmapPid b = new Unmanaged.BitmapPid();
			b.header = Header(DataSourceType.OBD_PID, mode, pid, (ushort)bit, time);
			b.state = (byte)((d[at + bytes - 1 - bit / 8] >> (bit % 8)) & 1);
			OBD.FireParsedDataBitmapPid(new BitmapPid(&b), owner);
		}

		int fields = pid == 0x03 ? 2 : pid == 0x01 || pid == 0x12 || pid == 0x1C ? 1 : 0;
		for (int field = 0; field < fields; field++)
		{
			// No bit set in a fuel-system or secondary-air status: that system is absent.
			if ((pid == 0x03 || pid == 0x12) && d[at + field] == 0)
				continue;
			Unmanaged.StatePid s = new Unmanaged.StatePid();
			s.header = Header(DataSourceType.OBD_PID, mode, pid, (ushort)((field + 1) << 8 | d[at + field]), time);
			OBD.FireParsedDataStatePid(new StatePid(&s), owner);
		}

		if (mode == 0x02 && pid == 0x02)
			FireDtc(owner, frame, mode, pid, d[3], d[4], false);
	}

	/// <summary>A trouble code from its two bytes ("P0301" from 03 01); 00 00 is none.</summary>
	static void FireDtc(cx* owner, AdapterFrameIn frame, byte mode, byte pid, byte a, byte b, bool mil)
	{
		if (a == 0 && b == 0)
			return;
		string text = "PCBU"[a >> 6] + ((a >> 4) & 3).ToString() + (a & 0x0F).ToString("X") + b.ToString("X2");
		Unmanaged.DtcPid dtc = new Unmanaged.DtcPid();
		dtc.header = Header(DataSourceType.OBD_PID, mode, pid, 0, frame.recvTime);
		for (int i = 0; i < 5; i++)
			dtc.dtc[i] = (sbyte)text[i];
		dtc.ecuAddr = frame.addr;
		dtc.milFlag = (byte)(mil ? 1 : 0);
		OBD.FireParsedDataDtcPid(new DtcPid(&dtc), owner);
	}

	/// <summary>Mode 05: test ID, sensor, value, minimum, maximum, scaled per test ID.</summary>
	static void ParseMode5(cx* owner, AdapterFrameIn frame)
	{
		byte[] d = frame.frame;
		Mode5Data m = new Mode5Data();
		m.mode = 0x05;
		m.addr = frame.addr;
		m.recvTime = frame.recvTime;
		m.testID = d[1];
		m.O2Sensor = d[2];
		Array.Copy(d, 2, m.binary, 0, Math.Min(4, d.Length - 2));
		if (m.testID % 0x20 == 0)
		{
			Array.Copy(d, 3, m.data.supported, 0, Math.Min(4, d.Length - 3));
		}
		else if (d.Length >= 6)
		{
			byte t = m.testID;
			bool volts = t <= 0x04 || t == 0x07 || t == 0x08;
			double scale = volts ? 0.005 : t == 0x05 || t == 0x06 ? 0.004 : t == 0x09 || t == 0x0A ? 0.04 : 1;
			string format = scale == 1 ? "F0" : scale == 0.04 ? "F2" : "F3";
			m.data.testResult.testValue = (d[3] * scale).ToString(format, CultureInfo.InvariantCulture);
			m.data.testResult.min = (d[4] * scale).ToString(format, CultureInfo.InvariantCulture);
			m.data.testResult.max = (d[5] * scale).ToString(format, CultureInfo.InvariantCulture);
			m.data.testResult.units = volts ? "V" : scale == 1 ? "" : "s";
			m.data.testResult.testValueScaled = (int)Math.Round(d[3] * scale * OBD.MANAGED_SCALE);
		}
		OBD.FireParsedDataMode5(m, owner);
	}

	/// <summary>Mode 06. On CAN: per test the monitor ID, the test ID, the unit and scaling ID
	/// (SAE J1979 appendix E) and value, minimum and maximum of 2 bytes each. Off CAN: test ID,
	/// component ID (bit 7: the limit is a minimum), value and limit, unscaled.</summary>
	static void ParseMode6(cx* owner, AdapterFrameIn frame, bool can)
	{
		byte[] d = frame.frame;
		if (d[1] % 0x20 == 0)
		{
			Mode6Data s = NewMode6(frame, can ? d[1] : (byte)0, can ? (byte)0 : d[1]);
			Array.Copy(d, can ? 2 : 3, s.data.supported, 0, Math.Min(4, d.Length - (can ? 2 : 3)));
			OBD.FireParsedDataMode6(s, owner);
			return;
		}
		if (!can)
		{
			if (d.Length < 7)
				return;
			Mode6Data m = NewMode6(frame, (byte)(d[2] & 0x7F), d[1]);
			Mode6Data.Data.TestResult.Metric r = m.data.testResult.metric;
			r.value = Word(d, 3).ToString();
			r.min = (d[2] & 0x80) != 0 ? Word(d, 5).ToString() : "";
			r.max = (d[2] & 0x80) != 0 ? "" : Word(d, 5).ToString();
			r.units = "";
			OBD.FireParsedDataMode6(m, owner);
			return;
		}
		for (int at = 1; at + 8 < d.Length && d[at] == d[1] && d[at + 1] != 0; at += 9)
		{
			Mode6Data m = NewMode6(frame, d[1], d[at + 1]);
			double scale, offset;
			int precision;
			string units;
			Uas(d[at + 2], out scale, out offset, out units, out precision);
			string format = "F" + precision;
			double value = Word(d, at + 3) * scale + offset, min = Word(d, at + 5) * scale + offset, max = Word(d, at + 7) * scale + offset;
			Mode6Data.Data.TestResult.Metric r = m.data.testResult.metric;
			r.value = value.ToString(format, CultureInfo.InvariantCulture);
			r.min = min.ToString(format, CultureInfo.InvariantCulture);
			r.max = max.ToString(format, CultureInfo.InvariantCulture);
			r.units = units;
			Mode6Data.Data.TestResult.English e = m.data.testResult.english;
			e.valid = units == "\u00b0C";
			if (e.valid)
			{
				e.value = (value * 1.8 + 32).ToString(format, CultureInfo.InvariantCulture);
				e.min = (min * 1.8 + 32).ToString(format, CultureInfo.InvariantCulture);
				e.max = (max * 1.8 + 32).ToString(format, CultureInfo.InvariantCulture);
				e.units = "\u00b0F";
			}
			OBD.FireParsedDataMode6(m, owner);
		}
	}

	static Mode6Data NewMode6(AdapterFrameIn frame, byte mid, byte testID)
	{
		Mode6Data m = new Mode6Data();
		m.mode = 0x06;
		m.addr = frame.addr;
		m.recvTime = frame.recvTime;
		m.OBDMID = mid;
		m.testID = testID;
		return m;
	}

	/// <summary>The common units and scalings of SAE J1979 appendix E; others unscaled.</summary>
	static void Uas(byte id, out double scale, out double offset, out string units, out int precision)
	{
		offset = 0;
		switch (id)
		{
			case 0x0A: scale = 0.000122; units = "V"; precision = 3; break;
			case 0x0B: scale = 0.001; units = "V"; precision = 3; break;
			case 0x0C: scale = 0.01; units = "V"; precision = 2; break;
			case 0x10: scale = 1; units = "ms"; precision = 0; break;
			case 0x12: scale = 1; units = "s"; precision = 0; break;
			case 0x16: scale = 0.1; offset = -40; units = "\u00b0C"; precision = 1; break;
			case 0x24: scale = 1; units = "counts"; precision = 0; break;
			case 0x2F: scale = 0.01; units = "%"; precision = 2; break;
			default: scale = 1; units = ""; precision = 0; break;
		}
	}

	/// <summary>Mode 08: the test ID and its data bytes; also a ControlPid of the test.</summary>
	static void ParseMode8(cx* owner, AdapterFrameIn frame, byte testID, bool negative)
	{
		byte[] d = frame.frame;
		Mode8Data m = new Mode8Data();
		m.mode = 0x08;
		m.addr = frame.addr;
		m.recvTime = frame.recvTime;
		m.testID = testID;
		Array.Copy(d, 2, m.data.dataBytes, 0, Math.Min(negative ? 1 : 5, d.Length - 2));
		if (!negative && testID % 0x20 == 0)
			Array.Copy(d, 2, m.data.supported, 0, Math.Min(4, d.Length - 2));
		OBD.FireParsedDataMode8(m, owner);

		Unmanaged.ControlPid c = new Unmanaged.ControlPid();
		c.header = Header(DataSourceType.Mode8Response, 0x08, testID, 0, frame.recvTime);
		c.negativeResponse = (byte)(negative ? 1 : 0);
		c.responseCode = negative ? d[2] : (byte)0;
		OBD.FireParsedDataControlPid(new ControlPid(&c), owner);
	}

	static void ParseMode9(cx* owner, AdapterFrameIn frame, bool can)
	{
		byte[] d = frame.frame;
		byte type = d[1];
		Mode9Data m;
		if (type % 0x20 == 0)
		{
			m = NewMode9(frame, type, can);
			Array.Copy(d, can ? 2 : 3, m.data.supported, 0, Math.Min(4, d.Length - (can ? 2 : 3)));
			OBD.FireParsedDataMode9(m, owner);
			return;
		}
		if (type == 0x01 || type == 0x03 || type == 0x05 || type == 0x07)
		{
			// The number of messages (off CAN) or items (on CAN) of the next info type.
			m = NewMode9(frame, type, can);
			m.data.info.num = d[2];
			OBD.FireParsedDataMode9(m, owner);
			return;
		}
		if (!can)
		{
			// One message of several: its number, then 4 bytes (two counters for in-use tracking).
			for (int item = 0; item < (type == 0x08 ? 2 : 1) && d.Length >= 7; item++)
			{
				m = NewMode9(frame, type, can);
				m.messageCount = d[2];
				m.dataItem = (byte)(item + 1);
				m.data.info.num = type == 0x08 ? Word(d, 3 + 2 * item) : (uint)(d[3] << 24 | d[4] << 16 | d[5] << 8 | d[6]);
				m.data.info.str = type == 0x06 ? m.data.info.num.ToString("X8") : Text(d, 3, 4);
				OBD.FireParsedDataMode9(m, owner);
			}
			return;
		}
		// On CAN the whole message: the item count, then the items.
		int items = d[2];
		int size = type == 0x02 ? 17 : type == 0x04 ? 16 : type == 0x06 ? 4 : type == 0x08 || type == 0x0B ? 2 : type == 0x0A ? 20 : items > 0 ? (d.Length - 3) / items : 0;
		for (int i = 0; i < items && size > 0 && 3 + (i + 1) * size <= d.Length; i++)
		{
			int at = 3 + i * size;
			m = NewMode9(frame, type, can);
			m.messageCount = 1;
			m.dataItem = (byte)(i + 1);
			for (int b = 0; b < size && b < 4; b++)
				m.data.info.num = m.data.info.num << 8 | d[at + b];
			m.data.info.str = type == 0x06 ? m.data.info.num.ToString("X8") : Text(d, at, size);
			OBD.FireParsedDataMode9(m, owner);
		}
	}

	static Mode9Data NewMode9(AdapterFrameIn frame, byte infoType, bool can)
	{
		Mode9Data m = new Mode9Data();
		m.mode = 0x09;
		m.addr = frame.addr;
		m.recvTime = frame.recvTime;
		m.infoType = infoType;
		m.isDataCAN = can;
		m.messageCount = 1;
		m.dataItem = 1;
		m.data.info.str = "";
		return m;
	}

	/// <summary>ASCII text without the zero bytes that pad it.</summary>
	static string Text(byte[] d, int at, int length)
	{
		StringBuilder s = new StringBuilder();
		for (int i = at; i < at + length && i < d.Length; i++)
			if (d[i] != 0)
				s.Append((char)d[i]);
		return s.ToString();
	}

	static uint Word(byte[] d, int at)
	{
		return (uint)(d[at] << 8 | d[at + 1]);
	}
}
