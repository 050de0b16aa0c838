using System;
using System.Collections;

namespace DynoScanCommon
{
	/// <summary>
	/// Names one value the program can show or record: its kind, the OBD mode, the PID or item id
	/// (for make-specific PIDs the ECU in the high byte) and the sub-value within it. Two data
	/// sources are equal when all four match.
	/// </summary>
	[Serializable]
	public class DataSource
	{
		public DataSourceType type;
		public byte mode;
		public uint id;
		public ushort subId;

		public DataSource()
		{
			type = DataSourceType.OBD_PID;
			mode = 1;
		}

		public DataSource(DataSourceType type, byte mode, uint id, ushort subId)
		{
			this.type = type;
			this.mode = mode;
			this.id = id;
			this.subId = subId;
		}

		/// <summary>The data source a request asks for: a PID-builder request gives the index of
		/// the PID-builder entry sending the same bytes; any other request its mode (first byte)
		/// and PID (the next one or two bytes).</summary>
		public unsafe void Create(ObdMsg obdMsg)
		{
			subId = 0;
			if (obdMsg.commType == CommType.RAW_PID_BUILDER)
			{
				type = DataSourceType.RAW_PID_BUILDER;
				mode = 0;
				id = uint.MaxValue;
				int count = Unmanaged.GetRawPidBuilderLiveDataInfoCnt();
				for (int i = 0; i < count; i++)
				{
					Unmanaged.LiveDataInfo* info = Unmanaged.GetRawPidBuilderLiveDataInfo(i);
					bool same = info->sendLen == obdMsg.length;
					for (int b = 0; same && b < obdMsg.length && b < 8; b++)
						same = info->obdSendMsg[b] == obdMsg.msg[b];
					if (same)
					{
						id = (uint)i;
						return;
					}
				}
				return;
			}
			type = DataSourceType.OBD_PID;
			mode = obdMsg.msg[0];
			id = 0;
			for (int b = 1; b < obdMsg.length && b < 3; b++)
				id = (id << 8) | obdMsg.msg[b];
		}

		public override bool Equals(object obj)
		{
			DataSource other = obj as DataSource;
			return !ReferenceEquals(other, null) && other.type == type && other.mode == mode && other.id == id && other.subId == subId;
		}

		public override int GetHashCode()
		{
			return ((int)type << 24) ^ (mode << 16) ^ (int)id ^ (subId << 8);
		}

		public static bool operator ==(DataSource a, DataSource b)
		{
			return ReferenceEquals(a, null) ? ReferenceEquals(b, null) : a.Equals(b);
		}

		public static bool operator !=(DataSource a, DataSource b)
		{
			return !(a == b);
		}
	}

	public class DataSourceCollection : CollectionBase
	{
		public int Add(DataSource data)
		{
			return List.Add(data);
		}

		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public DataSource this[int idx] { get { return (DataSource)List[idx]; } }
	}
}
