/*
 * Computes FORTRAN FLOOR for float and double inputs from their IEEE bit patterns. The sign bit
 * and unbiased exponent are pulled out, magnitudes below 1 are answered directly, and otherwise
 * the mantissa bits below the binary point are cleared to get the whole part of |x|. That whole
 * magnitude becomes an integer through Int.jwe_Int or Int.jwe_Int64, or is returned as a float or
 * double by the realResult overloads. For negative inputs the result is one lower whenever any
 * bits were cleared.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Class of FORTRAN Floor(x)
    /// </summary>
    public class Floor
    {

        /// <summary>
        /// Comparing the masked magnitude x1 with the cleared copy xm shows whether x had a
        /// fraction: for -2.5 the exponent is 1, clearing the low 22 bits leaves 2.0, the two
        /// differ, and the result is jwe_Int(-2.0) - 1 = -3; for -2.0 nothing changes and the
        /// result is -2.
        /// </summary>
        public static int jwe_Floor(float x)
        {
            int x1 = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int s = x1 & int.MinValue;
            // e is the unbiased exponent, so a normal |x| lies in [2^e, 2^(e+1)).
            int e = ((x1 & 0x7f800000) >> 23) - 127;
            x1 &= 0x7fffffff;
            // Here |x| < 1: a negative nonzero value floors to -1, while -0.0 and positive values
            // give 0.
            if (e < 0)
            {
                if (s != 0 && x1 != 0)
                    return -1;
                return 0;
            }
            int xm = x1;
            // The low 23 - e mantissa bits sit below the binary point; with e >= 23 there are
            // none, so the value is already whole and is cast directly.
            if (e < 23)
            {
                e = 23 - e;
                xm >>= e;
                xm <<= e;
            }
            else
                return (int)x;
            float fm = BitConverter.ToSingle(BitConverter.GetBytes(xm), 0);
            if (s != 0)
            {
                if (x1 != xm)
                    return Int.jwe_Int(-fm) - 1;
                return Int.jwe_Int(-fm);
            }
            else
                return Int.jwe_Int(fm);
        }

        public static int jwe_Floor(double x)
        {
            long x1 = BitConverter.DoubleToInt64Bits(x);
            int s = ((int)(x1 >> 32)) & int.MinValue;
            int e = ((((int)(x1 >> 32)) & 0x7ff00000) >> 20) - 1023;
            x1 &= 0x7fffffffffffffff;
            if (e < 0)
            {
                if (s != 0 && x1 != 0)
                    return -1;
                return 0;
            }
            long xm = x1;
            // With e above 52 nothing is cleared; only e == 1024, the all-ones exponent of
            // infinity and NaN, returns through the cast, and other large exponents pass |x| on to
            // jwe_Int.
            if (e <= 52)
            {
                e = 52 - e;
                xm >>= e;
                xm <<= e;
            }
            else if (e == 1024)
                return (int)x;
            double dm = BitConverter.Int64BitsToDouble(xm);
            if (s != 0)
            {
                if (x1 != xm)
                    return Int.jwe_Int(-dm) - 1;
                return Int.jwe_Int(-dm);
            }
            else
                return Int.jwe_Int(dm);
        }

        /// <summary>
        /// Here x1 is the copy that gets cleared and xm keeps the original bits, the reverse of the
        /// integer overloads; -0.0 is returned as x so its sign stays, and values with e &gt;= 23
        /// come back unchanged.
        /// </summary>
        public static float jwe_Floor(float x, bool realResult)
        {
            int x1 = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int s = x1 & int.MinValue;
            int e = ((x1 & 0x7f800000) >> 23) - 127;
            x1 &= 0x7fffffff;
            if (e < 0)
            {
                if (s != 0)
                {
                    if (x1 != 0)
                        return -1f;
                    return x;
                }
                return 0f;
            }
            int xm = x1;
            if (e < 23)
            {
                e = 23 - e;
                x1 >>= e;
                x1 <<= e;
            }
            else
                return x;
            float fm = BitConverter.ToSingle(BitConverter.GetBytes(x1), 0);
            if (s != 0)
            {
                // A fraction was dropped from a negative value, so the floor is one step further
                // from zero: -2.5 gives -(2 + 1) = -3.
                if (x1 != xm)
                    return -(fm + 1);
                return -fm;
            }
            else
                return fm;
        }

        public static double jwe_Floor(double x, bool realResult)
        {
            long x1 = BitConverter.DoubleToInt64Bits(x);
            int s = ((int)(x1 >> 32)) & int.MinValue;
            int e = ((((int)(x1 >> 32)) & 0x7ff00000) >> 20) - 1023;
            x1 &= 0x7fffffffffffffff;
            if (e < 0)
            {
                if (s != 0)
                {
                    if (x1 != 0)
                        return -1;
                    return x;
                }
                return 0d;
            }
            long xm = x1;
            if (e <= 52)
            {
                e = 52 - e;
                x1 >>= e;
                x1 <<= e;
            }
            else if (e == 1024)
                return x;
            double dm = BitConverter.Int64BitsToDouble(x1);
            if (s != 0)
            {
                if (x1 != xm)
                    return -(dm + 1);
                return -dm;
            }
            else
                return dm;
        }

        /// <summary>
        /// Same steps as the int float overload, but the whole magnitude goes through Int.jwe_Int64
        /// for a long result.
        /// </summary>
        public static long jwe_Floor64(float x)
        {
            int x1 = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int s = x1 & int.MinValue;
            int e = ((x1 & 0x7f800000) >> 23) - 127;
            x1 &= 0x7fffffff;
            if (e < 0)
            {
                if (s != 0 && x1 != 0)
                    return -1;
                return 0;
            }
            int xm = x1;
            if (e < 23)
            {
                e = 23 - e;
                xm >>= e;
                xm <<= e;
            }
            else
                return (long)x;
            float dm = BitConverter.ToSingle(BitConverter.GetBytes(xm), 0);
            if (s != 0)
            {
                if (x1 != xm)
                    return Int.jwe_Int64(-dm) - 1;
                return Int.jwe_Int64(-dm);
            }
            else
                return Int.jwe_Int64(dm);
        }

        public static long jwe_Floor64(double x)
        {
            long x1 = BitConverter.DoubleToInt64Bits(x);
            int s = ((int)(x1 >> 32)) & int.MinValue;
            int e = ((((int)(x1 >> 32)) & 0x7ff00000) >> 20) - 1023;
            x1 &= 0x7fffffffffffffff;
            if (e < 0)
            {
                if (s != 0 && x1 != 0)
                    return -1;
                return 0;
            }
            long xm = x1;
            if (e <= 52)
            {
                e = 52 - e;
                xm >>= e;
                xm <<= e;
            }
            else if (e == 1024)
                return (long)x;
            double dm = BitConverter.Int64BitsToDouble(xm);
            if (s != 0)
            {
                if (x1 != xm)
                    return Int.jwe_Int64(-dm) - 1;
                return Int.jwe_Int64(-dm);
            }
            else
                return Int.jwe_Int64(dm);
        }
    }
}
