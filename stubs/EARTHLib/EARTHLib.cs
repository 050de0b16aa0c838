// Stand-in for EARTHLib, the COM API of Google Earth: a host program and 3-D renderer that cannot run here.
// This plain stand-in acts as a Google Earth that is installed but has no window (GetMainHwnd is 0):
// OpenKmlFile reads the KML file the program wrote and moves the camera to its LookAt, so the camera and
// the terrain point under the screen centre follow what the program sends. A file that is missing or is
// not XML fails with a COMException, as the COM server reports a failed call.
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;

namespace EARTHLib
{
	public interface ApplicationGE
	{
		int VersionMajor { get; }
		int VersionMinor { get; }
		double AutoPilotSpeed { get; set; }
		int IsInitialized();
		int GetMainHwnd();
		void OpenKmlFile(string fileName, int suppressMessages);
		CameraInfoGE GetCamera(int considerTerrain);
		PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screenX, double screenY);
	}

	public interface CameraInfoGE
	{
		double FocusPointLatitude { get; set; }
		double FocusPointLongitude { get; set; }
		double Range { get; set; }
		double Tilt { get; set; }
		double Azimuth { get; set; }
	}

	public interface PointOnTerrainGE
	{
		double Latitude { get; }
		double Longitude { get; }
	}

	public class CameraInfoGEClass : CameraInfoGE
	{
		public double FocusPointLatitude { get; set; }
		public double FocusPointLongitude { get; set; }
		public double Range { get; set; }
		public double Tilt { get; set; }
		public double Azimuth { get; set; }
	}

	public class PointOnTerrainGEClass : PointOnTerrainGE
	{
		public double Latitude { get; set; }
		public double Longitude { get; set; }
	}

	public class ApplicationGEClass : ApplicationGE
	{
		const double MetresPerDegree = 111320.0;

		// Starts looking down on the whole globe from 10,000 km.
		private CameraInfoGEClass camera = new CameraInfoGEClass { Range = 10000000.0 };
		private double autoPilotSpeed = 1.0;

		public int VersionMajor { get { return 4; } }
		public int VersionMinor { get { return 3; } }

		/// <summary>Speed of the flight to a new view, 0 to 5; without a renderer the view arrives at once.</summary>
		public double AutoPilotSpeed
		{
			get { return autoPilotSpeed; }
			set { autoPilotSpeed = Math.Max(0.0, Math.Min(5.0, value)); }
		}

		public int IsInitialized()
		{
			return 1;
		}

		public int GetMainHwnd()
		{
			return 0;
		}

		public void OpenKmlFile(string fileName, int suppressMessages)
		{
			XmlDocument kml = new XmlDocument();
			try
			{
				kml.Load(fileName);
			}
			catch (Exception ex)
			{
				throw new COMException("Could not open KML file " + fileName + ": " + ex.Message);
			}
			XmlNode lookAt = kml.SelectSingleNode("//*[local-name()='LookAt']");
			if (lookAt == null)
			{
				return;
			}
			camera = new CameraInfoGEClass
			{
				FocusPointLatitude = Read(lookAt, "latitude", camera.FocusPointLatitude),
				FocusPointLongitude = Read(lookAt, "longitude", camera.FocusPointLongitude),
				Range = Read(lookAt, "range", camera.Range),
				Tilt = Read(lookAt, "tilt", camera.Tilt),
				Azimuth = Read(lookAt, "heading", camera.Azimuth)
			};
		}

		public CameraInfoGE GetCamera(int considerTerrain)
		{
			return new CameraInfoGEClass
			{
				FocusPointLatitude = camera.FocusPointLatitude,
				FocusPointLongitude = camera.FocusPointLongitude,
				Range = camera.Range,
				Tilt = camera.Tilt,
				Azimuth = camera.Azimuth
			};
		}

		/// <summary>
		/// Screen coordinates run from -1 to 1 with 0,0 at the centre, which is the camera's focus
		/// point. Other points are placed on flat ground seen straight down with a 60 degree field.
		/// </summary>
		public PointOnTerrainGE GetPointOnTerrainFromScreenCoords(double screenX, double screenY)
		{
			double halfView = camera.Range * Math.Tan(Math.PI / 6.0);
			double latitude = camera.FocusPointLatitude + screenY * halfView / MetresPerDegree;
			double cosLat = Math.Max(0.01, Math.Cos(camera.FocusPointLatitude * Math.PI / 180.0));
			double longitude = camera.FocusPointLongitude + screenX * halfView / (MetresPerDegree * cosLat);
			return new PointOnTerrainGEClass { Latitude = latitude, Longitude = longitude };
		}

		private static double Read(XmlNode parent, string name, double fallback)
		{
			XmlNode node = parent.SelectSingleNode("*[local-name()='" + name + "']");
			double value;
			if (node != null && double.TryParse(node.InnerText, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return fallback;
		}
	}
}
