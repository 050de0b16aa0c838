using System;
using DynoScanCommon;

/// <summary>The native detector's client of the AutoDetect wrapper; its events are static, so it
/// holds nothing.</summary>
public struct AutoDetectCb
{
}

/// <summary>
/// The vehicle detection behind AutoDetect, run on the connect dialogs' worker thread. A generic
/// pass asks for the supported PIDs on each vehicle protocol in turn until an ECU answers, then
/// (when asked) reads the supported-ID lists of modes 01, 02, 05, 06, 08 and 09 of every ECU into
/// SupportedPids.Live and the fuel-trim parse mode (two trim bytes per PID when the ECU sends
/// them). An enhanced pass (Vehicle.VehicleCommType ENHANCED) asks the target ECU on the bus of
/// Vehicle.VehicleDetectMode for a tester-present answer, and reads its mode 21 list when asked.
/// On success communication is enabled and Success raised. No link: AD_NO_SCAN_TOOL; no answer:
/// AD_NO_VEHICLE.
/// </summary>
public static unsafe partial class Module
{
	static readonly InterfaceType[] protocols = {
		InterfaceType.CAN_SI_500KB, InterfaceType.CAN_EI_500KB, InterfaceType.CAN_SI_250KB, InterfaceType.CAN_EI_250KB,
		InterfaceType.VPW, InterfaceType.PWM, InterfaceType.ISO, InterfaceType.KWP_FAST_INIT, InterfaceType.KWP_SLOW_INIT };
	static volatile bool detectEnded;

	internal static Unmanaged.AutoDetect* AutoDetectNew()
	{
		Unmanaged.AutoDetect* p = (Unmanaged.AutoDetect*)@new((uint)sizeof(Unmanaged.AutoDetect));
		p->messageHandler = handler;
		return p;
	}

	/// <summary>AutoDetectVehicleEnd: a detection still running stops without raising Success.</summary>
	public static void fkq(Unmanaged.AutoDetect* p)
	{
		detectEnded = true;
	}

	internal static DetectErr AutoDetectVehicle(Unmanaged.AutoDetect* p, bool detectSupportedPids)
	{
		detectEnded = false;
		SIO sio = SIO.Instance();
		if (!sio.UnlockAdapter())
			return DetectErr.AD_NO_SCAN_TOOL;
		bool enhanced = Vehicle.VehicleCommType == Vehicle.CommType.ENHANCED;
		InterfaceType previous = sio.CurrentInterface;
		SIO.Reply[] replies = null;
		if (enhanced)
		{
			sio.CurrentInterface = Vehicle.VehicleDetectMode == Vehicle.DetectMode.CAN_11_BIT ? InterfaceType.CAN_SI_500KB : InterfaceType.KWP_FAST_INIT;
			replies = sio.Transact(new byte[] { 0x3E, 0x01 }, 2, false);
		}
		else
		{
			foreach (InterfaceType protocol in protocols)
			{
				sio.CurrentInterface = protocol;
				replies = sio.Transact(new byte[] { 0x01, 0x00 }, 2, false);
				if (replies == null || replies.Length > 0 || detectEnded)
					break;
			}
		}
		if (replies == null)
			return DetectErr.AD_NO_SCAN_TOOL;
		if (replies.Length == 0 || detectEnded)
		{
			// A silent ECU of an enhanced pass leaves the link as it was; no vehicle leaves none.
			sio.CurrentInterface = enhanced ? previous : InterfaceType.NONE;
			return DetectErr.AD_NO_VEHICLE;
		}
		bool can = sio.IsInterfaceCAN(sio.CurrentInterface);
		if (!enhanced)
			Vehicle.VehicleDetectMode = can ? Vehicle.DetectMode.CAN_11_BIT : Vehicle.DetectMode.ISO_K;

		if (detectSupportedPids)
		{
			Unmanaged.SupportedPids* live = fmo();
			if (enhanced)
			{
				fmw(live, 0x21);
				ReadSupported(live, 0x21, can);
			}
			else
			{
				fmw(live);
				foreach (byte mode in new byte[] { 0x01, 0x02, 0x05, 0x06, 0x08, 0x09 })
					ReadSupported(live, mode, can);
				SIO.Reply[] trim = fmx(live, 0x01, 0x06) ? sio.Transact(new byte[] { 0x01, 0x06 }, 2, false) : null;
				bfx = trim != null && trim.Length > 0 && trim[0].data.Length >= 4;
			}
		}
		MessageHandler.CommunicationEnable = true;
		if (!detectEnded)
			AutoDetect.FireSuccess();
		return DetectErr.AD_SUCCESS;
	}

	/// <summary>The request for an ID of a mode: frame 0 (mode 02), sensor 1 (mode 05), the data
	/// bytes of a test (mode 08).</summary>
	internal static byte[] IdRequest(byte mode, byte id)
	{
		return mode == 0x02 ? new byte[] { mode, id, 0 }
			: mode == 0x05 ? new byte[] { mode, id, 0x01 }
			: mode == 0x08 ? new byte[] { mode, id, 0, 0, 0, 0, 0 }
			: new byte[] { mode, id };
	}

	/// <summary>Reads the supported-ID bitmaps of a mode, range by range (00, 20, 40 ...) while an
	/// ECU marks the next range, into the list under each answering ECU. The bitmap follows the
	/// range byte, after the frame number (mode 02), the sensor (mode 05) or, off CAN, the
	/// message number (modes 06 and 09).</summary>
	static void ReadSupported(Unmanaged.SupportedPids* live, byte mode, bool can)
	{
		int at = mode == 0x02 || mode == 0x05 || (!can && (mode == 0x06 || mode == 0x09)) ? 3 : 2;
		for (int range = 0; range <= 0xE0 && !detectEnded; range += 0x20)
		{
			byte[] request = IdRequest(mode, (byte)range);
			SIO.Reply[] replies = SIO.Instance().Transact(request, request.Length, false);
			bool more = false;
			if (replies != null)
			{
				foreach (SIO.Reply r in replies)
				{
					if (r.data.Length < at + 4 || r.data[0] != mode + 0x40 || r.data[1] != range)
						continue;
					uint bitmap = (uint)(r.data[at] << 24 | r.data[at + 1] << 16 | r.data[at + 2] << 8 | r.data[at + 3]);
					fmv(live, mode, r.addr, (ushort)range, bitmap);
					more |= (bitmap & 1) != 0;
				}
			}
			if (!more)
				return;
		}
	}
}
