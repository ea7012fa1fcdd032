/*
 * Returns the spacing of representable values around x as a power of two built directly from its
 * bit pattern: 2^(e-23) for float, where e is x's unbiased exponent. Zero gets the smallest normal
 * value.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Spacing
    {
        public static float jwe_Spacing(float x)
        {
            if (x == 0)
            {
                return BitConverter.ToSingle(BitConverter.GetBytes(8388608), 0);
            }

            // exp is the biased exponent minus 150; x = 1 gives -23, so the result is 2^-23.
            int exp = ((BitConverter.ToInt32(BitConverter.GetBytes(x), 0) >> 23) & 0xff) - 127 + 1 - 24;
            if (exp > -127)
            {
                return BitConverter.ToSingle(BitConverter.GetBytes((127 + exp) << 23), 0);
            }

            // Results below the normal range come from shifting the smallest normal's bit pattern
            // right; exp = -130 shifts by 4 to give 2^-130. Anything lower returns the smallest
            // subnormal.
            if (exp > -150)
            {
                return BitConverter.ToSingle(BitConverter.GetBytes(8388608 >> (-exp - 126)), 0);
            }
            
            return BitConverter.ToSingle(BitConverter.GetBytes(1), 0);
        }

        /// <summary>
        /// The double form of the same rule, 2^(e-52); zero gets the smallest normal double.
        /// </summary>
        public static double jwe_Spacing(double x)
        {
            if (x == 0)
            {
                return BitConverter.Int64BitsToDouble(0x0010000000000000L);
            }

            int exp = (int)((BitConverter.DoubleToInt64Bits(x) >> 52) & 0x7ff) - 1023 + 1 - 53;
            if (exp > -1023)
            {
                return BitConverter.Int64BitsToDouble((long)(1023 + exp) << 52);
            }

            if (exp > -1075)
            {
                return BitConverter.Int64BitsToDouble(0x0010000000000000L >> (-exp - 1022));
            }

            return BitConverter.Int64BitsToDouble(1);
        }
    }
}
