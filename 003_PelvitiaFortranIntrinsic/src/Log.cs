/*
 * Computes the complex natural logarithm for single- and double-precision values: the real part is
 * the log of the magnitude from Abs.jwe_Abs, and the imaginary part is the argument from Atan2.
 */
using System;
using Pelvitia.Fortran;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Log
    {
        public static Complex jwe_Log(Complex x)
        {
            double ab = Abs.jwe_Abs(x);
            // A zero magnitude skips Math.Log and returns a fixed result: real part negative
            // infinity, imaginary part NaN.
            if (ab == 0)
            {
                Complex res = new Complex();
                res.RealPart = Single.NegativeInfinity;
                res.ImaginaryPart = Single.NaN;
                return res;
            }
            Complex res1 = new Complex();
            // Math.Log works in double and is narrowed to float; for 3+4i the magnitude is 5,
            // giving about 1.609.
            res1.RealPart = (float)System.Math.Log(ab);
            // Atan2 takes the imaginary part first, so 3+4i gives about 0.927, within -π to π.
            res1.ImaginaryPart = (float)System.Math.Atan2(x.ImaginaryPart, x.RealPart);
            return res1;
        }

        public static DoubleComplex jwe_Log(DoubleComplex x)
        {
            double ab = Abs.jwe_Abs(x);
            // Handles zero like the single-precision overload, using double infinity and NaN.
            if (ab == 0)
            {
                DoubleComplex res = new DoubleComplex();
                res.RealPart = Double.NegativeInfinity;
                res.ImaginaryPart = Double.NaN;
                return res;
            }
            DoubleComplex res1 = new DoubleComplex();
            res1.RealPart = System.Math.Log(ab);
            res1.ImaginaryPart = System.Math.Atan2(x.ImaginaryPart, x.RealPart);
            return res1;
        }
	}
}
