/*
 * Serializable data holders for frames received from an adapter and for raw messages, each created
 * with a fixed-size byte buffer.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace DynoScanCommon
{
	//-------AdapterFrameIn---------------//
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=2)]
		public class AdapterFrameIn
	{
		public byte[]		frame;
		public byte			addr;
		public uint			recvTime;
		public InterfaceType interfaceType;

		public AdapterFrameIn()
		{
			// Every new frame starts with a zero-filled 14-byte buffer.
			frame = new byte[14];
		}
	}

	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=4)]
		public class AdapterFrameInCollection : CollectionBase
	{
		public int Add(AdapterFrameIn data)
		{
			return (List.Add(data));
		}
		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public AdapterFrameIn this[int idx] { get { return ((AdapterFrameIn)List[idx]); } }
	}

	//-------MessageRaw------------------------------------------------//
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class MessageRaw
	{
		public MessageRaw()
		{
			// Every new message starts with a zero-filled 15-byte buffer; msgLen is a separate
			// field next to it.
			msg = new byte[15];
		}

		public byte[]		msg;
		public int			msgLen;
		public DateTime		timeStamp;
	}
}
