/*
 * Gathers the numeric intrinsics behind one class of short static overloads per operand type. Most
 * of them forward to the matching jwe_ method of a per-intrinsic class. Integer Abs and the Cmplx
 * constructors are computed here, and float and double Abs call Math.Abs. The forwarders spell out
 * full class names because inside Numeric a simple name such as Min resolves to Numeric's own
 * method group rather than to the class. Mod(-7, 3) gives -1 while Modulo(-7, 3) gives 2. Min
 * skips a NaN operand and returns zero results as positive zero.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Numeric
    {
        // Abs 以下の X は jwe_~(X) を呼ぶだけのラッパー.

        // sbyte 版.
        public static SByte Abs(SByte x) {
            // -x is computed in int and cast back, so in the default unchecked context Abs(-128)
            // wraps to -128. The short overload does the same with -32768.
            if (x < 0) return((SByte)(-x));
            return x;
        }

        // short 版.
        public static Int16 Abs(Int16 x) {
            if (x < 0) return((Int16)(-x));
            return x;
        }

        // int 版.
        public static Int32 Abs(Int32 x) {
            // In the default unchecked context -int.MinValue is int.MinValue again, so
            // Abs(int.MinValue) stays negative. The same holds for long.MinValue below.
            if (x < 0) return(-x);
            return x;
        }

        // long 版.
        public static Int64 Abs(Int64 x) {
            if (x < 0) return(-x);
            return x;
        }

        // float 版.
        public static float Abs(float x)  { return Math.Abs(x); }

        // double 版.
        public static double Abs(double x) { return Math.Abs(x); }

        // complex 版.
        public static float  Abs(Complex x) { return Pelvitia.Fortran.Intrinsic.Abs.jwe_Abs(x); }
        /// <summary>
        /// The DoubleComplex magnitude comes back as double, as the Complex one above comes back as
        /// float, both from Abs.jwe_Abs.
        /// </summary>
        public static double Abs(DoubleComplex x) { return Pelvitia.Fortran.Intrinsic.Abs.jwe_Abs(x); }

        // Aint
        public static float  Aint(float x)  { return Pelvitia.Fortran.Intrinsic.Aint.jwe_Aint(x); }
        /// <summary>
        /// Aint forwards unchanged; the float and double Mod overloads use the same Aint.jwe_Aint
        /// for their truncated quotient.
        /// </summary>
        public static double Aint(double x) { return Pelvitia.Fortran.Intrinsic.Aint.jwe_Aint(x); }

        // Anint
        public static float  Anint(float x)  { return Pelvitia.Fortran.Intrinsic.Anint.jwe_Anint(x); }
        public static double Anint(double x) { return Pelvitia.Fortran.Intrinsic.Anint.jwe_Anint(x); }

        // Ceiling
        public static Int32 Ceiling(float x)  { return Pelvitia.Fortran.Intrinsic.Ceiling.jwe_Ceiling(x); }
        /// <summary>
        /// Ceiling, like Floor and Nint, narrows a floating argument to Int32, so its result is
        /// limited to the int range.
        /// </summary>
        public static Int32 Ceiling(double x) { return Pelvitia.Fortran.Intrinsic.Ceiling.jwe_Ceiling(x); }

        // Cmplx
        public static Complex Cmplx(Complex x)
        {
            // Complex is a value type, built field by field without new, so returning x hands back
            // a copy.
            return x;
        }
        /// <summary>
        /// A real argument becomes the real part with a zero imaginary part, so Cmplx(2.5f) is
        /// (2.5, 0).
        /// </summary>
        public static Complex Cmplx(float x)
        {
            Complex result;
            result.RealPart      = x;
            result.ImaginaryPart = 0.0f;
            return result;
        }
        /// <summary>
        /// Two arguments set the real and imaginary parts in that order.
        /// </summary>
        public static Complex Cmplx(float x, float y)
        {
            Complex result;
            result.RealPart      = x;
            result.ImaginaryPart = y;
            return result;
        }
        /// <summary>
        /// The DoubleComplex overloads mirror the Complex ones in double precision.
        /// </summary>
        public static DoubleComplex Cmplx(DoubleComplex x)
        {
            return x;
        }
        public static DoubleComplex Cmplx(double x)
        {
            DoubleComplex result;
            result.RealPart      = x;
            result.ImaginaryPart = 0.0;
            return result;
        }
        public static DoubleComplex Cmplx(double x, double y)
        {
            DoubleComplex result;
            result.RealPart      = x;
            result.ImaginaryPart = y;
            return result;
        }

        // Dim

        // sbyte 版.
        public static SByte Dim(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y); }

        // short 版.
        public static Int16 Dim(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y); }

        // int 版.
        public static Int32 Dim(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y); }

        // long 版.
        public static Int64 Dim(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y); }

        // float 版.
        public static float  Dim(float x, float y)  { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y);}

       // double 版.
        public static double Dim(double x, double y) { return Pelvitia.Fortran.Intrinsic.Dim.jwe_Dim(x,y);}

        // Floor
        public static Int32 Floor(float x)    { return Pelvitia.Fortran.Intrinsic.Floor.jwe_Floor(x); }
        public static Int32 Floor(double x)   { return Pelvitia.Fortran.Intrinsic.Floor.jwe_Floor(x); }
        /// <summary>
        /// Floor64 differs from Floor only in its Int64 result, forwarded to Floor.jwe_Floor64.
        /// </summary>
        public static Int64 Floor64(float x)  { return Pelvitia.Fortran.Intrinsic.Floor.jwe_Floor64(x); }
        public static Int64 Floor64(double x) { return Pelvitia.Fortran.Intrinsic.Floor.jwe_Floor64(x); }

        // Max

        // sbyte 版.
        public static SByte Max(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // short 版.
        public static Int16 Max(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // int 版.
        public static Int32 Max(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // long 版.
        public static Int64 Max(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // float 版.
        public static float  Max(float x, float y)  { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // double 版.
        public static double Max(double x, double y) { return Pelvitia.Fortran.Intrinsic.Max.jwe_Max(x,y); }

        // Min

        // sbyte 版.
        public static SByte Min(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // short 版.
        public static Int16 Min(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // int 版.
        public static Int32 Min(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // long 版.
        public static Int64 Min(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // float 版.
        public static float  Min(float x, float y)  { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // double 版.
        public static double Min(double x, double y) { return Pelvitia.Fortran.Intrinsic.Min.jwe_Min(x,y); }

        // Mod

        // sbyte 版.
        public static SByte Mod(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // short 版.
        public static Int16 Mod(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // int 版.
        public static Int32 Mod(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // long 版.
        public static Int64 Mod(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // float 版.
        public static float  Mod(float x, float y)  { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // double 版.
        public static double Mod(double x, double y) { return Pelvitia.Fortran.Intrinsic.Mod.jwe_Mod(x,y); }

        // Modulo

        // sbyte 版.
        public static SByte Modulo(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // short 版.
        public static Int16 Modulo(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // int 版.
        public static Int32 Modulo(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // long 版.
        public static Int64 Modulo(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // float 版.
        public static float  Modulo(float x, float y)  { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // double 版.
        public static double Modulo(double x, double y) { return Pelvitia.Fortran.Intrinsic.Modulo.jwe_Modulo(x,y); }

        // Nint.
        public static Int32 Nint(float x)  { return Pelvitia.Fortran.Intrinsic.Nint.jwe_Nint(x); }
        /// <summary>
        /// Nint rounds halves away from zero, so Nint(-2.5) is -3 and Nint(2.5) is 3 in both
        /// precisions.
        /// </summary>
        public static Int32 Nint(double x) { return Pelvitia.Fortran.Intrinsic.Nint.jwe_Nint(x); }

        // Sign

        // sbyte版.
        public static SByte Sign(SByte x, SByte y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }

        // short版.
        public static Int16 Sign(Int16 x, Int16 y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }

        // int版.
        public static Int32 Sign(Int32 x, Int32 y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }

        // Long版.
        public static Int64 Sign(Int64 x, Int64 y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }

        // float版.
        public static float  Sign(float x, float y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }

        // double版.
        public static double Sign(double x, double y) { return Pelvitia.Fortran.Intrinsic.Sign.jwe_Sign(x,y); }
    }
}
