/*
 * Computes the complex exponential e^(a+bi) = e^a(cos b + i sin b) in single and double precision,
 * evaluating in double and narrowing for the single case. Inputs whose real part would overflow,
 * or whose imaginary part is too large, are handled before the general formula.
 */
using Pelvitia.Fortran;
using System;

namespace Pelvitia.Fortran.Intrinsic {
    
    /// <summary>
    /// EXP
    /// </summary>
    public class Exp
    {
        /// <summary>
        /// EXP
        /// </summary>
        public static Complex jwe_Exp(Complex x) {
            float zr = x.RealPart;
            float zi = x.ImaginaryPart;
            // Past these bounds the general formula is not used: a large real part alone gives
            // infinities, and a large imaginary part, with or without a large real part, gives NaN
            // in both parts.
            bool isovf = zr >= 88.722f;
            bool imaginaryTooLarge = Math.Abs(zi) >= 823000.0f;
            if (isovf || imaginaryTooLarge) {
                Complex result = new Complex();
                if (isovf && !imaginaryTooLarge) {
                    // Each infinity takes the sign of the cosine or sine of zi, with zero counting
                    // as positive. zi = 3 has cos < 0 and sin > 0, so the result is -inf + inf i.
                    result.RealPart = Math.Cos(zi) >= 0 ? float.PositiveInfinity : float.NegativeInfinity;
                    result.ImaginaryPart = Math.Sin(zi) >= 0 ? float.PositiveInfinity : float.NegativeInfinity;
                } else {
                    result.RealPart = float.NaN;
                    result.ImaginaryPart = float.NaN;
                }
                return result;
            } else {
                double r;
                double si;
                double co;
                // r = e^zr is computed in double even in the float overload, so narrowing happens
                // only once, after the products.
                r = Math.Exp(zr);
                si = Math.Sin(zi);
                co = Math.Cos(zi);
                Complex result = new Complex();
                result.RealPart = (float)(co * r);
                result.ImaginaryPart = (float)(si * r);
                return result;
            }
        }

        /// <summary>
        /// EXP
        /// </summary>
        public static DoubleComplex jwe_Exp(DoubleComplex x) {
            double zr = x.RealPart;
            double zi = x.ImaginaryPart;
            bool isovf = zr >= 709.782;
            bool imaginaryTooLarge = Math.Abs(zi) >= 3.53E+15;
            if (isovf || imaginaryTooLarge) {
                DoubleComplex result = new DoubleComplex();
                if (isovf && !imaginaryTooLarge) {
                    result.RealPart = Math.Cos(zi) >= 0 ? double.PositiveInfinity : double.NegativeInfinity;
                    result.ImaginaryPart = Math.Sin(zi) >= 0 ? double.PositiveInfinity : double.NegativeInfinity;
                } else {
                    result.RealPart = double.NaN;
                    result.ImaginaryPart = double.NaN;
                }
                return result;
            } else {
                double r;
                double si;
                double co;
                r = Math.Exp(zr);
                si = Math.Sin(zi);
                co = Math.Cos(zi);
                DoubleComplex result = new DoubleComplex();
                result.RealPart = (co * r);
                result.ImaginaryPart = (si * r);
                return result;
            }
        }
    }
}
