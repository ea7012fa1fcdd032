/*
 * Implements FORTRAN FRACTION: for magnitudes at or above the smallest normal value, the exponent
 * field is replaced by the one for 0.5, so the result keeps x's sign and mantissa with magnitude
 * in [0.5, 1); 8.0 gives 0.5 and -6.0 gives -0.75. Zeros and subnormals come back unchanged.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
	/// <summary>
	/// FORTRAN Fraction(x)
	/// </summary>
	public class Fraction
	{
		public static float jwe_Fraction(float x)
		{
			uint x1 = System.BitConverter.ToUInt32(System.BitConverter.GetBytes(x), 0);
			uint s = x1 & 0x80000000;
			x1 &= 0x7fffffff;
			if (x1 >= 0x00800000)
				x1 = (x1 & 0x007fffff) | 0x3f000000;
			x1 = x1 | s;
			return BitConverter.ToSingle(BitConverter.GetBytes(x1), 0);
		}
		public static double jwe_Fraction(double x)
		{
			long x1 = BitConverter.DoubleToInt64Bits(x);
			long s = x1 & unchecked((long)0x8000000000000000);
			x1 &= 0x7fffffffffffffff;
			if (x1 >= 0x0010000000000000)
				x1 = (x1 & 0x000fffffffffffff) | 0x3fe0000000000000;
			return BitConverter.Int64BitsToDouble(x1 | s);
		}
	}
}
