/*
 * Checks whether a string can be a VIN, and maps its leading characters to a vehicle make.
 * IsVinValid looks only at null, length and the first character. GetMake does not call it and has
 * no length check of its own, so a two-character "JT" already returns TOYOTA. GetMake tests its
 * prefix lists in a fixed order (Toyota, Nissan, GM, Ford, Mazda) and returns the first make that
 * matches, so where lists overlap the earlier block decides. "4F..." gives FORD although the Mazda
 * list also has 4F, "5Y2SP..." gives TOYOTA while "5Y2AB..." gives GM, and "1NX..." gives TOYOTA
 * while "1N4..." gives NISSAN. Null, empty or unmatched input returns UNKNOWN.
 */
using System;
using DynoScanCommon;

namespace DynoScan
{
    /// <summary>
    /// Has only static members and keeps no state, so both methods are called on the type without
    /// creating an instance.
    /// </summary>
    public class VIN
    {
        /// <summary>
        /// Returns false for null, for any string shorter than 17 characters, or when the first
        /// character's code is 0x7B or higher. Longer strings are accepted and characters after the
        /// first are never inspected. For example, an 18-character string of capital letters
        /// passes, while a 17-character string starting with '{' (0x7B) fails.
        /// </summary>
        public static bool IsVinValid(string vin)
        {
            //Quit if null
            if (vin == null) return false;

            //Check the length of the vin
            if (vin.Length < 17) return false;

            //Check for invalid VIN containing a non-ASCII character
            if ( vin[0] >= 0x7B )
                return false;

            // Getting here means only the three checks above passed; no character set, check digit
            // or make is verified, so a string of 17 digits returns true.
            return true;
        }

        /// <summary>
        /// Gets the make of the vehicle
        /// </summary>
        public static Vehicle.Make GetMake(string vin)
        {
            //Quit if null
            if (vin == null) return Vehicle.Make.UNKNOWN;

            #region Toyota
            //Make sure this is a valid Toyota VIN
            if (vin.IndexOf("JT") == 0
                || vin.IndexOf("1NX") == 0
                || vin.IndexOf("2T") == 0
                || vin.IndexOf("3T") == 0
                || vin.IndexOf("4T") == 0
                || vin.IndexOf("5T") == 0
                || vin.IndexOf("6T") == 0
                || vin.IndexOf("8AJ") == 0
                || vin.IndexOf("93R") == 0
                || vin.IndexOf("AHT") == 0
                || vin.IndexOf("JT") == 0
                || vin.IndexOf("MR0") == 0
                || vin.IndexOf("5Y2SP") == 0
                || vin.IndexOf("NMT") == 0)
            {
                //Toyota
                return Vehicle.Make.TOYOTA;
            }
            #endregion
            #region Nissan
            //Make sure this is a valid Nissan Vin
            if (vin.IndexOf("1N") == 0
                || vin.IndexOf("3N") == 0
                || vin.IndexOf("4N1") == 0
                || vin.IndexOf("4N2") == 0
                || vin.IndexOf("5N1") == 0
                || vin.IndexOf("JN") == 0
                || vin.IndexOf("5N3") == 0
                || vin.IndexOf("JNK") == 0     //Infiniti
                || vin.IndexOf("JNR") == 0     //Infiniti
                || vin.IndexOf("JNX") == 0     //Infiniti
                || vin.IndexOf("MNT") == 0
                || vin.IndexOf("SJN") == 0
                || vin.IndexOf("VSK") == 0)
            {
                //Nissan
                return Vehicle.Make.NISSAN;
            }
            #endregion
            #region GM
            //Make sure this is a valid GM Vin
            if (vin.IndexOf("1G") == 0
                || vin.IndexOf("1Y1") == 0
                || vin.IndexOf("2C1") == 0     //Chevrolet
                || vin.IndexOf("2CK") == 0     //Chevrolet
                || vin.IndexOf("2CN") == 0     //Chevrolet
                || vin.IndexOf("2G") == 0
                || vin.IndexOf("3G") == 0
                || vin.IndexOf("4G1") == 0
                || vin.IndexOf("4G2") == 0     //Buick
                || vin.IndexOf("4GD") == 0
                || vin.IndexOf("4KB") == 0     //GMC
                || vin.IndexOf("4KD") == 0     //GMC
                || vin.IndexOf("5GA") == 0
                || vin.IndexOf("5GR") == 0     //Hummer
                || vin.IndexOf("5GT") == 0     //Hummer
                || vin.IndexOf("5GZ") == 0     //Saturn
                || vin.IndexOf("5Y2") == 0
                || vin.IndexOf("6G1") == 0     //Pontiac
                || vin.IndexOf("6G2") == 0     //Pontiac
                || vin.IndexOf("6H") == 0
                || vin.IndexOf("8AG") == 0
                || vin.IndexOf("8GG") == 0
                || vin.IndexOf("9BG") == 0
                || vin.IndexOf("J81") == 0
                || vin.IndexOf("J8B") == 0
                || vin.IndexOf("J8D") == 0
                || vin.IndexOf("J8Z") == 0
                || vin.IndexOf("JG1") == 0
                || vin.IndexOf("JG7") == 0
                || vin.IndexOf("JGC") == 0
                || vin.IndexOf("KL1") == 0
                || vin.IndexOf("KL2") == 0
                || vin.IndexOf("W06") == 0)
            {
                //GM
                return Vehicle.Make.GM;
            }
            #endregion
            #region Ford
            //Make sure this is a valid Ford VIN
            if (vin.IndexOf("1F") == 0
                || vin.IndexOf("2F") == 0
                || vin.IndexOf("3F") == 0
                || vin.IndexOf("4F") == 0
                || vin.IndexOf("6F") == 0
                || vin.IndexOf("8AF") == 0
                || vin.IndexOf("9BF") == 0
                || vin.IndexOf("VS6") == 0
                || vin.IndexOf("WF0") == 0
                || vin.IndexOf("1Z") == 0
                || vin.IndexOf("JC2") == 0
                || vin.IndexOf("1L") == 0      //Lincoln
                || vin.IndexOf("5L") == 0      //Lincoln
                || vin.IndexOf("1M") == 0      //Mercury
                || vin.IndexOf("KNJ") == 0
                || vin.IndexOf("MNB") == 0
                || vin.IndexOf("LVS") == 0     //Changan Automobile
                || vin.IndexOf("NM0") == 0     //Turkey
                || vin.IndexOf("2FM") == 0
                || vin.IndexOf("3L") == 0      //Mexico
                || vin.IndexOf("2L") == 0
                || vin.IndexOf("3M") == 0      //Mexico       
                || vin.IndexOf("2M") == 0
                || vin.IndexOf("1M") == 0
                || vin.IndexOf("AFA") == 0)    //South Africa
            {
                //Ford
                return Vehicle.Make.FORD;
            }
            #endregion
            #region Mazda
            //Make sure this is a valid Mazda VIN
            if (vin.IndexOf("JM") == 0
                || vin.IndexOf("1YV") == 0
                || vin.IndexOf("4F") == 0
                || vin.IndexOf("PE3") == 0
                || vin.IndexOf("MM8") == 0)    //Thailand
            {
                //Mazda
                return Vehicle.Make.MAZDA;
            }
            #endregion

            //Unknown make
            return Vehicle.Make.UNKNOWN;
        }
    }
}
