/*
 * Maps a diagnostic target byte to a readable module name, with one static table for each vehicle
 * family. Each table row pairs a byte with a flag for whether it applies on a CAN interface, so
 * the same byte can name different modules on different buses. EcuBase holds the shared lookup and
 * a static, process-wide table choice in CurrentEcuType. Each subclass exposes its table through
 * the EcuArray override and through a static GetEcuName wrapper that passes the table to the
 * shared lookup. A lookup scans the rows in order and returns the first name whose byte and bus
 * flag both match, or null.
 */
using System.Windows.Forms;

namespace DynoScan
{
	/// <summary>
	/// One row of a lookup table: the display name, the target byte it answers to, and the bus kind
	/// it belongs to.
	/// </summary>
	public class Ecu
	{
		public string Name;
		public byte VehicleTargetEcu;
		/// <summary>
		/// Compared with whether the active interface counts as CAN: a row marked false matches
		/// only non-CAN interfaces, and a row marked true matches only CAN interfaces.
		/// </summary>
		public bool CanBus;

		public Ecu(string n, byte ecu, bool canBus)
		{
			Name = n;
			VehicleTargetEcu = ecu;
			CanBus = canBus;
		}
	}

	/// <summary>
	/// Root of the per-family tables; its own EcuArray returns null, so only subclass instances
	/// supply a usable table.
	/// </summary>
	public class EcuBase
	{
		/// <summary>
		/// Static and shared by all callers. It starts as an instance of the first table class
		/// below, and assigning another subclass instance changes which table EcuArray returns
		/// through it.
		/// </summary>
		public static EcuBase CurrentEcuType = new ToyotaEcu();

		public virtual Ecu[] EcuArray
		{
			// This null must not be passed to GetEcuName, whose loop reads ecus.Length.
			get{return null;}
		}

		/// <summary>
		/// A linear first-match search. The bus kind comes from the interface type, and a row
		/// matches only when both its byte and its CanBus flag equal the request. Example with the
		/// first family table: byte 0xE0 on a CAN interface resolves to "Engine EFI / CSS (Cruise
		/// Control)", while on a non-CAN interface it stops earlier at "TDS (Theft Detection
		/// System)".
		/// </summary>
		public static string GetEcuName(Ecu[] ecus, byte ecu, DynoScanCommon.InterfaceType type)
		{
			for(int i=0; i < ecus.Length; i++) {
				// h stays false unless SIO reports this interface type as CAN.
				bool h = false;
				if(DynoScanCommon.SIO.Instance().IsInterfaceCAN(type)) h = true;
				// If two rows share a byte and bus flag, the earlier row wins because the loop
				// returns at the first match.
				if(ecus[i].VehicleTargetEcu == ecu && ecus[i].CanBus == h)
					return ecus[i].Name;
			}
			// Null means that no row matched, for example a byte absent from the table or present
			// only under the other bus flag. Callers receive null rather than a placeholder name.
			return null;
		}
	}

