using System;
using System.Threading;

namespace DynoScanCommon
{
	/// <summary>
	/// Looks for the adapter on one serial port, on a thread of its own: opens the port and asks
	/// the vehicle for its supported PIDs (with raw service bytes; the adapter's own identification
	/// command is not known, so its serial number stays empty). The port stays open
	/// when something answered.
	/// </summary>
	public class AdapterDetect
	{
		public bool adapterFound;
		public string comPort;
		public string serial = "";
		volatile bool complete;
		volatile bool abort;

		public void Start(string port)
		{
			comPort = port;
			Thread thread = new Thread(new ThreadStart(Detect));
			thread.Name = "Adapter Detect " + port;
			thread.IsBackground = true;
			thread.Start();
		}

		public bool Complete()
		{
			return complete;
		}

		/// <summary>Stops the detection; a port it opened is closed.</summary>
		public void Abort()
		{
			abort = true;
		}

		void Detect()
		{
			bool found = !abort && SIO.SetComPort(comPort) && !abort && SIO.PortAnswers();
			if (!found || abort)
				SIO.CloseComPort();
			adapterFound = found && !abort;
			complete = true;
		}
	}
}
