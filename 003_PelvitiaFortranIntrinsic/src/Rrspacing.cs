/*
 * For normal x, returns |x| divided by the spacing of values at its exponent. It keeps the
 * fraction bits and forces the exponent, so the result is 1.fraction times 2^23 for float or 2^52
 * for double. The sign is cleared, and zero is returned as is.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Rrspacing
    {
        //float版.
        public static float
        jwe_Rrspacing(float x)
        {
            Int32  int_x,y;
            byte[] bytes32;

            if (x == 0.0f) {
                return x;
            }

            bytes32 = BitConverter.GetBytes(x);
            int_x   = BitConverter.ToInt32(bytes32,0);

            int_x &= 0x7fffff;
            // 0x4b000000 is biased exponent 150, which is 23 above the bias of 127. For example x
            // = 1.5 or 3.0 gives 1.5 * 2^23 = 12582912.
            int_x |= 0x4b000000;
            bytes32 = BitConverter.GetBytes(int_x);
            y = BitConverter.ToInt32(bytes32,0);
            return System.BitConverter.ToSingle(BitConverter.GetBytes(y),0);

        }

        // double 版.
        public static double
        jwe_Rrspacing(double x)
        {
            Int64  y;
            UInt64 word;
            UInt64 bits,high_bits;
            byte[] bytes64;

            if (x == 0.0d) {
                return x;
            }
            bytes64 = BitConverter.GetBytes(x);
            word    = BitConverter.ToUInt32(bytes64,0);
            bits    = word & 4294967295L;             // 0xffffffff

            word    = BitConverter.ToUInt32(bytes64,4);
            high_bits = (word & 1048575L) << 32;        // 0xfffff

            bits   |= high_bits;
            // Exponent field 0x433 is 1075, 52 above the bias of 1023, so x = 1.5 gives 1.5 *
            // 2^52.
            bits   |= 0x4330000000000000;
            bytes64 = BitConverter.GetBytes(bits);
            y       = BitConverter.ToInt64(bytes64,0);
            return  System.BitConverter.Int64BitsToDouble(y);
        }
    }
}
