using DynoScanCommon;

namespace DynoScan
{
	/// <summary>
	/// Summary description for Constants.
	/// </summary>
	public class Constants
	{
		public const string SoftwareVersion = "10.0.1";
		public const string ApplicationName = "Lorralia Dyno-Scan";

		public const string HelpFileName = "Dyno-ScanHelp.chm";
		public const string HelpFileNameSpanish = "Dyno-ScanHelpEspañol.chm";
		public const string HelpFileNameGreek = "Dyno-Scan Manual Greek.pdf";
		public const string HelpFileNameItalian = "Dyno-ScanHelpItalian.chm";
		public const string HelpFileNameFrench = "Dyno-ScanHelpFrench.chm";
		public const string HelpFileNameGerman = "Dyno-ScanHelpGerman.chm";
		public const string HelpFileNameHungarian = "Dyno-ScanHelpHungarian.chm";

		public const string PdfHelpFileName = "Dyno-Scan Manual.pdf";
		public const string PdfDashDynoHelpFileName = "DashDyno Manual.pdf";
		public const string PdfHelpFileNameSpanish = "Dyno-Scan Manual Español.pdf";
		public const string PdfHelpFileNameGreek = "Dyno-Scan Manual Greek.pdf";
		public const string PdfHelpFileNameItalian = "Dyno-Scan Manual Italian.pdf";
		public const string PdfHelpFileNameFrench = "Dyno-Scan Manual French.pdf";
		public const string PdfHelpFileNameGerman = "Dyno-Scan Manual German.pdf";
		public const string PdfHelpFileNameHungarian = "Dyno-Scan Manual Hungarian.pdf";

		/// <summary>
		/// AlarmFileExt is declared below but is a const, so its value is fixed at compile time. If
		/// it became static readonly, this line would read it as null, because static initializers
		/// run in textual order.
		/// </summary>
		public static readonly string AlarmFileFilter = "Alarm File (*"  + AlarmFileExt +      ")|" + "*" + AlarmFileExt;
		public const string AccelerationFileExt = ".ac";
		public const string PowerTorqueFileExt = ".pt";
		public const string DynoSetupFileExt = ".ds";
		public const string LiveDataFileExt = ".ld";
		public const string AlarmFileExt = ".al";
		public const string PidFileExt = ".pid";
		public const string PalmPdbFileExt = ".pdb";
		public const string CsvFileExt = ".csv";
		public const string ComLogFileExt = ".cl";
		public const string JpegFileExt = ".jpg";

		/// <summary>
		/// A filter is a list of description|pattern pairs joined by "|", so the pieces must stay
		/// even in number. For example, this one gives "PID File (*.pid)|*.pid".
		/// </summary>
		public static readonly string PidFileFilter = "PID File (*" + PidFileExt + ")|" + "*" + PidFileExt;
		/// <summary>
		/// These filters call GetString once, when Constants is first used. Later changes to the
		/// string source don't show up in them.
		/// </summary>
		public static readonly string AccelerationFileFilter = DynoScanStrings.Strings.GetString ("IDS_ACCELERATION_FILE")  + " (*" +      AccelerationFileExt +  ")|" + "*" + AccelerationFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string PowerTorqueFileFilter = DynoScanStrings.Strings.GetString ("IDS_POWER_TORQUE_FILE") + " (*" +  PowerTorqueFileExt + ")|" + "*" + PowerTorqueFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string DynoSetupFileFilter = DynoScanStrings.Strings.GetString ("IDS_DYNO_SETUP_FILE")    + " (*" +     DynoSetupFileExt + ")|" + "*" + DynoSetupFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string LiveDataFileFilter = DynoScanStrings.Strings.GetString ("IDS_LIVE_DATA_FILE")      + " (*" +       LiveDataFileExt +  ")|" + "*" + LiveDataFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string PalmPdbFileFilter = DynoScanStrings.Strings.GetString ("IDS_PALM_PDB_FILE")        + " (*" +       PalmPdbFileExt +   ")|" + "*" + PalmPdbFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string CsvFileFilter = DynoScanStrings.Strings.GetString ("IDS_CSV_FILE") + " (*" +            CsvFileExt +  ")|" + "*" + CsvFileExt + "|" + "All files (*.*)|*.*";
		public static readonly string JpgFileFilter = DynoScanStrings.Strings.GetString ("IDS_JPEG_FILE") + "(*" + JpegFileExt + ")|" + "*" + JpegFileExt + 
			"|" + "(*" + ".jpeg" + ")|" + "*" + ".jpeg" + "|" + "All files (*.*)|*.*";
		
