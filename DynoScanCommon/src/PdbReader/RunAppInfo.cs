/*
 * Describes one recorded run for a property grid: its file, vehicle identity, note and tick rate.
 * It also passes properties through to an embedded DynoSetupAppInfo, so setup values appear beside
 * run values. Edits made in the grid land in that setup object. Every pass-through property
 * dereferences setup, so Setup must be assigned before any of them is read or written. Otherwise a
 * NullReferenceException follows. The display keys match those in DynoSetupAppInfo, so shared
 * values look the same in both grids.
 */
using System;
using System.Resources;
using System.ComponentModel;
using PropertyGridX;
using DisplayNameAttribute = PropertyGridX.DisplayNameAttribute;

namespace PdbReader
{
	//-------RunAppInfo--------------------------------------------//
	public partial class RunAppInfo
	{
			string			name;
			[CategoryAttribute("IDS_FILE"),
				DescriptionAttribute("IDS_FILE_DESCRIPTION"),
				DisplayName("IDS_FILE"),
				ReadOnly(true)]
			public string Name
			{
				get {return name;}
				set {name = value;}
			}


			string			nameFullPath;
			[CategoryAttribute("IDS_FILE"),
				DescriptionAttribute("IDS_FILE_FULL_PATH_DESCRIPTION"),
				DisplayName("IDS_FILE_FULL_PATH"),
				ReadOnly(true)]
			public string NameFullPath
			{
				get {return nameFullPath;}
				set {nameFullPath = value;}
			}


			/// <summary>
			/// Make, Year and VIN are plain strings; nothing here validates their format.
			/// </summary>
			string			make;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_MAKE_DESCRIPTION"),
				DisplayName("IDS_MAKE")]
			public string Make
			{
				get {return make;}
				set {make = value;}
			}


			/// <summary>
			/// Model year, set by the recorders from the file header.
			/// </summary>
			string			year;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_YEAR_DESCRIPTION"),
				DisplayName("IDS_YEAR")]
			public string Year
			{
				get {return year;}
				set {year = value;}
			}


			string			vin;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_VIN_DESCRIPTION"),
				DisplayName("IDS_VIN")]
			public string VIN
			{
				get {return vin;}
				set {vin = value;}
			}


			string			note;
			[CategoryAttribute("IDS_FILE"),
				DescriptionAttribute("IDS_NOTE_DESCRIPTION"),
				DisplayName("IDS_NOTE")]
			public string Note
			{
				get {return note;}
				set {note = value;}
			}

			/// <summary>
			/// Hidden from the grid; as a UInt16 it holds at most 65535 ticks per second.
			/// </summary>
			UInt16			ticksPerSecond;
			[Browsable(false)]
			public UInt16 TicksPerSecond
			{
				get { return ticksPerSecond; }
				set { ticksPerSecond = value; }
			}

			
			/// <summary>
			/// A reference, not a copy: writes through these properties change the same
			/// DynoSetupAppInfo that any other holder sees.
			/// </summary>
			DynoSetupAppInfo setup;
			/// <summary>
			/// Hidden here, and settable even though DynoSetupAppInfo marks Name read-only in its
			/// own grid.
			/// </summary>
			[Browsable(false)]
			public string DynoSetupName
			{
				get {return setup.Name;}
				set {setup.Name = value;}
			}


			/// <summary>
			/// These pass-throughs never localize; they return the strings in whatever culture the
			/// setup currently holds.
			/// </summary>
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_WEIGHT_DESCRIPTION"),
				DisplayName("IDS_WEIGHT")]
			public string Weight
			{
				get {return setup.Weight; }
				set {setup.Weight = value;}
			}


			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_TEMPERATURE_DESCRIPTION"),
				DisplayName("IDS_TEMPERATURE")]
			public string Temp
			{
				get {return setup.Temp;}
				set {setup.Temp = value;}
			}


			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_ELEVATION_DESCRIPTION"),
				DisplayName("IDS_ELEVATION")]
			public string Elevation
			{
				get {return setup.Elevation;}
				set {setup.Elevation = value;}
			}


			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_HUMIDITY_DESCRIPTION"),
				DisplayName("IDS_HUMIDITY")]
			public string Humidity
			{
				get {return setup.Humidity;}
				set {setup.Humidity = value;}
			}


			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_PRESSURE_DESCRIPTION"),
				DisplayName("IDS_PRESSURE")]
			public string Pressure
			{
				get {return setup.Pressure;}
				set {setup.Pressure = value;}
			}


			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_DRAG_COEF_DESCRIPTION"),
				DisplayName("IDS_DRAG_COEF")]
			public string Cd
			{
				get {return setup.Cd;}
				set {setup.Cd = value;}
			}


			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_FRONTAL_AREA_DESCRIPTION"),
				DisplayName("IDS_FRONTAL_AREA")]
			public string FrontalArea
			{
				get {return setup.FrontalArea;}
				set {setup.FrontalArea = value;}
			}


			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_GEAR_RATIO_DESCRIPTION"),
				DisplayName("IDS_GEAR_RATIO")]
			public string GearRatio
			{
				get {return setup.GearRatio;}
				set {setup.GearRatio = value;}
			}


			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_TIRE_DIAMETER_DESCRIPTION"),
				DisplayName("IDS_TIRE_DIAMETER")]
			public string TireDia
			{
				get {return setup.TireDia;}
				set {setup.TireDia = value;}
			}


			/// <summary>
			/// The setup's note is kept apart from this run's own Note, and only the run's Note is
			/// shown in the grid.
			/// </summary>
			[Browsable(false)]
			public string DynoSetupNote
			{
				get {return setup.Note;}
				set {setup.Note = value;}
			}

			/// <summary>
			/// Replacing the setup switches every pass-through property to the new object at once.
			/// </summary>
			[Browsable(false)]
			public DynoSetupAppInfo Setup
			{
				get { return setup; }
				set { setup = value; }
			}
	}
}
