/*
 * Holds the program's shared state in static fields: the splash form, user options, the file
 * recorders, the main form and the communication log. Main shows the splash, reads the command
 * line, loads the native library and starts the serial, message and common singletons. It then
 * loads the .pid files and runs MainForm until it closes, and finally writes the collected log and
 * shuts the library down. While the form runs, raw sent and received messages are added to the log
 * only when the ComLog option is set.
 */
using System;
using System.IO;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DynoScanCommon;

namespace DynoScan
{
	public class MainApp
	{
		#region Members

		/// <summary>
		/// Set by Main before anything else runs; StartupComplete closes it and sets it back to
		/// null.
		/// </summary>
		private static SplashForm splashForm = null;
		/// <summary>
		/// Path given as the first command-line argument when that argument is not "/c"; otherwise
		/// it stays null.
		/// </summary>
		private static string fileToOpen = null;
		private static UserOptions userOptions = new UserOptions();
		private static MainForm mainForm = null;
		private static DynoSetupRecorder dynoSetupRecorder = new DynoSetupRecorder();
		private static AccelerationRecorder accelerationRecorder = new AccelerationRecorder();
		private static PowerTorqueRecorder powerTorqueRecorder = new PowerTorqueRecorder();
		private static LiveDataRecorder liveDataRecorder = new LiveDataRecorder();
		private static ComLogRecorder comLogRecorder = new ComLogRecorder();
		/// <summary>
		/// Filled by the raw send and receive handlers during the run, and written to comlog.cl
		/// only after the main form has closed.
		/// </summary>
		private static ComLogCollection comLogCollection = new ComLogCollection();
		private static GE.GoogleEarth googleEarth = new GE.GoogleEarth();
		private static bool connected = false;
		#endregion

		#region Properties

		/// <summary>
		/// Must be called once, after Main has shown the splash; a second call finds the field null
		/// and fails.
		/// </summary>
		public static void StartupComplete()
		{
			splashForm.Close();
			splashForm.Dispose();
			splashForm = null;
		}

		public static MainForm MainForm
		{
			get { return mainForm; }
		}

		public static UserOptions Options
		{
			get { return userOptions; }
			set { userOptions = value; }
		}

		public static GE.GoogleEarth GoogleEarth
		{
			get { return googleEarth; }
		}

		public static DynoSetupRecorder DynoSetupRecorder
		{
			get { return dynoSetupRecorder; }
		}

		public static AccelerationRecorder AccelerationRecorder
		{
			get { return accelerationRecorder; }
		}

		public static PowerTorqueRecorder PowerTorqueRecorder
		{
			get { return powerTorqueRecorder; }
		}

		public static LiveDataRecorder LiveDataRecorder
		{
			get { return liveDataRecorder; }
		}

		public static string FileToOpen
		{
			get { return fileToOpen; }
		}

		public static bool Connected
		{
			get { return connected; }
			set { connected = value; }
		}

		#endregion


		/// <summary>
		/// Builds a folder path under the user's roaming application data that ends in a backslash,
		/// so callers can append a file name directly. It creates the folder first if it is
		/// missing.
		/// </summary>
		public static string ApplicationDataDir()
		{
			string appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Lorralia\\Dyno-Scan\\";
			if (!Directory.Exists(appPath))
				Directory.CreateDirectory(appPath);

			return appPath;
		}
		
		/// <summary>
		/// Same pattern under the user's Documents folder; this is where LoadPidBuilderFiles looks
		/// for .pid files.
		/// </summary>
		public static string ApplicationDefaultDir()
		{
			string appPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments) + "\\Dyno-Scan\\";
			if (!Directory.Exists(appPath))
				Directory.CreateDirectory(appPath);

			return appPath;
		}

