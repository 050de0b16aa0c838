/*
 * Holds dyno test inputs, power and torque result records, and the RPM limits used to lay out
 * results. It also builds one native power-torque object that every instance shares. Each
 * constructor call increments a static count, and only the first call builds the object. __dtor
 * stops finalization and then calls Free.
 */
using System;
using DynoC2cli;
namespace DynoScanCommon
{
	public partial class PowerTorque
	{
		/// <summary>
		/// Stepping RPM_TICK_X from RPM_MIN to RPM_MAX gives (11000 - 1000) / 100 + 1 = 101 points,
		/// the same as POWER_TORQUE_ARRAY_LEN.
		/// </summary>
		public const int RPM_MAX = 11000;
		public const int RPM_MIN = 1000;
		public static readonly float RPM_RANGE = 100.0f;
		public const int RPM_TICK_X = 100;
		public const int POWER_TORQUE_ARRAY_LEN = 101;
		private unsafe static Unmanaged.PowerTorque *m_pC = null;
		private static int m_refCount = 0;
				
		public class DynoTestParameters
		{
			public double gearRatio;
			public double tireDia;
			public double Cd;
			public double pressure;
			public double temp;
			public double humidity;
			public double elevation;
			public double mass;
			public double airDensity;
			public double frontalArea;
			public ushort ticksPerSecond;
		}

		public class Result
		{
			public double hp;
			public double torque;
		}

		public unsafe PowerTorque()
		{
			// Post-increment means only the call that finds the count at 0 builds the native
			// object; later instances reuse m_pC.
			if ((m_refCount++) == 0)
			{
				Unmanaged.PowerTorque *powerTorqueMem = (Unmanaged.PowerTorque *)Module.@new( 832 );
				Unmanaged.PowerTorque *powerTorque = null;
				try
				{
					if ( powerTorqueMem != null )
					{
						powerTorque = Module.fmf( powerTorqueMem );
					}
				}
				catch
				{
					// If construction throws, the storage is deleted and the exception rethrown,
					// and m_pC is left as it was.
					Module.delete( powerTorqueMem );
					throw;
				}
				m_pC = powerTorque;
			}
		}

		[Microsoft.VisualC.MiscellaneousBitsAttribute(1)]
		public class ResultCollection : System.Collections.CollectionBase
		{
			public int Add(PowerTorque.Result data)
			{ 
				return base.List.Add(data); 
			}
			/// <summary>
			/// IndexerName exposes this read-only indexer as Indexer to other .NET languages.
			/// </summary>
			[System.Runtime.CompilerServices.IndexerName("Indexer")]
			public PowerTorque.Result this[int idx]
			{
				get { return (PowerTorque.Result)List[idx]; }
			}	
		}
		
		public void __dtor()
		{
			System.GC.SuppressFinalize ( this );
			Free();
		}
	} // end of class PowerTorque
} // end of namespace DynoScanCommon
