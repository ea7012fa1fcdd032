/*
 * Computes the remainder of a by p with the quotient truncated toward zero, so a nonzero result
 * takes the sign of a. The integer overloads guard the minimum-value-by-minus-one pair; a p of 0
 * throws DivideByZeroException from the division. The float and double overloads read the IEEE bit
 * patterns to settle zero and infinite operands first. They then subtract p times the quotient
 * truncated by Aint.jwe_Aint.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Mod
    {
        //sbyte版.
        public static SByte
        jwe_Mod(SByte a,SByte p)
        {
            const byte sbyte_MinValue_in_byte         = 0x80;
            // Reinterpreting a as a byte lets -128 be matched as the bit pattern 0x80.
            byte       byte_a                         = (byte)a;

            // a == -128, p == -1 はオーバーフローする。
            // in the case which will cause overflow.
            if (byte_a == sbyte_MinValue_in_byte && p == (-1)) {
                return 0;
            }

            // a / p is computed in int, so a = -7, p = 2 gives -3 * 2 = -6 and a result of -1.
            return (SByte)(a - (SByte)(a / p * p));
        }

        // short版.
        public static Int16
        jwe_Mod(Int16 a,Int16 p)
        {
            const ushort INT16_MIN_VALUE_IN_USHORT = 0x8000;
            ushort       ushort_a                  = (ushort)a;

            // It will cause overflow with a is -32768, p is -1.
            if (ushort_a == INT16_MIN_VALUE_IN_USHORT && p == (-1)) {
                return 0;
            }

            return(Int16)(a - (Int16)(a / p * p));
        }

        // int 版.
        public static Int32
        jwe_Mod(Int32 a,Int32 p)
        {

            //  It will cause overflow with a is -2,147,483,648(int.MinValue), p is -1.
            if (a == int.MinValue && p == (-1)) {
                // int.MinValue / -1 would throw OverflowException, and the true remainder is 0
                // anyway.
                return 0;
            }

            return a - a / p * p;
        }

        //long版.
        public static Int64
        jwe_Mod(Int64 a,Int64 p)
        {
            //  It will cause overflow with a is -9,223,372,036,854,775,808(long.MinValue), p is -1.
            if (a == long.MinValue && p == (-1)) {
                return 0;
            }

            return a - a / p * p;
        }

        //float版.
        public static float
        jwe_Mod(float x, float y)
        {
            Int32  int_x, int_y;
            float  result, quotient;
            byte[] bytes32;

            // +0,-0 は 0 として扱う
            bytes32 = BitConverter.GetBytes(x);
            // Clearing the sign bit leaves the magnitude bits, so 0 means either signed zero and
            // 0x7f800000 means infinity.
            int_x   = BitConverter.ToInt32(bytes32,0) & 0x7fffffff;
            bytes32 = BitConverter.GetBytes(y);
            int_y   = BitConverter.ToInt32(bytes32,0) & 0x7fffffff;

            // A zero x is returned as is, keeping its sign, unless y is also zero, where x / y
            // gives NaN.
            if (int_x == 0) {
                if (int_y == 0) {
                    return (x / y);
                }
                else  {
                    return x;
                }
            }
            else {
                // An infinite x or a zero y has no remainder and gives NaN. A finite x with an
                // infinite y is returned unchanged, since the truncated quotient is zero.
                if (int_x == 0x7f800000 || int_y == 0) {
                    return float.NaN;
                }
                else if (int_y == 0x7f800000) {
                    return x;
                }
            }
            quotient = x / y;
            // For example x = 7.5, y = 2 gives quotient 3.75, which truncates to 3, and the result is
            // 7.5 - 6 = 1.5.
            result = x - Aint.jwe_Aint(quotient) * y;
            return result;
        }


        // double版.
        public static double
        jwe_Mod(double a,double p)
        {
            Int64  int_x, int_y;
            double result, quotient;

            // +0,-0 は 0 として扱う
            int_x   = BitConverter.DoubleToInt64Bits(a) & 0x7fffffffffffffff;
            int_y   = BitConverter.DoubleToInt64Bits(p) & 0x7fffffffffffffff;

            if (int_x == 0) {
                if (int_y == 0) {
                    return (a / p);
                }
                else  {
                    return a;
                }
            }
            else {
                if (int_x == 0x7ff0000000000000 || int_y == 0) {
                    return double.NaN;
                }
                else if (int_y == 0x7ff0000000000000) {
                    return a;
                }
            }
            quotient = a / p;
            // For example a = -7.5, p = 2 gives quotient -3.75, truncated to -3, and -7.5 + 6 =
            // -1.5, which keeps the sign of a.
            result = a - Aint.jwe_Aint(quotient) * p;
            return result;
        }
    }
}
