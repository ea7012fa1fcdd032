/// <summary>
/// Turns two sets of per-category response counts into cumulative fraction pairs and hands them to
/// one trapezoidal routine picked by a global analysis type. The descriptor overload of Run divides
/// each count array by its total and sums the fractions from the last category down to the first.
/// It stores the results as (F, FP) column pairs in the caller's ObsROC, and also in a local flat
/// array in reverse category order whose final pair is forced to (1, 1). When the jackknife debug
/// flag is set, inputs, intermediate arrays and results are written to a fixed unit. The shorter
/// overload builds default descriptors and forwards to the full one.
/// </summary>
[Pelvitia.Fortran.Attributes.ClassAttribute((Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind)2)]
public sealed class UseObserved {
    /// <summary>
    /// Unit number passed to every debug write and to DisplayStateRL8's surrounding writes in this
    /// class. Each debug block boxes it into an object before using it as the unit argument.
    /// </summary>
    private const int DebugUnit = 1954;

    /// <summary>
    /// NO_CAT must be between 1 and 101. Every local array holds 101 categories, and NO_CAT - 1 is
    /// used directly as an index. F, FP and CategoryNames are only read, and ObsROC receives NO_CAT
    /// column pairs. TrapArea, TrapSens and TrapSpec all leave as -1 except the one passed to the
    /// routine selected by analysisType. NO_CAT itself is handed on by ref to that routine.
    /// </summary>
    [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]public static void Run([Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] F, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] FP, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref int NO_CAT, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] int[] CategoryNames, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 2, lower = new int[] {1, 1}, upper = new int[] {2, 101}, lowerKind = new int[] {1, 1}, upperKind = new int[] {1, 1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] ObsROC, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapArea, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapSens, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapSpec, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)][Pelvitia.Fortran.Attributes.OriginalTypeAttribute((Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType)1)] Pelvitia.Fortran.FortranVariableDescriptor descriptorF, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)][Pelvitia.Fortran.Attributes.OriginalTypeAttribute((Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType)1)] Pelvitia.Fortran.FortranVariableDescriptor descriptorFP, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)][Pelvitia.Fortran.Attributes.OriginalTypeAttribute((Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType)1)] Pelvitia.Fortran.FortranVariableDescriptor descriptorCategoryNames, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)][Pelvitia.Fortran.Attributes.OriginalTypeAttribute((Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType)1)] Pelvitia.Fortran.FortranVariableDescriptor descriptorObsROC) {
        // Scratch holders for debug output. Each value is first assigned here and then passed by
        // ref, so no transfer call gets a reference to F, FP, NO_CAT or a global.
        double realItem;
        int intItem;
        // Start-subscript offsets from the descriptors. Every access adds the matching offset, so
        // with an offset of 0 category i of F is read from F[i - 1].
        int offsetF = descriptorF.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1);
        int offsetFP = descriptorFP.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1);
        int offsetCategoryNames = descriptorCategoryNames.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1);
        // The ObsROC offset is added to the flattened two-row index. With an offset of 0, column
        // i's two rows sit at ObsROC[2i - 2] and ObsROC[2i - 1].
        int offsetObsROC = descriptorObsROC.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1);
        // Local work arrays sized for the 101-category limit. dataArray holds 101 interleaved
        // pairs, so it is twice as long.
        double[] noiseProb = new double[101];
        double[] signalProb = new double[101];
        double[] noiseCum = new double[101];
        double[] signalCum = new double[101];
        double[] dataArray = new double[202];
        // Category totals used as divisors below. Only the first NO_CAT entries of F and FP are
        // summed, and anything stored past NO_CAT is ignored.
        double numNoise = 0;
        double numSignal = 0;
        for (int i = 1; i <= NO_CAT; i++) {
            numNoise += F[-1 + (i + offsetF)];
            numSignal += FP[-1 + (i + offsetFP)];
        }
        // Every local array is filled with -1 first. Entries past NO_CAT (past 2 * NO_CAT for
        // dataArray) then read as -1 rather than 0 wherever they are passed on, because only the
        // leading entries are overwritten below.
        for (int k = 0; k < 101; k++) {
            noiseProb[k] = -1;
        }
        for (int k = 0; k < 101; k++) {
            signalProb[k] = -1;
        }
        for (int k = 0; k < 101; k++) {
            noiseCum[k] = -1;
        }
        for (int k = 0; k < 101; k++) {
            signalCum[k] = -1;
        }
        for (int k = 0; k < 202; k++) {
            dataArray[k] = -1;
        }
        // Each count is divided by its own total. For example, F = 2, 3, 5 with numNoise = 10
        // gives noiseProb = 0.2, 0.3, 0.5. With a zero total, double division gives NaN or
        // infinity by IEEE 754 rules, and those values carry into every later array.
        for (int i = 1; i <= NO_CAT; i++) {
            noiseProb[i - 1] = F[-1 + (i + offsetF)] / numNoise;
            signalProb[i - 1] = FP[-1 + (i + offsetFP)] / numSignal;
        }
        // Seeds the cumulative arrays with the last category's fraction. This must come before the
        // loop, which reads noiseCum[i] and signalCum[i] when filling index i - 1. This index is
        // also why NO_CAT has to be at least 1.
        noiseCum[-1 + NO_CAT] = noiseProb[-1 + NO_CAT];
        signalCum[-1 + NO_CAT] = signalProb[-1 + NO_CAT];
        // Runs backwards so each entry adds its own fraction to the already-finished entry after
        // it. Entry i - 1 becomes the fraction of responses in category i or any later one. With
        // 0.2, 0.3, 0.5 this yields noiseCum = 1.0, 0.8, 0.5. When NO_CAT is 1 the body never
        // runs.
        for (int i = NO_CAT - 1; i >= 1; i--) {
            noiseCum[i - 1] = noiseCum[i] + noiseProb[i - 1];
            signalCum[i - 1] = signalCum[i] + signalProb[i - 1];
        }
        // Writes ObsROC as a two-row, column-major array. Row 1 of column i gets the F cumulative
        // value and row 2 gets the FP value, in category order. Column 1 therefore holds the full
        // sums, which differ from 1 only by rounding.
        for (int i = 1; i <= NO_CAT; i++) {
            ObsROC[-2 + (offsetObsROC + i * 2)] = noiseCum[i - 1];
            ObsROC[-1 + (offsetObsROC + i * 2)] = signalCum[i - 1];
        }
        // source counts down from NO_CAT, so pair j of dataArray holds category NO_CAT + 1 - j. In
        // the example the F entries run 0.5, 0.8, 1.0, so the first coordinate grows with j.
        int source = NO_CAT;
        for (int j = 1; j <= NO_CAT; j++) {
            dataArray[-2 + j * 2] = noiseCum[source - 1];
            dataArray[-1 + j * 2] = signalCum[source - 1];
            source--;
        }
        // Overwrites the last pair with exactly 1 and 1. That pair came from category 1's
        // cumulative value, which is the sum of all fractions and may be off from 1 by rounding.
        // ObsROC keeps the unpinned sums.
        dataArray[-2 + 2 * NO_CAT] = 1;
        dataArray[-1 + 2 * NO_CAT] = 1;
        // Everything in this block only writes output. Apart from intItem and realItem, no
        // variable is changed. Each braced block is one write statement: a begin call naming the
        // unit, transfer calls sharing ioState, ioHandle and ioRecord by ref, and an end call.
        // Fresh locals per block keep state from carrying between statements.
        if (Debugging.Debugging.DebugJackknife) {
            object debugUnit = DebugUnit;
            byte[] noFormat = null;
            byte[] noBuffer = null;
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // A begin immediately followed by an end, with no items transferred. This pattern
                // separates the sections of the debug listing.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2190, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2191, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // Opens a labeled line. The label's transfer passes 9, which is the character
                // count of "Reader = ". Changing the label text means changing that count to
                // match.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2192, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("Reader = ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)17, false, label, 0L, 0L, 9, ref ioState, ref ioHandle, ref ioRecord);
                // The global is copied into intItem before its transfer. Every integer transfer in
                // this method passes 3 and 4, and every double transfer passes 10 and 8; keep each
                // pair with its item type.
                intItem = Globals.Globals.RDR;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2193, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                // The length argument 12 equals the character count of "Treatment = ".
                byte[] label = Pelvitia.Fortran.Character.GetBytes("Treatment = ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)17, false, label, 0L, 0L, 12, ref ioState, ref ioHandle, ref ioRecord);
                intItem = Globals.Globals.TRT;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2194, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2195, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("NO_CAT = ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)17, false, label, 0L, 0L, 9, ref ioState, ref ioHandle, ref ioRecord);
                // NO_CAT is written through intItem, so the transfer has no reference to the
                // caller's ref parameter.
                intItem = NO_CAT;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2196, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("numNoise = ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)17, false, label, 0L, 0L, 11, ref ioState, ref ioHandle, ref ioRecord);
                // The totals are written as doubles before normalisation output. This makes a zero
                // total visible when probabilities show up as NaN or infinity below.
                realItem = numNoise;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2197, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("numSignal = ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)17, false, label, 0L, 0L, 12, ref ioState, ref ioHandle, ref ioRecord);
                realItem = numSignal;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2198, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2199, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                // A heading without a value. Its length argument 30 matches the character count of
                // the text.
                byte[] label = Pelvitia.Fortran.Character.GetBytes("Observed Response Frequencies:");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, label, 0L, 0L, 30, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                // A formatted sequential write: one begin, one transfer per category inside the
                // loop, then the end call. This first row gives CategoryNames in category order,
                // heading the F and FP rows written next in the same order.
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2200, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 11);
                for (int j = 1; j <= NO_CAT; j++) {
                    intItem = CategoryNames[-1 + (j + offsetCategoryNames)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2201, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Raw counts from F for categories 1 to NO_CAT, read with the same offset used
                    // in the computation.
                    realItem = F[-1 + (j + offsetF)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2202, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Raw counts from FP in the same category order as the rows above.
                    realItem = FP[-1 + (j + offsetFP)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // Two item-less writes in a row separate the frequency section from the
                // probability section.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2203, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2204, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2205, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("Observed Response Probabilities:");
                // The length argument 32 matches the character count of "Observed Response
                // Probabilities:".
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, label, 0L, 0L, 32, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2206, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 11);
                for (int j = 1; j <= NO_CAT; j++) {
                    // The category header is repeated so the probability rows below carry their
                    // own column labels.
                    intItem = CategoryNames[-1 + (j + offsetCategoryNames)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2207, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // noiseProb for categories 1 to NO_CAT. These should sum to 1 up to rounding
                    // when numNoise is nonzero.
                    realItem = noiseProb[j - 1];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2208, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // signalProb in the same category order.
                    realItem = signalProb[j - 1];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2209, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2210, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2211, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("Observed ROC points:");
                // The length argument 20 matches the character count of "Observed ROC points:".
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, label, 0L, 0L, 20, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2212, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 11);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Category header for the cumulative rows. These use category order, unlike
                    // the DataArray rows later.
                    intItem = CategoryNames[-1 + (j + offsetCategoryNames)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2213, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // noiseCum in category order. The first entry is the full sum near 1, and the
                    // values fall toward the last category's fraction.
                    realItem = noiseCum[j - 1];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2214, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // signalCum in category order, built the same way as noiseCum.
                    realItem = signalCum[j - 1];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2215, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2216, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2217, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("ObsROC:");
                // The length argument 7 matches the character count of "ObsROC:".
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, label, 0L, 0L, 7, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2218, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 11);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Same category header ahead of the stored ObsROC rows.
                    intItem = CategoryNames[-1 + (j + offsetCategoryNames)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2219, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Reads row 1 back through the exact index expression used when storing it.
                    // These values therefore show what the caller will see, offset included.
                    realItem = ObsROC[-2 + (offsetObsROC + j * 2)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2220, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Row 2 of ObsROC, the FP cumulative values, read back the same way.
                    realItem = ObsROC[-1 + (offsetObsROC + j * 2)];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2221, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2222, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2223, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                byte[] label = Pelvitia.Fortran.Character.GetBytes("DataArray:");
                // The length argument 10 matches the character count of "DataArray:".
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, label, 0L, 0L, 10, ref ioState, ref ioHandle, ref ioRecord);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2224, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 11);
                // The header prints positions 1 to NO_CAT instead of CategoryNames. dataArray
                // pairs are in reversed category order, so pair j belongs to category NO_CAT + 1 -
                // j.
                for (int j = 1; j <= NO_CAT; j++) {
                    intItem = j;
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)3, false, ref intItem, 0L, 0L, 4, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2225, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // First entry of each dataArray pair. The last value printed is the pinned 1.
                    realItem = dataArray[-2 + j * 2];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                byte[] format = Pelvitia.Fortran.Character.GetBytes("");
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, debugUnit, (byte)0, format, 0, 2226, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 12);
                for (int j = 1; j <= NO_CAT; j++) {
                    // Second entry of each dataArray pair, likewise ending in the pinned 1.
                    realItem = dataArray[-1 + j * 2];
                    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)32, (byte)10, false, ref realItem, 0L, 0L, 8, ref ioState, ref ioHandle, ref ioRecord);
                }
                Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm((byte)224, ref ioState, ref ioHandle, ref ioRecord);
            }
            {
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // A closing item-less write that ends the debug listing before the dispatch.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2227, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
            }
        }
        // All three outputs are set to -1 before dispatch, so the two not handed to the selected
        // routine return as -1. If analysisType is not 0, 1 or 2, no case matches and all three
        // stay -1.
        TrapArea = -1;
        TrapSens = -1;
        TrapSpec = -1;
        // Exactly one routine runs, chosen by this global field. Each receives the reversed,
        // pinned dataArray (not ObsROC), NO_CAT by ref, one output by ref, and a freshly built
        // descriptor.
        switch (ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType) {
        case 0:
            // Only TrapArea is passed here, so TrapSens and TrapSpec keep their -1.
            TrapezoidalArea.Run(dataArray, ref NO_CAT, ref TrapArea, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
            if (Debugging.Debugging.DebugJackknife) {
                object debugUnit = DebugUnit;
                byte[] noFormat = null;
                byte[] noBuffer = null;
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // An item-less write sets the result apart. DisplayStateRL8 is then given the
                // variable's name as bytes and the value by ref.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2247, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
                byte[] name = Pelvitia.Fortran.Character.GetBytes("TrapArea");
                Debugging.Debugging.DisplayStateRL8(name, ref TrapArea, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 8));
            }
            break;
        case 1:
            // Only TrapSens is passed here, so TrapArea and TrapSpec keep their -1.
            TrapezoidalSensitivity.Run(dataArray, ref NO_CAT, ref TrapSens, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
            if (Debugging.Debugging.DebugJackknife) {
                object debugUnit = DebugUnit;
                byte[] noFormat = null;
                byte[] noBuffer = null;
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // Same debug pattern as case 0, reporting TrapSens under its own name.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2256, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
                byte[] name = Pelvitia.Fortran.Character.GetBytes("TrapSens");
                Debugging.Debugging.DisplayStateRL8(name, ref TrapSens, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 8));
            }
            break;
        case 2:
            // Only TrapSpec is passed here, so TrapArea and TrapSens keep their -1.
            TrapezoidalSpecificity.Run(dataArray, ref NO_CAT, ref TrapSpec, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
            if (Debugging.Debugging.DebugJackknife) {
                object debugUnit = DebugUnit;
                byte[] noFormat = null;
                byte[] noBuffer = null;
                int ioState = 0;
                long ioHandle = 0, ioRecord = 0;
                // Same debug pattern as the other cases, reporting TrapSpec.
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, debugUnit, (byte)1, noFormat, 0, 2265, 0, ref ioState, 0L, ref ioHandle, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioHandle, ref ioRecord);
                byte[] name = Pelvitia.Fortran.Character.GetBytes("TrapSpec");
                Debugging.Debugging.DisplayStateRL8(name, ref TrapSpec, new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 8));
            }
            break;
        }
    }
    /// <summary>
    /// Instance constructor with an empty body. All work happens in the static Run overloads, which
    /// need no instance.
    /// </summary>
    [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]public UseObserved() {
    }
    /// <summary>
    /// Entry point for callers without descriptors. It builds one descriptor per array argument and
    /// forwards every other argument unchanged. ObsROC, the only two-dimensional array, gets a
    /// descriptor built with 2 where the others get 1.
    /// </summary>
    [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]public static void Run([Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] F, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] FP, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref int NO_CAT, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 1, lower = new int[] {1}, upper = new int[] {101}, lowerKind = new int[] {1}, upperKind = new int[] {1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] int[] CategoryNames, [Pelvitia.Fortran.Attributes.ArrayAttribute((Pelvitia.Fortran.Attributes.ArrayAttribute.ArrayShape)1, 2, lower = new int[] {1, 1}, upper = new int[] {2, 101}, lowerKind = new int[] {1, 1}, upperKind = new int[] {1, 1})][Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] double[] ObsROC, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapArea, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapSens, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)4)] ref double TrapSpec) {
        Pelvitia.Fortran.FortranVariableDescriptor descriptorF = new Pelvitia.Fortran.FortranVariableDescriptor(1, 0, 0);
        Pelvitia.Fortran.FortranVariableDescriptor descriptorFP = new Pelvitia.Fortran.FortranVariableDescriptor(1, 0, 0);
        Pelvitia.Fortran.FortranVariableDescriptor descriptorCategoryNames = new Pelvitia.Fortran.FortranVariableDescriptor(1, 0, 0);
        Pelvitia.Fortran.FortranVariableDescriptor descriptorObsROC = new Pelvitia.Fortran.FortranVariableDescriptor(2, 0, 0);
        // Forwards to the full overload in its declared parameter order. The four descriptors
        // follow the eight data arguments, in the order F, FP, CategoryNames, ObsROC.
        Run(F, FP, ref NO_CAT, CategoryNames, ObsROC, ref TrapArea, ref TrapSens, ref TrapSpec, descriptorF, descriptorFP, descriptorCategoryNames, descriptorObsROC);
    }
}
