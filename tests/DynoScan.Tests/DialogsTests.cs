using System;
using System.ComponentModel;
using System.Data;
using DynoScan;
using Xunit;

namespace DynoScan.Tests
{
	public class DialogsTests
	{
		[Fact]
		public void CodeSearchListsEveryDefinitionAndSaysWhenNoneIsFound()
		{
			using (CodeSearch form = new CodeSearch())
			{
				// Typed in lower case with blanks: the generic table holds P0335 and P0335-1.
				Assert.Equal(2, form.Search(" p0335 "));
				// Definitions is taken once here and read again after the second search, so Search
				// refills this same table rather than replacing it.
				DataTable rows = form.Definitions;
				Assert.Equal(2, rows.Rows.Count);
				Assert.Equal("Generic", rows.Rows[0][0]);
				Assert.Equal("Crankshaft Position Sensor A Circuit Malfunction", rows.Rows[0][1]);
				Assert.Equal("Generic", rows.Rows[1][0]);

				Assert.Equal(0, form.Search("P3999"));
				Assert.Equal(1, rows.Rows.Count);
				// A miss returns 0 but still leaves one row, holding the not-found text, rather
				// than an empty table.
				Assert.Equal(DynoScanStrings.Strings.GetString("IDS_DTC_NOT_FOUND"), rows.Rows[0][1]);
			}
		}

		[Fact]
		public void GearRatioFromRpmSpeedAndTireSize()
		{
			// 225/60R16 is 26.63 in across; 2000 rpm at 60 mph gives 2000 * 26.63 / (60 * 336.1).
			Assert.Equal(2.641, GearRatio.ComputeGearRatio(2000, 60, 225, 60, 16), 2);
			// Standing still there is no ratio to compute.
			Assert.Equal(0, GearRatio.ComputeGearRatio(2000, 0, 225, 60, 16));
		}

		[Fact]
		public void GgaAndRmcSentencesGivePositionHeadingAndTime()
		{
			GE.GoogleEarth earth = new GE.GoogleEarth();

			GE.GpsPosition gga = earth.Add("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*47", 1.0);
			// Position is degrees then minutes: 4807.038 is 48 + 7.038 / 60 = 48.1173, and
			// 01131.000 is 11 + 31 / 60.
			Assert.Equal(48.1173, gga.latitude, 4);
			Assert.Equal(11.516667, gga.longitude, 6);

			GE.GpsPosition rmc = earth.Add("$GPRMC,123519,A,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W*6A", 2.0);
			Assert.Equal(48.1173, rmc.latitude, 4);
			Assert.Equal(84.4, rmc.heading, 6);
			// 123519 and 230394 are hhmmss and ddmmyy, and the two-digit year 94 is read as 1994.
			Assert.Equal(new DateTime(1994, 3, 23, 12, 35, 19, DateTimeKind.Utc), rmc.gpsDateTime);

			// South and west are negative.
			GE.GpsPosition south = earth.Add("$GPRMC,000000,A,3351.000,S,15112.000,W,0.0,0.0,010105,,", 3.0);
			// This sentence has no checksum and is still taken; 3351.000 S is -(33 + 51 / 60) =
			// -33.85.
			Assert.Equal(-33.85, south.latitude, 6);
			Assert.Equal(-151.2, south.longitude, 6);

			Assert.Equal(3, earth.GpsPositionCollection.Count);
		}

		[Fact]
		public void SentenceWithBadChecksumOrWithoutFixAddsNoPosition()
		{
			GE.GoogleEarth earth = new GE.GoogleEarth();
			// Only the checksum differs from the accepted sentence in the other test (48 against
			// 47).
			earth.Add("$GPGGA,123519,4807.038,N,01131.000,E,1,08,0.9,545.4,M,46.9,M,,*48", 1.0);
			// Fix quality 0: no fix.
			earth.Add("$GPGGA,123519,4807.038,N,01131.000,E,0,00,,,M,,M,,", 2.0);
			// Status V: no valid fix.
			earth.Add("$GPRMC,123519,V,4807.038,N,01131.000,E,022.4,084.4,230394,003.1,W", 3.0);
			Assert.Equal(0, earth.GpsPositionCollection.Count);
		}

		[Fact]
		public void LicenceAndMakeKeysAreRefusedWithoutAValidKey()
		{
			Assert.Throws<LicenseException>(() => LicenseManager.Validate(typeof(MainForm)));
			Assert.False(ProductRegistrationKeys.KeyValid("Toyota"));
		}
	}
}
