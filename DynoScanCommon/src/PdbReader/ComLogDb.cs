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
		/// Keeps the GC from finalizing it; the class has no finalizer of its own to run.
		/// </summary>
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}

	} // end of class ComLogDb

} // end of namespace PdbReader
