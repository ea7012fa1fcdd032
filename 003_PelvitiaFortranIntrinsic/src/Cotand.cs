namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COTAND(x) = 1/tand(x), x in degrees. Tand gives infinity at odd multiples of 90, so the
    /// cotangent there is exactly 0.
    /// </summary>
    public class Cotand
    {
        public static float jwe_Cotand(float x)
        {
            return 1.0f / Tand.jwe_Tand(x);
        }

        public static double jwe_Cotand(double x)
        {
            return 1.0 / Tand.jwe_Tand(x);
        }
    }
}
