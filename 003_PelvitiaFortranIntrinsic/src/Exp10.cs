/*
 * Computes 10^x for float and double by rewriting it as a power of two. x*log2 10 is rounded to a
 * multiple of 1/64, and its integer part goes straight into the IEEE exponent bits. Its 64ths
 * select a factor from table e (float) or de (double), and a short polynomial covers the small
 * remainder. Arguments past the range thresholds return 0 or infinity before any of that.
 */
using Pelvitia.Fortran;
using System;

namespace Pelvitia.Fortran.Intrinsic {

    /// <summary>
    /// Exp10
    /// </summary>
    public class Exp10
    {
        /// <summary>
        /// Exp10
        /// </summary>
        public static float jwe_Exp10(float x)
        {
            int hx;

            hx = BitConverter.ToInt32(BitConverter.GetBytes(x),0);
            if (((hx & 0x7fffffff) >= 1108929413)) {
                // Read as an integer, the bit pattern orders same-sign floats by magnitude. A
                // pattern at or above 2^31 plus the threshold is a large negative x and gives 0. A
                // positive pattern at or past 1109008318 gives positive infinity, and anything
                // else falls through to the general path.
                if ((uint)(hx) >= 2147483648U+1108929413U) {
                    return 0.0f; /* underflow */
                }
                if (hx >= 1109008318) {
                    return 1.0f/0.0f; /* overflow */
                }
            }
            {
                double t, n, a, p;
                int i, ii;
                t = x*3.321928094887362;
                // Adding the large constant rounds t to the nearest 1/64 and leaves that multiple
                // as an integer in n's low 32 bits. a is the remainder, at most 1/128 in size.
                n = t + 1.05553116266496e+14;
                a = 1.05553116266496e+14 - n + t;
                i = BitConverter.ToInt32(BitConverter.GetBytes(n),0);
                ii = i & 63;
                // p = 2^((i - ii)/64). (i - ii) << 14 moves that integer into the exponent field
                // of a high word, which is added to the high word of 1.0 and then shifted up 32
                // bits.
                p = BitConverter.Int64BitsToDouble(((long)(1072693248 + ((i - ii) << 14))) << 32);
                // Evaluates e[ii]*p*(1 + a*q(a)), where q is a quadratic chosen so that 1 + a*q
                // approximates 2^a.
                return (float)(((0.0558054086718037*a + 0.240223564101224)*a
                    + 0.693147189749275)*(a*e[ii]*p) + e[ii]*p);
            }
        }

        /// <summary>
        /// Exp10
        /// </summary>
        public static double jwe_Exp10(double x)
        {
            int i0, n;
            double mula, mulb, s, t, w;
            // Reads the high word of x. Every negative x exceeds the bound because of its sign
            // bit, so all negatives enter this block, and those above -307.95 fall through to the
            // general path below.
            if (BitConverter.ToUInt32(BitConverter.GetBytes(x),4) > 1081278464U) {
                /* x > 308 or x < 0 */
                if (x <= -307.95) {
                    return 0.0; /* underflow */
                }

                if (x >= 308.254) {
                    return 1.0/0.0; /* overflow */
                }

                // Large positive x adds the exponent step directly to w's bits, rather than
                // multiplying by a separate power of two p.
                if (x >= 0.0) {
                    s = mula = x*3.321928094887362 + 1.05553116266496e+14;
                    mula -= 1.05553116266496e+14;
                    // mula is x*log2 10 rounded to 64ths, and mulb = x - mula*log10 2 is the
                    // leftover in decimal units. log10 2 is given as a head plus a small tail so
                    // the subtraction keeps precision.
                    mulb = x - mula*0.30102999560767785 - mula*5.630334806675098e-11;
                    i0 = BitConverter.ToInt32(BitConverter.GetBytes(s),0);
                    n = (i0 & 63);
                    t = mulb*de[n,0];
                    // w = de[n,0]*(1 + mulb*P(mulb)) + de[n,1]. The leading coefficient
                    // 2.302585... is ln 10, so the bracket approximates 10^mulb - 1, and de[n,1]
                    // corrects the rounded table value.
                    w = (((0.5393824493915731*mulb + 1.1712568662143181)*(mulb*mulb)
                        + (2.034678592299529*mulb + 2.650949055235637))*mulb
                        + 2.3025850929940455)*t + de[n,1] + de[n,0];
                    // (i0 - n) << 46 equals ((i0 - n)/64) << 52, which adds the integer part of
                    // the power to w's exponent field.
                    return BitConverter.Int64BitsToDouble(BitConverter.ToInt64(BitConverter.GetBytes(w),0) + ((long)(i0 - n) << 46));
                }
            }
            {
                double p;
                s = mula = x*3.321928094887362 + 1.05553116266496e+14;
                mula -= 1.05553116266496e+14;
                mulb = x - mula*0.30102999560767785 - mula*5.630334806675098e-11;
                i0 = BitConverter.ToInt32(BitConverter.GetBytes(s),0);
                n = (i0 & 63);
                // Example for x = 2: x*log2 10 = 6.644, which rounds to 425/64, so n = 41 and p =
                // 2^6. mulb is about 0.00097, and de[41,0]*64 = 99.78 times 10^0.00097 = 1.0022
                // gives 100.0.
                p = BitConverter.Int64BitsToDouble(4607182418800017408L + ((long)(i0 - n) << 46));
                t = mulb*de[n,0];
                return ((((0.5393824493915731*mulb + 1.1712568662143181)*(mulb*mulb)
                    + (2.034678592299529*mulb + 2.650949055235637))*mulb
                    + 2.3025850929940455)*t + de[n,1])*p + de[n,0]*p;
            }
        }

