using System;
using System.IO.Ports;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DynoScanCommon;
using Microsoft.Win32;
using Infragistics.Win.Misc;

namespace DynoScan
{
	/// <summary>
	/// Summary description for FindingAdapter.
	/// </summary>
	public class FindingAdapter : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.Misc.UltraButton cancelButton;
		
		private enum FindResult
		{
			SUCCESS,
			FAILED,
			ABORTED
		}
		
		public delegate void AdapterFoundHandler(string comPort, string serialNum);
		public delegate void FindCompleteHandler();
		public event AdapterFoundHandler AdapterFound;
		public event FindCompleteHandler FindComplete;
		
		private bool abort = false;
		private Thread thread = null;
		private AdapterDetect[] adapterDetect = new AdapterDetect[99];
		
		bool m_adapterFound = false;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FindingAdapter()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cancelButton = new Infragistics.Win.Misc.UltraButton();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(240, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "Finding OBD II adapter. Please wait...";
			// 
			// cancelButton
			// 
			this.cancelButton.Location = new System.Drawing.Point(264, 16);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// FindingAdapter
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(346, 48);
			this.ControlBox = false;
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FindingAdapter";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Finding Adapter";
			this.ResumeLayout(false);

		}
		#endregion
		
		public void Start()
		{
			SIO.CloseComPort();
			m_adapterFound = false;
			
			AdapterFound += new AdapterFoundHandler(findingAdapter_AdapterFound);
			FindComplete += new FindCompleteHandler(findingAdapter_FindComplete);
			
			thread = new Thread(new ThreadStart(FindAdapterThread));
			thread.Name = "Wait Find Adapter Thread";
			thread.Priority = System.Threading.ThreadPriority.Normal;
			thread.Start();
			
			// Blocks until FindComplete closes the form or Cancel sets DialogResult.
			this.ShowDialog();
		}
		
		
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			abort = true;
			if(thread != null)
			{
				// Waits up to 3 s for the thread to see the abort flag before forcing it to stop.
				if(!thread.Join(3000))
					thread.Abort();
					
				thread = null;
			}
			DialogResult = DialogResult.Cancel;	
		}
		
		
		private void FindAdapterThread()
		{
			try
			{
				FindResult result;
				
				// Ports are probed in order from COM1 to COM99, and the scan stops at the first
				// success.
				for(int i = 0; i < 99; i++)
				{
					// Each port starts from ABORTED so the previous port's result is never carried
					// over.
					result = FindResult.ABORTED;
					int port = i + 1;
					string com = "COM" + port.ToString();
					
					// Each port gets at most two attempts, and a FAILED or ABORTED result retries
					// the same port.
					for(int a = 0; a < 2; a++)
					{
						// Cancel returns from inside the try, which skips the FindComplete call
						// below, so the dialog is closed only by the cancel handler.
						if(abort)
							return;

						result = Find(com);
						
						if(result == FindResult.ABORTED)
							continue;
						else if(result == FindResult.FAILED)
						{
							System.Diagnostics.Trace.Write(port.ToString() + ": Failed detect, retry port again");
							continue;
						}
						else
							break;
					}
					
					if(result == FindResult.SUCCESS)
						break;
				}
			}
			catch(System.Threading.ThreadAbortException)
			{
			}
			catch(Exception e)
			{
				MessageBox.Show(e.Message, "Dyno-Scan Application Error - Find Adapter Thread", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				ErrorLog.LogError(e);
				Application.Exit();
			}
			catch
			{
				MessageBox.Show("Fatal exception!", "Dyno-Scan Application Error - Find Adapter Thread", MessageBoxButtons.OK, MessageBoxIcon.Stop);
				Application.Exit();
			}
			
			// Reached only when the loop ends without cancel, because a caught
			// ThreadAbortException is rethrown at the end of its catch block.
			FormSafeCallback.Invoke(FindComplete);
		}


		private FindResult Find(string comPort)
		{			
			AdapterDetect AD = new AdapterDetect();
			AD.Start(comPort);
			
			// Ticks are 100 ns, so 50,000,000 ticks gives each detection attempt up to 5 seconds,
			// polled every 100 ms.
			long endTime = DateTime.Now.Ticks + 50000000;
			while(DateTime.Now.Ticks < endTime)
			{
				if(AD.Complete())
					break;
				Thread.Sleep(100);
			}

			// The port is reported as soon as the detector flags it, even if that detector then
			// timed out.
			if(AD.adapterFound)
				FormSafeCallback.Invoke(AdapterFound, new object[] {AD.comPort, AD.serial});

			// On timeout the port is closed and the detector aborted, then a 500 ms pause comes
			// before the next attempt.
			if(!AD.Complete())
			{
				SIO.CloseComPort();
				AD.Abort();
				System.Threading.Thread.Sleep(500);
				return FindResult.ABORTED;
			}
	
			if(!AD.adapterFound)
				return FindResult.FAILED;
			
			return FindResult.SUCCESS;
		}
		
		
		private void findingAdapter_AdapterFound(string comPort, string serialNum)
		{
			m_adapterFound = true;
			MainApp.Options.ComPort = comPort;
		}
		
		private void findingAdapter_FindComplete()
		{
			if(m_adapterFound)
				MessageBox.Show(this, string.Format("Adapter found on {0}!", MainApp.Options.ComPort), "Adapter Found");
			else
				MessageBox.Show(this, string.Format("Adapter not found! Ensure the OBD II adapter is connected to the vehicle and the vehicle ignition is on."), "Adapter Not Found");
			
			Close();
		}
		

	}
}
