/*
 * Computes the natural log of the gamma function for doubles. Inputs in (0, 16] use a rational
 * approximation in the remainder zz plus a log correction chosen by the low bits of a rounding
 * sum. Inputs above 16 use a series in 1/x added to log(x) * (x - 0.5) - x and a constant.
 * Non-positive inputs give NaN, and inputs at or above 2.55634e+305 give positive infinity.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Class of FORTRAN Lgamma(x) Intrinsic function
    /// </summary>
    public class Lgamma
    {
        /// <summary>
        /// FORTRAN Lgamma(x)
        /// </summary>
        public static double jwe_Lgamma(double x)
        {
            int k;
            int n;
            double y, zz, z, w, product;

            if (x <= 16d)
            {
                if (x > 0d)
                {
                    double x1 = x + 6755399441055744.0;
                    zz = 6755399441055744.0 - x1 + x;

                    n = BitConverter.ToInt32(BitConverter.GetBytes(x1), 0);
                    w = ((((((4.134053997379862 * zz + 192.16991096775973) * zz + 2371.2630270496056) * zz
                        + 11506.77981793914) * zz + 23145.21360871324) * zz + 13815.353113708446) * zz
                        + -5138.409676472843) * zz /
                        ((((((zz + 87.04133777869593) * zz + 1788.3789539340937) * zz + 14602.76907543406) * zz
                        + 55608.76941638958) * zz + 98990.34202509373) * zz + 66546.20772903344) + zz * 0.5;
                    // n selects the correction: 1 subtracts log x, 0 subtracts log(x(1 + x)), 2
                    // adds nothing, and larger n add the log of (x - 1)(x - 2)...(x - n + 2), so n
                    // = 5 uses three factors.
                    switch (n)
                    {
                        case 1:
                            w = w - Math.Log(x);
                            break;
                        case 0:
                            x = x * (1d + x);
                            w = w - Math.Log(x);
                            break;
                        case 2:
                            break;
                        default:
                            product = 1.0;
                            for (k = 3; k <= n; k++)
                            {
                                x = x - 1.0;
                                product = product * x;
                            }
                            w = w + Math.Log(product);
                            break;
                    }
                    return w;
                }
            }
            else if (!(x >= 2.55634e+305))
            {
                zz = 1d / x;
                // A high word of 0x5FF00000 or more means x >= 2^512, where zz * zz would fall
                // below 2^-1024, so z is set to 0 instead.
                if (BitConverter.ToInt32(BitConverter.GetBytes(x), 4) >= 0x5FF00000)
                    z = 0;
                else
                    z = zz * zz;
                y = (((((-0.0018449065901472864 * z + 0.0008414354063514616) * z + -0.0005952374602494071) * z
                        + 0.0007936507930718006) * z + -0.0027777777777775845) * z + 0.08333333333333333) * zz
                        + 0.9189385332046728 - x + Math.Log(x) * (x - 0.5);
                return y;
            }
            if (x <= 0d)
                return double.NaN;
            else // if x >= 2.55634e+305
                return double.PositiveInfinity;
        }
    }
}
