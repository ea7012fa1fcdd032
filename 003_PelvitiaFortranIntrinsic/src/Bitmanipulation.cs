namespace Pelvitia.Fortran.Intrinsic
{
  /// <summary>
  /// Bitmanipulation
  /// </summary>
  public class Bitmanipulation
  {
    #region BTEST
    /// <summary>
    /// BTEST(i,pos) 
    /// </summary>
    /// <param name="i">integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>true if the bit at position pos is set</returns>

    public static bool Btest(sbyte i, int pos)
    {
      // Each overload matches one integer width, so the caller's type picks the routine. Btest
      // counts pos from the least significant bit, from 0 to the width minus 1.
      return Pelvitia.Fortran.Intrinsic.Btest.jwe_Btest(i,pos);
    }

    public static bool Btest(short i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Btest.jwe_Btest(i,pos);
    }

    public static bool Btest(int i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Btest.jwe_Btest(i,pos);
    }

    public static bool Btest(long i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Btest.jwe_Btest(i,pos);
    }
    #endregion

    #region IBCLR
    /// <summary>
    /// IBCLR(i,pos) 
    /// </summary>
    /// <param name="i">non-negative integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>the pos-th bit is cleared</returns>

    public static sbyte Ibclr(sbyte i, int pos)
    {
      // Forwards to Ibclr in the argument's own width; each overload returns the same type it
      // takes, so the result is never widened for the caller.
      return Pelvitia.Fortran.Intrinsic.Ibclr.jwe_Ibclr(i,pos);
    }

    public static short Ibclr(short i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibclr.jwe_Ibclr(i,pos);
    }

    public static int Ibclr(int i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibclr.jwe_Ibclr(i,pos);
    }

    public static long Ibclr(long i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibclr.jwe_Ibclr(i,pos);
    }
    #endregion

    #region IBSET
    /// <summary>
    /// IBSET(i,pos) 
    /// </summary>
    /// <param name="i">non-negative integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>the pos-th bit is set</returns>

    public static sbyte Ibset(sbyte i, int pos)
    {
      // Forwards to Ibset in the argument's own width and returns that same type.
      return Pelvitia.Fortran.Intrinsic.Ibset.jwe_Ibset(i,pos);
    }

    public static short Ibset(short i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibset.jwe_Ibset(i,pos);
    }

    public static int Ibset(int i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibset.jwe_Ibset(i,pos);
    }

    public static long Ibset(long i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ibset.jwe_Ibset(i,pos);
    }
    #endregion

    #region ISHFT
    /// <summary>
    /// ISHFT(i,pos) 
    /// </summary>
    /// <param name="i">non-negative integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <returns>shifts the binary representation of "i" for "pos" bits.
    /// A "pos" value from 0 to "bit length" is effective. 
    /// When "pos" i left-shift indication,
    /// When "pos" is right-shift indication.</returns>

    public static sbyte Ishft(sbyte i, int pos)
    {
      // Forwards to Ishft; the shift is done by the routine for this width, and the result keeps
      // the argument's type.
      return Pelvitia.Fortran.Intrinsic.Ishft.jwe_Ishft(i,pos);
    }

    public static short Ishft(short i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ishft.jwe_Ishft(i,pos);
    }

    public static int Ishft(int i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ishft.jwe_Ishft(i,pos);
    }

    public static long Ishft(long i, int pos)
    {
      return Pelvitia.Fortran.Intrinsic.Ishft.jwe_Ishft(i,pos);
    }
    #endregion

    #region IBITS
    /// <summary>
    /// IBITS(i,pos,len) 
    /// </summary>
    /// <param name="i">non-negative integer,binary representation</param>
    /// <param name="pos">bit position indicator</param>
    /// <param name="len">bit length indicator</param>
    /// <returns>lower "len" bits of the "pos"-th bit are retrieved from 
    /// the binary representation ofbit iend. "pos" and "len" specifications 
    /// from 0 to "bit length" are effective.</returns>

    public static sbyte Ibits(sbyte i, int pos, int len)
    {
      // Forwards to Ibits with pos and len unchanged; the extracted field is returned in the
      // argument's type.
      return Pelvitia.Fortran.Intrinsic.Ibits.jwe_Ibits(i,pos,len);
    }

    public static short Ibits(short i, int pos, int len)
    {
      return Pelvitia.Fortran.Intrinsic.Ibits.jwe_Ibits(i,pos,len);
    }

    public static int Ibits(int i, int pos, int len)
    {
      return Pelvitia.Fortran.Intrinsic.Ibits.jwe_Ibits(i,pos,len);
    }

    public static long Ibits(long i, int pos, int len)
    {
      return Pelvitia.Fortran.Intrinsic.Ibits.jwe_Ibits(i,pos,len);
    }
    #endregion

    #region ISHFTC
    /// <summary>
    /// ISHFTC(i,shift,size) 
    /// </summary>
    /// <param name="i">non-negative integer,binary representation</param>
    /// <param name="shift">shift value</param>
    /// <param name="size">bit length</param>
    /// <returns>The binary representation of "i" in the length of "size" 
    /// in the order is circular-shifted for "shift" bits. 
    /// Consequently the elimination of the bits lower than the "size" bit,
    /// the shifting of the circular-shifted bits, a "size" specification from 0 
    /// to "bit length" is effective. 
    /// When "pos" is left-shift indication,
    /// When "pos" is right-shift indication.</returns>

    public static sbyte Ishftc(sbyte i, int shift, int size)
    {
      // Forwards to Ishftc with shift and size unchanged, in the argument's own width.
      return Pelvitia.Fortran.Intrinsic.Ishftc.jwe_Ishftc(i,shift,size) ;
    }

    public static short Ishftc(short i, int shift, int size)
    {
      return Pelvitia.Fortran.Intrinsic.Ishftc.jwe_Ishftc(i,shift,size) ;
    }

    public static int Ishftc(int i, int shift, int size)
    {
      return Pelvitia.Fortran.Intrinsic.Ishftc.jwe_Ishftc(i,shift,size) ;
    }

    public static long Ishftc(long i, int shift, int size)
    {
      return Pelvitia.Fortran.Intrinsic.Ishftc.jwe_Ishftc(i,shift,size) ;
    }
    #endregion
  }
}
