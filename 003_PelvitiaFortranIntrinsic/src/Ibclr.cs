/*
 * Clears bit pos of an 8, 16, 32 or 64 bit integer by ANDing with the complement of a one-bit
 * mask; the small types are widened to int and cast back.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ibclr(i, pos)
    /// </summary>
    public class Ibclr
    {
        public static sbyte jwe_Ibclr(sbyte i, int pos)
        {
            return (sbyte)(i & ~(1 << pos));
        }
        public static short jwe_Ibclr(short i, int pos)
        {
            return (short)(i & ~(1 << pos));
        }
        public static int jwe_Ibclr(int i, int pos)
        {
            return i & ~(1 << pos);
        }
        public static long jwe_Ibclr(long i, int pos)
        {
            return i & ~(1L << pos);
        }
    }
}
