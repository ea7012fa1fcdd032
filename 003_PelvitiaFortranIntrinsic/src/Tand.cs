/*
 * Computes the tangent of an angle given in degrees, with one overload for float and one for
 * double. Both overloads reduce the argument to within 45 of a multiple of 90. The parity of that
 * multiple then selects either an odd approximation of tan(r) or a negated reciprocal form,
 * following tan(r + 90) = −cot(r). The double overload adds a middle range that reduces in steps
 * of 90/256 degree. That range combines a short polynomial in the remainder with rows of the
 * static table tblp through a tangent-addition quotient, and the sign of x is restored at the end.
 * Magnitudes beyond each overload's limit, and NaN or infinity, give NaN, while a reciprocal form
 * whose reduced argument or denominator is exactly zero gives positive infinity.
 */
using Math = System.Math;
using BitConverter = System.BitConverter;
using INT32 = System.Int32;
using INT64 = System.Int64;
using UINT32 = System.UInt32;
using UINT64 = System.UInt64;
namespace Pelvitia.Fortran.Intrinsic
{
    public class Tand
    {
        /// <summary>
        /// Ranges are chosen by comparing absx, the bit pattern without the sign, against
        /// constants: 0x42B40000 and 0x42340000 are the patterns of 90.0f and 45.0f. Because
        /// non-negative floats order like their bit patterns, these integer tests are magnitude
        /// tests. NaN and infinity have patterns above 0x4C340DC0 and end in the NaN return.
        /// </summary>
        public static float jwe_Tand(float x)
        {
            INT32 ix;
            double r, z;
            // The GetBytes/ToInt32 round trip reinterprets the float's four bytes without numeric
            // conversion, so a set sign bit makes ix negative, which the ix > 0 test further down
            // relies on.
            ix = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            INT32 absx;
            absx = ix & 0x7fffffff;
            if (absx <= 0x42B40000)
            {
                if (absx <= 0x42340000)
                {
                    // Up to a magnitude of 45, inclusive, the result is x times a polynomial in x
                    // squared, evaluated in double by Horner's rule and rounded to float only once
                    // at the end.
                    z = x * (double)x;
                    return unchecked((float)((((((((1.87841259919e-29 * z - 2.19241648731e-28) * z + 5.00452247843e-22) * z + 3.19150057344e-18) * z + 2.66751286704e-14) * z + 2.15923124685e-10) * z + 1.77219359609e-06) * z + 0.0174532924995) * x));
                }
                // Between 45 and 90, tan(x) = cot(90 − x), so r is the distance to 90 and the
                // result is a polynomial in r squared divided by r; for x = 60, r = 30.
                if (ix > 0)
                {
                    r = 90.0 - x;
                    // x of exactly 90 makes r zero, skips the division and reaches the final
                    // positive-infinity return.
                    if (r != 0.0)
                    {
                        z = r * r;
                        return unchecked((float)((((((-3.90192621854e-21 * z + -1.02752220121e-16) * z + -3.42936552326e-12) * z + -1.18145267572e-07) * z + -0.00581776433294) * z + 57.2957795189) / r));
                    }
                }
                else
                {
                    // For negative x the distance to −90 is used and the quotient negated; x = −90
                    // also makes r zero and, like +90, falls through to positive infinity.
                    r = x + 90.0;
                    if (r != 0.0)
                    {
                        z = r * r;
                        return unchecked((float)(-(((((-3.90192621854e-21 * z + -1.02752220121e-16) * z + -3.42936552326e-12) * z + -1.18145267572e-07) * z + -0.00581776433294) * z + 57.2957795189) / r));
                    }
                }
            }
            else if (absx < 0x4C340DC0)
            {
                double a;
                // Adding 6755399441055744, which is 1.5 × 2^52, forces the double sum to round
                // x/90 to the nearest integer n, and that integer sits in the low mantissa bits of
                // a.
                a = x * (1.0 / 90.0) + 6755399441055744.0;
                // Subtracting the constant back recovers n·90, so r = x − 90n lies within 45 of
                // zero; for x = 100, n = 1 and r = 10.
                r = (6755399441055744.0 - a) * 90.0 + x;
                z = r * r;
                // Bit 0 of a's pattern is the parity of n: an odd n is an odd number of 90-degree
                // shifts, giving −cot(r), while an even n leaves tan(r).
                if ((BitConverter.ToUInt64(BitConverter.GetBytes(a), 0) & 1) != 0)
                {
                    // On the odd path a zero r, as for x = 270 where n = 3, skips the division and
                    // falls through to positive infinity.
                    if (r != 0.0)
                    {
                        return unchecked((float)(-(((((-3.90192621854e-21 * z + -1.02752220121e-16) * z + -3.42936552326e-12) * z + -1.18145267572e-07) * z + -0.00581776433294) * z + 57.2957795189) / r));
                    }
                }
                else
                {
                    // Even n reuses the same polynomial as the small-argument branch, now applied
                    // to the remainder r.
                    return unchecked((float)((((((((1.87841259919e-29 * z + -2.19241648731e-28) * z + 5.00452247843e-22) * z + 3.19150057344e-18) * z + 2.66751286704e-14) * z + 2.15923124685e-10) * z + 1.77219359609e-06) * z + 0.0174532924995) * r));
                }
            }
            else
            {
                // Magnitudes whose pattern reaches 0x4C340DC0, and every NaN or infinity, return
                // NaN.
                return float.NaN;
            }
            // Reached only when a reciprocal path finds its reduced argument exactly zero.
            return float.PositiveInfinity;
        }
        /// <summary>
        /// 129 rows of (high, low) pairs, row 0 being (0, 0) and row 128 being (1, 0), read by the
        /// middle range of the double overload as xhi and lo. The low entries are of order 1e-16 or
        /// smaller and are combined with the polynomial value h rather than with xhi. Indexes j and
        /// 128 − j together reach every row.
        /// </summary>
        static double[,] tblp = new double[,]{
            { 0.0, 0.0 },
            { 0.006136000157623402, -1.746345263565922e-19 },
            { 0.012272462379566276, -3.5563012305389665e-19 },
            { 0.018409848869339426, 2.927741390358075e-19 },
            { 0.024548622108925444, -5.838370447784443e-20 },
            { 0.03068924499823746, 1.753028101351212e-18 },
            { 0.036832180994845636, 4.829253886296417e-18 },
            { 0.04297789425406108, 4.7538522526971474e-18 },
            { 0.049126849769467254, 9.097765655528943e-20 },
            { 0.05527951351398948, 2.3275007169587318e-18 },
            { 0.06143635258159376, 5.150528064634323e-18 },
            { 0.06759783532970672, -5.3157233679269114e-18 },
            { 0.07376443152244928, 5.3076563132750694e-18 },
            { 0.07993661247477798, -6.721634023948016e-19 },
            { 0.0861148511976279, 1.5794458941718842e-18 },
            { 0.09229962254415358, -6.173884666848523e-18 },
            { 0.09849140335716425, 5.3100671162822435e-18 },
            { 0.10469067261785214, -8.966074072584324e-18 },
            { 0.11089791159591302, 9.487050724848298e-18 },
            { 0.11711360400116082, -6.25816712133491e-19 },
            { 0.12333823613673868, -1.8575545409358547e-18 },
            { 0.1295722970540317, 6.94910230842343e-18 },
            { 0.13581627870938773, -3.4760107442773515e-18 },
            { 0.14207067612275492, 2.3313420838370007e-17 },
            { 0.14833598753834742, 4.079064681800001e-18 },
            { 0.15461271458745154, -6.5665452188886505e-18 },
            { 0.16090136245348918, -1.6623565491059835e-17 },
            { 0.16720244003945597, 4.093019325031325e-18 },
            { 0.17351646013785577, -5.6096699461654204e-18 },
            { 0.17984393960325487, -1.2904766967291715e-17 },
            { 0.18618539952758373, 3.439437764281282e-18 },
            { 0.19254136541831593, -2.140718359318032e-17 },
            { 0.198912367379658, 8.391794477636538e-19 },
            { 0.20529894029688808, 6.873362060350944e-18 },
            { 0.21170162402398335, 5.26223847713381e-18 },
            { 0.21812096357468214, -4.911964519553802e-18 },
            { 0.2245575093171293, 8.954396879486209e-18 },
            { 0.2310118171722587, 1.1889730527261916e-17 },
            { 0.2374844488160702, -1.4143118969640446e-17 },
            { 0.24397597188596484, -1.023013548043093e-17 },
            { 0.25048696019130545, 9.389934381474096e-18 },
            { 0.257017993928376, -1.7847927246864375e-17 },
            { 0.263569659899918, 1.0278511603289175e-17 },
            { 0.2701425517394293, -3.8939064795690407e-19 },
            { 0.2767372701404144, -4.304681681995586e-17 },
            { 0.28335442309078374, -9.260960346250619e-18 },
            { 0.2899946261126061, 8.782409947549261e-19 },
            { 0.2966585025074228, -3.700279743624943e-17 },
            { 0.3033466836073424, -1.2766990847826405e-17 },
            { 0.31005980903214153, 9.842247776127288e-19 },
            { 0.3167985269526038, -1.4148517295242682e-17 },
            { 0.3235634943603391, 4.388807051079465e-17 },
            { 0.33035537734433396, -3.1301384962302977e-17 },
            { 0.33717485137449055, 2.7276736187741953e-17 },
            { 0.3440226015924263, 1.1613635352164426e-17 },
            { 0.3508993231098097, -3.179506419441683e-17 },
            { 0.3578057213145241, 1.0216199149473035e-17 },
            { 0.36474251218495957, -1.0896042250494936e-17 },
            { 0.37171042261274345, -2.6796346479605526e-17 },
            { 0.3787101907342352, 3.098532308519675e-17 },
            { 0.38574256627112125, -1.0060173217542183e-17 },
            { 0.39280831088045937, 5.754587212073755e-18 },
            { 0.39990819851453724, -3.8285569998574933e-17 },
            { 0.4070430157909219, 4.734330197639128e-18 },
            { 0.41421356237309503, 1.4349369327986523e-17 },
            { 0.42142065136208173, -3.921904773112358e-17 },
            { 0.4286651096994995, -1.1320454876011818e-17 },
            { 0.43594777858247147, 2.884133615422649e-17 },
            { 0.44326951389086433, 3.4649994170497046e-18 },
            { 0.4506311866273328, 2.134548875586906e-17 },
            { 0.45803368337067246, -4.245752287122643e-17 },
            { 0.4654779067430017, -2.7706607806197348e-17 },
            { 0.4729647758913199, 1.741884799204787e-17 },
            { 0.4804952269840077, -2.5773417633841107e-17 },
            { 0.48807021372286286, 2.3215201957949768e-18 },
            { 0.4956907078712909, 1.2304108621262808e-17 },
            { 0.5033576997992942, 2.905531910901624e-17 },
            { 0.5110721990459353, -5.250717833711066e-19 },
            { 0.5188352348999757, -2.282179987467917e-18 },
            { 0.526647856999429, -7.316620722588843e-18 },
            { 0.5345111359507916, 5.839583307325349e-17 },
            { 0.5424261639687593, 3.586567581125344e-18 },
            { 0.5503940555372641, -3.624279388246444e-17 },
            { 0.5584159480927127, -1.674309030208631e-17 },
            { 0.566493002730344, 5.8389677671561665e-18 },
            { 0.5746264049346655, 6.279499681378416e-18 },
            { 0.5828173653349761, 1.9864042942241445e-17 },
            { 0.5910671204870267, 2.9305265977551304e-17 },
            { 0.5993769336819238, -2.9566641441253576e-17 },
            { 0.6077480957834287, 4.593735515224126e-18 },
            { 0.616181926094866, 6.194191506552519e-17 },
            { 0.6246797732569083, 9.944665314959057e-17 },
            { 0.6332430161775691, 6.507061980751798e-17 },
            { 0.6418730649957995, -3.912657404343974e-17 },
            { 0.6505713620801533, -2.1269733942688622e-17 },
            { 0.659339383064057, -1.426727480867325e-19 },
            { 0.6681786379192989, 4.1042270233610004e-17 },
            { 0.6770906720694306, 9.33271161205043e-17 },
            { 0.686077067544863, -5.64734412952478e-17 },
            { 0.6951394441815232, -3.829428960069338e-17 },
            { 0.7042794608650442, 1.7542848771186785e-17 },
            { 0.713498816822549, -1.8985896249277373e-17 },
            { 0.7227992529642059, 4.6547276308951104e-17 },
            { 0.7321825532768443, -1.2100622993751103e-16 },
            { 0.7416505462720354, -4.623665809492506e-17 },
            { 0.7512051064911773, 2.195301803849235e-17 },
            { 0.7608481560702512, 4.927800522441978e-17 },
            { 0.7705816663670643, 2.1301059836326054e-17 },
            { 0.7804076596539435, 9.059876177803843e-17 },
            { 0.7903282108790091, -5.899803845541659e-17 },
            { 0.8003454494993201, 3.062478236981269e-17 },
            { 0.8104615613893791, 2.6747702844204296e-17 },
            { 0.8206787908286604, -2.2923147594675738e-17 },
            { 0.8309994425720446, 6.523197881012242e-17 },
            { 0.8414258840072549, -1.0866840852185088e-16 },
            { 0.8519605474036193, -7.179567159717349e-17 },
            { 0.8626059322567399, 1.993743956903058e-17 },
            { 0.873364607733903, 9.557597151460821e-18 },
            { 0.8842392152253498, 1.0691317645178802e-16 },
            { 0.8952324710068266, -1.0883740473786942e-16 },
            { 0.9063471690191471, 2.1564367263640407e-17 },
            { 0.917586183770848, -4.6286653325182115e-17 },
            { 0.9289524733703675, 7.542433390795494e-19 },
            { 0.9404490826945808, 3.642805433237644e-17 },
            { 0.9520791467009254, -6.750570071283652e-17 },
            { 0.9638458938907977, -4.318287645848703e-17 },
            { 0.9757526499323765, -4.442757427667021e-18 },
            { 0.9878028414515292, -1.924868699164311e-17 },
            { 1.0, 0.0 }
        };
        /// <summary>
        /// lx is the 64-bit pattern of x with its sign bit moved into sign, so the thresholds
        /// 0x4056800000000000 and 0x4046800000000000 are the patterns of 90.0 and 45.0 and each
        /// comparison is on the magnitude.
        /// </summary>
        public static double jwe_Tand(double x)
        {
            UINT64 lx, sign;
            lx = BitConverter.ToUInt64(BitConverter.GetBytes(x), 0);
            sign = lx & 0x8000000000000000;
            lx ^= sign;
            double v, w, z, h, lo, s, xhi;
            v = Math.Abs(x);
            if (lx < 0x4056800000000000)
            {
                if (lx < 0x4046800000000000)
                {
                    z = x * x;
                    // Below 45 the result is a rational function, an odd numerator over an even
                    // denominator in z, plus x/64 (0.015625) added as a separate term.
                    return unchecked(((((3.7164758763441226e-10 * z + -0.014864432358405127) * z + 4222.413576581511) * z + -2.0912713881382555e+08) * z + -2.5260779280790384e+11) * x / (((z + -314894.21572203486) * z + 1.9542559183019444e+10) * z + -1.3816596089106048e+14) + x * 0.015625);
                }
                // From 45 up to just under 90, v becomes the signed distance to the nearer of ±90,
                // negative for negative x, so the quotient below carries the right sign without a
                // separate step. A magnitude of exactly 90 fails the test above and is handled by
                // the middle range.
                v = sign == 0 ? 90.0 - v : v - 90.0;
                z = v * v;
                // The constant term is written as −6.704220486917679 + 64.0; the polynomial in v
                // squared over v is the reciprocal form used for this range.
                return unchecked((((((((((-4.020991859306176e-39 * z + -8.925769688093333e-35) * z + -3.0701219653996908e-30) * z + -9.906207808701388e-26) * z + -3.212636625292536e-21) * z + -1.0440942907621153e-16) * z + -3.427559680880757e-12) * z + -1.1814615409302025e-07) * z + -0.005817764173314462) * z + -6.704220486917679 + 64.0) / v);
            }
            // Middle range: the multiple of 90 is split into a count of 90/256-degree steps, with
            // the remainder handled by a polynomial and the table.
            if (lx < 0x42A2309C00000000)
            {
                double fn;
                UINT32 n, j;
                // Adding 1.7592186044416e13, which is 2^44, rounds v/90 to a multiple of 1/256,
                // because doubles near 2^44 are spaced 2^-8 apart; the low bits of fn then count
                // steps of 90/256 degree.
                fn = v * (1.0 / 90.0) + 1.7592186044416e+13;
                // v becomes the remainder |x| − (90/256)·n, at most half a step, about 0.18, in
                // size.
                v = (1.7592186044416e+13 - fn) * 90.0 + v;
                s = v * v;
                // h is a short odd polynomial in that small remainder and is combined with a table
                // row in the quotients below.
                h = ((2.159374936861102e-10 * s + 1.772192311388298e-06) * s + 0.017453292519943295) * v;
                // The first four bytes BitConverter gives for fn are, on little-endian hardware,
                // the low 32 mantissa bits holding the step count; j is its position within a
                // block of 128 steps.
                n = BitConverter.ToUInt32(BitConverter.GetBytes(fn), 0);
                j = n & 0x7F;
                // Bit 0x80 marks the upper half of a 256-step block, in which case the row is read
                // from the other end at 128 − j; bit 0x100 selects between the direct quotient and
                // the negated reciprocal form.
                if ((n & 0x80) != 0)
                {
                    xhi = tblp[0x80 - j, 0];
                    lo = tblp[0x80 - j, 1];
                    if ((n & 0x100) != 0)
                    {
                        w = h - lo - xhi;
                        z = 1.0 + xhi * h;
                    }
                    else
                    {
                        w = 1.0 + xhi * h;
                        z = xhi - (h - lo);
                        // A denominator of exactly zero returns positive infinity whatever the
                        // sign of x.
                        if (z == 0.0)
                        {
                            return double.PositiveInfinity;
                        }
                    }
                }
                else
                {
                    xhi = tblp[j, 0];
                    lo = tblp[j, 1];
                    if ((n & 0x100) != 0)
                    {
                        // Example: x = 100 gives 256·100/90 ≈ 284.4, so n = 284 = 0x11C, j = 28,
                        // bit 0x80 clear and bit 0x100 set, v = 100 − 90·284/256 = 0.15625, and
                        // the result is (xhi·h − 1)/(xhi + h + lo) from row 28.
                        w = xhi * h - 1.0;
                        z = xhi + (h + lo);
                        if (z == 0.0)
                        {
                            return double.PositiveInfinity;
                        }
                    }
                    else
                    {
                        w = xhi + (h + lo);
                        z = 1.0 - xhi * h;
                    }
                }
                // The table paths worked on |x|, so the sign of x is restored here by negating the
                // numerator.
                if (sign == 0)
                {
                    return w / z;
                }
                return -w / z;
            }
            else if (lx < 0x4386899B654B3C00)
            {
                double n;
                n = x * (1.0 / 90.0) + 6755399441055744.0;
                v = (6755399441055744.0 - n) * 90.0 + x;
                z = v * v;
                // Bit 0 of n's pattern is the parity of the count, choosing the reciprocal form
                // for odd counts.
                if ((BitConverter.ToUInt64(BitConverter.GetBytes(n), 0) & 1) != 0)
                {
                    // A zero v on the odd path, as for x = 270, falls through to positive
                    // infinity.
                    if (v != 0.0)
                    {
                        return unchecked(-(((((((((-4.020991859306176e-39 * z + -8.925769688093333e-35) * z + -3.0701219653996908e-30) * z + -9.906207808701388e-26) * z + -3.212636625292536e-21) * z + -1.0440942907621153e-16) * z + -3.427559680880757e-12) * z + -1.1814615409302025e-07) * z + -0.005817764173314462) * z + -6.704220486917679 + 64.0) / v);
                    }
                }
                else
                {
                    // Even count: the rational form of the small-argument branch, applied to the
                    // remainder v.
                    return unchecked(((((3.7164758763441226e-10 * z + -0.014864432358405127) * z + 4222.413576581511) * z + -2.0912713881382555e+08) * z + -2.5260779280790384e+11) * v / (((z + -314894.21572203486) * z + 1.9542559183019444e+10) * z + -1.3816596089106048e+14) + v * 0.015625);
                }
            }
            else
            {
                // Magnitudes from 0x4386899B654B3C00 upward, and NaN or infinity, return NaN.
                return double.NaN;
            }
            // Reached only from the zero-v case on the odd path.
            return double.PositiveInfinity;
        }
    }
}
