namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COTANQ(x) = 1/tanq(x), x in quarter turns. Tanq gives infinity at odd integers, so the
    /// cotangent there is exactly 0.
    /// </summary>
    public class Cotanq
    {
        public static float jwe_Cotanq(float x)
        {
            return 1.0f / Tanq.jwe_Tanq(x);
        }

        public static double jwe_Cotanq(double x)
        {
            return 1.0 / Tanq.jwe_Tanq(x);
        }
    }
}