		/// <summary>
		/// The entry order sets the 1-based FilterIndex each file type gets in a file dialog. Here
		/// it runs acceleration 1, live data 2, Palm PDB 3, power torque 4, and there is no "All
		/// files" entry.
		/// </summary>
		public static readonly string ExportToCSVFileFilter = DynoScanStrings.Strings.GetString ("IDS_ACCELERATION_FILE")  + " (*" +     AccelerationFileExt +  ")|" + "*" + AccelerationFileExt 
			+ "|" + DynoScanStrings.Strings.GetString ("IDS_LIVE_DATA_FILE")    + " (*" +       LiveDataFileExt + ")|" + "*" + LiveDataFileExt 
			+ "|" + DynoScanStrings.Strings.GetString ("IDS_PALM_PDB_FILE") + " (*" +        PalmPdbFileExt +   ")|" + "*" + PalmPdbFileExt 
			+ "|" + DynoScanStrings.Strings.GetString ("IDS_POWER_TORQUE_FILE") + " (*" + PowerTorqueFileExt + ")|" + "*" + PowerTorqueFileExt;

		public static readonly string ExportToTrackVisionFileFilter =  DynoScanStrings.Strings.GetString ("IDS_LIVE_DATA_FILE")    + " (*" +       LiveDataFileExt + ")|" + "*" + LiveDataFileExt ;

		/// <summary>
		/// This has the same first four entries as ExportToCSVFileFilter, plus com log files at
		/// index 5.
		/// </summary>
		public static readonly string ExportToCSVFileFilterDebug = DynoScanStrings.Strings.GetString ("IDS_ACCELERATION_FILE")  + " (*" +     AccelerationFileExt +  ")|" + "*" + AccelerationFileExt 
														   + "|" + DynoScanStrings.Strings.GetString ("IDS_LIVE_DATA_FILE")    + " (*" +       LiveDataFileExt + ")|" + "*" + LiveDataFileExt 
														   + "|" + DynoScanStrings.Strings.GetString ("IDS_PALM_PDB_FILE") + " (*" +        PalmPdbFileExt +   ")|" + "*" + PalmPdbFileExt 
														   + "|" + DynoScanStrings.Strings.GetString ("IDS_POWER_TORQUE_FILE") + " (*" + PowerTorqueFileExt + ")|" + "*" + PowerTorqueFileExt
														   + "|" + "Com Log files (" + "*" + ComLogFileExt + ")|" + "*" + ComLogFileExt;

		/// <summary>
		/// Screen names
		/// </summary>
		public const string LiveDataScreenName = "Live Data";
		public const string GeneralInformationScreenName = "General Information";
		public const string DiagnosticTroubleCodesScreenName = "Trouble Codes";
		public const string OxygenSensorsScreenName = "Oxygen Sensors";
		public const string PowerTorqueScreenName = "Power Torque";
		public const string AccelerationScreenName = "Acceleration";
		public const string TestResultsScreenName = "Test Results";
		public const string SystemTestsScreenName = "System Tests";
		public const string AnalyzeLiveDataScreenName = "Analyze Live Data";
		/// <summary>
		/// Raw PIDs to use
		/// </summary>
		public const byte RPM_PID = 0x0C;	// RPM.
		public const byte SPEED_PID = 0x0D; // Speed.
		public const byte MAF_PID = 0x10; // MAF.

		//
		// Files
		//
		public const string ErrorLog = "error.log";
		/// <summary>
		/// The extension matches ComLogFileExt, so change the two together.
		/// </summary>
		public const string ComLog = "comlog.cl";

		/// <summary>
		/// Connect_Load passes these make names to ProductRegistrationKeys.KeyValid as string
		/// literals. Renaming a value here needs the same change there.
		/// </summary>
		public const string ProductKeyRegistryLocation = @"Software\Lorralia\Keys";
		public const string ToyotaRegistryKey = "Toyota";
		public const string GmRegistryKey     = "GM";
		public const string NissanRegistryKey = "Nissan";
		public const string HondaRegistryKey  = "Honda";
		public const string FordRegistryKey   = "Ford";
		public const string MazdaRegistryKey  = "Mazda";

		public Constants()
		{
		}
	}
}
