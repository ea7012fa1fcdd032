/*
 * Approximates the error function erf in float and double precision. Both overloads work on |x|
 * and restore the sign at the end. They use a rational function for small arguments, a form 1 -
 * r^16 for a middle band and the constant 1 beyond it. The double overload keeps the middle band
 * out to 7, the float one only to 4.1.
 */
using Pelvitia.Fortran;
using System;

namespace Pelvitia.Fortran.Intrinsic {
    /// <summary>
    /// ERF
    /// </summary>
    public class Erf
    {
        /// <summary>
        /// Erf
        /// </summary>
        public static float jwe_Erf(float x)
        {
            float xa, t, r;
            // erf is odd, so only |x| is evaluated, and the branch bounds 2, 4.1 and 7 apply to
            // this magnitude.
            xa = Math.Abs(x);

            if (xa <= (float)2.0)
            { // ERF(x)a
                t = xa*xa;
                // The numerator is a polynomial in t = x*x times xa, and the denominator is a
                // polynomial in t, so the result is odd in xa and is 0 at xa = 0.
                r = (((5.710616e+00f*t-8.145811475196839660000e+01f)*t
                    -1.572269731622320540100e+02f)*t
                    -3.228160416091357947900e+03f)*xa
                    /((((t-3.930734535431977459200e+00f)*t
                    -1.504115138957799650000e+02f)*t
                    -1.092968451343245153500e+03f)*t
                    -2.860882816095878043000e+03f);
            } else if (xa <= (float)(4.1e0)) { // ERF(x)b
                r = 6.052727060628177061300e+02f/(((((xa
                    -6.840231448481824875000e+00f)*xa
                    +3.221171649712096037800e+01f)*xa
                    -2.799556203522955824200e+01f)*xa
                    +9.805022363069115399000e+01f)*xa
                    +5.820282557375924490300e+02f);
                // Three squarings turn r into r^8, and the final r*r makes r^16, so this band
                // returns 1 - r^16 using only four multiplications.
                r *= r;
                r *= r;
                r *= r;
                r = 1.000000000000000000000e+00f - r*r;
            } else {
                // Past the band, erf differs from 1 by less than the type can show near 1, so the
                // constant is returned.
                r = 1.000000000000000000000e+00f;
            }
            // -0.0 compares equal to +0.0, so a zero of either sign takes the first branch and
            // returns r unchanged.
            if (x >= (float)(+0.0))  { return (r);}
            else { return (-r);}
        }

        /// <summary>
        /// Erf
        /// </summary>
        public static double jwe_Erf(double x)
        {
            double xa, t, r;
            xa = Math.Abs(x);

            if (xa <= 2.000000000000000000000e+00)
            { // ERF(x)a
                t = xa*xa;
                r = ((((((1.358288883723560432300e+01*t
                    +2.939162682432241491000e+02)*t
                    +1.255384260183342815000e+04)*t
                    +1.043237789104847700000e+05)*t
                    +1.773630927520186245000e+06)*t
                    +5.546268439132043927000e+06)*t
                    +3.911892367393359501000e+07)*xa
                    /(((((((t+7.067708559305875370400e+01)*t
                    +2.172463128651789659000e+03)*t
                    +3.966710445021515642000e+04)*t
                    +4.692421067610982011000e+05)*t
                    +3.595459664353101507000e+06)*t
                    +1.647133357807129765000e+07)*t
                    +3.466824345457127979000e+07);
            } else if (xa <= 7.000000000000000000000e+00) { // ERF(x)b
                r = 4.147596333883638375000e+08/((((((((((((xa
                    -2.560585670306891316300e+01)*xa
                    +3.337645724839657615000e+02)*xa
                    -2.634344232173320960100e+03)*xa
                    +1.456071888970594800000e+04)*xa
                    -5.337969612910665469000e+04)*xa
                    +1.506330927922606023000e+05)*xa
                    -1.316004615762445258400e+05)*xa
                    +4.262233985746619460800e+05)*xa
                    +3.435951669688024595000e+06)*xa
                    +1.785445150117114760000e+07)*xa
                    +2.910164597544250431000e+07)*xa
                    +4.147911535863144550000e+08);
                r *= r;
                r *= r;
                r *= r;
                r = 1.000000000000000000000e+00 - r*r;
            } else {
                r = 1.000000000000000000000e+00;
            }
            if (x >= 0.000000000000000000000000000000000e+00) { return r;}
            else { return  -r;}
        }
    }
}
