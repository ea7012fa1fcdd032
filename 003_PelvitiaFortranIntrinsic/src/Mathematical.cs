/*
 * Provides the math intrinsics as static overloads over float, double and, for some names, Complex
 * and DoubleComplex, and each overload is a single return statement. Functions the .NET Math class
 * has are computed there: float arguments are widened to double and the result is cast back, so
 * float callers get one rounding, at the end. Every other overload forwards to the jwe_ method of
 * the same-named class in this namespace. The class holds no state, so calls may come in any
 * order. The argument type alone picks the precision; Atan2 with one float and one double argument
 * resolves to the double overload.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
	/// <summary>
	/// Has no fields and only static members, so it is never instantiated; it just groups the
	/// overload sets.
	/// </summary>
	public class Mathematical
	{
		/// <summary>
		/// Widening float to double is exact, so only the final cast loses precision; an argument
		/// outside [-1, 1], e.g. Acos(1.5f), gets NaN from Math.Acos and stays NaN after the cast.
		/// </summary>
		public static float Acos(float x) {
			return (float)Math.Acos((double)x);
		}

		/// <summary>
		/// Double overloads pass straight through, so NaN and infinity inputs follow Math's own
		/// handling, e.g. Acos(double.NaN) is NaN.
		/// </summary>
		public static double Acos(double x) {
			return Math.Acos(x);
		}

		/// <summary>
		/// Since x is float, overload resolution picks the helper's float version here. Its result
		/// is returned without a cast, so that version must return a type implicitly convertible to
		/// float.
		/// </summary>
		public static float Acosd(float x) {
			return Pelvitia.Fortran.Intrinsic.Acosd.jwe_Acosd(x);
		}

		public static double Acosd(double x) {
			return Pelvitia.Fortran.Intrinsic.Acosd.jwe_Acosd(x);
		}

		public static float Acosq(float x) {
			return Pelvitia.Fortran.Intrinsic.Acosq.jwe_Acosq(x);
		}

		public static double Acosq(double x) {
			return Pelvitia.Fortran.Intrinsic.Acosq.jwe_Acosq(x);
		}

		public static float Asin(float x) {
			return (float)Math.Asin((double)x);
		}

		public static double Asin(double x) {
			return Math.Asin(x);
		}

		public static float Asind(float x) {
			return Pelvitia.Fortran.Intrinsic.Asind.jwe_Asind(x);
		}

		public static double Asind(double x) {
			return Pelvitia.Fortran.Intrinsic.Asind.jwe_Asind(x);
		}

		public static float Asinq(float x) {
			return Pelvitia.Fortran.Intrinsic.Asinq.jwe_Asinq(x);
		}

		public static double Asinq(double x) {
			return Pelvitia.Fortran.Intrinsic.Asinq.jwe_Asinq(x);
		}

		public static float Atan(float x) {
			return (float)Math.Atan((double)x);
		}

		public static double Atan(double x) {
			return Math.Atan(x);
		}

		public static float Atand(float x) {
			return Pelvitia.Fortran.Intrinsic.Atand.jwe_Atand(x);
		}

		public static double Atand(double x) {
			return Pelvitia.Fortran.Intrinsic.Atand.jwe_Atand(x);
		}

		public static float Atanq(float x) {
			return Pelvitia.Fortran.Intrinsic.Atanq.jwe_Atanq(x);
		}

		public static double Atanq(double x) {
			return Pelvitia.Fortran.Intrinsic.Atanq.jwe_Atanq(x);
		}

		/// <summary>
		/// y comes first, as in Math.Atan2, and the quadrant follows from both signs: Atan2(1f,
		/// -1f) gives about 2.356, where Atan(-1f) would give about -0.785.
		/// </summary>
		public static float Atan2(float y, float x) {
			return (float)Math.Atan2((double)y, (double)x);
		}

		public static double Atan2(double y, double x) {
			return Math.Atan2(y, x);
		}

		public static float Atan2d(float y, float x) {
			return Pelvitia.Fortran.Intrinsic.Atan2d.jwe_Atan2d(y, x);
		}

		public static double Atan2d(double y, double x) {
			return Pelvitia.Fortran.Intrinsic.Atan2d.jwe_Atan2d(y, x);
		}

		public static float Atan2q(float y, float x) {
			return Pelvitia.Fortran.Intrinsic.Atan2q.jwe_Atan2q(y, x);
		}

		public static double Atan2q(double y, double x) {
			return Pelvitia.Fortran.Intrinsic.Atan2q.jwe_Atan2q(y, x);
		}

		public static float Cos(float x) {
			return (float)Math.Cos((double)x);
		}

		public static double Cos(double x) {
			return Math.Cos(x);
		}

		/// <summary>
		/// Math has no complex overloads, so Cos, Cosq, Exp, Log, Sin, Sinq and Sqrt forward both
		/// complex widths to their helpers; the other names here take real arguments only.
		/// </summary>
		public static Complex Cos(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Cos.jwe_Cos(x);
		}

		public static DoubleComplex Cos(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Cos.jwe_Cos(x);
		}

		public static float Cosd(float x) {
			return Pelvitia.Fortran.Intrinsic.Cosd.jwe_Cosd(x);
		}

		public static double Cosd(double x) {
			return Pelvitia.Fortran.Intrinsic.Cosd.jwe_Cosd(x);
		}

		public static float Cosq(float x) {
			return Pelvitia.Fortran.Intrinsic.Cosq.jwe_Cosq(x);
		}

		public static double Cosq(double x) {
			return Pelvitia.Fortran.Intrinsic.Cosq.jwe_Cosq(x);
		}

		public static Complex Cosq(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Cosq.jwe_Cosq(x);
		}

		public static DoubleComplex Cosq(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Cosq.jwe_Cosq(x);
		}

		public static float Cosh(float x) {
			return (float)Math.Cosh((double)x);
		}

		public static double Cosh(double x) {
			return Math.Cosh(x);
		}

		/// <summary>
		/// The double result can exceed float's range even when it is finite: Exp(89f) is about
		/// 4.5e38 in double, above float's maximum of about 3.4e38, so the cast yields +Infinity,
		/// with the cutoff near x = 88.72.
		/// </summary>
		public static float Exp(float x) {
			return (float)Math.Exp((double)x);
		}

		public static double Exp(double x) {
			return Math.Exp(x);
		}

		public static Complex Exp(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Exp.jwe_Exp(x);
		}

		public static DoubleComplex Exp(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Exp.jwe_Exp(x);
		}

		public static float Exp10(float x) {
			return Pelvitia.Fortran.Intrinsic.Exp10.jwe_Exp10(x);
		}

		public static double Exp10(double x) {
			return Pelvitia.Fortran.Intrinsic.Exp10.jwe_Exp10(x);
		}

		public static float Exp2(float x) {
			return Pelvitia.Fortran.Intrinsic.Exp2.jwe_Exp2(x);
		}

		public static double Exp2(double x) {
			return Pelvitia.Fortran.Intrinsic.Exp2.jwe_Exp2(x);
		}

		/// <summary>
		/// Math.Log returns -Infinity for 0 and NaN for negative arguments, and both survive the
		/// cast to float unchanged.
		/// </summary>
		public static float Log(float x) {
			return (float)Math.Log((double)x);
		}

		public static double Log(double x) {
			return Math.Log(x);
		}

		public static Complex Log(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Log.jwe_Log(x);
		}

		public static DoubleComplex Log(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Log.jwe_Log(x);
		}

		public static float Log10(float x) {
			return (float)Math.Log10((double)x);
		}

		public static double Log10(double x) {
			return Math.Log10(x);
		}

		public static float Log2(float x) {
			return Pelvitia.Fortran.Intrinsic.Log2.jwe_Log2(x);
		}

		public static double Log2(double x) {
			return Pelvitia.Fortran.Intrinsic.Log2.jwe_Log2(x);
		}

		public static float Sin(float x) {
			return (float)Math.Sin((double)x);
		}

		public static double Sin(double x) {
			return Math.Sin(x);
		}

		public static Complex Sin(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Sin.jwe_Sin(x);
		}

		public static DoubleComplex Sin(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Sin.jwe_Sin(x);
		}

		public static float Sind(float x) {
			return Pelvitia.Fortran.Intrinsic.Sind.jwe_Sind(x);
		}

		public static double Sind(double x) {
			return Pelvitia.Fortran.Intrinsic.Sind.jwe_Sind(x);
		}

		public static float Sinq(float x) {
			return Pelvitia.Fortran.Intrinsic.Sinq.jwe_Sinq(x);
		}

		public static double Sinq(double x) {
			return Pelvitia.Fortran.Intrinsic.Sinq.jwe_Sinq(x);
		}

		public static Complex Sinq(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Sinq.jwe_Sinq(x);
		}

		public static DoubleComplex Sinq(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Sinq.jwe_Sinq(x);
		}

		public static float Sinh(float x) {
			return (float)Math.Sinh((double)x);
		}

		public static double Sinh(double x) {
			return Math.Sinh(x);
		}

		/// <summary>
		/// A negative real argument yields NaN here; a complex result is only available through the
		/// Complex and DoubleComplex overloads below.
		/// </summary>
		public static float Sqrt(float x) {
			return (float)Math.Sqrt((double)x);
		}

		public static double Sqrt(double x) {
			return Math.Sqrt(x);
		}

		public static Complex Sqrt(Complex x) {
			return Pelvitia.Fortran.Intrinsic.Sqrt.jwe_Sqrt(x);
		}

		public static DoubleComplex Sqrt(DoubleComplex x) {
			return Pelvitia.Fortran.Intrinsic.Sqrt.jwe_Sqrt(x);
		}

		public static float Cbrt(float x) {
			return Pelvitia.Fortran.Intrinsic.Cbrt.jwe_Cbrt(x);
		}

		public static double Cbrt(double x) {
			return Pelvitia.Fortran.Intrinsic.Cbrt.jwe_Cbrt(x);
		}

		public static float Tan(float x) {
			return (float)Math.Tan((double)x);
		}

		public static double Tan(double x) {
			return Math.Tan(x);
		}

		public static float Tand(float x) {
			return Pelvitia.Fortran.Intrinsic.Tand.jwe_Tand(x);
		}

		public static double Tand(double x) {
			return Pelvitia.Fortran.Intrinsic.Tand.jwe_Tand(x);
		}

		public static float Tanq(float x) {
			return Pelvitia.Fortran.Intrinsic.Tanq.jwe_Tanq(x);
		}

		public static double Tanq(double x) {
			return Pelvitia.Fortran.Intrinsic.Tanq.jwe_Tanq(x);
		}

		public static float Tanh(float x) {
			return (float)Math.Tanh((double)x);
		}

		public static double Tanh(double x) {
			return Math.Tanh(x);
		}

		/// <summary>
		/// Unlike the other float forwarders, this one and Lgamma cast the helper's result to
		/// float. If the helper returns double, values above float's maximum become +Infinity in
		/// that cast.
		/// </summary>
		public static float Gamma(float x) {
			return (float)Pelvitia.Fortran.Intrinsic.Gamma.jwe_Gamma(x);
		}

		public static double Gamma(double x) {
			return Pelvitia.Fortran.Intrinsic.Gamma.jwe_Gamma(x);
		}

		public static float Lgamma(float x) {
			return (float)Pelvitia.Fortran.Intrinsic.Lgamma.jwe_Lgamma(x);
		}

		public static double Lgamma(double x) {
			return Pelvitia.Fortran.Intrinsic.Lgamma.jwe_Lgamma(x);
		}

		public static float Erf(float x) {
			return Pelvitia.Fortran.Intrinsic.Erf.jwe_Erf(x);
		}

		public static double Erf(double x) {
			return Pelvitia.Fortran.Intrinsic.Erf.jwe_Erf(x);
		}

		public static float Erfc(float x) {
			return Pelvitia.Fortran.Intrinsic.Erfc.jwe_Erfc(x);
		}

		public static double Erfc(double x) {
			return Pelvitia.Fortran.Intrinsic.Erfc.jwe_Erfc(x);
		}

		/// <summary>
		/// Math has no Cotan, so Cotan, Cotand and Cotanq all forward to helpers for both float and
		/// double.
		/// </summary>
		public static float Cotan(float x) {
			return Pelvitia.Fortran.Intrinsic.Cotan.jwe_Cotan(x);
		}

		public static double Cotan(double x) {
			return Pelvitia.Fortran.Intrinsic.Cotan.jwe_Cotan(x);
		}

		public static float Cotand(float x) {
			return Pelvitia.Fortran.Intrinsic.Cotand.jwe_Cotand(x);
		}

		public static double Cotand(double x) {
			return Pelvitia.Fortran.Intrinsic.Cotand.jwe_Cotand(x);
		}

		public static float Cotanq(float x) {
			return Pelvitia.Fortran.Intrinsic.Cotanq.jwe_Cotanq(x);
		}

		public static double Cotanq(double x) {
			return Pelvitia.Fortran.Intrinsic.Cotanq.jwe_Cotanq(x);
		}
	}
}
