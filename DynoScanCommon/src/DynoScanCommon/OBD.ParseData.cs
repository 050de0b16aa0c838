namespace DynoScanCommon
{
	public partial class OBD
	{
		/// <summary>Parses one received frame and raises the ParsedData* events for what it holds.</summary>
		public unsafe void ParseData(AdapterFrameIn frame)
		{
			Module.ObdParse(m_pC, frame);
		}
	}
}
