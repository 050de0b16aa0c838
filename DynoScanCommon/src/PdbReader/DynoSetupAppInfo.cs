/*
 * Holds a dyno setup's values as strings that a property grid shows under file, vehicle and
 * environmental categories. Each attribute argument is an IDS_ key string used exactly as written.
 * Setting Culture rewrites the nine numeric strings from the old culture's number format to the
 * new one. Name, NameFullPath and Note are left as they are.
 */
using System;
using System.Resources;
using System.Globalization;
using System.ComponentModel;
using PropertyGridX;
using DisplayNameAttribute = PropertyGridX.DisplayNameAttribute;

namespace PdbReader
{
	//-------DynoSetupAppInfo--------------------------------------------//
	public partial class DynoSetupAppInfo
	{
		/// <summary>
		/// The culture the numeric strings are currently written in; the Culture setter reads it as
		/// the source format.
		/// </summary>
		CultureInfo		cultureInfo;
		string			name;
		/// <summary>
		/// Hidden from the grid. The setter localizes before it assigns, because Localize needs the
		/// old culture: weight "1234,5" under de-DE becomes "1234.5" when switching to en-US.
		/// </summary>
		[Browsable(false)]
			public CultureInfo Culture
			{
				get
				{
					return cultureInfo;
				}
				set
				{
					Localize(cultureInfo, value);
					cultureInfo = value;
				}
			}


		/// <summary>
		/// Each field is parsed with the source format and written back with the default double
		/// format, so "3.50" becomes "3.5" and "1,500" becomes "1500" under en-US. A null field
		/// becomes "0". An empty or non-numeric field throws FormatException, which leaves the
		/// earlier fields already converted and cultureInfo unchanged.
		/// </summary>
		void Localize(CultureInfo sourceCultureInfo, CultureInfo destCultureInfo)
		{
			double tmp;

			tmp = System.Convert.ToDouble(weight, sourceCultureInfo.NumberFormat);
			weight = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(temp, sourceCultureInfo.NumberFormat);
			temp = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(elevation, sourceCultureInfo.NumberFormat);
			elevation = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(pressure, sourceCultureInfo.NumberFormat);
			pressure = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(humidity, sourceCultureInfo.NumberFormat);
			humidity = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(cd, sourceCultureInfo.NumberFormat);
			cd = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(frontalArea, sourceCultureInfo.NumberFormat);
			frontalArea = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(gearRatio, sourceCultureInfo.NumberFormat);
			gearRatio = tmp.ToString(destCultureInfo.NumberFormat);
			tmp = System.Convert.ToDouble(tireDia, sourceCultureInfo.NumberFormat);
			tireDia = tmp.ToString(destCultureInfo.NumberFormat);
		}

			/// <summary>
			/// ReadOnly only blocks editing in the grid; the public setter still accepts any value.
			/// </summary>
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
			/// Kept as text: the setter accepts any string unchecked, but a later Culture change
			/// must be able to parse it as a number.
			/// </summary>
			string			weight;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_WEIGHT_DESCRIPTION"),
				DisplayName("IDS_WEIGHT")]
			public string Weight
			{
				get {return weight;}
				set {weight = value;}
			}


			/// <summary>
			/// Temp, Elevation, Humidity and Pressure are grouped under IDS_ENVIRONMENTAL, and all
			/// four are converted by Localize.
			/// </summary>
			string			temp;
			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_TEMPERATURE_DESCRIPTION"),
				DisplayName("IDS_TEMPERATURE")]
			public string Temp
			{
				get {return temp;}
				set {temp = value;}
			}


			string			elevation;
			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_ELEVATION_DESCRIPTION"),
				DisplayName("IDS_ELEVATION")]
			public string Elevation
			{
				get {return elevation;}
				set {elevation = value;}
			}


			string			humidity;
			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_HUMIDITY_DESCRIPTION"),
				DisplayName("IDS_HUMIDITY")]
			public string Humidity
			{
				get {return humidity;}
				set {humidity = value;}
			}


			string			pressure;
			[CategoryAttribute("IDS_ENVIRONMENTAL"),
				DescriptionAttribute("IDS_PRESSURE_DESCRIPTION"),
				DisplayName("IDS_PRESSURE")]
			public string Pressure
			{
				get {return pressure;}
				set {pressure = value;}
			}


			/// <summary>
			/// Cd, FrontalArea, GearRatio and TireDia sit under IDS_VEHICLE with Weight, and all
			/// five are converted by Localize.
			/// </summary>
			string			cd;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_DRAG_COEF_DESCRIPTION"),
				DisplayName("IDS_DRAG_COEF")]
			public string Cd
			{
				get {return cd;}
				set {cd = value;}
			}


			string			frontalArea;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_FRONTAL_AREA_DESCRIPTION"),
				DisplayName("IDS_FRONTAL_AREA")]
			public string FrontalArea
			{
				get {return frontalArea;}
				set {frontalArea = value;}
			}


			string			gearRatio;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_GEAR_RATIO_DESCRIPTION"),
				DisplayName("IDS_GEAR_RATIO")]
			public string GearRatio
			{
				get {return gearRatio;}
				set {gearRatio = value;}
			}


			string			tireDia;
			[CategoryAttribute("IDS_VEHICLE"),
				DescriptionAttribute("IDS_TIRE_DIAMETER_DESCRIPTION"),
				DisplayName("IDS_TIRE_DIAMETER")]
			public string TireDia
			{
				get {return tireDia;}
				set {tireDia = value;}
			}


			/// <summary>
			/// Free text, so Localize skips it and it survives a culture change unaltered.
			/// </summary>
			string			note;
			[CategoryAttribute("IDS_FILE"),
				DescriptionAttribute("IDS_NOTE_DESCRIPTION"),
				DisplayName("IDS_NOTE")]
			public string Note
			{
				get {return note;}
				set {note = value;}
			}
	}
}