	public class ToyotaEcu : EcuBase
	{
		/// <summary>
		/// Non-CAN rows come first, then CAN rows. Lookup is by matching, not by position, so the
		/// row for 0x03 placed mid-list is found like any other.
		/// </summary>
		public static Ecu[] Ecus = new Ecu[] { 
												 new Ecu("Engine / Climate Control System / Immobilizer", 0x10, false),
												 new Ecu("Engine / Climate Control System / Immobilizer", 0x13, false),
												 new Ecu("Engine Stop And Go", 0x15, false),
												 new Ecu("Hybrid Vehicle", 0x16, false),
												 new Ecu("Transmission", 0x18, false),
												 new Ecu("4WD (4-Wheel Drive)", 0x1A, false),
												 new Ecu("T/M Control", 0x1C, false),
												 new Ecu("ABS (Antilock Brake System)", 0x29, false),
												 new Ecu("TPWS (Tire Pressure Warning System)", 0x2A, false),
												 new Ecu("EMPS / EHPS (Electric Motor Assisted Power Steering)", 0x32, false),
												 new Ecu("VRGS (Variable Gear Ratio Steering)", 0x03, false),
												 new Ecu("EMS (Electromagnetic Suspension) / AHC (Active Height Control)", 0x38, false),
												 new Ecu("KDSS", 0x3B, false),
												 new Ecu("Body / Gateway", 0x40, false),
												 new Ecu("Body No 2", 0x43, false),
												 new Ecu("Steering Pad", 0x49, false),
												 new Ecu("Body No 3", 0x4C, false),
												 new Ecu("Body No 4", 0x4F, false),
												 new Ecu("Body No 5", 0x51, false),
												 new Ecu("AVC-LAN Adopter", 0x52, false),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, false),
												 new Ecu("OCC (Occupant Detect)", 0x5B, false),
												 new Ecu("Pre-Crash Safety", 0x5D, false),
												 new Ecu("Meter", 0x62, false),
												 new Ecu("Clearance Sonar", 0x67, false),
												 new Ecu("AFS (Adaptive Front Lighting System)", 0x70, false),
												 new Ecu("Passenger Seat", 0x80, false),
												 new Ecu("Rear Right Seat", 0x83, false),
												 new Ecu("Rear Left Seat", 0x85, false),
												 new Ecu("Right Rear Seat Switch", 0x86, false),
												 new Ecu("Air-Conditioning", 0x98, false),
												 new Ecu("Driver Door", 0xA1, false),
												 new Ecu("Passenger Door", 0xA2, false),
												 new Ecu("Rear Right Door", 0xA4, false),
												 new Ecu("Rear Left Door", 0xA7, false),
												 new Ecu("Tilt And Telescoping Steering Wheel", 0xA8, false),
												 new Ecu("Driver Seat", 0xAB, false),
												 new Ecu("Side Sunroof", 0xAD, false),
												 new Ecu("Mirror / Mirror Right", 0xAE, false),
												 new Ecu("Rain Sensor", 0xB0, false),
												 new Ecu("Combination Switch", 0xB3, false),
												 new Ecu("Smart Key", 0xB5, false),
												 new Ecu("Back Door", 0xB9, false),
												 new Ecu("Retractable Hardtop", 0xBC, false),
												 new Ecu("Immobilizer / Steering Lock", 0xC1, false),
												 new Ecu("Battery", 0xD5, false),
												 new Ecu("Wiper", 0xD6, false),
												 new Ecu("Mirror Left", 0xDF, false),
												 new Ecu("TDS (Theft Detection System)", 0xE0, false),
												 new Ecu("Power Source Control", 0xE9, false),
												 new Ecu("Master Switch", 0xEC, false),

												 new Ecu("Engine EFI / CSS (Cruise Control)", 0xE0, true),
												 new Ecu("ECT (Electronically Controlled Transmission)", 0xE1, true),
												 new Ecu("Hybrid Vehicle / CCS (Cruise Control)", 0xE2, true),
												 new Ecu("Hybrid Vehicle Battery", 0xE3, true)

											};

		/// <summary>
		/// Returns the static array itself, not a copy, so a change made through it affects every
		/// later lookup on this class.
		/// </summary>
		public override Ecu[] EcuArray
		{
			get{return Ecus;}
		}

