/*
 * Sets bit pos of an 8, 16, 32 or 64 bit integer by ORing in a one-bit mask; the small types are
 * ORed as unsigned bytes or words and cast back to the signed type.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ibset(i, pos)
    /// </summary>
    public class Ibset
    {
        public static sbyte jwe_Ibset(sbyte i, int pos)
        {
            return (sbyte)((byte)i | (byte)(1 << pos));
        }
        public static short jwe_Ibset(short i, int pos)
        {
            return (short)((ushort)i | (ushort)(1 << pos));
        }
        public static int jwe_Ibset(int i, int pos)
        {
            return i | (1 << pos);
        }
        public static long jwe_Ibset(long i, int pos)
        {
            return i | (1L << pos);
        }
    }
}
