using System;
using System.Runtime.InteropServices;

namespace DynoScanCommon
{
	/// <summary>
	/// The life of an OBD wrapper: its native parser and the client through which the parser
	/// reports to this wrapper's events (the client holds a weak GCHandle of the wrapper, read by
	/// the FireParsedData* statics).
	/// </summary>
	public partial class OBD
	{
		public unsafe OBD()
		{
			m_client = (COBDClientImpl*)Module.@new((uint)sizeof(COBDClientImpl));
			m_client->owner.handle = GCHandle.ToIntPtr(GCHandle.Alloc(this, GCHandleType.Weak)).ToInt32();
			m_pC = (Unmanaged.COBD*)Module.@new((uint)sizeof(Unmanaged.COBD));
			m_pC->client = m_client;
		}

		/// <summary>True when the wrapper a parser reports to has a ParsedDataLiveData subscriber
		/// (FireParsedDataLiveData drops the values otherwise).</summary>
		internal static unsafe bool WantsLiveData(cx* owner)
		{
			return ((OBD)GCHandle.FromIntPtr(new IntPtr(owner->handle)).Target).ParsedDataLiveData_Event != null;
		}

		~OBD()
		{
			Dispose(false);
		}

		protected virtual unsafe void Dispose(bool disposing)
		{
			if (disposed)
				return;
			disposed = true;
			if (m_client != null)
			{
				GCHandle.FromIntPtr(new IntPtr(m_client->owner.handle)).Free();
				Module.delete(m_client);
				m_client = null;
			}
			Module.delete(m_pC);
			m_pC = null;
		}
	}
}
