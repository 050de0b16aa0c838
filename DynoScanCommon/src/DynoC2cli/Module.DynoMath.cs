using System;

/// <summary>
/// Dyno maths. Units: the run equations work in SI (m/s, kg, N, W, kg/m3, m2); the weather
/// inputs are an altimeter setting in inHg, degrees F, % humidity and feet of elevation; tire
/// diameters are in inches, road speeds for gear maths in mph; torque is in lb-ft.
/// </summary>
public static unsafe partial class Module
{
	const double InchesPerMileMinute = 63360.0 / 60.0;

	/// <summary>Second derivatives of a cubic spline through the n points (x, y); a slope of 1e30
	/// or more at an end gives a natural spline there.</summary>
	public static void fld(float* x, float* y, int n, float yp1, float ypn, float* y2)
	{
		if (n < 2)
		{
			if (n == 1)
				y2[0] = 0;
			return;
		}
		float* u = (float*)geo((uint)(n * 4));
		if (yp1 > 0.99e30f)
		{
			y2[0] = u[0] = 0;
		}
		else
		{
			y2[0] = -0.5f;
			u[0] = (3.0f / (x[1] - x[0])) * ((y[1] - y[0]) / (x[1] - x[0]) - yp1);
		}
		for (int i = 1; i < n - 1; i++)
		{
			float sig = (x[i] - x[i - 1]) / (x[i + 1] - x[i - 1]);
			float p = sig * y2[i - 1] + 2.0f;
			y2[i] = (sig - 1.0f) / p;
			u[i] = (y[i + 1] - y[i]) / (x[i + 1] - x[i]) - (y[i] - y[i - 1]) / (x[i] - x[i - 1]);
			u[i] = (6.0f * u[i] / (x[i + 1] - x[i - 1]) - sig * u[i - 1]) / p;
		}
		float qn = 0, un = 0;
		if (ypn <= 0.99e30f)
		{
			qn = 0.5f;
			un = (3.0f / (x[n - 1] - x[n - 2])) * (ypn - (y[n - 1] - y[n - 2]) / (x[n - 1] - x[n - 2]));
		}
		y2[n - 1] = (un - qn * u[n - 2]) / (qn * y2[n - 2] + 1.0f);
		for (int k = n - 2; k >= 0; k--)
			y2[k] = y2[k] * y2[k + 1] + u[k];
		gej(u);
	}

	/// <summary>Value and slope at xv of the spline fld computed (xv clamped to the knots).</summary>
	internal static float Splint(float* xa, float* ya, float* y2a, int n, float xv, out float slope)
	{
		int lo = 0, hi = n - 1;
		while (hi - lo > 1)
		{
			int k = (hi + lo) / 2;
			if (xa[k] > xv) hi = k; else lo = k;
		}
		float h = xa[hi] - xa[lo];
		float a = (xa[hi] - xv) / h;
		float b = (xv - xa[lo]) / h;
		slope = (ya[hi] - ya[lo]) / h - (3 * a * a - 1) / 6 * h * y2a[lo] + (3 * b * b - 1) / 6 * h * y2a[hi];
		return a * ya[lo] + b * ya[hi] + ((a * a * a - a) * y2a[lo] + (b * b * b - b) * y2a[hi]) * (h * h) / 6.0f;
	}

	/// <summary>Miles per US gallon from mass air flow (g/s), speed (km/h), fuel type (0 gas,
	/// 1 diesel) and air/fuel ratio.</summary>
	public static double flh(float maf, float speed, ushort fuelType, float airFuelRatio)
	{
		if (maf <= 0 || airFuelRatio <= 0)
			return 0;
		double gramsPerGallon = fuelType == 1 ? 7.1 * 453.59237 : 6.17 * 453.59237;
		double gallonsPerHour = maf / airFuelRatio * 3600.0 / gramsPerGallon;
		return speed * 0.621371192 / gallonsPerHour;
	}

