/*
 * Implements Fortran DIM, the positive difference, for six numeric types: x - y when x exceeds y,
 * otherwise zero. The integer overloads compare and subtract directly, narrowing back to sbyte or
 * short where needed. The float and double overloads first consult Classification.Fpclassify and,
 * for some classes, return the plain difference without the comparison.
 */
using Pelvitia.Fortran;

namespace Pelvitia.Fortran.Intrinsic {

    /// <summary>
    /// DIM
    /// </summary>
    public class Dim
    {
        /// <summary>
        /// Dim
        /// </summary>
        public static sbyte jwe_Dim(sbyte x, sbyte y)
        {
            // Example: x = 7, y = 3 gives 4, while x = 3, y = 7 or x equal to y gives 0.
            if (x <= y)
            {
                return 0;
            }
            else
            {
                // C# promotes sbyte operands to int, so the cast narrows the difference back to
                // the declared return type.
                return (sbyte)(x-y);
            }
        }

        /// <summary>
        /// Dim
        /// </summary>
        public static short jwe_Dim(short x, short y)
        {
            if (x <= y)
            {
                return 0;
            }
            else
            {
                return (short)(x-y);
            }
        }

        /// <summary>
        /// Dim
        /// </summary>
        public static int jwe_Dim(int x, int y)
        {
            if (x <= y)
            {
                return 0;
            }
            else
            {
                return (x-y);
            }
        }

        /// <summary>
        /// Dim
        /// </summary>
        public static long jwe_Dim(long x, long y)
        {
            if (x <= y)
            {
                return 0;
            }
            else
            {
                return (x-y);
            }
        }

        /// <summary>
        /// Dim
        /// </summary>
        public static float jwe_Dim(float x, float y)
        {
            int x_class = Classification.Fpclassify(x);
            int y_class = Classification.Fpclassify(y);
            // When either classification is 1, or y is negative and both classifications are 0,
            // the plain difference x - y is returned before the x <= y test is reached.
            if (x_class == 1 || y_class == 1 ||
                (y < (float)0.0 && x_class == 0 && y_class == 0))
            {
                return x-y;
            }
            if (x <= y)
            {
                return (float)0.0;
            }
            else
            {
                return (x-y);
            }
        }

        /// <summary>
        /// Dim
        /// </summary>
        public static double jwe_Dim(double x, double y)
        {
            int x_class = Classification.Fpclassify(x);
            int y_class = Classification.Fpclassify(y);
            if (x_class == 1 || y_class == 1 ||
                (y < 0.0 && x_class == 0 && y_class == 0))
            {
                return x-y;
            }
            if (x <= y)
            {
                return 0.0;
            }
            else
            {
                return (x-y);
            }
        }
    }
}
