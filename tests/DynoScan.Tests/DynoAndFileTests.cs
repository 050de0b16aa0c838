using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DynoScan;
using DynoScanCommon;
using PdbReader;
using PropertyGridX;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// The dyno and file jobs: the property panes, the dyno run, the exports and the alarm
	/// file.
	/// </summary>
	public class DynoAndFileTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "DynoAndFileTests" + Guid.NewGuid().ToString("N"));

		public DynoAndFileTests()
		{
			Directory.CreateDirectory(dir);
		}

		public void Dispose()
		{
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// The panes keep their translated names when the grid refreshes (as it does whenever a
		/// dialog disables the main window) after it has shown the values.
		/// </summary>
		[Fact]
		public void PropertyPaneKeepsItsNamesAfterARefresh()
		{
			PowerTorqueStatistics statistics = new PowerTorqueStatistics();
			statistics.PeakHorsepower = "210.5";
			using (Form form = new Form())
			{
				PropertyGrid grid = new PropertyGrid();
				form.Controls.Add(grid);
				grid.SelectedObject = new PropDispNameWrapperIDS(statistics);
				form.Show();
				Assert.Equal("210.5", grid.SelectedGridItem.Value);
				grid.Refresh();

				Assert.IsType<PropDispNameWrapperIDS>(grid.SelectedObject);
				Assert.Equal(DynoScanStrings.Strings.GetString("IDS_PEAK_HORSEPOWER"), grid.SelectedGridItem.Label);
			}
		}

		/// <summary>
		/// A Dyno Run's acceleration samples come many a second in whole km/h (the speed PID):
		/// the horsepower is that of the vehicle's acceleration, not of the steps.
		/// </summary>
		[Fact]
		public void AccelerationHorsepowerFollowsTheRunNotTheSpeedSteps()
		{
			// 2 m/s2 for 12 s, sampled every 25 ms, speeds truncated as DynoRun stores them.
			AccelerationDb.AccelerationRecCollection records = new AccelerationDb.AccelerationRecCollection();
			for (int i = 0; i <= 480; i++)
			{
				AccelerationDb.AccelerationRec rec = new AccelerationDb.AccelerationRec();
				rec.speed = (int)(2 * 0.025 * i * 3.6);
				rec.recvTimeSpeed = (uint)(90000 + 25 * i);
				records.Add(rec);
			}
			RunAppInfo header = new RunAppInfo();
			header.Weight = "3000";
			header.TicksPerSecond = 1000;
			double[] time, hp;
			AccelerationRecorder.ComputeCurve(header, records, out time, out hp);

			for (int i = 40; i <= 440; i++)
			{
				double expected = 3000 * 0.45359237 * 2 * (2 * time[i]) / 745.7;
				Assert.InRange(hp[i], 0.8 * expected - 3, 1.2 * expected + 3);
			}
		}

		/// <summary>
		/// Dyno Run: the run file typed in its box, not the one selected before, gets the samples.
		/// </summary>
		[Fact]
		public void DynoRunWritesTheRunFileTypedInItsBox()
		{
			string selected = Path.Combine(dir, "selected.ac"), typed = Path.Combine(dir, "typed.ac"), setup = Path.Combine(dir, "car.ds");
			foreach (string file in new[] { selected, typed })
			{
				MainApp.AccelerationRecorder.Create(file);
				MainApp.AccelerationRecorder.WriteFile(new RunAppInfo(), new AccelerationDb.AccelerationRecCollection());
			}
			MainApp.DynoSetupRecorder.Create(setup);
			MainApp.AccelerationRecorder.FileName = selected;
			ScanToolTests.ConnectDemo();
			MainApp.Connected = true;
			try
			{
				using (DynoRun run = new DynoRun())
				{
					run.Show();
					((Control)MainFormTests.Field(run, "runFileName")).Text = typed;
					((Control)MainFormTests.Field(run, "dynoSetupFileName")).Text = setup;
					typeof(DynoRun).GetMethod("startRun_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(run, new object[] { null, EventArgs.Empty });
					foreach (int speed in new[] { 0, 5, 10 })
					{
						LiveData d = new LiveData();
						d.dataSource = RecordersTests.Obd(13).Source;
						d.valueFloat = speed;
						d.metric = true;
						typeof(DynoRun).GetMethod("OnParsedLiveData", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(run, new object[] { d });
					}
					run.Close();
				}
			}
			finally
			{
				MainApp.Connected = false;
			}
			Assert.Empty(new AccelerationRecorder { FileName = selected }.ReadFile());
			Assert.Equal(new[] { 0, 5, 10 }, new AccelerationRecorder { FileName = typed }.ReadFile().Cast<AccelerationDb.AccelerationRec>().Select(r => r.speed));
		}

		private string LiveDataFile(string name, params int[] rpm)
		{
			LiveDataAppInfo header = new LiveDataAppInfo();
			header.Make = "Toyota";
			Parameter p = new Parameter();
			p.Valid = true;
			p.Source.type = DataSourceType.OBD;
			p.Source.mode = 1;
			p.Source.id = 12;
			header.ParameterCollection.Add(p);
			LiveDataCollection data = new LiveDataCollection();
			for (int i = 0; i < rpm.Length; i++)
			{
				LiveData d = new LiveData();
				d.dataSource = p.Source;
				d.valueStr = rpm[i].ToString();
				d.valueFloat = rpm[i];
				d.recvTime = (uint)(1000 + 100 * i);
				d.metric = true;
				data.Add(d);
			}
			string file = Path.Combine(dir, name);
			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.Create(file);
			recorder.WriteFile(header, data);
			return file;
		}

		/// <summary>
		/// A live data file whose header was edited in the File Properties pane is still merged
		/// with the next one, not replaced by it.
		/// </summary>
		[Fact]
		public void EditedLiveDataFileIsMerged()
		{
			string first = LiveDataFile("first.ld", 800, 900);
			string second = LiveDataFile("second.ld", 2500, 3000);
			LiveDataRecorder recorder = new LiveDataRecorder();
			recorder.FileName = first;
			LiveDataAppInfo header = recorder.ReadHeader();
			header.Year = "2003";
			recorder.WriteHeader(header);

			string merged = Path.Combine(dir, "merged.ld");
			File.Copy(first, merged);
			typeof(ImportExport).GetMethod("AppendFile", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
				.Invoke(null, new object[] { second, merged });

			recorder.FileName = merged;
			Assert.Equal("2003", recorder.ReadHeader().Year);
			Assert.Equal(new[] { 800f, 900f, 2500f, 3000f }, recorder.LiveDataCollection.Cast<LiveData>().Select(d => d.valueFloat));
		}
	}
}
