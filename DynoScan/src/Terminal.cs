namespace DynoScan
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win;
	using Infragistics.Win.UltraWinDock;
	using Infragistics.Win.UltraWinGrid;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinTabControl;
	using Infragistics.Win.Misc;

	/// <summary>
	/// Summary description for Terminal.
	/// </summary>
	public class Terminal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor recvTextEditor;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor sendTextEditor;
		private Infragistics.Win.Misc.UltraButton okButton;
		private Infragistics.Win.Misc.UltraButton clearButton;
		private System.Timers.Timer timer1;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mode;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private Infragistics.Win.Misc.UltraButton sendButton;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor byte2;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor byte3;
		private System.Windows.Forms.Label label6;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor byte1;
		private Infragistics.Win.Misc.UltraButton requestAll;
		private System.Timers.Timer timer2;
		/// <summary>
		/// Together these form the request counter for the Request All sweep; _lsbCount runs 0 to
		/// 0xFF, then carries into _msbCount.
		/// </summary>
		private int _msbCount;
		private int _lsbCount;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Terminal()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Shared message handling is switched off while this window is open; Terminal_Closing
			// switches it back on.
			DynoScanCommon.MessageHandler.CommunicationEnable = false;
			// The designer leaves timer2 enabled, so it is stopped here until Request All starts
			// it.
			timer2.Enabled = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				timer1.Dispose();
				timer2.Dispose();
				if (components != null) 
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
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.recvTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.sendTextEditor = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.okButton = new Infragistics.Win.Misc.UltraButton();
			this.clearButton = new Infragistics.Win.Misc.UltraButton();
			this.timer1 = new System.Timers.Timer();
			this.mode = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.byte1 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.byte2 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.sendButton = new Infragistics.Win.Misc.UltraButton();
			this.byte3 = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.label6 = new System.Windows.Forms.Label();
			this.requestAll = new Infragistics.Win.Misc.UltraButton();
			this.timer2 = new System.Timers.Timer();
			((System.ComponentModel.ISupportInitialize)(this.recvTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sendTextEditor)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mode)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.byte1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.byte2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.byte3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).BeginInit();
			this.SuspendLayout();
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(12, 216);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(184, 16);
			this.label2.TabIndex = 8;
			this.label2.Text = "Vehicle Receive:";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(12, 15);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(192, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Vehicle Send:";
			// 
			// recvTextEditor
			// 
			this.recvTextEditor.AlwaysInEditMode = true;
			this.recvTextEditor.Location = new System.Drawing.Point(12, 240);
			this.recvTextEditor.Multiline = true;
			this.recvTextEditor.Name = "recvTextEditor";
			this.recvTextEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.recvTextEditor.Size = new System.Drawing.Size(664, 184);
			this.recvTextEditor.TabIndex = 6;
			// 
			// sendTextEditor
			// 
			this.sendTextEditor.AcceptsReturn = true;
			this.sendTextEditor.AlwaysInEditMode = true;
			this.sendTextEditor.Location = new System.Drawing.Point(12, 39);
			this.sendTextEditor.Multiline = true;
			this.sendTextEditor.Name = "sendTextEditor";
			this.sendTextEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
			this.sendTextEditor.Size = new System.Drawing.Size(664, 80);
			this.sendTextEditor.TabIndex = 5;
			this.sendTextEditor.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.sendTextEditor_KeyPress);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(600, 440);
			this.okButton.Name = "okButton";
			this.okButton.TabIndex = 10;
			this.okButton.Text = "OK";
			// 
			// clearButton
			// 
			this.clearButton.Location = new System.Drawing.Point(520, 440);
			this.clearButton.Name = "clearButton";
			this.clearButton.TabIndex = 9;
			this.clearButton.Text = "Clear";
			this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 1000;
			this.timer1.SynchronizingObject = this;
			this.timer1.Elapsed += new System.Timers.ElapsedEventHandler(this.timer1_Elapsed);
			// 
			// mode
			// 
			this.mode.Location = new System.Drawing.Point(16, 168);
			this.mode.Name = "mode";
			this.mode.Size = new System.Drawing.Size(48, 21);
			this.mode.TabIndex = 11;
			this.mode.Text = "1";
			// 
			// byte1
			// 
			this.byte1.Location = new System.Drawing.Point(88, 168);
			this.byte1.Name = "byte1";
			this.byte1.Size = new System.Drawing.Size(48, 21);
			this.byte1.TabIndex = 12;
			this.byte1.Text = "0";
			// 
			// byte2
			// 
			this.byte2.Location = new System.Drawing.Point(160, 168);
			this.byte2.Name = "byte2";
			this.byte2.Size = new System.Drawing.Size(48, 21);
			this.byte2.TabIndex = 13;
			this.byte2.Text = "0";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 16);
			this.label3.TabIndex = 14;
			this.label3.Text = "Mode:";
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(88, 144);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 15;
			this.label4.Text = "Byte 1:";
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(160, 144);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(80, 16);
			this.label5.TabIndex = 16;
			this.label5.Text = "Byte 2:";
			// 
			// sendButton
			// 
			this.sendButton.Location = new System.Drawing.Point(320, 168);
			this.sendButton.Name = "sendButton";
			this.sendButton.TabIndex = 17;
			this.sendButton.Text = "Send";
			this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
			// 
			// byte3
			// 
			this.byte3.Location = new System.Drawing.Point(240, 168);
			this.byte3.Name = "byte3";
			this.byte3.Size = new System.Drawing.Size(48, 21);
			this.byte3.TabIndex = 18;
			this.byte3.Text = "1";
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(240, 144);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(80, 16);
			this.label6.TabIndex = 19;
			this.label6.Text = "Byte 3:";
			// 
			// requestAll
			// 
			this.requestAll.Location = new System.Drawing.Point(416, 168);
			this.requestAll.Name = "requestAll";
			this.requestAll.Size = new System.Drawing.Size(88, 23);
			this.requestAll.TabIndex = 20;
			this.requestAll.Text = "Request All";
			this.requestAll.Click += new System.EventHandler(this.requestAll_Click);
			// 
			// timer2
			// 
			this.timer2.Enabled = true;
			this.timer2.SynchronizingObject = this;
			this.timer2.Elapsed += new System.Timers.ElapsedEventHandler(this.timer2_Elapsed);
			// 
			// Terminal
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(688, 478);
			this.Controls.Add(this.requestAll);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.byte3);
			this.Controls.Add(this.sendButton);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.byte2);
			this.Controls.Add(this.byte1);
			this.Controls.Add(this.mode);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.clearButton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.recvTextEditor);
			this.Controls.Add(this.sendTextEditor);
			this.Name = "Terminal";
			this.Text = "Sniffer";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Terminal_Closing);
			((System.ComponentModel.ISupportInitialize)(this.recvTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sendTextEditor)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mode)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.byte1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.byte2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.byte3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.timer2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Pings the vehicle, then appends one reply as space-separated hex, e.g. bytes 0x41 0x0C
		/// give "41 0C ". Returns false when Recv yields null, so callers can keep polling.
		/// </summary>
		private bool RecvVehicle()
		{
			DynoScanCommon.SIO sio = DynoScanCommon.SIO.Instance();
			sio.PingVehicle();
			byte[] b = sio.Recv();
			if (b == null)
			{
				return false;
			}
			else
			{
				string s = "";
				for(int i = 0; i < b.Length; i++)
				{
					string oneByte = b[i].ToString("X2")+" ";
					recvTextEditor.Text = recvTextEditor.Text + oneByte;
					s += oneByte;
				}
				recvTextEditor.Text = recvTextEditor.Text + "\r\n";
				System.Diagnostics.Trace.Write(s);

				// Move to the end of the text
				int selStart;
				// The caret goes past the last character so the newest reply stays in view.
				selStart = recvTextEditor.Text.Length;
				recvTextEditor.Select(selStart, 0);
				recvTextEditor.ScrollToCaret();
				return true;
			}
		}

		/// <summary>
		/// Both timers use this form as SynchronizingObject, so their handlers run on the UI thread
		/// and may touch controls directly.
		/// </summary>
		private void timer1_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			RecvVehicle();
		}

		private void clearButton_Click(object sender, System.EventArgs e)
		{
			recvTextEditor.Text = "";
			sendTextEditor.Text = "";
		}

		private void sendTextEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			if(e.KeyChar == '\r')
			{
				string s = "\r\n";
				char[] c = s.ToCharArray();
				sendTextEditor.Text = sendTextEditor.Text.TrimEnd(c);
				// Caret to the end: the Return's line break and the next command follow the last line.
				sendTextEditor.SelectionStart = sendTextEditor.Text.Length;
				string cmd = sendTextEditor.Text;
				// Only the last line of the box is taken as the command (a line break at the box's
				// start starts it too); an empty last line sends nothing. A line ends in "\n"
				// (Mono's box ends lines with "\n" alone).
				if (cmd.LastIndexOf("\n") >= 0)
				{
					cmd = cmd.Substring(cmd.LastIndexOf("\n")+1);
				}
				if(cmd == "" || cmd == null)
				{
					return;
				}
				// Hex pairs separated by spaces, as the reply box writes them, e.g. "01 0D"; a pair that
				// is not hex, or is above FF, is reported and nothing is sent.
				string[] hex = cmd.Split(new char[]{' '}, StringSplitOptions.RemoveEmptyEntries);
				byte[] d1 = new byte[hex.Length];
				try
				{
				for(int i = 0; i < hex.Length; i++)
				{
					d1[i] = Convert.ToByte(hex[i], 16);
				}
				}
				catch (Exception)
				{
					MessageBox.Show(this, "Each byte must be a hex value from 0 to FF.");
					return;
				}
				DynoScanCommon.SIO.Instance().Send(d1, d1.Length);
			}
		}

		private void Terminal_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DynoScanCommon.MessageHandler.CommunicationEnable = true;
		}

		private void sendButton_Click(object sender, System.EventArgs e)
		{
			byte[] b = new byte[4];
			int cnt = 0;

			// Each box is parsed as hex into its own fixed slot, so "1" gives 0x01; text that is
			// not hex, or is above FF, is reported and nothing is sent.
			try
			{
			if (mode.Text.Length > 0)
			{
				cnt++;
				b[0] = Convert.ToByte(mode.Text, 16);
			}
			if (byte1.Text.Length > 0)
			{
				cnt++;
				b[1] = Convert.ToByte(byte1.Text, 16);
			}
			if (byte2.Text.Length > 0)
			{
				cnt++;
				b[2] = Convert.ToByte(byte2.Text, 16);
			}
			if (byte3.Text.Length > 0)
			{
				cnt++;
				b[3] = Convert.ToByte(byte3.Text, 16);
			}
			}
			catch (Exception)
			{
				MessageBox.Show(this, "Each byte must be a hex value from 0 to FF.");
				return;
			}
			DynoScanCommon.SIO.Instance().Send(b, cnt);
		}

		private void requestAll_Click(object sender, System.EventArgs e)
		{
			// timer1 is stopped so its one-second poll does not read replies while timer2 steps
			// through requests.
			timer1.Enabled = false;
			timer2.Enabled = true;
			_lsbCount = 0;
			_msbCount = 0x11;
		}

		private void timer2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			byte[] d2 = {0x1, 0x0, 0x0, 0x0};

			d2[1] = (byte)_lsbCount;
			d2[2] = (byte)_msbCount;
			DynoScanCommon.SIO.Instance().Send(d2, 4);
			DateTime start;
			long stop;
			start = DateTime.Now;
			// A millisecond is 10,000 ticks, so this waits up to 500 ms (5,000,000 ticks) for a
			// reply.
			stop = start.Ticks + (500 * 10000);
			do
			{
				if (RecvVehicle())
				{
					break;
				}
				else
				{
					start = DateTime.Now;
				}
			} while(start.Ticks < stop);

			// Counter step: 0xFF rolls over to 0 and carries into _msbCount.
			if (_lsbCount == 0xFF)
			{
				_lsbCount = 0;
				_msbCount++;
				if (_msbCount > 0xFF)
				{
					timer2.Enabled = false;
					timer1.Enabled = true;
				}
			}
			else
			{
				_lsbCount++;
			}
			this.Refresh();
		}
	}
}
