/*
 * Computes the standard normal density D at X and an approximate lower-tail probability P from a
 * polynomial in e.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;

public sealed class NDTR
{
    public static void Run(ref double X, ref double P, ref double D)
    {
        double absX = Pelvitia.Fortran.Intrinsic.Numeric.Abs(X);
        double e = 1d / (1d + absX * 0.23164190351963043d);
        D = 0.3989422917366028d * Pelvitia.Fortran.Intrinsic.Mathematical.Exp(-(X * X / 2d));
        P = 1d - e * D * (0.3193815052509308d + e * (e * (1.7814780473709106d + e * (e * 1.330273985862732d - 1.8212560415267944d)) - 0.3565638065338135d));
        // The polynomial uses |X|, so for negative X the upper-tail result is reflected.
        if (!(X >= 0.0d))
        {
            P = 1d - P;
        }
        return;
    }
}
