/*
 * Computes the ceiling of float and double values from their IEEE bits. Each overload takes the
 * unbiased exponent and clears the fraction bits below the binary point to get the magnitude
 * truncated toward zero. Positive values that lost any bits then get one added. The one-argument
 * overloads return int through Int.jwe_Int. The overloads with a bool return the same floating
 * type, keep -0 and return x itself when the exponent field is all ones.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic{
  /// <summary>
  /// CEILING 
  /// </summary>
  public class Ceiling{
    public static int jwe_Ceiling(float x){
      int  ix, sgn, exp, cidata;
      ix = BitConverter.ToInt32(BitConverter.GetBytes(x),0);
      sgn = ix & unchecked((int) (0x80000000));
      // Unbiased exponent; exp < 0 means |x| < 1.
      exp = ((ix & 0x7F800000) >> 23) - 0x7F;
      ix = ix & 0x7fffffff;
      // For magnitudes below 1, a positive nonzero value rounds up to 1, while ±0 and values in
      // (−1, 0) give 0.
      if(exp < 0){
	if( sgn == 0 && ix != 0 ){
	  return 1;
	}
	return 0;
      }
      cidata = ix;
      // Clearing the low 23 − exp mantissa bits truncates toward zero; for 2.5, exp = 1 and 22
      // bits are cleared, leaving 2.0.
      if (exp < 23 ) {
	exp = 23 - exp;
	cidata = cidata >> exp;
	cidata = cidata << exp;
      } else {
	// An exponent field of all ones means infinity or NaN.
	if (exp == 128) {
	  return (int)(x);
	}
      }
      float cic = BitConverter.ToSingle(BitConverter.GetBytes(cidata),0);
      if (sgn == 0 ){    /* x>0            */
	// Unchanged bits mean x was already whole; otherwise one is added, so 2.5 gives 3.
	if ( ix == cidata ) {
	  return Int.jwe_Int(cic);
	}
	return Int.jwe_Int(cic) + 1;
      }
      // For negatives, truncation toward zero is already the ceiling, so −2.5 gives −2.
      return Int.jwe_Int(-cic);
    }

    
    public static int jwe_Ceiling(double x){
      long  ix;
      int sgn, exp;
      long cidata;
      ix = BitConverter.ToInt64(BitConverter.GetBytes(x),0);
      sgn = (int)(ix >> 32) & unchecked((int) 0X80000000);
      exp = (((int)(ix >> 32) & 0x7FF00000) >> 20) - 0x3FF;
      ix = ix & Int64.MaxValue;
      if (exp < 0){
	if (sgn == 0 && ix != 0){
	  return 1;
	}
	return 0;
      }
      cidata = ix;
      // A double has 52 fraction bits, so exponents up to 52 can still hold a fraction.
      if (exp <= 52){
	exp = 52 - exp;
	cidata = cidata >> exp;
	cidata = cidata << exp;
      }else {
	if (exp == 1024){
	  return (int)(x);
	}
      }
      double cic=BitConverter.ToDouble(BitConverter.GetBytes(cidata),0);
      if (sgn == 0){    /* x>0            */
	if( ix == cidata){
	  return Int.jwe_Int(cic);
	}
	return Int.jwe_Int(cic) + 1;
      }
      return Int.jwe_Int(-cic);
    }
    
    
    public static float jwe_Ceiling(float x, bool l){
      int  ix, sgn, exp, cidata;
      ix = BitConverter.ToInt32(BitConverter.GetBytes(x),0);

      sgn = ix & unchecked((int) (0x80000000));
      exp = ((ix & 0x7F800000) >> 23) - 0x7F;
      ix = ix & 0x7fffffff;
      if(exp < 0){
	if( sgn == 0 && ix != 0 ){/* x>0            */
	  return 1;
	}
	// Returns −0 itself instead of +0.
	if( sgn != 0 && ix == 0 ){/* x is -0        */
	  return x;
	}
	return 0;
      }
      cidata = ix;
      if (exp < 23 ) {
	exp = 23 - exp;
	// Here ix is truncated and cidata keeps the original bits, the reverse of the int-returning
	// overload.
	ix = ix >> exp;
	ix = ix << exp;
      } else {
	if (exp == 128) {
	  return x;
	}
      }
      float cic = BitConverter.ToSingle(BitConverter.GetBytes(ix),0);
      if (sgn == 0 ){    /* x>0            */
	if ( cidata == ix ) {
	  return cic;
	}
	return cic + 1;
      }
      return -cic;
    }
    
    
    public static double jwe_Ceiling(double x, bool l){
      long  ix;
      int sgn, exp;
      long cidata;
      ix = BitConverter.ToInt64(BitConverter.GetBytes(x),0);
      sgn = (int)(ix >> 32) & unchecked((int) 0X80000000);
      exp = (((int)(ix >> 32) & 0x7FF00000) >> 20) - 0x3FF;
      ix = ix & Int64.MaxValue;
      if (exp < 0){
	if( (sgn == 0) && (ix != 0) && (ix != Int64.MinValue)){	/* x>0		*/
	  return 1;
	}
	if (sgn != 0 && ix == 0){
	  return x;
	}
	return 0;
      }
      cidata = ix;
      if (exp <= 52){
	exp = 52 - exp;
	ix = ix >> exp;
	ix = ix << exp;
      }else {
	if (exp == 1024){
	  return x;
	}
      }
      double cic=BitConverter.ToDouble(BitConverter.GetBytes(ix),0);
      if (sgn == 0){    /* x>0            */
	if( cidata == ix){
	  return cic;
	}
	return cic + 1;
      }
      return -cic;
    }
  }
}
