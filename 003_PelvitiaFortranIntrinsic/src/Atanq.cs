/*
 * Computes atan(x)/(π/2), a value in [-1, 1], in single and double precision by branching on the
 * binary exponent read straight from the IEEE bits. Tiny arguments go through one odd polynomial.
 * Mid-range arguments are rounded to a nearby breakpoint t with few mantissa bits, and a table
 * supplies the scaled arctangent of t. The addition formula atan(x) = atan(t) + atan((x − t)/(1 +
 * x·t)) then leaves a small reduced argument for a short polynomial. Large arguments use atan(x) =
 * π/2 − atan(1/x), and past the last range the result is ±1. The static arrays below are only
 * read: pb, pc and atantbl serve the float path, dpa through dpe and datantbl the double path.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic {
  /// <summary>
  /// Atanq
  /// </summary>
  public class Atanq {
    /// <summary>
    /// ATANG(single precision)
    /// </summary>
    /// <param name="x">point where to calculate</param>
    /// <returns>function value atan(x) divided by pi/2</returns>
    public static float jwe_Atanq(float x)
    {
      float absx, x2;
      double value;
      double polynomial;
      int sgn, s, key;
      // Reinterprets the float's bits as an int, so a negative int means the sign bit is set,
      // which also holds for -0.
      int xi = BitConverter.ToInt32(BitConverter.GetBytes(x), 0);
      if (xi >= 0) {
        sgn = 0;
        absx = x;
      }
      else {
        // For negatives, sgn holds the sign bit and the XOR clears it from xi, so the exponent
        // taken below comes from |x|.
        sgn = unchecked((int)0x80000000);
        xi  ^= sgn;
        absx = - x;
      }
      // Unbiased binary exponent, so |x| lies in [2^s, 2^(s+1)); for x = 1.3, s = 0.
      s = (xi >> 23) - 127;
      // |x| < 1/8 needs no reduction: an odd polynomial in x² times x is evaluated directly, its
      // leading coefficient being the slope of atan(x)/(π/2) at zero.
      if (s < -3) {
        x2 = absx * absx;
        value = x;
        // value carries x's own sign, so the odd polynomial gives a negative result for negative x
        // without consulting sgn.
        return (float)(((((pc[4]*x2+pc[3])*x2+pc[2])*x2+pc[1])*x2+0.636619772367476)*value);
      }
      else if (s < 3) {
        // Covers 1/8 ≤ |x| < 8. Adding half a step at bit 21 rounds |x| to the nearest value with
        // two mantissa bits (1, 1.25, 1.5 or 1.75 times a power of two); a carry can lift it into
        // the next binade, up to exactly 8.
        xi = xi + 0x100000;
        // key keeps the biased exponent and those two mantissa bits, so it grows by 4 per binade;
        // for 1.3 the rounding picks 1.25 and key = (127 << 2) + 1 = 509.
        key = xi >> 21;
        s = (key << 21);
        // Rebuilds the breakpoint t as a float from the kept bits alone.
        float s_cast = BitConverter.ToSingle(BitConverter.GetBytes(s), 0);
        // 1/8 has biased exponent 124 and 124 × 4 = 496, so 1/8 maps to atantbl index 0, 1 to 12
        // and 8 to 24; 1.3 lands on 13, and indices stay within 0 to 24.
        key = key - 496;
        // By the addition formula atan(|x|) = atan(t) + atan(of this value), so only this reduced
        // argument goes through the polynomial.
        value = (absx - s_cast)/(1d + absx * s_cast);
        // The square is formed in float from the rounded reduced argument, while the final
        // multiply uses the double value.
        float value_cast = (float)value;
        x2 = value_cast*value_cast;
        polynomial = ((pb[2]*x2+pb[1])*x2+0.6366197721934277)*value;
        // The reduction used |x|, so for negative x both the polynomial and the table term are
        // negated, keeping the function odd.
        if (sgn == 0)
          return (float) (polynomial+atantbl[key]);
        else
          return (float) (-polynomial-atantbl[key]);
      }
      else if (s < 4) {
        // For 8 ≤ |x| < 16 a single fixed breakpoint 15 replaces the table, and the constant added
        // below takes the table entry's place in the same addition formula.
        value = (absx - 15d)/(1d + absx * 15d);
        float value_cast = (float)value;
        x2 = value_cast*value_cast;
        polynomial = ((pb[2]*x2+pb[1])*x2+0.6366197721934277)*value;
        if (sgn == 0)
          return (float) (polynomial-(-0.9576213907301072));
        else
          return (float) (-0.9576213907301072 - polynomial);
      }
      else if (s < 24) {
        // For 16 ≤ |x| < 2^24, atan(|x|) = π/2 − atan(1/|x|), which in units of π/2 is 1 minus the
        // polynomial of 1/|x|.
        value = 1d/absx;
        float value_cast = (float)value;
        x2 = value_cast*value_cast;
        polynomial = ((pb[2]*x2+pb[1])*x2+0.6366197721934277)*value;
        if (sgn == 0)
          return (float) (1 - polynomial);
        else
          return (float) (polynomial - 1);
      }
      else {
        // For |x| ≥ 2^24, infinity included, the result is ±1 chosen by the sign alone.
        if (sgn != 0)
          return (float) -1;
        else
          return (float) 1;
      }
    }
    
    /// <summary>
    /// ATANG(double precision)
    /// </summary>
    /// <param name="x">point where to calculate</param>
    /// <returns>function value atan(x) divided by pi/2</returns>
    public static double jwe_Atanq(double x)
    {
      double absx, x2, value, polynomial;
      int s, key;
      // Reads the high 32-bit word (bytes 4–7 on a little-endian layout), which holds the sign,
      // the 11-bit exponent and the top 20 mantissa bits; xi keeps the sign throughout.
      int xi = BitConverter.ToInt32(BitConverter.GetBytes(x), 4);
      // absx keeps x's sign. The breakpoints below are built from the signed xi, so the reductions
      // work on signed values and the branches choose the table sign from xi.
      absx = x;
      // Clears the sign and the low 12 bits; xi_tmp feeds both the exponent and the table key, so
      // the key comes from the unrounded value.
      int xi_tmp = xi & 0x7ffff000;
      // Biased exponent: 1023 for [1, 2) and 1020 for [1/8, 1/4).
      s   = (xi_tmp >> 20);
      // Covers |x| < 1/4, including zeros and subnormals.
      if (s <= 1020) {
        if (s == 1020) {
          // For 1/8 ≤ |x| < 1/4, adding 0x10000 and masking with 0xfffe0000 rounds to three
          // mantissa bits, steps of 1/64, and the sign is kept.
          xi   = xi + 0x00010000;
          value = BitConverter.Int64BitsToDouble((xi & 0xfffe0000L) << 32);
          // Subtracting 0x3FBF0000 adds half a step before the shift, so the key rounds the same
          // three bits and [1/8, 1/4] maps to rows 0 to 8; 1/8 gives 0x10000 >> 17 = 0.
          key   = (xi_tmp - 0x3FBF0000) >> 17;
          // Signed reduced argument (x − t)/(1 + x·t); x2 holds it and value is reused for its
          // square.
          x2    = (absx - value)/(1 + absx * value);
          value = x2 * x2;
          polynomial = (((dpb[3]*value+dpb[2])*value+dpb[1])*value+dpb[0])*x2;
          // Column 1 is a tiny correction added before the main column 0 so its low bits are not
          // lost; for negative xi both columns are subtracted, matching the odd function.
          if (xi >= 0)
            return (polynomial + datantbl[key, 1] + datantbl[key, 0]);
          else
            return (polynomial - datantbl[key, 1] - datantbl[key, 0]);
        }
        // |x| < 1/8 uses one odd polynomial of degree 15 in x with dpa and no table.
        x2   = absx * absx;
        return ((((((((dpa[7]*x2+dpa[6])*x2+dpa[5])*x2+dpa[4])*x2+dpa[3])*x2+dpa[2])*x2+dpa[1])*x2+dpa[0])*absx);
      }
      else {
        // For 1/4 ≤ |x| < 1/2, four mantissa bits are kept, which is again a step of 1/64.
        if (s < 1022) {
          // Adding 0x8000 rounds at the fifth mantissa bit, and the mask keeps the sign, the
          // exponent and four mantissa bits.
          xi   = xi + 0x00008000;
          value = BitConverter.Int64BitsToDouble((xi & 0xffff0000L) << 32);
          // The offset puts 1/4 at row 8, continuing the 1/8 rows with 16 rows per binade, and 1
          // at row 40. Example x = 0.3: high word 0x3FD33333 gives t = 0.296875 and key = 0xBB000
          // >> 16 = 11.
          key   = (xi_tmp - 0x3FC78000) >> 16;
          x2    = (absx - value)/(1 + absx * value);
          value = x2 * x2;
          polynomial = (((dpb[3]*value+dpb[2])*value+dpb[1])*value+dpb[0])*x2;
          if (xi >= 0)
            return (polynomial + datantbl[key, 1] + datantbl[key, 0]);
          else
            return (polynomial - datantbl[key, 1] - datantbl[key, 0]);
        }
        else if (s < 1026) {
          // For 1/2 ≤ |x| < 8, the reduction and table are the same and the coefficients come from
          // dpc.
          xi   = xi + 0x00008000;
          value = BitConverter.Int64BitsToDouble((xi & 0xffff0000L) << 32);
          key   = (xi_tmp - 0x3FC78000) >> 16;
          x2    = (absx - value)/(1 + absx * value);
          value = x2 * x2;
          polynomial = (((dpc[3]*value+dpc[2])*value+dpc[1])*value+dpc[0])*x2;
          if (xi >= 0)
            return (polynomial + datantbl[key, 1] + datantbl[key, 0]);
          else
            return (polynomial - datantbl[key, 1] - datantbl[key, 0]);
        }
        else if (s < 1028) {
          // For 8 ≤ |x| < 32, the reduction is the same with the three-term dpd polynomial;
          // rounding up from just below 32 reaches the last row, 120.
          xi   = xi + 0x00008000;
          value = BitConverter.Int64BitsToDouble((xi & 0xffff0000L) << 32);
          key   = (xi_tmp - 0x3FC78000) >> 16;
          x2    = (absx - value)/(1 + absx * value);
          value = x2 * x2;
          polynomial = ((dpd[2]*value+dpd[1])*value+dpd[0])*x2;
          if (xi >= 0)
            return (polynomial + datantbl[key, 1] + datantbl[key, 0]);
          else
            return (polynomial - datantbl[key, 1] - datantbl[key, 0]);
        }
        else if (s < 1076) {
          // For 32 ≤ |x| < 2^53, the reciprocal is signed. For negative x the polynomial is
          // negative, so −1 − polynomial moves the result up toward zero.
          x2 = 1/absx;
          value = x2 * x2;
          polynomial = ((((dpe[4]*value+dpe[3])*value+dpe[2])*value+dpe[1])*value+dpe[0])*x2;
          if (xi >= 0)
            return (1 - polynomial);
          else
            return (-1 - polynomial);
        }
        else {
          // For |x| ≥ 2^53, infinity included, the result is ±1 taken from the sign bit.
          if (xi >= 0) {
            return 1;
          } else {
            return -1;
          }
        }
      }
    }

    /// <summary>
    /// Float coefficients of the reduced-argument polynomial, shared by the float table,
    /// breakpoint-15 and reciprocal branches.
    /// </summary>
    private static float[]　pb = {0.63661975f, -0.21220581f, 0.12679180f, 0.00000000f};
    /// <summary>
    /// Float coefficients for the |x| &lt; 1/8 branch, applied to successive powers of x².
    /// </summary>
    private static float[]　pc = {0.63661975f, -0.21220659f, 0.12732379f,-0.09091560f,0.06852163f};
    
    // Data Table
    private static double[] atantbl = {
      0.07916684832113108,  0.09867399056133606,  0.11799616973505710,
      0.13710096975917990,  0.15595826075473840,  0.19282249595845910,  
      0.22840050243981630,  0.26254864145174240,  0.29516723530086650,  
      0.35561536897870550,  0.40966552939826690,  0.45762139073010720,  0.5,
      0.57044657495455450,  0.62566591637800240,  0.66950131892286410,  
      0.70483276469913350,  0.75776211681831320,  0.79516723530086650,  
      0.82282893443419050,  0.84404173924526140,  0.87433408362199760,  
      0.89486308657749310,  0.90966552939826700,  0.92083315167886890};

    /// <summary>
    /// Coefficients of x, x³, …, x¹⁵ for |x| &lt; 1/8 in the double path.
    /// </summary>
    private static double[] dpa = {
      0.6366197723675814, -0.21220659078919374, 0.1273239544734738,
      -0.09094568174507651, 0.07073552479622736,
      -0.05787377641262357, 0.048913861523472296, -0.0401764311954039 };

    /// <summary>
    /// Reduced-argument coefficients for 1/8 ≤ |x| &lt; 1/2.
    /// </summary>
    private static double[] dpb = {
      0.6366197723675814, -0.21220659078893428, 0.1273239491867615, -0.09091110959767888 };

    /// <summary>
    /// Reduced-argument coefficients for 1/2 ≤ |x| &lt; 8.
    /// </summary>
    private static double[] dpc = {
      0.6366197723675814, -0.21220659078893428, 0.1273239491867615, -0.09091110959767888
    };

    /// <summary>
    /// Reduced-argument coefficients for 8 ≤ |x| &lt; 32.
    /// </summary>
    private static double[] dpd = {
      0.6366197723675814, -0.21220659077719525, 0.1273218683559126};

    /// <summary>
    /// Coefficients in 1/x for 32 ≤ |x| &lt; 2^53.
    /// </summary>
    private static double[] dpe = {
      0.6366197723675814, -0.21220659078918866, 0.12732395443149586,
      -0.09094556125548431, 0.07059443026458652 };

    /// <summary>
    /// Each row is the double path's scaled arctangent of one breakpoint, split into a main value
    /// and a tiny correction. Rows 0–8 step by 1/64 over [1/8, 1/4], then each binade from 1/4
    /// takes 16 rows, up to row 120 at 32.
    /// </summary>
    private static double[,]　datantbl = new double[,] {
      {0.07916684832113097, 1.1698505156057068e-16},
      {0.0889414317476982, 2.011430659278007e-16},
      {0.09867399056133586, 2.0417769888613897e-16},
      {0.10836027712948626, 2.185075081686172e-16},
      {0.11799616973505689, 1.622710325252187e-16},
      {0.12757768171942274, 5.353294277136251e-16},
      {0.13710096975917985, 9.047167113134484e-17},
      {0.14656234124674228, 5.033739789606752e-16},
      {0.15595826075473784, 8.079197316842442e-16},
      {0.16528535557376411, 2.9773426377361823e-16},
      {0.1745404203223968, 3.629808016474771e-16},
      {0.18372042063716787, 5.004165007147133e-16},
      {0.1928224959584588, 3.3845554252916837e-16},
      {0.20184396143583871, 5.026582029361305e-16},
      {0.21078230898318306, 7.620040098555474e-16},
      {0.2196352075199064, 8.201693848105172e-16},
      {0.2284005024398157, 5.809769300771503e-16},
      {0.23707621435339554, 6.092606787928074e-16},
      {0.245660537152796, 3.6411960596285306e-16},
      {0.25415183545140785, 8.367387223037188e-17},
      {0.26254864145174217, 2.36418992971376e-16},
      {0.27084965129638583, 5.217454597777868e-16},
      {0.27905372095716174, 4.802594826663436e-17},
      {0.28715986171733654, 5.003609910415484e-16},
      {0.2951672353008661, 4.662802321790105e-16},
      {0.3108830487608891, 1.3686916210870257e-15},
      {0.32619726158656803, 1.6614699742329558e-15},
      {0.3411080283423811, 1.2848601451282592e-15},
      {0.3556153689787038, 1.6787793254567743e-15},
      {0.36972097760927625, 6.697890249336104e-16},
      {0.38342803319631535, 2.158774327319636e-16},
      {0.39674101556225416, 1.1240351220478603e-16},
      {0.40966552939826606, 8.437963750422295e-16},
      {0.4222081382500509, 9.185387758334777e-16},
      {0.43437620984699343, 1.012819152373902e-15},
      {0.4461777736102146, 7.487819501308357e-17},
      {0.45762139073010566, 1.5162397111515874e-15},
      {0.4687160368420962, 1.2909271214463457e-15},
      {0.479470997044503, 1.470007735536942e-15},
      {0.4898957727866762, 3.068023639745108e-17},
      {0.5, 0.0},
      {0.5192856065436473, 1.460000182270622e-15},
      {0.5374051184825532, 1.1122672555752834e-16},
      {0.5544343605976394, 2.434836900512651e-15},
      {0.570446574954552, 2.5718007862378485e-15},
      {0.5855116858001814, 2.677011043947022e-15},
      {0.5996958512766248, 1.755601784974067e-15},
      {0.6130612315893664, 2.530185062819043e-15},
      {0.6256659163780007, 1.637180765510732e-15},
      {0.637563965875632, 3.271863844031475e-15},
      {0.6488055305972331, 1.3039607203054823e-15},
      {0.6594370226994108, 1.7550335349807062e-15},
      {0.6695013189228618, 2.3818131454687796e-15},
      {0.6790379803676565, 2.2955736078465735e-15},
      {0.6880834784905225, 1.6051737603176195e-16},
      {0.6966714198740789, 1.0682703501949278e-15},
      {0.7048327646991304, 3.0864334466214903e-15},
      {0.7199875150502741, 2.8518029725368124e-15},
      {0.7337501225046843, 2.5539162149511425e-15},
      {0.7462927313564691, 2.6286586157423905e-15},
      {0.7577621168183128, 3.5505350662148217e-16},
      {0.7682837995602405, 8.056106002373269e-17},
      {0.77796548309, 2.1956768748301312e-16},
      {0.7868999108243244, 9.098544178998377e-16},
      {0.7951672353008661, 4.662802321790105e-16},
      {0.802836981943809, 2.8293683848646488e-15},
      {0.8099696781216394, 8.645514294684129e-16},
      {0.8166182068693857, 2.989190527539633e-15},
      {0.8228289344341881, 2.3605260594465837e-15},
      {0.8286426520140147, 1.1208355471006718e-16},
      {0.8340953646873572, 3.2909024827257162e-15},
      {0.8392189544437123, 4.835242820463143e-17},
      {0.8440417392452595, 1.8566155274161313e-15},
      {0.8528831120534726, 2.9453362967296475e-15},
      {0.8607910254538709, 1.229817919205359e-15},
      {0.8679037995596879, 1.2821272588892498e-15},
      {0.8743340836219957, 1.915532913289769e-15},
      {0.8801744681381933, 5.065447220467816e-19},
      {0.8855017059025982, 1.3988406965370315e-15},
      {0.890379922854617, 1.1601530321718579e-15},
      {0.8948630865774909, 2.2218820171530773e-15},
      {0.8989969231019721, 2.101644384517697e-15},
      {0.9028204193049412, 9.543721035498608e-16},
      {0.9063670108724367, 3.179597598398175e-16},
      {0.9096655293982643, 2.62015321444248e-15},
      {0.9127409633113501, 2.9950134928505338e-15},
      {0.9156150736823143, 2.9602590367769126e-15},
      {0.9183068960011944, 1.5858427580617223e-15},
      {0.9208331516788668, 2.1034609976897422e-15},
      {0.9254462576915863, 3.349204886045901e-15},
      {0.9295534250454445, 9.809128925626524e-16},
      {0.9332332671389487, 1.002875117598265e-15},
      {0.9365489651388899, 3.0058723865977577e-15},
      {0.9395518663221587, 2.3402145855227373e-15},
      {0.94228412324739, 1.0736576142498639e-15},
      {0.9447806585765512, 9.346200207271166e-16},
      {0.9470706478808175, 2.731379940000008e-15},
      {0.949178652667765, 3.187447189063555e-15},
      {0.951125496055603, 2.16237838356338e-15},
      {0.9529289466771225, 1.5260262569293015e-15},
      {0.9546042580002769, 2.221313767159717e-15},
      {0.9561645974551354, 2.8080812988424533e-15},
      {0.9576213907301039, 3.292596550551838e-15},
      {0.95898460015054, 1.3937504794516118e-15},
      {0.9602629513889163, 2.058086098940312e-15},
      {0.9625948815174432, 3.4414869532429725e-15},
      {0.9646685542237279, 2.8480933776477902e-15},
      {0.9665245832868514, 3.541966774689433e-16},
      {0.9681954974876454, 1.809576662796949e-15},
      {0.9697076556232602, 3.4937962929268633e-15},
      {0.9710826421944461, 5.32517231670348e-16},
      {0.9723383008666744, 1.6584678515329276e-15},
      {0.9734895107734545, 3.1674539067639552e-15},
      {0.9745487773040153, 9.928032620650084e-16},
      {0.975526687091488, 3.0099363904852516e-15},
      {0.9764322622593156, 1.6172780968442149e-15},
      {0.9772732390123622, 1.955089080339479e-15},
      {0.9780562887679771, 9.152712187033148e-16},
      {0.9787871951889286, 5.039105320304525e-16},
      {0.9794709970445012, 3.2463645749371926e-15},
      {0.9801121043528198, 1.6392403218798275e-15}
    };
  } // end of class
} // end of namespace
