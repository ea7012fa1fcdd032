/*
 * Computes the arc cosine scaled so that a right angle is 1, giving 0 at x = 1, 1 at x = 0 and 2
 * at x = −1. The single precision form follows the same three bands as the degree version, with
 * its own coefficients. The double form passes |x| ≤ 0.5 to Asinq.jwe_Asinq and subtracts the
 * result from 1. Larger magnitudes go to dacos1q with 1 − |x|, and for negative x the result is
 * reflected to 2 minus that value. |x| > 1 and NaN give NaN.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //------------------------------//
    //----- Acosq subroutine -------//
    //------------------------------//
    public class Acosq {
        public static float
        jwe_Acosq (float x) {
            double ax = (x < 0.0) ? -x : x,
                   t,   tdeg;
            float tdeg_s;
            if (ax <= 0.5) {
                t = ax*ax;      // x^2
                tdeg = 1.0 -  (((((0.0271426847   * t +  // ^11
                                   0.0151885937)  * t +  // ^9
                                   0.0289981445)  * t +  // ^7
                                   0.0477110541)  * t +  // ^5
                                   0.106104081)   * t +  // ^3
                                   0.63661977) * x; //  deg(1)
                return (Single)tdeg;
            }
            if (ax <= 0.707106781) {
                t = ax*ax;  // x^2
                tdeg = 1.0 - (((((((
                               0.2116168895   * t + -0.3924283063) * t +
                               0.3835192813)  * t + -0.1740097209) * t +
                               0.09008576812) * t +  0.03585232973) * t +
                               0.1073826024)  * t +  0.6365607417)* x;
                return (Single)tdeg;
            }
            if (ax <= 1.0) {
                // Near ±1 the result is sqrt(1 − |x|) times a polynomial; at x = −1 that is 0, so
                // the result is 2 − 0 = 2.
                t = 1.0 - ax;
                ax = Math.Sqrt(t);
                tdeg_s = (Single)((((((
                                         0.0009031054125*t+0.001612103166)*t+
                                         0.005039501915)  *t+ 0.01687984478)*t+
                                         0.07502638748)   *t+  0.900316316)*ax);
                if (x > 0.0) return tdeg_s;
                else         return (2.0f - tdeg_s);
            } else {
                 return Single.NaN;
            }
        }
        public static double
        jwe_Acosq (double x) {
            double ax = Math.Abs(x);
            if (ax <= 0.5) return (1.0 - Asinq.jwe_Asinq(x));
            else if (ax <= 1.0) {
                double dtdeg = dacos1q (1.0 - ax);
                if (x >= 0.0) return dtdeg;
                else          return (2.0 - dtdeg);
            } else  return Double.NaN;
        }
        /// <summary>
        /// Takes the distance t = 1 − |x| from ±1. jwe_Acosq only passes values in [0, 0.5), which
        /// use the first branch: a rational function of t times sqrt(t), plus sqrt(t).
        /// </summary>
        internal static double dacos1q (double x) {
            if (x <= 0.5) {
                double s = Math.Sqrt(x);
                return (((((0.002646058039002904 * x + -0.6077268097294719) * x +
                            8.514948401112278)    * x + -38.04274314620163) * x +
                           64.72019272828881)     * x + -34.58731733649902) * s /
                       ((((x - 22.052029416196493) * x + 148.28348139832843) * x +
                          -388.11009856042716)     * x + 346.970697742373) + s;
            } else if (x >= 0.0 && x <= 2.0) {
                // For 0.5 < x ≤ 2, converts back to a cosine and recurses. For x = 1.8,
                // jwe_Acosq(−0.8) calls dacos1q(0.2), which ends in the first branch.
                x = 1.0 - x;
                return jwe_Acosq(x);
            } else if (x < 0.0) {
                return 0.0;
            } else {
                return 2.0;
            }
        }
    }
}
