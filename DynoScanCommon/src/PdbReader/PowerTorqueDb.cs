/*
 * Database type 1, holding RPM samples, each paired with a receive time. The records are packed
 * sequentially with no padding and kept in a typed collection. A static native pointer and count
 * are held for the class.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Collections;

using DynoScanCommon;

namespace PdbReader
{
	//-------PowerTorqueDb-----------------------------------------------//
	public partial class PowerTorqueDb : Db
	{
		public const UInt32 POWER_TORQUE_DATABASE_TYPE = 1;

		/// <summary>
		/// Pack=1 lays the 4-byte RPM and 4-byte time back to back, 8 bytes per record.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack=1)]
			public class PowerTorqueRec
		{
			public Int32 RPM;
			public UInt32 recvTimeRPM;
		}

		public class PowerTorqueRecCollection : CollectionBase
		{
			public int Add(PowerTorqueRec data)
			{
				return (List.Add(data));
			}
			[System.Runtime.CompilerServices.IndexerName("Indexer")]
			public PowerTorqueRec this[int idx] { get { return ((PowerTorqueRec)List[idx]); } }
		}


		/// <summary>
		/// Static, so every PowerTorqueDb shares one native database pointer and one count.
		/// </summary>
		unsafe static Unmanaged.CPowerTorqueDb* m_pC;
		static int			m_refCount;
	}
}
