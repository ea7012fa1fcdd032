/*
 * Returns the arc cosine in degrees, using polynomial or rational approximations chosen by the
 * magnitude of the argument. Near zero the result is 90 minus an odd expression in the signed x,
 * so negative inputs need no extra step. Near ±1 the result is sqrt(1 − |x|) times a polynomial,
 * and for negative x it is taken as 180 minus that value. Arguments with |x| > 1 fall through to
 * NaN, as does NaN itself, since it fails every comparison.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //--------------------------------//
    //----- Acosd subroutine ---------//
    //--------------------------------//
    public class Acosd {
        public static Single
        jwe_Acosd (Single x) {
            double ax = Math.Abs (x), t, tdeg;
            Single tdeg_s;

            // Central band |x| ≤ 0.5: the polynomial in x² is multiplied by the signed x, so x = 0
            // gives exactly 90.
            if (ax <= 0.5) {
                t = ax*ax;  // x^2
                tdeg = 90.0 - ((((((2.170686627   * t + // deg((x^2)^5)
                                   0.810131189)   * t + // deg((x^2)^4)
                                   1.827782014)   * t + // deg((x^2)^3)
                                   2.549838962)   * t + // deg((x^2)^2)
                                   4.297529591)   * t + // deg(x^2)
                                   9.549291015)   * t + // deg(1)
                                  57.295779528) * x;
                return (Single)tdeg;
            }
            // The second band, up to |x| ≤ 0.7071, uses a separately fitted polynomial of the same
            // form.
            if (ax <= 0.707106781) {
                t = ax*ax;  // x^2
                tdeg = 90.0 - ((((((14.73986611   * t +
                                    -21.35001815) * t +
                                     18.64819967) * t +
                                     -4.41118335) * t +
                                      5.940296804) * t +
                                      9.340944935) * t +
                                     57.30682659)  * x;
                return (Single)tdeg;
            }
            if (ax <= 1.0) {
                // Outer band: t = 1 − |x| is 0 at x = ±1, so the product is 0 there, and x = −1
                // becomes 180 − 0 = 180.
                t = 1.0 - ax;
                ax = Math.Sqrt(t);
                tdeg_s = (Single)((((((
                               0.08127948713 * t + 0.145089285) * t +
                               0.4535551724) * t + 1.51918603) * t +
                               6.752374874) * t +  81.02846844) * ax);
                if (x > 0.0) {
                    return tdeg_s;
                } else {
                    return 180.0f - tdeg_s;
                }
            }
            return Single.NaN;
        }
        public static double
        jwe_Acosd (double x) {
            double ax = Math.Abs (x),
                   t, t2, tdeg;

            if (ax <= 0.5) {
                // Here t2 = 0.25 − x² lies in [0, 0.25], and the odd factor x again carries the
                // sign.
                t2 = 0.25 - x*x;
                tdeg = ((((2071.1651883632517 * t2 + 26524.45143336623) * t2 +
                          88407.21073854952)  * t2 + 105728.48812409185) * t2 +
                          41120.43221627929) * x /
                       (((((t2 + 74.16145440473538) * t2 + 644.9542641821329) * t2 +
                          1782.474677170776) * t2 + 1902.8525597300802) * t2 +
                          685.3405369379882);
                return (90.0 - tdeg);
            }
            if (ax <= 1.0) {
                t = 1.0 - ax;
                ax = Math.Sqrt(t);
                // t2 = 0.5 − t recentres t, which lies in [0, 0.5) here, before the rational
                // function is scaled by sqrt(t).
                t2 = 0.5 - t;
                tdeg = ((((5858.139627752877 * t2 + 150044.945702257) * t2 +
                          1000213.315715641) * t2 + 2392362.3083943785) * t2 +
                          1860898.0837388965) * ax /
                       (((((t2 + 148.3229026897477) * t2 + 2579.816866128876) * t2 +
                          14259.7960053086) * t2 + 30445.637342083905) * t2 +
                          21930.89423514709);
                if (x < 0.0) return (180.0 - tdeg);
                else return tdeg;
            }
            return Double.NaN;
        }
    }
}
