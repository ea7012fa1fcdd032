/*
 * Returns x with its exponent field replaced, so the result is x's fraction in [0.5, 1) times 2^i.
 * Zero is returned unchanged, and the masks keep the sign and mantissa bits.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Set_exponent
    {
        public static float jwe_Set_exponent(float x, int i)
        {
            if (x == 0)
            {
                return x;
            }

            // A biased field of i + 126 makes the value 1.m·2^(i-1); for example, x = 3 and i = 0
            // give 0.75.
            int exponentBits = (i + 127 - 1) << 23;
            uint uiRes = (BitConverter.ToUInt32(BitConverter.GetBytes(x), 0) & 0x807FFFFF) | (uint)exponentBits;

            return BitConverter.ToSingle(BitConverter.GetBytes(uiRes), 0);
        }

        public static double jwe_Set_exponent(double x, int i)
        {
            if (x == 0)
            {
                return 0;
            }

            long bits = BitConverter.DoubleToInt64Bits(x);
            long exponentBits = ((long)(i + 1023 - 1)) << 52;

            return BitConverter.Int64BitsToDouble(bits & unchecked((long)0x800fffffffffffff) | exponentBits);
        }
    }
}
