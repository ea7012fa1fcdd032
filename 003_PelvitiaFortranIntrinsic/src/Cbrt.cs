using System;

namespace Pelvitia.Fortran.Intrinsic {
  /// <summary>
  /// Cbrt
  /// </summary>
  public class Cbrt {
    /// <summary>
    /// Cbrt(single precision)
    /// </summary>
    /// <param name="x">point where to calculate</param>
    /// <returns>function value cbrt(x)</returns>
    public static float jwe_Cbrt(float x)
    {
      // Zero returns early because the estimate is built from table offsets and is never zero. (i
      // >> 20) is exponent * 8 plus the top three mantissa bits, so % 24 picks the exponent modulo
      // 3 and those bits. Dividing the bit pattern by 3 divides the exponent by 3, and beta adds
      // back the bias. One Newton step then refines the estimate.
      if (x == 0) return 0;
     
      // Get the magnitude of x
      uint i = BitConverter.ToUInt32(BitConverter.GetBytes(Math.Abs(x)), 0);

      // Consider the nubmer range
      uint j = (i >> 20) % 24;

      // Estimate the initial value of cube root operation
      i = i / 3 + beta[j]; float z = BitConverter.ToSingle(BitConverter.GetBytes(i), 0) * alpha[j];

      // Consider the sign of x
      if (x < 0) { z = -z; }

      // Correct by Newton's method
      return z = z + (x/(z*z) - z) * 0.3333333f;
    }

    /// <summary>
    /// Cbrt(double precision)
    /// </summary>
    /// <param name="x">point where to calculate</param>
    /// <returns>function value cbrt(x)</returns>
    public static double jwe_Cbrt(double x)
    {
      // Same scheme on the upper word. (i >> 16) is exponent * 16 plus the top four mantissa bits,
      // so % 48 picks the exponent modulo 3 and those bits. Two Newton steps refine the estimate.
      if (x == 0) return 0;

      // Get the magnitude of x
      double m = Math.Abs(x);

      // Calculate a value of exponent part.
      uint i = BitConverter.ToUInt32(BitConverter.GetBytes(m), 4);

      // Make a surrogate variable 
      ulong l = BitConverter.ToUInt32(BitConverter.GetBytes(m), 0);

      // Consider the range to the exponent part
      uint j = (i >> 16) % 48;

      // Calculate an estimation
      i = i/3 + b[j];
      // Only the upper word is divided by 3; the low 32 bits of |x| are reattached unchanged.
      m= BitConverter.Int64BitsToDouble(((long)i << 32) |(long)l);
     
      // Consider the sign of "x" 
      double f = m * a[j];
      // The estimate takes the sign of x, so x/(f*f) and f agree in sign during the Newton steps.
      if (x < 0) {
        // Negative
        f= -f;
      }
      
      // Correct the estimation by Newton's method
      f = (x/(f * f) + f + f) * (0.33333333333333333);
      
      // Correct the estimation by Newton's method
      return (x/(f * f) - f) * (0.33333333333333333) + f;
    }

    #region Data Table
    /// <summary>
    /// Entry j is 8 * (exponent mod 3) plus the top three mantissa bits.
    /// </summary>
    private static float[] alpha = {
      1.525796f, 1.416514f, 1.324924f, 1.246845f,
      1.179345f, 1.1203f, 1.068134f, 1.021647f,
      0.961191f, 0.892348f, 0.83465f, 0.785463f,
      0.742941f, 0.705745f, 0.672882f, 0.643598f,
      1.211025f, 1.124288f, 1.051593f, 0.989622f,
      0.936047f, 0.889183f, 0.847779f, 0.810882f
    };
    
    private static uint[] beta = {
      704983452u, 705683467u, 706383298u, 707082993u, 707782584u, 708482096u,
      709181543u, 709880941u, 710575856u, 711275871u, 711975702u, 712675397u,
      713374988u, 714074500u, 714773947u, 715473345u, 707779654u, 708479669u,
      709179500u, 709879195u, 710578786u, 711278298u, 711977745u, 712677143u
    };

    /// <summary>
    /// array [48] of scaling factors for the initial estimate (double precision)
    /// </summary>
    private static double[] a = {
     0.979911, 0.942193, 0.907908, 0.876582,
     0.847825, 0.821317, 0.796789, 0.774014,
     0.7528, 0.732982, 0.714419, 0.696989,
     0.680585, 0.665113, 0.650491, 0.636648,
     1.234611, 1.187089, 1.143893, 1.104424,
     1.068193, 1.034795, 1.003891, 0.975196,
     0.948468, 0.9235, 0.900112, 0.878151,
     0.857483, 0.83799, 0.819568, 0.802126,
     1.555512, 1.495639, 1.441214, 1.391487,
     1.345839, 1.30376, 1.264824, 1.22867,
     1.194995, 1.163537, 1.13407, 1.106402,
     1.080361, 1.055801, 1.032591, 1.010616
    };
    
    /// <summary>
    /// array [48] of exponent offsets for the initial estimate (double precision)
    /// </summary>
    private static uint[] b = {
     715150382u, 715194090u, 715237795u, 715281500u, 715325202u, 715368904u,
     715412605u, 715456305u, 715500004u, 715543702u, 715587400u, 715631097u,
     715674794u, 715718491u, 715762187u, 715805882u, 714800857u, 714844565u,
     714888270u, 714931975u, 714975677u, 715019379u, 715063080u, 715106780u,
     715150479u, 715194177u, 715237875u, 715281572u, 715325269u, 715368966u,
     715412662u, 715456357u, 714451332u, 714495040u, 714538745u, 714582450u,
     714626152u, 714669854u, 714713555u, 714757255u, 714800954u, 714844652u,
     714888350u, 714932047u, 714975744u, 715019441u, 715063137u, 715106832u
    };
    #endregion
  }
}
