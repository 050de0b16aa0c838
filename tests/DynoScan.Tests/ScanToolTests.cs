using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DynoScanCommon;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>The scan-tool screens and the tools.</summary>
	public class ScanToolTests
	{
		static Mode9Data Info(byte type, bool can, byte message, uint num, string str)
		{
			Mode9Data m = new Mode9Data();
			m.addr = 0xE8;
			m.infoType = type;
			m.isDataCAN = can;
			m.messageCount = message;
			m.dataItem = 1;
			m.data.info.num = num;
			m.data.info.str = str;
			return m;
		}

		/// <summary>Vehicle Information shows the calibration ID and CVN (on CAN, and the calibration
		/// ID's messages joined off CAN), and no message count.</summary>
		[Fact]
		public void VehicleInformationShowsCalibrationIdAndCvn()
		{
			MessageConcatinator concatinator = new MessageConcatinator();
			List<string> shown = new List<string>();
			concatinator.ParsedData += delegate(Mode9Data data, string name, string value, string units, string key)
			{
				shown.Add(name + "=" + value);
			};
			concatinator.Parse(Info(0x03, true, 1, 1, ""));
			concatinator.Parse(Info(0x04, true, 1, 0, "12612345AA"));
			concatinator.Parse(Info(0x06, true, 1, 0x1A2B3C4D, "1A2B3C4D"));
			concatinator.Parse(Info(0x03, false, 1, 4, ""));
			for (byte i = 1; i <= 4; i++)
				concatinator.Parse(Info(0x04, false, i, 0, new[] { "1261", "2345", "AA", "" }[i - 1]));
			Assert.Equal(new[] { "Calibration ID=12612345AA", "Calibration Verification Number=1A2B3C4D", "Calibration ID=12612345AA " }, shown);
		}
			/// <summary>After the codes are cleared (MIL off, no codes) the number of codes of PID 01 is
		/// its own row, not the monitor of bit 0 that VehicleMonitorTestStatusControl finds by data
		/// source.</summary>
		[Fact]
		public void NoStoredCodesStayApartFromTheFirstMonitorBit()
		{
			OBD obd = new OBD();
			List<DataSource> bits = new List<DataSource>();
			StatePid count = null;
			obd.ParsedDataBitmapPid += delegate(BitmapPid b) { bits.Add(b.dataSource); };
			obd.ParsedDataStatePid += delegate(StatePid s) { count = s; };
			AdapterFrameIn frame = new AdapterFrameIn();
			frame.frame = new byte[] { 0x41, 0x01, 0x00, 0x07, 0xE5, 0x00 };
			frame.addr = 0xE8;
			frame.interfaceType = InterfaceType.CAN_SI_500KB;
			obd.ParseData(frame);

			Assert.Equal(32, bits.Count);
			Assert.DoesNotContain(count.dataSource, bits);
			StatePidInfo info = new StatePidInfo();
			Assert.True(info.Create(count.dataSource));
			Assert.Equal("Number of DTCs", info.name);
			Assert.Equal("0", info.meaning);
		}
		/// <summary>Connects to the demo vehicle as a generic Connect does, from an empty queue (a request
		/// left by an earlier test's screen would go out once communication is on again).</summary>
		internal static void ConnectDemo()
		{
			CommonThread.Instance();
			MessageHandler.CommunicationEnable = false;
			MessageHandler.Instance().DeleteAllMessages();
			SIO.DemoMode = true;
			Func<bool, DetectErr> detect = AutoDetect.Instance().AutoDetectVehicleBegin;
			Assert.Equal(DetectErr.ConnectOK, detect.EndInvoke(detect.BeginInvoke(true, null, null)));
			AutoDetect.Instance().AutoDetectVehicleEnd();
		}

		/// <summary>Pumps the UI thread's messages until done or 5 s have passed.</summary>
		internal static void PumpUntil(Func<bool> done)
		{
			for (int waited = 0; !done() && waited < 5000; waited += 20)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>Terminal: Enter sends the last line typed in the send box, also when the box starts
		/// with a line break, and that command's reply comes back.</summary>
		[Theory]
		[InlineData("01 0C\n03", "43 ")]
		[InlineData("\n01 0D", "41 0D ")]
		public void TerminalEnterSendsTheTypedCommand(string typed, string reply)
		{
			ConnectDemo();
			using (Terminal terminal = new Terminal())
			{
				terminal.Show();
				Control send = terminal.Controls.Find("sendTextEditor", true)[0], recv = terminal.Controls.Find("recvTextEditor", true)[0];
				send.Text = typed;
				typeof(Terminal).GetMethod("sendTextEditor_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(terminal, new object[] { send, new KeyPressEventArgs('\r') });
				PumpUntil(() => recv.Text != "");
				Assert.StartsWith(reply, recv.Text);
				terminal.Close();
			}
		}

		/// <summary>Terminal: a byte that is no hex, in a Send box or typed in the send box, is reported
		/// and nothing is sent.</summary>
		[Fact]
		public void TerminalReportsAByteThatIsNoHex()
		{
			List<string> boxes = new List<string>();
			using (Terminal terminal = new Terminal())
			using (System.Windows.Forms.Timer user = new System.Windows.Forms.Timer { Interval = 100 })
			{
				user.Tick += delegate { ConnectTests.AnswerBoxes(boxes); };
				user.Start();
				terminal.Show();
				terminal.Controls.Find("mode", true)[0].Text = "zz";
				typeof(Terminal).GetMethod("sendButton_Click", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(terminal, new object[] { null, EventArgs.Empty });
				Control send = terminal.Controls.Find("sendTextEditor", true)[0];
				send.Text = "01 zz";
				typeof(Terminal).GetMethod("sendTextEditor_KeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(terminal, new object[] { send, new KeyPressEventArgs('\r') });
				terminal.Close();
			}
			Assert.Equal(2, boxes.Count);
		}

		/// <summary>PID Builder's own example (00 00 07 DF 02 01 0C, Engine RPM from bit 48, 16 bits,
		/// x 0.25) decodes the demo's reply: bit 48 is the first data byte after 41 0C.</summary>
		[Fact]
		public void PidBuilderDecodesItsEngineRpmExample()
		{
			ConnectDemo();
			PidTest form = new PidTest();
			form.Show();
			try
			{
				MessageHandler.SamplingEnable = true;
				MessageHandler.CommunicationEnable = true;
				typeof(PidTest).GetMethod("sendButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
				Control raw = form.Controls.Find("recvMsg", true)[0], decoded = form.Controls.Find("recvDecodedMsg", true)[0];
				PumpUntil(() => raw.Text != "" && decoded.Text != "");
				string[] b = raw.Text.Split('-');
				Assert.Equal("41-0C", b[4] + "-" + b[5]);
				Assert.Equal("Engine RPM " + (Convert.ToInt32(b[6] + b[7], 16) * 0.25).ToString("F0") + " RPM", decoded.Text);
			}
			finally
			{
				MessageHandler.CommunicationEnable = false;
				form.Close();
				MessageHandler.Instance().DeleteAllMessages();
			}
		}
	}
}
