/*
 * Computes the complex sine as sin(a)cosh(b) + i·cos(a)sinh(b) for single and double complex
 * values. An input whose real part is too large in magnitude gives NaN in both parts. An input
 * whose imaginary part is too large gives infinities, with signs taken from the real sine and
 * cosine. The single version evaluates in double and narrows each part to float at the end.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Sin
    {
        #region C3768

        public static Complex jwe_Sin(Complex x)
        {
            Complex ans;
            float r = x.RealPart;
            float i = x.ImaginaryPart;
            // The real-part test is checked first below, so an input past both limits gives NaN
            // rather than infinities.
            bool bXExceedsLimit1 = (Math.Abs(r) >= 823000.0f);
            bool bXExceedsLimit2 = (Math.Abs(i) >= 89.415f);
            if (bXExceedsLimit1 || bXExceedsLimit2)
            {
                if (bXExceedsLimit1)
                {
                    ans.RealPart = float.NaN;
                    ans.ImaginaryPart = float.NaN;

                    return ans;
                }
                float cX = (float)Math.Cos(r);
                float sX = (float)Math.Sin(r);

                // Only signs are used here. The real part follows sin(r), and the imaginary part
                // follows cos(r) times the sign of i; a zero sine or cosine counts as positive.
                // For example, r = 1 and i = 100 give (+∞, +∞), since sin(1) and cos(1) are both
                // positive.
                int iSign = (i > 0.0) ? 1 : -1;
                int sinSign = (sX >= 0.0) ? 1 : -1;
                int cosSign = (cX >= 0.0) ? 1 : -1;

                int realSign = sinSign;
                int imagSign = cosSign * iSign;

                ans.RealPart = (realSign == 1) ? float.PositiveInfinity : float.NegativeInfinity;
                ans.ImaginaryPart = (imagSign == 1) ? float.PositiveInfinity : float.NegativeInfinity;

                return ans;
            }

            // Widening to double before the trigonometric and hyperbolic calls means each product
            // is rounded to float only once, at the end.
            double dr = r;
            double di = i;

            double cx = Math.Cos(dr);
            double sx = Math.Sin(dr);
            double ci = Math.Cosh(di);
            double si = Math.Sinh(di);

            ans.RealPart = (float)(sx * ci);
            ans.ImaginaryPart = (float)(cx * si);

            return ans;

        }
        #endregion C3768

        #region C3869
        public static DoubleComplex jwe_Sin(DoubleComplex x)
        {
            DoubleComplex ans;
            double r = x.RealPart;
            double i = x.ImaginaryPart;
            bool bXExceedsLimit1 = (Math.Abs(r) >= 3.53e15);
            bool bXExceedsLimit2 = (Math.Abs(i) >= 710.475);
            if (bXExceedsLimit1 || bXExceedsLimit2)
            {
                if (bXExceedsLimit1)
                {
                    ans.RealPart = double.NaN;
                    ans.ImaginaryPart = double.NaN;

                    return ans;
                }
                double cX = Math.Cos(r);
                double sX = Math.Sin(r);

                int iSign = (i > 0.0) ? 1 : -1;
                int sinSign = (sX >= 0.0) ? 1 : -1;
                int cosSign = (cX >= 0.0) ? 1 : -1;

                int realSign = sinSign;
                int imagSign = cosSign * iSign;

                ans.RealPart = (realSign == 1) ? double.PositiveInfinity : double.NegativeInfinity;
                ans.ImaginaryPart = (imagSign == 1) ? double.PositiveInfinity : double.NegativeInfinity;

                return ans;
            }
            double cx = Math.Cos(r);
            double sx = Math.Sin(r);
            double ci = Math.Cosh(i);
            double si = Math.Sinh(i);

            ans.RealPart = (sx * ci);
            ans.ImaginaryPart = (cx * si);

            return ans;
        }
        #endregion C3869
    }
}
