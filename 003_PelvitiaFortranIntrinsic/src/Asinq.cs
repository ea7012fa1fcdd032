using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// ASINQ(x): arcsine in quarter turns, so asinq(1) = 1 and asinq(-1) = -1; |x| > 1 gives NaN.
    /// </summary>
    public class Asinq
    {
        public static float jwe_Asinq(float x)
        {
            return (float)jwe_Asinq((double)x);
        }

        public static double jwe_Asinq(double x)
        {
            return Math.Asin(x) / (Math.PI / 2.0);
        }
    }
}
