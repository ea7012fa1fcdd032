/*
 * Extracts len bits starting at bit pos, right-aligned, for 8, 16, 32 and 64 bit integers;
 * out-of-range pos or len returns 0, and len 0 also gives 0 because its mask is empty.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ibits(i1, pos, len)
    /// </summary>
    public class Ibits
    {
        public static sbyte jwe_Ibits(sbyte i, int pos, int len)
        {
            if (pos < 0 || pos > 8)
                return 0;
            if (len <= 0 || len > 8 - pos)
                if (len != 0)
                    return 0;
            // For i = 52 (110100), pos 2, len 3: i >> 2 is 1101, and masking with 111 gives 101 =
            // 5.
            return (sbyte)((i >> pos) & ~(-1 << len));
        }
        public static short jwe_Ibits(short i, int pos, int len)
        {
            if (pos < 0 || pos > 16)
                return 0;
            if (len <= 0 || len > 16 - pos)
                if (len != 0)
                    return 0;
            return (short)((i >> pos) & ~(-1 << len));
        }
        public static int jwe_Ibits(int i, int pos, int len)
        {
            if (pos < 0 || pos > 32)
                return 0;
            if (len <= 0 || len > 32 - pos)
                if (len != 0)
                    return 0;
            // len 32 is reachable only with pos 0; C# reduces the shift count 32 to 0, so -1 << 32
            // is -1 and the mask would be empty, hence i is returned directly.
            return len == 32 ? i : ((i >> pos) & ~(-1 << len));
        }
        public static long jwe_Ibits(long i, int pos, int len)
        {
            if (pos < 0 || pos > 64)
                return 0;
            if (len <= 0 || len > 64 - pos)
                if (len != 0)
                    return 0;
            return len == 64 ? i : ((i >> pos) & ~(-1L << len));
        }
    }
}
