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
            // From this real part upward the float result is treated as overflow. A huge imaginary
            // part instead gives NaN in both parts, and NaN also wins when both limits are hit.
            bool isovf = zr >= 88.722f;
            bool isunf = Math.Abs(zi) >= 823000.0f;
            if (isovf || isunf) {
                Complex outtmp = new Complex();
                if (isovf && !isunf) {
                    // Each infinity takes the sign that cos and sin of the imaginary part would
                    // give it.
                    outtmp.RealPart = Math.Cos(zi) >= 0 ? float.PositiveInfinity : float.NegativeInfinity;
                    outtmp.ImaginaryPart = Math.Sin(zi) >= 0 ? float.PositiveInfinity : float.NegativeInfinity;
                } else {
                    outtmp.RealPart = float.NaN;
                    outtmp.ImaginaryPart = float.NaN;
                }
                return outtmp;
            } else {
                double r;
                double si;
                double co;
                // Computes exp(zr)*(cos zi + i sin zi) in double and narrows to float only at the
                // end.
                r = Math.Exp(zr);
                si = Math.Sin(zi);
                co = Math.Cos(zi);
                Complex outtmp = new Complex();
                outtmp.RealPart = (float)(co * r);
                outtmp.ImaginaryPart = (float)(si * r);
                return outtmp;
            }
        }

        /// <summary>
        /// EXP
        /// </summary>
        public static DoubleComplex jwe_Exp(DoubleComplex x) {
            double zr = x.RealPart;
            double zi = x.ImaginaryPart;
            // Same limit logic as the float overload, with double-precision limits.
            bool isovf = zr >= 709.782;
            bool isunf = Math.Abs(zi) >= 3.53E+15;
            if (isovf || isunf) {
                DoubleComplex outtmp = new DoubleComplex();
                if (isovf && !isunf) {
                    outtmp.RealPart = Math.Cos(zi) >= 0 ? double.PositiveInfinity : double.NegativeInfinity;
                    outtmp.ImaginaryPart = Math.Sin(zi) >= 0 ? double.PositiveInfinity : double.NegativeInfinity;
                } else {
                    outtmp.RealPart = double.NaN;
                    outtmp.ImaginaryPart = double.NaN;
                }
                return outtmp;
            } else {
                double r;
                double si;
                double co;
                r = (double)Math.Exp(zr);
                si = (double)Math.Sin(zi);
                co = (double)Math.Cos(zi);
                DoubleComplex outtmp = new DoubleComplex();
                outtmp.RealPart = (double)(co * r);
                outtmp.ImaginaryPart = (double)(si * r);
                return outtmp;
            }
        }
    }
}
