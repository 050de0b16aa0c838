using System;
using PdbReader;

namespace DynoScanCommon
{
	/// <summary>
	/// The power and torque curve of a run: Create computes it from the run's rpm samples and the
	/// dyno setup, ComputeCurve hands it out from 1000 rpm in 100 rpm steps up to the highest rpm
	/// the run reached (zero below the lowest).
	/// </summary>
	public partial class PowerTorque
	{
		~PowerTorque()
		{
			Free();
		}

		/// <summary>Releases this wrapper's share of the native curve.</summary>
		unsafe void Free()
		{
			if (--m_refCount == 0)
			{
				Module.delete(m_pC);
				m_pC = null;
			}
		}

		public unsafe void Create(PowerTorqueDb.PowerTorqueRecCollection records, DynoTestParameters parameters)
		{
			Unmanaged.PowerTorqueRec* recs = (Unmanaged.PowerTorqueRec*)Module.geo((uint)(records.Count * sizeof(Unmanaged.PowerTorqueRec) + 1));
			for (int i = 0; i < records.Count; i++)
			{
				recs[i].RPM = records[i].RPM;
				recs[i].recvTimeRPM = records[i].recvTimeRPM;
			}
			Unmanaged.DynoTestParameters setup;
			setup.gearRatio = parameters.gearRatio;
			setup.tireDia = parameters.tireDia;
			setup.Cd = parameters.Cd;
			setup.frontalArea = parameters.frontalArea;
			setup.mass = parameters.mass;
			setup.airDensity = parameters.airDensity;
			setup.pressure = parameters.pressure;
			setup.temp = parameters.temp;
			setup.humidity = parameters.humidity;
			setup.elevation = parameters.elevation;
			setup.ticksPerSecond = parameters.ticksPerSecond;
			Unmanaged.CreatePowerTorque(m_pC, recs, records.Count, &setup);
			Module.gej(recs);
		}

		public unsafe void ComputeCurve(ResultCollection results)
		{
			for (int i = 0; i < m_pC->count; i++)
			{
				Result result = new Result();
				result.hp = m_pC->hp[i];
				result.torque = m_pC->torque[i];
				results.Add(result);
			}
		}
	}
}
