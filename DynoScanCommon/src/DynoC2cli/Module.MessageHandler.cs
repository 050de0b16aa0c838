using System;
using System.Collections;
using System.Diagnostics;
using DynoScanCommon;

public static unsafe partial class Unmanaged
{
	/// <summary>What the communication thread shares with the rest: m_comm is 1 while it may talk
	/// to the vehicle (set when the thread starts, cleared when the program ends).</summary>
	public struct Space
	{
		public int m_comm;
	}

	static Space theSpace2;

	public static ref Space GetTheSpace2()
	{
		return ref theSpace2;
	}
}

/// <summary>The native handler's client of the MessageHandler wrapper; its events are static, so
/// it holds nothing.</summary>
public struct MessageHandlerClientImpl
{
}

/// <summary>
/// The request queue of the shared MessageHandler. Each entry is a request (raw service bytes)
/// with the interval it repeats at: 0 as often as the link allows, 1000 or 5000 ms, 65535 once.
/// The communication thread calls ServiceRequest while communication and sampling are enabled:
/// it takes the entry due longest (so entries of equal interval take turns), sends it through
/// SIO and hands every reply, as an AdapterFrameIn, to the MessageHandler's RcvdMsg subscribers
/// and to the live-data sampler. A request left unanswered raises CommunicationFailed; five
/// in a row raise LostCommunication (while LostCommuicationErrorEnable is set).
/// </summary>
public static unsafe partial class Module
{
	internal const ushort ONCE = 65535;
	const int LOST_AFTER = 5;

	internal class Request
	{
		public ObdMsg msg;
		public ushort interval;
		public int due;				// Environment.TickCount when it is next sent
		public bool sampler;		// queued by the live-data sampler
	}

	static readonly ArrayList requests = new ArrayList();
	static Unmanaged.MessageHandler* handler;
	static int failures;

	/// <summary>Constructs the one MessageHandler: lost communication reported.</summary>
	internal static Unmanaged.MessageHandler* MessageHandlerNew()
	{
		handler = (Unmanaged.MessageHandler*)@new((uint)sizeof(Unmanaged.MessageHandler));
		handler->lostCommunicationErrorEnable = true;
		return handler;
	}

	/// <summary>DeleteAllMessages: empties the queue (and the sampler's list of derived values).</summary>
	public static void foe(Unmanaged.MessageHandler* p)
	{
		lock (requests)
			requests.Clear();
		SamplerClear();
	}

	/// <summary>Mode 02: freeze frame PID of a frame.</summary>
	public static void foi(Unmanaged.MessageHandler* p, byte pid, byte frame, short interval)
	{
		QueueRequest(Msg(0x02, pid, frame), (ushort)interval, false, false);
	}

	/// <summary>Mode 03: stored trouble codes, once.</summary>
	public static void foj(Unmanaged.MessageHandler* p)
	{
		QueueRequest(Msg(0x03), ONCE, false, false);
	}

	/// <summary>Mode 07: pending trouble codes, once.</summary>
	public static void fol(Unmanaged.MessageHandler* p)
	{
		QueueRequest(Msg(0x07), ONCE, false, false);
	}

	/// <summary>Mode 04: clear the trouble codes, once, ahead of the queued reads, so reads queued
	/// with it report what is left after the clear.</summary>
	public static void fok(Unmanaged.MessageHandler* p)
	{
		QueueRequest(Msg(0x04), ONCE, true, false);
	}

	/// <summary>Mode 05: an oxygen sensor test result, once.</summary>
	public static void fom(Unmanaged.MessageHandler* p, byte testID, byte sensor)
	{
		QueueRequest(Msg(0x05, testID, sensor), ONCE, false, false);
	}

	/// <summary>Mode 06: the results of a non-continuous monitor, once.</summary>
	public static void fon(Unmanaged.MessageHandler* p, byte testID)
	{
		QueueRequest(Msg(0x06, testID), ONCE, false, false);
	}

	/// <summary>Mode 09: a vehicle information item, once.</summary>
	public static void fop(Unmanaged.MessageHandler* p, byte infoType)
	{
		QueueRequest(Msg(0x09, infoType), ONCE, false, false);
	}

	internal static ObdMsg Msg(params byte[] bytes)
	{
		ObdMsg msg = new ObdMsg();
		bytes.CopyTo(msg.msg, 0);
		msg.length = bytes.Length;
		return msg;
	}

	/// <summary>Adds a request. One already queued with the same bytes is kept once, at the
	/// shorter interval.</summary>
	internal static void QueueRequest(ObdMsg msg, ushort interval, bool first, bool sampler)
	{
		int now = Environment.TickCount;
		lock (requests)
		{
			foreach (Request r in requests)
			{
				if (r.msg.length != msg.length || r.msg.commType != msg.commType)
					continue;
				bool same = true;
				for (int i = 0; i < msg.length && same; i++)
					same = r.msg.msg[i] == msg.msg[i];
				if (!same)
					continue;
				if (interval < r.interval)
					r.interval = interval;
				r.sampler &= sampler;
				return;
			}
			Request added = new Request();
			added.msg = msg;
			added.interval = interval;
			added.due = first ? now - 100000 : now;
			added.sampler = sampler;
			requests.Add(added);
		}
	}

	/// <summary>Makes every queued request due now.</summary>
	internal static void RequestsDueNow()
	{
		int now = Environment.TickCount;
		lock (requests)
			foreach (Request r in requests)
				r.due = now;
	}

	/// <summary>Drops the requests the live-data sampler queued.</summary>
	internal static void RemoveSamplerRequests()
	{
		lock (requests)
			for (int i = requests.Count - 1; i >= 0; i--)
				if (((Request)requests[i]).sampler)
					requests.RemoveAt(i);
	}

	/// <summary>Sends the request due longest, if any is due, and hands on its replies; false when
	/// nothing was due.</summary>
	internal static bool ServiceRequest()
	{
		Request next = null;
		int now = Environment.TickCount;
		lock (requests)
		{
			foreach (Request r in requests)
				if (now - r.due >= 0 && (next == null || r.due - next.due < 0))
					next = r;
			if (next == null)
				return false;
			if (next.interval == ONCE)
				requests.Remove(next);
			else
				next.due = now + next.interval;
		}

		bool raw = next.msg.commType == CommType.RAW_PID_BUILDER;
		SIO sio = SIO.Instance();
		SIO.Reply[] replies = sio.Transact(next.msg.msg, next.msg.length, raw);
		if (replies == null || replies.Length == 0)
		{
			MessageHandler.FireCommunicationFailed(next.msg);
			if (++failures >= LOST_AFTER && handler->lostCommunicationErrorEnable)
			{
				failures = 0;
				MessageHandler.FireLostCommunication();
			}
			return true;
		}
		failures = 0;
		uint time = (uint)Environment.TickCount;
		foreach (SIO.Reply reply in replies)
		{
			AdapterFrameIn frame = new AdapterFrameIn();
			// The reply from its service byte on, zero-padded to the 14 bytes of a frame; a longer
			// one (a CAN reply assembled from several frames) is kept whole.
			if (reply.data.Length > frame.frame.Length)
				frame.frame = new byte[reply.data.Length];
			reply.data.CopyTo(frame.frame, 0);
			frame.addr = reply.addr;
			frame.recvTime = time;
			frame.interfaceType = sio.CurrentInterface;
			// A raw reply begins with its bus header, which the parsers would take for a service.
			if (!raw)
				MessageHandler.FireRcvdMsg(frame);
			SamplerReceive(next.msg, frame);
		}
		return true;
	}
}
