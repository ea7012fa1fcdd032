/*
 * Computes the complex square root from rr, the value of Abs.jwe_Abs, used as the modulus in
 * half-angle formulas. The formula is chosen by the sign of the real part, so the square-root
 * argument is a sum of nonnegative terms; zero input gives zero.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Sqrt
    {
        public static Complex jwe_Sqrt(Complex x)
        {
            float rr = Abs.jwe_Abs(x);

            Complex ans;

            if (rr == 0.0)
            {
                ans.RealPart = 0;
                ans.ImaginaryPart = 0;
                return ans;
            }

            float xr = x.RealPart;
            float xi = x.ImaginaryPart;
            float ansR;
            double rtmp;

            // For xr ≥ 0 the real part is sqrt((rr + xr)/2) and the imaginary part is xi/(2·real);
            // 3 + 4i gives rr = 5, real part 2 and imaginary part 1.
            if (xr >= 0.0)
            {
                rtmp = (rr + xr) * 0.5;
                ansR = (float)Math.Sqrt(rtmp);

                ans.RealPart = ansR;
                ans.ImaginaryPart = xi * 0.5f / ansR;

                return ans;
            }
            else
            {
                rtmp = (rr - xr) * 0.5;
                ansR = (float)Math.Sqrt(rtmp);
                // For xr < 0 the imaginary part takes the sign of xi, which makes the real part
                // xi/(2·imag) nonnegative; -4 + 0i gives 0 + 2i.
                if (xi < 0.0)
                {
                    ansR = -ansR;
                }

                ans.RealPart = xi * 0.5f / ansR;
                ans.ImaginaryPart = ansR;

                return ans;
            }
        }

        public static DoubleComplex jwe_Sqrt(DoubleComplex x)
        {
            double rr = Abs.jwe_Abs(x);
            double rtmp;

            DoubleComplex ans;
            if (rr == 0.0)
            {
                ans.RealPart = 0.0;
                ans.ImaginaryPart = 0.0;
                return ans;
            }

            double xr = x.RealPart;
            double xi = x.ImaginaryPart;
            double ansR;

            if (xr >= 0.0)
            {
                rtmp = (rr + xr) * 0.5;
                ansR = Math.Sqrt(rtmp);

                ans.RealPart = ansR;
                ans.ImaginaryPart = xi * 0.5 / ansR;

                return ans;
            }

            rtmp = (rr - xr) * 0.5;
            ansR = Math.Sqrt(rtmp);
            if (xi < 0.0)
            {
                ansR = -ansR;
            }

            ans.ImaginaryPart = ansR;
            ans.RealPart = xi * 0.5 / ansR;

            return ans;

        }
    }
}
