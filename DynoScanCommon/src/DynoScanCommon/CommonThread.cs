/*
 * A single instance is created by the static constructor and returned by Instance. Stop and
 * OnApplicationExit both set the exit flag and clear m_comm in the unmanaged shared space. Only
 * Stop waits for the worker thread.
 */
using System;
using System.Threading;

namespace DynoScanCommon
{
	//-------CommonThread------------------------------------------------//
	public partial class CommonThread
	{
		static Thread				workerThread;
		static unsafe void*			m_hOneShotDelayEvent;

		bool					m_exitThread;

		static CommonThread		_instance = null;
		static int				m_refCount = 0;

		unsafe public void Stop()
		{
			// The flag is set before Join so the worker can see it while Stop is waiting; after
			// 1000 ms the thread is aborted instead.
			m_exitThread = true;
			Unmanaged.GetTheSpace2().m_comm = 0;

			// give the thread 1 second to stop
			if (!workerThread.Join(1000))
				workerThread.Abort();
		}

		unsafe void OnApplicationExit(object sender, EventArgs e)
		{
			// tell the child thread to stop communicating
			Unmanaged.GetTheSpace2().m_comm = 0;
			m_exitThread = true;
		}

		public static CommonThread Instance()
		{
			return _instance;
		}

		static CommonThread()
		{
			_instance = new CommonThread();
		}
	}
}
