/*
 * Forwards each vehicle or dyno calculation to a native routine in Module and returns its result
 * unchanged, keeping no state between calls. Only spline moves arrays. It copies x and y into
 * native buffers, runs the native routine, copies the results back into y2 and then releases all
 * three buffers.
 */
using System;
using DynoC2cli;

namespace DynoScanCommon
{
	public class DynoMath
	{
		public void spline(float[] x, float[] y, int n, float yp1, float ypn, float[] y2)
		{
			/* return second partials for spline arrays */
			unsafe
			{
				// Each buffer is sized from its own array at 4 bytes per float.
				float* xx = (float*)Module.geo((uint)(x.Length * 4));
				float* yy = (float*)Module.geo((uint)(y.Length * 4));
				float* yy2 = (float*)Module.geo((uint)(y2.Length * 4));
				IntPtr ptr;
				ptr = new IntPtr( xx );
				System.Runtime.InteropServices.Marshal.Copy( x, 0, ptr, x.Length );
				
				ptr = new IntPtr( yy );
				System.Runtime.InteropServices.Marshal.Copy( y, 0, ptr, y.Length );
				// n is passed through unchanged, and the native routine works on the copies, not
				// on the managed arrays.
				Module.fld( xx, yy, n, yp1, ypn, yy2 );
				
				ptr = new IntPtr( yy2 );
				// Copies x.Length values back, so y2 must hold at least as many elements as x or
				// Marshal.Copy throws.
				System.Runtime.InteropServices.Marshal.Copy( ptr, y2, 0, x.Length );
				// All three native buffers are released here.
				Module.gej(xx);
				Module.gej(yy);
				Module.gej(yy2);
			}
		}
		public double MPG(float maf, float speed, ushort fuelType, float airFuelRatio)
		{
			return Module.flh(maf, speed, fuelType, airFuelRatio);
		}
		public double CorrFactorSAE(double altimeter, double temp, double humidity, double elev)
		{
			return Module.fll(altimeter, temp, humidity, elev);
		}
		public double Distance(double velocity2, double velocity1, double time)
		{
			// The doubles are narrowed to float for the native call, so inputs keep only about
			// seven significant digits.
			return Module.flj((float)velocity2, (float)velocity1, (float)time);
		}
		public double AirDensity(double altimeter, double temp, double humidity, double elev)
		{
			return Module.flm(altimeter, temp, humidity, elev);
		}

		public double Drag(double Cd, double vel, double airDensity, double A)
		{
			return Module.flq(Cd, vel, airDensity, A);
		}

		public double GearRatio(double rpm, double tireDia, double mph)
		{
			return Module.fln(rpm, tireDia, mph);
		}

		public double Speed(double rpm, double tireDia, double gearRatio)
		{
			return Module.flo(rpm, tireDia, gearRatio);
		}

		public double TireDiameter(ushort width, ushort ratio, double diam)
		{
			return Module.flp(width, ratio, diam);
		}

		public double Power(double velocity2, double velocity1, double time, double mass, double drag)
		{
			return Module.flr(velocity2, velocity1, time, mass, drag);
		}

		public double Torque(double power, double RPM)
		{
			return Module.flt(power, RPM);
		}

		public double HorsePower(double power)
		{
			return Module.fls(power);
		}

		public int CtoF(int Centigrade)
		{
			return Module.flu(Centigrade);
		}

		public int powl(int _X, int _Y)
		{
			return Module.flx(_X,_Y);
		}

		public int abs(int j)
		{
			// Math.Abs throws OverflowException for int.MinValue, whose positive value does not
			// fit in an int.
			return System.Math.Abs(j);
		}
	}  /* end class DynoMath */
} /* end namespace DynoScanCommon */
