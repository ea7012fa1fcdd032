/*
 * Rounds a float or double to the nearest Int32, with halves going away from zero. It decodes the
 * sign, unbiased exponent and mantissa from the IEEE bits and adds half a unit at the binary point
 * before truncating the magnitude. Magnitudes below one are settled at once. Values whose exponent
 * reaches 31 go through a plain cast, except exactly -2^31.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;
    public class Nint
    {
        //float版.
        public static Int32
        jwe_Nint(float x)
        {
            Int32  sign,exp;
            Int32  fvalue;

            byte[] bytes32 = BitConverter.GetBytes(x);
            fvalue         = BitConverter.ToInt32(bytes32,0);

            sign = ((fvalue & 0x80000000) != 0) ? -1 : 1;
            exp  = ((fvalue & 0x7f800000) >> 23) - 127;

            fvalue &= 0x7fffff;
            fvalue |= 0x800000;

            // exp -1 covers 0.5 <= |x| < 1, which rounds to plus or minus one. Smaller exponents,
            // zero and subnormals included, give 0.
            if (exp < 0) {
                if (exp < -1) {
                    return 0;
                }
                return sign;
            }

            if (exp <= 30) {
                if (exp > 23) {
                    fvalue <<= exp - 23;
                }
                else {
                    // Example x = 2.5: exp is 1 and the mantissa 0xA00000; adding 0x200000 gives
                    // 0xC00000, which shifted right by 22 is 3.
                    fvalue += (0x400000 >> exp);
                    fvalue >>= 23 - exp;
                }
                return (sign * fvalue);
            }

            if (exp == 31 && sign == (-1) && fvalue == 0x00800000) {
                 return  Int32.MinValue;
            }
            return (Int32)(x);
        }

        //double
        public static Int32
        jwe_Nint(double x)
        {
            Int32  sign,exp;
            UInt32 roundedLow;
            Int32  lowWord,highWord;
            byte[] bytes64;

            bytes64 = BitConverter.GetBytes(x);
            lowWord  = BitConverter.ToInt32(bytes64,0);
            highWord = BitConverter.ToInt32(bytes64,4);

            sign = ((highWord & 0x80000000) != 0) ? -1 : 1;
            exp  = ((highWord & 0x7ff00000) >> 20) - 1023;

            if (exp < 0) { //*****  xが1未満  ******
                if (exp == -1) {
                    return sign;
                }
                else {
                    return 0;
                }
            }

            highWord &= 0xfffff;
            highWord |= 0x100000;

            if (exp <= 30) {  //****** xは int(-2147483648~2147483647)の範囲  *****

                if (exp >= 20) {
                    // The half bit lies in lowWord, and an unsigned sum smaller than lowWord
                    // signals a carry into highWord. exp == 20 skips the merge because a uint
                    // shift by 32 is taken as a shift by 0.
                    roundedLow = (UInt32)(lowWord) + (0x80000000u >> (exp - 20));
                    if ((UInt32)(lowWord) > roundedLow) {
                        highWord++;
                    }
                    highWord <<= exp - 20;
                    if (exp > 20) {
                        highWord |= (Int32)(roundedLow >> (52 - exp));
                    }
                }
                else {
                    // For exp below 20 the half bit lies in highWord, and lowWord holds only bits
                    // below it, which cannot change the truncated sum.
                    highWord += (0x80000 >> exp);
                    highWord >>= 20 - exp;
                }
                return (sign * highWord);
            }

            if (exp == 31 && sign == (-1) && highWord == 0x00100000 && lowWord == 0) {
                return  Int32.MinValue;
            }
            return (Int32)(x);

        }
    }
}
