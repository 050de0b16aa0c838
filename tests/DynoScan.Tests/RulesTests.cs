using System;
using System.IO;
using System.Linq;
using System.Reflection;
using DynoScan;
using DynoScanCommon;
using PdbReader;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// The program's rules: the VIN read's failure rule, the power-torque header's tick rate, the
	/// units restored with the options, the COM list after Reset Defaults and a font size that is
	/// no number.
	/// </summary>
	public class RulesTests
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		[Fact]
		public void OnlyAnUnansweredVinRequestEndsTheVinRead()
		{
			using (ConnectStep1 form = new ConnectStep1())
			{
				form.Show();
				try
				{
					// A make-specific connection waits here for the VIN (09 02) before enhanced detection.
					Type type = typeof(ConnectStep1);
					FieldInfo state = type.GetField("connectState", Private);
					object waiting = Enum.Parse(state.FieldType, "STEP_2_VIN_NUMBER");
					state.SetValue(form, waiting);
					MethodInfo failed = type.GetMethod("MessageHandler_CommunicationFailed", Private);
					// The unanswered message count (09 01) and an unanswered 01 02 leave it waiting.
					foreach (byte[] request in new[] { new byte[] { 0x09, 0x01 }, new byte[] { 0x01, 0x02 } })
					{
						ObdMsg msg = new ObdMsg();
						request.CopyTo(msg.msg, 0);
						msg.length = 2;
						failed.Invoke(form, new object[] { msg });
						Assert.Equal(waiting, state.GetValue(form));
					}
				}
				finally
				{
					form.Close();
				}
			}
		}

		[Fact]
		public void PowerTorqueRunReloadedKeepsItsTickRateForTheCsvExport()
		{
			string dir = Path.Combine(Path.GetTempPath(), "RulesTests" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				// One pull, 100 ms a sample, timed in ms and in the 100 ticks a second of Palm runs:
				// read back, both export the same curve.
				Assert.Equal(ExportedHorsepower(dir, 1000), ExportedHorsepower(dir, 100));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		private static double[] ExportedHorsepower(string dir, ushort ticksPerSecond)
		{
			RunAppInfo header = new RunAppInfo();
			header.TicksPerSecond = ticksPerSecond;
			header.Weight = "2500";
			header.GearRatio = "5.5";
			header.TireDia = "23.5";
			PowerTorqueDb.PowerTorqueRecCollection pull = new PowerTorqueDb.PowerTorqueRecCollection();
			for (int i = 0; i <= 30; i++)
			{
				PowerTorqueDb.PowerTorqueRec rec = new PowerTorqueDb.PowerTorqueRec();
				rec.RPM = 2000 + 100 * i;
				rec.recvTimeRPM = (uint)(ticksPerSecond * 10 + ticksPerSecond * i / 10);
				pull.Add(rec);
			}
			PowerTorqueRecorder recorder = new PowerTorqueRecorder();
			recorder.Create(Path.Combine(dir, ticksPerSecond + ".pt"));
			recorder.WriteFile(header, pull);
			string csv = Path.Combine(dir, ticksPerSecond + ".csv");
			recorder.ExportCSV(csv);
			double[] hp = File.ReadAllText(csv).Split('\r').Skip(2).Where(r => r != "")
				.Select(r => double.Parse(r.Split('\t')[0], System.Globalization.CultureInfo.InvariantCulture)).ToArray();
			Assert.Contains(hp, h => h > 0);
			return hp;
		}

		[Fact]
		public void SavedMetricUnitsReachTheLiveDataAfterARestart()
		{
			string config = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
			string dir = Path.Combine(Path.GetTempPath(), "RulesTests" + Guid.NewGuid().ToString("N"));
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
			try
			{
				UserOptions options = new UserOptions();
				options.Metric = true;
				UserOptions.Save(options);
				// A new start: the live-data layer begins in English units.
				MessageHandler.MetricEnglish = false;

				Assert.True(UserOptions.Load().Metric);
				Assert.True(MessageHandler.MetricEnglish);
			}
			finally
			{
				MessageHandler.MetricEnglish = false;
				Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void ResetDefaultsListsEachComPortOnce()
		{
			using (Options form = new Options())
			{
				string[] ports = form.comPort.Items.Cast<object>().Select(i => i.ToString()).ToArray();
				typeof(Options).GetMethod("resetDefaultsButton_Click", Private).Invoke(form, new object[] { null, EventArgs.Empty });
				Assert.Equal(ports, form.comPort.Items.Cast<object>().Select(i => i.ToString()).ToArray());
			}
		}

		[Fact]
		public void FontSizeThatIsNoNumberLeavesTheSizeUnset()
		{
			using (Options form = new Options())
			{
				form.fontSize.Value = "large";
				Assert.Equal(0f, form.FontData.SizeInPoints);
			}
		}
	}
}
