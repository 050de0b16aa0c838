using System;
using System.Collections;
using System.Text;

namespace DynoScanCommon
{
	/// <summary>
	/// The vehicle of "Connect to Vehicle Demo": a 3.0 litre car with one engine ECU (reply address
	/// E8) on ISO 15765-4 CAN (11 bit, 500 kbaud), answering the standard OBD-II services the way
	/// the ECU of a real car does: raw service bytes in, the ECU's reply (assembled when it spans
	/// several CAN frames) out, nothing for what it does not support. Its values come from a simple
	/// engine model driving a one-minute cycle (idle, accelerate through the gears, cruise, coast
	/// down, idle) while the engine warms up. It has two stored trouble codes (P0301 with its
	/// freeze frame, P0420) and a pending one (P0171) until a mode 04 clears them.
	/// </summary>
	internal class DemoVehicle
	{
		public const InterfaceType Protocol = InterfaceType.CAN_SI_500KB;
		public const byte Ecu = 0xE8;
		/// <summary>The engine ECU's address on its make's enhanced link (the VIN's make, GM).</summary>
		public const byte EnhancedEcu = 0x10;
		const string Vin = "1G1ZT53826F109149";
		const string CalId = "12612345AA      ";

		static readonly byte[] mode1Pids = { 0x01, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0B, 0x0C, 0x0D, 0x0E, 0x0F, 0x10, 0x11, 0x13, 0x14, 0x15, 0x1C, 0x1F, 0x21, 0x2F, 0x30, 0x31, 0x33, 0x42, 0x46 };
		static readonly byte[] mode2Pids = { 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x0B, 0x0C, 0x0D, 0x0F, 0x11 };
		static readonly byte[] mode5Tids = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0A };
		static readonly byte[] mode6Mids = { 0x01, 0x02, 0x21 };
		static readonly byte[] mode8Tids = { 0x01 };
		static readonly byte[] mode9Types = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };
		/// <summary>Mode 05 results per test ID (raw value, minimum, maximum) of the sensor before
		/// the catalyst; the sensor after it switches slower.</summary>
		static readonly byte[,] mode5Results = {
			{ 0x5A, 0x5A, 0x5A }, { 0x5A, 0x5A, 0x5A }, { 0x28, 0x28, 0x28 }, { 0x8C, 0x8C, 0x8C }, { 0x12, 0x00, 0x40 },
			{ 0x14, 0x00, 0x40 }, { 0x0F, 0x00, 0x28 }, { 0xB4, 0x96, 0xFF }, { 0x19, 0x00, 0x64 }, { 0x21, 0x00, 0x64 } };

		readonly int start = Environment.TickCount;
		readonly ArrayList stored = new ArrayList(new string[] { "P0301", "P0420" });
		readonly ArrayList pending = new ArrayList(new string[] { "P0171" });
		bool freezeFrame = true;
		bool monitorsReset;
		double kmAtClear = -1543;

		/// <summary>The answers of the ECU to a request of raw service bytes (none when it stays
		/// silent).</summary>
		public byte[][] Answer(byte[] request, int length)
		{
			if (length < 1)
				return new byte[0][];
			byte[] reply;
			lock (this)
				reply = Reply(request, length, Seconds());
			return reply == null ? new byte[0][] : new byte[][] { reply };
		}

		double Seconds()
		{
			return (Environment.TickCount - start) / 1000.0;
		}

		byte[] Reply(byte[] request, int length, double t)
		{
			byte id = length > 1 ? request[1] : (byte)0;
			switch (request[0])
			{
				case 0x01:
					if (length < 2)
						return null;
					if (id % 0x20 == 0)
						return Supported(0x41, id, null, mode1Pids);
					return Array.IndexOf(mode1Pids, id) < 0 ? null : Concat(new byte[] { 0x41, id }, Pid(id, t));
				case 0x02:
					if (length < 2)
						return null;
					if (id % 0x20 == 0)
						return Supported(0x42, id, new byte[] { 0 }, mode2Pids);
					if (Array.IndexOf(mode2Pids, id) < 0)
						return null;
					if (id == 0x02)
						return Concat(new byte[] { 0x42, 0x02, 0x00 }, freezeFrame ? Dtc("P0301") : new byte[2]);
					// The freeze frame holds the values at the moment P0301 was set: accelerating, 15 s into a cycle.
					return freezeFrame ? Concat(new byte[] { 0x42, id, 0x00 }, Pid(id, 15.0)) : null;
				case 0x03:
					return Dtcs(0x43, stored);
				case 0x07:
					return Dtcs(0x47, pending);
				case 0x04:
					stored.Clear();
					pending.Clear();
					freezeFrame = false;
					monitorsReset = true;
					kmAtClear = Kilometres(t);
					return new byte[] { 0x44 };
				case 0x05:
					if (length < 3)
						return null;
					if (id % 0x20 == 0)
						return Supported(0x45, id, new byte[] { request[2] }, mode5Tids);
					if (Array.IndexOf(mode5Tids, id) < 0 || (request[2] != 0x01 && request[2] != 0x02))
						return null;
					byte slower = (byte)(request[2] == 0x02 && (id == 0x05 || id == 0x06 || id == 0x09 || id == 0x0A) ? 2 : 1);
					return new byte[] { 0x45, id, request[2], (byte)(mode5Results[id - 1, 0] * slower), mode5Results[id - 1, 1], mode5Results[id - 1, 2] };
				case 0x06:
					if (id % 0x20 == 0)
						return Supported(0x46, id, null, mode6Mids);
					return TestResults(id);
				case 0x08:
					if (id % 0x20 == 0)
						return Supported(0x48, id, null, mode8Tids);
					if (Array.IndexOf(mode8Tids, id) < 0)
						return null;
					// The evaporative system can only be sealed for the leak test while the car stands.
					if (Model(t).speed > 0)
						return new byte[] { 0x7F, 0x08, 0x22 };
					return new byte[] { 0x48, id, 0, 0, 0, 0, 0 };
				case 0x09:
					if (id % 0x20 == 0)
						return Supported(0x49, id, null, mode9Types);
					return VehicleInformation(id);
				case 0x3E:
					// Tester present: the positive response.
					return new byte[] { 0x7E };
			}
			// Any other service: not supported.
			return new byte[] { 0x7F, request[0], 0x11 };
		}

		/// <summary>A supported-ID reply: the ranges' bitmap (ID 01 the most significant bit),
		/// with the bit of the next range's ID set when the ECU supports an ID beyond it.</summary>
		static byte[] Supported(byte sid, byte range, byte[] extra, byte[] ids)
		{
			uint bits = 0;
			foreach (byte i in ids)
			{
				if (i > range && i <= range + 0x20)
					bits |= 1u << (31 - (i - range - 1));
				else if (i > range + 0x20)
					bits |= 1;
			}
			if (bits == 0 && range != 0)
				return null;
			byte[] head = Concat(new byte[] { sid, range }, extra == null ? new byte[0] : extra);
			return Concat(head, new byte[] { (byte)(bits >> 24), (byte)(bits >> 16), (byte)(bits >> 8), (byte)bits });
		}

		static byte[] Dtc(string code)
		{
			int first = "PCBU".IndexOf(code[0]) << 6 | (code[1] - '0') << 4 | Convert.ToInt32(code.Substring(2, 1), 16);
			return new byte[] { (byte)first, Convert.ToByte(code.Substring(3), 16) };
		}

		static byte[] Dtcs(byte sid, ArrayList codes)
		{
			byte[] reply = new byte[] { sid, (byte)codes.Count };
			foreach (string code in codes)
				reply = Concat(reply, Dtc(code));
			return reply;
		}

		/// <summary>Mode 06 on CAN: per test the monitor ID, test ID, UASID, value, minimum and
		/// maximum (2 bytes each).</summary>
		static byte[] TestResults(byte mid)
		{
			switch (mid)
			{
				case 0x01:  // O2 sensor bank 1 sensor 1: switch thresholds (0.122 mV) and switch time (ms)
					return new byte[] { 0x46, 0x01, 0x01, 0x0A, 0x0E, 0x68, 0x0C, 0x00, 0x10, 0x00, 0x01, 0x05, 0x10, 0x00, 0x48, 0x00, 0x00, 0x01, 0x00 };
				case 0x02:  // bank 1 sensor 2: minimum sensor voltage
					return new byte[] { 0x46, 0x02, 0x07, 0x0A, 0x02, 0x66, 0x00, 0x00, 0x05, 0x00 };
				case 0x21:  // catalyst bank 1: a manufacturer's count
					return new byte[] { 0x46, 0x21, 0x80, 0x24, 0x01, 0x20, 0x00, 0x00, 0x02, 0x00 };
			}
			return null;
		}

		byte[] VehicleInformation(byte type)
		{
			switch (type)
			{
				case 0x01:
				case 0x03:
				case 0x05:
				case 0x07:
					// The message counts of the older buses: on CAN each item comes in one message.
					return new byte[] { 0x49, type, 0x01 };
				case 0x02:
					return Concat(new byte[] { 0x49, 0x02, 0x01 }, Encoding.ASCII.GetBytes(Vin));
				case 0x04:
					return Concat(new byte[] { 0x49, 0x04, 0x01 }, Encoding.ASCII.GetBytes(CalId));
				case 0x06:
					return new byte[] { 0x49, 0x06, 0x01, 0x1A, 0x2B, 0x3C, 0x4D };
				case 0x08:
					// In-use performance tracking: 16 counters (conditions, ignitions, then completions
					// and conditions of each monitor).
					int ignitions = 812 + (int)(Seconds() / 60);
					ushort[] counts = { 245, (ushort)ignitions, 198, 245, 0, 0, 211, 245, 0, 0, 180, 245, 0, 0, 120, 245 };
					byte[] reply = new byte[] { 0x49, 0x08, 0x10 };
					foreach (ushort c in counts)
						reply = Concat(reply, new byte[] { (byte)(c >> 8), (byte)c });
					return reply;
			}
			return null;
		}

		static readonly double[] kmhPer1000 = { 9, 16, 26, 36, 45 };

		struct State
		{
			public double speed, rpm, throttle, coolant, map, maf;
		}

		/// <summary>The engine at t seconds: vehicle speed (km/h) from the drive cycle, rpm from the
		/// gear, manifold pressure from the throttle, air flow from speed density.</summary>
		static State Model(double t)
		{
			State s;
			double p = t % 60;
			if (p < 8)
			{ s.speed = 0; s.throttle = 0; }
			else if (p < 20)
			{ s.speed = 90 * (p - 8) / 12; s.throttle = 0.55; }
			else if (p < 40)
			{ s.speed = 90 + 3 * Math.Sin(p); s.throttle = 0.18 + 0.03 * Math.Sin(p); }
			else if (p < 52)
			{ s.speed = 90 * (52 - p) / 12; s.throttle = 0; }
			else
			{ s.speed = 0; s.throttle = 0; }
			int gear = s.speed < 16 ? 0 : s.speed < 32 ? 1 : s.speed < 52 ? 2 : s.speed < 75 ? 3 : 4;
			s.rpm = Math.Max(750 + 15 * Math.Sin(2 * t), s.speed / kmhPer1000[gear] * 1000 + 900 * s.throttle);
			s.coolant = 90 - 50 * Math.Exp(-t / 150);
			s.map = 30 + 70 * s.throttle + 2 * Math.Sin(3 * t);
			s.maf = s.rpm / 120 * 3.0 * 0.85 * (s.map * 1000 / (287.05 * 303.15));
			return s;
		}

		/// <summary>Kilometres driven in t seconds: whole cycles, then the speed of the current one
		/// integrated second by second.</summary>
		static double Kilometres(double t)
		{
			double cycle = 0, km = 0;
			for (int x = 0; x < 60; x++)
			{
				double step = Model(x).speed / 3600;
				cycle += step;
				if (x < t % 60)
					km += step;
			}
			return Math.Floor(t / 60) * cycle + km;
		}

		/// <summary>The data bytes of a mode 01 PID at t seconds (SAE J1979 scaling).</summary>
		byte[] Pid(byte pid, double t)
		{
			State s = Model(t);
			bool closedLoop = s.coolant >= 60 && !(s.throttle == 0 && s.speed > 0);
			switch (pid)
			{
				case 0x01:
					// MIL on with the stored codes; misfire, fuel and component monitors, then the
					// catalyst, evaporative, O2 sensor, heater and EGR monitors (evaporative
					// incomplete, all incomplete after a clear).
					return new byte[] { (byte)(stored.Count > 0 ? 0x80 | stored.Count : 0), 0x07, 0xE5, (byte)(monitorsReset ? 0xE5 : 0x04) };
				case 0x03: return new byte[] { (byte)(closedLoop ? 0x02 : s.coolant < 60 ? 0x01 : 0x04), 0x00 };
				case 0x04: return new byte[] { Byte(s.map / 101.3 * 255) };
				case 0x05: return new byte[] { Byte(s.coolant + 40) };
				case 0x06: return new byte[] { Byte(128 + (closedLoop ? 2.5 * Math.Sin(0.9 * t) : 0) * 1.28) };
				case 0x07: return new byte[] { Byte(128 + (pending.Count > 0 ? 8.6 : 3.1) * 1.28) };
				case 0x0B: return new byte[] { Byte(s.map) };
				case 0x0C: return Word(s.rpm * 4);
				case 0x0D: return new byte[] { Byte(s.speed) };
				case 0x0E: return new byte[] { Byte((12 + 18 * (1 - s.throttle) + 64) * 2) };
				case 0x0F: return new byte[] { Byte(28 + 4 * Math.Sin(t / 30) + 40) };
				case 0x10: return Word(s.maf * 100);
				case 0x11: return new byte[] { Byte((8 + 80 * s.throttle) * 2.55) };
				case 0x13: return new byte[] { 0x03 };
				case 0x14:
					double o2 = closedLoop ? 0.45 + 0.4 * Math.Sin(2 * Math.PI * 1.2 * t) : s.coolant < 60 ? 0.45 : 0.08;
					return new byte[] { Byte(o2 / 0.005), closedLoop ? Byte(128 + 3 * Math.Sin(0.7 * t) * 1.28) : (byte)0xFF };
				case 0x15: return new byte[] { Byte((0.65 + 0.05 * Math.Sin(0.2 * t)) / 0.005), 0xFF };
				case 0x1C: return new byte[] { 0x01 };
				case 0x1F: return Word(t);
				case 0x21: return Word(monitorsReset ? 0 : 120);
				case 0x2F: return new byte[] { Byte((62 - t / 600) * 2.55) };
				case 0x30: return new byte[] { (byte)(monitorsReset ? 0 : 5) };
				case 0x31: return Word(Kilometres(t) - kmAtClear);
				case 0x33: return new byte[] { 101 };
				case 0x42: return Word((14.1 + 0.1 * Math.Sin(t)) * 1000);
				case 0x46: return new byte[] { 22 + 40 };
			}
			return new byte[0];
		}

		static byte Byte(double v)
		{
			return (byte)Math.Max(0, Math.Min(255, Math.Round(v)));
		}

		static byte[] Word(double v)
		{
			int w = (int)Math.Max(0, Math.Min(65535, Math.Round(v)));
			return new byte[] { (byte)(w >> 8), (byte)w };
		}

		static byte[] Concat(byte[] a, byte[] b)
		{
			byte[] r = new byte[a.Length + b.Length];
			a.CopyTo(r, 0);
			b.CopyTo(r, a.Length);
			return r;
		}
	}
}
