/*
 * Holds the application's user settings and persists them as one binary file in the application
 * data directory. Several setters copy their value into static properties of
 * DynoScanCommon.MessageHandler, so this object and the message layer have to be kept in step.
 * Load re-runs those setters after deserialization because the formatter writes fields directly
 * and skips them. Load returns null whenever the file is absent, unreadable or saved under another
 * UI language. Save stamps the current language before it overwrites the file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Infragistics.Win;
using System.Drawing;
using DynoScanCommon;
using System.Threading;

namespace DynoScan
{
    /// <summary>
    /// Holds all of the user options.
    /// </summary>
    [Serializable]
    public class UserOptions
    {
        /// <summary>
        /// Typed wrapper over CollectionBase for LiveDataParameter entries, marked Serializable so
        /// it is written out with the rest of the options; Add returns the index the new entry
        /// took.
        /// </summary>
        [Serializable]
        public class LiveDataParameterCollection : System.Collections.CollectionBase
        {
            public int Add(LiveDataParameter data)
            {
                return (List.Add(data));
            }

            public LiveDataParameter this[int idx]
            {
                get { return (LiveDataParameter)List[idx]; }
                set { List[idx] = value; }
            }
        }

        /// <summary>
        /// One saved live-data window, pairing the window's Type with its Parameter array; both
        /// fields are serialized along with the options.
        /// </summary>
        [Serializable]
        public class LiveDataParameter
        {
            public Type windowType;
            public Parameter[] windowParameters;
        }

        /// <summary>
        /// Load and Save append this name directly to the string returned by
        /// MainApp.ApplicationDataDir(), and no separator is inserted between them.
        /// </summary>
        const string UserOptionsFile = "UserOptions";

        public bool ReloadLastUserParameters = true;
        /// <summary>
        /// SetDefault never touches Location, ClientSize or the three fields beside them, so on a
        /// new instance Location and ClientSize start as Point.Empty and Size.Empty until something
        /// assigns them.
        /// </summary>
        public Point Location;
        public Size ClientSize;
        public FormWindowState WindowState;

		/// <summary>
		/// SetDefault also leaves comPort and liveDataParameters alone, so a reset keeps the chosen
		/// port and the saved live-data windows.
		/// </summary>
		private string comPort = "";
        private LiveDataParameterCollection liveDataParameters = new LiveDataParameterCollection();

		private bool metric = false;
		private bool fastSampling = true;
		private bool comLog = false;
        private bool can6xCommunication = false;
		private FontData fontData = new FontData();
		private Color fontColor;

        private string lastTwoDigitISOLanguageName;

        /// <summary>
        /// These initializers run before the constructor calls SetDefault, which then overwrites
        /// every field in this group except windowTiling. For example, refreshRate ends at 0.5
        /// instead of 1.0, and cameraRange ends at 1000 instead of 0. A deserialized instance runs
        /// neither the initializers nor the constructor.
        /// </summary>
        private bool googleEarthEnable = false;
        private int cameraRange = 0;
        private int cameraTilt = 0;
        private bool gpsHeading = false;
        private bool followVehiclePlayback = false;
        private double playbackSpeed = 0.5;
        private double refreshRate = 1.0;
        private bool windowTiling = true;
        private double tilePercentage = 0.4;
        private float boostCalibration = 0;
        private float mpgCorrection = 0;
        private float distanceCorrection = 0;
        private float vehicleSpeedCorrection = 0;
        private float engineSize = 3.0f;
        private UInt16 fuelType = System.Convert.ToUInt16 (0);
        private float fuelCost = 4.0f;

        public UserOptions()
		{
			// The fields are written directly here, so a fresh instance does not change any
			// MessageHandler static until one of its property setters is called.
			SetDefault();
		}

        #region Properties

        //-----------------------------------------------
        #region BoostCalibration

        public float BoostCalibration
        {
            get
            {
                return boostCalibration;
            }
            set
            {
                boostCalibration = value;
                // MessageHandler.BoostCalibration is static and shared, so whichever UserOptions
                // instance last set this property decides the value the message layer uses; the
                // other mirrored setters below follow the same pattern.
                DynoScanCommon.MessageHandler.BoostCalibration = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region EngineSize

        public float EngineSize
        {
            get
            {
                return engineSize;
            }
            set
            {
                engineSize = value;
                DynoScanCommon.MessageHandler.EngineSize = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region DistanceCorrection

        public float DistanceCorrection
        {
            get
            {
                return distanceCorrection;
            }
            set
            {
                distanceCorrection = value;
                DynoScanCommon.MessageHandler.DistanceCorrection = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region VehicleSpeedCorrection

        public float VehicleSpeedCorrection
        {
            get
            {
                return vehicleSpeedCorrection;
            }
            set
            {
                vehicleSpeedCorrection = value;
                DynoScanCommon.MessageHandler.VehicleSpeedCorrection = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region MpgCorrection

        public float MpgCorrection
        {
            get
            {
                return mpgCorrection;
            }
            set
            {
                mpgCorrection = value;
                DynoScanCommon.MessageHandler.MpgCorrection = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region FuelType

        public UInt16 FuelType
        {
            get
            {
                return fuelType;
            }
            set
            {
                fuelType = value;
                DynoScanCommon.MessageHandler.FuelType = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region FuelCost

        public float FuelCost
        {
            get
            {
                return fuelCost;
            }
            set
            {
                fuelCost = value;
                DynoScanCommon.MessageHandler.FuelCost = value;
            }
        }

        #endregion




        //-----------------------------------------------
        #region WindowTiling

        public bool WindowTiling
        {
            get
            {
                return windowTiling;
            }
            set
            {
                windowTiling = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region TilePercentage

        public double TilePercentage
        {
            get
            {
                return tilePercentage;
            }
            set
            {
                // TileWindows.Tile subtracts this fraction of the working-area width from the main
                // form, so at 0.4 the form gets 60 percent of the width.
                tilePercentage = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region PlaybackSpeed

        public double PlaybackSpeed
        {
            get
            {
                return playbackSpeed;
            }
            set
            {
                playbackSpeed = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region RefreshRate

        public double RefreshRate
        {
            get
            {
                return refreshRate;
            }
            set
            {
                refreshRate = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region GoogleEarthEnable

        public bool GoogleEarthEnable
        {
            get
            {
                return googleEarthEnable;
            }
            set
            {
                googleEarthEnable = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region FollowVehiclePlayback

        public bool FollowVehiclePlayback
        {
            get
            {
                return followVehiclePlayback;
            }
            set
            {
                followVehiclePlayback = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region CameraTilt

        public int CameraTilt
        {
            get
            {
                return cameraTilt;
            }
            set
            {
                cameraTilt = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region CameraRange

        public int CameraRange
        {
            get
            {
                return cameraRange;
            }
            set
            {
                cameraRange = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region GpsHeading

        public bool GpsHeading
        {
            get
            {
                return gpsHeading;
            }
            set
            {
                gpsHeading = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region Metric

        public bool Metric
		{
			get
			{
				return metric;
			}
			set
			{
				metric = value;
                DynoScanCommon.MessageHandler.MetricEnglish = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region DemoMode

        public bool DemoMode
		{
			get
			{
				// There is no backing field, so the value lives only in the static SIO.DemoMode,
				// is shared by every instance and is not part of the serialized file.
				return SIO.DemoMode;
			}
			set
			{
                SIO.DemoMode = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region VehicleMake

        public bool VehicleMake
        {
            get
            {
                return SIO.DemoMode;
            }
            set
            {
                SIO.DemoMode = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region FastSamplingPreference

        public bool FastSamplingPreference
		{
			get
			{
				return fastSampling;
			}
			set
			{
				fastSampling = value;
				DynoScanCommon.MessageHandler.FastSamplingPreference = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region ComLog

        public bool ComLog
		{
			get
			{
                return comLog;
			}
			set
			{
				comLog = value;
				DynoScanCommon.MessageHandler.ComLog = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region CAN6xCommunicationPreference

        public bool CAN6xCommunicationPreference
        {
            get
            {
                return can6xCommunication;
            }
            set
            {
                can6xCommunication = value;
                DynoScanCommon.MessageHandler.CAN6xCommunicationPreference = value;
            }
        }

        #endregion

        //-----------------------------------------------
        #region FontData

        public FontData FontData
		{
			get
			{
				return fontData;
			}
			set
			{
				fontData = (FontData)value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region FontColor

        public Color FontColor
		{
			get
			{
				return fontColor;
			}
			set
			{
				fontColor = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region ComPort

        public string ComPort
		{
			get
			{
				return comPort;
			}
			set
			{
				comPort = value;
			}
        }

        #endregion

        //-----------------------------------------------
        #region LastTwoDigitISOLanguageName

        public string LastTwoDigitISOLanguageName
        {
            get
            {
                // Save fills this from the current UI culture and Load compares it against that
                // culture; any mismatch discards the whole file.
                return lastTwoDigitISOLanguageName;
            }
            set
            {
                lastTwoDigitISOLanguageName = value;
            }
        }

        #endregion

        #endregion Properties


        #region Public

        /// <summary>
        /// This writes fields rather than properties, so the MessageHandler statics keep whatever
        /// they already held. It also leaves comPort, liveDataParameters, Location, ClientSize and
        /// windowTiling unchanged.
        /// </summary>
        public void SetDefault()
		{
			fontData.SizeInPoints = 9.0f;
			fontData.Name = "Microsoft Sans Serif";
			fontData.Bold = DefaultableBoolean.False;
			fontData.Italic = DefaultableBoolean.False;
			fontColor = Color.Black;

			metric = false;
			fastSampling = true;
			can6xCommunication = false;
			comLog = false;
            ReloadLastUserParameters = true;
        	WindowState = FormWindowState.Maximized;
            lastTwoDigitISOLanguageName = "en";
            googleEarthEnable = false;
            cameraRange = 1000; 
            cameraTilt = 45;
            gpsHeading = false;
            followVehiclePlayback = false;
            playbackSpeed = 0.5;
            refreshRate = 0.5;
            tilePercentage = 0.4;
            boostCalibration = 0;
            mpgCorrection = 0;
            distanceCorrection = 0;
            vehicleSpeedCorrection = 0;
            engineSize = 3.0f;
            fuelType = System.Convert.ToUInt16 (0);
            fuelCost = 4.0f;
		}

        public LiveDataParameterCollection LiveDataParameters
        {
            // Returns the stored collection itself, so callers add to it in place and Save writes
            // whatever it holds at that moment.
            get { return liveDataParameters; }
        }

        /// <summary>
        /// Returns null in three cases: no file yet, any exception while opening or reading (the
        /// stream is closed first), or a file saved under a different two-letter UI language. A
        /// zero-length file leaves so as null, the next property access then throws, and the catch
        /// turns that into a null return as well.
        /// </summary>
        public static UserOptions Load()
        {
            UserOptions so = null;
            Stream s = null;

            try
            {
                if (!File.Exists(MainApp.ApplicationDataDir() + UserOptionsFile))
                {
                    return null; // no file, will make one later
                }

                s = File.OpenRead(MainApp.ApplicationDataDir() + UserOptionsFile);

				if (s.Length != 0)
				{
					BinaryFormatter b = new BinaryFormatter();
					// BinaryFormatter restores private fields directly and bypasses the
					// constructor, SetDefault and every setter, which is why the self-assignments
					// that follow are needed.
					so = (UserOptions)b.Deserialize(s);
				}

				// updating the pointer to the static data
				so.FastSamplingPreference = so.FastSamplingPreference;
				so.Metric = so.Metric;
				so.ComLog = so.ComLog;
                so.CAN6xCommunicationPreference = so.CAN6xCommunicationPreference;

                // The correction and fuel settings get the same re-push. Any new property that
                // mirrors into MessageHandler needs a matching line here, or it will stay stale
                // after a load.
                so.BoostCalibration = so.BoostCalibration;
                so.MpgCorrection = so.MpgCorrection;
                so.DistanceCorrection = so.DistanceCorrection;
                so.VehicleSpeedCorrection = so.VehicleSpeedCorrection;
                so.EngineSize = so.EngineSize;
                so.FuelType = so.FuelType;
                so.FuelCost = so.FuelCost;

                // The stream is closed before the language check, so a rejected file is not left
                // open.
                s.Close();

                // For example, options saved under "en" and loaded under a "de" UI culture return
                // null, even though the values above have already been copied into MessageHandler.
                if (so.LastTwoDigitISOLanguageName != Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName) // local language changed
                {
                    return null;
                }

            }
            catch (System.Exception)
            {
                if (s != null) s.Close();
                return null;
            }

            return so;
        }

        /// <summary>
        /// The current UI language is stamped first so the next Load accepts the file, and
        /// File.Create then overwrites any earlier file. Any failure is shown in a warning dialog
        /// and not rethrown, so callers cannot tell that saving failed.
        /// </summary>
        public static void Save(UserOptions options)
        {
            try
            {
                options.LastTwoDigitISOLanguageName = Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName;

                Stream s = File.Create(MainApp.ApplicationDataDir() + UserOptionsFile);
                
                BinaryFormatter b=new BinaryFormatter();
                
                b.Serialize(s, options);

                s.Close();
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message, "Save User Settings Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return;
        }


        #endregion

    }
}
