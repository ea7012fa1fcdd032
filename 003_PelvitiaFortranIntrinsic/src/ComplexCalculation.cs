/*
 * Complex arithmetic for single-precision Complex and double-precision DoubleComplex values:
 * division, multiplication, and powers with a complex exponent or with an int or long exponent.
 * Division scales by the larger of the divisor's two parts. The integer powers call Division to
 * invert either the base before raising it or the finished power afterwards. The complex-exponent
 * powers go through the logarithm and exponential of the base, while the integer powers use
 * repeated squaring over the exponent's bits. The single-precision power methods do their inner
 * arithmetic in double and cast each part to float at the end, whereas the single-precision
 * Division and Multiplication stay in float throughout.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Complex Arithmetics
    /// </summary>
    public class ComplexCalculation
    {


        /// <summary>
        /// Division for Complex.
        /// </summary>
        /// <param name="x">left-hand-side Complex.</param>
        /// <param name="y">right-hand-side Complex.</param>
        /// <returns>result Complex.</returns>
        public static Complex Division(Complex x, Complex y)
        {
            // Divides by scaling with the ratio of the divisor's smaller part to its larger part,
            // so the divisor's squared magnitude is never formed. Example: (1,0)/(0,2) takes the
            // else branch with pr = 0 and vd = 2, giving real (1*0+0)/2 = 0 and imaginary
            // (0*0-1)/2 = -0.5, which is 1/(2i). A zero divisor enters the first branch with pi =
            // 0/0, so both parts come out NaN.
            Complex result;
            float xr = x.RealPart;
            float xi = x.ImaginaryPart;
            float yr = y.RealPart;
            float yi = y.ImaginaryPart;
            // Ties between the part magnitudes take this branch; for a nonzero divisor pi then
            // lies in [-1, 1].
            if (Math.Abs(yr) >= Math.Abs(yi))
            {
                float pi = yi/yr;
                // vd equals (yr*yr + yi*yi)/yr, so the numerators below, which are (xr*yr +
                // xi*yi)/yr and (xi*yr - xr*yi)/yr, divided by vd give the quotient's parts.
                float vd = yi * pi + yr;
                result.RealPart = (xi * pi + xr) / vd;
                result.ImaginaryPart = (xi - pi * xr) / vd;
            }
            else
            {
                // Mirror case with the roles swapped: pr = yr/yi and vd = (yr*yr + yi*yi)/yi, with
                // both numerators divided by yi.
                float pr = yr/yi;
                float vd = yr * pr + yi;
                result.RealPart = (xr * pr + xi)/vd;
                result.ImaginaryPart = (xi * pr - xr)/vd;
            }
            return result;
        }

        /// <summary>
        /// Division for DoubleComplex.
        /// </summary>
        /// <param name="x">left-hand-side DoubleComplex.</param>
        /// <param name="y">right-hand-side DoubleComplex.</param>
        /// <returns>result DoubleComplex.</returns>
        public static DoubleComplex Division(DoubleComplex x, DoubleComplex y)
        {
            // Same scaled division as the Complex overload, carried out entirely in double; the
            // integer powers use this overload for their inversions.
            DoubleComplex result;
            double xr = x.RealPart;
            double xi = x.ImaginaryPart;
            double yr = y.RealPart;
            double yi = y.ImaginaryPart;
            if (Math.Abs(yr) >= Math.Abs(yi))
            {
                double pi = yi/yr;
                double vd = yi * pi + yr;
                result.RealPart = (xi * pi + xr) / vd;
                result.ImaginaryPart = (xi - pi * xr) / vd;
            }
            else
            {
                double pr = yr/yi;
                double vd = yr * pr + yi;
                result.RealPart = (xr * pr + xi)/vd;
                result.ImaginaryPart = (xi * pr - xr)/vd;
            }
            return result;
        }


        /// <summary>
        /// Multiplication for Complex.
        /// </summary>
        /// <param name="x">left-hand-side Complex.</param>
        /// <param name="y">right-hand-side Complex.</param>
        /// <returns>result Complex.</returns>
        public static Complex Multiplication(Complex x, Complex y)
        {
            // Applies (a+bi)(c+di) = (ac-bd) + (ad+bc)i directly in float. Example: (1,2)*(3,4)
            // gives real 3-8 = -5 and imaginary 4+6 = 10.
            Complex result;
            result.RealPart = x.RealPart * y.RealPart - x.ImaginaryPart * y.ImaginaryPart;
            result.ImaginaryPart = x.RealPart * y.ImaginaryPart + x.ImaginaryPart * y.RealPart;
            return result;
        }

        /// <summary>
        /// Multiplication for DoubleComplex.
        /// </summary>
        /// <param name="x">left-hand-side DoubleComplex.</param>
        /// <param name="y">right-hand-side DoubleComplex.</param>
        /// <returns>result DoubleComplex.</returns>
        public static DoubleComplex Multiplication(DoubleComplex x, DoubleComplex y)
        {
            // Same formula as the Complex overload, in double.
            DoubleComplex result;
            result.RealPart = x.RealPart * y.RealPart - x.ImaginaryPart * y.ImaginaryPart;
            result.ImaginaryPart = x.RealPart * y.ImaginaryPart + x.ImaginaryPart * y.RealPart;
            return result;
        }


        /// <summary>
        /// Power for Complex.
        /// </summary>
        /// <param name="x">left-hand-side Complex</param>
        /// <param name="y">right-hand-side Complex.</param>
        /// <returns>result Complex.</returns>
        public static Complex Power(Complex x, Complex y)
        {
            // All four parts are widened to double; the result is exp(y * log x), cast back to
            // float only at the end.
            double xr = x.RealPart;
            double xi = x.ImaginaryPart;
            double yr = y.RealPart;
            double yi = y.ImaginaryPart;
            Complex result;

            // A zero base is handled before the logarithm, which would be infinite: 0 to the power
            // 0 gives 1, and 0 to any other power, even one with a negative real part, gives 0.
            if (xr == 0d && xi == 0d)
            {
                if (yr == 0d && yi == 0d)
                {
                    result.RealPart = 1f;
                    result.ImaginaryPart = 0f;
                }
                else
                {
                    result.RealPart = 0f;
                    result.ImaginaryPart = 0f;
                }
                return result;
            }

            // v is the modulus |x|, computed as the larger part times sqrt(1 + ratio squared) so
            // the parts are never squared directly. For x = (3,4), iab = 4 > rab = 3, so rab
            // becomes 0.75 and v = sqrt(1.5625) * 4 = 5.
            double v;
            double rab = Math.Abs(xr);
            double iab = Math.Abs(xi);
            if (rab >= iab)
            {
                iab /= rab;
                v = Math.Sqrt(iab * iab + 1d) * rab;
            }
            else
            {
                rab /= iab;
                v = Math.Sqrt(rab * rab + 1d) * iab;
            }
            // lg and th are the real and imaginary parts of the principal logarithm of x; Atan2
            // puts th in (-pi, pi].
            double lg = Math.Log(v);
            double th = Math.Atan2(xi, xr);
            // vr and vi are the real and imaginary parts of y * log x, and exp of that is aa times
            // (cos vi, sin vi). Example: x = (0,1) and y = (2,0) give lg = 0, th = pi/2, vr = 0
            // and vi = pi, so the result is (-1, about 0).
            double vr = lg * yr - th * yi;
            double vi = lg * yi + th * yr;
            double aa = Math.Exp(vr);
            // Narrowing to float happens only after cos and sin are applied to the double values.
            result.RealPart = (float)(aa * Math.Cos(vi));
            result.ImaginaryPart = (float)(aa * Math.Sin(vi));
            return result;
        }

        /// <summary>
        /// Power for Complex.
        /// </summary>
        /// <param name="x">left-hand-side Complex</param>
        /// <param name="i">right-hand-side int.</param>
        /// <returns>result Complex.</returns>
        public static Complex Power(Complex x, int i)
        {
            // Raises x to an int power by binary exponentiation in double, after shortcuts for the
            // exponents 2, 1 and 0. The modulus sq from Abs.jwe_Abs chooses between the general
            // path and the zero-base branch, and also decides whether the base is inverted before
            // or after the loop.
            double yr, yi;
            int n;
            Complex result;

            float sq = Abs.jwe_Abs(x);
            // A base with positive modulus takes this path; the else branch covers a zero base.
            if (sq > 0d)
            {
                yr = x.RealPart;
                yi = x.ImaginaryPart;

                // integral power of Complex

                if (i == 2)
                {
                    // Squares directly using (yr+yi)(yr-yi) = yr^2 - yi^2 and 2*yr*yi; for x =
                    // (1,1) this gives (0, 2).
                    result.RealPart = (float)((yr + yi) * (yr - yi));
                    result.ImaginaryPart = (float)(yr * yi * 2);
                    return result;
                }
                else if (i == 1)
                    return x;
                else if (i == 0)
                {
                    result.RealPart = 1f;
                    result.ImaginaryPart = 0f;
                    return result;
                }

                // n is the exponent's magnitude; the sign is undone afterwards by one complex
                // division, done either before or after the loops.
                n = (i >= 0) ? i : (-i);
                // When |x| < 1 and the exponent is negative (i = 0 has already returned), the base
                // is replaced by 1/x first, so the loops multiply values of modulus above 1
                // instead of building a tiny power that would then be divided into 1. When |x| >=
                // 1, the power is built from x and inverted at the end.
                bool invertFirst = sq < 1 && i <= 0;
                if (invertFirst)
                {
                    // The inversion goes through the DoubleComplex overload of Division, so 1/x
                    // stays in double for the loops.
                    DoubleComplex dx, dy;
                    dx.RealPart = yr;
                    dx.ImaginaryPart = yi;
                    dy.RealPart = 1d;
                    dy.ImaginaryPart = 0d;
                    dx = Division(dy, dx);
                    yr = dx.RealPart;
                    yi = dx.ImaginaryPart;
                }
                // Squares y while n is even, dropping trailing zero bits so the product can start
                // at the first factor actually needed; n is nonzero here, so this loop ends. temp
                // saves yi*yi before yi is overwritten, and yi is updated before yr so both
                // formulas read the old yr.
                for (; (n & 1) == 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                }
                // pr and pi hold the running product, seeded with the base raised to n's lowest
                // set bit, which is then shifted away.
                double pr = yr, pi = yi;
                n = n >> 1;
                // Each remaining bit squares y again and, when that bit is set, multiplies the
                // product by y; temp keeps pi*yi so that pr is computed from the old pi. Example:
                // i = 6 (binary 110) leaves the first loop with y = x^2 and n = 3, seeds the
                // product with x^2 and shifts n to 1, then squares y to x^4 and multiplies the
                // product to x^6.
                for (; n > 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                    if ((n & 1) != 0)
                    {
                        temp = pi * yi;
                        pi = pr * yi + yr * pi;
                        pr = pr * yr - temp;
                    }
                }
                // With |x| >= 1 and a negative exponent, the finished power is inverted here; when
                // the base was inverted up front, this step is skipped.
                if (i < 0 && !invertFirst)
                {
                    DoubleComplex xx, yy;
                    xx.RealPart = pr;
                    xx.ImaginaryPart = pi;
                    yy.RealPart = 1d;
                    yy.ImaginaryPart = 0d;
                    xx = Division(yy, xx);
                    result.RealPart = (float)xx.RealPart;
                    result.ImaginaryPart = (float)xx.ImaginaryPart;
                    return result;
                }
                // The parts are narrowed to float only after all multiplications are done in
                // double.
                result.RealPart = (float)pr;
                result.ImaginaryPart = (float)pi;
                return result;
            }
            else
            {
                // Zero base: an exponent of 0 gives 1, a negative exponent gives NaN in both
                // parts, and a positive exponent gives 0.
                if (i == 0)
                {
                    result.RealPart = 1f;
                    result.ImaginaryPart = 0f;
                }
                else if (i < 0)
                {
                    result.RealPart = float.NaN;
                    result.ImaginaryPart = float.NaN;
                }
                else
                {
                    result.RealPart = 0f;
                    result.ImaginaryPart = 0f;
                }
                return result;
            }
        }

        /// <summary>
        /// Power for Complex.
        /// </summary>
        /// <param name="x">left-hand-side Complex</param>
        /// <param name="i">right-hand-side long.</param>
        /// <returns>result Complex.</returns>
        public static Complex Power(Complex x, long i)
        {
            // Same algorithm as the int overload, with the exponent and the bit counter n held as
            // long.
            double yr, yi;
            long n;
            Complex result;

            float sq = Abs.jwe_Abs(x);
            if (sq > 0d)
            {
                yr = x.RealPart;
                yi = x.ImaginaryPart;

                // integral power of Complex

                if (i == 2)
                {
                    result.RealPart = (float)((yr + yi) * (yr - yi));
                    result.ImaginaryPart = (float)(yr * yi * 2);
                    return result;
                }
                else if (i == 1)
                    return x;
                else if (i == 0)
                {
                    result.RealPart = 1f;
                    result.ImaginaryPart = 0f;
                    return result;
                }

                n = (i >= 0) ? i : (-i);
                bool invertFirst = sq < 1 && i <= 0;
                if (invertFirst)
                {
                    DoubleComplex dx, dy;
                    dx.RealPart = yr;
                    dx.ImaginaryPart = yi;
                    dy.RealPart = 1d;
                    dy.ImaginaryPart = 0d;
                    dx = Division(dy, dx);
                    yr = dx.RealPart;
                    yi = dx.ImaginaryPart;
                }
                for (; (n & 1) == 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                }
                double pr = yr, pi = yi;
                n = n >> 1;
                for (; n > 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                    if ((n & 1) != 0)
                    {
                        temp = pi * yi;
                        pi = pr * yi + yr * pi;
                        pr = pr * yr - temp;
                    }
                }
                // Inverts only when the base was not already inverted before the loops, as in the
                // int overload.
                if (i < 0 && !invertFirst)
                {
                    DoubleComplex xx, yy;
                    xx.RealPart = pr;
                    xx.ImaginaryPart = pi;
                    yy.RealPart = 1d;
                    yy.ImaginaryPart = 0d;
                    xx = Division(yy, xx);
                    result.RealPart = (float)xx.RealPart;
                    result.ImaginaryPart = (float)xx.ImaginaryPart;
                    return result;
                }
                result.RealPart = (float)pr;
                result.ImaginaryPart = (float)pi;
                return result;
            }
            else
            {
                if (i == 0)
                {
                    result.RealPart = 1f;
                    result.ImaginaryPart = 0f;
                }
                else if (i < 0)
                {
                    result.RealPart = float.NaN;
                    result.ImaginaryPart = float.NaN;
                }
                else
                {
                    result.RealPart = 0f;
                    result.ImaginaryPart = 0f;
                }
                return result;
            }
        }


        /// <summary>
        /// Power for DoubleComplex.
        /// </summary>
        /// <param name="x">left-hand-side DoubleComplex</param>
        /// <param name="y">right-hand-side DoubleComplex.</param>
        /// <returns>result DoubleComplex.</returns>
        public static DoubleComplex Power(DoubleComplex x, DoubleComplex y)
        {
            // Same log-and-exp computation as the Complex overload, with the result kept in double
            // and no narrowing.
            double xr = x.RealPart;
            double xi = x.ImaginaryPart;
            double yr = y.RealPart;
            double yi = y.ImaginaryPart;
            DoubleComplex result;

            // As in the Complex overload, 0^0 gives 1 and 0 to any other power gives 0.
            if (xr == 0d && xi == 0d)
            {
                if (yr == 0d && yi == 0d)
                {
                    result.RealPart = 1d;
                    result.ImaginaryPart = 0d;
                }
                else
                {
                    result.RealPart = 0d;
                    result.ImaginaryPart = 0d;
                }
                return result;
            }

            double v;
            double rab = Math.Abs(xr);
            double iab = Math.Abs(xi);
            if (rab >= iab)
            {
                iab /= rab;
                v = Math.Sqrt(iab * iab + 1d) * rab;
            }
            else
            {
                rab /= iab;
                v = Math.Sqrt(rab * rab + 1d) * iab;
            }
            double lg = Math.Log(v);
            double th = Math.Atan2(xi, xr);
            double vr = lg * yr - th * yi;
            double vi = lg * yi + th * yr;
            double aa = Math.Exp(vr);
            result.RealPart = aa * Math.Cos(vi);
            result.ImaginaryPart = aa * Math.Sin(vi);
            return result;
        }



        /// <summary>
        /// Power for DoubleComplex.
        /// </summary>
        /// <param name="x">left-hand-side DoubleComplex</param>
        /// <param name="i">right-hand-side int.</param>
        /// <returns>result DoubleComplex.</returns>
        public static DoubleComplex Power(DoubleComplex x, int i)
        {
            // DoubleComplex form of the integer power, using the same shortcuts, inversion rule
            // and squaring loops. Here the up-front inversion reassigns x, and the product is
            // stored in result before the final inversion.
            double yr, yi;
            int n;
            DoubleComplex result;

            double sq = Abs.jwe_Abs(x);
            if (sq > 0d)
            {
                yr = x.RealPart;
                yi = x.ImaginaryPart;

                // integral power of DoubleComplex

                if (i == 2)
                {
                    result.RealPart = (yr + yi) * (yr - yi);
                    result.ImaginaryPart = yr * yi * 2;
                    return result;
                }
                else if (i == 1)
                {
                    return x;
                }
                else if (i == 0)
                {
                    result.RealPart = 1d;
                    result.ImaginaryPart = 0d;
                    return result;
                }


                n = (i >= 0) ? i : (-i);
                bool invertFirst = sq < 1 && i <= 0;
                if (invertFirst)
                {
                    DoubleComplex dy;
                    dy.RealPart = 1d;
                    dy.ImaginaryPart = 0d;
                    // After this reassignment only yr and yi are read, so the loops start from
                    // 1/x.
                    x = Division(dy, x);
                    yr = x.RealPart;
                    yi = x.ImaginaryPart;
                }
                for (; (n & 1) == 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                }
                double pr = yr, pi = yi;
                n = n >> 1;
                for (; n > 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                    if ((n & 1) != 0)
                    {
                        temp = pi * yi;
                        pi = pr * yi + yr * pi;
                        pr = pr * yr - temp;
                    }
                }
                // The product is stored in result first, so the negative-exponent branch can
                // divide 1 by it directly.
                result.RealPart = pr;
                result.ImaginaryPart = pi;
                if (i < 0 && !invertFirst)
                {
                    DoubleComplex one;
                    one.RealPart = 1d;
                    one.ImaginaryPart = 0d;
                    result = Division(one, result);
                }
                return result;
            }
            else
            {
                if (i == 0)
                {
                    result.RealPart = 1d;
                    result.ImaginaryPart = 0d;
                }
                else if (i < 0)
                {
                    result.RealPart = double.NaN;
                    result.ImaginaryPart = double.NaN;
                }
                else
                {
                    result.RealPart = 0d;
                    result.ImaginaryPart = 0d;
                }
                return result;
            }
        }

        /// <summary>
        /// Power for DoubleComplex.
        /// </summary>
        /// <param name="x">left-hand-side DoubleComplex</param>
        /// <param name="i">right-hand-side long.</param>
        /// <returns>result DoubleComplex.</returns>
        public static DoubleComplex Power(DoubleComplex x, long i)
        {
            // Identical to the int overload except that the exponent and the bit counter n are
            // long.
            double yr, yi;
            long n;
            DoubleComplex result;

            double sq = Abs.jwe_Abs(x);
            if (sq > 0d)
            {
                yr = x.RealPart;
                yi = x.ImaginaryPart;

                // integral power of DoubleComplex

                if (i == 2)
                {
                    result.RealPart = (yr + yi) * (yr - yi);
                    result.ImaginaryPart = yr * yi * 2;
                    return result;
                }
                else if (i == 1)
                {
                    return x;
                }
                else if (i == 0)
                {
                    result.RealPart = 1d;
                    result.ImaginaryPart = 0d;
                    return result;
                }


                n = (i >= 0) ? i : (-i);
                bool invertFirst = sq < 1 && i <= 0;
                if (invertFirst)
                {
                    DoubleComplex dy;
                    dy.RealPart = 1d;
                    dy.ImaginaryPart = 0d;
                    x = Division(dy, x);
                    yr = x.RealPart;
                    yi = x.ImaginaryPart;
                }
                for (; (n & 1) == 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                }
                double pr = yr, pi = yi;
                n = n >> 1;
                for (; n > 0; n = n >> 1)
                {
                    double temp = yi * yi;
                    yi = yr * yi + yr * yi;
                    yr = yr * yr - temp;
                    if ((n & 1) != 0)
                    {
                        temp = pi * yi;
                        pi = pr * yi + yr * pi;
                        pr = pr * yr - temp;
                    }
                }
                result.RealPart = pr;
                result.ImaginaryPart = pi;
                if (i < 0 && !invertFirst)
                {
                    DoubleComplex one;
                    one.RealPart = 1d;
                    one.ImaginaryPart = 0d;
                    result = Division(one, result);
                }
                return result;
            }
            else
            {
                if (i == 0)
                {
                    result.RealPart = 1d;
                    result.ImaginaryPart = 0d;
                }
                else if (i < 0)
                {
                    result.RealPart = double.NaN;
                    result.ImaginaryPart = double.NaN;
                }
                else
                {
                    result.RealPart = 0d;
                    result.ImaginaryPart = 0d;
                }
                return result;
            }
        }




    }

}
