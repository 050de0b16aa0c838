using System;

namespace DynoScanCommon
{
	/// <summary>
	/// The rest of the LiveDataManager wrapper: its native sampler (made once, with the single
	/// instance, on the shared MessageHandler), what the panels start, and ParsedLiveData raised on
	/// the UI thread.
	/// </summary>
	public partial class LiveDataManager
	{
		unsafe LiveDataManager()
		{
			MessageHandler.Instance();
			m_pC = Module.LiveDataManagerNew();
			m_refCount++;
		}

		/// <summary>Samples the data source at a sample speed (Parameter.SampleSpeed: an
		/// interval in ms).</summary>
		public void Start(DataSource dataSource, ushort speed)
		{
			Module.SamplerStart(dataSource, speed);
		}

		/// <summary>True when the vehicle has what the data source needs.</summary>
		public bool IsDataSourceSupported(DataSource dataSource)
		{
			return Module.SamplerSupports(dataSource);
		}

		/// <summary>Plays a recorded value back as live data, in the units now chosen.</summary>
		public void GenerateLiveData(LiveData liveData)
		{
			if (MessageHandler.MetricEnglish)
				liveData.ToMetric();
			else
				liveData.ToEnglish();
			FireParsedLiveData(liveData);
		}

		internal static void FireParsedLiveData(LiveData liveData)
		{
			ParsedLiveDataEventHandler handler = ParsedLiveDataEvent;
			if (handler != null)
				FormSafeCallback.Invoke(handler, liveData);
		}
	}
}
