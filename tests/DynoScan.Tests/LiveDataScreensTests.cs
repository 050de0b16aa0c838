using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DynoScanCommon;
using PdbReader;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// Live Data and Analyze Live Data as a user goes through them: a recorded file shown on the Analyze
	/// screen, and the live-data panes saved on closing and opened again at the next start.
	/// </summary>
	public class LiveDataScreensTests
	{
		private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

		private static LiveData Sample(uint pid, uint time, float value)
		{
			LiveData d = new LiveData();
			d.dataSource = RecordersTests.Obd(pid).Source;
			d.valueFloat = value;
			d.valueStr = value.ToString(System.Globalization.CultureInfo.InvariantCulture);
			d.recvTime = time;
			d.metric = true;
			return d;
		}

		/// <summary>
		/// Runs test with a recorder of its own in the program's place, so the shared one keeps its
		/// file, and a live-data file of RPM and coolant temperature holding these samples.
		/// </summary>
		private static void WithOwnRecorder(LiveDataCollection data, Action<LiveDataRecorder, string> test)
		{
			FieldInfo shared = typeof(MainApp).GetField("liveDataRecorder", BindingFlags.NonPublic | BindingFlags.Static);
			object kept = shared.GetValue(null);
			string file = Path.Combine(Path.GetTempPath(), "LiveDataScreensTests" + Guid.NewGuid().ToString("N") + ".ld");
			try
			{
				LiveDataRecorder recorder = new LiveDataRecorder();
				shared.SetValue(null, recorder);
				recorder.Create(file);
				LiveDataAppInfo header = new LiveDataAppInfo();
				header.ParameterCollection.Add(RecordersTests.Obd(12));
				header.ParameterCollection.Add(RecordersTests.Obd(5));
				recorder.WriteFile(header, data);
				test(recorder, file);
			}
			finally
			{
				shared.SetValue(null, kept);
				File.Delete(file);
			}
		}

		[Fact]
		public void AnalyzeScreenFirstShownAfterAFileWasOpenedPlotsItsParameters()
		{
			LiveDataCollection data = new LiveDataCollection();
			for (uint i = 0; i < 10; i++)
			{
				data.Add(Sample(12, 1000 + 200 * i, 800 + 100 * i));
				data.Add(Sample(5, 1100 + 200 * i, 80 + i));
			}
			WithOwnRecorder(data, delegate(LiveDataRecorder recorder, string file)
			{
				using (Form form = new Form())
				{
					AnalyzeLiveDataControl analyze = new AnalyzeLiveDataControl();
					// Opened from the Live Data screen, before Analyze Live Data was ever shown.
					recorder.FileName = file;
					form.Controls.Add(analyze);
					form.Show();
					Application.DoEvents();

					Iocomp.Instrumentation.Plotting.Plot plot = (Iocomp.Instrumentation.Plotting.Plot)typeof(AnalyzeLiveDataControl).GetField("plot1", Private).GetValue(analyze);
					Assert.Equal(2, plot.Channels.Count);
					Assert.Equal(10, ((Iocomp.Classes.PlotChannelTrace)plot.Channels[0]).Count);
				}
			});
		}

		[Fact]
		public void EditParametersListsThePanesParametersAndRemovesOne()
		{
			// Edited against a played file, so the dialog needs no vehicle.
			WithOwnRecorder(new LiveDataCollection(), delegate(LiveDataRecorder recorder, string file)
			{
				recorder.FileName = file;
				recorder.Stop();
				try
				{
					using (ParameterEdit edit = new ParameterEdit(new[] { RecordersTests.Obd(12), RecordersTests.Obd(5) }, 512))
					{
						edit.Show();
						ListView list = (ListView)typeof(ParameterEdit).GetField("listView1", Private).GetValue(edit);
						// The pane's parameters are listed by name, the first one picked.
						Assert.Equal(new[] { "Engine RPM", "Engine Coolant Temperature" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
						Assert.Equal(new[] { 0 }, list.SelectedIndices.Cast<int>().ToArray());
						// Removing it leaves the other as it was.
						typeof(ParameterEdit).GetMethod("removeParameterButton_Click", Private).Invoke(edit, new object[] { null, EventArgs.Empty });
						Assert.Equal(new uint[] { 5 }, edit.Parameters.Select(p => p.Source.id).ToArray());
					}
				}
				finally
				{
					MessageHandler.SamplingEnable = true;
				}
			});
		}

		[Fact]
		public void LiveDataPanesReopenInTheirOrderAtTheNextStart()
		{
			using (MainForm form = MainFormTests.NewMainForm())
			{
				LiveDataMainPanelControl panel = (LiveDataMainPanelControl)typeof(MainForm).GetField("liveDataMainPanelControl", Private).GetValue(form);
				panel.Size = new System.Drawing.Size(600, 400);
				// The default panes of MainForm_Load: a graph above a list.
				panel.AddGraphWindow();
				panel.AddListWindow();
				try
				{
					// Main_Closing's SaveOptions stores the panes, LoadOptions opens them again.
					MainApp.Options.LiveDataParameters.Clear();
					typeof(MainForm).GetMethod("SaveUserParameters", Private).Invoke(form, new object[] { panel });
					panel.ClearWindows();
					typeof(MainForm).GetMethod("LoadUserParameters", Private).Invoke(form, new object[] { panel });

					LiveDataControlBase[] panes = panel.Controls.OfType<LiveDataControlBase>().ToArray();
					Control graph = panes.OfType<GraphLiveDataControl>().Single();
					Control list = panes.OfType<ListLiveDataControl>().Single();
					Assert.True(graph.Top < list.Top);
				}
				finally
				{
					MainApp.Options.LiveDataParameters.Clear();
				}
			}
		}
	}
}
