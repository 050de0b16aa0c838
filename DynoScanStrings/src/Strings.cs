using System;
using System.Resources;
using System.Reflection;


namespace DynoScanStrings
{
	/// <summary>
	/// Each static class below binds one embedded table. Its GetString returns null for an unknown
	/// id rather than throwing, so callers must check the result.
	/// </summary>
	public class Strings
	{
		/// <summary>
		/// The base name must match the embedded resource name exactly. A wrong name surfaces on
		/// the first lookup, as MissingManifestResourceException, not when the class loads.
		/// </summary>
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.Strings", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			// The lookup uses the current UI culture and falls back to the neutral resources. A
			// null id throws ArgumentNullException.
			return stringsRes.GetString(stringId);
		}
	}

	public class SubPidNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.SubPidNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class SubMetricUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.SubPidMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}
	
	public class SubEnglishUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.SubPidEnglishUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class AnalogInNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.AnalogInNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class AnalogInMetricUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.AnalogInMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}
	
	public class DigitalInNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.DigitalInNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class DigitalInMetricUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.DigitalInMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class GpsNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.GpsNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class GpsMetricUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.GpsMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class GpsEnglishUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.GpsEnglishUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class DerivedValueNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.DerivedValueNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}
	
	public class DerivedValueEnglishUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.DerivedValueEnglishUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}
	
	public class DerivedValueMetricUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.DerivedValueMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class NegativeResponseCodeDefinitions
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.NegativeResponseCodeDefinitions", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class InfoTypeNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.InfoTypeNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class OnBoardSystemTestNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.OnBoardSystemTestNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class PidNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.PidNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class MetricUnits
	{
		/// <summary>
		/// MetricUnits and EnglishUnits read the Pid unit tables, while the Sub classes read the
		/// SubPid ones. Keep the two families apart when adding ids.
		/// </summary>
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.PidMetricUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class EnglishUnits
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.PidEnglishUnits", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class Mode6Names
	{
		/// <summary>
		/// This class reads the Mode6TestIdNames table, whose name differs from the class name.
		/// </summary>
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.Mode6TestIdNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class TestIDNames
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.TestIDNames", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class OxygenSensorLocations
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.OxygenSensorLocations", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	/// <summary>
	/// Kept as a separate table from OxygenSensorLocations. Picking between the two is up to the
	/// caller.
	/// </summary>
	public class OxygenSensorLocationsAlt
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.OxygenSensorLocationsAlt", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	public class Mode6OBMIDS
	{
		private static ResourceManager stringsRes = new ResourceManager("Strings.Resources.Mode6OBMIDS", Assembly.GetExecutingAssembly());

		public static string GetString(string stringId)
		{
			return stringsRes.GetString(stringId);
		}
	}

	/// <summary>
	/// Unlike the static lookups, this wrapper serves whatever ResourceManager is assigned to
	/// Resource. It stays unusable until that assignment happens.
	/// </summary>
	public class StringsResource
	{
		private ResourceManager strings = null;

		public StringsResource()
		{
		}

		//-------------------------------------------------------------------- GetString
		public string GetString(string stringId)
		{
			// GetString throws here for every id until Resource is given a manager.
			if (strings == null) 
			{
				throw new InvalidOperationException("Strings not initialized!");
			}

			string msg = strings.GetString(stringId);
			// A missing id is reported as an exception instead of null, so callers here need no
			// null check but must expect the throw.
			if (msg == null) 
			{
				throw new InvalidOperationException("Localized string not found!");
			}
			return msg; 
		}

		//-------------------------------------------------------------------- Resource
		public ResourceManager Resource
		{
			set
			{
				// Assigning null puts the instance back in its uninitialized state, and GetString
				// throws again.
				strings = value;
			}
			get
			{
				return strings;
			}
		}
	
	}
}
