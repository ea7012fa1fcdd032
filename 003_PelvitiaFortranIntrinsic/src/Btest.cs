namespace Pelvitia.Fortran.Intrinsic
{
  /// <summary>
  /// BTEST    
  /// </summary>

  public class Btest
  {
    /// <summary>
    /// BTEST(sbyte)
    /// </summary>
    /// <param name="i">integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>true if the bit at position pos is set</returns>
    public static bool jwe_Btest(sbyte i, int pos)
    {
      // Shifting left by 7 - pos moves bit pos to the top of the 8-bit width. The byte cast drops
      // higher bits, so the right shift leaves only that bit. Example: i = 5, pos = 2 gives 160,
      // then 1.
      return (((byte)(i << (7 - pos)) >> 7) != 0);
    }

    /// <summary>
    /// BTEST(short)
    /// </summary>
    /// <param name="i">integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>true if the bit at position pos is set</returns>
    public static bool jwe_Btest(short i, int pos)
    {
      return (((ushort)(i << (15 - pos)) >> 15) != 0);
    }

    /// <summary>
    /// BTEST(int)
    /// </summary>
    /// <param name="i">integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>true if the bit at position pos is set</returns>
    public static bool jwe_Btest(int i, int pos)
    {
      return (((uint)(i << (31 - pos)) >> 31) != 0);
    }

    /// <summary>
    /// BTEST(long)
    /// </summary>
    /// <param name="i">integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>true if the bit at position pos is set</returns>
    public static bool jwe_Btest(long i, int pos)
    {
      // Same scheme over 64 bits; the ulong cast makes the right shift logical, so the result is 0
      // or 1.
      return (((ulong)(i << (63 - pos)) >> 63) != 0);
    }
  }   // end of class
}
