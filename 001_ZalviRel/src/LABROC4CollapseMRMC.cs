/*
 * Collapses a rating-category frequency table in place so that it can be fitted. Run first deletes
 * categories with no cases in either class. When ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology is
 * nonzero, it also merges each adjacent pair that is empty in one class, and a first category that
 * holds a single case, moving the case ratings to the surviving label. Every removal shifts the
 * three parallel arrays down one slot and marks the freed tail with -1. The cut-point count and
 * the zero-point flag are then derived from what remains, and optional debug tables go to
 * DebugUnit.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;


[ClassAttribute(ClassAttribute.ClassKind.Module)]
public sealed class LABROC4CollapseMRMC
{
    /// <summary>
    /// Fortran unit number that every debug write in this class targets.
    /// </summary>
    private const int DebugUnit = 1954;
    /// <summary>
    /// Fifty dashes, written as a separator between debug tables.
    /// </summary>
    private static readonly string RuleLine = new string('-', 50);
    /// <summary>
    /// Format for the debug message written when no more than one category survives; it is passed
    /// as bytes to WriteFormattedMessage.
    /// </summary>
    private const string ZeroPointFormat = "\u0001*)\0\u0001 \0\u001FTHIS IS A ZERO-POINT ROC CURVE;*)\0\u0001 \0;IT CANNOT BE FITTED BY THE UNEQUAL-VARIANCE GAUSSIAN MODEL.\u0004";

    /// <summary>
    /// Each category k is stored at element base + k - 1 of its array, where the base is the start
    /// subscript read from that array's descriptor. FreqNoise, FreqSignalNoise and CategoryNames
    /// stay aligned slot by slot, and every step moves all three together. NumberOfCategories is
    /// read as the input count and overwritten with the collapsed count.
    /// </summary>
    [ProcedureAttribute(false, false, false, false)]
    public static void Run([ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] double[] FreqNoise, [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] double[] FreqSignalNoise, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 })] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] double[] Rating, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCases, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] int[] CategoryNames, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref bool TempDebug, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref bool zeroPoint, [OriginalTypeAttribute(OriginalTypeAttribute.FortranType.Integer)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor noiseDescriptor, [OriginalTypeAttribute(OriginalTypeAttribute.FortranType.Integer)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor signalDescriptor, [OriginalTypeAttribute(OriginalTypeAttribute.FortranType.Integer)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor ratingDescriptor, [OriginalTypeAttribute(OriginalTypeAttribute.FortranType.Integer)] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor categoryDescriptor)
    {
        int noiseBase = noiseDescriptor.GetInfo((FortranVariableDescriptor.Request.StartSubscript), 1);
        int signalBase = signalDescriptor.GetInfo((FortranVariableDescriptor.Request.StartSubscript), 1);
        int ratingBase = ratingDescriptor.GetInfo((FortranVariableDescriptor.Request.StartSubscript), 1);
        int categoryBase = categoryDescriptor.GetInfo((FortranVariableDescriptor.Request.StartSubscript), 1);
        // Reset on every call, so a true value reports only this call's result.
        zeroPoint = false;
        if (TempDebug)
        {
            WriteListLine(3418, RuleLine);
            WriteListLine(3419, "Start LABROC4 Collapse ...");
            WriteListLine(3420, null);
            WriteCategoryTable(3421, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase, NumberOfCategories);
        }

        // First pass, run on every call: it drops categories with zero frequency in both classes.
        // It walks from the top down, so a shift never moves an unvisited category into the slot
        // being tested.
        int removed = 0;
        int lastCategory = NumberOfCategories;
        for (int category = lastCategory; category >= 1; category--)
        {
            if (FreqSignalNoise[signalBase + category - 1] == 0d && FreqNoise[noiseBase + category - 1] == 0d)
            {
                // The upper bound stays at the original count minus one for the whole loop. Stale
                // copies left above the new end are wiped by ClearCategories below. Example: noise
                // [2,0,3,0] and signal [1,0,2,0]. Category 4 is removed with an empty shift, then
                // category 2 shifts slots 3..4 down. Slots 3..4 are cleared, leaving two
                // categories: noise [2,3] and signal [1,2].
                ShiftCategoriesDown(category, NumberOfCategories - 1, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
                removed++;
            }
        }
        // When removed is 0, first exceeds last and nothing is cleared.
        ClearCategories(NumberOfCategories - removed + 1, NumberOfCategories, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
        NumberOfCategories = NumberOfCategories - removed;

        if (TempDebug)
        {
            WriteListLine(3480, RuleLine);
            WriteCategoryTable(3481, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase, NumberOfCategories);
            WriteListLine(3484, RuleLine);
        }

        // Second pass, only when methodology is nonzero. Category k is folded into k-1 when both
        // are zero in noise or both are zero in signal. Going downward lets merges cascade,
        // because the combined k-1 is compared next with k-2.
        if (ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology != 0)
        {
            removed = 0;
            lastCategory = NumberOfCategories;
            for (int category = lastCategory; category >= 2; category--)
            {
                bool noNoise = FreqNoise[noiseBase + category - 1] == 0d && FreqNoise[noiseBase + category - 2] == 0d;
                bool noSignal = FreqSignalNoise[signalBase + category - 1] == 0d && FreqSignalNoise[signalBase + category - 2] == 0d;
                if (noNoise || noSignal)
                {
                    // Frequencies are added into the lower slot before the shift overwrites slot
                    // k, so no counts are lost.
                    FreqNoise[noiseBase + category - 2] = FreqNoise[noiseBase + category - 2] + FreqNoise[noiseBase + category - 1];
                    FreqSignalNoise[signalBase + category - 2] = FreqSignalNoise[signalBase + category - 2] + FreqSignalNoise[signalBase + category - 1];
                    // Cases rated with the absorbed category's label are relabelled to the
                    // surviving label, keeping Rating consistent with the table. Example: noise
                    // [0,0,5] and signal [1,2,3]. At k=2 both noise cells are zero, so the result
                    // is noise [0,5] and signal [3,3], and label 2 ratings become label 1.
                    RelabelRatings(Rating, ratingBase, NumberOfCases, CategoryNames[categoryBase + category - 1], CategoryNames[categoryBase + category - 2]);
                    ShiftCategoriesDown(category, NumberOfCategories - 1, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
                    removed++;
                }
            }
            ClearCategories(NumberOfCategories - removed + 1, NumberOfCategories, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
            if (TempDebug)
            {
                WriteCategoryTable(3574, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase, NumberOfCategories);
                WriteListLine(3577, RuleLine);
            }
            // The count is updated only after the debug table above has been written.
            NumberOfCategories = NumberOfCategories - removed;

            // The first category counts as degenerate when it holds exactly one case, either 0
            // noise and 1 signal or 1 noise and 0 signal. It is merged upward into category 2
            // rather than into a neighbour below.
            bool firstCategoryDegenerate = (FreqNoise[noiseBase] == 0d && FreqSignalNoise[signalBase] == 1d) || (FreqNoise[noiseBase] == 1d && FreqSignalNoise[signalBase] == 0d);
            if (firstCategoryDegenerate)
            {
                FreqNoise[noiseBase + 1] = FreqNoise[noiseBase + 1] + FreqNoise[noiseBase];
                FreqSignalNoise[signalBase + 1] = FreqSignalNoise[signalBase + 1] + FreqSignalNoise[signalBase];
                RelabelRatings(Rating, ratingBase, NumberOfCases, CategoryNames[categoryBase], CategoryNames[categoryBase + 1]);
                // Shifting from slot 1 moves the combined category 2 into slot 1. The old last
                // slot is then cleared and the count drops by one.
                ShiftCategoriesDown(1, NumberOfCategories - 1, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
                ClearCategories(NumberOfCategories, NumberOfCategories, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase);
                if (TempDebug)
                {
                    WriteCategoryTable(3611, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase, NumberOfCategories);
                    WriteListLine(3614, RuleLine);
                }
                NumberOfCategories = NumberOfCategories - 1;
            }
        }

        // Cut points separate adjacent categories, so there is one fewer than the number of
        // categories.
        NumberOfCutpoints = NumberOfCategories - 1;
        if (TempDebug)
        {
            WriteCategoryTable(3642, FreqNoise, noiseBase, FreqSignalNoise, signalBase, CategoryNames, categoryBase, NumberOfCategories);
            WriteListLine(3645, null);
            WriteListLine(3646, "...end LABROC4 Collapse");
            WriteListLine(3647, RuleLine);
        }

        // With zero or one category left there is no operating point to fit. The caller is told
        // through zeroPoint, and the global runANOVA flag is switched off as a side effect.
        if (NumberOfCategories <= 1)
        {
            if (TempDebug)
            {
                WriteFormattedMessage(3656, ZeroPointFormat, 106);
            }
            zeroPoint = true;
            Globals.Globals.runANOVA = false;
        }
    }

    [ProcedureAttribute(false, false, false, true)]
    public LABROC4CollapseMRMC()
    {
    }

    /// <summary>
    /// Overload for callers without descriptors. It builds a fresh FortranVariableDescriptor(1, 0,
    /// 0) for each array, then delegates, so the array bases come from those descriptors.
    /// </summary>
    [ProcedureAttribute(false, false, false, false)]
    public static void Run([ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] double[] FreqNoise, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] double[] FreqSignalNoise, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 })] [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] double[] Rating, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref int NumberOfCases, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] [ArrayAttribute(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] int[] CategoryNames, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref bool TempDebug, [ArgumentAttribute(ArgumentAttribute.Intent.InOut)] ref bool zeroPoint)
    {
        FortranVariableDescriptor noiseDescriptor = new FortranVariableDescriptor(1, 0, 0);
        FortranVariableDescriptor signalDescriptor = new FortranVariableDescriptor(1, 0, 0);
        FortranVariableDescriptor ratingDescriptor = new FortranVariableDescriptor(1, 0, 0);
        FortranVariableDescriptor categoryDescriptor = new FortranVariableDescriptor(1, 0, 0);
        Run(FreqNoise, FreqSignalNoise, ref NumberOfCutpoints, ref NumberOfCategories, Rating, ref NumberOfCases, CategoryNames, ref TempDebug, ref zeroPoint, noiseDescriptor, signalDescriptor, ratingDescriptor, categoryDescriptor);
    }

    /// <summary>
    /// Copies slots first+1..last+1 onto first..last in all three arrays, which overwrites category
    /// first. It reads one element past last, so last + 1 must be within the arrays. When first
    /// &gt; last it does nothing.
    /// </summary>
    private static void ShiftCategoriesDown(int first, int last, double[] freqNoise, int noiseBase, double[] freqSignalNoise, int signalBase, int[] categoryNames, int categoryBase)
    {
        for (int category = first; category <= last; category++)
        {
            freqNoise[noiseBase + category - 1] = freqNoise[noiseBase + category];
            freqSignalNoise[signalBase + category - 1] = freqSignalNoise[signalBase + category];
            categoryNames[categoryBase + category - 1] = categoryNames[categoryBase + category];
        }
    }

    /// <summary>
    /// Writes -1 into slots first..last of all three arrays, marking them as unused. An empty range
    /// (first &gt; last) leaves the arrays untouched.
    /// </summary>
    private static void ClearCategories(int first, int last, double[] freqNoise, int noiseBase, double[] freqSignalNoise, int signalBase, int[] categoryNames, int categoryBase)
    {
        for (int category = first; category <= last; category++)
        {
            freqNoise[noiseBase + category - 1] = -1d;
            freqSignalNoise[signalBase + category - 1] = -1d;
            categoryNames[categoryBase + category - 1] = -1;
        }
    }

    /// <summary>
    /// Each rating is truncated to int before the comparison, so 2.7 matches label 2. A match is
    /// replaced by toCategory stored as a double, and all other ratings are left unchanged.
    /// </summary>
    private static void RelabelRatings(double[] rating, int ratingBase, int numberOfCases, int fromCategory, int toCategory)
    {
        for (int caseIndex = 1; caseIndex <= numberOfCases; caseIndex++)
        {
            if ((int)rating[ratingBase + caseIndex - 1] == fromCategory)
            {
                rating[ratingBase + caseIndex - 1] = toCategory;
            }
        }
    }

    /// <summary>
    /// Writes one list-directed record to DebugUnit. When text is null, the begin call uses a
    /// different mode and no item is transferred, which produces a record with no items. The final
    /// call closes the statement begun in the first.
    /// </summary>
    private static void WriteListLine(int sourceLine, string text)
    {
        int state = 0;
        long position = 0L;
        long record = 0L;
        long length = 0L;
        byte[] noBuffer = null;
        byte beginMode = text == null ? (byte)96 : (byte)32;
        // sourceLine is handed to the runtime with the begin call. The state, record and length
        // variables are then threaded by reference through every later call of the same statement.
        ListDirected.jwe_ilst(beginMode, (byte)1, (byte)0, (object)DebugUnit, (byte)1, noBuffer, 0, sourceLine, 0, ref state, position, ref record, noBuffer, ref length, 0L, 0L, 0, 0L, 0);
        if (text != null)
        {
            byte[] textBytes = Character.GetBytes(text);
            ListDirected.jwe_ilst((byte)96, (byte)17, false, textBytes, 0L, 0L, text.Length, ref state, ref record, ref length);
        }
        ListDirected.jwe_ilst((byte)0, ref state, ref record, ref length);
    }

    /// <summary>
    /// Writes three consecutive records with source-line arguments n, n+1 and n+2: the category
    /// labels, the noise frequencies, and the signal frequencies, each limited to the first
    /// numberOfCategories slots.
    /// </summary>
    private static void WriteCategoryTable(int firstSourceLine, double[] freqNoise, int noiseBase, double[] freqSignalNoise, int signalBase, int[] categoryNames, int categoryBase, int numberOfCategories)
    {
        WriteIntegers(firstSourceLine, categoryNames, categoryBase, numberOfCategories);
        WriteDoubles(firstSourceLine + 1, freqNoise, noiseBase, numberOfCategories);
        WriteDoubles(firstSourceLine + 2, freqSignalNoise, signalBase, numberOfCategories);
    }

    private static void WriteIntegers(int sourceLine, int[] values, int valueBase, int count)
    {
        int state = 0;
        long position = 0L;
        long record = 0L;
        long length = 0L;
        byte[] noBuffer = null;
        byte[] format = Character.GetBytes("");
        // Opens a formatted write on DebugUnit with an empty format byte array. The loop then
        // transfers each integer separately, and the 224-mode call ends the statement.
        FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, (object)DebugUnit, (byte)0, format, 0, sourceLine, 0, ref state, position, ref record, noBuffer, ref length, 0L, 0L, 0, 0L, 7);
        for (int index = 1; index <= count; index++)
        {
            int value = values[valueBase + index - 1];
            FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref value, 0L, 0L, 4, ref state, ref record, ref length);
        }
        FormattedSequential.jwe_isfm((byte)224, ref state, ref record, ref length);
    }

    private static void WriteDoubles(int sourceLine, double[] values, int valueBase, int count)
    {
        int state = 0;
        long position = 0L;
        long record = 0L;
        long length = 0L;
        byte[] noBuffer = null;
        byte[] format = Character.GetBytes("");
        // Same sequence as WriteIntegers but with double items, and with 8 in place of 7 as the
        // begin call's last argument.
        FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, (object)DebugUnit, (byte)0, format, 0, sourceLine, 0, ref state, position, ref record, noBuffer, ref length, 0L, 0L, 0, 0L, 8);
        for (int index = 1; index <= count; index++)
        {
            double value = values[valueBase + index - 1];
            FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref value, 0L, 0L, 8, ref state, ref record, ref length);
        }
        FormattedSequential.jwe_isfm((byte)224, ref state, ref record, ref length);
    }

    /// <summary>
    /// Writes a record that carries no data items, so the text comes entirely from the format
    /// bytes. formatLength is passed as the begin call's last argument.
    /// </summary>
    private static void WriteFormattedMessage(int sourceLine, string formatText, int formatLength)
    {
        int state = 0;
        long position = 0L;
        long record = 0L;
        long length = 0L;
        byte[] noBuffer = null;
        byte[] format = Character.GetBytes(formatText);
        FormattedSequential.jwe_isfm((byte)96, (byte)1, (byte)0, (object)DebugUnit, (byte)0, format, 0, sourceLine, 0, ref state, position, ref record, noBuffer, ref length, 0L, 0L, 0, 0L, formatLength);
        FormattedSequential.jwe_isfm((byte)0, ref state, ref record, ref length);
    }
}
