using System.Reflection;
using System.Resources;
using System.Collections;

namespace DynoScanStrings
{
	public class DTC
	{
		static string[] names = 
			{"Generic", 
			"Acura-Honda", 
			"Aspire-Escort-Tracer", 
			"Audi", 
			"BMW", 
			"Chrysler", 
			"Colt-Summit", 
			"Ford", 
			"Geo", 
			"GM", 
			"Hyundai", 
			"Infiniti-Nissan", 
			"Isuzu", 
			"Jaguar", 
			"Kia", 
			"LandRover", 
			"Lexus-Toyota", 
			"Mazda", 
			"Mercedes-Benz", 
			"Mitsubishi", 
			"Porsche", 
			"Saab", 
			"Subaru", 
			"Suzuki", 
			"Volkswagen", 
			"Volvo"};

		public static DTCResultCollection FindDTCDefinitions(string dtc)
		{
			// The collection comes back empty, never null, when no table defines the code.
			DTCResultCollection res = new DTCResultCollection();
			for (int i=0;i<DTC.names.Length;i++)
			{
				// Each entry in names must match an embedded table "Strings.DTCResources.<name>".
				// The array order sets the result order, with Generic first.
				string tableName = "Strings.DTCResources." + DTC.names[i];
				ResourceManager rm = new ResourceManager(tableName,Assembly.GetExecutingAssembly());

				string val = rm.GetString(dtc);
				// Numbered variants are only searched in tables that define the plain code.
				if (val != null)
				{
					DTCResult result = new DTCResult();
					result.dtc = dtc;
					result.name = DTC.names[i];
					result.description = val;
					res.Add(result);

					// search for other definitions
					int count = 1;
					string newdtc = dtc + "-" + count.ToString();
					// Variants are keyed "<dtc>-1", "<dtc>-2" and so on. The scan stops at the
					// first missing number, so with "-1" and "-3" present, "-3" is never returned.
					while( (val = rm.GetString(newdtc)) != null)
					{
						result = new DTCResult();
						result.dtc = dtc;
						result.name = DTC.names[i];
						result.description = val;
						res.Add(result);
						count++;
						newdtc = dtc + "-" + count.ToString();
					}
				}
			}
			return res;
		}
	}

	public class DTCResult
	{
		public string name;
		public string dtc;
		public string description;
	}

	public class DTCResultCollection : CollectionBase
	{
		public int Add(DTCResult data)
		{
			return List.Add(data);
		}

		public DTCResult this[int idx]
		{
			get
			{
				return (DTCResult)List[idx];
			}

			set
			{
				List[idx] = value;
			}
		}
	}
}
