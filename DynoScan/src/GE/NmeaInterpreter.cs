using System;
using System.Globalization;

namespace GE
{
	/// <summary>
	/// Reads the NMEA 0183 sentences of a GPS receiver and reports what they hold: the fix
	/// position of GGA and RMC sentences, the date and time and the course over ground of RMC
	/// sentences.
	/// </summary>
	public class NmeaInterpreter
	{
		/// <summary>
		/// Latitude and longitude as NMEA gives them: degrees and minutes followed by the
		/// hemisphere, e.g. "4807.038,N" and "01131.000,E".
		/// </summary>
		public delegate void PositionReceivedEventHandler(string latitude, string longitude);
		public delegate void DateTimeChangedEventHandler(DateTime dateTime);
		public delegate void BearingReceivedEventHandler(double bearing);

		public event PositionReceivedEventHandler PositionReceived;
		public event DateTimeChangedEventHandler DateTimeChanged;
		public event BearingReceivedEventHandler BearingReceived;

		private static readonly CultureInfo invariant = CultureInfo.InvariantCulture;

		/// <summary>
		/// Parses one sentence or several joined ones (each starting with '$'). Returns true when
		/// at least one sentence was understood. A sentence whose checksum does not match is
		/// ignored.
		/// </summary>
		public bool Parse(string sentence)
		{
			if (sentence == null)
			{
				return false;
			}

			bool parsed = false;
			foreach (string part in sentence.Split('$'))
			{
				string s = part.Trim();
				if (s.Length == 0 || !IsValid(s))
				{
					continue;
				}

				int star = s.IndexOf('*');
				if (star >= 0)
				{
					s = s.Substring(0, star);
				}

				string[] words = s.Split(',');
				// The talker (GP, GN, ...) comes before the sentence type.
				string type = words[0].Length >= 3 ? words[0].Substring(words[0].Length - 3) : words[0];
				switch (type)
				{
					case "GGA":
						parsed |= ParseGGA(words);
						break;
					case "RMC":
						parsed |= ParseRMC(words);
						break;
				}
			}
			return parsed;
		}

		/// <summary>
		/// $GPGGA,time,lat,N/S,lon,E/W,fix quality,satellites,HDOP,altitude,M,geoid,M,,*hh
		/// </summary>
		private bool ParseGGA(string[] words)
		{
			if (words.Length < 7)
			{
				return false;
			}

			// Quality 0 means there is no fix.
			if (words[6] == "" || words[6] == "0")
			{
				return false;
			}

			return FirePosition(words[2], words[3], words[4], words[5]);
		}

		/// <summary>
		/// $GPRMC,time,status,lat,N/S,lon,E/W,speed (knots),course,date (ddmmyy),variation,E/W*hh
		/// </summary>
		private bool ParseRMC(string[] words)
		{
			if (words.Length < 10)
			{
				return false;
			}

			// Status V means the receiver has no valid fix.
			if (words[2] != "A")
			{
				return false;
			}

			if (!FirePosition(words[3], words[4], words[5], words[6]))
			{
				return false;
			}

			DateTime dateTime;
			if (ParseDateTime(words[9], words[1], out dateTime) && DateTimeChanged != null)
			{
				DateTimeChanged(dateTime);
			}

			double bearing;
			if (words[8] != "" && double.TryParse(words[8], NumberStyles.Float, invariant, out bearing) && BearingReceived != null)
			{
				BearingReceived(bearing);
			}
			return true;
		}

		private bool FirePosition(string latitude, string latitudeHemisphere, string longitude, string longitudeHemisphere)
		{
			if (latitude == "" || latitudeHemisphere == "" || longitude == "" || longitudeHemisphere == "")
			{
				return false;
			}

			if (PositionReceived != null)
			{
				PositionReceived(latitude + "," + latitudeHemisphere, longitude + "," + longitudeHemisphere);
			}
			return true;
		}

		/// <summary>
		/// Date ddmmyy and time hhmmss(.sss), both UTC.
		/// </summary>
		private static bool ParseDateTime(string date, string time, out DateTime dateTime)
		{
			dateTime = DateTime.MinValue;
			if (date.Length != 6 || time.Length < 6)
			{
				return false;
			}

			int day, month, year, hour, minute;
			double second;
			if (!int.TryParse(date.Substring(0, 2), NumberStyles.None, invariant, out day) ||
				!int.TryParse(date.Substring(2, 2), NumberStyles.None, invariant, out month) ||
				!int.TryParse(date.Substring(4, 2), NumberStyles.None, invariant, out year) ||
				!int.TryParse(time.Substring(0, 2), NumberStyles.None, invariant, out hour) ||
				!int.TryParse(time.Substring(2, 2), NumberStyles.None, invariant, out minute) ||
				!double.TryParse(time.Substring(4), NumberStyles.Float, invariant, out second))
			{
				return false;
			}

			try
			{
				dateTime = new DateTime((year < 80 ? 2000 : 1900) + year, month, day, hour, minute, 0, DateTimeKind.Utc).AddSeconds(second);
			}
			catch (ArgumentOutOfRangeException)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// True when the sentence has no checksum, or when its checksum (the XOR of the characters
		/// between '$' and '*') matches.
		/// </summary>
		private static bool IsValid(string sentence)
		{
			int star = sentence.IndexOf('*');
			if (star < 0)
			{
				return true;
			}

			int checksum = 0;
			for (int i = 0; i < star; i++)
			{
				checksum ^= sentence[i];
			}

			int expected;
			return int.TryParse(sentence.Substring(star + 1).Trim(), NumberStyles.HexNumber, invariant, out expected)
				&& expected == checksum;
		}
	}
}
