/*
 * Exposes one process-wide live-data manager: the static constructor creates the single instance
 * that Instance returns. SampleData, Stop, SamplingEnable and FastSampling all forward to the same
 * static native pointer, so every caller drives one native object. Parsed results reach
 * subscribers through the static ParsedLiveData event, whose add, remove and raise are
 * synchronized on the type.
 */
using System;
using DynoC2cli;

namespace DynoScanCommon
{
	public partial class LiveDataManager : ManagedBase
	{
		public delegate void ParsedLiveDataEventHandler(LiveData liveData);
		/// <summary>
		/// A static backing delegate, so handlers stay attached for every caller until they are
		/// removed.
		/// </summary>
		private static ParsedLiveDataEventHandler ParsedLiveDataEvent;
		private static LiveDataManager _instance = null;
		private unsafe static Unmanaged.LiveDataManager *m_pC = null;
		private static int m_refCount = 0;
		private static unsafe LiveDataManagerInterface *m_client = null;

		/// <summary>
		/// This is an instance method, but it acts on the static m_pC shared by all callers.
		/// </summary>
		public unsafe void SampleData()
		{
			Module.fwg(m_pC);
		}

		public unsafe void Stop()
		{
			Module.fwi(m_pC);
		}

		/// <summary>
		/// Synchronized accessors on a static event lock on the type, so add, remove and raise
		/// cannot interleave.
		/// </summary>
		public static event ParsedLiveDataEventHandler ParsedLiveData
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				LiveDataManager.ParsedLiveDataEvent = 
					(LiveDataManager.ParsedLiveDataEventHandler)
					System.Delegate.Combine(LiveDataManager.ParsedLiveDataEvent, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				LiveDataManager.ParsedLiveDataEvent =
					(LiveDataManager.ParsedLiveDataEventHandler)
					System.Delegate.Remove(LiveDataManager.ParsedLiveDataEvent, value);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
		[System.Runtime.CompilerServices.SpecialName]
		protected static void raise_ParsedLiveData(LiveData liveData)
		{
			// Handlers run on the raising thread while the type lock is held. A handler that
			// throws stops the later handlers, and the exception reaches the raiser.
			if (LiveDataManager.ParsedLiveDataEvent != null)
			{
				LiveDataManager.ParsedLiveDataEvent(liveData);
			}
		}

		public static unsafe bool SamplingEnable
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return Module.fwm(m_pC);
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				Module.fwl(m_pC, value);
			}            
		}

		public static unsafe bool FastSampling
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return Module.fwo(m_pC);
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				Module.fwn(m_pC, value);
			}            
		}

		public static LiveDataManager Instance()
		{
			return LiveDataManager._instance;
		}

		/// <summary>
		/// Field initializers run before this body, so these assignments repeat the same values.
		/// The instance is created last, after the fields are set.
		/// </summary>
		static unsafe LiveDataManager()
		{
			LiveDataManager._instance = null;
			m_pC = null;
			m_refCount = 0;
			m_client = null;
			_instance = new LiveDataManager();
		}

		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
		}

	} // end of class LiveDataManager
} // end of namespace DynoScanCommon
