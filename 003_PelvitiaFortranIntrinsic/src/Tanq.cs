/*
 * Computes a tangent whose argument is measured in quarter turns, so a step of 1.0 plays the part
 * of Tand's 90-degree shift; there is one overload for float and one for double. Each overload
 * rounds x to the nearest integer n by adding a power of two, keeps the remainder w = x − n, and
 * picks by n's parity between an odd approximation and a negated reciprocal one. Magnitudes from
 * 2^23 (float) or 2^52 (double) up are whole numbers. Odd ones below twice that bound give
 * positive infinity; all others, NaN and infinity included, give 0.
 */
using Math = System.Math;
using BitConverter = System.BitConverter;
using INT32 = System.Int32;
using INT64 = System.Int64;
using UINT32 = System.UInt32;
using UINT64 = System.UInt64;
namespace Pelvitia.Fortran.Intrinsic
{
    public class Tanq
    {
        /// <summary>
        /// 0x3f800000, 0x3f000000 and 0x4B000000 are the patterns of 1.0f, 0.5f and 2^23, so the
        /// integer tests on absx compare magnitudes.
        /// </summary>
        public static float jwe_Tanq(float x)
        {
            INT32 ix, sign;
            ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            sign = ix & unchecked((int)0x80000000);
            INT32 absx;
            absx = ix & 0x7fffffff;
            float w;
            INT32 k;
            if (absx <= 0x3f800000)
            {
                if (absx <= 0x3f000000)
                {
                    double t;
                    t = x * (double)x;
                    return unchecked((float)((((((((3.86748496588 * t + -0.00557282855056) * t + 1.5704721821) * t + 1.23645271281) * t + 1.27586313501) * t + 1.27500445895) * t + 1.29192913155) * t + 1.57079632495) * x));
                }
                // From 0.5 to 1, w is the distance to the nearer of ±1, negative for negative x,
                // and the reciprocal form divides by it; x = ±1 makes w zero and falls through to
                // positive infinity.
                w = sign >= 0 ? 1.0f - x : -x - 1.0f;
                if (w != 0.0f)
                {
                    double t;
                    t = w * (double)w;
                    return unchecked((float)((((((-0.00151168616363 * t + -0.00491460683521) * t + -0.0202500604783) * t + -0.0861279000597) * t + -0.523598789964) * t + 0.63661977242) / w));
                }
            }
            else if (absx < 0x4B000000)
            {
                float y;
                if (ix > 0)
                {
                    // Adding 2^23 leaves no fraction bits, so y holds 2^23 plus the nearest
                    // integer n, w = x − n, and bit 0 of y's pattern is n's parity. For x = 2.75,
                    // y rounds to 8388611, n = 3 and w = −0.25, an odd case.
                    y = x + 8388608.0f;
                    dummy(ref y);
                    w = 8388608f - y + x;
                    double t = w * (double)w;
                    if ((BitConverter.ToInt32(BitConverter.GetBytes(y), 0) & 1) != 0)
                    {
                        // A zero w on the odd path, as for x = 3, falls through to positive
                        // infinity.
                        if (w != 0.0)
                        {
                            return (float)(-(((((-0.00151168616363 * t + -0.00491460683521) * t + -0.0202500604783) * t + -0.0861279000597) * t + -0.523598789964) * t + 0.63661977242) / w);
                        }
                    }
                    else
                    {
                        return unchecked((float)((((((((3.86748496588 * t + -0.00557282855056) * t + 1.5704721821) * t + 1.23645271281) * t + 1.27586313501) * t + 1.27500445895) * t + 1.29192913155) * t + 1.57079632495) * w));
                    }
                }
                else
                {
                    // For negative x the same rounding is done on −x, so w = |x| − n and each
                    // formula is negated relative to the positive branch.
                    y = 8388608.0f - x;
                    dummy(ref y);
                    w = 8388608f - y - x;
                    double t = w * (double)w;
                    if ((BitConverter.ToInt32(BitConverter.GetBytes(y), 0) & 1) != 0)
                    {
                        if (w != 0.0)
                        {
                            return (float)((((((-0.00151168616363 * t + -0.00491460683521) * t + -0.0202500604783) * t + -0.0861279000597) * t + -0.523598789964) * t + 0.63661977242) / w);
                        }
                    }
                    else
                    {
                        return unchecked((float)(-(((((((3.86748496588 * t + -0.00557282855056) * t + 1.5704721821) * t + 1.23645271281) * t + 1.27586313501) * t + 1.27500445895) * t + 1.29192913155) * t + 1.57079632495) * w));
                    }
                }
            }
            else
            {
                // From 2^23 up, x is a whole number; k is its exponent above that of 2^23, capped
                // at 1. Shifting left by k keeps bit 0 only when k is 0, so between 2^23 and 2^24
                // even values return 0 and odd ones fall through to infinity. Larger values,
                // infinity and NaN always return 0.
                w = ix > 0 ? x : -x;
                UINT32 vx;
                vx = BitConverter.ToUInt32(BitConverter.GetBytes(w), 0);
                k = ((int)vx & unchecked((int)0xff800000)) - 0x4b000000 >> 23;
                if (k > 1)
                {
                    k = 1;
                }
                if (((vx << k) & 0x01) == 0)
                {
                    return 0.0f;
                }
            }
            // Reached from the odd paths with a zero remainder and for odd values between 2^23 and
            // 2^24.
            return float.PositiveInfinity;
        }
        static void dummy(ref float t)
        {
        }
        /// <summary>
        /// Same scheme in double on v = |x|, with 2^52 in the role 2^23 has above and the sign of x
        /// restored at the end.
        /// </summary>
        public static double jwe_Tanq(double x)
        {
            double v, z, h;
            v = Math.Abs(x);
            if (v <= 0.5)
            {
                z = x * x;
                return unchecked(((((0.0002709310913854867 * z + -1.9315489122564615) * z + 69.99822993546842) * z + -463.7225576613641) * z + 111.58592943780367) * x / (((z + -38.875829101485785) * z + 297.85946018929195) * z + -259.98363109180605) + x + x);
            }
            if (v < 4503599627370496.0)
            {
                double r;
                r = 4503599627370496.0 + v;
                v = 4503599627370496.0 - r + v;
                z = v * v;
                // On little-endian hardware the first four bytes of r are the low word of its
                // pattern, whose bit 0 is the parity of the rounded count.
                if ((BitConverter.ToInt32(BitConverter.GetBytes(r), 0) & 1) != 0)
                {
                    if (v == 0.0)
                    {
                        return double.PositiveInfinity;
                    }
                    h = -((((((-0.04381226323784152 * z + 10.472971026923817) * z + -320.93020086002963) * z + 1946.532616347089) * z + 14.92742796121569) / (((z + -77.71120373806976) * z + 1226.590630425474) * z + -3726.9861618829864) + 0.640625) / v);
                }
                else
                {
                    h = ((((0.0002709310913854867 * z + -1.9315489122564615) * z + 69.99822993546842) * z + -463.7225576613641) * z + 111.58592943780367) * v / (((z + -38.875829101485785) * z + 297.85946018929195) * z + -259.98363109180605) + v + v;
                }
                // Both branches worked on |x|, so the result is negated for negative x.
                return x >= 0.0 ? h : -h;
            }
            else
            {
                UINT32 k;
                // k is v's exponent above that of 2^52, taken from bytes 4 to 7 (the high word on
                // little-endian hardware) and capped at 1.
                k = ((BitConverter.ToUInt32(BitConverter.GetBytes(v), 4) & 0xfff00000) - 0x43300000) >> 20;
                if (k > 1)
                {
                    k = 1;
                }
                // k of 0 tests the low bit, so between 2^52 and 2^53 only even values return 0; k
                // of 1 always returns 0.
                if (((BitConverter.ToUInt32(BitConverter.GetBytes(v), 0) << (int)k) & 0x01) == 0)
                {
                    return 0.0;
                }
            }
            return double.PositiveInfinity;
        }
    }
}