		/// <summary>
		/// Searches only this class's table, whatever CurrentEcuType holds. It is an overload
		/// beside the inherited three-argument method, not a replacement for it.
		/// </summary>
		public static string GetEcuName(byte ecu, DynoScanCommon.InterfaceType type)
		{
			return GetEcuName(Ecus, ecu, type);
		}
	}

	public class GmEcu : EcuBase {
		/// <summary>
		/// Every module appears once per bus with the same byte, so here the bus flag rarely
		/// changes the result; 0x28 and 0x29 both resolve to an ABS row on either bus.
		/// </summary>
		public static Ecu[] Ecus = new Ecu[] {
												 new Ecu("Engine EFI", 0x10, false),
												 new Ecu("ABS (Antilock Brake System)", 0x28, false),
												 new Ecu("ABS (Antilock Brake System)", 0x29, false),
												 new Ecu("BCM (Body Control Module)", 0x40, false),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, false),
												 new Ecu("IPC (Instrument Panel Cluster)", 0x60, false),
												 new Ecu("HUD (Heads Up Display)", 0x62, false),
												 new Ecu("Radio", 0x80, false),
												 new Ecu("Immobilizer", 0xC0, false),
												 new Ecu("Engine EFI", 0x10, true),
												 new Ecu("ABS (Antilock Brake System", 0x28, true),
												 new Ecu("ABS (Antilock Brake System", 0x29, true),
												 new Ecu("BCM (Body Control Module)", 0x40, true),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, true),
												 new Ecu("IPC (Instrument Panel Cluster)", 0x60, true),
												 new Ecu("HUD (Heads Up Display)", 0x62, true),
												 new Ecu("Radio", 0x80, true),
												 new Ecu("Immobilizer", 0xC0, true)
											 };

		public override Ecu[] EcuArray
		{
			get{return Ecus;}
		}

		/// <summary>
		/// Same wrapper pattern as above, bound to this class's table.
		/// </summary>
		public static string GetEcuName(byte ecu, DynoScanCommon.InterfaceType type)
		{
			return GetEcuName(Ecus, ecu, type);
		}
	}

	public class NissanEcu : EcuBase {
		/// <summary>
		/// Four modules, each with the same byte on both buses; for example 0x18 gives the
		/// transmission row whether or not the interface is CAN.
		/// </summary>
		public static Ecu[] Ecus = new Ecu[] {
												 new Ecu("ECM (Engine Control Module)", 0x10, false),
												 new Ecu("ATCU / TCM (Transmission)", 0x18, false),
												 new Ecu("ABS (Antilock Brake System)", 0x28, false),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, false),
												 new Ecu("ECM (Engine Control Module)", 0x10, true),
												 new Ecu("ATCU / TCM (Transmission)", 0x18, true),
												 new Ecu("ABS (Antilock Brake System)", 0x28, true),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, true)
											 };

		public override Ecu[] EcuArray
		{
			get{return Ecus;}
		}

		/// <summary>
		/// Bytes outside the four listed ones, such as 0x40, return null from this wrapper.
		/// </summary>
		public static string GetEcuName(byte ecu, DynoScanCommon.InterfaceType type)
		{
			return GetEcuName(Ecus, ecu, type);
		}
	}

	public class FordEcu : EcuBase {
		/// <summary>
		/// The non-CAN and CAN halves use different byte assignments. Without CAN, byte 0x60 has
		/// two rows and the lookup returns the first, "Hybrid Electronic Cluster"; with CAN the
		/// same byte gives "Anti-Lock Brake / Traction Control Module".
		/// </summary>
		public static Ecu[] Ecus = new Ecu[] {
												 new Ecu("Powertrain Control Module", 0x10, false),
												 new Ecu("Next Generation Speed Control Module", 0x13, false),
												 new Ecu("Fuel Control Module", 0x16, false),
												 new Ecu("4x4 Control Module", 0x19, false),
												 new Ecu("Air Suspension / Vehicle Dynamics", 0x20, false),
												 new Ecu("ABS (Antilock Brake System)", 0x28, false),
												 new Ecu("Remote Anti-Theft / Personality Module", 0x48, false),
												 new Ecu("Rear Electronic Module", 0x50, false),
												 new Ecu("Generic Electric Module", 0x52, false),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, false),
												 new Ecu("Hybrid Electronic Cluster", 0x60, false),
												 new Ecu("Fire Suppression System Module", 0x60, false),
												 new Ecu("Message Center", 0x61, false),
												 new Ecu("Navigation System", 0x68, false),
												 new Ecu("Overhead Trip Computer", 0x6A, false),
												 new Ecu("Lighting Control Module", 0x70, false),
												 new Ecu("Audio Control Module", 0x80, false),
												 new Ecu("Cellular Phone Module", 0x90, false),
												 new Ecu("Remote Emergency Satellite Cellular Unit", 0x91, false),
												 new Ecu("Electronic Automatic Temperature Control", 0x98, false),
												 new Ecu("Driver Climate-Control Seat Module", 0x9C, false),
												 new Ecu("Passenger Climate-Control Seat Module", 0x9D, false),
												 new Ecu("Drivers Door Module", 0xA0, false),
												 new Ecu("Drivers Seat Module", 0xA2, false),
												 new Ecu("Passenger Front Seat Module", 0xA6, false),
												 new Ecu("Liftgate / Trunk Module", 0xAF, false),
												 new Ecu("Left Power Sliding Door Module", 0xB0, false),
												 new Ecu("Right Power Sliding Door Module", 0xB1, false),
												 new Ecu("Parking Aid Module", 0xB2, false),
												 new Ecu("Passive Anti-Theft System", 0xC0, false),
												 new Ecu("Security Module", 0xC1, false),
												 new Ecu("Steering Column Locking Module", 0xC3, false),
												 new Ecu("Tire Pressure Monitor", 0xDA, false),
												 new Ecu("Supplemental Restraint System", 0xDC, false),
												 new Ecu("Anti-Lock Brake / Trackion Control Module", 0xE7, false),

												 new Ecu("Instrument Cluster", 0x20, true),
												 new Ecu("Vehicle Dynamics Module", 0x21, true),
												 new Ecu("Generic Electronic Module", 0x26, true),
												 new Ecu("Audio Control Module", 0x27, true),
												 new Ecu("Electronic-Controlled Power Steering", 0x30, true),
												 new Ecu("Electronic Automatic Temperature Control", 0x33, true),
												 new Ecu("Parking Aid Module", 0x36, true),
												 new Ecu("Restraint Control Module", 0x37, true),
												 new Ecu("Drivers Door Module", 0x40, true),
												 new Ecu("Drivers Front Seat Module", 0x44, true),
												 new Ecu("Battery Control Module", 0x45, true),
												 new Ecu("Tire Pressure Monitor", 0x51, true),
												 new Ecu("Vehicle Security Module", 0x55, true),
												 new Ecu("Trailer Brake Control Module", 0x57, true),
												 new Ecu("Anti-Lock Brake / Traction Control Module", 0x60, true),
												 new Ecu("4x4 Control Module", 0x61, true),
												 new Ecu("Occupant Classification System Module", 0x65, true),
												 new Ecu("Rear Seat Entertainment Module", 0x71, true),
												 new Ecu("Liftgate / Trunk Module", 0x75, true),
												 new Ecu("Driver Climate-Control Module", 0x76, true),
												 new Ecu("Satellite Digital Audio Receiver System", 0x82, true),
												 new Ecu("Powertrain Control Module", 0xE0, true),
												 new Ecu("Transmission Control Module", 0xE1, true),
												 new Ecu("Alternative Fuel Control Module", 0xE5, true)
											 };

		/// <summary>
		/// Hands out the same static table that the wrapper below searches.
		/// </summary>
		public override Ecu[] EcuArray
		{
			get{return Ecus;}
		}

		/// <summary>
		/// A given byte can resolve differently here than through another family's wrapper; 0x40 is
		/// the drivers door module on CAN in this table.
		/// </summary>
		public static string GetEcuName(byte ecu, DynoScanCommon.InterfaceType type)
		{
			return GetEcuName(Ecus, ecu, type);
		}
	}

	public class MazdaEcu : EcuBase {
		/// <summary>
		/// As in the previous table, the bus changes what a byte means. 0x60 is "Instrument
		/// Cluster" on a non-CAN interface but the anti-lock brake module on CAN, and 0x20 matches
		/// only on CAN.
		/// </summary>
		public static Ecu[] Ecus = new Ecu[] {
												 new Ecu("Powertrain Control Module", 0x10, false),
												 new Ecu("Air Conditioning / Cruise Control", 0x11, false),
												 new Ecu("Transmission Control Module", 0x18, false),
												 new Ecu("4x4 Control Module", 0x19, false),
												 new Ecu("ABS (Antilock Brake System)", 0x28, false),
												 new Ecu("Remote Anti-Theft / Personality Module", 0x48, false),
												 new Ecu("Generic Electric Module", 0x52, false),
												 new Ecu("Airbag / SRS (Supplemental Restraint System)", 0x58, false),
												 new Ecu("Instrument Cluster", 0x60, false),
												 new Ecu("Parking Aid Module", 0xB2, false),
												 new Ecu("Passive Anti-Theft System", 0xC0, false),
												 new Ecu("Security Module", 0xC1, false),
												 new Ecu("Tire Pressure Monitor", 0xDA, false),

												 new Ecu("Instrument Cluster", 0x20, true),
												 new Ecu("Generic Electronic Module", 0x26, true),
												 new Ecu("Electronic-Controlled Power Steering", 0x30, true),
												 new Ecu("Remote Keyless Entry", 0x31, true),
												 new Ecu("Electronic Automatic Temperature Control", 0x33, true),
												 new Ecu("Restraint Control Module", 0x37, true),
												 new Ecu("Tire Pressure Monitor", 0x51, true),
												 new Ecu("Anti-Lock Brake / Traction Control Module", 0x60, true),
												 new Ecu("4x4 Control Module", 0x61, true),
												 new Ecu("Powertrain Control Module", 0xE0, true),
												 new Ecu("Transmission Control Module", 0xE1, true)
											 };

		/// <summary>
		/// Returns the shared static array, like the other overrides.
		/// </summary>
		public override Ecu[] EcuArray
		{
			get{return Ecus;}
		}

		/// <summary>
		/// Looks only in this table: a byte that appears only in another family's table, such as
		/// 0xE5, returns null here.
		/// </summary>
		public static string GetEcuName(byte ecu, DynoScanCommon.InterfaceType type)
		{
			return GetEcuName(Ecus, ecu, type);
		}
	}
}
