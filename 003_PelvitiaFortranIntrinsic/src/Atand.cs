/*
 * Converts the radian arctangent to degrees; the float overload widens to double and narrows the
 * result back.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// ATAND(x): arctangent in degrees, within (-90, 90).
    /// </summary>
    public class Atand
    {
        public static float jwe_Atand(float x)
        {
            return (float)jwe_Atand((double)x);
        }

        public static double jwe_Atand(double x)
        {
            return Math.Atan(x) / Math.PI * 180.0;
        }
    }
}
