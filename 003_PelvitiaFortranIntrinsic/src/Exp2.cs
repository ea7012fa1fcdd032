/*
 * Computes two raised to a float or double power. Inputs far outside the result range return 0 or
 * positive infinity first. Otherwise, adding a large constant lets floating-point rounding split x
 * into n sixty-fourths plus a small remainder. The low six bits of n pick a 2^(j/64) factor from a
 * table (ef for float, ed for double). The rest of n becomes a power-of-two scale written into an
 * exponent field, and a short polynomial in the remainder finishes the result.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
public class Exp2
{
	/// <summary>
	/// Float example: x = 3.5 rounds to n = 224 sixty-fourths, so j = 32, the scale is 2^3 = 8 and
	/// b = 0, giving ef[32] * 8 ≈ 11.3137.
	/// </summary>
	public static float jwe_Exp2(float x)
	{
		int i = BitConverter.ToInt32(BitConverter.GetBytes(x),0);
		// The mask drops the sign, so only |x| of at least 126.0f (bit pattern 0x42fc0000) reaches
		// the two range checks.
		if((i&0x7fffffff)>=0x42fc0000){
			// Read as unsigned, negative inputs compare by magnitude: -126.25f (0xc2fc8000) and
			// below return 0, while -126.1f falls through.
			if((uint)i>=0xc2fc8000){
				
				return 0;
			}
			if(i>=0x43000000){
				
				return float.PositiveInfinity;
			}
		}
		// 196608 is 1.5 * 2^17, so float spacing near a is 1/64 and the sum rounds x to the
		// nearest 64th; its mantissa field then equals 2^22 + round(x*64).
		float a = x+196608f;
		dummy(ref a);
		double b = 196608f-a+x;
		int l = BitConverter.ToInt32(BitConverter.GetBytes(a),0);
		int j = l&63;
		// Shifting l - j left by 46 moves its multiple of 64 into the double exponent as m =
		// floor(n/64), while the float exponent bits and the 2^22 offset shift out of the 64-bit
		// value. For x = -0.5, n = -32, j = 32, m = -1 and k = 0.5.
		double k = BitConverter.ToDouble(BitConverter.GetBytes(0x3ff0000000000000L+( (long)(l-j) <<46)),0);
		// The result is 2^m * 2^(j/64) * 2^b, with 2^b taken as 1 + b*(ln 2 + 0.2402b +
		// 0.0558b^2); ef[32] = 1.41421 shows that ef[j] is 2^(j/64).
		return (float)(((0.0558054086718037*b+0.240223564101224)*b+0.693147189749275)*(b*ef[j]*k) + ef[j]*k);		
	}
	public static void dummy(ref double t){}
	public static void dummy(ref float t){}

	public static double jwe_Exp2(double x)
	{
		double c, r, xx;
		int j;
		// 0x408ff800 is the high word of 1023.0, so only inputs of about that magnitude or more
		// take the range checks.
		int nj = BitConverter.ToInt32(BitConverter.GetBytes(x),4) & 0x7fffffff;

		if(nj>0x408ff800){
			if(x<=-1023)
				return 0;
			
			if(x>=1024)
				return double.PositiveInfinity;
			
			if(x>=0){
				// 1.05553116266496E14 is 1.5 * 2^46, where double spacing is 1/64; r is x rounded
				// to 64ths, xx the remainder, and the low word of c holds n.
				c = r = x+1.05553116266496E14;
				r -= 1.05553116266496E14;
				xx = x - r;
				nj = BitConverter.ToInt32(BitConverter.GetBytes(c),0);
				j = nj&63;
				double d = xx * ed[j, 0];
				double z = (((0.0013333546285662563 * xx
				              + 0.009618143209793031) * (xx * xx)
				              + (0.055504108664986700 * xx + 0.240226506958777950)) * xx
				              + 0.693147180559945300) * d + ed[j, 1] + ed[j, 0];
				long lowWord = BitConverter.ToUInt32(BitConverter.GetBytes(z),0);
				// (nj - j) << 14 equals m << 20, which adds m to the exponent field of z instead
				// of multiplying by a scale.
				long highWord = BitConverter.ToInt32(BitConverter.GetBytes(z),4) + (long)((nj-j)<<14);
				return BitConverter.ToDouble(BitConverter.GetBytes(lowWord | (highWord<<32)),0);
			}
		}

		c = r = x+1.05553116266496E14;
		r -= 1.05553116266496E14;
		xx = x - r;
		nj = BitConverter.ToInt32(BitConverter.GetBytes(c),0);
		j = nj&63;
		// 0x3ff00000 is the high word of 1.0, so adding m << 20 builds 2^m; x = 0.25 gives j = 16,
		// m = 0 and the result ed[16,0] ≈ 1.18921.
		double scale = BitConverter.ToDouble(BitConverter.GetBytes((0x3ff00000L + ( (long)(nj-j) <<14))<<32),0);
		double t = xx * ed[j, 0];
		double zz = (((0.0013333546285662563 * xx
		              + 0.009618143209793031) * (xx * xx)
		              + (0.055504108664986700 * xx + 0.240226506958777950)) * xx
		              + 0.693147180559945300) * t + ed[j, 1];
		return zz*scale + ed[j, 0]*scale;
	}

	internal static double[] ef = {
		1.0,
		1.010889286,
		1.021897149,
		1.033024879,
		1.044273782,
		1.055645178,
		1.067140401,
		1.078760798,
		1.090507733,
		1.102382583,
		1.114386743,
		1.126521619,
		1.138788635,
		1.15118923,
		1.163724859,
		1.176396992,
		1.189207115,
		1.202156731,
		1.21524736,
		1.228480536,
		1.241857812,
		1.255380757,
		1.269050957,
		1.282870016,
		1.296839555,
		1.310961212,
		1.325236643,
		1.339667524,
		1.354255547,
		1.369002423,
		1.383909882,
		1.398979673,
		1.414213562,
		1.429613338,
		1.445180807,
		1.460917794,
		1.476826146,
		1.492907728,
		1.509164428,
		1.525598151,
		1.542210825,
		1.5590044,
		1.575980845,
		1.593142151,
		1.610490332,
		1.628027422,
		1.645755478,
		1.66367658,
		1.681792831,
		1.700106354,
		1.718619298,
		1.737333835,
		1.75625216,
		1.775376493,
		1.794709075,
		1.814252176,
		1.834008086,
		1.853979125,
		1.874167634,
		1.894575982,
		1.915206561,
		1.936061793,
		1.957144124,
		1.978456026
	};

	/// <summary>
	/// Column 0 holds 2^(j/64) at full double precision, and column 1 holds a small term added next
	/// to it.
	/// </summary>
	internal static double[,] ed = {
		{1.0000000000000000,                 0.0        },
		{1.0108892860517005,   -1.52348e-17   },
		{1.0218971486541166,    5.10923e-17   },
		{1.0330248790212284,    7.60084e-18   },
		{1.0442737824274138,    8.55189e-17   },
		{1.0556451783605572,    1.75933e-18   },
		{1.0671404006768237,   -7.89985e-17   },
		{1.0787607977571199,   -6.65666e-17   },
		{1.0905077326652577,   -3.04678e-17   },
		{1.1023825833078410,    5.26604e-17   },
		{1.1143867425958924,    1.04103e-16   },
		{1.1265216186082418,    5.16586e-17   },
		{1.1387886347566916,    8.91281e-17   },
		{1.1511892299529827,    3.25071e-17   },
		{1.1637248587775775,    3.82920e-17   },
		{1.1763969916502812,    5.55420e-17   },
		{1.1892071150027210,    3.98202e-17   },
		{1.2021567314527030,    6.64498e-17   },
		{1.2152473599804690,   -7.71263e-17   },
		{1.2284805361068700,   -1.89878e-17   },
		{1.2418578120734840,    4.65803e-17   },
		{1.2553807570246910,   -6.71139e-18   },
		{1.2690509571917332,    2.66793e-18   },
		{1.2828700160787783,    1.71359e-17   },
		{1.2968395546510096,    2.53825e-17   },
		{1.3109612115247644,   -7.18154e-17   },
		{1.3252366431597413,   -2.85873e-17   },
		{1.3396675240533030,    8.92728e-17   },
		{1.3542555469368927,    7.70095e-17   },
		{1.3690024229745905,    9.59380e-17   },
		{1.3839098819638320,   -6.77051e-17   },
		{1.3989796725383112,   -9.61421e-17   },
		{1.4142135623730951,   -9.66729e-17   },
		{1.4296133383919700,   -1.20316e-17   },
		{1.4451808069770467,   -3.02376e-17   },
		{1.4609177941806470,   -5.60038e-17   },
		{1.4768261459394993,   -3.48399e-17   },
		{1.4929077282912648,    1.41929e-17   },
		{1.5091644275934228,   -1.01646e-16   },
		{1.5255981507445384,   -1.10249e-16   },
		{1.5422108254079407,    7.94983e-17   },
		{1.5590044002378369,    3.78121e-17   },
		{1.5759808451078865,   -1.01369e-17   },
		{1.5931421513422670,   -1.00944e-16   },
		{1.6104903319492543,    2.47072e-17   },
		{1.6280274218573478,   -6.71296e-17   },
		{1.6457554781539649,   -1.01257e-16   },
		{1.6636765803267364,    5.89099e-17   },
		{1.6817928305074290,    8.19901e-17   },
		{1.7001063537185235,   -8.02372e-18   },
		{1.7186192981224780,   -1.85138e-17   },
		{1.7373338352737062,    3.16439e-17   },
		{1.7562521603732995,    2.96014e-17   },
		{1.7753764925265212,    6.42973e-17   },
		{1.7947090750031072,    1.82275e-17   },
		{1.8142521755003989,   -9.96953e-17   },
		{1.8340080864093424,    3.28311e-17   },
		{1.8539791250833855,    9.76189e-17   },
		{1.8741676341103000,   -6.12276e-17   },
		{1.8945759815869656,    3.40340e-17   },
		{1.9152065613971474,   -1.06199e-16   },
		{1.9360617934922943,    1.03324e-16   },
		{1.9571441241754002,    8.96077e-17   },
		{1.9784560263879510,    4.03888e-17   }
		};
}
}
