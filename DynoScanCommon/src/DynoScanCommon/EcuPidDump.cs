using System;
using System.Diagnostics;
using System.Text;

namespace DynoScanCommon
{
	/// <summary>
	/// Writes to the trace what the vehicle answers: for modes 01, 02, 05, 06, 08 and 09, the
	/// supported-ID lists, then each ID an ECU lists, as hex bytes per answering ECU.
	/// </summary>
	public class EcuPidDump
	{
		public void Dump()
		{
			SIO sio = SIO.Instance();
			SupportedPids supported = SupportedPids.Live;
			foreach (byte mode in new byte[] { 0x01, 0x02, 0x05, 0x06, 0x08, 0x09 })
			{
				for (int id = 0; id <= 0xFF; id++)
				{
					if (id % 0x20 != 0 && !supported.IsPidSupported(mode, (ushort)id))
						continue;
					byte[] request = Module.IdRequest(mode, (byte)id);
					SIO.Reply[] replies = sio.Transact(request, request.Length, false);
					if (replies == null)
						return;
					foreach (SIO.Reply reply in replies)
					{
						StringBuilder line = new StringBuilder(reply.addr.ToString("X2") + ":");
						foreach (byte b in reply.data)
							line.Append(" " + b.ToString("X2"));
						Trace.WriteLine(line.ToString());
					}
				}
			}
		}
	}
}
