using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COS(x)
    /// </summary>
    public class Cos
    {
        /// <summary>
        /// COS(x) for Complex.
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static Complex jwe_Cos(Complex x)
        {
        Complex result;

        float rx = x.RealPart;
        float ix = x.ImaginaryPart;

        // Past this bound on the real part the result is NaN, not a cosine computed on a value
        // whose fraction has been lost.
        bool realTooLarge = (Math.Abs(rx) >= 8.23e5f);
        // Past this bound on the imaginary part, cosh and sinh overflow even in double precision,
        // and only the signs of cos and sin of the real part decide which infinities come back;
        // a zero sine (real part zero) leaves the imaginary part zero.
        bool imaginaryTooLarge = (Math.Abs(ix) >= 710.475f);

        if (realTooLarge || imaginaryTooLarge)
        {
            if (realTooLarge)
            {
            result.RealPart = float.NaN;
            result.ImaginaryPart = float.NaN;
            return result;
            }
            else
            {
            float a = (float)Math.Cos(rx);
            float b = (float)Math.Sin(rx);
            int s1 = (ix > 0d) ? 1 : -1;
            int s2 = (b >= 0d) ? 1 : -1;
            int s3 = (a >= 0d) ? 1 : -1;
            // The imaginary part is -sin(rx)*sinh(ix), so its sign is minus the sign of sin times
            // the sign of ix.
            int s5 = -s2 * s1;
            result.RealPart = (s3 == 1) ? float.PositiveInfinity : float.NegativeInfinity;
            result.ImaginaryPart = (b == 0f) ? -b * s1 : (s5 == 1) ? float.PositiveInfinity : float.NegativeInfinity;
            return result;
            }
        }

        // Widening to double keeps cosh and sinh finite near the bound, so only the narrowed
        // product can overflow.
        double aa = (double)rx;
        double bb = (double)ix;
        double ccos = Math.Cos(aa);
        double csin = Math.Sin(aa);
        double cosh = Math.Cosh(bb);
        double sinh = Math.Sinh(bb);
        result.RealPart = (float)(ccos * cosh);
        result.ImaginaryPart = (float)(-csin * sinh);
        return result;
        }


        /// <summary>
        /// COS(x) for DoubleComplex.
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static DoubleComplex jwe_Cos(DoubleComplex x)
        {
        DoubleComplex result;

        double rx = x.RealPart;
        double ix = x.ImaginaryPart;

        // These are the double precision bounds; they play the same roles as in the float
        // overload.
        bool realTooLarge = (Math.Abs(rx) >= 3.53e15);
        bool imaginaryTooLarge = (Math.Abs(ix) >= 710.475);

        if (realTooLarge || imaginaryTooLarge)
        {
            if (realTooLarge)
            {
            result.RealPart = double.NaN;
            result.ImaginaryPart = double.NaN;
            return result;
            }
            else
            {
            double a = Math.Cos(rx);
            double b = Math.Sin(rx);
            int s1 = (ix > 0d) ? 1 : -1;
            int s2 = (b >= 0d) ? 1 : -1;
            int s3 = (a >= 0d) ? 1 : -1;
            int s5 = -s2 * s1;
            result.RealPart = (s3 == 1) ? Double.PositiveInfinity : Double.NegativeInfinity;
            result.ImaginaryPart = (b == 0d) ? -b * s1 : (s5 == 1) ? Double.PositiveInfinity : Double.NegativeInfinity;
            return result;
            }
        }

        double ccos = Math.Cos(rx);
        double csin = Math.Sin(rx);
        double cosh = Math.Cosh(ix);
        double sinh = Math.Sinh(ix);
        result.RealPart = ccos * cosh;
        result.ImaginaryPart = -csin * sinh;
        return result;
        }


    }
}
