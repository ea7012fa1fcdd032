/*
 * Approximates the complementary error function erfc(x) = 1 - erf(x) in float and double, choosing
 * a formula by the range of x. Small and negative x use 1 - Erf.jwe_Erf or, in float, a direct
 * rational form. Larger x multiply a rational function by exp(-x*x), and the largest x return 0.
 * The float path gets exp(-x*x) from uexp, a table-driven power of two. The double path gets it
 * from texppm, which builds -x*x as a head and tail pair with tmult and evaluates it in texp.
 */
using Pelvitia.Fortran;
using System;

namespace Pelvitia.Fortran.Intrinsic {

    /// <summary>
    /// ERFC
    /// </summary>
    public partial class Erfc
    {
        /// <summary>
        /// Erfc
        /// </summary>
        public static float jwe_Erfc(float x)
        {
            Double z;
            double t, y, v;

            if (x < -2.0f) { return (1.0f - Erf.jwe_Erf(x));}      // ERFC(x)a
            // For -2 <= x <= 0.4765625 the value is 1 minus an odd rational approximation of erf,
            // x*P(x*x)/Q(x*x), computed in double and narrowed to float once.
            if (x <= 0.4765625f) {                          // ERFC(x)b
                y = x*x;
                return (float)(1.0e0-((((0.1015135434e0*y+
                                         4.5940990770e0)*y+
                                       59.7784294200e0)*y+
                                      260.7282890000e0)*y+
                                     1355.7067220000e0)*x/
                        ((((y+17.3040730000e0)*y+
                           143.3486928000e0)*y+
                          631.5523202000e0)*y+
                         1201.4638010000e0));
            }

            if (x <= 3.0e0) {                               // ERFC(x)c
                y = x;
                t = -y*y;
                // From here on the result is a rational correction times exp(-x*x). Above 3 the
                // ratio is taken in v = 9/(x*x), which shrinks as x grows, and is divided by x.
                z = (((((      -0.99991548552e+00*y+
                              -5.0287661243e+00)*y+
                             -10.5589489701e+00)*y+
                              -9.28868798553e+00)*y+
                              -3.58304218376e-05)/
                      ((((y+5.59119830848e+00)*y+
                            13.730455242e+00)*y+
                            16.6515926763e+00)*y+
                             8.23222538225e+00)+
                                               1e+00)*uexp(t);
            } else if (x <= 9.3824f) {                      // ERFC(x)d
                y = x;
                v = 9.0e0/(x*x);
                t = -y*y;
                z = ((26.4068158687e+00*v+
                      264.24088232e+00)*v+
                      426.943178694e+00)/
                    ((((v+68.1545472141e+00)*v+
                       510.395638463e+00)*v+
                       756.737082054e+00)*x)*uexp(t);
            } else {
                return 0.0f;
            }
            return (float)z;
        }

        private static double uexp(double x)
        {

            int i, ii;
            long li;
            double t, a, n, y;
            t = x*1.442695040888963;
            // Adding the large constant rounds t - 1/128 to a multiple of 1/64, and the low 32
            // bits of n then hold that multiple k as an integer. a = t minus that rounded value,
            // which lies between 0 and 1/64.
            n = t - 0.0078125 + 1.05553116266496000000e+14;
            a = 1.05553116266496000000e+14 - n + t;
            i = BitConverter.ToInt32(BitConverter.GetBytes(n),0);
            ii = i & 0x3f;
            // The cubic in a approximates 2^a, and it is scaled by eUexp[k mod 64], the table
            // factor for the 64ths part.
            y = (((0.0558054086633056*a + 0.240223564102115)*a
                + 0.693147189749263)*a
                + (1.0e+00))*eUexp[ii];
            li = BitConverter.ToInt32(BitConverter.GetBytes(y),4);
            long lii = BitConverter.ToUInt32(BitConverter.GetBytes(y),0);
            // (i - ii) is 64 times the integer part of the power, so multiplying by 16384 shifts
            // that integer left 20 bits into the exponent field of y's high word. y is then
            // rebuilt from the new high word and the unchanged low word.
            li = li  + (int)(uint)(i - ii) * 16384;
            y = BitConverter.ToDouble(BitConverter.GetBytes((li*4294967296)|lii),0);
            return (y);
        } // end internal uexp(x)

