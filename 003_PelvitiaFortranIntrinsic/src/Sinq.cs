/*
 * Computes the sine of x measured in quarter turns, for float, double and both complex types. Real
 * arguments are split into a nearest integer n and a remainder in [-0.5, 0.5], and n modulo 4
 * chooses between an odd polynomial, an even polynomial and their negations. Magnitudes large
 * enough that every value is an integer skip the polynomials and read n modulo 4 straight from the
 * mantissa bits. The complex forms combine the real quarter-turn sine and cosine with the
 * hyperbolic values read from CosqhSinqh.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    public class Sinq
    {
        public static void dummy(ref float t)
        {
        }
        public static float jwe_Sinq(float x)
        {
            int a;
            double x2;
            float r, s, rounded;
            int ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int lx_hi = ix & 0x7fffffff;

            if (lx_hi <= 0x3f800000)
            {

                if (lx_hi <= 0x3F000000)
                {  /* |x| <= 0.5 */
                    x2 = (double)x * x;
                    return (float)(x * (1.5707963268 +
                        x2 * (-0.645964096 +
                        x2 * (0.0796925818 +
                        x2 * (-0.00468126063 +
                        x2 *  0.000158195075)))));
                }

                // Between the half bound and the outer bound, the even polynomial is applied to
                // the distance from 1. Negative x uses 1 + x and negates the result.
                if (ix > 0)
                {
                    x2 = 1f - x; x2 *= x2;
                    return (float)(1 +
                        x2 *(-1.23370054 +
                        x2 *(0.253669183 +
                        x2 *(-0.020859936 +
                        x2 *  0.000903362994))));
                }

                x2 = 1f + x;
                x2 *= x2;
                return (float)(-1f * (1 +
                    x2 * (-1.23370054 +
                    x2 * (0.253669183 +
                    x2 * (-0.020859936 +
                    x2 * 0.000903362994)))));
            }

            // This band holds magnitudes below 2^23, where adding 8388608 to x can still round it
            // to an integer.
            if (lx_hi < 0x4B000000)
            {

                if (ix > 0)
                {
                    // Adding 8388608 (2^23) rounds x to the nearest integer n, held in the low
                    // mantissa bits of rounded, and r = x - n lies in [-0.5, 0.5]. Example: x =
                    // 5.3 gives n = 5 and r ≈ 0.3, and 5 & 3 = 1 selects the even polynomial, the
                    // quarter-turn cosine of r.
                    rounded = x + 8388608.0f;
                    dummy(ref rounded);
                    r = 8388608.0f - rounded + x;
                    x2 = (double)r * r;

                    // Cases 0 to 3 give sin(r), cos(r), -sin(r) and -cos(r) in quarter turns, and
                    // each case returns.
                    switch (BitConverter.ToInt32(BitConverter.GetBytes(rounded), 0) & 3)
                    {
                        case 0:
                            return (float)(r * (1.5707963268 +
                                x2*(-0.645964096 + 
                                x2*(0.0796925818 + 
                                x2*(-0.00468126063 + 
                                x2*0.000158195075)))));
                        case 1:
                            return (float)(1 +
                                x2 * (-1.23370054 +
                                x2 * (0.253669183 + 
                                x2 * (-0.020859936 + 
                                x2 * 0.000903362994))));
                        case 2:
                            return (float)(-1f * r * (1.5707963268 +
                                x2 * (-0.645964096 +
                                x2 * (0.0796925818 +
                                x2 * (-0.00468126063 +
                                x2 * 0.000158195075)))));
                        case 3:
                            return (float)(-1 * (1 +
                                x2*(-1.23370054 +
                                x2*(0.253669183 +
                                x2*(-0.020859936 +
                                x2*0.000903362994)))));
                    }
                }

                // For negative x, rounded = 2^23 + |x| rounds |x| to m, and r ends as |x| - m. The
                // cases are therefore those of the positive branch with signs flipped, since the
                // quarter-turn sine is odd.
                rounded = 8388608.0f - x;
                r = 8388608.0f - rounded;
                r -= x;
                x2 = (double)r * r;

                switch (BitConverter.ToInt32(BitConverter.GetBytes(rounded), 0) & 3)
                {
                    case 0:
                        return (float)(-1f * r * (1.5707963268 + 
                            x2 * (-0.645964096 +
                            x2 * (0.0796925818 +
                            x2 * (-0.00468126063 +
                            x2 * 0.000158195075)))));
                    case 1:
                        return (float)(-1f * (1 +
                            x2 * (-1.23370054 +
                            x2 * (0.253669183 +
                            x2 * (-0.020859936 +
                            x2 * 0.000903362994)))));
                    case 2:
                        return (float)(r * (1.5707963268 +
                            x2 * (-0.645964096 +
                            x2 * (0.0796925818 +
                            x2 * (-0.00468126063 +
                            x2 * 0.000158195075)))));
                    case 3:
                        return (float)(1 +
                            x2 * (-1.23370054 +
                            x2 * (0.253669183 +
                            x2 * (-0.020859936 +
                            x2 *  0.000903362994))));
                }
            }

            // Infinity and NaN have no sine.
            if (lx_hi >= 0x7f800000)
                return float.NaN;

            // From here on every finite float is an integer, so only n modulo 4 matters and the
            // result is 0, 1, 0 or -1.
            r = ix > 0 ? x : -x;
            uint l = BitConverter.ToUInt32(BitConverter.GetBytes(r), 0);
            // a is how many bits the mantissa's last place lies above 1: 0 at 2^23 and 1 at 2^24.
            // Shifting the word left by a brings n's two low bits to the bottom. From a = 2 on
            // those bits are zero, so Min(2, a) keeps the shift small and the case gives 0.
            a = ((int)(l & 0xFF800000) - 0x4B000000) >> 23;
            a = Math.Min(2, a);

            switch ((l << a) & 3)
            {
                case 0:
                    s = 0.0f;
                    break;
                case 1:
                    s = 1.0f;
                    break;
                case 2:
                    s = 0.0f;
                    break;
                case 3:
                    s = -1.0f;
                    break;
                default:
                    s = 0f;
                    break;
            }
            // The magnitude's case is negated for negative x.
            return ix < 0 ? -s : s ;
        }

        public static double jwe_Sinq(double x)
        {
            double absx = Math.Abs(x);
            double x2;
            double r, s;

            // Same split as in the float polynomial: the leading coefficient -0.4292036732051034
            // plus the 2 from x + x equals the float version's 1.5707963268.
            if( absx <= 0.5 )
            {
                x2 = x*x;
                return x * (-0.4292036732051034 + 
                   x2*(-0.6459640975062443 +
                   x2*( 0.07969262624603957 +
                   x2*(-0.004681754132282516 +
                   x2*( 0.00016044115029217513 +
                   x2*(-0.0000035986417556400512  +
                   x2*( 0.000000056337210964493664 ))))))) + x + x; 
            }

            if( absx < 4503599627370496.0 )
            {
                // Adding 4503599627370496 (2^52) rounds absx to the nearest integer n, held in r's
                // low bits, and absx becomes the remainder absx - n.
                r = absx + 4503599627370496.0;
                absx = (4503599627370496.0 - r) + absx;
                x2 = absx * absx;

                // Example: absx = 6.25 gives n = 6 and remainder 0.25, and 6 & 3 = 2 returns
                // -sin(0.25) in quarter turns.
                switch( BitConverter.ToInt64( BitConverter.GetBytes( r ),0) & 3 )
                {
                    case 0 : 
                        s = absx *
                        (-0.4292036732051034 +
                        x2*(-0.6459640975062443 +
                        x2*( 0.07969262624603957 +
                        x2*(-0.004681754132282516 +
                        x2*( 0.00016044115029217513 +
                        x2*(-0.0000035986417556400512 + 
                        x2*( 0.000000056337210964493664 ))))))) + absx + absx;
                        break;
                    case 1 : 
                        s = 1 + x2 *
                        (-1.2337005501361697 +
                        x2*( 0.2536695079010466 +
                        x2*(-0.020863480763308 +
                        x2*( 0.0009192602741467699 +
                        x2*(-0.000025202036558203225 +
                        x2*( 0.00000047106035811466514 +
                        x2*(-0.000000006320557322797555)))))));
                        break;
                    case 2 : 
                        s = -(absx *
                        (-0.4292036732051034 +
                         x2*(-0.6459640975062443 +
                         x2*( 0.07969262624603957 +
                         x2*(-0.004681754132282516 +
                         x2*( 0.00016044115029217513 + 
                         x2*(-0.0000035986417556400512 +
                         x2*( 0.000000056337210964493664 ))))))) + absx + absx);
                        break;
                    case 3 : 
                        s = -(1 + x2 *
                        ( -1.2337005501361697 +
                         x2*(  0.2536695079010466 +
                         x2*( -0.020863480763308 +
                         x2*(  0.0009192602741467699 +
                         x2*( -0.000025202036558203225 +
                         x2*(  0.00000047106035811466514 +
                         x2*( -0.000000006320557322797555))))))));
                        break;
                    default:
                        s = 0f;
                        break;
                }

                return x >= 0 ? s : -s;
            }

            // Past 2^52 every finite double is an integer, so once NaN and infinity are removed
            // only n modulo 4 is needed.
            if (double.IsNaN(absx) || double.IsInfinity(absx))
                return double.NaN;

            r = absx ;
            // The upper 32 bits hold the exponent field, and shift is its distance above the
            // exponent of 2^52, capped at 2 as in the float version. The low 32 bits shifted by it
            // give n modulo 4.
            int shift = (int)(( BitConverter.ToInt32( BitConverter.GetBytes( r ),4) & 0xfff00000) - 0x43300000) >> 20;

            shift = Math.Min(2,shift);

            switch (( BitConverter.ToUInt32( BitConverter.GetBytes( r ),0) << shift) & 3)
            {
                case 0:
                    s = 0f;
                    break;
                case 1:
                    s = 1.0;
                    break;
                case 2:
                    s = 0.0;
                    break;
                case 3:
                    s = -1.0;
                    break;
                default:
                    s = 0f;
                    break;
            }

            return x >= 0 ? s : -s;
        }

        #region C3770

        public static Complex jwe_Sinq(Complex x)
        {
            Complex ans;

            float r = x.RealPart;
            float i = x.ImaginaryPart;

            // A real part this large gives NaN; past the imaginary limit the hyperbolic terms
            // overflow even in double precision.
            bool bXExceedsLimit1 = (Math.Abs(r) >= 524000.0f);
            bool bXExceedsLimit2 = (Math.Abs(i) >= 452.3f);
            if (bXExceedsLimit1 || bXExceedsLimit2)
            {
                if (bXExceedsLimit1)
                {
                    ans.RealPart = float.NaN;
                    ans.ImaginaryPart = float.NaN;
                    return ans;
                }

                // Both real quarter-turn functions are evaluated here only to read their signs and
                // to detect exact zeros.
                float cX = Cosq.jwe_Cosq(r);
                float sX = jwe_Sinq(r);

                int iSign = (i > 0.0) ? 1 : -1;
                int sinSign = (sX >= 0.0) ? 1 : -1;
                int cosSign = (cX >= 0.0) ? 1 : -1;

                // In the overflow case only signs are computed, as in the branch below: the real
                // part takes the sign of the quarter-turn sine, the imaginary part that of the
                // cosine times the sign of the imaginary part. A zero sine or cosine stays zero.
                int realSign = sinSign;
                int imagSign = cosSign * iSign;
                ans.RealPart = (sX == 0f) ? sX : (realSign == 1) ? float.PositiveInfinity : float.NegativeInfinity;
                ans.ImaginaryPart = (cX == 0f) ? cX * iSign : (imagSign == 1) ? float.PositiveInfinity : float.NegativeInfinity;

                return ans;
            }

            double dr = r;
            double di = i;

            // cx and sx come from the double overloads, and jwe_CosqhSinqh must run before vcosh
            // and vsinh are read. The float parts are rounded once, after the products.
            double cx = Cosq.jwe_Cosq(dr);
            double sx = jwe_Sinq(dr);
            CosqhSinqh chsh = new CosqhSinqh();
            chsh.jwe_CosqhSinqh(di);

            ans.RealPart = (float)(sx * chsh.vcosh);
            ans.ImaginaryPart = (float)(cx * chsh.vsinh);

            return ans;
        }
        #endregion C3770

        #region C3871
        public static DoubleComplex jwe_Sinq(DoubleComplex x)
        {
            DoubleComplex ans;
            double r = x.RealPart;
            double i = x.ImaginaryPart;

            // Same limit logic as the float version, with double thresholds; the real-part NaN
            // test again takes precedence.
            bool bXExceedsLimit1 = (Math.Abs(r) >= 2.25e+15);
            bool bXExceedsLimit2 = (Math.Abs(i) >= 452.3);
            if (bXExceedsLimit1 || bXExceedsLimit2)
            {
                if (bXExceedsLimit1)
                {
                    ans.RealPart = double.NaN;
                    ans.ImaginaryPart = double.NaN;
                    return ans;
                }
                double cX = Cosq.jwe_Cosq(r);
                double sX = jwe_Sinq(r);

                int iSign = (i > 0.0) ? 1 : -1;
                int sinSign = (sX >= 0.0) ? 1 : -1;
                int cosSign = (cX >= 0.0) ? 1 : -1;

                int realSign = sinSign;
                int imagSign = cosSign * iSign;

                // An exact zero sine is kept as the real part instead of an infinity, and a zero
                // cosine is multiplied by iSign instead.
                ans.RealPart = (sX == 0d) ? sX : (realSign == 1) ? double.PositiveInfinity : double.NegativeInfinity;
                ans.ImaginaryPart = (cX == 0d) ? cX * iSign : (imagSign == 1) ? double.PositiveInfinity : double.NegativeInfinity;

                return ans;
            }

            double dr = r;
            double di = i;

            double cx = Cosq.jwe_Cosq(dr);
            double sx = jwe_Sinq(dr);
            CosqhSinqh chsh = new CosqhSinqh();
            chsh.jwe_CosqhSinqh(di);

            ans.RealPart = (sx * chsh.vcosh);
            ans.ImaginaryPart = (cx * chsh.vsinh);

            return ans;
        }
        #endregion C3871
    }
}
