using System;

using DynoC2cli;

namespace PdbReader
{
	/// <summary>
	/// Database type 2; the native pointer and reference count are static and shared.
	/// </summary>
	public partial class LiveDataDb : Db
	{
		public const uint LIVE_DATA_DATABASE_TYPE = 2;
		private unsafe static Unmanaged.CLiveDataDb *m_pC = null;
		private static int m_refCount = 0;

		/// <summary>
		/// Finalizes at once; the GC will not finalize it again.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}
	} // end of class LiveDataDb
} // end of namespace PdbReader
