using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Sign
    {
        public static sbyte jwe_Sign(sbyte x, sbyte y)
        {
            // Only the sign bits are compared. If they differ, x is negated, so the result takes
            // y's sign only when x is nonnegative or y is negative.
            if ((x & 0x80) != (y & 0x80))
            {
                // Negating sbyte.MinValue wraps back to itself in the cast.
                return (sbyte)-x;
            }
            return x;
        }
        
        public static short jwe_Sign(short x, short y)
        {
            if ((x & 0x8000) != (y & 0x8000))
            {
                return (short)-x;
            }
            return x;
        }
        
        public static int jwe_Sign(int x, int y)
        {
            // The same sign-bit test applies to int; -int.MinValue stays int.MinValue in unchecked
            // context.
            if ((x & 0x80000000) != (y & 0x80000000))
            {
                return -x;
            }
            return x;
        }

        public static long jwe_Sign(long x, long y)
        {
            // long.MinValue is the mask for the sign bit alone.
            if ((x & long.MinValue) != (y & long.MinValue))
            {
	            return -x;
            }
            return x;
        }

        public static float jwe_Sign(float x, float y)
        {
            // Even when two arguments are of the same sign,
            //   if first argument is +0.0    , return +0.0
            //   if first argument is -0.0    , return -0.0
            //   if second argument is -0.0   , return +positive number(first argument)
            uint ix = BitConverter.ToUInt32(BitConverter.GetBytes(x), 0);
            uint iy = BitConverter.ToUInt32(BitConverter.GetBytes(y), 0);

            // A y of -0.0 is treated as +0.0, so a negative-zero second argument yields a positive
            // result.
            if (iy == 0x80000000)
            {
                iy = 0;
            }

            // The magnitude bits of x are combined with the sign bit of y; NaN and infinity in x
            // keep their payload.
            ix = (ix & 0x7fffffff) | (iy & 0x80000000);
            return BitConverter.ToSingle(BitConverter.GetBytes(ix), 0);
        }

        public static double jwe_Sign(double x, double y)
        {
            // Even when two arguments are of the same sign,
            //   if first argument is +0.0    , return +0.0
            //   if first argument is -0.0    , return -0.0
            //   if second argument is -0.0   , return +positive number(first argument)
            long ix = BitConverter.DoubleToInt64Bits(x);
            long iy = BitConverter.DoubleToInt64Bits(y);

            // The same -0.0 rule applies for double.
            if (iy == long.MinValue)
            {
                iy = 0;
            }

            ix = (ix & 0x7fffffffffffffff) | (iy & long.MinValue);
            return BitConverter.Int64BitsToDouble(ix);
        }

    }
}