		/// <summary>
		/// Rebuilds the raw PID builder entries in LiveDataInfo from every .pid file in the default
		/// folder. Any exception is caught and dropped, so files after a failing one are not
		/// loaded.
		/// </summary>
		public static void LoadPidBuilderFiles()
		{
            try
            {
                PidBuilderRecorder rec = new PidBuilderRecorder();
                FileInfo[] files = null;
                DirectoryInfo dinfo = new DirectoryInfo(ApplicationDefaultDir());
                files = dinfo.GetFiles("*.pid");

                // The old entries are cleared first, so calling this again replaces the list
                // instead of adding duplicates.
                LiveDataInfo.DeleteAllRawPidBuilderLiveDataInfo();
                foreach (FileInfo f in files)
                {
                    LiveDataInfo ldInfo = rec.ReadFile(ApplicationDefaultDir() + @"\" + f.Name);
                    // A file that ReadFile returns as null is skipped.
                    if (ldInfo != null)
                    {
                        LiveDataInfo.AddRawPidBuilderLiveDataInfo(ldInfo);
                    }
                }
            }
            catch (Exception) { }
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			splashForm = new SplashForm();
			splashForm.Show();

            try
            {
                // Runs before MainForm is built, so a culture chosen with "/c" is already set when
                // the form loads its resources.
                ProcessCommandLineArgs(args);

                // Load the dll library
                if (ManagedDllInit.minitialize() == 0)
                {
                    MessageBox.Show("Unable to load Common.dll", "Dyno-Scan Application Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                SIO.Instance();
                // These handlers fill comLogCollection during the session.
                SIO.RcvdMsgRaw += new DynoScanCommon.SIO.RcvdMsgRawEventHandler(SIO_RcvdMsgRaw);
                SIO.SentMsgRaw += new DynoScanCommon.SIO.SentMsgRawEventHandler(SIO_SentMsgRaw);
                MessageHandler.Instance();
                CommonThread.Instance();

                // Communication starts out disabled.
                MessageHandler.CommunicationEnable = false;

                LoadPidBuilderFiles();

                mainForm = new MainForm();
                // Blocks until the main form closes; the steps after it are shutdown work.
                Application.Run(mainForm);

                comLogRecorder.Create(ApplicationDataDir() + "comlog.cl");
                comLogRecorder.WriteFile(comLogCollection);

                ManagedDllInit.mterminate();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Dyno-Scan Application Error - UI Thread", MessageBoxButtons.OK, MessageBoxIcon.Error);
                ErrorLog.LogError(ex);
                Application.Exit();
            }
            catch
            {
                MessageBox.Show("Fatal exception!", "Dyno-Scan Application Error - UI Thread", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

		}

		/// <summary>
		/// Two forms are read: "/c" followed by a language code sets the UI culture, and any other
		/// first argument is kept as FileToOpen. For example, "/c de" selects German, while "/c xx"
		/// leaves the culture unchanged because none of the eight codes match.
		/// </summary>
		private static void ProcessCommandLineArgs(string[] args)
		{
			if (args.Length > 0)
			{
				if (args[0] == "/c")
				{
					if (args[1] == "es")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("es");
					}
					else if (args[1] == "en")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("en");
					}
					else if (args[1] == "el")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("el");
					}
					else if (args[1] == "it")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("it");
					}
					else if (args[1] == "fr")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("fr");
					}
					else if (args[1] == "de")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("de");
					}
					else if (args[1] == "hu")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("hu");
					}
					else if (args[1] == "ru")
					{
						Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture("ru");
					}
				}
				else
				{
					fileToOpen = args[0];
				}

			}
		}

		private static void SIO_RcvdMsgRaw(MessageRaw raw)
		{
			// Messages that arrive while ComLog is off are not kept and cannot be recovered later.
			if (userOptions.ComLog)
			{
				ComLogRec rec = new ComLogRec();
				rec.MessageRaw = raw;
				rec.Sent = false;
				comLogCollection.Add(rec);
			}
		}

		private static void SIO_SentMsgRaw(MessageRaw raw)
		{
			if (userOptions.ComLog)
			{
				ComLogRec rec = new ComLogRec();
				rec.MessageRaw = raw;
				// Sent is the only field that tells this record apart from a received one.
				rec.Sent = true;
				comLogCollection.Add(rec);
			}
		}

	}
}