        /// <summary>
        /// Erfc
        /// </summary>
        public static double jwe_Erfc(double x)
        {
            double v;

            // Every x up to 0.4765625, negatives included, goes through 1 - erf(x).
            if (x <= 0.4765625) { return (1.0 - Erf.jwe_Erf(x));}      // ERFC(x)a
            if (x <= 3.0e0) {                                           // ERFC(x)b
                return ((((((0.5641910604622474*x
                    +7.153630438113353)*x
                    +42.478521114733134)*x
                    +149.4243496943159)*x
                    +328.855693424764)*x
                    +434.62464631219507)*x
                    +285.76438583209193)
                    /(((((((x+12.67957423063597)*x
                    +75.78957293786057)*x
                    +271.2059845423231)*x
                    +619.8776492264105)*x
                    +897.3592151344153)*x
                    +757.0752267694526)*x
                    +285.7643857791594)*texppm(x,x);
            }
            if (x <= 26.628736) {                                       // ERFC(x)c
                v = 9.0e0/(x*x);
                return (((((44.547094376830316*v
                    +1455.0836858163977)*v
                    +11722.041637532055)*v
                    +34480.177474017335)*v
                    +40114.96679617538)*v
                    +15464.133409236163)
                    /(((((((v+158.898725262294)*v
                    +3458.6793147354924)*v
                    +23780.126743310484)*v
                    +64895.43620537404)*v
                    +72624.67531083382)*v
                    +27409.462812117286)*x)*texppm(x,x);
            }
            return 0.0;
        }

        /// <summary>
        /// Forms x*y as a head and tail pair in s, multiplies it by the two-part constant in
        /// factor, and passes the pair to texp. Both callers pass x for both arguments, and the
        /// tails start at 0.
        /// </summary>
        private static double texppm(double x, double y)
        {
            double[] factor = new double[2];
            factor[0] = BitConverter.ToDouble(BitConverter.GetBytes(13832548176875979518UL),0);
            factor[1] = BitConverter.ToDouble(BitConverter.GetBytes(13580454940888403245UL),0);
            double[] s = new double[2];
            double[] w = new double[2];
            s[0] = x;
            w[0] = y;
            s[1] = w[1] = 0.0;
            tmult(s, s, w);
            tmult(s, s, factor);
            return texp(s);
        }

        /// <summary>
        /// 2 to the power x[0] + x[1]; texppm passes -x*x/ln2, which makes this exp(-x*x). The
        /// argument is rounded to k/16 with k = 16n + j: aTexp[j] + bTexp[j] is 2^(j/16) as a short
        /// head and a tail, the remainder (at most 1/32) goes through a series for 2^r - 1, and
        /// 2^n is applied last, so results below the normal range come out subnormal.
        /// </summary>
        private static double texp(double[] x)
        {
            // k is the argument in 16ths, rounded to nearest. r is what remains, multiplied by ln
            // 2 so that the series below is the one for e^r - 1.
            double k = Math.Round(x[0] * 16.0);
            double r = ((x[0] - k / 16.0) + x[1]) * 0.6931471805599453;
            int ik = (int)k;
            // The mask also works for negative k: k = -5 gives j = 11 and (ik - j)/16 = -1, so the
            // result is 2^(11/16) * 2^-1 = 2^(-5/16).
            int j = ik & 15;
            double p = ((((((r / 7.0 + 1.0) * r / 6.0 + 1.0) * r / 5.0 + 1.0) * r / 4.0 + 1.0) * r / 3.0 + 1.0) * r / 2.0 + 1.0) * r;
            // This equals (a + b)(1 + p), grouped so the short head aTexp[j] is added last and the
            // tail's bits are not lost.
            double y = aTexp[j] + (bTexp[j] + (aTexp[j] + bTexp[j]) * p);
            return y * Math.Pow(2.0, (ik - j) / 16);
        }

