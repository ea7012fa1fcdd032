/*
 * Computes the sine of an angle given in degrees, for float and double. Small magnitudes use an
 * odd polynomial directly. Magnitudes up to the right angle use an even polynomial in the distance
 * from 90. Larger finite arguments are reduced by the nearest multiple of 90, and that multiple's
 * count modulo 4 picks the polynomial and its sign. Inputs past an upper bit-pattern bound,
 * including infinities and NaN, give NaN.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Sind
    {
        public static float jwe_Sind(float x)
        {
            double r, x2;
            // The bits are compared as integers with the sign cleared, which orders nonnegative
            // floats the same way as their values.
            int ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int lx_hi = ix & 0x7fffffff;

            if (lx_hi <= 0x42b40000)
            {

                if (lx_hi <= 0x42340000)
                {  /* |x| <= 45 */
                    x2 = (double)x * x;
                    return (float)(x * (0.01745329252 +
                        x2 * (-8.860961538e-07 +
                        x2 * (1.349600871e-11 +
                        x2 * (-9.787353061e-17 +
                        x2 * 4.083291395e-22)))));

                }

                // Past 45 degrees the even polynomial of 90 - x is used, i.e. the cosine of the
                // remaining angle. The negative side uses 90 + x and negates the result.
                if (ix >= 0)
                {
                    r = 90d - x; x2 = r * r;
                    return (float)(1 + x2 * (-0.000152308709 +
                        x2 * (3.86631889e-09 +
                        x2 * (-3.92516498e-14 +
                        x2 * 2.09856401e-19))));
                }

                r = 90d + x;
                x2 = r * r;

                return (float)(-1 * (1 + x2 * (-0.000152308709 +
                    x2 * (3.86631889e-09 +
                    x2 * (-3.92516498e-14 +
                    x2 * 2.09856401e-19)))));
            }

            // This bound also catches infinities and NaN, whose sign-cleared bit patterns are
            // larger.
            if (lx_hi >= 0x4C340DC0)
                return float.NaN;


            // Adding the large constant pushes the sum to where doubles are spaced by 1. magicr
            // then holds x/90 rounded to the nearest integer n in its low mantissa bits, and r
            // becomes x - 90n.
            double quarterTurns = x * 0.011111111111111112;
            double magicr = 6755399441055744.0 + quarterTurns;

            r = (6755399441055744.0 - magicr) * 90 + x;
            x2 = r * r;

            int arg;
            long ix1 = BitConverter.ToInt64(BitConverter.GetBytes(magicr), 0);

            // The low two bits give n modulo 4, also for negative n. For x = 200, n = 2 and r =
            // 20, so arg 2 returns -sin(20°) ≈ -0.342. For x = -100, n = -1 and r = -10, so arg 3
            // returns -cos(-10°) ≈ -0.985.
            arg = (int)(ix1 & 3);

            if (arg == 0)
                return (float)(r * (0.01745329252 +
                    x2 * (-8.860961538e-07 +
                    x2 * (1.349600871e-11 +
                    x2 * (-9.787353061e-17 +
                    x2 * 4.083291395e-22)))));
            if (arg == 1)
                return (float)(1 + x2 * (-0.000152308709 +
                    x2 * (3.86631889e-09 +
                    x2 * (-3.92516498e-14 +
                    x2 * 2.09856401e-19))));
            if (arg == 2)
                return (float)(-1 * r * (0.01745329252 +
                    x2 * (-8.860961538e-07 +
                    x2 * (1.349600871e-11 +
                    x2 * (-9.787353061e-17 +
                    x2 * 4.083291395e-22)))));
            if (arg == 3)
                return (float)(-1 * (1 + x2 * (-0.000152308709 +
                    x2 * (3.86631889e-09 +
                    x2 * (-3.92516498e-14 +
                    x2 * 2.09856401e-19)))));

            return 0.0f;
        }

        public static double jwe_Sind(double x)
        {
            double sin, x2;

            ulong ix = BitConverter.ToUInt64(BitConverter.GetBytes(x), 0);
            double absx = Math.Abs(x);
            ulong lx_hi = ix & 0x7fffffffffffffff;

            if (lx_hi < 0x4056800000000000)
            {
                if (lx_hi < 0x4046800000000000)
                {
                    // The linear coefficient is split in two: 0.00182829251994329573 plus the
                    // exactly representable 0.015625 (added as x * 0.015625) equals the float
                    // version's 0.01745329252.
                    x2 = x * x;
                    return x * (0.00182829251994329573 +
                    x2 * (-8.8609615570129516e-07 +
                    x2 * (1.3496016231610962e-11 +
                    x2 * (-9.7883848552698416e-17 +
                    x2 * (4.1412665268760608e-22 +
                    x2 * (-1.1467559733392375e-27 +
                    x2 * (2.2163723339533255e-33))))))) + x * 0.015625;
                }

                // absx is reused as the distance from 90; the sign of x is reapplied from bit 63
                // afterwards.
                absx = 90 - absx; x2 = absx * absx;
                sin = 1 + x2 * (-0.00015230870989335428 +
                    x2 * ( 3.8663238515629712e-09 +
                    x2 * (-3.9258319857346353e-14 +
                    x2 * ( 2.1354943019859061e-19 +
                    x2 * (-7.2278734959860659e-25 +
                    x2 * ( 1.6678863124226153e-30 +
                    x2 * (-2.7628686762104072e-36)))))));
                return ((ix & 0x8000000000000000) != 0) ? -sin : sin;
            }

            if (lx_hi < 0x4386899B654B3C00)
            {
                // Same reduction as the float version; here absx holds the signed remainder x -
                // 90n, not a magnitude.
                double quarterTurns = x * 0.011111111111111112;
                double magicr = 6755399441055744.0 + quarterTurns;

                absx = (6755399441055744.0 - magicr) * 90 + x;
                x2 = absx * absx;
                int arg;

                ulong ix1 = BitConverter.ToUInt64(BitConverter.GetBytes(magicr), 0);

                arg = (int)(ix1 & 3);

                if (arg == 0)
                {
                    return absx * (0.00182829251994329573 +
                        x2 * (-8.8609615570129516e-07 +
                        x2 * (1.3496016231610962e-11 +
                        x2 * (-9.7883848552698416e-17 +
                        x2 * (4.1412665268760608e-22 +
                        x2 * (-1.1467559733392375e-27 +
                        x2 * (2.2163723339533255e-33))))))) + absx * 0.015625;
                }
                if (arg == 1)
                {
                    return 1 + x2 * (-0.00015230870989335428 +
                        x2 * (3.8663238515629712e-09 +
                        x2 * (-3.9258319857346353e-14 +
                        x2 * (2.1354943019859061e-19 +
                        x2 * (-7.2278734959860659e-25 +
                        x2 * (1.6678863124226153e-30 +
                        x2 * (-2.7628686762104072e-36)))))));
                }
                if (arg == 2)
                {
                    return -1d * (absx * (0.00182829251994329573 +
                        x2 * (-8.8609615570129516e-07 +
                        x2 * (1.3496016231610962e-11 +
                        x2 * (-9.7883848552698416e-17 +
                        x2 * (4.1412665268760608e-22 +
                        x2 * (-1.1467559733392375e-27 +
                        x2 * (2.2163723339533255e-33))))))) + absx * 0.015625);
                }
                if (arg == 3)
                {
                    return -1d * (1 + x2 * (-0.00015230870989335428 +
                        x2 *( 3.8663238515629712e-09 +
                        x2 * (-3.9258319857346353e-14 +
                        x2 * ( 2.1354943019859061e-19 +
                        x2 * (-7.2278734959860659e-25 +
                        x2 * ( 1.6678863124226153e-30 +
                        x2 * (-2.7628686762104072e-36))))))));
                }

            }
            // Reached for magnitudes at or past the upper bound, infinities and NaN.
            return double.NaN;

        }
    }
}
