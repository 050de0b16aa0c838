/*
 * An 8-byte OBD message with its length and comm type, plus a conversion into the unmanaged ObdMsg
 * layout.
 */
using System;
using System.Runtime.InteropServices;

namespace DynoScanCommon
{
	public class ObdMsg
	{
		public byte[] msg;
		public int length;
		public CommType commType;

		public ObdMsg()
		{
			msg = new byte[8];
			commType = CommType.GENERIC;
		}

		public unsafe static void Convert(ObdMsg s, Unmanaged.ObdMsg* d)
		{
			d->commType = System.Convert.ToInt32(s.commType);
			d->length = s.length;
			IntPtr p = new System.IntPtr(d);
			// Always copies 8 bytes whatever length says; a msg array shorter than 8 makes
			// Marshal.Copy throw.
			Marshal.Copy(s.msg, 0, p, 8);
		}
	}
}
