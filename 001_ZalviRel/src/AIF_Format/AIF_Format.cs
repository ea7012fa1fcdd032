/*
 * Holds fixed-width tables of format codes in static byte arrays and picks one entry by the size
 * of a value. The static constructor allocates every table and then calls _set_DATA to fill them,
 * so the tables exist before any lookup. ICode picks a two-byte entry of IFMT by the digit count
 * of a positive integer. FCode picks a five-byte entry from one of FFMT0 to FFMT5, by the integer
 * digits of a real and its number of decimals. ACode picks a four-byte entry of AFMT by the
 * trimmed length of a text. Each lookup copies its entry into a new array, so the returned array
 * is never one of the tables.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;
using Pelvitia.Fortran.Intrinsic;

namespace AIF_Format
{
    [Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Public, false, new byte[] { }, new string[] { }, BaseClassName = "Object")]
    public sealed partial class AIF_Format
    {

        //      This soft module holds the formats necessary for the simplified print capability of the scientific package printing utilities.

        //public data
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 4)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 255 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] AFMT;
        // Ten two-byte slots indexed 0 to 9, 20 bytes in all; ICode reads slot n starting at byte
        // n*2.
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 2)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] IFMT;
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] FFMT0;
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] FFMT1;
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] FFMT2;
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        public static byte[] FFMT3;
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        public static byte[] FFMT4;
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 0 }, upper = new int[] { 9 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })]
        public static byte[] FFMT5;

        //public routines
        [Procedure(false, false, false, true)]
        static AIF_Format()
        {
            // AFMT holds 256 four-byte slots indexed from 0. Each allocation here must equal slot
            // width times slot count from the attributes, because the lookups copy at byte offsets
            // computed from those widths.
            AFMT = new byte[1024];
            IFMT = new byte[20];
            // Each of the six FFMT tables is 50 bytes, ten five-byte codes, one table for each
            // decimal count from 0 to 5.
            FFMT0 = new byte[50];
            FFMT1 = new byte[50];
            FFMT2 = new byte[50];
            FFMT3 = new byte[50];
            FFMT4 = new byte[50];
            FFMT5 = new byte[50];


            // Filling runs after allocation so it writes into the arrays just created; allocating
            // afterwards would replace the filled arrays with empty ones.
            _set_DATA();

        }



        [OriginalType(OriginalTypeAttribute.FortranType.Character, 2)]
        [Procedure(false, false, false, true)]
        public static byte[] ICode([Argument(ArgumentAttribute.Intent.In)] ref int intVal, [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor resultDescriptor)
        {
            byte[] iCode, iCodeStr = new byte[2];
            int iCnt;

            // Counts the digits of a positive integer: for 345, Log10 is about 2.54, its floor is
            // 2, so iCnt is 3. Zero or a negative value has no finite logarithm, so callers must
            // pass at least 1.
            iCnt = 1 + Numeric.Floor(Mathematical.Log10((double)intVal));

            iCode = IFMT;
            // Slot iCnt starts at byte iCnt*2, so 345 reads bytes 6 and 7. Values of one to nine
            // digits read slots 1 to 9, and slot 0 is not reached by a positive value.
            Pelvitia.Fortran.Character.CopyOverlapping(iCodeStr, 0, 2, iCode, iCnt * 2, 2);

            return iCodeStr;
        }

        [OriginalType(OriginalTypeAttribute.FortranType.Character, 2)]
        [Procedure(false, false, false, true)]
        public static byte[] ICode([Argument(ArgumentAttribute.Intent.In)] ref int intVal)
        {
            // Supplies an empty descriptor so callers without one can use the full overload.
            FortranVariableDescriptor descriptor = new FortranVariableDescriptor(0, 0, 0);

            byte[] iCodeStr;

            iCodeStr = ICode(ref intVal, descriptor);

            return iCodeStr;
        }
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Procedure(false, false, false, true)]
        public static byte[] FCode([Argument(ArgumentAttribute.Intent.In)] ref double rl8Val, [Argument(ArgumentAttribute.Intent.In)] ref int numDecimal, [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor resultDescriptor)
        {
            byte[] fCodeStr = new byte[5];
            byte[] fcode;
            int kk, lrg;

            // lrg is the count of integer digits plus one. For 123.4, Log10 is about 2.09 and its
            // floor is 2, so lrg is 4 and the copy starts at byte 15. Values under 1, such as 0.5
            // with a floor of -1, clamp to 1 and read from byte 0.
            lrg = 2 + Numeric.Floor(Mathematical.Log10(rl8Val));
            if (lrg < 1)
                lrg = 1;

            // The decimal count chooses the table; counts outside 0 to 5 return the five zero
            // bytes that fCodeStr was created with.
            switch (numDecimal)
            {
                case 0:
                    fcode = FFMT0;
                    break;
                case 1:
                    fcode = FFMT1;
                    break;
                case 2:
                    fcode = FFMT2;
                    break;
                case 3:
                    fcode = FFMT3;
                    break;
                case 4:
                    fcode = FFMT4;
                    break;
                case 5:
                    fcode = FFMT5;
                    break;
                default:
                    return fCodeStr;
            }

            // Each table holds five-byte codes back to back from slot 1, so slot lrg starts at byte
            // (lrg-1)*5. At 50 bytes per table, slot 11 and above, meaning values of 1e9 and up,
            // fall past the end.
            Pelvitia.Fortran.Character.CopyOverlapping(fCodeStr, 0, 5, fcode, (lrg - 1) * 5, 5);

            return fCodeStr;
        }

        [OriginalType(OriginalTypeAttribute.FortranType.Character, 5)]
        [Procedure(false, false, false, true)]
        public static byte[] FCode([Argument(ArgumentAttribute.Intent.In)] ref double rl8Val, [Argument(ArgumentAttribute.Intent.In)] ref int numDecimal)
        {
            FortranVariableDescriptor descriptor = new FortranVariableDescriptor(0, 0, 0);

            byte[] fCodeStr;

            fCodeStr = FCode(ref rl8Val, ref numDecimal, descriptor);

            return fCodeStr;
        }
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 4)]
        [Procedure(false, false, false, true)]
        public static byte[] ACode
                                 ([OriginalType(OriginalTypeAttribute.FortranType.Character, -1)]
                                  [Argument(ArgumentAttribute.Intent.None)] byte[] tempText
                                 , [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor textDescriptor
                                 , [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor resultDescriptor
                            )
        {
            byte[] aFmt;
            byte[] aCode = new byte[4], tempaCode;
            byte[] acodeTmp;
            int aCnt;
            int TempString_len = 0;
            // The descriptor gives where the text starts in tempText and how many bytes it spans,
            // so a slice of a larger buffer can be passed.
            int start_index = textDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int text_length = textDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
            acodeTmp = new byte[80];
            tempaCode = new byte[text_length];
            // Trim drops trailing blanks and reports the kept length in TempString_len; only that
            // many bytes are copied into the 80-byte buffer.
            Pelvitia.Fortran.Intrinsic.Character.Trim(tempaCode, ref TempString_len, tempText, start_index, text_length);
            Pelvitia.Fortran.Character.CopyOverlapping(acodeTmp, 0, 80, tempaCode, 0, TempString_len);
            // aCnt is the trimmed length as counted in the 80-byte buffer, so it is at most 80 and
            // stays inside AFMT's 256 slots. For example, "ABCDE" followed by blanks gives 5, and
            // the copy reads AFMT bytes 20 to 23.
            aCnt = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(acodeTmp, 0, 80);

            aFmt = AFMT;
            Pelvitia.Fortran.Character.CopyOverlapping(aCode, 0, 4, aFmt, aCnt * 4, 4);
            acodeTmp = null;
            return aCode;
        }
        [Procedure(false, false, false, true)]
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 4)]
        public static byte[] ACode([Argument(ArgumentAttribute.Intent.None)][OriginalType(OriginalTypeAttribute.FortranType.Character, 0)] byte[] tempText)
        {
            FortranVariableDescriptor resultDescriptor, textDescriptor;
            int temp_aCode_len = tempText.Length;
            // Treats the whole array as the text, starting at 0 with its full length.
            textDescriptor = new FortranVariableDescriptor(0, 0, temp_aCode_len);
            resultDescriptor = new FortranVariableDescriptor(0, 0, 0);

            byte[] aCode = ACode(tempText, textDescriptor, resultDescriptor);

            return aCode;
        }
    }
}
