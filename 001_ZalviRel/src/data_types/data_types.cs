/*
 * Provides kind constants for single and double precision, and tolerance-based comparisons of
 * reals. Each equality test is the negation of its inequality test. The inequality tests treat two
 * values as different only when they lie more than two spacings apart, using the larger spacing of
 * the pair. check_number relies on eqdouble to accept zero while it rejects non-finite values and
 * very small nonzero ones.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;


namespace data_types
{
    [Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Public, false, new byte[] { }, new string[] { }, BaseClassName = "Object")]
    internal sealed class data_types
    {
        // These kind values equal the byte widths of float and double.
        public const int single = 4;
        public const int @double = 8;

        [Procedure(false, false, false, true)]
        static data_types()
        {
        }

        [Procedure(true, true, false, true)]
        public static bool eqsingle([Argument(ArgumentAttribute.Intent.In)] ref float a, [Argument(ArgumentAttribute.Intent.In)] ref float b)
        {
            return !nesingle(ref a, ref b);
        }

        [Procedure(true, true, false, true)]
        public static bool eqdouble([Argument(ArgumentAttribute.Intent.In)] ref double a, [Argument(ArgumentAttribute.Intent.In)] ref double b)
        {
            return !nedouble(ref a, ref b);
        }
        [Procedure(true, true, false, true)]
        public static bool nesingle([Argument(ArgumentAttribute.Intent.In)] ref float a, [Argument(ArgumentAttribute.Intent.In)] ref float b)
        {
            float scl = Numeric.Max(FloatingpointManipulation.Spacing(b), FloatingpointManipulation.Spacing(a));


            //number is considered not equal if difference between scaled ints is > 2

            return Numeric.Abs(a - b) > scl + scl;

        }

        [Procedure(true, true, false, true)]
        public static bool nedouble([Argument(ArgumentAttribute.Intent.In)] ref double a, [Argument(ArgumentAttribute.Intent.In)] ref double b)
        {
            // Spacing is the gap to the next representable value. For values near 1.0 it is 2^-52,
            // so two such values up to 2^-51 apart count as equal.
            double scl = Numeric.Max(FloatingpointManipulation.Spacing(b), FloatingpointManipulation.Spacing(a));


            //number is considered not equal if difference between scaled ints is > 2

            return Numeric.Abs(a - b) > scl + scl;



        }

        [Procedure(true, true, false, true)]
        public static bool check_number([Argument(ArgumentAttribute.Intent.In)] ref double a)
        {


            //number is not an inf or a NaN
            double zero = 0.0;
            // NaN fails this comparison and infinity is not below double.MaxValue, so both give
            // false. A nonzero value must also exceed 2.2250738585072014e-308, the smallest normal
            // double, so subnormal magnitudes give false.
            if (Numeric.Abs(a) < double.MaxValue)
                if (eqdouble(ref a, ref zero) || Numeric.Abs(a) > 2.2250738585072014e-308)
                    return true;

            return false;


        }

    }



}
