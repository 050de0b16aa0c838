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
		/// Keeps the GC from finalizing it; the class has no finalizer of its own to run.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}
	} // end of class LiveDataDb
} // end of namespace PdbReader
