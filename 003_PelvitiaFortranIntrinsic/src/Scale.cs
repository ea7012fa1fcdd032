/*
 * Multiplies x by 2 to the power i by adding i to the biased exponent field while keeping the sign
 * and fraction bits. A zero x returns positive zero.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;
    public class Scale
    {
        // float 版.
        public static float
        jwe_Scale(float x, Int32 i)
        {
            UInt32 result_bits;

            if (x == 0.0f) {
                return 0.0f;
            }

            Int32 exp = (BitConverter.ToInt32(BitConverter.GetBytes(x), 0) & 0x7f800000) >> 23;
            // Example x = 3.0f: the exponent field is 128, and i = 2 gives 130 and the result
            // 12.0f.
            Int32 exponent_field  = (i + exp) << 23;
            result_bits = (BitConverter.ToUInt32(BitConverter.GetBytes(x), 0) & 0x807fffff) | (UInt32)(exponent_field);

            return BitConverter.ToSingle(BitConverter.GetBytes(result_bits),0);
        }

        // double 版.
        public static double
        jwe_Scale(double x, Int32 i)
        {
            Int64 result_bits;

            if (x == 0.0d) {
                return 0.0d;
            }

            Int64 bits     = BitConverter.DoubleToInt64Bits(x);
            Int64 exp      = bits & 0x7ff0000000000000;
            // exp stays in place with the sign bit cleared, so shifting right by 52 yields the
            // field, 0 to 2047, before i is added.
            Int64 exponent_field = (i + (exp >> 52)) << 52;
            result_bits          = (bits & ~0x7ff0000000000000) | exponent_field;

            return System.BitConverter.Int64BitsToDouble(result_bits);
        }
    }
}
