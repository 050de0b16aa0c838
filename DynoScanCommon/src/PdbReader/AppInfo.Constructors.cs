using System.Globalization;
using DynoScanCommon;

namespace PdbReader
{
	public partial class LiveDataAppInfo
	{
		public LiveDataAppInfo()
		{
			name = nameFullPath = make = year = vin = note = "";
			parameters = new ParameterCollection();
			formulas = new FormulaCollection();
		}
	}

	public partial class RunAppInfo
	{
		public RunAppInfo()
		{
			name = nameFullPath = make = year = vin = note = "";
			setup = new DynoSetupAppInfo();
			// A run recorded here times its samples in milliseconds.
			TicksPerSecond = 1000;
		}
	}

	/// <summary>A new setup holds zeros, written in the current culture.</summary>
	public partial class DynoSetupAppInfo
	{
		public DynoSetupAppInfo()
		{
			cultureInfo = CultureInfo.CurrentCulture;
			name = nameFullPath = note = "";
			weight = temp = elevation = humidity = pressure = cd = frontalArea = gearRatio = tireDia = 0.0.ToString(cultureInfo);
		}
	}
}