	/// <summary>SAE J1349 correction factor: 1.18 (990 / Pd) sqrt((T + 273) / 298) - 0.18, with Pd
	/// the dry-air pressure in mbar and T in degrees C.</summary>
	public static double fll(double altimeter, double temp, double humidity, double elevation)
	{
		double dry, vapor, celsius;
		Air(altimeter, temp, humidity, elevation, out dry, out vapor, out celsius);
		return 1.18 * (990.0 / dry) * Math.Sqrt((celsius + 273.0) / 298.0) - 0.18;
	}

	/// <summary>Air density in kg/m3 from the weather inputs (dry air plus water vapour).</summary>
	public static double flm(double altimeter, double temp, double humidity, double elevation)
	{
		double dry, vapor, celsius;
		Air(altimeter, temp, humidity, elevation, out dry, out vapor, out celsius);
		double kelvin = celsius + 273.15;
		return dry * 100.0 / (287.058 * kelvin) + vapor * 100.0 / (461.495 * kelvin);
	}

	/// <summary>Station pressure from the altimeter setting and elevation, less the vapour
	/// pressure (Magnus formula), in mbar.</summary>
	static void Air(double altimeter, double temp, double humidity, double elevation,
		out double dry, out double vapor, out double celsius)
	{
		celsius = (temp - 32.0) / 1.8;
		double station = altimeter * 33.8639 * Math.Pow(1.0 - 2.25577e-5 * elevation * 0.3048, 5.25588);
		vapor = humidity / 100.0 * 6.1078 * Math.Pow(10.0, 7.5 * celsius / (celsius + 237.3));
		dry = station - vapor;
	}

	/// <summary>Distance covered over time t at a steady change from v1 to v2.</summary>
	public static double flj(float velocity2, float velocity1, float time)
	{
		return (velocity1 + velocity2) / 2.0 * time;
	}

	/// <summary>Aerodynamic drag (N): Cd rho A v^2 / 2.</summary>
	public static double flq(double Cd, double vel, double airDensity, double A)
	{
		return 0.5 * Cd * airDensity * A * vel * vel;
	}

	/// <summary>Overall gear ratio from engine rpm, tire diameter (in) and road speed (mph).</summary>
	public static double fln(double rpm, double tireDia, double mph)
	{
		if (mph == 0)
			return 0;
		return rpm * Math.PI * tireDia / (mph * InchesPerMileMinute);
	}

	/// <summary>Road speed (mph) from engine rpm, tire diameter (in) and overall gear ratio.</summary>
	public static double flo(double rpm, double tireDia, double gearRatio)
	{
		if (gearRatio == 0)
			return 0;
		return rpm * Math.PI * tireDia / (gearRatio * InchesPerMileMinute);
	}

	/// <summary>Tire diameter (in) from width (mm), aspect ratio (%) and wheel diameter (in).</summary>
	public static double flp(ushort width, ushort ratio, double diam)
	{
		return diam + 2.0 * width * ratio / 100.0 / 25.4;
	}

	/// <summary>Power (W) to take a mass (kg) from v1 to v2 (m/s) in time t (s) against a drag (N).</summary>
	public static double flr(double velocity2, double velocity1, double time, double mass, double drag)
	{
		if (time == 0)
			return 0;
		return mass * (velocity2 * velocity2 - velocity1 * velocity1) / (2.0 * time) + drag * (velocity1 + velocity2) / 2.0;
	}

	/// <summary>Torque (lb-ft) from horsepower and rpm.</summary>
	public static double flt(double power, double rpm)
	{
		if (rpm == 0)
			return 0;
		return power * 33000.0 / (2.0 * Math.PI * rpm);
	}

	/// <summary>Horsepower from watts.</summary>
	public static double fls(double power)
	{
		return power / 745.69987158227022;
	}

	/// <summary>Degrees F from degrees C, in whole degrees.</summary>
	public static int flu(int centigrade)
	{
		return centigrade * 9 / 5 + 32;
	}

	/// <summary>x to the power y in integers (0 for a negative power of anything but 1).</summary>
	public static int flx(int x, int y)
	{
		if (y < 0)
			return x == 1 ? 1 : 0;
		int result = 1;
		for (int i = 0; i < y; i++)
			result *= x;
		return result;
	}
}
