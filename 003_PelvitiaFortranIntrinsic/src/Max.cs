/*
 * Returns the larger of two values for each numeric type, and the integer overloads return y on a
 * tie. The float and double overloads let an operand not flagged by Classification.Isnan win, and
 * turn every zero result into +0.0.
 */
namespace Pelvitia.Fortran.Intrinsic
{
	public class Max
	{
		public static sbyte jwe_Max(sbyte x, sbyte y) {
			if (x<=y) {
				return y;
			}
			return x;
		}

		public static short jwe_Max(short x, short y) {
			if (x<=y) {
				return y;
			}
			return x;
		}

		public static int jwe_Max(int x, int y) {
			if (x<=y) {
				return y;
			}
			return x;
		}

		public static long jwe_Max(long x, long y) {
			if (x<=y) {
				return y;
			}
			return x;
		}

		public static float jwe_Max(float x, float y) {
			var xIsNaN = Classification.Isnan(x);
			var yIsNaN = Classification.Isnan(y);
			if (xIsNaN || yIsNaN) {
				if (xIsNaN) {
					if (y != 0.0f) {
						return y;
					}
					return 0.0f;
				}
				if (x != 0.0f) {
					return x;
				}
				return 0.0f;
			}
			var ret = x <= y ? y : x;
			// -0.0 and 0.0 compare equal, so x <= y picks y in either order; this check then
			// returns +0.0, e.g. jwe_Max(0.0f, -0.0f) gives +0.0.
			if (ret != 0.0f) {
				return ret;
			}
			return 0.0f;
		}

		public static double jwe_Max(double x, double y) {
			var xIsNaN = Classification.Isnan(x);
			var yIsNaN = Classification.Isnan(y);
			if (xIsNaN || yIsNaN) {
				if (xIsNaN) {
					if (y != 0.0) {
						return y;
					}
					return 0.0;
				}
				if (x != 0.0) {
					return x;
				}
				return 0.0;
			}
			var ret = x <= y ? y : x;
			if (ret != 0.0) {
				return ret;
			}
			return 0.0;
		}
	}
}
