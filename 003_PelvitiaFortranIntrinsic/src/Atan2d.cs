using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// ATAN2D(y, x): the angle of the point (x, y) in degrees, within (-180, 180]; the sign of x
    /// picks the quadrant, so atan2d(1, -1) is 135.
    /// </summary>
    public class Atan2d
    {
        public static float jwe_Atan2d(float y, float x)
        {
            return (float)jwe_Atan2d((double)y, (double)x);
        }

        public static double jwe_Atan2d(double y, double x)
        {
            return Math.Atan2(y, x) / Math.PI * 180.0;
        }
    }
}
