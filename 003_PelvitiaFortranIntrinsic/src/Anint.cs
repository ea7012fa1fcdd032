/*
 * Rounds a float or double to the nearest whole number, with halves going away from zero, by
 * working on the bit pattern. The sign is split off, half a unit at the value's exponent is added
 * to the magnitude, the fraction bits below the binary point are cleared, and the sign is put
 * back.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //----------------------------------//
    //------ Anint subroutine ------//
    //----------------------------------//
    public class Anint {
        public static float
        jwe_Anint (float x) {
            int k, m, jq;
            int ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            jq =  ix & unchecked((int)0x80000000);
            m  = ((ix & 0x7F800000) >> 23) - 127;
            if (m < 0) {
                // Exponent −1 means 0.5 ≤ |x| < 1, which rounds to ±1; smaller magnitudes keep
                // only the sign bit, giving a signed zero.
                if (m == -1) {
                    if (jq != 0) return -1.0f;
                    else         return  1.0f;
                } else {
                    ix &= unchecked((int)0x80000000);
                    return BitConverter.ToSingle(BitConverter.GetBytes(ix), 0);
                }
            } else if (m == 128) {
                // if exponent part == 128, x is a special value
                // such as QNaN, -Infinity, Infinity
                return x;
            } else {
                ix  &= 0x7FFFFFFF;
                if (m< 23) {
                    // 0x400000 >> m is the bit worth 0.5 at this exponent, and a carry may run
                    // into the exponent. So 1.5 (m = 0) becomes 2.0 and 2.5 (m = 1) becomes 3.0
                    // before the truncation.
                    ix += 0x400000 >> m;
                    k  = 23 - m;
                    ix = (ix >> k) << k;
                }
                // jq holds only the sign bit and the magnitude is non-negative, so adding jq sets
                // the sign.
                ix += jq;
                return BitConverter.ToSingle(BitConverter.GetBytes(ix), 0);
            }
        }

        public static double
        jwe_Anint (double x) {
            int k, m;
            long lx = BitConverter.ToInt64(BitConverter.GetBytes(x), 0), jq;
            jq = lx & unchecked((long)0x8000000000000000L);
            m  = (int)((lx & 0x7FF0000000000000L) >> 52) - 1023;
            if (m < 0) {
                if (m == -1) {
                    if (jq != 0) return -1.0;
                    else         return  1.0;
                } else {
                    lx &= unchecked((long)0x8000000000000000L);
                    return BitConverter.ToDouble(BitConverter.GetBytes(lx), 0);
                }
            } else if (m == 1024) {
                // if exponent part == 1024, x is a special value
                // such as QNaN, -Infinity, Infinity
                return x;
            } else {
                lx &= 0x7FFFFFFFFFFFFFFFL;
                if (m <= 52) {
                    // At m = 52 the half unit shifts out to 0 and k is 0, so the value is left
                    // unchanged.
                    lx += 0x8000000000000L >> m;
                    k = 52 - m;
                    lx = (lx >> k) << k;
                }
                lx += jq;
                return BitConverter.ToDouble(BitConverter.GetBytes(lx), 0);
            }
        }
    }
}