        /// <summary>
        /// Multiplies two head and tail pairs into p. Clearing the low 27 mantissa bits leaves
        /// halves xh and yh short enough that xh*yh is exact. p[1] gathers the cross terms and
        /// tails, and the last three lines renormalise so that p[0] is the rounded sum and p[1] its
        /// rounding error.
        /// </summary>
        private static void tmult(double[] p, double[] x, double[] y)
        {
            double t, xh, yh;
            ulong xb, yb;
            if (x[0] == 0.0 || y[0] == 0.0) {
                p[0] = p[1] = 0.0;
                return;
            }
            xb = BitConverter.ToUInt64(BitConverter.GetBytes(x[0]),0) & 0xFFFFFFFFF8000000UL;
            yb = BitConverter.ToUInt64(BitConverter.GetBytes(y[0]),0) & 0xFFFFFFFFF8000000UL;
            xh = BitConverter.ToDouble(BitConverter.GetBytes(xb),0);
            yh = BitConverter.ToDouble(BitConverter.GetBytes(yb),0);
            // p[1] is written only after every read of x and y, and p[0] uses just the saved
            // halves, which is what lets texppm pass the same array as p and x.
            p[1] = xh*(y[0]-yh+y[1]) + (x[0]-xh+x[1])*y[0];
            p[0] = xh*yh;
            t = p[0];
            p[0] = p[0] + p[1];
            p[1] = p[1] + (t - p[0]);
        }

        private static double[] eUexp = new double[] {
            1.0e+00,
            1.010889286, 1.021897149, 1.033024879, 1.044273782,
            1.055645178, 1.067140401, 1.078760798, 1.090507733,
            1.102382583, 1.114386743, 1.126521619, 1.138788635,
            1.15118923,  1.163724859, 1.176396992, 1.189207115,
            1.202156731, 1.21524736,  1.228480536, 1.241857812,
            1.255380757, 1.269050957, 1.282870016, 1.296839555,
            1.310961212, 1.325236643, 1.339667524, 1.354255547,
            1.369002423, 1.383909882, 1.398979673, 1.414213562,
            1.429613338, 1.445180807, 1.460917794, 1.476826146,
            1.492907728, 1.509164428, 1.525598151, 1.542210825,
            1.5590044,   1.575980845, 1.593142151, 1.610490332,
            1.628027422, 1.645755478, 1.66367658,  1.681792831,
            1.700106354, 1.718619298, 1.737333835, 1.75625216,
            1.775376493, 1.794709075, 1.814252176, 1.834008086,
            1.853979125, 1.874167634, 1.894575982, 1.915206561,
            1.936061793, 1.957144124, 1.978456026
        };

        /// <summary>
        /// aTexp[j] holds a head with few significant bits and bTexp[j] the matching tail. texp
        /// combines the pair for each j from 0 to 15.
        /// </summary>
        private static double[] aTexp = new double[] {
            1.0,
            1.0,
            1.0625,
            1.125,
            1.1875,
            1.1875,
            1.25,
            1.3125,
            1.375,
            1.4375,
            1.5,
            1.5625,
            1.625,
            1.75,
            1.8125,
            1.875
        };

        private static double[] bTexp = new double[] {
            0.0,
            0.04427378242741384,
            0.02800773266525766,
            0.013788634756691653,
            0.0017071150027210668,
            0.05435781207348405,
            0.04683955465100967,
            0.04175554693689273,
            0.03921356237309505,
            0.03932614593949931,
            0.04221082540794082,
            0.04799033194925431,
            0.05679283050742909,
            0.006252160373299483,
            0.021508086409342462,
            0.040206561397147296
        };
    }
}
