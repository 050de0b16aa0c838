using System;
using System.Xml;
using EARTHLib;
using System.Globalization;
using System.Drawing;
using System.IO;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using DynoScan;

namespace GE
{
	public class GoogleEarthException : System.Exception
	{
		public GoogleEarthException(string msg) : base(msg)
		{
		}
	}

	/// <summary>
	/// Class for holding position information
	/// </summary>
	public class GpsPosition
	{
		public double longitude;
		public double latitude;
		public double heading;
		/// <summary>
		/// System time passed to Add. SetPosition and GetPosition search on this value and expect
		/// it to rise through the collection.
		/// </summary>
		public double time;
		public DateTime gpsDateTime;
	}

	/// <summary>
	/// Collection class for GpsPosition class
	/// </summary>
	public class GpsPositionCollection : CollectionBase
    {
        /// <summary>
        /// Adds a GpsPosition class to the collection
        /// </summary>
        /// <param name="data">GpsPosition class to add</param>
        /// <returns>Index of the collection</returns>
        public int Add(GpsPosition data)
        {
            return List.Add(data);
        }

		/// <summary>
		/// Index operator overload
		/// </summary>
		public GpsPosition this[int idx]
		{
			get
			{
				return (GpsPosition)List[idx];
			}
			set
			{
				List[idx] = value;
			}
		}
    }

	/// <summary>
	/// Class to access Google Earth
	/// </summary>
	public class GoogleEarth
	{
		/// <summary>
		/// KML file for position information
		/// </summary>
		const string POSITION_FILE = "position.kml";

		/// <summary>
		/// KML file for the path
		/// </summary>
		const string LINE_STRING_FILE = "linestring.kml";

		/// <summary>
		/// Holds the Google Earth instance
		/// </summary>
		private EARTHLib.ApplicationGE _ge = null;
		
		/// <summary>
		/// Starting camera position
		/// </summary>
		private CameraInfoGE _startCameraPos = null;

		/// <summary>
		/// NMEA message interpreter
		/// </summary>
		private NmeaInterpreter _nmea = new NmeaInterpreter();

		/// <summary>
		/// Converts an NMEA string to OSG format
		/// </summary>
		private NMEA2OSG _nmea2osg = new NMEA2OSG();

		/// <summary>
		/// Collection class that holds the positions of the vehicle
		/// </summary>
		private GpsPositionCollection _gpsPositions = new GpsPositionCollection();

		/// <summary>
		/// Holds the position that is being added
		/// </summary>
		private GpsPosition _gpsPositionToAdd;

		/// <summary>
		/// Holds the last position sent to Google Earth
		/// </summary>
		private GpsPosition _gpsPositionLast = new GpsPosition();

		/// <summary>
		/// Last time the position was sent to Google Earth
		/// </summary>
		private long _lastPositionTime = 0;

		/// <summary>
		/// Keeps track of file update errors
		/// </summary>
		private int _fileUpdateErrorCnt = 0;

		/// <summary>
		/// A message has been displayed
		/// </summary>
		private bool _errorDisplayed = false;

		/// <summary>
		/// Constructor
		/// </summary>
		public GoogleEarth()
		{
			// These handlers fill _gpsPositionToAdd, so Add must create it before any sentence is
			// parsed.
			_nmea.PositionReceived +=
				new NmeaInterpreter.PositionReceivedEventHandler(GPS_PositionReceived);
			_nmea.DateTimeChanged +=
				new NmeaInterpreter.DateTimeChangedEventHandler(GPS_DateTimeChanged);
			_nmea.BearingReceived +=
				new NmeaInterpreter.BearingReceivedEventHandler(GPS_BearingReceived);
		}

		/// <summary>
		/// Adds a position to the gps position list
		/// </summary>
		/// <param name="nmeaSentence">NMEA message form GPS</param>
		/// <param name="time">Time of the system (used in playback)</param>
		/// <returns></returns>
		public GpsPosition Add(string nmeaSentence, double time)
		{
			// A new object per call, because the previous one may already be stored in the
			// collection.
			_gpsPositionToAdd = new GpsPosition();
			_gpsPositionToAdd.time = time;

			// Parse data from GPS
			_nmea.Parse(nmeaSentence);

			// Returned even when the sentence held no position. In that case it is not in the
			// collection, because only GPS_PositionReceived adds it.
			return _gpsPositionToAdd;
		}

