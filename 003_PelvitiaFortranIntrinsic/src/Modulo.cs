/*
 * Computes a remainder whose nonzero result takes the sign of p, the floored counterpart of Mod.
 * The integer overloads start from the % operator, whose result follows a, and shift that result
 * by p when the operands differ in sign. The floating overloads subtract p times the quotient
 * floored by Floor.jwe_Floor.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Modulo
    {
        //sbyte版.
        public static SByte jwe_Modulo(SByte a,SByte p)
        {
            // Operands of equal sign already give a remainder with the sign of p. The else branch
            // also takes a zero a, giving 0, and a zero p, where % throws DivideByZeroException.
            if (a > 0 && p > 0 || a < 0 && p < 0) {
                return (SByte)(a % p);
            }
            else {
                SByte result = (SByte)(a % p);
                // Adding p moves a remainder from a's sign to p's: a = -7, p = 3 gives -1 + 3 = 2,
                // and a = 7, p = -3 gives 1 - 3 = -2.
                if (result != 0) {
                    return (SByte)(result + p);
                }
                return result;
            }
        }

        //short版.
        public static Int16 jwe_Modulo(Int16 a,Int16 p)
        {
            if (a > 0 && p > 0 || a < 0 && p < 0) {
                return (Int16)(a % p);
            }
            else {
                Int16 result = (Int16)(a % p);
                if (result != 0) {
                    return (Int16)(result + p);
                }
                return result;
            }
        }

        //int 版.
        public static Int32 jwe_Modulo(Int32 a,Int32 p)
        {
            if (a > 0 && p > 0 || a < 0 && p < 0) {
                return (a % p);
            }
            else {
                Int32 result = a % p;
                if (result != 0) {
                    return result + p;
                }
                return result;
            }
        }

        //long版.
        public static Int64 jwe_Modulo(Int64 a,Int64 p)
        {
            if (a > 0 && p > 0 || a < 0 && p < 0) {
                return (a % p);
            }
            else {
                Int64 result = a % p;
                if (result != 0) {
                    return result + p;
                }
                return result;
            }
        }

        //float版.
        public static float jwe_Modulo(float a,float p)
        {
            float result;

            result   = a / p;
            // For example a = -7.5, p = 2 gives quotient -3.75, floored to -4, so -7.5 + 8 = 0.5.
            result  = a - Floor.jwe_Floor(result,true) * p;
            return result;
        }

        //double版.
        public static double jwe_Modulo(double a,double p)
        {
            double result;

            result   = a / p;
            result  = a - Floor.jwe_Floor(result,true) * p;
            return result;
        }
    }
}
