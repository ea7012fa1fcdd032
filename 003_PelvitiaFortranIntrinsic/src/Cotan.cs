using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COTAN(x) = 1/tan(x), x in radians; x = 0 gives infinity with the sign of the zero.
    /// </summary>
    public class Cotan
    {
        public static float jwe_Cotan(float x)
        {
            return (float)(1.0 / Math.Tan((double)x));
        }

        public static double jwe_Cotan(double x)
        {
            return 1.0 / Math.Tan(x);
        }
    }
}
