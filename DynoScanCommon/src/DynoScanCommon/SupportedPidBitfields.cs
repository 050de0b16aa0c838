/*
 * Managed copy of a native supported-PID record: a mode byte, an ECU address, and eight PID
 * bitmaps, each with a valid flag. The two CopyTo overloads move these fields to and from the
 * native record at fixed byte offsets, so the offsets must match that layout.
 */
namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for SupportedPidBitfields.
	/// </summary>
	public class SupportedPidBitfields
	{ 
		public uint[] PIDs;
		public byte ecuAddr;
		public byte mode;
		public bool[] valid;

		/// <summary>
		/// Starts as mode 0x01, address 0, all eight bitmaps 0 and all flags false. The loop
		/// repeats zeroing that the new arrays already have.
		/// </summary>
		public SupportedPidBitfields()
		{
			mode = 0x01;
			ecuAddr = 0;
			int i = 0;
			PIDs = new uint[MANAGED_MAX_PID_GROUPS];
			PIDs.Initialize();
			valid = new bool[MANAGED_MAX_PID_GROUPS];
			valid.Initialize();
			do
			{
				PIDs[i] = 0;
				valid[i] = false;
				i++;
			}while(i!=MANAGED_MAX_PID_GROUPS);
		}

		public const int MANAGED_MAX_USED_PID = 135;
		public const int MANAGED_MAX_USED_SUB_ID = 32;
		public const int MANAGED_MAX_PID_GROUPS = 8;

		/// <summary>
		/// Reads this layout: mode at byte 0, ecuAddr at byte 1, eight 4-byte PID words at bytes 2
		/// to 33, and eight valid bytes at 34 to 41. Any nonzero valid byte reads as true.
		/// </summary>
		public static unsafe void  CopyTo( Unmanaged.SupportedPidBitfields* src, SupportedPidBitfields  dest )
		{
			dest.ecuAddr = *((byte*)src+ 1);
			dest.mode =     *((byte*)src);
			
			byte* validSrc = (byte*)src + 34;
			for (int i = 0; i < dest.valid.Length; i++)
				dest.valid[i] = validSrc[i] != 0;
			uint* pidsSrc = (uint*)((byte*)src + 2);
			for (int i = 0; i < dest.valid.Length; i++)
				dest.PIDs[i] = pidsSrc[i];
		}
		/// <summary>
		/// Writes the same layout in the other direction, storing true as 1 and false as 0. dest
		/// must point to a record with room for bytes 0 to 41.
		/// </summary>
		public static unsafe void  CopyTo( SupportedPidBitfields src, Unmanaged.SupportedPidBitfields* dest )
		{
			*((byte*)dest+ 1) =   src.ecuAddr;
			*((byte*)dest) =       src.mode;
			
			byte* validDest = (byte*)dest + 34;
			for (int i = 0; i < src.valid.Length; i++)
				validDest[i] = (byte)(src.valid[i] ? 1 : 0);
			
			uint* pidsDest = (uint*)((byte*)dest + 2);
			for (int i = 0; i < src.PIDs.Length; i++)
				pidsDest[i] = src.PIDs[i];
		}
	} // end of class SupportedPidBitfields
} // end of namespace DynoScanCommon
