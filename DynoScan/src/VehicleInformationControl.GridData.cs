using System.Data;
using DynoScanCommon;

namespace DynoScan
{
	public partial class VehicleInformationControl
	{
		/// <summary>
		/// Shows one vehicle information value under its ECU: the ECU row is added the first time
		/// the ECU answers, and a value already shown for the same item is replaced, so a repeated
		/// request never lists a value twice.
		/// </summary>
		private void DisplayGridData(DynoScanCommon.Mode9Data data, string parameterName, string parameterValue, string units, string key)
		{
			// An info type with no name in the table is not shown.
			if (parameterName == null)
			{
				return;
			}

			DataSet d = (System.Data.DataSet)(ultraGrid1.DataSource);
			string ecuModule = "$" + data.addr.ToString("X2");

			if (d.Tables["EcuModules"].Rows.Find(ecuModule) == null)
			{
				d.Tables["EcuModules"].Rows.Add(new object[] { ecuModule });
			}

			// The item number tells apart values that share a name, such as several calibration
			// IDs of one ECU.
			DataRow row = d.Tables["Values"].Rows.Find(new object[] { ecuModule, key, parameterName });
			if (row == null)
			{
				d.Tables["Values"].Rows.Add(new object[] { ecuModule, key, parameterName, parameterValue, units });
			}
			else
			{
				row[3] = parameterValue;
				row[4] = units;
			}
		}
	}
}