		/// <summary>
		/// Returns the main handle for Google Earth
		/// </summary>
		public int GetMainHwnd()
		{
			if (_ge == null)
			{
				return 0;
			}

			return _ge.GetMainHwnd();
		}

		/// <summary>
		/// Gets the position collection
		/// </summary>
		public GpsPositionCollection GpsPositionCollection
		{
			get
			{
				return _gpsPositions;
			}
		}

		/// <summary>
		/// Draws a line string of the past plotted on course from GPS data
		/// </summary>
		public void DrawLineString()
		{
			if (!GoogleEarthCheck())
			{
				return;
			}

			try
			{
				// Invariant culture keeps "." as the decimal separator, whatever the user's
				// regional settings.
				CultureInfo culture = new CultureInfo("");
				XmlTextWriter xmlOut = new XmlTextWriter(
					MainApp.ApplicationDataDir() + LINE_STRING_FILE, null);
				xmlOut.Formatting = Formatting.Indented;

				xmlOut.WriteStartDocument();
				xmlOut.WriteStartElement("Document");
				{
					xmlOut.WriteElementString("name", "Lorralia Path");

					// Style
					xmlOut.WriteStartElement("Style");
					{
						xmlOut.WriteAttributeString("id", "lineStyle");

						xmlOut.WriteStartElement("LineStyle");
						{
							xmlOut.WriteElementString("color", "7f0FF0ff");
							xmlOut.WriteElementString("width", "4");
						}
						xmlOut.WriteEndElement();

					}
					xmlOut.WriteEndElement();

					// Placemark
					xmlOut.WriteStartElement("Placemark");
					{
						xmlOut.WriteElementString("name", "Vehicle Path");
						xmlOut.WriteElementString("styleUrl", "#lineStyle");

						xmlOut.WriteStartElement("LineString");
						{
							xmlOut.WriteElementString("extrude", "1");
							xmlOut.WriteElementString("tesselate", "1");
							
							xmlOut.WriteStartElement("coordinates");
							{
								foreach (GpsPosition gpsPosition in _gpsPositions)
								{
									// Each point is written as longitude,latitude,altitude, with
									// altitude fixed at 0 and one point per line.
									xmlOut.WriteRaw(
										gpsPosition.longitude.ToString(culture)
										+ ","
										+ gpsPosition.latitude.ToString(culture)
										+ ",0\r\n");
								}
							}
							xmlOut.WriteEndElement();
						}
					}
				}
				xmlOut.WriteEndDocument();
				xmlOut.Close();

				// Refresh file
				_ge.AutoPilotSpeed = 5.0;
				_ge.OpenKmlFile(MainApp.ApplicationDataDir() + LINE_STRING_FILE, 1);

				// Wait for Google Earth
				Thread.Sleep(500);

			}
			catch (System.Runtime.InteropServices.COMException)
			{
				GoogleEarthError();
			}
			catch (System.NullReferenceException)
			{
				GoogleEarthError();
			}
			catch (System.Exception)
			{
				// Errors other than COM or null errors reach the caller as GoogleEarthException.
				// COM and null errors instead offer a reconnect.
				throw new GoogleEarthException("Could not set Google Earth path.");
			}
		}

