/*
 * Truncates a float or double toward zero by clearing the fraction bits that lie below the binary
 * point.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //----------------------------------//
    //------ Aint subroutine ------//
    //----------------------------------//
    public class Aint {
        public static float
        jwe_Aint (float x) {
            int i, j;
            int ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);

            // This is the unbiased exponent. Below 0 means |x| < 1, which gives zero, while the
            // −0.0 bit pattern is passed back unchanged.
            i = ((ix & 0x7F800000) >> 23) - 127;

            if (i < 0) {
                if (ix == unchecked((int)0x80000000)) return x;
                else        return 0.0f;
            } else if (i < 23) {
                // Shifting right and then left by j zeroes the low j fraction bits. For 2.75, i =
                // 1, so one fraction bit is kept; it is 0, and the result is 2.0.
                j = 23 - i;
                ix >>= j;
                ix <<= j;
                return BitConverter.ToSingle(BitConverter.GetBytes(ix), 0);
            } else {
                // Values this large are already integral; Inf and NaN also land here.
                return x;
            }
        }

        public static double
        jwe_Aint (double x) {
            int i, j;
            long ix = BitConverter.DoubleToInt64Bits(x);
            i = (int)((ix & 0x7FF0000000000000L) >> 52) - 1023;

            if (i < 0) {
                if (ix == unchecked((long)0x8000000000000000L))
                    return x;
                else
                    return 0.0;
            }
            else if (i <= 52) {
                j = 52 - i;
                ix >>= j;
                ix <<= j;
                return BitConverter.Int64BitsToDouble(ix);
            } else {
                return x;
            }
        }
    }
}
