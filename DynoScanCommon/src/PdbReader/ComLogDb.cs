using System;

using DynoC2cli;

namespace PdbReader
{
	/// <summary>
	/// Database type 5; m_pC and the reference count are shared by every instance.
	/// </summary>
	public class ComLogDb : Db
	{
		public const uint COM_LOG_DATABASE_TYPE = 5;
		private unsafe static Unmanaged.CComLogDb *m_pC = null;
		private static int m_refCount = 0;

		/// <summary>
		/// Runs the finalizer at once and keeps the GC from running it again.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}

	} // end of class ComLogDb

} // end of namespace PdbReader
