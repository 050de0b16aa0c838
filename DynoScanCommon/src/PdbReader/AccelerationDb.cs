/*
 * Database type 4, holding speed samples, each paired with a receive time, in a typed collection.
 * App info is read through PowerTorqueDb.
 */
using System;
using System.Collections;

using DynoScanCommon;

namespace PdbReader
{
	//-------AccelerationDb----------------------------------------------//
	public partial class AccelerationDb : Db
	{
		public const UInt32 ACCELERATION_DATABASE_TYPE = 4;

		public class AccelerationRec
		{
			public Int32 speed;
			public UInt32 recvTimeSpeed;
		}

		public class AccelerationRecCollection : CollectionBase
		{
			public int Add(AccelerationRec data)
			{
				return (List.Add(data));
			}
			[System.Runtime.CompilerServices.IndexerName("Indexer")]
			public AccelerationRec this[int idx] { get { return ((AccelerationRec)List[idx]); } }
		}


		unsafe static Unmanaged.CAccelerationDb* m_pC;
		static int			m_refCount;

		public bool GetAppInfo(string source, RunAppInfo appInfo)
		{
			// Uses a new PowerTorqueDb for each call and returns whatever that call reports.
			return new PowerTorqueDb().GetAppInfo(source, appInfo);
		}
	}
}
