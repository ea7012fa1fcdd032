/*
 * Checks the helpers and intrinsics the program relies on against values worked out by hand. These
 * include trimming, padding and overlapping copies, blank-padded comparison and MAXVAL and SIZE
 * through descriptors. They also cover column-major offsets, overflow in complex COS and SINQ, and
 * rounding, MOD, SPACING and DATE_AND_TIME. Both namespaces define a type named Character, so the
 * aliases tell them apart.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using Xunit;
using Character = Pelvitia.Fortran.Character;
using IChar = Pelvitia.Fortran.Intrinsic.Character;

public class CharacterTests
{
    static byte[] B(string s) => Character.GetBytes(s);

    [Fact]
    public void TrimAndLenTrimDropTrailingBlanksOnly()
    {
        // The slice is the 9 bytes from index 2, "  ab c   ". Trim drops the trailing blanks and
        // keeps the leading ones, so len is 6.
        byte[] src = B("xx  ab c   yy"), dest = new byte[9];
        int len = -1;
        IChar.Trim(dest, ref len, src, 2, 9);
        Assert.Equal("  ab c", Character.GetString(dest, 0, len));
        Assert.Equal(6, IChar.Len_Trim(src, 2, 9));
        Assert.Equal(0, IChar.Len_Trim(B("    "), 0, 4));
        IChar.Trim(dest, ref len, src, 2, 0);
        Assert.Equal(0, len);
    }

    [Fact]
    public void CopyOverlappingPadsCutsAndCopiesOverlaps()
    {
        byte[] dest = new byte[5];
        // A short source is padded with blanks and a long one is cut. Copying dest onto itself one
        // place to the right gives "aawxy", as if the source were read in full first.
        Character.CopyOverlapping(dest, 0, 5, B("ab"), 0, 2);
        Assert.Equal("ab   ", Character.GetString(dest, 0, 5));
        Character.CopyOverlapping(dest, 1, 3, B("wxyz"), 0, 4);
        Assert.Equal("awxy ", Character.GetString(dest, 0, 5));
        Character.CopyOverlapping(dest, 1, 4, dest, 0, 4);
        Assert.Equal("aawxy", Character.GetString(dest, 0, 5));
    }

    [Fact]
    public void CompareTreatsTheShorterSideAsBlankPadded()
    {
        // Against "abc", the padding blank meets "c" and the result is -1. Against "ab\t", the
        // blank sorts above the tab and the result is 1.
        Assert.Equal(0, Character.Compare(B(".lrc"), 0, 4, B(".lrc  "), 0, 6));
        Assert.Equal(-1, Character.Compare(B("ab"), 0, 2, B("abc"), 0, 3));
        Assert.Equal(1, Character.Compare(B("ab"), 0, 2, B("ab\t"), 0, 3));
        Assert.Equal(1, Character.Compare(B(".txt"), 0, 4, B(".lrc"), 0, 4));
    }
}

public class IntrinsicTests
{
    [Fact]
    public void MaxvalReadsTheElementsTheDescriptorNames()
    {
        // JACKKNIFE takes the category count as 1 + MAXVAL(ratings).
        var shape = new FortranVariableDescriptor(1, 1, 4);
        shape.SetInfoDirect(1, 3, 3, 2);
        int dim = 0;
        bool mask = false;
        var result = new FortranVariableDescriptor(1, 0, 0);
        // Of { 99, 4, 99, 7, 99, 5 } only 4, 7 and 5 are read, as 7 rather than 99 shows. A zero
        // extent gives int.MinValue.
        Assert.Equal(7, ArrayReduction.Maxval(result, shape, new[] { 99, 4, 99, 7, 99, 5 }, ref dim, 0, false, false, null, ref mask)[0]);
        shape.SetInfoDirect(1, 0, 0, 1);
        Assert.Equal(int.MinValue, ArrayReduction.Maxval(result, shape, new int[0], ref dim, 0, false, false, null, ref mask)[0]);
    }

    [Fact]
    public void SizeMultipliesExtentsAndRejectsABadDim()
    {
        var fvd = new FortranVariableDescriptor(2, 0, 0);
        fvd.SetInfoDirect(1, 3, 3, 1, 0, 4, 5, 3);
        int dim = 0;
        // The extents 3 and 5 multiply to 15, and dim 2 alone gives 5. With the second flag set,
        // dim 2 throws, and dim 3 is past rank 2.
        Assert.Equal(15, ArrayInquiry.Size(fvd, false, false, ref dim));
        dim = 2;
        Assert.Equal(5, ArrayInquiry.Size(fvd, false, true, ref dim));
        Assert.Throws<AssumedSizeDimException>(() => ArrayInquiry.Size(fvd, true, true, ref dim));
        dim = 3;
        Assert.Throws<DimOutOfRangeException>(() => ArrayInquiry.Size(fvd, false, true, ref dim));
    }

    [Fact]
    public void SetInfoGivesEachElementOfA2By3By4ArrayItsOwnOffset()
    {
        var fromArrays = new FortranVariableDescriptor(3, 0, 0);
        fromArrays.SetInfo(new[] { 1, 1, 1 }, new[] { 2, 3, 4 }, new[] { 1, 1, 1 }, 0);
        var fromBounds = new FortranVariableDescriptor(3, 0, 0);
        fromBounds.SetInfo(1, 2, 1, 1, 3, 1, 1, 4, 1, 0);
        foreach (var fvd in new[] { fromArrays, fromBounds })
        {
            // In column-major order, (1,1,2) is 0 + 0·2 + 1·6 = 6 and (2,3,4) is 1 + 2·2 + 3·6 =
            // 23, the last of 24 offsets.
            Assert.Equal(6, fvd.GetElementPosition(1, 1, 2));
            Assert.Equal(23, fvd.GetElementPosition(2, 3, 4));
        }
    }

    [Fact]
    public void ComplexCosAndSinqPastTheOverflowBoundKeepZerosFiniteValuesAndSigns()
    {
        // cos(i y) = cosh y, with a zero imaginary part; cos(x + i y) is finite where cos x is small enough.
        Assert.Equal(0f, Cos.jwe_Cos(new Complex(0f, 1000f)).ImaginaryPart);
        // 1.5707964f lies just above π/2, so cos x is about -4.4e-8. cosh 89.5 is about 3.7e38,
        // past the float maximum, yet the product is about -1.6e31.
        Assert.InRange(Cos.jwe_Cos(new Complex(1.5707964f, 89.5f)).RealPart, -1e32f, -1e30f);
        // sinq(x + i y) = sinq x cosh(pi y/2) + i cosq x sinh(pi y/2).
        Assert.Equal(float.PositiveInfinity, Sinq.jwe_Sinq(new Complex(0.5f, 500f)).ImaginaryPart);
        var d = Sinq.jwe_Sinq(new DoubleComplex(1.5, 500));
        Assert.Equal(double.PositiveInfinity, d.RealPart);
        Assert.Equal(double.NegativeInfinity, d.ImaginaryPart);
    }

    [Fact]
    public void NumericRulesTheProgramUses()
    {
        // Write_F_DF rounds half away from zero; AIF_Format counts digits as 1 + FLOOR(LOG10(n)).
        Assert.Equal(3.0, Numeric.Anint(2.5));
        Assert.Equal(-3.0, Numeric.Anint(-2.5));
        // log10 999 is just under 3, giving 3 digits, and 1000 gives 4. Floor(-0.5) goes down to
        // -1.
        Assert.Equal(3, 1 + Numeric.Floor(Mathematical.Log10(999.0)));
        Assert.Equal(4, 1 + Numeric.Floor(Mathematical.Log10(1000.0)));
        Assert.Equal(-1, Numeric.Floor(-0.5));
        // Recategorization tests whole multiples with MOD, which keeps the sign of the dividend.
        Assert.Equal(0.0, Numeric.Mod(6.0, 3.0));
        Assert.Equal(-1.0, Numeric.Mod(-7.0, 3.0));
        // data_types counts reals within two spacings of each other as equal.
        Assert.Equal(Math.Pow(2, -23), FloatingpointManipulation.Spacing(1f));
        Assert.Equal(Math.Pow(2, -52), FloatingpointManipulation.Spacing(-1.5));
        Assert.Equal(Math.Pow(2, -1052), FloatingpointManipulation.Spacing(Math.Pow(2, -1000)));
        Assert.Equal(double.Epsilon, FloatingpointManipulation.Spacing(1e-310));
    }

    [Fact]
    public void DateAndTimeFillsTheDateStringAndValuesFromOneInstant()
    {
        byte[] date = new byte[10];
        int[] values = new int[8];
        // The date is eight digits padded with two blanks, and it has to agree with the year,
        // month and day in values.
        IntrinsicSubroutines.Date_And_Time(date, null, null, values, 0L, 8L, 1L);
        Assert.Equal($"{values[0]:D4}{values[1]:D2}{values[2]:D2}  ", Character.GetString(date, 0, 10));
    }
}
