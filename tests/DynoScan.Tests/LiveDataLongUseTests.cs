using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using DynoScanCommon;
using Xunit;

namespace DynoScan.Tests
{
	/// <summary>
	/// Long and combined use of the live-data screens with the demo vehicle.
	/// </summary>
	public class LiveDataLongUseTests
	{
		/// <summary>
		/// The Acceleration derived value follows the vehicle speed PID, which comes in whole km/h
		/// many times a second: a steady 0.21 g stop shows as about -0.21 g, not as 0 and -0.35 g
		/// by turns.
		/// </summary>
		[Fact]
		public void AccelerationIsTheVehiclesNotTheSpeedSteps()
		{
			Type module = typeof(LiveDataManager).Assembly.GetType("Module");
			MethodInfo derive = module.GetMethod("Derive", BindingFlags.NonPublic | BindingFlags.Static);
			bool[] derivedOn = (bool[])module.GetField("derivedOn", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			List<float> values = new List<float>();
			LiveDataManager.ParsedLiveDataEventHandler collect = delegate(LiveData d)
			{
				if (d.dataSource.type == DataSourceType.DERIVED_VALUE && d.dataSource.id == 10)
					values.Add(d.valueFloat);
			};
			derivedOn[10] = true;
			LiveDataManager.ParsedLiveData += collect;
			try
			{
				// 2.1 m/s2 (7.56 km/h a second) from 90 km/h, a sample every 80 ms.
				for (int i = 0; i < 100; i++)
					derive.Invoke(null, new object[] { (byte)0x0D, (float)Math.Round(90 - 7.56 * 0.08 * i), (uint)(50000000 + 80 * i) });
			}
			finally
			{
				LiveDataManager.ParsedLiveData -= collect;
				derivedOn[10] = false;
			}

			Assert.NotEmpty(values);
			foreach (float g in values)
				Assert.InRange(g, -0.27f, -0.16f);
		}

		/// <summary>A pane added after the fonts were chosen in Options shows them too.</summary>
		[Fact]
		public void ANewListPaneTakesTheOptionsFont()
		{
			Color old = MainApp.Options.FontColor;
			MainApp.Options.FontColor = Color.Red;
			try
			{
				using (LiveDataMainPanelControl panel = new LiveDataMainPanelControl())
				{
					LiveDataControlBase pane = panel.AddListWindow();
					Infragistics.Win.UltraWinGrid.UltraGrid grid = (Infragistics.Win.UltraWinGrid.UltraGrid)typeof(ListLiveDataControl)
						.GetField("ultraGrid1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
					Assert.Equal(Color.Red, grid.DisplayLayout.Appearance.ForeColor);
				}
			}
			finally
			{
				MainApp.Options.FontColor = old;
			}
		}
	}
}
