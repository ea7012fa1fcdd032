/*
 * Reads the IEEE 754 exponent field of a float or double and returns it unbiased plus one, so 8.0
 * gives 4.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
public class Exponent
{
	public static int jwe_Exponent(float x)
	{
		uint ux = BitConverter.ToUInt32(BitConverter.GetBytes(x),0);
		return (int)((ux >> 23) & 0xff) - 127 + 1;
	}

	public static int jwe_Exponent(double x)
	{
		uint ux = BitConverter.ToUInt32(BitConverter.GetBytes(x),4);
		return (int)((ux >> 20) & 0x7ff) - 1023 + 1;
	}
}
}
