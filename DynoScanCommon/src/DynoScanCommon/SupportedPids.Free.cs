namespace DynoScanCommon
{
	public partial class SupportedPids
	{
		~SupportedPids()
		{
			Free();
		}

		/// <summary>Deletes the native list this object owns (not one it was given).</summary>
		unsafe void Free()
		{
			if (m_callerSuppliedSupportedPids || m_supportedPids == null)
				return;
			Module.fmw(m_supportedPids);
			Module.delete(m_supportedPids);
			m_supportedPids = null;
		}
	}
}
