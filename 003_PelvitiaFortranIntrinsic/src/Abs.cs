/*
 * Computes the magnitude of a single or double precision complex value; the double form divides by
 * the larger component before squaring.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //--------------------------------//
    //------- Abs subroutine ---------//
    //--------------------------------//
    public class Abs {
        public static Single
        jwe_Abs (Pelvitia.Fortran.Complex x) {
            double re = x.RealPart, im = x.ImaginaryPart;
            return (Single)System.Math.Sqrt (re*re + im*im);
        }


        public static double
        jwe_Abs (Pelvitia.Fortran.DoubleComplex x) {
            double re = Math.Abs (x.RealPart),
                   im = Math.Abs (x.ImaginaryPart);

            // Scaling by the larger magnitude keeps the squares from overflowing. For 3 and 4: 3/4
            // = 0.75, sqrt(0.5625 + 1) = 1.25, and 1.25 times 4 gives 5.
            if (re >= im) {
                if (re == 0.0) return 0.0;
                im /= re;
                return Math.Sqrt (im*im + 1.0) * re;
            } else {
                re /= im;
                return Math.Sqrt (re*re + 1.0) * im;
            }
        }
    }
}
