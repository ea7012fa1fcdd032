/*
 * Computes the gamma function for doubles. Inputs in (0, 16] use a rational approximation in a
 * remainder zz, then a small rescaling by x chosen from the low bits of a rounding sum. Inputs
 * above 16 use a series in 1/x combined with a logarithm and an exponential kept as two-part
 * doubles, a high value plus a correction: tlog produces log x as a pair, tmult multiplies pairs,
 * and texp turns a pair back into one double using the eTexp table. Non-positive inputs give NaN
 * and large ones give positive infinity.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Class of FORTRAN Gamma(x) Intrinsic function
    /// </summary>
    public class Gamma
    {
        /// <summary>
        /// 64 rows, each a main value and a small correction that texp adds separately; a row is
        /// picked by the low six bits of texp's rounding sum.
        /// </summary>
        private static double[,] eTexp = { {1d, 0d }, {1.0108892860517005, -1.52348e-17}, {1.0218971486541166, 5.10923e-17},
        {1.0330248790212284, 7.60084e-18}, {1.0442737824274138, 8.55189e-17}, {1.0556451783605572, 1.75933e-18},
        {1.0671404006768237, -7.89985e-17}, {1.0787607977571199, -6.65666e-17}, {1.0905077326652577, -3.04678e-17},
        {1.102382583307841, 5.26604e-17}, {1.1143867425958924, 1.04103e-16}, {1.1265216186082418, 5.16586e-17},
        {1.1387886347566916, 8.91281e-17}, {1.1511892299529827, 3.25071e-17}, {1.1637248587775775, 3.8292e-17},
        {1.1763969916502812, 5.5542e-17}, {1.189207115002721, 3.98202e-17}, {1.202156731452703, 6.64498e-17},
        {1.215247359980469, -7.71263e-17}, {1.22848053610687, -1.89878e-17}, {1.241857812073484, 4.65803e-17},
        {1.255380757024691, -6.71139e-18}, {1.2690509571917332, 2.66793e-18}, {1.2828700160787783, 1.71359e-17},
        {1.2968395546510096, 2.53825e-17}, {1.3109612115247644, -7.18154e-17}, {1.3252366431597413, -2.85873e-17},
        {1.339667524053303, 8.92728e-17}, {1.3542555469368927, 7.70095e-17}, {1.3690024229745905, 9.5938e-17},
        {1.383909881963832, -6.77051e-17}, {1.3989796725383112, -9.61421e-17}, {1.4142135623730951, -9.66729e-17},
        {1.42961333839197, -1.20316e-17}, {1.4451808069770467, -3.02376e-17}, {1.460917794180647, -5.60038e-17},
        {1.4768261459394993, -3.48399e-17}, {1.4929077282912648, 1.41929e-17}, {1.5091644275934228, -1.01646e-16},
        {1.5255981507445384, -1.10249e-16}, {1.5422108254079407, 7.94983e-17}, {1.559004400237837, 3.78121e-17},
        {1.5759808451078865, -1.01369e-17}, {1.593142151342267, -1.00944e-16}, {1.6104903319492543, 2.47072e-17},
        {1.6280274218573478, -6.71296e-17}, {1.645755478153965, -1.01257e-16}, {1.6636765803267364, 5.89099e-17},
        {1.681792830507429, 8.19901e-17}, {1.7001063537185235, -8.02372e-18}, {1.718619298122478, -1.85138e-17},
        {1.7373338352737062, 3.16439e-17}, {1.7562521603732995, 2.96014e-17}, {1.7753764925265212, 6.42973e-17},
        {1.7947090750031072, 1.82275e-17}, {1.8142521755003989, -9.96953e-17}, {1.8340080864093424, 3.28311e-17},
        {1.8539791250833855, 9.76189e-17}, {1.8741676341103, -6.12276e-17}, {1.8945759815869656, 3.4034e-17},
        {1.9152065613971474, -1.06199e-16}, {1.9360617934922943, 1.03324e-16}, {1.9571441241754002, 8.96077e-17},
        {1.978456026387951, 4.03888e-17} };

        /// <summary>
        /// FORTRAN Gamma(x)
        /// </summary>
        public static double jwe_Gamma(double x)
        {
            int k;
            double y, zz, w;
            double[] p = new double[2];
            double[] q = new double[2];
            double[] r = new double[2];

            // x in (0, 16] takes the rational approximation; NaN and x between 16 and 171.6243
            // fail this test and take the two-part branch; x <= 0 and x >= 171.6243 fall through
            // to the NaN and infinity returns.
            if (x <= 16.0)
            {
                if (x > 0.0)
                {
                    // Adding and subtracting the large constant leaves in zz the part of x that
                    // the addition rounded away, and yi, the low 32 bits of the sum y, then picks
                    // how w is rescaled by x.
                    y = x + (6755399441055744.0);
                    zz = (6755399441055744.0) - y + x;

                    int yi = BitConverter.ToInt32(BitConverter.GetBytes(y), 0);
                    w = (((((((-0.5041605678221867 * zz + 15.604617552525642) * zz + 39.994645894437284)
                        * zz + 71.58797178172478) * zz + 1729.2430340411026) * zz + 5535.230162076032)
                        * zz + 3853.6892282211547) * zz) /
                        (((((((zz + -9.765883350088695) * zz + 9.054091033247554) * zz + 206.57522474355002)
                        * zz + -517.4757029887724) * zz + -1772.8151936923884) * zz + 4213.249280482967)
                        * zz + 9115.023685358692) + 1d;

                    switch (yi)
                    {
                        case 1:
                            w /= x;
                            break;
                        case 0:
                            w /= x * (1 + x);
                            break;
                        case 2:       // Do nothing
                            break;
                        default:
                            // Each step lowers x by one before multiplying, so yi = 5 multiplies w
                            // by (x - 1)(x - 2)(x - 3).
                            for (k = 3; k <= yi; k++)
                            {
                                x = x - 1.0;
                                w *= x;
                            }
                            break;
                    }
                    return w;
                }
            }
            else if (!(x >= 171.6243))
            {
                zz = 1d / x;
                w = zz * zz;
                y = (((((-0.0018449065901472864 * w + 0.0008414354063514616) * w + -0.0005952374602494071) * w
                        + 0.0007936507930718006) * w + -0.0027777777777775845) * w + 0.08333333333333333) * zz;
                q[0] = y - x;
                q[1] = y - (q[0] + x);
                tlog(p, x);
                r[0] = x - 0.5;
                r[1] = 0d;
                tmult(p, p, r);
                // These steps add q into p with compensated sums, moving each addition's rounding
                // error into p[1] so the exponent passed to texp keeps the extra precision.
                p[1] += q[1];
                w = q[0];
                q[0] += p[1];
                p[1] += w - q[0];
                w = p[0];
                p[0] += q[0];
                p[1] += w - p[0] + q[0];
                return texp(p) * 2.5066282746310007;
            }
            if (x <= 0d)
                return double.NaN;
            else // if x >= 171.6243
                return double.PositiveInfinity;
        }

        /// <summary>
        /// Returns log x in y as a pair. On a little-endian machine lx is the low and ux the high
        /// 32 bits of x; the exponent is split off as t, the mantissa is rebuilt as xx with the
        /// exponent field of al[k], and log xx comes from an odd series in w = (xx - 1) / (xx + 1),
        /// with t times the two-part ln2 added.
        /// </summary>
        internal static void tlog(double[] y, double x)
        {
            int[] al = { 0x3ff00000, 0x3fe00000 };
            double[] ln2 = { 0.6931471805598903e+00, 5.497923018708371e-14 };
            long lx, l;
            uint ux;
            int i, k;
            double t, xx, z, z2, w;

            lx = BitConverter.ToUInt32(BitConverter.GetBytes(x), 0);
            ux = (uint)BitConverter.ToInt32(BitConverter.GetBytes(x), 4);
            xx = x;
            i = (int)(ux & 0xfff00000);
            l = ((long)(i + 434334) << 32);
            double d = BitConverter.ToDouble(BitConverter.GetBytes(0x667f3bcdL | l), 0);
            // d is a threshold built from x's own exponent bits and fixed offsets; x at or above
            // it takes al[1], which makes t one larger and halves xx.
            if (!(x >= d)) k = 0; else k = 1;
            i -= al[k];
            t = i >> 20;
            ux -= (uint)i;
            xx = BitConverter.ToDouble(BitConverter.GetBytes(lx | ((long)ux << 32)), 0);
            z = xx - 1;
            w = z / (xx + 1);
            z2 = w * w;
            z2 = ((((((((0.1481052984307349e-0) * z2 + 0.1531244375302613e-0) * z2 + 0.18183635094501513e-0) * z2
                + 0.22222196988240359e-0) * z2 + 0.2857142876134677e-0) * z2 + 0.3999999999929888e-0) * z2 + 0.6666666666666765e-0) * z2
                - z) * w + t * ln2[1];
            w = t * ln2[0];
            y[0] = w + (z + z2);
            y[1] = w - y[0] + z + z2;
        }

        /// <summary>
        /// Returns exp of the pair x[0] + x[1]: x[0] times 1.4426950408889634 is rounded through
        /// the large constant into xq, w0 is what remains of the pair after subtracting xq times a
        /// two-part constant, and a short polynomial in w0 scales the chosen eTexp row.
        /// </summary>
        internal static double texp(double[] x)
        {
            double xq, w, w0, c;
            int i;
            int hx;

            w = x[0] * 1.4426950408889634e+0 + 1.05553116266496e+14;
            xq = w - 1.05553116266496e+14;
            w0 = x[0] - xq * 0.6931471787393093 + x[1] - xq * 1.820635998504146e-9;
            hx = BitConverter.ToInt32(BitConverter.GetBytes(w), 0);
            i = hx & 0x3f;
            c = ((((0.008333324608235715e-0 * w0 + 0.04166672775999699e-0) * w0 + 0.1666666666672104e-0) * w0 + 0.49999999999932815e-0) * w0 + 1d)
                * w0 * eTexp[i, 0] + eTexp[i, 1] + eTexp[i, 0];
            int n = BitConverter.ToInt32(BitConverter.GetBytes(c), 4); // Take bits 63-32
            long l = BitConverter.ToUInt32(BitConverter.GetBytes(c), 0); // Take bits 31-0
            // (hx - i) is a multiple of 64, so shifting it left by 14 equals (hx - i) / 64 moved
            // to bit 20; this adds that count to the exponent field of the high word and scales c
            // by 2 to that power.
            n += (hx - i) << 14;
            return BitConverter.Int64BitsToDouble((long)n << 32 | l);
        }

        /// <summary>
        /// Multiplies two pairs into p; p may be the same array as x, as in jwe_Gamma's call,
        /// because every read of x finishes before p is written. A zero high part in either factor
        /// gives (0, 0).
        /// </summary>
        internal static void tmult(double[] p, double[] x, double[] y)
        {
            if (x[0] == 0d || y[0] == 0d)
            {
                p[0] = p[1] = 0d;
                return;
            }
            // The int mask -1 << 27 widens to a long that clears only the low 27 bits, so xh and
            // yh hold the upper mantissa bits and the cross terms left over go into p[1].
            double xh = BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(x[0]) & -1 << 27);
            double yh = BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(y[0]) & -1 << 27);
            p[1] = xh * (y[0] - yh + y[1]) + (x[0] - xh + x[1]) * y[0];
            p[0] = xh * yh;
            double t1 = p[0];
            p[0] += p[1];
            p[1] += (t1 - p[0]);
        }
    }
}
