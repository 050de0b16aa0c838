/*
 * Wraps a native supported-PID list. Static Live wraps a pointer supplied by Module.fmo, the
 * default constructor builds its own list, and a flag records which case applies. Adding converts
 * managed data to native form before forwarding it. Reading through the indexer or GetNext copies
 * each native record into a new SupportedPidBitfields, so changes to a returned object never reach
 * the list. The parameterless Count and IsEmpty read the native object's fields directly; the
 * other queries call native routines.
 */
using System;
using DynoC2cli;

namespace DynoScanCommon
{
	/// <summary>
	/// Summary description for SupportedPids.
	/// </summary>
	public partial class SupportedPids
	{
		/// <summary>
		/// Created when the type is first used; callers of Live share this one wrapper.
		/// </summary>
		public static unsafe SupportedPids Live = new SupportedPids(Module.fmo());
		private unsafe Unmanaged.SupportedPids *m_supportedPids;
		private bool m_callerSuppliedSupportedPids;

		public unsafe SupportedPids(Unmanaged.SupportedPids *pids)
		{
			m_supportedPids = pids;
			// true marks the native object as supplied by the caller rather than built by this
			// wrapper.
			m_callerSuppliedSupportedPids = true;
		}
		
		public unsafe SupportedPids()
		{
			Unmanaged.SupportedPids *pidsMem = (Unmanaged.SupportedPids *)Module.@new(16);
			Unmanaged.SupportedPids *pids = null;
			try
			{
				// Construction runs only on non-null storage; otherwise m_supportedPids stays
				// null.
				if (pidsMem != null)
				{
					pids = Module.fmp(pidsMem);
				}
			}
			catch
			{
				Module.delete(pidsMem);
				throw;
			}
			m_supportedPids = pids;
			m_callerSuppliedSupportedPids = false;
		}

		public enum FindType : int
		{
			FIND_MODULE_ONLY = 2,
			FIND_MODE_ONLY = 1,
			FIND_MODE_AND_MODULE = 0,
		}
		
		[System.Runtime.CompilerServices.IndexerName("Indexer")]
		public unsafe SupportedPidBitfields this[int idx]
		{
			get 
			{
				// The native record is copied field by field, so the returned object is a
				// snapshot.
				Unmanaged.SupportedPidBitfields *retval = Module.fms(m_supportedPids, idx);
				SupportedPidBitfields o = new SupportedPidBitfields();
				SupportedPidBitfields.CopyTo( retval, o );
				return o;
			}
		}

		public unsafe int Count(byte mode)
		{
			return Module.fna (m_supportedPids, mode);
		}
		public unsafe int Count()
		{
			// Reads the int at byte offset 12 of the native object instead of calling a native
			// routine, so it depends on that layout.
			return *(int*)((byte*)m_supportedPids + 12);
		}
		public unsafe void Add(byte mode, ushort[] pids)
		{
			// Each PID is copied into a native array of 2-byte values, and the array and its
			// length go to the native add routine.
			ushort *pidsUShort = (ushort *)Module.geo( (uint)(pids.Length * 2) );
			for (int i = 0; i < pids.Length; i++)
				pidsUShort[i] = pids[i];
			Module.fmv (m_supportedPids, mode, pidsUShort, pids.Length);
		}
		public unsafe void Add(byte mode, byte module, ushort pidRange, uint pidBitmap)
		{
			Module.fmv (m_supportedPids, mode, module, pidRange, pidBitmap);
		}

		/// <summary>
		/// Builds a native record, fills it from data with CopyTo and passes that pointer to the
		/// native list; the managed data object is not kept.
		/// </summary>
		public unsafe void Add(SupportedPidBitfields data)
		{
			Unmanaged.SupportedPidBitfields *retval = null;
			Unmanaged.SupportedPidBitfields *pidBitfieldsMem = (Unmanaged.SupportedPidBitfields *)Module.@new( 42 );
			try
			{
				if (pidBitfieldsMem != null)
				{
					retval = Module.fjk( pidBitfieldsMem );
				}
			}
			catch
			{
				// If building the record throws, its storage is deleted and the exception rethrown
				// before anything is added.
				Module.delete( pidBitfieldsMem );
				throw;
			}
			
			SupportedPidBitfields.CopyTo( data, retval);
			Module.fmv( m_supportedPids, retval);
		}
		public unsafe void DeleteAll( byte mode)
		{
			Module.fmw(m_supportedPids, mode);
		}
		public unsafe void DeleteAll()
		{
			Module.fmw ( m_supportedPids );
		}
		public unsafe SupportedPidBitfields GetNext()
		{
			// The list pointer is cast to CPList* for this call, and the returned record is copied
			// into a fresh managed object.
			void *retval = Module.fmd((CPList*)m_supportedPids);
			SupportedPidBitfields o = new SupportedPidBitfields();
			SupportedPidBitfields.CopyTo(  (Unmanaged.SupportedPidBitfields *)retval, o );
			return o;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsEmpty(byte mode)
		{ 
			// The native result is converted to int, and any nonzero value counts as true;
			// IsPidSupported does the same.
			return System.Convert.ToInt32 ( Module.fnb ( m_supportedPids, mode ) ) != 0; 
		}
		
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsEmpty()
		{ 
			// Reads the head pointer at offset 0 of the native object.
			return *(void**)m_supportedPids == null; 
		}
		
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsPidSupported(byte mode, ushort pid)
		{
			return System.Convert.ToInt32 ( Module.fmx ( m_supportedPids, mode, pid ) ) != 0;
		}
		
		public static ushort PidGroupToIndex(ushort pidGroup)
		{ 
			return Module.fmt(pidGroup); 
		}
		
		public static unsafe void CreatePidBitmap(uint* pidBitmap, ushort pid)
		{
			Module.fmz(pidBitmap, pid);
		}
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
			Free ();
		}

	} // end of class SupportedPids
} // end of namespace DynoScanCommon
