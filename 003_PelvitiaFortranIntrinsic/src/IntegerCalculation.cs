/*
 * Raises an integer to an integer power by repeated squaring, in int and long forms. Bases 0, 1
 * and -1 are answered from the exponent alone, a negative exponent with any other base returns 0,
 * exponents 0 to 2 are computed directly, and larger exponents go through the squaring loop.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
	/// Utility class for Pow.</summary>
	/// <seealso cref="Pelvitia.Fortran.FortranRuntime.Pow(sbyte, sbyte)"/>
    /// <seealso cref="Pelvitia.Fortran.FortranRuntime.Pow(short, short)"/>
    /// <seealso cref="Pelvitia.Fortran.FortranRuntime.Pow(int, int)"/>
    /// <seealso cref="Pelvitia.Fortran.FortranRuntime.Pow(long, int)"/>
    /// <seealso cref="Pelvitia.Fortran.FortranRuntime.Pow(long, long)"/>
    /// <seealso cref="Pelvitia.Fortran.PowProcessor"/>

    public class IntegerCalculation
    {

        public static int Power(int i, int j)
        {
            switch (i)
            {
                case 0:
                    return j == 0 ? 1 : 0;
                case 1:
                    return 1;
                case -1:
                    return (j & 1) == 0 ? 1 : -1;
            }
            if (j < 0)
                return 0;

            switch (j)
            {
                case 0:
                    return 1;
                case 1:
                    return i;
                case 2:
                    return i * i;
            }

            // Trailing zero bits of j are consumed by squaring i, then a starts from that square
            // and each remaining set bit multiplies it in: for 3^6, i becomes 9 with j = 3, then i
            // becomes 81 and a = 9 * 81 = 729.
            while ((j & 1) == 0)
            {
                i = i * i;
                j >>= 1;
            }
            int a = i;
            for (j >>= 1; j > 0; j >>= 1)
            {
                i = i * i;
                if ((j & 1) != 0)
                    a *= i;
            }
            return a;
        }

        public static long Power(long i, long j)
        {
            // Adding 1 maps i = -1, 0, 1 to cases 0, 1, 2; the range check keeps the int cast
            // exact, as the j check below does.
            if (i >= -1 && i <= 1) switch ((int)i + 1)
                {
                    case 1:
                        return j == 0 ? 1 : 0;
                    case 2:
                        return 1;
                    case 0:
                        return (j & 1) == 0 ? 1 : -1;
                }
            if (j < 0)
                return 0;

            if (j >= 0 && j <= 2) switch ((int)j)
                {
                    case 0:
                        return 1;
                    case 1:
                        return i;
                    case 2:
                        return i * i;
                }

            while ((j & 1) == 0)
            {
                i = i * i;
                j >>= 1;
            }
            long a = i;
            for (j >>= 1; j > 0; j >>= 1)
            {
                i = i * i;
                if ((j & 1) != 0)
                    a *= i;
            }
            return a;
        }
    }
}
