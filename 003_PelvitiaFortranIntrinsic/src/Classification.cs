using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Classification functions
    /// </summary>
    public class Classification
    {

        /// <summary>
        /// Is Nan? for float.
        /// </summary>
        /// <param name="x">value</param>
        /// <returns>is Nan or not.</returns>
        public static bool Isnan(float x)
        {
        // The sign bit is cleared and the pattern of infinity subtracted, so only NaN patterns,
        // whose exponent is all ones with a nonzero mantissa, are left above zero.
        int i = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
        i &= Int32.MaxValue; i -= 0x7F800000;
        if (i > 0) return true;
        return false;
        }
        /// <summary>
        /// Is Nan? for double.
        /// </summary>
        /// <param name="x">value</param>
        /// <returns>is NaN or not.</returns>
        public static bool Isnan(double x)
        {
        long i = BitConverter.ToInt64(BitConverter.GetBytes(x), 0);
        // The same test in 64 bits: after clearing the sign, any pattern above that of infinity is
        // a NaN.
        i &= Int64.MaxValue; i -= 0x7FF0000000000000L;
        if (i > 0) return true;
        return false;
        }
        /// <summary>
        /// Fpclassify for float.
        /// </summary>
        /// <param name="x">value</param>
        /// <returns>classification.</returns>
        public static int Fpclassify(float x)
        {
        uint bits = BitConverter.ToUInt32(BitConverter.GetBytes(x), 0);
        /* mantissa */
        uint man = bits & 0x7FFFFF;
        /* exponent */
        uint exp = bits & 0x7F800000;
        // Both signed zeros land here because the sign bit is left out of both masks.
        if ((man | exp) == 0) return 2; // JWE_FTI_FP_ZERO
        if (exp == 0) return 3;         // JWE_FTI_FP_SUBNORMAL
        // An all-ones exponent gives 1 when the mantissa is nonzero and 0 when it is zero; the
        // other codes are 2 for zero, 3 for subnormal and 4 for normal.
        if (exp == 0x7F800000) return ((man != 0) ? 1 : 0); // (JWE_FTI_FP_NAN /* JWE_FTI_FP_INFINITE */)
        return 4;                       // JWE_FTI_FP_NORMAL
        }
        /// <summary>
        /// Fpclassify for double.
        /// </summary>
        /// <param name="x">value</param>
        /// <returns>classification.</returns>
        public static int Fpclassify(double x)
        {
        ulong bits = BitConverter.ToUInt64(BitConverter.GetBytes(x), 0);
        /* mantissa */
        ulong man = bits & 0xFFFFFFFFFFFFFL;
        /* exponent */
        ulong exp = bits & 0x7FF0000000000000L;
        if ((man | exp) == 0) return 2; // JWE_FTI_FP_ZERO
        if (exp == 0) return 3;         // JWE_FTI_FP_SUBNORMAL
        if (exp == 0x7FF0000000000000L)
            return ((man != 0) ? 1 : 0); // (JWE_FTI_FP_NAN /* JWE_FTI_FP_INFINITE */)
        return 4;                       // JWE_FTI_FP_NORMAL
        }

    }


}
