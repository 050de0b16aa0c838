using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using PdbReader;
using DynoScanCommon;
using DisplayNameAttribute = PropertyGridX.DisplayNameAttribute;

namespace DynoScan
{
	/// <summary>
	/// Peaks of the open power torque run, shown in the Run Statistics pane.
	/// </summary>
	public class PowerTorqueStatistics
	{
		string peakHorsepower;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_PEAK_HORSEPOWER_DESCRIPTION"),
			DisplayName("IDS_PEAK_HORSEPOWER"),
			ReadOnly(true)]
		public string PeakHorsepower
		{
			get { return peakHorsepower; }
			set { peakHorsepower = value; }
		}

		string peakHorsepowerRpm;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_PEAK_HORSEPOWER_RPM_DESCRIPTION"),
			DisplayName("IDS_PEAK_HORSEPOWER_RPM"),
			ReadOnly(true)]
		public string PeakHorsepowerRpm
		{
			get { return peakHorsepowerRpm; }
			set { peakHorsepowerRpm = value; }
		}

		string peakTorque;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_PEAK_TORQUE_DESCRIPTION"),
			DisplayName("IDS_PEAK_TORQUE"),
			ReadOnly(true)]
		public string PeakTorque
		{
			get { return peakTorque; }
			set { peakTorque = value; }
		}

		string peakTorqueRpm;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_PEAK_TORQUE_RPM_DESCRIPTION"),
			DisplayName("IDS_PEAK_TORQUE_RPM"),
			ReadOnly(true)]
		public string PeakTorqueRpm
		{
			get { return peakTorqueRpm; }
			set { peakTorqueRpm = value; }
		}
	}

	/// <summary>
	/// Shows the power and torque curve of the power torque recorder's file against rpm, and
	/// keeps its header and statistics for the property grids. Follows the recorder's
	/// FileChanged.
	/// </summary>
	public class PowerTorqueControl : UserControl
	{
		public delegate void StatisticsChangedEventHandler(string fileName);

		/// <summary>
		/// Raised after the statistics were computed again for a newly opened or written file.
		/// </summary>
		public static event StatisticsChangedEventHandler StatisticsChanged;

		private CurveGraph _graph = new CurveGraph();
		private PowerTorqueStatistics _statistics = null;
		private RunAppInfo _runAppInfo = null;
		private PowerTorqueDb.PowerTorqueRecCollection _records = null;

		public PowerTorqueControl()
		{
			_graph.Dock = DockStyle.Fill;
			Controls.Add(_graph);
			MainApp.PowerTorqueRecorder.FileChanged += FileChanged;
		}

		public PowerTorqueStatistics PowerTorqueStatistics
		{
			get { return _statistics; }
		}

		public RunAppInfo RunAppInfo
		{
			get { return _runAppInfo; }
		}

		public CurveGraph Graph
		{
			get { return _graph; }
		}

		/// <summary>
		/// Saves the header edited in the Run grid with the run's samples; the recorder's
		/// FileChanged then recomputes the curve.
		/// </summary>
		public void WriteFile()
		{
			if (_runAppInfo != null && _records != null)
			{
				MainApp.PowerTorqueRecorder.WriteFile(_runAppInfo, _records);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MainApp.PowerTorqueRecorder.FileChanged -= FileChanged;
			}
			base.Dispose(disposing);
		}

		private void FileChanged(string fileName)
		{
			_records = MainApp.PowerTorqueRecorder.ReadFile();
			_runAppInfo = (_records == null) ? null : MainApp.PowerTorqueRecorder.ReadHeader();
			// A file that was read has statistics, empty while it holds no run, so the grids show
			// its header.
			_statistics = (_runAppInfo == null) ? null : new PowerTorqueStatistics();
			List<double> rpm = new List<double>(), hp = new List<double>(), torque = new List<double>();
			if (_runAppInfo != null && _records.Count > 0)
			{
				// Results run from RPM_MIN in RPM_TICK_X steps; rpm the run never reached stays 0.
				PowerTorque.ResultCollection results = ComputeCurve(_runAppInfo, _records);
				for (int i = 0; i < results.Count; i++)
				{
					if (results[i].hp == 0 && results[i].torque == 0) continue;
					rpm.Add(PowerTorque.RPM_MIN + i * PowerTorque.RPM_TICK_X);
					hp.Add(results[i].hp);
					torque.Add(results[i].torque);
				}
				if (rpm.Count > 0)
				{
					int peakHpIndex = hp.IndexOf(hp.Max()), peakTorqueIndex = torque.IndexOf(torque.Max());
					_statistics.PeakHorsepower = hp[peakHpIndex].ToString("F1");
					_statistics.PeakHorsepowerRpm = rpm[peakHpIndex].ToString("F0");
					_statistics.PeakTorque = torque[peakTorqueIndex].ToString("F1");
					_statistics.PeakTorqueRpm = rpm[peakTorqueIndex].ToString("F0");
				}
			}
			// PowerTorque gives horsepower and lb-ft, the English units of derived values 7 and 8.
			_graph.SetData(DynoScanStrings.Strings.GetString("IDS_ENGINE_RPM"), rpm.ToArray(),
				CurveGraph.Name(DynoScanStrings.DerivedValueNames.GetString("7"), DynoScanStrings.DerivedValueEnglishUnits.GetString("7")), hp.ToArray(),
				CurveGraph.Name(DynoScanStrings.DerivedValueNames.GetString("8"), DynoScanStrings.DerivedValueEnglishUnits.GetString("8")), torque.ToArray());
			if (StatisticsChanged != null)
			{
				StatisticsChanged(fileName);
			}
		}

		/// <summary>
		/// The curve PowerTorqueRecorder.ExportCSV writes: the run's dyno setup and air density
		/// handed to PowerTorque with the samples.
		/// </summary>
		private static PowerTorque.ResultCollection ComputeCurve(RunAppInfo appInfo, PowerTorqueDb.PowerTorqueRecCollection records)
		{
			PowerTorque.DynoTestParameters testSetup = new PowerTorque.DynoTestParameters();
			testSetup.mass = Convert.ToDouble(appInfo.Weight);
			testSetup.Cd = Convert.ToDouble(appInfo.Cd);
			testSetup.elevation = Convert.ToDouble(appInfo.Elevation);
			testSetup.frontalArea = Convert.ToDouble(appInfo.FrontalArea);
			testSetup.gearRatio = Convert.ToDouble(appInfo.GearRatio);
			testSetup.humidity = Convert.ToDouble(appInfo.Humidity);
			testSetup.temp = Convert.ToDouble(appInfo.Temp);
			testSetup.tireDia = Convert.ToDouble(appInfo.TireDia);
			testSetup.pressure = Convert.ToDouble(appInfo.Pressure);
			testSetup.airDensity = new DynoMath().AirDensity(testSetup.pressure, testSetup.temp,
				testSetup.humidity, testSetup.elevation);
			testSetup.ticksPerSecond = appInfo.TicksPerSecond;

			PowerTorque powerTorque = new PowerTorque();
			powerTorque.Create(records, testSetup);
			PowerTorque.ResultCollection results = new PowerTorque.ResultCollection();
			powerTorque.ComputeCurve(results);
			return results;
		}
	}
}
