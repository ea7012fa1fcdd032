using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// LOG2(x): base-2 logarithm.
    /// </summary>
    public class Log2
    {
        private const double Ln2 = 0.6931471805599453;

        public static float jwe_Log2(float x)
        {
            return (float)jwe_Log2((double)x);
        }

        /// <summary>
        /// A normal positive x is split into 2^e * m with m in [sqrt(1/2), sqrt(2)), so powers of
        /// two give e exactly and x near 1 keeps its precision. Zero, subnormal, negative,
        /// infinite and NaN arguments take the plain quotient of logarithms.
        /// </summary>
        public static double jwe_Log2(double x)
        {
            long bits = BitConverter.DoubleToInt64Bits(x);
            int e = (int)(bits >> 52) - 1023;
            if (bits <= 0 || e == -1023 || e == 1024) return Math.Log(x) / Ln2;
            double m = BitConverter.Int64BitsToDouble((bits & 0x000fffffffffffffL) | 0x3ff0000000000000L);
            if (m > 1.4142135623730951) { m /= 2.0; e++; }
            return e + Math.Log(m) / Ln2;
        }
    }
}
