using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace DynoScanCommon
{
	/// <summary>
	/// The communication thread: made with the single instance, it sends the MessageHandler's
	/// queued requests while communication is on (m_comm), CommunicationEnable and SamplingEnable
	/// are set, one after the other with fast sampling (MessageHandler.FastSampling, when the
	/// FastSamplingPreference option allows it), with a pause between them otherwise. OneShotDelay
	/// holds it back once, so a screen being switched can queue its requests first.
	/// </summary>
	public partial class CommonThread
	{
		const int ONE_SHOT_DELAY = 250;		// ms
		const int NORMAL_PACE = 75;			// ms between requests without fast sampling
		const int IDLE = 10;				// ms between looks at an empty or disabled queue
		volatile bool oneShotDelay;

		CommonThread()
		{
			Unmanaged.GetTheSpace2().m_comm = 1;
			Application.ApplicationExit += new EventHandler(OnApplicationExit);
			workerThread = new Thread(new ThreadStart(Run));
			workerThread.Name = "Vehicle Communication";
			workerThread.IsBackground = true;
			workerThread.Start();
		}

		public void OneShotDelay()
		{
			oneShotDelay = true;
		}

		void Run()
		{
			while (!m_exitThread)
			{
				if (oneShotDelay)
				{
					oneShotDelay = false;
					Thread.Sleep(ONE_SHOT_DELAY);
					continue;
				}
				bool sent = false;
				try
				{
					sent = Unmanaged.GetTheSpace2().m_comm != 0 && MessageHandler.CommunicationEnable
						&& MessageHandler.SamplingEnable && Module.ServiceRequest();
				}
				catch (ThreadAbortException)
				{
					throw;
				}
				catch (Exception e)
				{
					Trace.WriteLine("CommonThread: " + e);
				}
				Thread.Sleep(!sent ? IDLE : MessageHandler.FastSampling && MessageHandler.FastSamplingPreference ? 0 : NORMAL_PACE);
			}
		}
	}
}
