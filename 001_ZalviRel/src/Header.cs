/*
 * Writes the report header of the multireader-multicase ROC analysis to output unit 16. The header
 * holds the run date, program version, methodology and analysis-type titles, fixed notice blocks,
 * the data file name, the design counts and the chosen dependent variable. MRMC_program drives all
 * of it, reading settings from ParamsMRMC, counts from MRMC_Input and flags from Globals and
 * Constants. Each output statement goes through the runtime in three phases: an opening call
 * naming the unit and format, one call per data item with the final item flagged, and a closing
 * call. Status, position and record are threaded by reference through all three phases, and the
 * private helpers and nested FormattedWrite keep that order.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;

public sealed class Header
{
    /// <summary>
    /// Every statement in this class is directed at this unit number, so changing it moves the
    /// whole header to another unit.
    /// </summary>
    private const int OutputUnit = 16;
    /// <summary>
    /// Format kind given to the runtime for the byte-coded format strings that contain control
    /// characters; CharacterFormat below is used instead when the format is plain parenthesized
    /// text.
    /// </summary>
    private const byte CompiledFormat = 0;
    private const byte CharacterFormat = 3;
    /// <summary>
    /// MoreItems and LastItem flag each runtime call. MoreItems means another item call follows in
    /// the same statement, and LastItem means this is the final one. On an opening call, LastItem
    /// means the statement has no items at all.
    /// </summary>
    private const byte MoreItems = 32;
    private const byte LastItem = 96;
    /// <summary>
    /// Item type codes sent with each data item; the matching byte sizes (4 for int, 8 for double,
    /// a caller-given length for text) are passed alongside in FormattedWrite and WriteListLine.
    /// </summary>
    private const byte IntegerItem = 3;
    private const byte RealItem = 10;
    private const byte CharacterItem = 17;

    /// <summary>
    /// Must run after the parameter record, the input counts and the input file name are filled in,
    /// since it reads them directly and prints whatever they hold. Methodology and analysis type
    /// each select one fixed text; a value outside the listed cases prints nothing for that switch
    /// and the header carries on.
    /// </summary>
    public static void MRMC_program()
    {
        // Declarations
        int year, month, day;
        // Null buffers stand for the date, time and zone strings that are not wanted; only the
        // integer values array is requested.
        byte[] notRequested = null;

        int[] dateAndTime = new int[8];
        // The values array follows the standard DATE_AND_TIME layout, so elements 0, 1 and 2 are
        // year, month and day; the remaining elements are ignored.
        IntrinsicSubroutines.Date_And_Time(notRequested, notRequested, notRequested, dateAndTime, 0L, 8L, 1L);
        year = dateAndTime[0];
        month = dateAndTime[1];
        day = dateAndTime[2];

        // When set, six list-directed warning lines are written first, but execution does not stop
        // and the full header still follows.
        if (Globals.Globals.expired)
        {
            WriteListLine(30, " ************************************************");
            WriteListLine(31, "            BETA VERSION HAS EXPIRED!            ");
            WriteListLine(32, " ================================================");
            WriteListLine(33, " Run the program without command-line arguments");
            WriteListLine(34, " to receive update information.");
            WriteListLine(35, " ************************************************");
        }

        // Prints month, day and year with I2, I2 and I4, so a single-digit month such as 3 comes
        // out as a space and a 3. The advance argument "no" leaves the record open, so the version
        // text written next lands on the same output line.
        FormattedWrite dateLine = new FormattedWrite(40, CharacterFormat, Character.GetBytes("(1X, I2, \"/\", I2, \"/\", I4, \" FULL-VERSION\", \" RUN\")"), Character.GetBytes("no"), true);
        dateLine.Integer(month, false);
        dateLine.Integer(day, false);
        dateLine.Integer(year, true);
        dateLine.End();

        // A4 and A7 take exactly the 4 and 7 bytes passed as item lengths below; the null advance
        // ends the record after this statement.
        FormattedWrite versionLine = new FormattedWrite(43, CharacterFormat, Character.GetBytes("(\" OF MRMC PROGRAM V\", A4, A7)"), null, true);
        versionLine.Text(Constants.Constants.VersionNumber, 4, false);
        versionLine.Text(Constants.Constants.Suffix, 7, true);
        versionLine.End();

        WriteFormatted(45, "\u0001*$\0\u000F \0.MULTIREADER-MULTICASE ROC ANALYSIS OF VARIANCE\u0004");

        int methodology = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
        // Uses the non-advancing writer so the methodology name and the analysis-type title from
        // the next switch share one output line.
        switch (methodology)
        {
            case 1:
                WriteFormattedNoAdvance(51, "\u0001$\0\u001E \0\u0007PROPROC\u0004");
                break;
            case 2:
                WriteFormattedNoAdvance(55, "\u0001$\0\u001E \0\u0003CBM\u0004");
                break;
            case 3:
                WriteFormattedNoAdvance(59, "\u0001$\0\u001E \0\u0006RSCORE\u0004");
                break;
            case 4:
                WriteFormattedNoAdvance(63, "\u0001$\0\u001E \0\u0007BIGAMMA\u0004");
                break;
            case 0:
                WriteFormattedNoAdvance(67, "\u0001$\0\u001E \0\u000BTRAPEZOIDAL\u0004");
                break;
        }

        int analysisType = ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType;
        switch (analysisType)
        {
            case 0:
                WriteFormatted(75, "\u0001 \0\u000E AREA ANALYSIS\u0004");
                break;
            case 1:
                WriteFormatted(79, "\u0001 \0\u0015 SENSITIVITY ANALYSIS\u0004");
                break;
            case 2:
                WriteFormatted(83, "\u0001 \0\u0015 SPECIFICITY ANALYSIS\u0004");
                break;
            case 3:
                WriteFormatted(87, "\u0001 \0\u0016 PARTIAL AREA ANALYSIS\u0004");
                break;
            // Case 4 prints the same title as case 3; the FP versus TP bounds wording that tells
            // them apart appears only in the dependent-variable line further down.
            case 4:
                WriteFormatted(91, "\u0001 \0\u0016 PARTIAL AREA ANALYSIS\u0004");
                break;
        }

        // Blank lines carry no items, so the opening call is flagged LastItem and the statement
        // closes at once.
        WriteBlankLine(97);
        WriteBlankLine(98);
        WriteFormatted(99, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteFormatted(100, "\u0001)\0\u0001 \0F|***************************     NOTE     ***************************|\u0004");
        WriteFormatted(101, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteFormatted(102, "\u0001)\0\u0001 \0F| The user agreement for this software stipulates that any           |\u0004");
        WriteFormatted(103, "\u0001)\0\u0001 \0F| publications based on research data analyzed using this software   |\u0004");
        WriteFormatted(104, "\u0001)\0\u0001 \0F| must cite the references listed in the REFERENCES section at the   |\u0004");
        WriteFormatted(105, "\u0001)\0\u0001 \0F| end of the output.                                                 |\u0004");
        WriteFormatted(106, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteBlankLine(109);
        WriteBlankLine(110);
        WriteFormatted(111, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteFormatted(112, "\u0001)\0\u0001 \0F|*****                         Credits                          *****|\u0004");
        WriteFormatted(113, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteFormatted(114, "\u0001)\0\u0001 \0F|                                                                    |\u0004");
        WriteFormatted(115, "\u0001)\0\u0001 \0F| ANOVA Computations & Display:                                      |\u0004");
        WriteFormatted(116, "\u0001)\0\u0001 \0F| -----------------------------                                      |\u0004");
        WriteFormatted(117, "\u0001)\0\u0001 \0F| Alex B. Sample, Jordan C. Example, & Morgan D. Person              |\u0004");
        WriteFormatted(118, "\u0001)\0\u0001 \0F|                                                                    |\u0004");
        WriteFormatted(119, "\u0001)\0\u0001 \0F|====================================================================|\u0004");
        WriteBlankLine(120);
        WriteBlankLine(123);
        WriteBlankLine(124);
        WriteFormatted(125, "\u0001)\0\u0001 \0D====================================================================\u0004");
        WriteFormatted(126, "\u0001)\0\u0001 \0D*****                        Overview                          *****\u0004");
        WriteFormatted(127, "\u0001)\0\u0001 \0D====================================================================\u0004");
        WriteFormatted(128, "\u0001)\0\u0001 \0\u001EThree analyses are presented: \u0004");
        WriteFormatted(129, "\u0001)\0\u0001 \0>(1) Analysis 1 treats both readers and cases as random samples\u0004");
        WriteFormatted(130, "\u0001)\0\u0001 \07    --results apply to the reader and case populations;\u0004");
        WriteFormatted(131, "\u0001)\0\u0001 \03(2) Analysis 2 treats only cases as a random sample\u0004");
        WriteFormatted(132, "\u0001)\0\u0001 \0?    --results apply to the population of cases but only for the\u0004");
        WriteFormatted(133, "\u0001)\0\u0001 \0#    readers used in this study; and\u0004");
        WriteFormatted(134, "\u0001)\0\u0001 \05(3) Analysis 3 treats only readers as a random sample\u0004");
        WriteFormatted(135, "\u0001)\0\u0001 \0A    --results apply to the population of readers but only for the\u0004");
        WriteFormatted(136, "\u0001)\0\u0001 \0\u001D    cases used in this study.\u0004");
        WriteBlankLine(137);
        WriteFormatted(138, "\u0001)\0\u0001 \0BFor all three analyses, the null hypothesis of equal treatments is\u0004");
        WriteFormatted(139, "\u0001)\0\u0001 \0Atested in part (a), treatment difference 95% confidence intervals\u0004");
        WriteFormatted(140, "\u0001)\0\u0001 \0Aare given in part (b), and treatment 95% confidence intervals are\u0004");
        WriteFormatted(141, "\u0001)\0\u0001 \0Bgiven in part (c).  Parts (a) and (b) are based on the treatment x\u0004");
        WriteFormatted(142, "\u0001)\0\u0001 \0@reader x case ANOVA while part (c) is based on the reader x case\u0004");
        WriteFormatted(143, "\u0001)\0\u0001 \0CANOVA for the specified treatment; these ANOVA tables are displayed\u0004");
        WriteFormatted(144, "\u0001)\0\u0001 \0Abefore the analyses.  Different error terms are used as indicated\u0004");
        WriteFormatted(145, "\u0001)\0\u0001 \0Bfor parts (a), (b), and (c) according to whether readers and cases\u0004");
        WriteFormatted(146, "\u0001)\0\u0001 \0@are treated as fixed or random factors.  Note that the treatment\u0004");
        WriteFormatted(147, "\u0001)\0\u0001 \0Cconfidence intervals in part (c) are based only on the data for the\u0004");
        WriteFormatted(148, "\u0001)\0\u0001 \0<specified treatment, rather than the pooled data.  Treatment\u0004");
        WriteFormatted(149, "\u0001)\0\u0001 \0Adifference 95% confidence intervals for each reader are presented\u0004");
        WriteFormatted(150, "\u0001)\0\u0001 \0Bin part (d) of Analysis 2; each interval is based on the treatment\u0004");
        WriteFormatted(151, "\u0001)\0\u0001 \0;x case ANOVA table (not included) for the specified reader.\u0004");
        WriteBlankLine(153);
        WriteBlankLine(154);

        // The format ends in a character slot that receives the input name, and the item length is
        // fixed at 256 bytes rather than the length of the name actually stored.
        FormattedWrite dataFileLine = new FormattedWrite(155, CompiledFormat, Character.GetBytes("\u0001)\0\u0001 \0\u000BData file: ;\u0001\0\u0004"), null, true);
        dataFileLine.Text(Globals.Globals.inputName, 256, true);
        dataFileLine.End();
        WriteBlankLine(156);

        // Each ICode call receives a count by reference and returns bytes of which only the first
        // two are used. They are spliced into the format at that count's slot, so the descriptor
        // that prints each count comes from ICode instead of being written into the format text.
        byte[] treatmentsCode = AIF_Format.AIF_Format.ICode(ref MRMC_Input.MRMC_Input.NumberOfTreatments, new FortranVariableDescriptor(0, 0, 2));
        byte[] readersCode = AIF_Format.AIF_Format.ICode(ref MRMC_Input.MRMC_Input.NumberOfReaders, new FortranVariableDescriptor(0, 0, 2));
        byte[] casesCode = AIF_Format.AIF_Format.ICode(ref MRMC_Input.MRMC_Input.NumberOfCases, new FortranVariableDescriptor(0, 0, 2));
        byte[] normalCasesCode = AIF_Format.AIF_Format.ICode(ref MRMC_Input.MRMC_Input.NumberOfNormalCases, new FortranVariableDescriptor(0, 0, 2));
        byte[] abnormalCasesCode = AIF_Format.AIF_Format.ICode(ref MRMC_Input.MRMC_Input.NumberOfAbnormalCases, new FortranVariableDescriptor(0, 0, 2));

        // The buffer size is the exact sum of the appended pieces: 4 + 2 + 18 + 2 + 16 + 2 + 14 +
        // 2 + 14 + 2 + 15 = 91. Adding or lengthening a piece means growing this size, and each
        // length given to Append has to equal its literal's byte count so the pieces sit end to
        // end.
        byte[] countsFormat = new byte[91];
        int offset = 0;
        Append(countsFormat, ref offset, Character.GetBytes("(1X,"), 4);
        Append(countsFormat, ref offset, treatmentsCode, 2);
        Append(countsFormat, ref offset, Character.GetBytes(",\" treatments, \", "), 18);
        Append(countsFormat, ref offset, readersCode, 2);
        Append(countsFormat, ref offset, Character.GetBytes(", \" readers, \", "), 16);
        Append(countsFormat, ref offset, casesCode, 2);
        Append(countsFormat, ref offset, Character.GetBytes(", \" cases (\", "), 14);
        Append(countsFormat, ref offset, normalCasesCode, 2);
        Append(countsFormat, ref offset, Character.GetBytes(",\" normal, \", "), 14);
        Append(countsFormat, ref offset, abnormalCasesCode, 2);
        Append(countsFormat, ref offset, Character.GetBytes(", \" abnormal)\")"), 15);

        // The five counts are written in the same order as their descriptors were appended;
        // reordering one list without the other pairs a count with the wrong label.
        FormattedWrite countsLine = new FormattedWrite(157, CharacterFormat, countsFormat, null, true);
        countsLine.Integer(MRMC_Input.MRMC_Input.NumberOfTreatments, false);
        countsLine.Integer(MRMC_Input.MRMC_Input.NumberOfReaders, false);
        countsLine.Integer(MRMC_Input.MRMC_Input.NumberOfCases, false);
        countsLine.Integer(MRMC_Input.MRMC_Input.NumberOfNormalCases, false);
        countsLine.Integer(MRMC_Input.MRMC_Input.NumberOfAbnormalCases, true);
        countsLine.End();

        WriteBlankLine(160);

        // Both settings are read again from the same fields for the descriptive lines after the
        // counts, and the case values map to the same names as in the title switches.
        methodology = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
        switch (methodology)
        {
            case 1:
                WriteFormatted(166, "\u0001)\0\u0001 \0$Curve fitting methodology is PROPROC\u0004");
                break;
            case 2:
                WriteFormatted(170, "\u0001)\0\u0001 \0 Curve fitting methodology is CBM\u0004");
                break;
            case 3:
                WriteFormatted(174, "\u0001)\0\u0001 \0#Curve fitting methodology is RSCORE\u0004");
                break;
            case 4:
                WriteFormatted(178, "\u0001)\0\u0001 \0$Curve fitting methodology is BIGAMMA\u0004");
                break;
            case 0:
                WriteFormatted(182, "\u0001)\0\u0001 \01Curve fitting methodology is TRAPEZOIDAL/WILCOXON\u0004");
                break;
        }

        analysisType = ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType;
        switch (analysisType)
        {
            case 0:
                WriteFormatted(189, "\u0001)\0\u0001 \0\u001ADependent variable is AREA\u0004");
                break;
            case 1:
                // The specificity is the single real item, so WriteFormatted opens the statement
                // with items announced and flags this one item as last.
                WriteFormatted(192, "\u0001)\0\u0001 \03Dependent variable is SENSITIVITY at specificity = \u0008\u0007\u0005\u0004",
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity);
                break;
            case 2:
                WriteFormatted(197, "\u0001)\0\u0001 \03Dependent variable is SPECIFICITY at sensitivity = \u0008\u0007\u0005\u0004",
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity);
                break;
            case 3:
                // Two real items fill the two slots, lower bound first and upper bound second;
                // WriteFormatted flags only the second as last.
                WriteFormatted(203, "\u0001)\0\u0001 \05Dependent variable is PARTIAL AREA with FP bounds of \u0008\u0007\u0005 \0\u0005 and \u0008\u0007\u0005\u0004",
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary,
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary);
                break;
            case 4:
                WriteFormatted(209, "\u0001)\0\u0001 \05Dependent variable is PARTIAL AREA with TP bounds of \u0008\u0007\u0005 \0\u0005 and \u0008\u0007\u0005\u0004",
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary,
                    ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary);
                break;
        }
        // Only the wording depends on this flag; it is read here, never set.
        if (Constants.Constants.normalizePseudo)
        {
            WriteFormatted(217, "\u0001)\0\u0001 \0)Normalized pseudovalues used in analyses.\u0004");
        }
        else
        {
            WriteFormatted(219, "\u0001)\0\u0001 \02Raw (non-normalized pseudovalues used in analyses.\u0004");
        }
        WriteBlankLine(222);
    }

    /// <summary>
    /// Copies length bytes from the start of source into target at offset, then moves offset past
    /// them so successive calls lay pieces end to end. The caller sizes target to hold them all.
    /// </summary>
    private static void Append(byte[] target, ref int offset, byte[] source, int length)
    {
        Character.CopyOverlapping(target, offset, length, source, 0, length);
        offset += length;
    }

    /// <summary>
    /// Internal rather than private, so other code in the assembly can emit a blank record on the
    /// same unit.
    /// </summary>
    internal static void WriteBlankLine(int line)
    {
        int status = 0;
        long position = 0L, record = 0L;
        // An opening call flagged LastItem with no items writes an empty record on OutputUnit.
        ListDirected.jwe_ilst(LastItem, 1, 0, OutputUnit, 1, null, 0, line, 0, ref status, 0L, ref position, null, ref record, 0L, 0L, 0, 0L, 0);
        // The closing call completes the statement, using the status, position and record values
        // that the opening call updated.
        ListDirected.jwe_ilst(0, ref status, ref position, ref record);
    }

    /// <summary>
    /// List-directed output of one text item, so the runtime chooses the layout; it is used only
    /// for the expiry warning.
    /// </summary>
    private static void WriteListLine(int line, string text)
    {
        int status = 0;
        long position = 0L, record = 0L;
        byte[] value = Character.GetBytes(text);
        ListDirected.jwe_ilst(MoreItems, 1, 0, OutputUnit, 1, null, 0, line, 0, ref status, 0L, ref position, null, ref record, 0L, 0L, 0, 0L, 0);
        // The text is the single item and is flagged last, with its full byte length passed as the
        // item length.
        ListDirected.jwe_ilst(LastItem, CharacterItem, false, value, 0L, 0L, value.Length, ref status, ref position, ref record);
        ListDirected.jwe_ilst(0, ref status, ref position, ref record);
    }

    /// <summary>
    /// Announces items on the opening call only when values are supplied, then passes each value as
    /// a real item with only the final one flagged last. With two values, i = 0 is sent with
    /// MoreItems and i = 1 with LastItem.
    /// </summary>
    private static void WriteFormatted(int line, string format, params double[] values)
    {
        // The null advance lets the record end normally after the statement.
        FormattedWrite statement = new FormattedWrite(line, CompiledFormat, Character.GetBytes(format), null, values.Length > 0);
        for (int i = 0; i < values.Length; i++)
        {
            statement.Real(values[i], i == values.Length - 1);
        }
        statement.End();
    }

    /// <summary>
    /// An item-free formatted write with advance "no", so whatever is written next continues on the
    /// same output record.
    /// </summary>
    private static void WriteFormattedNoAdvance(int line, string format)
    {
        FormattedWrite statement = new FormattedWrite(line, CompiledFormat, Character.GetBytes(format), Character.GetBytes("no"), false);
        statement.End();
    }

    /// <summary>
    /// Wraps one formatted sequential write statement: the constructor opens it, Integer, Real and
    /// Text add items, and End closes it. Calls must come in that order with exactly the last item
    /// flagged. Each statement needs a new instance because End does not reset the state fields.
    /// </summary>
    private sealed class FormattedWrite
    {
        /// <summary>
        /// Status, position and record are threaded by reference through the opening, item and
        /// closing calls; keeping them as fields lets the separate methods share one statement's
        /// state.
        /// </summary>
        private int status;
        private long position;
        private long record;

        /// <summary>
        /// hasItems chooses the opening flag: MoreItems when item calls will follow, LastItem when
        /// the statement closes with no items. The full format length is passed as the final
        /// argument.
        /// </summary>
        public FormattedWrite(int line, byte formatKind, byte[] format, byte[] advance, bool hasItems)
        {
            FormattedSequential.jwe_isfm(hasItems ? MoreItems : LastItem, 1, 0, OutputUnit, formatKind, format, 0, line, 0, ref status, 0L, ref position, advance, ref record, 0L, 0L, 0, 0L, format.Length);
        }

        public void Integer(int value, bool last)
        {
            // The int is passed by reference with a size of 4 bytes; since value is a parameter
            // copy, the caller's variable is never touched.
            FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, IntegerItem, false, ref value, 0L, 0L, 4, ref status, ref position, ref record);
        }

        public void Real(double value, bool last)
        {
            FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, RealItem, false, ref value, 0L, 0L, 8, ref status, ref position, ref record);
        }

        public void Text(byte[] value, int length, bool last)
        {
            // length sets how many bytes of value the runtime takes for this item, which is how
            // the A4 and A7 slots receive exactly 4 and 7 bytes.
            FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, CharacterItem, false, value, 0L, 0L, length, ref status, ref position, ref record);
        }

        public void End()
        {
            // The closing call, flagged 0, ends the statement and must follow the last item call.
            FormattedSequential.jwe_isfm(0, ref status, ref position, ref record);
        }
    }
}