		/// <summary>
		/// Starts and connects to Google Earth. This should be called at the start of the application.
		/// </summary>
		public bool Start()
		{
			// See if disabled
			if (!MainApp.Options.GoogleEarthEnable)
			{
				// When disabled, returns false without creating an instance or prompting.
				return false;
			}

			// Check if already started
			if (_ge != null)
			{
				return true;
			}

			try
			{
				// Start Google Earth
				_ge = new EARTHLib.ApplicationGEClass();
				if (_ge != null)
				{
					int ver = _ge.VersionMajor;
					int iver = _ge.VersionMinor;

					// Check for minimum version (4.1+)
					if (_ge.VersionMajor < 4 || (_ge.VersionMajor == 4 && _ge.VersionMinor < 1))
					{
						// Cleared so that later calls treat Google Earth as not connected.
						_ge = null;
						MessageBox.Show("You must run Google Earth 4.1 or higher. Please upgrade your Google Earth application.",
							"Google Earth", MessageBoxButtons.OK, MessageBoxIcon.Error);
						return false;
					}
				}

				// Make sure we are started
				long endTimeout = DateTime.Now.Ticks + (long)15000000 * 10;
				while (endTimeout > DateTime.Now.Ticks)
				{
					_ge.IsInitialized();
					if (_ge.IsInitialized() == 1)
					{
						break;
					}
					Thread.Sleep(100);
				}
			}
			catch (System.Exception)
			{
				MessageBox.Show("Could not start Google Earth. Ensure Google Earth is installed.",
					"Google Earth", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			return true;
		}

		/// <summary>
		/// Sets the default camera position
		/// </summary>
		public void SetDefaultCameraPosition()
		{
			if (!GoogleEarthCheck())
			{
				return;
			}

			try
			{
				// This camera is used for the LookAt when FollowVehiclePlayback is off. It must be
				// captured before SetPosition runs in that mode.
				_startCameraPos = _ge.GetCamera(1);
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				GoogleEarthError();
			}
			catch (System.Exception)
			{
				GoogleEarthError();
			}
		}

		/// <summary>
		/// Sets the auto pilot speed
		/// </summary>
		/// <param name="speed">Speed (0 no auto pilot, 5 max)</param>
		public void SetAutoPilotSpeed(double speed)
		{
			// Speed is clamped to 0..5 before it is sent: 7 becomes 5 and -1 becomes 0.
			if (!GoogleEarthCheck())
			{
				return;
			}

			// Limit
			if (speed < 0)
			{
				speed = 0;
			}
			else if (speed > 5)
			{
				speed = 5;
			}

			try
			{
				_ge.AutoPilotSpeed = speed;
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				GoogleEarthError();
			}
			catch (System.NullReferenceException)
			{
				GoogleEarthError();
			}
			catch (System.Exception)
			{
				throw new GoogleEarthException("Could not set Google Earth auto pilot speed.");
			}
		}

		/// <summary>
		/// Sets the position in Google Earth
		/// </summary>
		/// <param name="time">Optional time for playback</param>
		/// <returns></returns>
		public bool SetPosition(double time, bool checkDestination)
		{
			// True means nothing failed, including when nothing was sent (disabled, no readings,
			// or within the refresh interval). False follows an error or finding no matching
			// reading.
			if (!GoogleEarthCheck())
			{
				return true;
			}

			try
			{
				// Make sure we are initialized, and have positions
				if (_gpsPositions.Count == 0)
				{
					return true;
				}

				// Check the refresh rate
				if ((DateTime.Now.Ticks - _lastPositionTime) <
					MainApp.Options.RefreshRate * 10000000.0)
				{
					// RefreshRate is in seconds, and multiplying by 10,000,000 gives ticks. For
					// example, 0.5 s gives 5,000,000 ticks, so a call within half a second of the
					// last send is skipped.
					return true;
				}

				// If we are in follow vehicle mode, see what the distance the camera
				// is moving. Limit per refresh rate adjusted
				if (checkDestination && MainApp.Options.FollowVehiclePlayback)
				{
					// The refresh timer is restarted only once these checks pass, so a skipped
					// call does not delay the next send.
					PointOnTerrainGE terrain = _ge.GetPointOnTerrainFromScreenCoords(0, 0);
					// 5,000,000 * 10 ticks is 5 s. Within 5 s of the last send, the call is
					// skipped while the terrain point at screen 0,0 is more than 0.00005 degrees
					// from the last sent reading, which gives the camera time to arrive. After 5 s
					// the position is sent regardless.
					if (DateTime.Now.Ticks - _lastPositionTime < 5000000 * 10)
					{
						if ((terrain.Latitude < _gpsPositionLast.latitude - 0.00005)
							|| (terrain.Latitude > _gpsPositionLast.latitude + 0.00005)
							|| (terrain.Longitude < _gpsPositionLast.longitude - 0.00005)
							|| (terrain.Longitude > _gpsPositionLast.longitude + 0.00005))
						{
							return true;
						}
					}
				}

				// Save the time we did this
				_lastPositionTime = DateTime.Now.Ticks;

				// The earliest reading at or after time, found as GetPosition finds it.
				GpsPosition position = GetPosition(time);
				if (position != null)
				{
					// Saved so the follow-vehicle check compares the camera against this
					// reading.
					_gpsPositionLast = position;
					return SetPosition(position.latitude, position.longitude, position.heading);
				}
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				GoogleEarthError();
				return false;
			}
			catch (System.NullReferenceException)
			{
				GoogleEarthError();
				return false;
			}
			catch (System.Exception)
			{
				GoogleEarthError();
			}

			return false;
		}

		/// <summary>
		/// Gets the closest GPS position associated with the time parameter
		/// </summary>
		/// <param name="time">Time in seconds</param>
		/// <returns>The position object or null</returns>
		public GpsPosition GetPosition(double time)
		{
			// SetPosition(time) sends the reading found here. Returns null when there are no readings
			// or when the forward scan finds none at or after time.
			try
			{
				// Make sure we are initialized, and have positions
				if (_gpsPositions.Count == 0)
				{
					return null;
				}

				// Determine where to start in the collection
				double totalPositionsTime = _gpsPositions[_gpsPositions.Count-1].time -
					_gpsPositions[0].time;
				// Linear guess at the index, assuming evenly spaced readings. For example, times
				// 100 to 200 with 50 readings and a time of 150 give (50 / 100) * 50 = 25. The
				// scan then starts from that index.
				int startIndex = (int)(((time - _gpsPositions[0].time) / totalPositionsTime)
					* _gpsPositions.Count);

				// Validate
				if (startIndex < 0)
				{
					startIndex = 0;
				}
				else if (startIndex > _gpsPositions.Count - 1)
				{
					startIndex = _gpsPositions.Count - 1;
				}

				// Start from this index and find the position
				// Scans down to the reading whose predecessor is earlier than time (or to the
				// first reading), or up to the first reading at or after it. Either way, the
				// earliest reading at or after time is used, which needs readings in ascending
				// time.
				if (_gpsPositions[startIndex].time >= time)
				{
					for (int i = startIndex; i >= 0; i--)
					{
						if (i == 0 || _gpsPositions[i - 1].time < time)
						{
							return _gpsPositions[i];
						}
					}
				}
				else
				{
					for (int i = startIndex; i < _gpsPositions.Count; i++)
					{
						if (_gpsPositions[i].time >= time)
						{
							return _gpsPositions[i];
						}
					}
				}
			}
			catch (System.Exception)
			{
				GoogleEarthError();
			}

			return null;
		}

		/// <summary>
		/// Function called when the GPS Date Time changes
		/// </summary>
		private void GPS_DateTimeChanged(DateTime dateTime)
		{
			// Requires a prior Add. Updates whichever reading Add created last, even one already
			// stored.
			_gpsPositionToAdd.gpsDateTime = dateTime;
		}
		
		/// <summary>
		/// Called when bearing is received from nmea interperter
		/// </summary>
		/// <param name="bearing">Bearing is degrees</param>
		private void GPS_BearingReceived(double bearing)
		{
			_gpsPositionToAdd.heading = bearing;
		}

		/// <summary>
		/// Called when a GPS position is received from teh nmea interpereter
		/// </summary>
		/// <param name="Lat">Latitude received from the NMEA interpereter</param>
		/// <param name="Lon">Longitude received from the NMEA interpereter</param>
		void GPS_PositionReceived(string Lat, string Lon)
		{
			// Convert NMEA format to decimal format
			_nmea2osg.ParseNMEA(Lat, Lon, 0);
			_gpsPositionToAdd.longitude = _nmea2osg.deciLon;
			_gpsPositionToAdd.latitude = _nmea2osg.deciLat;
			// Stored by reference, so bearing or date events arriving before the next Add still
			// change this stored reading.
			_gpsPositions.Add(_gpsPositionToAdd);
		}

		/// <summary>
		/// Sets the position in Google Earth
		/// </summary>
		/// <param name="latitude">Latitude</param>
		/// <param name="longitude">Longitude</param>
		/// <param name="heading">Heading</param>
		/// <returns>True for success, else false</returns>
		private bool SetPosition(double latitude, double longitude, double heading)
		{
			if (!GoogleEarthCheck())
			{
				return true;
			}

			try
			{
				// Use this for Double to String correctness
				CultureInfo culture = new CultureInfo("");

				// Temp file
				XmlTextWriter xmlOut = new XmlTextWriter(
					MainApp.ApplicationDataDir() + "temp.kml", null);
				xmlOut.Formatting = Formatting.Indented;

				xmlOut.WriteStartDocument();
				xmlOut.WriteStartElement("Document");

				// Heading stuff
				xmlOut.WriteElementString("name", "Lorralia Position");

				// Write the <Placemark>
				xmlOut.WriteStartElement("Placemark");

				// Add a <name> element
				xmlOut.WriteElementString("name", "");

				// Write the <Point> element
				xmlOut.WriteStartElement("Point");
				xmlOut.WriteElementString("coordinates", longitude.ToString(culture) + ","
					+ latitude.ToString(culture));
				xmlOut.WriteEndElement(); // Close the </Point> element

				// Stuff for the camara
				xmlOut.WriteStartElement("LookAt");
				// Follow mode centres the view on the vehicle using the configured range and tilt.
				// Otherwise the camera saved by SetDefaultCameraPosition is reused, and it must
				// have been set.
				if (MainApp.Options.FollowVehiclePlayback)
				{
					xmlOut.WriteElementString("latitude", latitude.ToString(culture));
					xmlOut.WriteElementString("longitude", longitude.ToString(culture));
					xmlOut.WriteElementString("range", MainApp.Options.CameraRange.ToString(culture));
					xmlOut.WriteElementString("tilt", MainApp.Options.CameraTilt.ToString(culture));
				}
				else
				{
					xmlOut.WriteElementString("latitude", _startCameraPos.FocusPointLatitude.ToString(culture));
					xmlOut.WriteElementString("longitude", _startCameraPos.FocusPointLongitude.ToString(culture));
					xmlOut.WriteElementString("range", _startCameraPos.Range.ToString(culture));
					xmlOut.WriteElementString("tilt", _startCameraPos.Tilt.ToString(culture));
					xmlOut.WriteElementString("heading", _startCameraPos.Azimuth.ToString(culture));
				}

				// When GpsHeading is on, the LookAt heading follows the vehicle's bearing.
				if (MainApp.Options.GpsHeading)
				{
					xmlOut.WriteElementString("heading", heading.ToString(culture));
				}

				xmlOut.WriteEndElement(); // Close the </LookAt> element

                xmlOut.WriteEndDocument();
				xmlOut.Close();

				// The document is written to temp.kml first and then copied over position.kml, so
				// the file Google Earth opens is only ever replaced whole.
				File.Copy(MainApp.ApplicationDataDir() + "temp.kml", MainApp.ApplicationDataDir() + POSITION_FILE, true);

				// Refresh file
				_ge.OpenKmlFile(MainApp.ApplicationDataDir() + POSITION_FILE, 1);

				// Set control back to 0
				_fileUpdateErrorCnt = 0;
			}
			catch (System.Runtime.InteropServices.COMException)
			{
				// Do not show the error box, parameters sometimes out of bounds, and the exception
				// sometimes thrown
				return false;
			}
			catch (System.IO.IOException)
			{
				// Counts consecutive IO failures; the count resets after each success. The 21st
				// failure in a row ends with the error prompt, and earlier ones are reported as
				// success.
				if (++_fileUpdateErrorCnt > 20)
				{
					GoogleEarthError();
					return false;
				}

				// Probable opened by Google, will recover on next call
				return true;
			}
			catch (System.NullReferenceException)
			{
				GoogleEarthError();
				return false;
			}
			catch (System.Exception)
			{
				throw new GoogleEarthException("Could not set Google Earth position.");
			}

			return true;
		}

		/// <summary>
		/// Performs basic check to ensure Google Earth should still be started
		/// </summary>
		/// <returns></returns>
		private bool GoogleEarthCheck()
		{
			if (!MainApp.Options.GoogleEarthEnable)
			{
				// When disabled, returns false without any prompt.
				return false;
			}

			if (_ge == null)
			{
				// A missing instance prompts the user to reconnect and returns whether that
				// worked.
				return GoogleEarthError();
			}

			return true;
		}

		/// <summary>
		/// Error was encountered. Display an error to the user.
		/// </summary>
		private bool GoogleEarthError()
		{
			// Prevents a second prompt while one is open. MessageBox.Show pumps messages, so other
			// handlers may call in meanwhile.
			if (_errorDisplayed)
			{
				return false;
			}

			_errorDisplayed = true;
			// Cleared first, so every check fails until Start reconnects.
			_ge = null;

			if (MessageBox.Show("Google Earth is not running or not connected. Start/connect to Google Earth?",
				"Google Earth", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// Start creates a new instance because _ge is null. The flag is cleared afterwards
				// so a later failure can prompt again.
				bool result = Start();

				_errorDisplayed = false;
				return result;
			}
			else
			{
				MessageBox.Show("Google Earth connection error. Can not continue with Google Earth features.",
					"Google Earth Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

				_errorDisplayed = false;
				return false;
			}
		}
	}
}
