using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using PdbReader;
using DisplayNameAttribute = PropertyGridX.DisplayNameAttribute;

namespace DynoScan
{
	/// <summary>
	/// Figures of the open acceleration run, shown in the Run Statistics pane. Speeds are in the
	/// units the run was recorded in.
	/// </summary>
	public class AccelerationStatistics
	{
		string runTime;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_RUN_TIME_DESCRIPTION"),
			DisplayName("IDS_RUN_TIME"),
			ReadOnly(true)]
		public string RunTime
		{
			get { return runTime; }
			set { runTime = value; }
		}

		string topSpeed;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_TOP_SPEED_DESCRIPTION"),
			DisplayName("IDS_TOP_SPEED"),
			ReadOnly(true)]
		public string TopSpeed
		{
			get { return topSpeed; }
			set { topSpeed = value; }
		}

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

		string peakHorsepowerSpeed;
		[CategoryAttribute("IDS_RUN_STATISTICS"),
			DescriptionAttribute("IDS_PEAK_HORSEPOWER_SPEED_DESCRIPTION"),
			DisplayName("IDS_PEAK_HORSEPOWER_SPEED"),
			ReadOnly(true)]
		public string PeakHorsepowerSpeed
		{
			get { return peakHorsepowerSpeed; }
			set { peakHorsepowerSpeed = value; }
		}
	}

	/// <summary>
	/// Shows speed and horsepower against time for the acceleration recorder's file, and keeps
	/// its header and statistics for the property grids. Follows the recorder's FileChanged.
	/// </summary>
	public class AccelerationControl : UserControl
	{
		public delegate void StatisticsChangedEventHandler(string fileName);

		/// <summary>
		/// Raised after the statistics were computed again for a newly opened or written file.
		/// </summary>
		public static event StatisticsChangedEventHandler StatisticsChanged;

		private CurveGraph _graph = new CurveGraph();
		private AccelerationStatistics _statistics = null;
		private RunAppInfo _runAppInfo = null;
		private AccelerationDb.AccelerationRecCollection _records = null;

		public AccelerationControl()
		{
			_graph.Dock = DockStyle.Fill;
			Controls.Add(_graph);
			MainApp.AccelerationRecorder.FileChanged += FileChanged;
		}

		public AccelerationStatistics AccelerationStatistics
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
				MainApp.AccelerationRecorder.WriteFile(_runAppInfo, _records);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				MainApp.AccelerationRecorder.FileChanged -= FileChanged;
			}
			base.Dispose(disposing);
		}

		private void FileChanged(string fileName)
		{
			_records = MainApp.AccelerationRecorder.ReadFile();
			_runAppInfo = (_records == null) ? null : MainApp.AccelerationRecorder.ReadHeader();
			// A file that was read has statistics, empty while it holds no run, so the grids show
			// its header.
			_statistics = (_runAppInfo == null) ? null : new AccelerationStatistics();
			double[] time = new double[0], hp = new double[0], speed = new double[0];
			if (_runAppInfo != null && _records.Count > 0)
			{
				AccelerationRecorder.ComputeCurve(_runAppInfo, _records, out time, out hp);
				speed = new double[_records.Count];
				for (int i = 0; i < speed.Length; i++)
				{
					speed[i] = _records[i].speed;
				}
				int peakHpIndex = Array.IndexOf(hp, hp.Max());
				_statistics.RunTime = time[time.Length - 1].ToString("F2");
				_statistics.TopSpeed = speed.Max().ToString("F0");
				_statistics.PeakHorsepower = hp[peakHpIndex].ToString("F1");
				_statistics.PeakHorsepowerSpeed = speed[peakHpIndex].ToString("F0");
			}
			// Runs hold km/h (the metric units of PID 13); Acceleration gives horsepower.
			_graph.SetData(DynoScanStrings.Strings.GetString("IDS_TIME"), time,
				CurveGraph.Name(DynoScanStrings.Strings.GetString("IDS_VEHICLE_SPEED"), DynoScanStrings.MetricUnits.GetString("13")), speed,
				CurveGraph.Name(DynoScanStrings.DerivedValueNames.GetString("7"), DynoScanStrings.DerivedValueEnglishUnits.GetString("7")), hp);
			if (StatisticsChanged != null)
			{
				StatisticsChanged(fileName);
			}
		}
	}
}
