using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// ATAN2Q(y, x): the angle of the point (x, y) in quarter turns, within (-2, 2].
    /// </summary>
    public class Atan2q
    {
        public static float jwe_Atan2q(float y, float x)
        {
            return (float)jwe_Atan2q((double)y, (double)x);
        }

        public static double jwe_Atan2q(double y, double x)
        {
            return Math.Atan2(y, x) / (Math.PI / 2.0);
        }
    }
}
