using System;
using System.Runtime.InteropServices;

/// <summary>
/// Power-torque and acceleration runs: a cubic spline through the samples of a run gives the
/// rate of change at any point, and power is what it takes to accelerate the vehicle's mass
/// (plus aerodynamic drag for power-torque runs).
/// </summary>
public static unsafe partial class Module
{
	/// <summary>Constructs an empty power-torque curve.</summary>
	public static Unmanaged.PowerTorque* fmf(Unmanaged.PowerTorque* p)
	{
		Zero((byte*)p, (uint)sizeof(Unmanaged.PowerTorque));
		p->correction = 1;
		return p;
	}

	/// <summary>Sorts samples by time and keeps strictly increasing times; returns the count kept.</summary>
	internal static int SortSamples(float* t, float* y, int n)
	{
		for (int i = 1; i < n; i++)
		{
			float tk = t[i], yk = y[i];
			int j = i - 1;
			for (; j >= 0 && t[j] > tk; j--)
			{
				t[j + 1] = t[j];
				y[j + 1] = y[j];
			}
			t[j + 1] = tk;
			y[j + 1] = yk;
		}
		int kept = n > 0 ? 1 : 0;
		for (int i = 1; i < n; i++)
		{
			if (t[i] > t[kept - 1])
			{
				t[kept] = t[i];
				y[kept] = y[i];
				kept++;
			}
		}
		return kept;
	}
}

public static unsafe partial class Unmanaged
{
	/// <summary>One sample of a power-torque run: engine rpm and its receive time in ticks.</summary>
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public struct PowerTorqueRec
	{
		public int RPM;
		public uint recvTimeRPM;
	}

	/// <summary>The dyno setup of a power-torque run: gear ratio, tire diameter (in), drag
	/// coefficient, frontal area (ft2), vehicle weight (lb), air density (kg/m3), the weather
	/// (altimeter inHg, degrees F, % humidity, elevation ft) and the tick rate of the samples.</summary>
	public struct DynoTestParameters
	{
		public double gearRatio, tireDia, Cd, frontalArea, mass, airDensity;
		public double pressure, temp, humidity, elevation;
		public int ticksPerSecond;
	}

	/// <summary>Computes the curve of a run: for each 100 rpm step between the run's lowest and
	/// highest rpm, the time it was passed, the rate the rpm rose there, the road speed and
	/// acceleration that gives through the gearing, and the power that took (SAE corrected).</summary>
	public static void CreatePowerTorque(PowerTorque* p, PowerTorqueRec* recs, int n, DynoTestParameters* setup)
	{
		float* t = (float*)Module.geo((uint)(n * 4 + 4));
		float* rpm = (float*)Module.geo((uint)(n * 4 + 4));
		float* rpm2 = (float*)Module.geo((uint)(n * 4 + 4));
		double ticks = setup->ticksPerSecond > 0 ? setup->ticksPerSecond : 1000;
		uint first = uint.MaxValue;
		for (int i = 0; i < n; i++)
			first = Math.Min(first, recs[i].recvTimeRPM);
		for (int i = 0; i < n; i++)
		{
			t[i] = (float)((recs[i].recvTimeRPM - first) / ticks);
			rpm[i] = recs[i].RPM;
		}
		n = Module.SortSamples(t, rpm, n);
		Module.fld(t, rpm, n, 1e30f, 1e30f, rpm2);

		p->airDensity = setup->airDensity;
		p->correction = setup->pressure > 0 ? (float)Module.fll(setup->pressure, setup->temp, setup->humidity, setup->elevation) : 1f;
		double mass = setup->mass * 0.45359237;
		double area = setup->frontalArea * 0.09290304;
		p->count = 0;
		for (int k = 0; k < DynoScanCommon.PowerTorque.POWER_TORQUE_ARRAY_LEN; k++)
		{
			float target = DynoScanCommon.PowerTorque.RPM_MIN + DynoScanCommon.PowerTorque.RPM_TICK_X * k;
			p->hp[k] = 0;
			p->torque[k] = 0;
			int i = 0;
			while (i < n - 1 && !(rpm[i] <= target && rpm[i + 1] >= target))
				i++;
			if (i >= n - 1)
				continue;
			float lo = t[i], hi = t[i + 1], slope = 0;
			for (int step = 0; step < 40; step++)
			{
				float mid = (lo + hi) / 2;
				if (Module.Splint(t, rpm, rpm2, n, mid, out slope) < target) lo = mid; else hi = mid;
			}
			Module.Splint(t, rpm, rpm2, n, (lo + hi) / 2, out slope);
			double v = Module.flo(target, setup->tireDia, setup->gearRatio) * 0.44704;
			double a = v / target * slope;
			double drag = Module.flq(setup->Cd, v, setup->airDensity, area);
			double hp = Module.fls(mass * a * v + drag * v) * p->correction;
			p->hp[k] = (float)hp;
			p->torque[k] = (float)Module.flt(hp, target);
			p->count = k + 1;
		}
		Module.gej(t);
		Module.gej(rpm);
		Module.gej(rpm2);
	}

	public static void* AllocateObject(uint size)
	{
		return Module.@new(size);
	}

	public static void* AllocateMemory(uint size)
	{
		return Module.geo(size);
	}

	public static Acceleration* ConstructAcceleration(Acceleration* p)
	{
		p->time = null;
		p->speed = null;
		p->speed2 = null;
		p->count = 0;
		p->ticksPerSecond = 0;
		return p;
	}

	/// <summary>Takes over the samples of a run (in any order, speed in km/h) and fits the
	/// spline of speed (m/s) over time (s from the first sample).</summary>
	public static void CreateAcceleration(Acceleration* p, AccelerationRec* recs, ushort n, int ticksPerSecond)
	{
		Module.gej(p->time);
		Module.gej(p->speed);
		Module.gej(p->speed2);
		p->time = (float*)Module.geo((uint)(n * 4 + 4));
		p->speed = (float*)Module.geo((uint)(n * 4 + 4));
		p->speed2 = (float*)Module.geo((uint)(n * 4 + 4));
		p->ticksPerSecond = ticksPerSecond > 0 ? ticksPerSecond : 1000;
		uint first = uint.MaxValue;
		for (int i = 0; i < n; i++)
			first = Math.Min(first, recs[i].recvTimeSpeed);
		for (int i = 0; i < n; i++)
		{
			p->time[i] = (float)((double)(recs[i].recvTimeSpeed - first) / p->ticksPerSecond);
			p->speed[i] = (byte)recs[i].speed / 3.6f;
		}
		Module.gej(recs);
		p->count = Module.SortSamples(p->time, p->speed, n);
		Module.fld(p->time, p->speed, p->count, 1e30f, 1e30f, p->speed2);
	}

	/// <summary>Horsepower spent at time (s) accelerating a vehicle of the weight (lb). Speeds come
	/// in whole km/h, many samples a second, so the acceleration is the mean over the second
	/// around the time (within the run), not the slope of the steps.</summary>
	public static double AccelerationHorsepower(Acceleration* p, double time, double weight)
	{
		if (p == null || p->count < 2)
			return 0;
		float slope;
		double v = Module.Splint(p->time, p->speed, p->speed2, p->count, (float)time, out slope);
		float from = Math.Max(p->time[0], (float)time - 0.5f), to = Math.Min(p->time[p->count - 1], (float)time + 0.5f);
		double a = (Module.Splint(p->time, p->speed, p->speed2, p->count, to, out slope)
			- Module.Splint(p->time, p->speed, p->speed2, p->count, from, out slope)) / (to - from);
		return Module.fls(weight * 0.45359237 * v * a);
	}
}
