/*
 * Rotates the rightmost size bits of an 8, 16, 32 or 64 bit integer by shift places, left for
 * positive and right for negative, leaving the bits above size untouched. Sizes outside 1 to the
 * width become the full width. Each version splits the value into the rotating field, a copy for
 * the wrapped bits and the untouched high bits, then ORs the three back together.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ishftc(i, shift, size)
    /// </summary>
    public class Ishftc
    {
        public static sbyte jwe_Ishftc(sbyte i, int shift, int size)
        {
            if (size <= 0 || size > 8)
                size = 8;
            // A shift outside -size to size is replaced by size, which the next check returns
            // unchanged, since a shift of size is a full turn.
            if (shift < -size || shift > size)
                shift = size;
            if (shift == 0 || shift == size)
                return i;
            // mask covers the bits above size, and highBits keeps them so they can be merged back in.
            byte mask = (byte)(-1 << (size));
            byte rotated = (byte)((byte)i & ~mask);
            byte wrapped = rotated;
            byte highBits = (byte)((byte)i & mask);
            // rotated moves by shift while wrapped moves the other way by the rest of the field,
            // so bits pushed off one end of the field re-enter at the other; both stay masked
            // inside size.
            if (shift >= 0)
            {
                rotated = (byte)(rotated << shift & ~mask);
                wrapped = (byte)(wrapped >> size - shift);
            }
            else
            {
                rotated = (byte)(rotated >> -shift);
                wrapped = (byte)((byte)(wrapped << size + shift) & ~mask);
            }
            return (sbyte)(rotated | wrapped | highBits);
        }
        public static short jwe_Ishftc(short i, int shift, int size)
        {
            if (size <= 0 || size > 16)
                size = 16;
            if (shift < -size || shift > size)
                shift = size;
            if (shift == 0 || shift == size)
                return i;
            ushort mask = (ushort)(-1 << (size));
            ushort rotated = (ushort)((ushort)i & ~mask);
            ushort wrapped = rotated;
            ushort highBits = (ushort)((ushort)i & mask);
            if (shift >= 0)
            {
                rotated = (ushort)(rotated << shift & ~mask);
                wrapped = (ushort)(wrapped >> size - shift);
            }
            else
            {
                rotated = (ushort)(rotated >> -shift);
                wrapped = (ushort)((ushort)(wrapped << size + shift) & ~mask);
            }
            return (short)(rotated | wrapped | highBits);
        }
        public static int jwe_Ishftc(int i, int shift, int size)
        {
            if (size <= 0 || size > 32)
                size = 32;
            if (shift < -size || shift > size)
                shift = size;
            if (shift == 0 || shift == size)
                return i;
            uint mask;
            // C# uses only the low five bits of a 32-bit shift count, so -1 << 32 would be -1
            // rather than 0; a full-width size sets mask to 0 directly.
            if (size == 32)
                mask = 0;
            else
                mask = (uint)(-1 << (size));
            uint rotated = (uint)i & ~mask;
            uint wrapped = rotated;
            uint highBits = (uint)i & mask;
            if (shift >= 0)
            {
                // Example: i = 22 (0001 0110), shift 2, size 4 keeps high bits 0001 0000, rotated
                // is 0110 << 2 masked to 1000, wrapped is 0110 >> 2 = 0001, and the result is 0001
                // 1001 = 25.
                rotated = rotated << shift & ~mask;
                wrapped = wrapped >> size - shift;
            }
            else
            {
                rotated = rotated >> -shift;
                wrapped = (wrapped << size + shift) & ~mask;
            }
            return (int)(rotated | wrapped | highBits);
        }
        public static long jwe_Ishftc(long i, int shift, int size)
        {
            if (size <= 0 || size > 64)
                size = 64;
            if (shift < -size || shift > size)
                shift = size;
            if (shift == 0 || shift == size)
                return i;
            ulong mask;
            if (size == 64)
                mask = 0;
            else
                mask = (ulong)(-1L << (size));
            ulong rotated = (ulong)i & ~mask;
            ulong wrapped = rotated;
            ulong highBits = (ulong)i & mask;
            if (shift >= 0)
            {
                rotated = rotated << shift & ~mask;
                wrapped = wrapped >> size - shift;
            }
            else
            {
                rotated = rotated >> -shift;
                wrapped = (wrapped << size + shift) & ~mask;
            }
            return (long)(rotated | wrapped | highBits);
        }
    }
}
