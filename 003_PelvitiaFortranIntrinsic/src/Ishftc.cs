namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// FORTRAN Ishftc(i, shift, size)
    /// </summary>
    public class Ishftc
    {
        /// <summary>
        /// Rotates the low size bits by shift and leaves the higher bits as they were. An
        /// out-of-range size becomes the full width.
        /// </summary>
        public static sbyte jwe_Ishftc(sbyte i, int shift, int size)
        {
            if (size <= 0 || size > 8)
                size = 8;
            // An out-of-range shift becomes size, which then returns i unchanged.
            if (shift < -size || shift > size)
                shift = size;
            if (shift == 0 || shift == size)
                return i;
            // mask covers the bits above size, and mask2 keeps them so they can be merged back in.
            byte mask = (byte)(-1 << (size));
            byte temp = (byte)((byte)i & ~mask);
            byte temp2 = (byte)temp;
            byte mask2 = (byte)((byte)i & mask);
            if (shift >= 0)
            {
                temp = (byte)(temp << shift & ~mask);
                temp2 = (byte)(temp2 >> size - shift);
            }
            else
            {
                temp = (byte)(temp >> -shift);
                // For a negative shift the wrapped bits move left by size + shift. For size 8 and
                // shift -3, the low 3 bits move to bits 5 to 7.
                temp2 = (byte)((byte)(temp2 << size + shift) & ~mask);
            }
            return (sbyte)(temp | temp2 | mask2);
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
            ushort temp = (ushort)((ushort)i & ~mask);
            ushort temp2 = (ushort)temp;
            ushort mask2 = (ushort)((ushort)i & mask);
            if (shift >= 0)
            {
                temp = (ushort)(temp << shift & ~mask);
                temp2 = (ushort)(temp2 >> size - shift);
            }
            else
            {
                temp = (ushort)(temp >> -shift);
                temp2 = (ushort)((ushort)(temp2 << size + shift) & ~mask);
            }
            return (short)(temp | temp2 | mask2);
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
            // size 32 needs a mask of 0 because -1 << 32 is -1 in C#.
            if (size == 32)
                mask = 0;
            else
                mask = (uint)(-1 << (size));
            uint temp = (uint)i & ~mask;
            uint temp2 = temp;
            uint mask2 = (uint)i & mask;
            if (shift >= 0)
            {
                temp = temp << shift & ~mask;
                temp2 = temp2 >> size - shift;
            }
            else
            {
                temp = temp >> -shift;
                temp2 = (temp2 << size + shift) & ~mask;
            }
            return (int)(temp | temp2 | mask2);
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
            ulong temp = (ulong)i & ~mask;
            ulong temp2 = temp;
            ulong mask2 = (ulong)i & mask;
            if (shift >= 0)
            {
                temp = temp << shift & ~mask;
                temp2 = temp2 >> size - shift;
            }
            else
            {
                temp = temp >> -shift;
                temp2 = (temp2 << size + shift) & ~mask;
            }
            return (long)(temp | temp2 | mask2);
        }
    }
}
