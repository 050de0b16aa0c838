/*
 * Describes one recorded live-data file for display in a property grid. The file name, path,
 * vehicle make text, year, VIN and note are shown. The parameter and formula lists, message count,
 * fuel-trim mode, make enum and interface type are hidden with Browsable(false). The Category,
 * DisplayName and Description attributes carry IDS_ identifiers rather than literal text.
 * DisplayName comes from PropertyGridX rather than System.ComponentModel.
 */
using System.Windows.Forms;
using System.ComponentModel;
using PropertyGridX;


namespace PdbReader
{
	public partial class LiveDataAppInfo
	{
		private string name;
		private string nameFullPath;
		/// <summary>
		/// Free-text make, kept apart from the vehicleMake enum; nothing in this class keeps the
		/// two in step.
		/// </summary>
		private string make;
		private string year;
		private string vin;
		private string note;
		private DynoScanCommon.Vehicle.Make vehicleMake;
		private DynoScanCommon.InterfaceType interfaceType;
		private uint totalMsgs;
		private DynoScanCommon.OBD.FuelTrimParseMode fuelTrimParseMode;
		private DynoScanCommon.ParameterCollection parameters;
		private DynoScanCommon.FormulaCollection formulas;
		
		[System.ComponentModel.Browsable(false)]
		public DynoScanCommon.ParameterCollection ParameterCollection
		{
			get 
			{
				return parameters;
			}
			set
			{
				parameters = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public DynoScanCommon.FormulaCollection FormulaCollection
		{
			get 
			{
				return formulas;
			}
			set
			{
				formulas = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public uint TotalMsgs
		{
			get 
			{
				return totalMsgs;
			}
			set
			{
				totalMsgs = value;
			}
		}

		/// <summary>
		/// ReadOnly(true) only stops editing in the grid; the setter stays public for code, and
		/// NameFullPath works the same way.
		/// </summary>
		[
		Category("IDS_FILE"),
		PropertyGridX.DisplayName("IDS_FILE"),
		Description("IDS_FILE_DESCRIPTION"),
		ReadOnly(true)
		]
		public string Name
		{
			get 
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[
		Category("IDS_FILE"),
		PropertyGridX.DisplayName("IDS_FILE_FULL_PATH"),
		Description("IDS_FILE_FULL_PATH_DESCRIPTION"),
		ReadOnly(true)
		]
		public string NameFullPath
		{
			get 
			{
				return nameFullPath;
			}
			set
			{
				nameFullPath = value;
			}
		}

		[
		Category("IDS_VEHICLE"),
		PropertyGridX.DisplayName("IDS_MAKE"),
		Description("IDS_MAKE_DESCRIPTION")
		]
		public string Make
		{
			get 
			{
				return make;
			}
			set
			{
				make = value;
			}
		}

		/// <summary>
		/// Model year, set by the recorders from the file header.
		/// </summary>
		[
		Category("IDS_VEHICLE"),
		PropertyGridX.DisplayName("IDS_YEAR"),
		Description("IDS_YEAR_DESCRIPTION")
		]
		public string Year
		{
			get 
			{
				return year;
			}
			set
			{
				year = value;
			}
		}

		[
		Category("IDS_VEHICLE"),
		PropertyGridX.DisplayName("IDS_VIN"),
		Description("IDS_VIN_DESCRIPTION")
		]
		public string VIN
		{
			get 
			{
				return vin;
			}
			set
			{
				vin = value;
			}
		}

		/// <summary>
		/// Note is editable in the grid and filed under the file category rather than the vehicle
		/// category.
		/// </summary>
		[
		Category("IDS_FILE"),
		PropertyGridX.DisplayName("IDS_NOTE"),
		Description("IDS_NOTE_DESCRIPTION")
		]
		public string Note
		{
			get 
			{
				return note;
			}
			set
			{
				note = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public DynoScanCommon.OBD.FuelTrimParseMode FuelTrimParseMode
		{
			get 
			{
				return fuelTrimParseMode;
			}
			set
			{
				fuelTrimParseMode = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public DynoScanCommon.Vehicle.Make VehicleMake
		{
			get 
			{
				return vehicleMake;
			}
			set
			{
				vehicleMake = value;
			}
		}

		[System.ComponentModel.Browsable(false)]
		public DynoScanCommon.InterfaceType InterfaceType
		{
			get 
			{
				return interfaceType;
			}
			set
			{
				interfaceType = value;
			}
		}	

	} // end of class LiveDataAppInfo
} // end of namespace PdbReader
