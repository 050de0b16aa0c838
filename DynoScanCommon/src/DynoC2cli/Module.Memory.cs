using System;
using System.Runtime.InteropServices;

/// <summary>
/// The native functions the wrappers call, under the names they call them by. Other areas of the
/// native layer add their functions in partial pieces of their own (each declared unsafe).
/// </summary>
public static unsafe partial class Module
{
	/// <summary>Fuel-trim parse mode: true reads two trim bytes per PID (BYTE_2_MODE).</summary>
	public static bool bfx;

	/// <summary>operator new: zeroed memory from the process heap.</summary>
	public static void* @new(uint size)
	{
		IntPtr p = Marshal.AllocHGlobal((int)size);
		Zero((byte*)p, size);
		return (void*)p;
	}

	/// <summary>operator delete; null is ignored.</summary>
	public static void delete(void* p)
	{
		if (p != null)
			Marshal.FreeHGlobal((IntPtr)p);
	}

	/// <summary>malloc.</summary>
	public static void* geo(uint size)
	{
		return @new(size);
	}

	/// <summary>free.</summary>
	public static void gej(void* p)
	{
		delete(p);
	}

	/// <summary>strncpy: copies at most count characters and pads the rest with zeros; the copy
	/// is not terminated when the source fills all count characters.</summary>
	public static sbyte* strncpy(sbyte* dest, sbyte* src, uint count)
	{
		uint i = 0;
		for (; i < count && src[i] != 0; i++)
			dest[i] = src[i];
		for (; i < count; i++)
			dest[i] = 0;
		return dest;
	}

	/// <summary>Starts the native layer: the live supported-PID list and the PID-builder list.</summary>
	public static int __crt_dll_initialize()
	{
		fmo();
		return 1;
	}

	/// <summary>Ends the native layer: empties the PID-builder and live supported-PID lists.</summary>
	public static int __crt_dll_terminate()
	{
		fvy();
		fmw(fmo());
		return 1;
	}

	static void Zero(byte* p, uint size)
	{
		for (uint i = 0; i < size; i++)
			p[i] = 0;
	}
}
