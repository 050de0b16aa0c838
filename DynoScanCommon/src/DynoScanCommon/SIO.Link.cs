using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace DynoScanCommon
{
	/// <summary>
	/// The link to the vehicle. Raw OBD service bytes go out ("01 0C") and the vehicle's replies
	/// come back from the service byte on ("41 0C 1A F8"), each raised as a MessageRaw for the
	/// communication log: msg[0] the length, msg[1] a status (0x80: the vehicle did not answer),
	/// the bytes from msg[2]. With DemoMode set the demo vehicle inside the program answers, on its
	/// own protocol only; otherwise the adapter on the serial port opened by SetComPort, written
	/// plainly: the bytes go out as they are and a reply ends when the line falls silent (the
	/// adapter's own framing, unlock and version commands are not known). One
	/// exchange at a time: the engine's thread, the vehicle detection and the dialogs share it.
	/// </summary>
	public partial class SIO
	{
		public delegate void RcvdMsgRawEventHandler(MessageRaw raw);
		public delegate void SentMsgRawEventHandler(MessageRaw raw);
		public static event RcvdMsgRawEventHandler RcvdMsgRaw;
		public static event SentMsgRawEventHandler SentMsgRaw;

		/// <summary>Standard mode 01 PIDs by name.</summary>
		public class PID
		{
			public enum HS_CO_OBD : uint
			{
				COOLANT = 0x05, FUEL_PRESSURE = 0x0A, MAP = 0x0B, ENGINE_RPM = 0x0C, VEHICLE_SPEED = 0x0D, IAT = 0x0F,
				MAF_AIR_FLOW_RATE = 0x10, THROTTLE_POS = 0x11, O2S1 = 0x14, O2S2 = 0x15, O2S1_WR = 0x24, O2S2_WR = 0x25,
			}
		}

		/// <summary>One reply: the ECU that gave it and its bytes from the service byte on.</summary>
		internal class Reply
		{
			public byte addr;
			public byte[] data;

			public Reply(byte addr, byte[] data)
			{
				this.addr = addr;
				this.data = data;
			}
		}

		const int REPLY_TIMEOUT = 300;		// ms the vehicle has to begin a reply
		const int SILENCE = 25;				// ms of silence that end a reply on the serial line
		const int DEMO_BUS_TIME = 25;		// ms a request and its reply take on the demo vehicle's bus

		static readonly object link = new object();
		static bool demoMode;
		static DemoVehicle demo;
		static SerialPort port;
		static readonly Queue received = new Queue();
		static readonly string[] interfaceNames = {
			"SAE J1850 VPW", "ISO 9141-2", "SAE J1850 PWM", "SAE J1850 PWM (IFR)", "ISO 14230-4 KWP (5 baud init)",
			"ISO 15765-4 CAN (11 bit ID, 250 kbaud)", "ISO 15765-4 CAN (11 bit ID, 500 kbaud)",
			"ISO 15765-4 CAN (29 bit ID, 250 kbaud)", "ISO 15765-4 CAN (29 bit ID, 500 kbaud)",
			"ISO 14230-4 KWP (fast init)", "Local data", "ISO 14230-4 KWP (fast init, 9600 baud)" };

		/// <summary>Talk to the demo vehicle instead of an adapter. Switching it on starts a fresh
		/// demo vehicle (engine cold, its trouble codes stored).</summary>
		public static bool DemoMode
		{
			get { return demoMode; }
			set
			{
				lock (link)
				{
					if (value && !demoMode)
						demo = new DemoVehicle();
					demoMode = value;
				}
			}
		}

		/// <summary>Opens the adapter's serial port (closing the one open before); false when it
		/// can't be opened.</summary>
		public static bool SetComPort(string portName)
		{
			lock (link)
			{
				ClosePort();
				try
				{
					SerialPort p = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
					p.Open();
					port = p;
					return true;
				}
				catch (Exception e)
				{
					Trace.WriteLine(portName + ": " + e.Message);
					return false;
				}
			}
		}

		public static void CloseComPort()
		{
			lock (link)
				ClosePort();
		}

		/// <summary>Fills list with the serial ports present, in order, and a null after the last.</summary>
		public static void DetectComPorts(string[] list)
		{
			string[] names;
			try
			{
				names = SerialPort.GetPortNames();
			}
			catch (Exception)
			{
				names = new string[0];
			}
			Array.Sort(names);
			for (int i = 0; i < list.Length; i++)
				list[i] = i < names.Length && i < list.Length - 1 ? names[i] : null;
		}

		/// <summary>True when the link is ready: the demo, or an open port (a real adapter's
		/// unlock command is not known).</summary>
		public bool UnlockAdapter()
		{
			lock (link)
				return demoMode || port != null;
		}

		/// <summary>The adapter's versions; only the demo's link reports them (a real adapter's
		/// version command is not known).</summary>
		public void HardwareVersion(ref string hardware, ref string firmware)
		{
			if (demoMode)
			{
				hardware = "Vehicle Demo";
				firmware = "1.0";
			}
		}

		/// <summary>The name of the vehicle protocol in use.</summary>
		public void CurrentInterfaceString(out string text)
		{
			int i = (int)currentInterface;
			text = i >= 0 && i < interfaceNames.Length ? interfaceNames[i] : "";
		}

		public bool IsInterfaceCAN(InterfaceType type)
		{
			return type >= InterfaceType.CAN_SI_250KB && type <= InterfaceType.CAN_EI_500KB;
		}

		/// <summary>Asks the vehicle for its supported PIDs; true when it answers. The answer is not
		/// left for Recv.</summary>
		public bool PingVehicle()
		{
			Reply[] replies = Transact(new byte[] { 0x01, 0x00 }, 2, false);
			return replies != null && replies.Length > 0;
		}

		/// <summary>Sends the first length bytes of msg; the replies wait for Recv.</summary>
		public void Send(byte[] msg, int length)
		{
			ArrayList replies = new ArrayList();
			lock (link)
			{
				try
				{
					if (demoMode)
					{
						foreach (Reply r in Ask(msg, length, false))
						{
							received.Enqueue(r.data);
							replies.Add(r);
						}
					}
					else if (port != null)
					{
						port.Write(msg, 0, length);
					}
				}
				catch (Exception e)
				{
					Fail(e);
				}
			}
			Raise(msg, length, replies, false);
		}

		/// <summary>The next reply of the vehicle, or null when none has come.</summary>
		public byte[] Recv()
		{
			byte[] data = null;
			bool read = false;
			lock (link)
			{
				try
				{
					if (received.Count > 0)
						data = (byte[])received.Dequeue();
					else if (!demoMode && port != null)
						read = (data = ReadReply(0)) != null;
				}
				catch (Exception e)
				{
					Fail(e);
				}
			}
			if (read)
				Raise(data);
			return data;
		}

		/// <summary>One exchange: sends the request and returns the replies of every ECU that
		/// answered (none when the vehicle stayed silent), or null when there is no link. A raw
		/// request (a PID-builder message) carries its own bus header, as do its replies.</summary>
		internal Reply[] Transact(byte[] msg, int length, bool raw)
		{
			ArrayList replies = new ArrayList();
			ArrayList early = new ArrayList();
			bool open;
			lock (link)
			{
				open = demoMode || port != null;
				try
				{
					if (demoMode)
					{
						replies.AddRange(Ask(msg, length, raw));
					}
					else if (port != null)
					{
						// Replies still on the line from an earlier Send are left for Recv.
						for (byte[] r; (r = ReadReply(0)) != null; )
						{
							received.Enqueue(r);
							early.Add(r);
						}
						port.Write(msg, 0, length);
						for (byte[] r; (r = ReadReply(replies.Count == 0 ? REPLY_TIMEOUT : 2 * SILENCE)) != null; )
							replies.Add(new Reply(0, r));
					}
				}
				catch (Exception e)
				{
					Fail(e);
					open = false;
				}
			}
			foreach (byte[] r in early)
				Raise(r);
			Raise(msg, length, replies, true);
			return open ? (Reply[])replies.ToArray(typeof(Reply)) : null;
		}

		/// <summary>True when something answers a supported-PID request on the serial port,
		/// whether or not the demo is on.</summary>
		internal static bool PortAnswers()
		{
			lock (link)
			{
				try
				{
					if (port == null)
						return false;
					port.Write(new byte[] { 0x01, 0x00 }, 0, 2);
					return ReadReply(REPLY_TIMEOUT) != null;
				}
				catch (Exception e)
				{
					Fail(e);
					return false;
				}
			}
		}

		/// <summary>The demo vehicle's answers, after the time the exchange takes on its bus.</summary>
		static Reply[] Ask(byte[] msg, int length, bool raw)
		{
			Thread.Sleep(DEMO_BUS_TIME);
			ArrayList replies = new ArrayList();
			// The demo has one engine ECU on one bus; on the make's enhanced link it is that ECU's
			// address alone that answers, and no other make-specific system.
			if (demo == null || instance.currentInterface != DemoVehicle.Protocol
				|| (Vehicle.VehicleCommType == Vehicle.CommType.ENHANCED && Vehicle.VehicleTargetEcu != DemoVehicle.EnhancedEcu))
				return new Reply[0];
			if (!raw)
			{
				foreach (byte[] answer in demo.Answer(msg, length))
					replies.Add(new Reply(DemoVehicle.Ecu, answer));
			}
			else if (length >= 6 && msg[0] == 0 && msg[1] == 0 && msg[2] == 0x07 && (msg[3] == 0xDF || msg[3] == 0xE0))
			{
				// A raw CAN message: identifier 7DF or 7E0 in 4 bytes, the length, the service bytes.
				// The reply is the identifier and the service bytes, so the first data byte of a
				// PID is bit 48, as PidTest's Engine RPM example reads it.
				byte[] service = new byte[Math.Min(msg[4], length - 5)];
				Array.Copy(msg, 5, service, 0, service.Length);
				foreach (byte[] answer in demo.Answer(service, service.Length))
				{
					byte[] data = new byte[answer.Length + 4];
					data[2] = 0x07;
					data[3] = DemoVehicle.Ecu;
					answer.CopyTo(data, 4);
					replies.Add(new Reply(DemoVehicle.Ecu, data));
				}
			}
			return (Reply[])replies.ToArray(typeof(Reply));
		}

		/// <summary>One reply from the serial line: waits up to timeout ms for its first byte, then
		/// reads until the line is silent; null when nothing came.</summary>
		static byte[] ReadReply(int timeout)
		{
			int start = Environment.TickCount;
			while (port.BytesToRead == 0)
			{
				if (Environment.TickCount - start >= timeout)
					return null;
				Thread.Sleep(5);
			}
			MemoryStream data = new MemoryStream();
			for (int last = Environment.TickCount; Environment.TickCount - last < SILENCE; )
			{
				int n = port.BytesToRead;
				if (n == 0)
				{
					Thread.Sleep(2);
					continue;
				}
				byte[] b = new byte[n];
				data.Write(b, 0, port.Read(b, 0, n));
				last = Environment.TickCount;
			}
			return data.ToArray();
		}

		static void Fail(Exception e)
		{
			Trace.WriteLine("SIO: " + e.Message);
			ClosePort();
		}

		static void ClosePort()
		{
			if (port == null)
				return;
			try
			{
				port.Close();
			}
			catch (Exception)
			{
			}
			port = null;
			received.Clear();
		}

		/// <summary>Raises SentMsgRaw for a request, then RcvdMsgRaw for each reply, or one with
		/// status 0x80 when an exchange got none.</summary>
		static void Raise(byte[] msg, int length, ArrayList replies, bool exchange)
		{
			SentMsgRawEventHandler sent = SentMsgRaw;
			if (sent != null)
				FormSafeCallback.Invoke(sent, Raw(msg, length, 0));
			foreach (Reply r in replies)
				Raise(r.data);
			RcvdMsgRawEventHandler rcvd = RcvdMsgRaw;
			if (exchange && replies.Count == 0 && rcvd != null)
				FormSafeCallback.Invoke(rcvd, Raw(msg, 0, 0x80));
		}

		static void Raise(byte[] reply)
		{
			RcvdMsgRawEventHandler rcvd = RcvdMsgRaw;
			if (rcvd != null)
				FormSafeCallback.Invoke(rcvd, Raw(reply, reply.Length, 0));
		}

		static MessageRaw Raw(byte[] data, int length, byte status)
		{
			MessageRaw raw = new MessageRaw();
			if (length + 2 > raw.msg.Length)
				raw.msg = new byte[length + 2];
			raw.msg[0] = (byte)length;
			raw.msg[1] = status;
			Array.Copy(data, 0, raw.msg, 2, length);
			raw.msgLen = length + 2;
			raw.timeStamp = DateTime.Now;
			return raw;
		}
	}
}
