using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// ASIND(x): arcsine in degrees. Dividing by pi before multiplying by 180 gives exactly 90 at
    /// x = 1, since the rounded pi/2 is exactly half the rounded pi.
    /// </summary>
    public class Asind
    {
        public static float jwe_Asind(float x)
        {
            return (float)jwe_Asind((double)x);
        }

        public static double jwe_Asind(double x)
        {
            return Math.Asin(x) / Math.PI * 180.0;
        }
    }
}
