/*
 * Raises numbers to powers for float and double: real exponents, base 2, base 10 and integer
 * exponents. Power with a real y handles zero, small whole y and negative bases itself. It passes
 * positive magnitudes to Power_internal, which computes 2^(y*log2 x) from head and tail parts and
 * reports an infinite result through its ref argument. Power2 and Power10 reduce their argument to
 * 64ths plus a remainder, look up 2^(j/64) in epowx or edpowx, and finish with a polynomial. The
 * integer-exponent overloads use repeated squaring and read no tables.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{
public class FloatingpointCalculation
{
	private static double[] epow =
	{
		1.0,
		1.04427378243,
		1.09050773267,
		1.13878863476,
		1.18920711500,
		1.24185781207,
		1.29683955465,
		1.35425554694,
		1.41421356237,
		1.47682614594,
		1.54221082541,
		1.61049033195,
		1.68179283051,
		1.75625216037,
		1.83400808641,
		1.91520656140
	};

	/// <summary>
	/// Column 0 is 2^(j/64) and column 1 a small term added beside it; Power_internal, Power2 and
	/// Power10 index rows with a six-bit j.
	/// </summary>
	private static double[,] edpowx =
	{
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

	private static double[] epowx =
	{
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
	/// y == 0 returns 1 before any other test, so 0^0 and any base to the zero power give 1.
	/// </summary>
	public static float Power(float x, float y)
	{
		float t;
		int n;
		float a, b, c, d;
		int itest = 0;

		if(y==0)return 1;

		if(y>0){
			// Adding 2^23 rounds y to a whole number in float, so b1 is 0 only for whole y. Whole
			// y from 1 to 7 is done by multiplying, e.g. y = 3 returns x*x*x for either sign of x.
			float a1 = y+8.388608E6f;
			dummy(ref a1);
			float b1 = 8.388608E6f-a1+y;
			if(y<8 && b1==0){
				t = x;
				for(n=1;n<y;n++)
					t *= x;
				return t;
			}
		}

		// A negative base is accepted only when Aint.jwe_Aint leaves y unchanged, and gives NaN
		// otherwise. The magnitude comes from -x, and the sign from the same test on y/2.
		if(x<0){
			b = Aint.jwe_Aint(y);
			if(b==y){
				t = (float)Power_internal(-x, y, ref itest);
				// itest stays 0 unless Power_internal set 1417 for an infinite result; then the
				// y/2 test picks negative infinity or the final positive infinity.
				if(itest==0){
					a = y/2;
					d = Aint.jwe_Aint(a);
					if(a==d)
						return t;
					else
						return -t;
				}
				if(Aint.jwe_Aint(y/2)!=y/2)return float.NegativeInfinity;
			}else{
				return float.NaN;
			}
		}else if(x>0){
			t = (float)Power_internal(x, y, ref itest);
			if(itest==0)
				return t;
		}else{
			if(y>0)
				return 0;
			return float.PositiveInfinity;
		}

		return float.PositiveInfinity;
	}

	public static double Power(double x, double y)
	{
		int n, j;
		double b, c, d, a;
		int itest = 0;

		if(y==0)return 1;

		// For non-negative doubles the unsigned bit patterns order like their values, and every
		// negative lies above 0x401c000000000000 (the pattern of 7.0). So only 0 < y <= 7 enters
		// here, and y = 5 takes four multiplications.
		if(BitConverter.ToUInt64(BitConverter.GetBytes(y),0)<=0x401c000000000000UL){
			j = (int)y;
			if(y==j){
				a = x;
				for(n=1;n<j;n++)
					a *= x;
				return a;
			}
		}

		if(x<0){
			b = Aint.jwe_Aint(y);
			if(b==y){
				a = Power_internal(-x, y, ref itest);
				if(itest==0){
					c = y/2;
					d = Aint.jwe_Aint(c);
					if(c!=d)a = -a;
					return a;
				}
				if(Aint.jwe_Aint(y/2)!=y/2)return double.NegativeInfinity;
			}else{
				return double.NaN;
			}
		}else if(x>0){
			a = Power_internal(x, y, ref itest);
			if(itest==0)
				return a;
		}else{
			if(y>0)
				return 0;
			return double.PositiveInfinity;
		}

		return double.PositiveInfinity;
	}

	/// <summary>
	/// Expects x &gt; 0. Example: x = 4, y = 0.5 gives nj = 2, qx = 1, log2 x = 2, y*log2 x = 1,
	/// and a result of 2. A too-large result returns +infinity with ccode = 1417; a too-small one
	/// returns 0 with ccode untouched.
	/// </summary>
	internal static double Power_internal(double x, double y, ref int ccode)
	{
		double a, b, c, r, xx, xxx, xxxx, az, bz;
		int nj, nk, nj2;
		int hx = BitConverter.ToInt32(BitConverter.GetBytes(x),4);
		long lx = BitConverter.ToInt32(BitConverter.GetBytes(x),0) & 0xffffffffL;
		// 0x3fe80000 is the high word of 0.75, so nj is the power of two that brings x into [0.75,
		// 1.5); x = 10 gives nj = 3 and qx = 1.25.
		nj = hx - 0x3fe80000;
		nj >>= 20;
		hx -= (nj << 20);
		double qx = BitConverter.Int64BitsToDouble(((long)hx<<32) | lx);
		xxx = qx-1;
	        // With r = (qx-1)/(qx+1), ln qx = 2(r + r^3/3 + r^5/5 + ...); the coefficients near
	        // 2/3, 2/5, 2/7 serve that series, arranged so that (qx - 1) + xx equals ln qx.
	        r = xxx/(qx+1);
		xx = r*r;

		xx = ((((((((0.13761772450528330 * xx + 0.13186720403544006) * xx
		             + 0.15390248763898290) * xx + 0.18181695584491017) * xx
		             + 0.22222223725485862) * xx + 0.28571428561867673) * xx
                             + 0.40000000000024769) * xx + 0.66666666666666663) * xx
                             - xxx) * r;
		a = xxx + xx;
		// Zeroing the low 32 bits keeps a short head in a and puts the rest in b, so ln qx is
		// carried as a + b.
		a = BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(a) & unchecked((long)0xffffffff00000000));
		b = xxx - a + xx;
		// 1.4426950408889634 is 1/ln 2, split here into head 1.4426950216293335 and tail
		// 1.9259629911266175E-8. Adding nj then gives log2 x, again split into head a and tail b.
		xxx = a * 1.4426950216293335;
		xx = a * 1.9259629911266175E-8 + b * 1.4426950408889634;
		a = nj + (xxx + xx);
		a = BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(a) & unchecked((long)0xffffffff00000000));
		b = nj - a + xxx + xx;

		az = y;
		az = BitConverter.Int64BitsToDouble(BitConverter.DoubleToInt64Bits(az) & unchecked((long)0xffffffff00000000));
		bz = y - az;

		uint ua = BitConverter.ToUInt32(BitConverter.GetBytes(a),4);
		uint uz = BitConverter.ToUInt32(BitConverter.GetBytes(az),4);
		// Adds the biased exponents in place: a combined value above 0x809 means |a*az| is at
		// least 2^12, beyond any double result. So matching signs give +infinity and opposite
		// signs give 0.
		if( (ua&0x7ff00000)+(uz&0x7ff00000) > 0x80900000){
			if( (ua&0x80000000) == (uz&0x80000000)){
				ccode = 1417;
				return double.PositiveInfinity;
			}else{
				return 0;
			}
		}

		// nj is the head product rounded to nearest with halves away from zero; c collects the
		// tail products, so xxx is the fractional part of y*log2 x and xxxx its rounding error.
		qx = az * a;
		if(qx>=0){
			nj = (int)(qx+0.5);
		}else{
			nj = (int)(qx-0.5);
		}
		c = a * bz + y * b;
		xxx = qx - nj + c;
		xxxx = qx - nj - xxx + c;
		// nk becomes round(xxx*64): xxx = 0.3 gives 38, 39, then 19, and xxx = -0.31 gives -39,
		// then -20 from the arithmetic shift.
		nk = (int)(xxx * 128);
		if(nk>0)nk++;
		nk >>= 1;
		// For negative nk the index is 64 too high (-19 gives 45), which the later nk >> 7 offsets
		// by taking 1 from nj while nk stays within -64 to 63.
		nj2 = nk & 63;
		xxx = xxx - nk * 0.015625 + xxxx;
		qx = xxx * edpowx[nj2, 0];
		xxxx = ((((0.0013333546285662563    * xxx
		             + 0.009618143209793031)   * xxx
		             + 0.055504108664986700)   * xxx
		             + 0.240226506958777950)   * xxx
		             + 0.693147180559945300)   * qx;
		xxx = xxxx + edpowx[nj2, 1] + edpowx[nj2, 0];
		nj += nk>>7;
		nj2 = BitConverter.ToInt32(BitConverter.GetBytes(xxx),4);
		long lz = BitConverter.ToInt32(BitConverter.GetBytes(xxx),0) & 0xffffffffL;
		// The final exponent is the table result's own exponent plus nj. From 1024 up the result
		// is +infinity with ccode set; at -1024 or below it is 0; otherwise nj is added into the
		// exponent bits.
		nk = ((nj2>>20)&0x7ff) - 0x3ff + nj;
		if(nk >= 0x400){
			ccode = 1417;
			return double.PositiveInfinity;
		}else if(nk <= -0x400){
			return 0;
		}

		nj2 += nj<<20;
		return BitConverter.Int64BitsToDouble(lz | ((long)nj2<<32));
	}

	/// <summary>
	/// Same steps and results as Exp2.jwe_Exp2(float), reading epowx in place of ef.
	/// </summary>
	public static float Power2(float x)
	{
		int i = BitConverter.ToInt32(BitConverter.GetBytes(x),0);
		if((i&0x7fffffff)>=0x42fc0000){
			if((uint)i>=0xc2fc8000){
				
				return 0;
			}
			if(i>=0x43000000){
				
				return float.PositiveInfinity;
			}
		}
		float a = x+196608;
		dummy(ref a);
		double b = 196608-a+x;
		int l = BitConverter.ToInt32(BitConverter.GetBytes(a),0);
		int j = l&0x3f;
		double k = BitConverter.Int64BitsToDouble(0x3ff0000000000000L+( ((long)l-j) <<46));
		return (float)(((0.0558054086718037*b+0.240223564101224)*b+0.693147189749275)*(b*epowx[j]*k) + epowx[j]*k);		
	}

	internal static void dummy(ref float t)
	{

	}

	internal static void dummy(ref double t)
	{

	}

	/// <summary>
	/// Same steps as Exp2.jwe_Exp2(double), reading edpowx in place of ed.
	/// </summary>
	public static double Power2(double x)
	{
		double c, r, xx;
		int j;
		int nj = BitConverter.ToInt32(BitConverter.GetBytes(x),4) & 0x7fffffff;

		if(nj>0x408ff800){
			if(x<=-1023)
				return 0;
			
			if(x>=1024)
				return double.PositiveInfinity;
			
			if(x>=0){
				c = r = x+1.05553116266496E14;
				r -= 1.05553116266496E14;
				xx = x - r;
				nj = BitConverter.ToInt32(BitConverter.GetBytes(c),0);
				j = nj&63;
				double d = xx * edpowx[j, 0];
				double z = (((0.0013333546285662563 * xx
				              + 0.009618143209793031) * (xx * xx)
				              + (0.055504108664986700 * xx + 0.240226506958777950)) * xx
				              + 0.693147180559945300) * d + edpowx[j, 1] + edpowx[j, 0];
				long lowWord = BitConverter.ToInt32(BitConverter.GetBytes(z),0) & 0xffffffffL;
				long highWord = BitConverter.ToInt32(BitConverter.GetBytes(z),4) + (long)((nj-j)<<14);
				return BitConverter.ToDouble(BitConverter.GetBytes(lowWord | (highWord<<32)),0);
			}
		}

		c = r = x+1.05553116266496E14;
		r -= 1.05553116266496E14;
		xx = x - r;
		nj = BitConverter.ToInt32(BitConverter.GetBytes(c),0);
		j = nj&63;
		double xxx = BitConverter.Int64BitsToDouble((0x3ff00000L + ( (long)(nj-j) <<14))<<32);
		double xxxx = xx * edpowx[j, 0];
		double zz = (((0.0013333546285662563 * xx
		              + 0.009618143209793031) * (xx * xx)
		              + (0.055504108664986700 * xx + 0.240226506958777950)) * xx
		              + 0.693147180559945300) * xxxx + edpowx[j, 1];
		return zz*xxx + edpowx[j, 0]*xxx;
	}

	/// <summary>
	/// Computes 10^x as 2^(x*log2 10). The bit-pattern checks send x = 40 to +infinity and x = -40
	/// to 0 before any rounding.
	/// </summary>
	public static float Power10(float x)
	{
		double a, c, xx;
		int n, k;
		int j = BitConverter.ToInt32(BitConverter.GetBytes(x),0);
		if((j&0x7fffffff)>=0x4218EB85){
			if((uint)j>=0xC218EB85){
				
				return 0;
			}
			if(j>=0x421A1FBE){
				
				return float.PositiveInfinity;
			}
		}

		// 3.32192809488736234787 is log2 10; a is then rounded to 64ths by the 1.5 * 2^46
		// constant, with xx the remainder and d = 2^m.
		a = (double)x * 3.32192809488736234787E0;
		c = a + 1.05553116266496E14;
		xx = 1.05553116266496E14 - c + a;
		n = BitConverter.ToInt32(BitConverter.GetBytes(c),0);
		k = n&63;
		double d = BitConverter.ToDouble(BitConverter.GetBytes((0x3ff00000L + ( (long)(n-k) <<14))<<32),0);
		return (float)(((0.0558054086718037  * xx
		                  + 0.240223564101224)  * xx
		                  + 0.693147189749275)  * (xx * epowx[k] * d) + epowx[k]*d);
	}

	/// <summary>
	/// The count of 64ths comes from x*log2 10, but the remainder xx stays in base-10 units, so the
	/// polynomial is led by ln 10 = 2.302585.
	/// </summary>
	public static double Power10(double x)
	{
		int n, k;
		double c, xx, xxx;

		// Read unsigned, every negative x enters this block along with positive x above 304;
		// negatives above -307.95 leave at the x >= 0 test and take the general path.
		if(BitConverter.ToUInt32(BitConverter.GetBytes(x),4)>0x40730000){
			if(x<=-307.95)
				return 0;
			
			if(x>=308.254)
				return double.PositiveInfinity;
			
			if(x>=0){
				xxx = c = x * 3.321928094887362 + 1.05553116266496E14;
				c -= 1.05553116266496E14;
				xx = x - c * 0.30102999560767785 - c * 5.630334806675098E-11;
				n = BitConverter.ToInt32(BitConverter.GetBytes(xxx),0);
				k = n&63;
				double d = xx * edpowx[k, 0];
				double z = (((0.5393824493915731*xx 
				              + 1.1712568662143181) *(xx*xx)
				              + (2.0346785922995289*xx + 2.6509490552356369)) *xx
				              + 2.3025850929940455) *d + edpowx[k, 1] + edpowx[k, 0];
				long l = BitConverter.ToInt32(BitConverter.GetBytes(z),0) & 0xffffffffL;
				long m = BitConverter.ToInt32(BitConverter.GetBytes(z),4) + (long)((n-k)<<14);
				return BitConverter.ToDouble(BitConverter.GetBytes((m<<32) | l),0);
			}
		}
		xxx = c = x * 3.321928094887362 + 1.05553116266496E14;
		c -= 1.05553116266496E14;
		// log10 2 is subtracted as a head and a tail. x = 2 gives n = 425, k = 41, m = 6 and xx ≈
		// 0.00097, so the result is about 64 * 1.559 * 1.0022 ≈ 100.
		xx = x - c * 0.30102999560767785 - c * 5.630334806675098E-11;
		n = BitConverter.ToInt32(BitConverter.GetBytes(xxx),0);
		k = n&63;

		double xxxx = BitConverter.ToDouble(BitConverter.GetBytes((0x3ff00000L + ( (long)(n-k) <<14))<<32),0);
		double xx1 = xx * edpowx[k, 0];
		return ((((0.5393824493915731*xx 
		              + 1.1712568662143181) *(xx*xx)
		              + (2.0346785922995289*xx + 2.6509490552356369)) *xx
		              + 2.3025850929940455) *xx1 + edpowx[k, 1])*xxxx + edpowx[k, 0]*xxxx;
	}

	/// <summary>
	/// Integer power by repeated squaring; a zero base gives 1 for i = 0, 0 for positive i and
	/// +infinity for negative i.
	/// </summary>
	public static float Power(float x, int i)
	{
		if(x==0){
			if(i==0)return 1;
			if(i>0)return 0;
			return float.PositiveInfinity;
		}

		switch(i){
			case 2:
				return x*x;
			case 1:
				return x;
			case 0:
				return 1;
		}

		if(x==1)return 1;
		if(x==-1){
			if((i&1)==0)return 1;
			return -1;
		}

		int n1;
		if(i>=0)
			n1 = i;
		else
			n1 = -i;

		// After the switch, n1 is nonzero, so the loop stops at its lowest set bit; x1 is squared
		// in float while y accumulates in double.
		float x1 = x;
		while((n1&1)==0){
			x1 = x1 * x1;
			n1 = n1>>1;
		}

		double y, yy;
		// For negative i with |x1| at most 1, y and yy both start doubled, so yy/y is unchanged. x
		// = 0.5, i = -2 gives x1 = 0.25, y = 0.5, yy = 2 and a result of 4.
		if(x1>1 || x1<-1 || i>0){
			y = x1;
			yy = 1;
		}else{
			y = x1 + x1;
			yy = 2;
		}

		// Each remaining bit squares x1 and multiplies it into y when set: x = 3, i = 6 gives x1 =
		// 9, y = 9, then x1 = 81 and y = 729.
		n1 = n1>>1;
		while(n1>0){
			x1 = x1 * x1;
			if((n1&1)!=0)
				y *= x1;
			n1 >>= 1;
		}
		
		// Negative i returns the reciprocal yy/y; x = 2, i = -3 gives 1/8.
		return (float)((i>0)?y:yy/y);
	}

	public static double Power(double x, int i)
	{
		double y, yy, xx;
		int n1;

		if(x==0){
			if(i>0)return 0;
			if(i==0)return 1;
			return double.PositiveInfinity;
		}

		switch(i){
			case 2:
				return x*x;
			case 1:
				return x;
			case 0:
				return 1;
		}

		if(x==1)return 1;

		if(x==-1){
			if((i&1)==0)return 1;
			return -1;
		}

                if(i>=0)
                        n1 = i;
                else
                        n1 = -i;

		xx = x;
		while((n1&1)==0){
			xx = xx * xx;
			n1 = n1>>1;
		}

		if(xx>1 || xx<-1 || i>0){
			y = xx;
			yy = 1;
		}else{
			y = xx + xx;
			yy = 2;
		}

		n1 = n1>>1;
		while(n1>0){
			xx = xx * xx;
			if((n1&1)!=0)
				y *= xx;
			n1 >>= 1;
		}

		if(i<=0)
			return yy/y;

		return y;
	}

	public static float Power(float x, long i)
	{
		if(x==0){
			if(i==0)return 1;
			if(i>0)return 0;
			return float.PositiveInfinity;
		}

		long j = i;
		// The switch runs only for 0 to 2, so the cast to int keeps the value.
		if(j<=2 && j>=0){
			switch((int)j){
				case 2:
					return x*x;
				case 1:
					return x;
				case 0:
					return 1;
			}
		}

		if(x==1)return 1;
		if(x==-1){
			if((i&1)==0)return 1;
			return -1;
		}

		long n1;
		if(i>=0)
			n1 = i;
		else
			n1 = -i;

		float x1 = x;
		while((n1&1)==0){
			x1 = x1 * x1;
			n1 = n1>>1;
		}

		double y, yy;
		if(x1>1 || x1<-1 || i>0){
			y = x1;
			yy = 1;
		}else{
			y = x1 + x1;
			yy = 2;
		}

		n1 = n1>>1;
		while(n1>0){
			x1 = x1 * x1;
			if((n1&1)!=0)
				y *= x1;
			n1 >>= 1;
		}
		
		return (float)((i>0)?y:yy/y);
	}

	public static double Power(double x, long i)
	{
		double y, yy, xx;
		long n1;

		if(x==0){
			if(i>0)return 0;
			if(i==0)return 1;
			return double.PositiveInfinity;
		}

		long j = i;
		if(j <= 2 && j >= 0){
			switch((int)j){
				case 2:
					return x*x;
				case 1:
					return x;
				case 0:
					return 1;
			}
		}

		if(x==1)return 1;

		if(x==-1){
			if((i&1)==0)return 1;
			return -1;
		}

		if(i>=0)
			n1 = i;
		else
			n1 = -i;

		xx = x;
		while((n1&1)==0){
			xx = xx * xx;
			n1 = n1>>1;
		}

		if(xx>1 || xx<-1 || i>0){
			y = xx;
			yy = 1;
		}else{
			y = xx + xx;
			yy = 2;
		}

		n1 = n1>>1;
		while(n1>0){
			xx = xx * xx;
			if((n1&1)!=0)
				y *= xx;
			n1 >>= 1;
		}

		if(i<=0)
			return yy/y;

		return y;
	}
}
}
