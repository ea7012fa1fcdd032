/*
 * Cosine of an angle given in degrees, for float and double, evaluated with fixed polynomials
 * after sorting the input by magnitude. Small magnitudes use an even polynomial in x squared. The
 * next band uses cos(x) = sin(90 - |x|) with an odd polynomial in that difference. Larger inputs
 * are reduced by the nearest multiple of 90, and the quadrant chooses the polynomial and the sign.
 * Inputs past an upper bound, infinities and NaN included, give NaN.
 */
using System;


namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// COSD(x)
    /// </summary>
    public class Cosd
    {

        /// <summary>
        /// COSD(x) for float
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static float jwe_Cosd(float x)
        {
            double vx, vx2;
            // Clearing the sign bit leaves jxn, whose integer order matches the order of |x|, so
            // the range tests below compare magnitudes as integers.
            int ixn = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
            int jxn = Int32.MaxValue & ixn;

            if (jxn <= 0x42b40000)
            {
                if (jxn <= 0x42340000)
                {
                    vx2 = (double)x * (double)x;
                    return (float)((((2.09856401e-19d * vx2 - 3.92516498e-14d) * vx2 + 3.86631889e-09d) * vx2 - 0.000152308709d) * vx2 + 1d);
                }
                // Cosine is even, so both signs reduce to 90 - |x|.
                if (ixn >= 0)
                    vx = 90d - x;
                else
                    vx = 90d + x;
                vx2 = vx * vx;
                return (float)(((((4.083291395e-22d * vx2 - 9.787353061e-17d) * vx2 + 1.349600871e-11d) * vx2 - 8.860961538e-07d) * vx2 + 0.01745329252d) * vx);
            }

            if (jxn >= 0x4c340dc0) return Single.NaN;

            {
                // Adding the large constant rounds x/90 to an integer k held in dt's low mantissa
                // bits, and vx = x - 90k is the remainder. The low two bits of dt are k mod 4,
                // which selects cos, -sin, -cos or sin of vx. Example: x = 180 gives k = 2 and vx
                // = 0, so case 2 returns -1.
                double dt = x * 1.1111111111111111111111111111111e-02d + 6755399441055744.0d;
                vx = x + (6755399441055744.0d - dt) * 90d;
                vx2 = vx * vx;
                ulong itest = BitConverter.ToUInt64(BitConverter.GetBytes(dt), 0);
                itest &= ((ulong)0x3L);
                if (itest <= 0x3L && itest >= 0x0)
                {
                    switch ((int)itest)
                    {
                        case 0: return (float)((((2.09856401e-19d * vx2 - 3.92516498e-14d) * vx2 + 3.86631889e-09d) * vx2 - 0.000152308709d) * vx2 + 1d);
                        case 1: return (float)(-((((4.083291395e-22d * vx2 - 9.787353061e-17d) * vx2 + 1.349600871e-11d) * vx2 - 8.860961538e-07d) * vx2 + 0.01745329252d) * vx);
                        case 2: return (float)(-((((2.09856401e-19d * vx2 - 3.92516498e-14d) * vx2 + 3.86631889e-09d) * vx2 - 0.000152308709d) * vx2 + 1d));
                        case 3: return (float)(((((4.083291395e-22d * vx2 - 9.787353061e-17d) * vx2 + 1.349600871e-11d) * vx2 - 8.860961538e-07d) * vx2 + 0.01745329252d) * vx);
                    }
                }
            }
            return 0.0f;
        }

        /// <summary>
        /// COSD(x) for double
        /// </summary>
        /// <param name="x">args</param>
        /// <returns>result</returns>
        public static double jwe_Cosd(double x)
        {
            double vx, vx2;

            // Same three bands as the float overload; XOR with the sign bit makes bits order like
            // |x|, and the middle and reduced bands work on abs_x.
            ulong bits = BitConverter.ToUInt64(BitConverter.GetBytes(x), 0);
            ulong sign_of_x = bits & 0x8000000000000000L;
            double abs_x = Math.Abs(x);
            bits ^= sign_of_x;
            if (bits < 0x4056800000000000UL)
            {
                if (bits < 0x4046800000000000UL)
                {
                    vx2 = x * x;
                    return ((((((-2.7628686762104072e-36d * vx2 + 1.6678863124226153e-30d) * vx2 - 7.227873495986066e-25d) * vx2 + 2.135494301985906e-19d) * vx2 - 3.925831985734635e-14d) * vx2 + 3.866323851562971e-09d) * vx2 - 0.00015230870989335428d) * vx2 + 1d;
                }
                vx = 90d - abs_x;
                vx2 = vx * vx;
                // The linear coefficient is applied in two pieces: the polynomial's last
                // coefficient times vx, plus vx * 0.015625 added at the end.
                return ((((((2.2163723339533255e-33d * vx2 - 1.1467559733392375e-27d) * vx2 + 4.141266526876061e-22d) * vx2 - 9.788384855269842e-17d) * vx2 + 1.3496016231610962e-11d) * vx2 - 8.860961557012952e-07d) * vx2 + 0.0018282925199432957d) * vx + vx * 0.015625/* (1.0d/64.0d) */;
            }
            if (bits < 4865727747932765184UL)
            {
                // Reduction as in the float overload, applied to abs_x because cosine is even.
                double dt = abs_x * 1.1111111111111111111111111111111e-02d + 6755399441055744.0d;
                vx = abs_x + (6755399441055744.0d - dt) * 90d;
                vx2 = vx * vx;
                ulong itest = BitConverter.ToUInt64(BitConverter.GetBytes(dt), 0);
                itest &= 0x3L;
                if (itest <= 0x3L && itest >= 0x0)
                {
                    switch ((int)itest)
                    {
                        case 0: return ((((((-2.7628686762104072e-36d * vx2 + 1.6678863124226153e-30d) * vx2 - 7.227873495986066e-25d) * vx2 + 2.135494301985906e-19d) * vx2 - 3.925831985734635e-14d) * vx2 + 3.866323851562971e-09d) * vx2 - 0.00015230870989335428d) * vx2 + 1d;
                        case 1: return -(((((((2.2163723339533255e-33d * vx2 - 1.1467559733392375e-27d) * vx2 + 4.141266526876061e-22d) * vx2 - 9.788384855269842e-17d) * vx2 + 1.3496016231610962e-11d) * vx2 - 8.860961557012952e-07d) * vx2 + 0.0018282925199432957d) * vx + vx * 0.015625/* (1.0d/64.0d) */);
                        case 2: return -(((((((-2.7628686762104072e-36d * vx2 + 1.6678863124226153e-30d) * vx2 - 7.227873495986066e-25d) * vx2 + 2.135494301985906e-19d) * vx2 - 3.925831985734635e-14d) * vx2 + 3.866323851562971e-09d) * vx2 - 0.00015230870989335428d) * vx2 + 1d);
                        case 3: return ((((((2.2163723339533255e-33d * vx2 - 1.1467559733392375e-27d) * vx2 + 4.141266526876061e-22d) * vx2 - 9.788384855269842e-17d) * vx2 + 1.3496016231610962e-11d) * vx2 - 8.860961557012952e-07d) * vx2 + 0.0018282925199432957d) * vx + vx * 0.015625/* (1.0d/64.0d) */;
                    }
                }
            }
            return Double.NaN;
        }
    }

}
