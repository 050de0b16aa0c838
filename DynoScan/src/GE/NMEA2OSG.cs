using System;
using System.Globalization;

namespace GE
{
	/// <summary>
	/// Converts an NMEA position (degrees and minutes with a hemisphere, as NmeaInterpreter
	/// reports it) to decimal degrees: north and east positive, south and west negative.
	/// </summary>
	public class NMEA2OSG
	{
		public double deciLat;
		public double deciLon;

		/// <summary>
		/// Reads "ddmm.mmmm,N" and "dddmm.mmmm,E" into deciLat and deciLon. The height (metres)
		/// plays no part in decimal degrees. Returns false, leaving the last position, when either
		/// is not an NMEA position.
		/// </summary>
		public bool ParseNMEA(string latitude, string longitude, double height)
		{
			double lat, lon;
			if (!ToDecimal(latitude, 'N', 'S', 90, out lat) || !ToDecimal(longitude, 'E', 'W', 180, out lon))
			{
				return false;
			}

			deciLat = lat;
			deciLon = lon;
			return true;
		}

		private static bool ToDecimal(string position, char positive, char negative, double limit, out double degrees)
		{
			degrees = 0;
			if (position == null)
			{
				return false;
			}

			string[] parts = position.Split(',');
			if (parts.Length != 2 || parts[1].Trim().Length != 1)
			{
				return false;
			}

			double value;
			if (!double.TryParse(parts[0].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) || value < 0)
			{
				return false;
			}

			// dddmm.mmmm: everything above the last two whole digits is degrees.
			double whole = Math.Floor(value / 100);
			double minutes = value - whole * 100;
			if (minutes >= 60)
			{
				return false;
			}
			degrees = whole + minutes / 60;
			if (degrees > limit)
			{
				return false;
			}

			char hemisphere = char.ToUpperInvariant(parts[1].Trim()[0]);
			if (hemisphere == negative)
			{
				degrees = -degrees;
			}
			else if (hemisphere != positive)
			{
				return false;
			}
			return true;
		}
	}
}
