/*
 * Compacts a rating scale's category tables in place before curve fitting. It drops categories
 * whose FreqNoise and FreqSignalNoise entries are both zero. When ParamRecMRMC.methodology is
 * nonzero, it also folds each category holding a frequency of 1 in one table and 0 in the other
 * into a neighbour, relabelling matching Rating entries. FreqNoise, FreqSignalNoise and
 * CategoryNames are always shifted together so they stay in step, and slots freed at the tail are
 * set to -1. NumberOfCategories and NumberOfCutpoints are recomputed, and a result of one category
 * or fewer sets zeroPoint and clears Globals.runANOVA. When TempDebug is set, each stage's tables
 * are written to LogUnit through the private print helpers.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;

[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class ValrotecCollapseMRMC {
    /// <summary>
    /// Unit number that every print helper writes to, so all debug output of Run lands on this one
    /// unit.
    /// </summary>
    private const int LogUnit = 1954;
    private const string Separator = "--------------------------------------------------";
    /// <summary>
    /// A Fortran format: a CATEG heading record, then the integers eight per record, each record
    /// indented eight blanks with every value right-justified in ten columns.
    /// </summary>
    private const string CategoryFormat = "(\'CATEG\'/(8X,8I10))";
    private const string NoiseFormat = "(\'FREQUENCIES FOR LENIENT NOISE MODEL\'/)";
    private const string SignalNoiseFormat = "(\'FREQUENCIES FOR BINORMAL MODEL\'/)";
    private const string ZeroPointFormat = "\u0001*)\0\u0001 \0\u001FTHIS IS A ZERO-POINT ROC CURVE;*)\0\u0001 \0;IT CANNOT BE FITTED BY THE UNEQUAL-VARIANCE GAUSSIAN MODEL.\u0004";
    /// <summary>
    /// Passed as the formatLength argument together with the matching format string's bytes in the
    /// formatted-write calls.
    /// </summary>
    private const int CategoryFormatLength = 7;
    private const int FrequencyFormatLength = 8;
    private const int ZeroPointFormatLength = 106;

    /// <summary>
    /// Element k of each array lives at [k - 1 + base], where base comes from the matching
    /// descriptor's start subscript. Rating is declared with upper bound 0, so only NumberOfCases
    /// limits how many of its entries are read. All arguments are updated in place, and callers see
    /// the compacted tables and counts on return.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void Run([Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] double[] FreqNoise, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] double[] FreqSignalNoise, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 }), Argument(ArgumentAttribute.Intent.InOut)] double[] Rating, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCases, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] int[] CategoryNames, [Argument(ArgumentAttribute.Intent.InOut)] ref bool TempDebug, [Argument(ArgumentAttribute.Intent.InOut)] ref bool zeroPoint, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor noiseDescriptor, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor signalNoiseDescriptor, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor ratingDescriptor, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor nameDescriptor) {
        // Base offsets for dimension 1 of each array; they stay fixed for the whole call.
        int noiseBase = noiseDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int signalNoiseBase = signalNoiseDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int ratingBase = ratingDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int nameBase = nameDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int removed;
        int category;
        int next;
        int caseIndex;
        int lastIndex;
        int caseCount;

        // Cleared first so the flag ends true only when this call leaves one category or fewer.
        zeroPoint = false;
        if (TempDebug) {
            PrintAStringToUnit(3079, Separator);
            PrintAStringToUnit(3080, "Start Valrotec Collapse ...");
            PrintABlankLine(3081);
            PrintTables(3082, FreqNoise, noiseBase, FreqSignalNoise, signalNoiseBase, CategoryNames, nameBase, NumberOfCategories);
        }

        // Example: with four categories where 2 and 4 are empty, category 4 has nothing above it
        // to shift. Category 2 shifts entries 3 and 4 down, removed becomes 2, slots 3 and 4
        // become -1 and the count drops to 2.
        removed = 0;
        // Walks from the last category down so a removal only shifts entries already checked;
        // walking upward would skip the entry moved into the freed slot.
        for (category = NumberOfCategories; category >= 1; category--) {
            if (FreqSignalNoise[category - 1 + signalNoiseBase] == 0d && FreqNoise[category - 1 + noiseBase] == 0d) {
                // The shift runs to the original count, so it also copies stale entries from the
                // tail; these end up beyond the new count and are overwritten with -1 below.
                lastIndex = NumberOfCategories - 1;
                for (next = category; next <= lastIndex; next++) {
                    FreqNoise[next - 1 + noiseBase] = FreqNoise[next + noiseBase];
                    FreqSignalNoise[next - 1 + signalNoiseBase] = FreqSignalNoise[next + signalNoiseBase];
                    CategoryNames[next - 1 + nameBase] = CategoryNames[next + nameBase];
                }
                removed++;
            }
        }
        // Marks the last removed slots of all three tables with -1 so no stale data remains within
        // the original count.
        for (category = 1 + (NumberOfCategories - removed); category <= NumberOfCategories; category++) {
            FreqNoise[category - 1 + noiseBase] = -1d;
            FreqSignalNoise[category - 1 + signalNoiseBase] = -1d;
            CategoryNames[category - 1 + nameBase] = -1;
        }
        NumberOfCategories = NumberOfCategories - removed;
        if (TempDebug) {
            PrintAStringToUnit(3142, Separator);
            PrintTables(3143, FreqNoise, noiseBase, FreqSignalNoise, signalNoiseBase, CategoryNames, nameBase, NumberOfCategories);
            PrintAStringToUnit(3146, Separator);
        }

        // Single-case categories are merged only when methodology is nonzero; otherwise only empty
        // categories are removed.
        if (ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology != 0) {
            removed = 0;
            // Stops at 2 because each merge needs a lower neighbour; category 1 is handled
            // separately below. The neighbour that received a merge is checked on the next
            // iteration with its combined frequencies.
            for (category = NumberOfCategories; category >= 2; category--) {
                // Example: names 10, 20, 30 with category 3 at noise 0, signal 1. Its frequencies
                // are added to category 2, ratings equal to 30 become 20, and anything above
                // category 3 shifts down.
                if (IsOneSided(FreqNoise[category - 1 + noiseBase], FreqSignalNoise[category - 1 + signalNoiseBase])) {
                    FreqNoise[category - 2 + noiseBase] = FreqNoise[category - 2 + noiseBase] + FreqNoise[category - 1 + noiseBase];
                    FreqSignalNoise[category - 2 + signalNoiseBase] = FreqSignalNoise[category - 2 + signalNoiseBase] + FreqSignalNoise[category - 1 + signalNoiseBase];
                    // Snapshot of the case count taken once per merge; the relabel loop scans
                    // every case for the merged category's name.
                    caseCount = NumberOfCases;
                    for (caseIndex = 1; caseIndex <= caseCount; caseIndex++) {
                        // The cast truncates the double rating toward zero before comparing, so a
                        // rating of 30.7 also matches name 30.
                        if ((int)Rating[caseIndex - 1 + ratingBase] == CategoryNames[category - 1 + nameBase]) {
                            Rating[caseIndex - 1 + ratingBase] = CategoryNames[category - 2 + nameBase];
                        }
                    }
                    lastIndex = NumberOfCategories - 1;
                    for (next = category; next <= lastIndex; next++) {
                        FreqNoise[next - 1 + noiseBase] = FreqNoise[next + noiseBase];
                        FreqSignalNoise[next - 1 + signalNoiseBase] = FreqSignalNoise[next + signalNoiseBase];
                        CategoryNames[next - 1 + nameBase] = CategoryNames[next + nameBase];
                    }
                    removed++;
                }
            }
            // Same tail fill as after the empty-category pass, covering the slots freed by merges.
            for (category = 1 + (NumberOfCategories - removed); category <= NumberOfCategories; category++) {
                FreqNoise[category - 1 + noiseBase] = -1d;
                FreqSignalNoise[category - 1 + signalNoiseBase] = -1d;
                CategoryNames[category - 1 + nameBase] = -1;
            }
            // Printed before the count is reduced, so the -1 slots appear in this table.
            if (TempDebug) {
                PrintTables(3212, FreqNoise, noiseBase, FreqSignalNoise, signalNoiseBase, CategoryNames, nameBase, NumberOfCategories);
                PrintAStringToUnit(3215, Separator);
            }
            NumberOfCategories = NumberOfCategories - removed;

            // Category 1 has no lower neighbour, so a single-case first category is folded upward
            // into category 2 and the whole table shifts down by one.
            if (IsOneSided(FreqNoise[noiseBase], FreqSignalNoise[signalNoiseBase])) {
                // Saved because the shift below overwrites slot 1; it is needed afterwards to find
                // the ratings to relabel.
                int firstName = CategoryNames[nameBase];
                FreqNoise[1 + noiseBase] = FreqNoise[1 + noiseBase] + FreqNoise[noiseBase];
                FreqSignalNoise[1 + signalNoiseBase] = FreqSignalNoise[1 + signalNoiseBase] + FreqSignalNoise[signalNoiseBase];
                lastIndex = NumberOfCategories - 1;
                for (next = 1; next <= lastIndex; next++) {
                    FreqNoise[next - 1 + noiseBase] = FreqNoise[next + noiseBase];
                    FreqSignalNoise[next - 1 + signalNoiseBase] = FreqSignalNoise[next + signalNoiseBase];
                    CategoryNames[next - 1 + nameBase] = CategoryNames[next + nameBase];
                }
                // Only one slot is freed here, so the last occupied slot is set to -1 directly.
                FreqNoise[NumberOfCategories - 1 + noiseBase] = -1d;
                FreqSignalNoise[NumberOfCategories - 1 + signalNoiseBase] = -1d;
                CategoryNames[NumberOfCategories - 1 + nameBase] = -1;
                if (TempDebug) {
                    PrintTables(3249, FreqNoise, noiseBase, FreqSignalNoise, signalNoiseBase, CategoryNames, nameBase, NumberOfCategories);
                    PrintAStringToUnit(3252, Separator);
                }
                // With a single category left, this branch can bring the count to 0, which the
                // check below treats as zero-point.
                NumberOfCategories = NumberOfCategories - 1;
                caseCount = NumberOfCases;
                for (caseIndex = 1; caseIndex <= caseCount; caseIndex++) {
                    if ((int)Rating[caseIndex - 1 + ratingBase] == firstName) {
                        // After the shift, slot 1 holds the former second category's name, so
                        // matching ratings move to the category they were merged into.
                        Rating[caseIndex - 1 + ratingBase] = CategoryNames[nameBase];
                    }
                }
            }
        }

        // N categories have N - 1 cutpoints between them; with 0 categories left this gives -1.
        NumberOfCutpoints = NumberOfCategories - 1;
        if (TempDebug) {
            PrintTables(3280, FreqNoise, noiseBase, FreqSignalNoise, signalNoiseBase, CategoryNames, nameBase, NumberOfCategories);
            PrintABlankLine(3283);
            PrintAStringToUnit(3284, "...end Valrotec Collapse");
            PrintAStringToUnit(3285, Separator);
        }
        // One category or none leaves no cutpoint, so the run is flagged zero-point and ANOVA is
        // switched off through the shared Globals flag.
        if (NumberOfCategories <= 1) {
            if (TempDebug) {
                PrintZeroPointNote(3294);
            }
            zeroPoint = true;
            Globals.Globals.runANOVA = false;
        }
    }

    [Procedure(false, false, false, true)]
    public ValrotecCollapseMRMC() {
    }

    /// <summary>
    /// Overload for callers without descriptors: it builds one descriptor per array, each
    /// constructed with arguments (1, 0, 0), and forwards everything to the descriptor-taking Run.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void Run([Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] double[] FreqNoise, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] double[] FreqSignalNoise, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 }), Argument(ArgumentAttribute.Intent.InOut)] double[] Rating, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCases, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 }), Argument(ArgumentAttribute.Intent.InOut)] int[] CategoryNames, [Argument(ArgumentAttribute.Intent.InOut)] ref bool TempDebug, [Argument(ArgumentAttribute.Intent.InOut)] ref bool zeroPoint) {
        FortranVariableDescriptor nameDescriptor, ratingDescriptor, signalNoiseDescriptor;
        FortranVariableDescriptor noiseDescriptor = new FortranVariableDescriptor(1, 0, 0);
        signalNoiseDescriptor = new FortranVariableDescriptor(1, 0, 0);
        ratingDescriptor = new FortranVariableDescriptor(1, 0, 0);
        nameDescriptor = new FortranVariableDescriptor(1, 0, 0);
        Run(FreqNoise, FreqSignalNoise, ref NumberOfCutpoints, ref NumberOfCategories, Rating, ref NumberOfCases, CategoryNames, ref TempDebug, ref zeroPoint, noiseDescriptor, signalNoiseDescriptor, ratingDescriptor, nameDescriptor);
    }

    /// <summary>
    /// True when a category holds exactly 1 in one table and 0 in the other. The double comparison
    /// is exact, so only whole values match.
    /// </summary>
    private static bool IsOneSided(double noise, double signalNoise) {
        return (noise == 0d && signalNoise == 1d) || (noise == 1d && signalNoise == 0d);
    }

    /// <summary>
    /// Writes the names and both frequency tables for the first numberOfCategories entries, passing
    /// line, line + 1 and line + 2 to the three writes.
    /// </summary>
    private static void PrintTables(int line, double[] freqNoise, int noiseBase, double[] freqSignalNoise, int signalNoiseBase, int[] categoryNames, int nameBase, int numberOfCategories) {
        PrintIntegers(line, CategoryFormat, CategoryFormatLength, categoryNames, nameBase, numberOfCategories);
        PrintFloats(line + 1, NoiseFormat, FrequencyFormatLength, freqNoise, noiseBase, numberOfCategories);
        PrintFloats(line + 2, SignalNoiseFormat, FrequencyFormatLength, freqSignalNoise, signalNoiseBase, numberOfCategories);
    }

    /// <summary>
    /// List-directed write of one string to LogUnit: a begin call, one transfer of the string's
    /// bytes, then a closing call. status, control and handle carry state between the three calls,
    /// so the same variables must go to each.
    /// </summary>
    private static void PrintAStringToUnit(int line, string text) {
        int status = 0;
        long control = 0L;
        long handle = 0L;
        byte[] bytes;
        ListDirected.jwe_ilst(32, 1, 0, LogUnit, 1, null, 0, line, 0, ref status, 0L, ref control, null, ref handle, 0L, 0L, 0, 0L, 0);
        bytes = Character.GetBytes(text);
        ListDirected.jwe_ilst(96, 17, false, bytes, 0L, 0L, bytes.Length, ref status, ref control, ref handle);
        ListDirected.jwe_ilst(0, ref status, ref control, ref handle);
    }

    /// <summary>
    /// A begin call and a closing call with no item transferred in between.
    /// </summary>
    private static void PrintABlankLine(int line) {
        int status = 0;
        long control = 0L;
        long handle = 0L;
        ListDirected.jwe_ilst(96, 1, 0, LogUnit, 1, null, 0, line, 0, ref status, 0L, ref control, null, ref handle, 0L, 0L, 0, 0L, 0);
        ListDirected.jwe_ilst(0, ref status, ref control, ref handle);
    }

    /// <summary>
    /// Formatted write under the given format. It opens the record, transfers each of the first
    /// count values from values[index - 1 + valueBase] one at a time, then ends the statement.
    /// </summary>
    private static void PrintIntegers(int line, string format, int formatLength, int[] values, int valueBase, int count) {
        int status = 0;
        long control = 0L;
        long handle = 0L;
        int value;
        FormattedSequential.jwe_isfm(32, 1, 0, LogUnit, 0, Character.GetBytes(format), 0, line, 0, ref status, 0L, ref control, null, ref handle, 0L, 0L, 0, 0L, formatLength);
        for (int index = 1; index <= count; index++) {
            value = values[index - 1 + valueBase];
            FormattedSequential.jwe_isfm(32, 3, false, ref value, 0L, 0L, 4, ref status, ref control, ref handle);
        }
        FormattedSequential.jwe_isfm(224, ref status, ref control, ref handle);
    }

    /// <summary>
    /// Same sequence as PrintIntegers but transferring doubles; it shares the begin call, per-item
    /// loop and ending call.
    /// </summary>
    private static void PrintFloats(int line, string format, int formatLength, double[] values, int valueBase, int count) {
        int status = 0;
        long control = 0L;
        long handle = 0L;
        double value;
        FormattedSequential.jwe_isfm(32, 1, 0, LogUnit, 0, Character.GetBytes(format), 0, line, 0, ref status, 0L, ref control, null, ref handle, 0L, 0L, 0, 0L, formatLength);
        for (int index = 1; index <= count; index++) {
            value = values[index - 1 + valueBase];
            FormattedSequential.jwe_isfm(32, 10, false, ref value, 0L, 0L, 8, ref status, ref control, ref handle);
        }
        FormattedSequential.jwe_isfm(224, ref status, ref control, ref handle);
    }

    /// <summary>
    /// Writes the note held in ZeroPointFormat. The format carries the text, so no data items are
    /// transferred between the begin and end calls.
    /// </summary>
    private static void PrintZeroPointNote(int line) {
        int status = 0;
        long control = 0L;
        long handle = 0L;
        FormattedSequential.jwe_isfm(96, 1, 0, LogUnit, 0, Character.GetBytes(ZeroPointFormat), 0, line, 0, ref status, 0L, ref control, null, ref handle, 0L, 0L, 0, 0L, ZeroPointFormatLength);
        FormattedSequential.jwe_isfm(0, ref status, ref control, ref handle);
    }
}
