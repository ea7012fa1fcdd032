/*
 * Returns the smaller of two values for each integer width and for float and double. The integer
 * overloads are one comparison. The floating overloads skip a NaN operand in favour of the other
 * one. They also return a literal zero whenever the chosen value compares equal to zero, so a
 * negative zero comes back as positive zero.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Min
    {
        // sbyte版.
        public static SByte
        jwe_Min(SByte x,SByte y)
        {
            if (x < y) return x;
            else       return y;
        }

        // short版.
        public static Int16
        jwe_Min(Int16 x,Int16 y)
        {
            if (x < y) return x;
            else       return y;
        }

        //int版.
        public static Int32
        jwe_Min(Int32 x,Int32 y)
        {
            if (x < y) return x;
            else       return y;
        }

        //long版.
        public static Int64
        jwe_Min(Int64 x,Int64 y)
        {
            if (x < y) return x;
            else       return y;
        }

        //float版.
        public static float
        jwe_Min(float x,float y)
        {
            bool nan_flag_x, nan_flag_y;

            // NaN のチェック
            nan_flag_x = Classification.Isnan(x);
            nan_flag_y = Classification.Isnan(y);
            // If x is NaN the result is y even when y is NaN too, so NaN comes back only when both
            // operands are NaN.
            if (nan_flag_x || nan_flag_y) {
                if (nan_flag_x) {
                    if (y == 0.0f) return 0.0f;
                    return y;
                }
                else {
                    if (x == 0.0f) return 0.0f;
                    return x;
                }
            }

            // Equal operands take the else branch: x = -0.0f and y = 0.0f compare equal, y == 0
            // holds, and +0.0f is returned.
            if (x < y) {
                if (x != 0.0f) return x;
                else return 0.0f;
            }
            else {
                if (y != 0.0f) return y;
                else return 0.0f;
            }
        }

        //double版.
        public static double
        jwe_Min(double x,double y)
        {
            bool nan_flag_x, nan_flag_y;

            // NaN のチェック
            nan_flag_x = Classification.Isnan(x);
            nan_flag_y = Classification.Isnan(y);
            if (nan_flag_x || nan_flag_y) {
                if ( nan_flag_x) {
                    if (y == 0.0) return 0.0;
                    else return y;
                }
                else {
                    if (x == 0.0) return 0.0;
                    else return x;
                }
            }

            if (x < y) {
                if (x != 0.0) return x;
                else return 0.0;
            }
            else {
                if (y != 0.0) return y;
                else return 0.0;
            }
        }
    }
}