        internal static double[] e = new double[] {
            1.0,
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
        /// Each row holds the factor for n 64ths, with the head in column 0 and a small correction
        /// in column 1, and the double path uses both.
        /// </summary>
        internal static double[,] de = new double[,] {
            { 1.0,                0.0 },
            { 1.0108892860517005, -1.52348e-17 },
            { 1.0218971486541166, 5.10923e-17 },
            { 1.0330248790212284, 7.60084e-18 },
            { 1.0442737824274138, 8.55189e-17 },
            { 1.0556451783605572, 1.75933e-18 },
            { 1.0671404006768237, -7.89985e-17 },
            { 1.0787607977571199, -6.65666e-17 },
            { 1.0905077326652577, -3.04678e-17 },
            { 1.102382583307841,  5.26604e-17 },
            { 1.1143867425958924, 1.04103e-16 },
            { 1.1265216186082418, 5.16586e-17 },
            { 1.1387886347566916, 8.91281e-17 },
            { 1.1511892299529827, 3.25071e-17 },
            { 1.1637248587775775, 3.8292e-17 },
            { 1.1763969916502812, 5.5542e-17 },
            { 1.189207115002721,  3.98202e-17 },
            { 1.202156731452703,  6.64498e-17 },
            { 1.215247359980469,  -7.71263e-17 },
            { 1.22848053610687,   -1.89878e-17 },
            { 1.241857812073484,  4.65803e-17 },
            { 1.255380757024691,  -6.71139e-18 },
            { 1.2690509571917332, 2.66793e-18 },
            { 1.2828700160787783, 1.71359e-17 },
            { 1.2968395546510096, 2.53825e-17 },
            { 1.3109612115247644, -7.18154e-17 },
            { 1.3252366431597413, -2.85873e-17 },
            { 1.339667524053303,  8.92728e-17 },
            { 1.3542555469368927, 7.70095e-17 },
            { 1.3690024229745905, 9.5938e-17 },
            { 1.383909881963832,  -6.77051e-17 },
            { 1.3989796725383112, -9.61421e-17 },
            { 1.4142135623730951, -9.66729e-17 },
            { 1.42961333839197,   -1.20316e-17 },
            { 1.4451808069770467, -3.02376e-17 },
            { 1.460917794180647,  -5.60038e-17 },
            { 1.4768261459394993, -3.48399e-17 },
            { 1.4929077282912648, 1.41929e-17 },
            { 1.5091644275934228, -1.01646e-16 },
            { 1.5255981507445384, -1.10249e-16 },
            { 1.5422108254079407, 7.94983e-17 },
            { 1.559004400237837,  3.78121e-17 },
            { 1.5759808451078865, -1.01369e-17 },
            { 1.593142151342267,  -1.00944e-16 },
            { 1.6104903319492543, 2.47072e-17 },
            { 1.6280274218573478, -6.71296e-17 },
            { 1.645755478153965,  -1.01257e-16 },
            { 1.6636765803267364, 5.89099e-17 },
            { 1.681792830507429,  8.19901e-17 },
            { 1.7001063537185235, -8.02372e-18 },
            { 1.718619298122478,  -1.85138e-17 },
            { 1.7373338352737062, 3.16439e-17 },
            { 1.7562521603732995, 2.96014e-17 },
            { 1.7753764925265212, 6.42973e-17 },
            { 1.7947090750031072, 1.82275e-17 },
            { 1.8142521755003989, -9.96953e-17 },
            { 1.8340080864093424, 3.28311e-17 },
            { 1.8539791250833855, 9.76189e-17 },
            { 1.8741676341103,    -6.12276e-17 },
            { 1.8945759815869656, 3.4034e-17 },
            { 1.9152065613971474, -1.06199e-16 },
            { 1.9360617934922943, 1.03324e-16 },
            { 1.9571441241754002, 8.96077e-17 },
            { 1.978456026387951,  4.03888e-17 }
        };
    }
}
