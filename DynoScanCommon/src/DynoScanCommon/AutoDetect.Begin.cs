using System;

namespace DynoScanCommon
{
	/// <summary>
	/// The rest of the AutoDetect wrapper: its native detector (made once, with the single
	/// instance), which relays the MessageHandler's lost communication to AutoDetect's
	/// subscribers, and the detection itself.
	/// </summary>
	public partial class AutoDetect
	{
		unsafe AutoDetect()
		{
			MessageHandler.LostCommunication += new MessageHandler.LostCommunicationEventHandler(LostCommunicationFromMessageHandler);
			m_pC = Module.AutoDetectNew();
			m_refCount++;
		}

		/// <summary>Detects the vehicle (see Module.AutoDetectVehicle); Success is raised before
		/// it returns AD_SUCCESS.</summary>
		public unsafe DetectErr AutoDetectVehicleBegin(bool detectSupportedPids)
		{
			return Module.AutoDetectVehicle(m_pC, detectSupportedPids);
		}
	}
}
