/*
 * Truncates float and double values toward zero into int or long by decoding the IEEE sign,
 * exponent and mantissa bits. Magnitudes below 0.5 return 0 at once; otherwise the mantissa, with
 * its hidden leading bit restored, is used as a fixed-point number and shifted so only the whole
 * part remains, then the sign is put back. Magnitudes too large for the shifts return the minimum
 * value for an exact negative power of two or fall through to the C# cast. Floor calls these
 * routines on values it has already made whole.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Int(x) intrinsic function
    /// </summary>
    public class Int
    {
        #region Int(float/double)

        /// <summary>
        /// FORTRAN Int(x)
        /// </summary>
        public static int jwe_Int(float x)
        {
            int i4;
            int x4 = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int s = x4 & unchecked((int)0x80000000);
            x4 = x4 & 0x7fffffff;
            int e = (x4 >> 23) - 127;         /** x = f * 2 ^ e , 1 < f < 2 **/
            // e < -1 means |x| < 0.5, including zeros and subnormals; e == -1 continues and shifts
            // down to 0.
            if (e < -1)
                return 0;
            else if (e <= 30)
            {
                if (e > 23)
                {
                    // For 23 < e <= 30 the 24-bit mantissa with its hidden bit moves left by e -
                    // 23; at e = 30 the largest, 0xFFFFFF << 7 = 0x7FFFFF80, still fits in an int.
                    x4 = (x4 & 0x7fffff) | 0x800000;
                    i4 = x4 << e - 23;
                }
                else
                {
                    float fm = x + 8388608f;
                    float fr = x + (8388608f - fm);
                    if (fr == 0.5f || fr == -0.5f)
                        x = x - 0.5f;
                    else
                        x = fm - 8388608f;
                    x4 = x4 & 0x7fffffff;
                    e = (x4 >> 23) - 127;
                    x4 = (x4 & 0x7fffff) | 0x800000;
                    if (e < -1)
                        return 0;
                    else if (e == 31)
                    {
                        if (s == 0 || x4 != 0x00800000)
                            return (int)x;
                        return int.MinValue;
                    }
                    else if (e <= 23)
                        i4 = (int)((uint)x4 >> (23 - e));
                    else
                        i4 = x4 << e - 23;
                }
                // i4 holds the magnitude: for x = -5.75 (e = 2) the mantissa shifted right by 21
                // gives 5, returned as -5.
                if (s == 0)
                    return i4;
                return - i4;
            }
            else
            {
                // e >= 31 covers magnitudes from 2^31 up, infinity and NaN; only exactly -2^31
                // maps to int.MinValue here, and everything else reaches the cast at the end.
                x4 = (x4 & 0x7fffff) | 0x800000;
                if (e == 31 && s != 0 && x4 == 0x00800000)
                    return int.MinValue;
            }
            return (int)x;
        }

        /// <summary>
        /// FORTRAN Int(x)
        /// </summary>
        public static int jwe_Int(double x)
        {
            int i;
            long x8 = BitConverter.DoubleToInt64Bits(x);
            long s = x8 & unchecked((long)0x8000000000000000);
            x8 = x8 & 0x7fffffffffffffff;
            long e = (x8 >> 52) - 1023L;     /** x = f * 2 ^ e , 1 < f < 2 **/
            if (e < -1L)
                return 0;
            else if (e <= 30L)
            {
                double dm = x + 0x10000000000000L;
                double dr = x - (dm - 0x10000000000000L);
                if (dr == 0.5 || dr == -0.5)
                    x = x - 0.5;
                else
                    x = dm - +0x10000000000000L;
                x8 = x8 & 0x7fffffffffffffff;
                e = (x8 >> 52) - 1023L; /** x = f * 2 ^ e , 1 < f < 2 **/
                x8 = (x8 & 0xfffffffffffffL) | 0x10000000000000L;    /** make the float point number to fixed point **/
                if (e < -1L)
                    return 0;
                else if (e == 31L)
                {
                    if (s != 0 && x8 == 0x10000000000000L)
                        return int.MinValue;
                }
                else
                {
                    // x8 is fixed point with the hidden bit at position 52, so shifting right by
                    // 52 - e keeps the whole part: -3.7 has e = 1, 3.7 * 2^51 shifted by 51 gives
                    // 3, returned as -3.
                    i = (int)(x8 >> (int)(52L - e));
                    if (s == 0L)
                        return i;
                    return - i;
                }
            }
            else
            {
                x8 = (x8 & 0xfffffffffffff) | 0x10000000000000;
                if (e == 31L && s != 0L && x8 == 0x10000000000000)
                    return int.MinValue;
            }
            return (int)x;
        }
        #endregion

        #region Int64(double)
        /// <summary>
        /// FORTRAN Int(x)
        /// </summary>
        public static long jwe_Int64(double x)
        {
            // Same scheme as jwe_Int(double) widened to long: exponents up to 62 are converted by
            // shifting, larger ones by the cast.
            long l81;
            long x8 = BitConverter.DoubleToInt64Bits(x);
            long s = x8 & unchecked((long)0x8000000000000000);
            x8 = x8 & 0x7fffffffffffffff;
            long e = (x8 >> 52) - 1023L;     /** x = f * 2 ^ e , 1 < f < 2 **/
            if (e < -1L)
                return 0;
            else if (e <= 62L)
            {
                if (e >= 52L)        /** 2^63 > x >= 2^52  **/
                {
                    x8 = (x8 & 0xfffffffffffffL) | 0x10000000000000L;
                    // For 52 <= e <= 62 every mantissa bit is whole, so they move left by e - 52;
                    // a 53-bit value shifted at most 10 stays below 2^63.
                    l81 = x8 << (int)(e - 52L);
                }
                else
                {
                    double dm = x + 0x10000000000000L;
                    double dr = x - (dm - 0x10000000000000L);
                    if (dr == 0.5 || dr == -0.5)
                        x = x - Math.Abs(dr);
                    else
                        x = dm - +0x10000000000000L;
                    x8 = x8 & 0x7fffffffffffffff;
                    e = (x8 >> 52) - 1023L; /** x = f * 2 ^ e , 1 < f < 2 **/
                    x8 = (x8 & 0xfffffffffffffL) | 0x10000000000000L;    /** make the float point number to fixed point **/
                    if (e < -1L)
                        return 0;
                    else if (e == 63L)
                    {
                        if (s == 0 || x8 != 0x10000000000000L)
                            return (long)x;
                        return long.MinValue;
                    }
                    else if (e <= 20L)
                    {
                        // Shifting the unsigned fixed-point value right by 52 - e drops the bits
                        // below the binary point.
                        l81 = (long)((ulong)x8 >> (int)(52L - e));
                    }
                    else
                    {
                        l81 = (long)((ulong)x8 >> (int)(52L - e));
                    }
                }
                if (s == 0L)
                    return l81;
                return - l81;
            }
            else
            {
                // Only exactly -2^63 maps to long.MinValue; other magnitudes at or above 2^63,
                // infinity and NaN reach the cast.
                x8 = (x8 & 0xfffffffffffff) | 0x10000000000000;
                if (e == 63L && s != 0L && x8 == 0x10000000000000)
                    return long.MinValue;
            }
            return (long)x;
        }
        #endregion
    }
}
