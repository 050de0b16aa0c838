using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DynoScan;
using DynoScanCommon;
using PdbReader;
using PropertyGridX;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// Faults found walking the dyno and file jobs: the property panes, the dyno run, the
	/// exports and the alarm file.
	/// </summary>
	public class DynoWalkTests : IDisposable
	{
		private readonly string dir = Path.Combine(Path.GetTempPath(), "DynoWalkTests" + Guid.NewGuid().ToString("N"));

		public DynoWalkTests()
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
				GridItem item = grid.SelectedGridItem;
				Assert.Equal("210.5", item.Value);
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
	}
}
