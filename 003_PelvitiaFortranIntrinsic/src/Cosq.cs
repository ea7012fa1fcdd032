/*
 * Cosine on a quarter-period scale: the reduction has period 4 in x, and at integers congruent to
 * 0, 1, 2 and 3 mod 4 the results are 1, 0, -1 and 0. Real inputs are split by magnitude into a
 * direct polynomial band and a band reduced to the nearest integer, whose low bits pick an even or
 * odd polynomial and a sign. Past that band every representable value is an integer, so the result
 * is read from the value's low bits. The float version adds a band using 1 - |x|. The complex
 * overloads combine the real results with Sinq.jwe_Sinq and the vcosh and vsinh fields that
 * CosqhSinqh fills, switching to NaN or signed infinities when a part's magnitude passes a bound.
 */
using System;


namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COSQ(x)
    /// </summary>
    public class Cosq
    {

        /// <summary>
        /// dummy
        /// </summary>
        /// <param name="t"></param>
        public static void dummy(ref float t)
        {
        }

        /// <summary>
        /// COSQ(x) for float
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static float jwe_Cosq(float x)
        {
            int ix0, ix;
            float t, r;
            double dt;
            // ix is the bit pattern without the sign, so it orders like |x|.
            ix0 = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            ix = ix0 & 0x7fffffff;
            if (ix <= 0x3f800000)
            {
                if (ix <= 0x3f000000)
                {
                    dt = (double)x * (double)x;
                    return (float)((((9.03362994e-04d * dt - 2.0859936e-02d) * dt + 2.53669183e-01d) * dt - 1.23370054d) * dt + 1.0d);
                }
                // Near 1 the value is taken from t = 1 - |x| with the odd polynomial that the
                // sine-like cases below also use.
                if (ix0 > 0)
                {
                    t = 1f - x;
                }
                else
                {
                    t = 1f + x;
                }
                dt = (double)t * (double)t;
                return (float)(((((1.58195075e-04d * dt - 4.68126063e-03d) * dt + 7.96925818e-02d) * dt - 6.45964096e-01d) * dt + 1.5707963268d) * t);
            }

            t = (ix0 > 0) ? x : -x;
            if (ix < 0x4b000000)
            {
                // Adding and then subtracting the large constant rounds t to an integer k held in
                // r and leaves t = |x| - k. The low two bits of r's pattern are k mod 4. Example:
                // x = 2.25 gives k = 2 and t = 0.25, so case 2 returns minus the even polynomial
                // at 0.25.
                r = t + 8388608.0f;
                t = 8388608.0f - r + t;
                dummy(ref r);
                dt = (double)t * (double)t;
                switch (BitConverter.ToInt32(BitConverter.GetBytes(r), 0) & 3)
                {
                    case 0: return (float)((((9.03362994e-04d * dt - 2.0859936e-02d) * dt + 2.53669183e-01d) * dt - 1.23370054d) * dt + 1.0d);
                    case 1: return (float)(-((((1.58195075e-04d * dt - 4.68126063e-03d) * dt + 7.96925818e-02d) * dt - 6.45964096e-01d) * dt + 1.5707963268d) * t);
                    case 2: return (float)(-((((9.03362994e-04d * dt - 2.0859936e-02d) * dt + 2.53669183e-01d) * dt - 1.23370054d) * dt + 1.0d));
                    case 3: return (float)(((((1.58195075e-04d * dt - 4.68126063e-03d) * dt + 7.96925818e-02d) * dt - 6.45964096e-01d) * dt + 1.5707963268d) * t);
                }
            }

            // Infinity and NaN have no cosine.
            if (ix >= 0x7f800000)
                return float.NaN;

            // Here |x| is at least the bound where every float is an integer. j is how far the
            // exponent lies above that bound, capped at 2. Shifting the pattern left by j brings
            // the integer's two lowest bits into place; with j = 2 or more they are zero, so the
            // result is 1.
            int j;
            int bits = BitConverter.ToInt32(BitConverter.GetBytes(t), 0);
            j = (int)(bits & 0xff800000L);
            j -= 0x4b000000;
            j >>= 23;
            if (j > 2) j = 2;
            switch ((bits << j) & 3)
            {
                case 0:
                    return 1.0f;
                case 1:
                    return 0.0f;
                case 2:
                    return -1.0f;
                case 3:
                    return 0.0f;
            }
            return 0.0f;
        }



        /// <summary>
        /// COSQ(x) for double
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static double jwe_Cosq(double x)
        {
            double vt, vt2;
            double abs_x = Math.Abs(x);

            // The double overload has no 1 - |x| band: values up to 0.5 use the even polynomial
            // directly, and everything else below the next bound goes through the rounding
            // reduction.
            if (abs_x <= 0.5)
            {
                vt2 = abs_x * abs_x;
                return ((((((-6.320557322797555e-09d * vt2 + 4.7106035811466514e-07d) * vt2 - 2.5202036558203225e-5d) * vt2 + 0.0009192602741467699d) * vt2 - 0.020863480763308d) * vt2 + 0.2536695079010466d) * vt2 - 1.2337005501361697d) * vt2 + 1.0d;
            }
            else if (abs_x < 4.503599627370496000000000000000000E15d /* (double)(1LL<<52) */)
            {
                // Same rounding step as the float overload, using the constant from the comment
                // above: vt holds k = round(abs_x), abs_x becomes the remainder, and the low two
                // bits of vt's pattern are k mod 4.
                vt = abs_x + 4503599627370496.0d;
                abs_x = 4503599627370496.0d - vt + abs_x;
                vt2 = abs_x * abs_x;
                ulong itest = BitConverter.ToUInt64(BitConverter.GetBytes(vt), 0);
                itest &= 3;
                switch ((int)itest)
                {
                    case 0: return ((((((-6.320557322797555e-09d * vt2 + 4.7106035811466514e-07d) * vt2 - 2.5202036558203225e-5d) * vt2 + 0.0009192602741467699d) * vt2 - 0.020863480763308d) * vt2 + 0.2536695079010466d) * vt2 - 1.2337005501361697d) * vt2 + 1.0d;
                    // The odd polynomial's linear term is split into its last coefficient times
                    // abs_x plus abs_x + abs_x.
                    case 1: return -(((((((5.6337210964493664e-08d * vt2 - 3.5986417556400512e-6d) * vt2 + 0.00016044115029217513d) * vt2 - 0.004681754132282516d) * vt2 + 0.07969262624603957d) * vt2 - 0.6459640975062443d) * vt2 + -0.4292036732051034d) * abs_x + abs_x + abs_x);
                    // Written as -(P)*vt2 - 1, which is the negated case 0 expression.
                    case 2: return -((((((-6.320557322797555e-09d * vt2 + 4.7106035811466514e-07d) * vt2 - 2.5202036558203225e-5d) * vt2 + 0.0009192602741467699d) * vt2 - 0.020863480763308d) * vt2 + 0.2536695079010466d) * vt2 - 1.2337005501361697d) * vt2 - 1.0d;
                    case 3: return ((((((5.6337210964493664e-08d * vt2 - 3.5986417556400512e-6d) * vt2 + 0.00016044115029217513d) * vt2 - 0.004681754132282516d) * vt2 + 0.07969262624603957d) * vt2 - 0.6459640975062443d) * vt2 + -0.4292036732051034d) * abs_x + abs_x + abs_x;
                }
            }
            else
            {
                // NaN and infinity fail both comparisons above, so they are caught here before the
                // integer branch.
                if (double.IsNaN(abs_x) || double.IsInfinity(abs_x))
                    return double.NaN;
                int ia;
                // ia is the exponent's distance above the bound where every double is an integer,
                // read from bytes 4 to 7 and capped at 2. Shifting the low four bytes by ia yields
                // the integer's two lowest bits, as in the float overload.
                ia = (int)(BitConverter.ToInt32(BitConverter.GetBytes(abs_x), 4) & 0xfff00000L);
                ia -= 0x43300000; ia >>= 20;
                if (ia > 2) ia = 2;
                ulong bits = BitConverter.ToUInt32(BitConverter.GetBytes(abs_x), 0);
                bits <<= ia;
                {
                    int lowBits = (int)bits;
                    switch ((lowBits & 3))
                    {
                        case 0: return 1.0;
                        case 1: return 0.0;
                        case 2: return -1.0;
                        case 3: return 0.0;

                    }
                }
            }
            return 0.0;
        }


        /// <summary>
        /// COSQ(x) for Complex.
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static Complex jwe_Cosq(Complex x)
        {
        // Computes the real part as cosq(a) times vcosh and the imaginary part as -sinq(a) times
        // vsinh, both taken at the imaginary part b. A real part past its bound gives NaN in both
        // parts. An imaginary part past its bound gives signed infinities instead of evaluating
        // the hyperbolic terms.
        Complex result;

        float yr = x.RealPart;
        float yi = x.ImaginaryPart;

        bool realTooLarge = (Math.Abs(yr) >= 5.24e5f);
        bool imaginaryTooLarge = (Math.Abs(yi) >= 452.3f);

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
            // In this branch only the signs of cosq and sinq at the real part, and whether they
            // are zero, are used.
            float a = jwe_Cosq(yr);
            float b = Sinq.jwe_Sinq(yr);
            // The imaginary part is -sinq*sinh, so its sign is minus the sign of sin times the
            // sign of the imaginary input. A part whose cosq or sinq is zero stays zero.
            int s1 = (yi > 0d) ? 1 : -1;
            int s2 = (b >= 0d) ? 1 : -1;
            int s3 = (a >= 0d) ? 1 : -1;
            int s5 = -s2 * s1;
            result.RealPart = (a == 0f) ? a : (s3 == 1) ? (float.PositiveInfinity) : ( float.NegativeInfinity);
            result.ImaginaryPart = (b == 0f) ? -b * s1 : (s5 == 1) ? (float.PositiveInfinity) : (float.NegativeInfinity);
            return result;
            }
        }

        double aa = (double)yr;
        double bb = (double)yi;
        double ccos = jwe_Cosq(aa);
        double csin = Sinq.jwe_Sinq(aa);
        // A new CosqhSinqh is filled by jwe_CosqhSinqh for bb, and its vcosh and vsinh are read
        // immediately afterwards.
        CosqhSinqh cs = new CosqhSinqh();
        cs.jwe_CosqhSinqh(bb);
        result.RealPart = (float)(ccos * cs.vcosh);
        result.ImaginaryPart = (float)(-csin * cs.vsinh);

        return result;
        }


        /// <summary>
        /// COSQ(x) for DoubleComplex.
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static DoubleComplex jwe_Cosq(DoubleComplex x)
        {
        // Same as the Complex overload but in double, with a wider bound on the real part and no
        // float narrowing.
        DoubleComplex result;

        double yr = x.RealPart;
        double yi = x.ImaginaryPart;

        bool realTooLarge = (Math.Abs(yr) >= 2.25e15);
        bool imaginaryTooLarge = (Math.Abs(yi) >= 452.3);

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
            double a = jwe_Cosq(yr);
            double b = Sinq.jwe_Sinq(yr);
            int s1 = (yi > 0d) ? 1 : -1;
            int s2 = (b >= 0d) ? 1 : -1;
            int s3 = (a >= 0d) ? 1 : -1;
            int s5 = -s2 * s1;
            result.RealPart = (a == 0d) ? a : (s3 == 1) ? (double.PositiveInfinity) : ( double.NegativeInfinity);
            result.ImaginaryPart = (b == 0d) ? -b * s1 : (s5 == 1) ? (double.PositiveInfinity) : (double.NegativeInfinity);
            return result;
            }
        }

        double ccos = jwe_Cosq(yr);
        double csin = Sinq.jwe_Sinq(yr);
        CosqhSinqh cs = new CosqhSinqh();
        cs.jwe_CosqhSinqh(yi);
        result.RealPart = ccos * cs.vcosh;
        result.ImaginaryPart = -csin * cs.vsinh;

        return result;
        }
    }

    /// <summary>
    /// Cosqh and Sinqh for Cosq(Complex).
    /// </summary>
    public partial class CosqhSinqh
    {
        /// <summary>
        /// return cosh in property "vcosh".
        /// </summary>
        public double vcosh;
        /// <summary>
        /// return sinh in property "vsinh".
        /// </summary>
        public double vsinh;
    }

}
