/*
 * Performs FORTRAN logical shifts on 8, 16, 32 and 64 bit integers: a positive shift moves left, a
 * negative shift moves right with zeros entering, and a shift whose size reaches the width gives
 * 0.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ishft(i, shift)
    /// </summary>
    public class Ishft
    {
        public static sbyte jwe_Ishft(sbyte i, int shift)
        {
            if (shift >= 8 || shift <= -8)
                return 0;
            // i is masked to 8 bits before the unsigned right shift so sign extension brings in no
            // ones: -128 (0x80) shifted by -1 gives 0x40 = 64.
            return (shift < 0) ? (sbyte)((uint)(i & 0xffL) >> -shift) : (sbyte)(i << shift);
        }
        public static short jwe_Ishft(short i, int shift)
        {
            if (shift >= 16 || shift <= -16)
                return 0;
            return (shift < 0) ? (short)((uint)(i & 0xffffL) >> -shift) : (short)(i << shift);
        }
        public static int jwe_Ishft(int i, int shift)
        {
            if (shift >= 32 || shift <= -32)
                return 0;
            return (shift < 0) ? (int)((uint)i >> -shift) : i << shift;
        }
        public static long jwe_Ishft(long i, int shift)
        {
            if (shift >= 64 || shift <= -64)
                return 0L;
            return (shift < 0) ? (long)((ulong)i >> -shift) : i << shift;
        }
    }
}
