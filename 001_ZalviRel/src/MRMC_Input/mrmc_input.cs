/*
 * Loads a multi-reader multi-case data file into shared static state and prepares the output files
 * for an analysis run. ProcessFile splits the input name held in Globals into path, base and
 * extension. A .lrc or .txt file goes through process_labmrmc_input and read_labmrmc_file; any
 * other extension goes to ReadInputFile, and the resulting DataFileRec is copied. Both routes set
 * the count fields, call AllocateArrays and fill InputData. Every array is a flat buffer paired
 * with a FortranVariableDescriptor holding its bounds and strides, and ElementIndex turns 1-based
 * subscripts into a buffer position. OpenOutputFiles relies on baseLabel and Globals.pathName left
 * by ProcessFile, builds four output names from the analysis settings and opens them on fixed
 * units, asking before overwriting.
 */
using System;
using System.Windows.Forms;
using Pelvitia.Fortran;

namespace MRMC_Input {
    /// <summary>
    /// All state is held in static fields, so there is one loaded data set at a time, and callers
    /// read the counts and arrays directly once ProcessFile has run.
    /// </summary>
    public sealed class MRMC_Input {

        public static int FileType;

        public static short GetArgStatus;

        public static byte[] CL_Name = new byte[80];

        public static bool CL_Arg;

        /// <summary>
        /// Set to true by CheckInputData when it finds a -1 in InputData; no code here sets it back
        /// to false.
        /// </summary>
        public static bool inputError;

        /// <summary>
        /// Values by treatment, reader and case in one flat buffer of NumberOfTreatments ×
        /// NumberOfReaders × NumberOfCases entries; index it through ElementIndex with
        /// _FVD_for_InputData, where treatment has stride 1, reader stride NumberOfTreatments and
        /// case stride NumberOfTreatments × NumberOfReaders.
        /// </summary>
        public static double[] InputData;

        /// <summary>
        /// Allocated by AllocateArrays with the same shape and layout as InputData.
        /// </summary>
        public static double[] CollapsedData;

        /// <summary>
        /// Same shape and layout as InputData.
        /// </summary>
        public static double[] RecategorizedData;

        /// <summary>
        /// One value per case, NumberOfCases long.
        /// </summary>
        public static double[] Ratings;

        /// <summary>
        /// Fixed at 101 integers whatever the counts.
        /// </summary>
        public static int[] CategoryNames;

        /// <summary>
        /// Same shape and layout as InputData.
        /// </summary>
        public static double[] PseudoValueData;

        /// <summary>
        /// One value per case.
        /// </summary>
        public static double[] PseudoValues;

        /// <summary>
        /// One value per case.
        /// </summary>
        public static double[] InitialRatings;

        /// <summary>
        /// One value per treatment and reader, treatment having stride 1.
        /// </summary>
        public static double[] Pool_Results;

        /// <summary>
        /// One integer per treatment and reader, same layout as Pool_Results.
        /// </summary>
        public static int[] UsedNumberOfCategories;

        /// <summary>
        /// One value per treatment and reader.
        /// </summary>
        public static double[] RawPSVMeans;

        /// <summary>
        /// One value per treatment and reader.
        /// </summary>
        public static double[] AdjPSVMeans;

        public static double[] Param1;

        public static double[] Param2;

        /// <summary>
        /// On the LABMRMC route this is 0 or 1, set from the first modality's positive-is-large
        /// flag; on the other route it is copied as is from DataFileRec.
        /// </summary>
        public static int ReverseConfidencePolarity;

        /// <summary>
        /// Set only on the DataFileRec route; the LABMRMC route leaves it unchanged.
        /// </summary>
        public static int HighValue;

        /// <summary>
        /// Set only on the DataFileRec route; the LABMRMC route leaves it unchanged.
        /// </summary>
        public static int LowValue;

        /// <summary>
        /// Set on both routes; on the LABMRMC route it is the count the parser returned.
        /// </summary>
        public static int NumberOfNormalCases;

        public static int NumberOfAbnormalCases;

        /// <summary>
        /// Sizes the first dimension of the two- and three-dimensional arrays, the one with stride
        /// 1; on the LABMRMC route it holds the number of modalities.
        /// </summary>
        public static int NumberOfTreatments;

        /// <summary>
        /// Sizes the second dimension of the two- and three-dimensional arrays.
        /// </summary>
        public static int NumberOfReaders;

        /// <summary>
        /// Normal plus abnormal cases on the LABMRMC route, copied from DataFileRec otherwise; it
        /// sizes the third dimension and the one-dimensional arrays.
        /// </summary>
        public static int NumberOfCases;

        /// <summary>
        /// Set only on the DataFileRec route.
        /// </summary>
        public static int NumberOfCategories;

        /// <summary>
        /// 1 for a .lrc or .txt input, 0 for every other extension.
        /// </summary>
        public static int TypeOfInput;

        /// <summary>
        /// Holds the first 255 bytes of FileNameData.fileName and is what SplitPath2 splits.
        /// </summary>
        public static byte[] inputLabel = new byte[255];

        public static byte[] pathLabel = new byte[255];

        /// <summary>
        /// After ProcessFile this holds the base name plus extension. OpenOutputFiles resets it to
        /// the base name and appends methodology and scaling tags. Its 128 bytes match baseLabel
        /// (124) plus extLabel (4).
        /// </summary>
        public static byte[] fileLabel = new byte[128];

        /// <summary>
        /// Output name built by SetOutputLabel; it holds no directory unless a full path was picked
        /// in the save dialog.
        /// </summary>
        public static byte[] pseudoLabel = new byte[128];

        /// <summary>
        /// Built like pseudoLabel, with a .txt extension.
        /// </summary>
        public static byte[] anovaLabel = new byte[128];

        public static byte[] pooledLabel = new byte[128];

        public static byte[] plotLabel = new byte[128];

        /// <summary>
        /// Base name without directory or extension, as split by SplitPath2.
        /// </summary>
        public static byte[] baseLabel = new byte[124];

        /// <summary>
        /// Four bytes, lower-cased by ProcessFile, so only the first four characters of the
        /// extension take part in the type check.
        /// </summary>
        public static byte[] extLabel = new byte[4];

        /// <summary>
        /// 0 means success, and ProcessFile hands it back as errorCode. The LABMRMC route sets 1 to
        /// 4 from the parse status, ReadFile sets it on the other route, and CheckInputData sets 4
        /// on a -1 value.
        /// </summary>
        public static int inputFileError;

        /// <summary>
        /// True from AllocateArrays until DeallocateInputArrays; DeallocateInputArrays does nothing
        /// while it is false.
        /// </summary>
        public static bool inputAllocated;

        public const int INP = 0;

        public const int CSV = 1;

        public const int INP2 = 2;

        public const int CSVS = 3;

        public const int LAB = 4;

        public const int ROCK = 5;

        /// <summary>
        /// Each descriptor holds the bounds and strides of the array with the same name.
        /// AllocateArrays replaces it whenever it allocates that array, and DeallocateInputArrays
        /// leaves it in place.
        /// </summary>
        public static FortranVariableDescriptor _FVD_for_InputData;

        public static FortranVariableDescriptor _FVD_for_CollapsedData;

        public static FortranVariableDescriptor _FVD_for_RecategorizedData;

        public static FortranVariableDescriptor _FVD_for_Ratings;

        public static FortranVariableDescriptor _FVD_for_CategoryNames;

        public static FortranVariableDescriptor _FVD_for_PseudoValueData;

        public static FortranVariableDescriptor _FVD_for_PseudoValues;

        public static FortranVariableDescriptor _FVD_for_InitialRatings;

        public static FortranVariableDescriptor _FVD_for_Pool_Results;

        public static FortranVariableDescriptor _FVD_for_UsedNumberOfCategories;

        public static FortranVariableDescriptor _FVD_for_RawPSVMeans;

        public static FortranVariableDescriptor _FVD_for_AdjPSVMeans;

        public static FortranVariableDescriptor _FVD_for_Param1;

        public static FortranVariableDescriptor _FVD_for_Param2;

        /// <summary>
        /// Leaves every array null so the first AllocateArrays call passes each of its null checks.
        /// </summary>
        static MRMC_Input() {
            InputData = null;
            CollapsedData = null;
            RecategorizedData = null;
            Ratings = null;
            CategoryNames = null;
            PseudoValueData = null;
            PseudoValues = null;
            InitialRatings = null;
            Pool_Results = null;
            UsedNumberOfCategories = null;
            RawPSVMeans = null;
            AdjPSVMeans = null;
            Param1 = null;
            Param2 = null;
        }

        /// <summary>
        /// Reads the file named by Globals.inputName and sets errorCode to inputFileError, 0
        /// meaning success. Besides loading data it leaves Globals.pathName, baseLabel and extLabel
        /// set for OpenOutputFiles. Only the LABMRMC route returns early, right after a failed
        /// parse and before anything is allocated. Both routes call AllocateArrays, so a second
        /// call needs DeallocateInputArrays in between.
        /// </summary>
        public static void ProcessFile(ref int errorCode) {
            int numberOfReaders = 0;
            int numberOfModalities = 0;
            int numberOfNormals = 0;
            int numberOfAbnormals = 0;
            int labStatus = 0;
            double[] labData = null;
            byte[] readerNames = null;
            byte[] modalityNames = null;
            bool[] positiveIsLarge = null;
            // The 80-byte buffers match the 80-byte descriptors passed to the parser and reader.
            byte[] errorMessage = new byte[80];
            byte[] headerText = new byte[80];

            inputFileError = 0;
            errorCode = 0;
            // fileName becomes the full input name; LoadDataFileRecord reads the file under this
            // name.
            Character.CopyOverlapping(Globals.Globals.inputName, 0, 256, FileNameData.FileNameData.fileName, 0, 256);
            // inputLabel is one byte shorter than fileName, so the last byte of a full 256-byte
            // name is dropped.
            Character.CopyOverlapping(inputLabel, 0, 255, FileNameData.FileNameData.fileName, 0, 256);
            // The descriptors pass each buffer's length: 255 for the name and the path, 124 for
            // the base and 4 for the extension.
            SplitPathName.SplitPathName.SplitPath2(inputLabel, pathLabel, baseLabel, extLabel, new FortranVariableDescriptor(0, 0, 255), new FortranVariableDescriptor(0, 0, 255), new FortranVariableDescriptor(0, 0, 124), new FortranVariableDescriptor(0, 0, 4));

            byte[] trimmedPath = new byte[255];
            int trimmedPathLength = 0;
            // Trailing blanks are removed before the directory is stored, so Globals.pathName
            // holds just the directory, padded out to 256 bytes.
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedPath, ref trimmedPathLength, pathLabel, 0, 255);
            Character.CopyOverlapping(Globals.Globals.pathName, 0, 256, trimmedPath, 0, trimmedPathLength);
            // Lower-casing lets an upper-case ".LRC" or ".CSV" match the comparisons below.
            ForceLowerCase.Run(extLabel, new FortranVariableDescriptor(0, 0, 4));

            byte[] trimmedBase = new byte[124];
            int trimmedBaseLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedBase, ref trimmedBaseLength, baseLabel, 0, 124);
            // fileLabel is the trimmed base followed directly by the extension: base "study" and
            // extension ".lrc" give "study.lrc", padded to 128 bytes. This is the name the LABMRMC
            // route opens.
            int baseLength = Math.Min(128, trimmedBaseLength);
            Character.CopyOverlapping(fileLabel, 0, baseLength, trimmedBase, 0, baseLength);
            Character.CopyOverlapping(fileLabel, baseLength, 128 - baseLength, extLabel, 0, 4);

            // Only .lrc and .txt take the LABMRMC route; every other extension, .csv included,
            // goes to LoadDataFileRecord.
            if (Character.Compare(extLabel, 0, 4, Character.GetBytes(".lrc"), 0, 4) == 0 || Character.Compare(extLabel, 0, 4, Character.GetBytes(".txt"), 0, 4) == 0)
            {
                TypeOfInput = 1;
                // load LAB file
                process_labmrmc_input(fileLabel, ref numberOfReaders, ref numberOfModalities, ref numberOfNormals, ref numberOfAbnormals, errorMessage, new FortranVariableDescriptor(0, 0, 128), new FortranVariableDescriptor(0, 0, 80));
                // Returns before any count field is copied, so a failed parse leaves the counts
                // and arrays from before the call as they were.
                if (inputFileError != 0)
                {
                    errorCode = inputFileError;
                    return;
                }
                // Modalities read from the LABMRMC file are stored as treatments.
                NumberOfTreatments = numberOfModalities;
                NumberOfReaders = numberOfReaders;
                NumberOfCases = numberOfNormals + numberOfAbnormals;
                NumberOfNormalCases = numberOfNormals;
                NumberOfAbnormalCases = numberOfAbnormals;

                // labData gets the same extents and strides that AllocateArrays gives InputData:
                // bounds 1 to each count, and multipliers 1, modalities and modalities × readers.
                // With 2 modalities, 3 readers and 4 cases it holds 24 values.
                int caseCount = numberOfNormals + numberOfAbnormals;
                int modalityExtent = Math.Max(numberOfModalities, 0);
                int readerExtent = Math.Max(numberOfReaders, 0);
                labData = new double[Math.Max(caseCount, 0) * (modalityExtent * readerExtent)];
                FortranVariableDescriptor labDataDescriptor = new FortranVariableDescriptor(3, 0, 0);
                labDataDescriptor.SetInfoDirect(1, numberOfModalities, numberOfModalities, 1, 1, numberOfReaders, numberOfReaders, modalityExtent, 1, caseCount, caseCount, modalityExtent * readerExtent);
                // Called only after the counts are set, since AllocateArrays sizes every array
                // from them.
                AllocateArrays();
                readerNames = new byte[readerExtent * 80];
                modalityNames = new byte[modalityExtent * 80];
                // Has at least one element, so positiveIsLarge[0] stays in range even with zero
                // modalities.
                positiveIsLarge = new bool[Math.Max(modalityExtent, 1)];

                // Rereads the file with the counts from the parse and fills labData, the header,
                // the reader and modality names and the flags; labStatus and errorMessage receive
                // its status and text.
                read_list_input.read_list_input.read_labmrmc_file(ref numberOfReaders, ref numberOfModalities, ref numberOfNormals, ref numberOfAbnormals, labData, headerText, readerNames, modalityNames, positiveIsLarge, ref labStatus, errorMessage, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 80), new FortranVariableDescriptor(0, 0, 80), new FortranVariableDescriptor(0, 0, 80), new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 80));
                // Only the first modality's flag sets the polarity, and it applies to the whole
                // data set.
                if (positiveIsLarge[0])
                {
                    ReverseConfidencePolarity = 0;
                }
                else
                {
                    ReverseConfidencePolarity = 1;
                }
                // Both descriptors hold the same bounds and strides, so each value lands at the
                // same position it had in labData.
                for (int treatment = 1; treatment <= NumberOfTreatments; treatment++)
                {
                    for (int reader = 1; reader <= NumberOfReaders; reader++)
                    {
                        for (int caseIndex = 1; caseIndex <= NumberOfCases; caseIndex++)
                        {
                            InputData[ElementIndex(_FVD_for_InputData, treatment, reader, caseIndex)] = labData[ElementIndex(labDataDescriptor, treatment, reader, caseIndex)];
                        }
                    }
                }
            }
            else
            {
                // A .csv extension and any other extension take the same path.
                if (Character.Compare(extLabel, 0, 4, Character.GetBytes(".csv"), 0, 4) == 0)
                {
                    TypeOfInput = 0;
                    LoadDataFileRecord();
                }
                else
                {
                    TypeOfInput = 0;
                    LoadDataFileRecord();
                }
            }

            // On the DataFileRec route this is whatever ReadFile left in inputFileError.
            errorCode = inputFileError;
            // Drops the local buffers; InputData already holds its own copy of every value.
            labData = null;
            readerNames = null;
            modalityNames = null;
            positiveIsLarge = null;
            errorMessage = null;
            headerText = null;
        }

        /// <summary>
        /// Reads the file through ReadInputFile into the shared DataFileRec. It then copies the
        /// record's counts and settings into this class's fields, allocates the arrays and copies
        /// DataFileRec's InputData into InputData. The counts must be copied before AllocateArrays,
        /// which sizes every array from them. Allocation and copying go ahead whatever ReadFile put
        /// in inputFileError.
        /// </summary>
        private static void LoadDataFileRecord() {
            ReadInputFile.ReadInputFile.ReadFile(FileNameData.FileNameData.fileName, extLabel, ref inputFileError, new FortranVariableDescriptor(0, 0, 256), new FortranVariableDescriptor(0, 0, 4));
            // With debugging on, the record's values are shown before copying and the copied
            // fields after, so the two sets can be compared.
            if (Debugging.Debugging.Debug)
            {
                ShowState("DataFileRec%ReverseConfidencePolarity", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.ReverseConfidencePolarity);
                ShowState("DataFileRec%HighValue", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.HighValue);
                ShowState("DataFileRec%LowValue", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.LowValue);
                ShowState("DataFileRec%NumberOfNormalCases", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfNormalCases);
                ShowState("DataFileRec%NumberOfAbnormalCases", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfAbnormalCases);
                ShowState("DataFileRec%NumberOfTreatments", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfTreatments);
                ShowState("DataFileRec%NumberOfReaders", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfReaders);
                ShowState("DataFileRec%NumberOfCases", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCases);
                ShowState("DataFileRec%NumberOfCategories", ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCategories);
            }
            ReverseConfidencePolarity = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.ReverseConfidencePolarity;
            HighValue = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.HighValue;
            LowValue = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.LowValue;
            NumberOfNormalCases = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfNormalCases;
            NumberOfAbnormalCases = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfAbnormalCases;
            NumberOfTreatments = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfTreatments;
            NumberOfReaders = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfReaders;
            NumberOfCases = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCases;
            NumberOfCategories = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCategories;
            AllocateArrays();

            // InputData = DataFileRec%InputData
            FortranVariableDescriptor target = _FVD_for_InputData;
            // StartSubscript is the buffer position of the first element and Factors is each
            // dimension's stride, so the loop walks both buffers from zero-based counters without
            // subtracting lower bounds.
            int targetOffset = target.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int targetStride1 = target.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int targetStride2 = target.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int targetStride3 = target.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
            // Extents come from the target only, so the source needs at least as many elements in
            // each dimension.
            int extent1 = target.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
            int extent2 = target.GetInfo(FortranVariableDescriptor.Request.Sizes, 2);
            int extent3 = target.GetInfo(FortranVariableDescriptor.Request.Sizes, 3);
            double[] sourceData = TypeDefsMRMC.TypeDefsMRMC.DataFileRec.InputData;
            FortranVariableDescriptor source = TypeDefsMRMC.TypeDefsMRMC.DataFileRec._FVD_for_InputData;
            int sourceOffset = source.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int sourceStride1 = source.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int sourceStride2 = source.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int sourceStride3 = source.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
            double[] targetData = InputData;
            // The innermost loop runs over the first dimension, the one with stride 1 in
            // InputData, so the target is written in buffer order.
            for (int third = 0; third < extent3; third++)
            {
                for (int second = 0; second < extent2; second++)
                {
                    for (int first = 0; first < extent1; first++)
                    {
                        targetData[targetOffset + third * targetStride3 + second * targetStride2 + first * targetStride1] = sourceData[sourceOffset + third * sourceStride3 + second * sourceStride2 + first * sourceStride1];
                    }
                }
            }

            if (Debugging.Debugging.Debug)
            {
                ShowState("ReverseConfidencePolarity", ref ReverseConfidencePolarity);
                ShowState("HighValue", ref HighValue);
                ShowState("LowValue", ref LowValue);
                ShowState("NumberOfNormalCases", ref NumberOfNormalCases);
                ShowState("NumberOfAbnormalCases", ref NumberOfAbnormalCases);
                ShowState("NumberOfTreatments", ref NumberOfTreatments);
                ShowState("NumberOfReaders", ref NumberOfReaders);
                ShowState("NumberOfCases", ref NumberOfCases);
                ShowState("NumberOfCategories", ref NumberOfCategories);
            }
        }

        /// <summary>
        /// Passes a label and an integer by reference to Debugging.DisplayStateInt, using the
        /// label's byte count as its character length.
        /// </summary>
        private static void ShowState(string name, ref int value) {
            byte[] nameBytes = Character.GetBytes(name);
            Debugging.Debugging.DisplayStateInt(nameBytes, ref value, new FortranVariableDescriptor(0, 0, nameBytes.Length));
        }

        /// <summary>
        /// Maps 1-based subscripts to a buffer position: the start position, plus each subscript
        /// times its stride, minus each lower bound times its stride. With 2 treatments, 3 readers
        /// and 4 cases the strides are 1, 2 and 6 and every lower bound is 1, so (2, 3, 4) gives 0
        /// + (2 + 6 + 24) − (1 + 2 + 6) = 23 for a start of 0, the last of 24 slots. It reads three
        /// dimensions, so it suits only the three-dimensional descriptors.
        /// </summary>
        private static int ElementIndex(FortranVariableDescriptor descriptor, int first, int second, int third) {
            int stride1 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int stride2 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int stride3 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
            return descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) + (first * stride1 + second * stride2 + third * stride3) - (stride1 * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + stride2 * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + stride3 * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3));
        }

        /// <summary>
        /// Builds the four output names from the base name, the analysis type, the methodology and
        /// the pseudo-value scaling, opens each on its own unit, then stores directory plus name in
        /// Globals. It depends on baseLabel and Globals.pathName from ProcessFile and replaces the
        /// fileLabel, extension included, that ProcessFile built.
        /// </summary>
        public static void OpenOutputFiles() {
            string analysisTag;

            // set up the file names
            byte[] trimmedBase = new byte[124];
            int trimmedBaseLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedBase, ref trimmedBaseLength, baseLabel, 0, 124);
            // fileLabel is reset to the trimmed base without extension, padded to 128 bytes.
            Character.CopyOverlapping(fileLabel, 0, 128, trimmedBase, 0, trimmedBaseLength);

            // An analysisType outside 0 to 4 leaves analysisTag null. fileLabel then keeps only
            // the base, and the four labels keep their earlier contents when they are opened.
            switch (ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType) {
                case 0:
                    analysisTag = " area";
                    break;
                case 1:
                    analysisTag = " sens";
                    break;
                case 2:
                    analysisTag = " spec";
                    break;
                case 3:
                    analysisTag = " pa_fp";
                    break;
                case 4:
                    analysisTag = " pa_tp";
                    break;
                default:
                    analysisTag = null;
                    break;
            }

            if (analysisTag != null) {
                // A methodology outside 0 to 4 adds no tag.
                switch (ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology) {
                    case 3:
                        AppendToFileLabel(" rscore");
                        break;
                    case 1:
                        AppendToFileLabel(" proproc");
                        break;
                    case 2:
                        AppendToFileLabel(" cbm");
                        break;
                    case 4:
                        AppendToFileLabel(" bigamma");
                        break;
                    case 0:
                        AppendToFileLabel(" trap");
                        break;
                }
                // Example: base "study", methodology 0 and normalizePseudo true give "study trap
                // norm"; with analysisType 0 the pseudo label then becomes "study trap norm area
                // pseudo.csv".
                if (Constants.Constants.normalizePseudo) {
                    AppendToFileLabel(" norm");
                } else {
                    AppendToFileLabel(" raw");
                }
                // Each label is fileLabel plus the analysis tag, a role word and an extension; the
                // pseudo, pooled and plot files get .csv and the ANOVA file .txt.
                SetOutputLabel(pseudoLabel, analysisTag + " pseudo", ".csv");
                SetOutputLabel(anovaLabel, analysisTag + " anova", ".txt");
                SetOutputLabel(pooledLabel, analysisTag + " pooled", ".csv");
                SetOutputLabel(plotLabel, analysisTag + " plot", ".csv");
            }

            // Each file gets its own unit: pseudo 17, ANOVA 16, pooled 19 and plot 20. The two
            // trailing numbers go to the runtime with the NEW open and the overwrite open.
            OpenOutputFile(pseudoLabel, 17, "txt files (*.txt)|*.txt|All files (*.*)|*.*", 618, 633);
            OpenOutputFile(anovaLabel, 16, "txt files (*.txt)|*.txt|All files (*.*)|*.*", 670, 685);
            OpenOutputFile(pooledLabel, 19, "csv files (*.csv)|*.csv|All files (*.*)|*.*", 721, 736);
            OpenOutputFile(plotLabel, 20, "csv files (*.csv)|*.csv|All files (*.*)|*.*", 771, 786);

            // Runs after the opens, so a name changed in the save dialog is the one stored. Each
            // Globals name is 256 bytes: the directory plus the label, or the label alone when it
            // is a full path.
            AppendLabelToPath(Globals.Globals.pseudoName, pseudoLabel);
            AppendLabelToPath(Globals.Globals.pooledName, pooledLabel);
            AppendLabelToPath(Globals.Globals.anovaName, anovaLabel);
            AppendLabelToPath(Globals.Globals.plotName, plotLabel);
        }

        /// <summary>
        /// Appends suffix right after the trimmed fileLabel, so "study" and " trap" give "study
        /// trap". Trimming first keeps the blank padding from landing between the parts.
        /// </summary>
        private static void AppendToFileLabel(string suffix) {
            byte[] trimmed = new byte[128];
            int trimmedLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmed, ref trimmedLength, fileLabel, 0, 128);
            byte[] joined = new byte[128];
            int used = Math.Min(128, trimmedLength);
            Character.CopyOverlapping(joined, 0, used, trimmed, 0, used);
            byte[] suffixBytes = Character.GetBytes(suffix);
            // Whatever of the suffix does not fit in the 128 bytes left after the current text is
            // not kept. CopyOverlapping pads or cuts to the destination length.
            Character.CopyOverlapping(joined, used, 128 - used, suffixBytes, 0, suffixBytes.Length);
            Character.CopyOverlapping(fileLabel, 0, 128, joined, 0, 128);
        }

        /// <summary>
        /// Writes the trimmed fileLabel, then tag, then extension into label, all within 128 bytes.
        /// The tag is cut to the space left, and the extension fills or is cut to whatever remains
        /// after it, so a long base can lose part or all of the extension.
        /// </summary>
        private static void SetOutputLabel(byte[] label, string tag, string extension) {
            byte[] trimmed = new byte[128];
            int trimmedLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmed, ref trimmedLength, fileLabel, 0, 128);
            int used = Math.Min(128, trimmedLength);
            Character.CopyOverlapping(label, 0, used, trimmed, 0, used);
            int remaining = 128 - used;
            byte[] tagBytes = Character.GetBytes(tag);
            // With 110 bytes used and a 12-byte tag, all 12 bytes fit and 6 remain, so the 4-byte
            // extension is written and 2 blanks pad the rest.
            int tagLength = Math.Min(remaining, tagBytes.Length);
            Character.CopyOverlapping(label, used, tagLength, tagBytes, 0, tagLength);
            byte[] extensionBytes = Character.GetBytes(extension);
            Character.CopyOverlapping(label, used + tagLength, remaining - tagLength, extensionBytes, 0, extensionBytes.Length);
        }

        /// <summary>
        /// Writes a full output name into a 256-byte Globals field from the trimmed directory in
        /// Globals.pathName and the trimmed label.
        /// </summary>
        private static void AppendLabelToPath(byte[] target, byte[] label) {
            byte[] trimmedPath = new byte[256];
            int trimmedPathLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedPath, ref trimmedPathLength, Globals.Globals.pathName, 0, 256);
            byte[] trimmedLabel = new byte[128];
            int trimmedLabelLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedLabel, ref trimmedLabelLength, label, 0, 128);
            // A full path chosen in the save dialog is the full name as it stands.
            int used = System.IO.Path.IsPathRooted(Character.GetString(trimmedLabel, 0, trimmedLabelLength)) ? 0 : Math.Min(256, trimmedPathLength);
            Character.CopyOverlapping(target, 0, used, trimmedPath, 0, used);
            // Otherwise the full name is the directory path immediately followed by the label.
            // pathName is expected to already end in a separator.
            Character.CopyOverlapping(target, used, 256 - used, trimmedLabel, 0, trimmedLabelLength);
        }

        /// <summary>
        /// Keeps trying until unit is open on label. It first opens as a new file; if that fails,
        /// it asks whether to overwrite. Yes reopens the same name without the NEW status, and no
        /// switches to a save dialog on every later pass. label is updated in place, so the
        /// caller's label ends up holding the name finally used.
        /// </summary>
        private static void OpenOutputFile(byte[] label, int unit, string filter, int newFileLine, int overwriteLine) {
            bool keepTrying = true;
            bool askForName = false;
            while (keepTrying) {
                if (askForName) {
                    // prompt the user for another file name
                    SaveFileDialog saveFileDialog = new SaveFileDialog();
                    saveFileDialog.Filter = filter;
                    // FilterIndex is 1-based, so 2 preselects the "All files" entry of each filter
                    // passed here.
                    saveFileDialog.FilterIndex = 2;
                    saveFileDialog.RestoreDirectory = true;
                    // If the dialog is cancelled, the label stays the same, the NEW open fails
                    // again, and the overwrite question repeats. The loop only ends once the unit
                    // is open.
                    if (saveFileDialog.ShowDialog() == DialogResult.OK) {
                        string chosenName = saveFileDialog.FileName;
                        byte[] chosenBytes = Character.GetBytes(chosenName);
                        byte[] padded = new byte[128];
                        // The chosen name passes through a 128-byte buffer, so a longer path is
                        // cut to 128 bytes.
                        Character.CopyOverlapping(padded, 0, 128, chosenBytes, 0, chosenName.Length);
                        Character.CopyOverlapping(label, 0, 128, padded, 0, 128);
                    }
                    saveFileDialog.Dispose();
                    saveFileDialog = null;
                }

                //check whether or not file can be opened as a new file
                byte[] name = new byte[128];
                Character.CopyOverlapping(name, 0, 128, label, 0, 128);
                int fileStatus = 0;
                // A NEW open fails when the file exists, and any other open failure also leads to
                // the overwrite question.
                OpenFortranUnit(newFileLine, 32768, unit, ref fileStatus, Character.GetBytes("NEW"), name, null);
                if (fileStatus == 0) {
                    // if the file doesn't exist, break out of the loop
                    keepTrying = false;
                } else {
                    //if the file exists, check to see if the user wants to overwrite it
                    bool overWrite = false;
                    PromptForOverwrite(label, ref overWrite, new FortranVariableDescriptor(0, 0, 128));
                    if (overWrite) {
                        byte[] overwriteName = new byte[128];
                        Character.CopyOverlapping(overwriteName, 0, 128, label, 0, 128);
                        int overwriteStatus = 0;
                        // If the overwrite open fails too, the loop asks again.
                        OpenFortranUnit(overwriteLine, 0, unit, ref overwriteStatus, null, overwriteName, null);
                        keepTrying = overwriteStatus != 0;
                    } else {
                        // Nothing resets askForName, so once set every later pass shows the dialog
                        // first.
                        askForName = true;
                    }
                }
            }
        }

        /// <summary>
        /// Issues a Fortran OPEN on unit, giving only the status, file name and form; every other
        /// specifier is passed as null or as a zeroed placeholder. ioStatus receives the result,
        /// which the callers treat as success only when it is 0.
        /// </summary>
        private static void OpenFortranUnit(int sourceLine, int openFlags, int unit, ref int ioStatus, byte[] status, byte[] name, byte[] form) {
            byte[] none = null;
            long openInfo1 = 0;
            long openInfo2 = 0;
            bool openFlag1 = false;
            long openInfo3 = 0;
            bool openFlag2 = false;
            bool openFlag3 = false;
            long openInfo4 = 0;
            long openInfo5 = 0;
            long openInfo6 = 0;
            Pelvitia.Fortran.IO.OpenClose.jwe_iocf((byte)0, 0, sourceLine, openFlags, unit, ref ioStatus, status, none, ref openInfo1, none, name, none, form, none, none, none, none, ref openInfo2, none, none, ref openFlag1, ref openInfo3, ref openFlag2, none, none, ref openFlag3, ref openInfo4, none, none, ref openInfo5, none, none, none, ref openInfo6, none, (byte)104);
        }

        /// <summary>
        /// Formats a message naming the file into a 255-byte buffer, using a format built at run
        /// time. It shows the message in a Yes/No warning box titled "Overwrite File?" and sets
        /// overWrite to the answer. The name is read from FileName at the descriptor's start and
        /// length, and its trimmed length picks the edit descriptor.
        /// </summary>
        public static void PromptForOverwrite(byte[] FileName, ref bool overWrite, FortranVariableDescriptor fileNameDescriptor) {
            int nameOffset = fileNameDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int nameLength = fileNameDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
            byte[] promptText = new byte[255];
            // Trailing blanks are not counted, so the length reflects only the name inside the
            // padded 128-byte label.
            int trimmedLength = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(FileName, nameOffset, nameLength);

            // format: (" " A<n> " already exists. Do you want to overwrite it?" )
            byte[] format = new byte[57];
            // The format is 57 bytes: 4 for the opening, 4 for the edit descriptor and 49 for the
            // closing text.
            Character.CopyOverlapping(format, 0, 4, Character.GetBytes("(\" \""), 0, 4);
            // The 4-byte edit descriptor is the entry at offset trimmedLength × 4 in AFMT, so AFMT
            // needs an entry for every trimmed length that can occur.
            Character.CopyOverlapping(format, 4, 4, AIF_Format.AIF_Format.AFMT, trimmedLength * 4, 4);
            Character.CopyOverlapping(format, 8, 49, Character.GetBytes("\" already exists. Do you want to overwrite it?\" )"), 0, 49);

            //ask the user if they want to overwrite the file
            int ioState = 0;
            long ioPosition = 0;
            long ioRecord = 0;
            byte[] noBuffer = null;
            // Formats the prompt into the 255-byte promptText through an internal write. A
            // trimmed name plus the fixed text longer than that is cut off.
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)32, (byte)1, (byte)2, (object)promptText, (byte)3, format, 0, 830, 0, ref ioState, 0L, ref ioPosition, noBuffer, ref ioRecord, 0L, 0L, 255, 0L, 57);
            // Writes FileName from its offset over its full length as the one item; the next call
            // ends the write.
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)96, (byte)17, false, FileName, (long)nameOffset, 0L, nameLength, ref ioState, ref ioPosition, ref ioRecord);
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)0, ref ioState, ref ioPosition, ref ioRecord);

            bool answer = false;
            // The title is 15 bytes, the length its descriptor gives.
            FortranMessageBox.FortranMessageBox.DisplayYesNoWarningBox(promptText, Character.GetBytes("Overwrite File?"), ref answer, new FortranVariableDescriptor(0, 0, 255), new FortranVariableDescriptor(0, 0, 15));
            if (answer) {
                overWrite = true;
            } else {
                overWrite = false;
            }
        }

        /// <summary>
        /// Treats the whole array as the name, starting at offset 0.
        /// </summary>
        public static void PromptForOverwrite(byte[] FileName, ref bool overWrite)  {PromptForOverwrite(FileName, ref overWrite, new FortranVariableDescriptor(0,0,FileName.Length));}

        /// <summary>
        /// Allocates every array from the current counts, each only while it is still null, in a
        /// fixed chain. The first array found already allocated sets err to 1001, skips the rest
        /// and leads to the stop below; err becomes 0 only once Param2 is allocated. Negative
        /// counts are clamped to zero, giving empty arrays. Three-dimensional arrays hold
        /// treatments × readers × cases, one-dimensional arrays hold cases, two-dimensional arrays
        /// hold treatments × readers, and CategoryNames holds 101.
        /// </summary>
        public static void AllocateArrays() {
            int err;

            if (InputData!=null) {
                err = 1001;
            } else {
                int inputTreatments = Math.Max((NumberOfTreatments), 0);
                int inputReaders = Math.Max((NumberOfReaders), 0);
                // For 2 treatments, 3 readers and 4 cases this is 4 × 6 = 24 values.
                InputData = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((NumberOfCases), 0) * Math.Max((inputTreatments * inputReaders), 0));
                MRMC_Input._FVD_for_InputData = new FortranVariableDescriptor(3,0,0);
                // The descriptor receives the raw counts as bounds, so its bounds agree with the
                // clamped size only for counts of zero or more.
                MRMC_Input._FVD_for_InputData.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,inputTreatments,1,NumberOfCases,NumberOfCases,inputTreatments * inputReaders);
                if (Ratings!=null) {
                    err = 1001;
                } else {
                    int ratingsCases = Math.Max((NumberOfCases), 0);
                    Ratings = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((1 * ratingsCases), 0));
                    MRMC_Input._FVD_for_Ratings = new FortranVariableDescriptor(1,0,0);
                    MRMC_Input._FVD_for_Ratings.SetInfoDirect(1,NumberOfCases,NumberOfCases,1);
                    if (CollapsedData!=null) {
                        err = 1001;
                    } else {
                        int collapsedTreatments = Math.Max((NumberOfTreatments), 0);
                        int collapsedReaders = Math.Max((NumberOfReaders), 0);
                        int collapsedCases = Math.Max((NumberOfCases), 0);
                        CollapsedData = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((collapsedCases), 0) * Math.Max((collapsedTreatments * collapsedReaders), 0));
                        MRMC_Input._FVD_for_CollapsedData = new FortranVariableDescriptor(3,0,0);
                        MRMC_Input._FVD_for_CollapsedData.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,collapsedTreatments,1,NumberOfCases,NumberOfCases,collapsedTreatments * collapsedReaders);
                        if (RecategorizedData!=null) {
                            err = 1001;
                        } else {
                            int recategorizedTreatments = Math.Max((NumberOfTreatments), 0);
                            int recategorizedReaders = Math.Max((NumberOfReaders), 0);
                            int recategorizedCases = Math.Max((NumberOfCases), 0);
                            RecategorizedData = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((recategorizedCases), 0) * Math.Max((recategorizedTreatments * recategorizedReaders), 0));
                            MRMC_Input._FVD_for_RecategorizedData = new FortranVariableDescriptor(3,0,0);
                            MRMC_Input._FVD_for_RecategorizedData.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,recategorizedTreatments,1,NumberOfCases,NumberOfCases,recategorizedTreatments * recategorizedReaders);
                            if (PseudoValueData!=null) {
                                err = 1001;
                            } else {
                                int pseudoValueDataTreatments = Math.Max((NumberOfTreatments), 0);
                                int pseudoValueDataReaders = Math.Max((NumberOfReaders), 0);
                                int pseudoValueDataCases = Math.Max((NumberOfCases), 0);
                                PseudoValueData = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((pseudoValueDataCases), 0) * Math.Max((pseudoValueDataTreatments * pseudoValueDataReaders), 0));
                                MRMC_Input._FVD_for_PseudoValueData = new FortranVariableDescriptor(3,0,0);
                                MRMC_Input._FVD_for_PseudoValueData.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,pseudoValueDataTreatments,1,NumberOfCases,NumberOfCases,pseudoValueDataTreatments * pseudoValueDataReaders);
                                if (PseudoValues!=null) {
                                    err = 1001;
                                } else {
                                    int pseudoValuesCases = Math.Max((NumberOfCases), 0);
                                    PseudoValues = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((1 * pseudoValuesCases), 0));
                                    MRMC_Input._FVD_for_PseudoValues = new FortranVariableDescriptor(1,0,0);
                                    MRMC_Input._FVD_for_PseudoValues.SetInfoDirect(1,NumberOfCases,NumberOfCases,1);
                                    if (CategoryNames!=null) {
                                        err = 1001;
                                    } else {
                                        // The size is fixed at 101 and does not follow
                                        // NumberOfCategories.
                                        CategoryNames = (int[])Array.CreateInstance(typeof(System.Int32), 1 * 101);
                                        MRMC_Input._FVD_for_CategoryNames = new FortranVariableDescriptor(1,0,0);
                                        MRMC_Input._FVD_for_CategoryNames.SetInfoDirect(1,101,101,1);
                                        if (Pool_Results!=null) {
                                            err = 1001;
                                        } else {
                                            int poolTreatments = Math.Max((NumberOfTreatments), 0);
                                            int poolReaders = Math.Max((NumberOfReaders), 0);
                                            Pool_Results = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((poolTreatments * poolReaders), 0));
                                            MRMC_Input._FVD_for_Pool_Results = new FortranVariableDescriptor(2,0,0);
                                            MRMC_Input._FVD_for_Pool_Results.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,poolTreatments);
                                            if (InitialRatings!=null) {
                                                err = 1001;
                                            } else {
                                                int initialRatingsCases = Math.Max((NumberOfCases), 0);
                                                InitialRatings = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((1 * initialRatingsCases), 0));
                                                MRMC_Input._FVD_for_InitialRatings = new FortranVariableDescriptor(1,0,0);
                                                MRMC_Input._FVD_for_InitialRatings.SetInfoDirect(1,NumberOfCases,NumberOfCases,1);
                                                if (UsedNumberOfCategories!=null) {
                                                    err = 1001;
                                                } else {
                                                    int usedCategoriesTreatments = Math.Max((NumberOfTreatments), 0);
                                                    int usedCategoriesReaders = Math.Max((NumberOfReaders), 0);
                                                    UsedNumberOfCategories = (int[])Array.CreateInstance(typeof(System.Int32), Math.Max((usedCategoriesTreatments * usedCategoriesReaders), 0));
                                                    MRMC_Input._FVD_for_UsedNumberOfCategories = new FortranVariableDescriptor(2,0,0);
                                                    MRMC_Input._FVD_for_UsedNumberOfCategories.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,usedCategoriesTreatments);
                                                    if (RawPSVMeans!=null) {
                                                        err = 1001;
                                                    } else {
                                                        int rawMeansTreatments = Math.Max((NumberOfTreatments), 0);
                                                        int rawMeansReaders = Math.Max((NumberOfReaders), 0);
                                                        RawPSVMeans = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((rawMeansTreatments * rawMeansReaders), 0));
                                                        MRMC_Input._FVD_for_RawPSVMeans = new FortranVariableDescriptor(2,0,0);
                                                        MRMC_Input._FVD_for_RawPSVMeans.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,rawMeansTreatments);
                                                        if (AdjPSVMeans!=null) {
                                                            err = 1001;
                                                        } else {
                                                            int adjMeansTreatments = Math.Max((NumberOfTreatments), 0);
                                                            int adjMeansReaders = Math.Max((NumberOfReaders), 0);
                                                            AdjPSVMeans = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((adjMeansTreatments * adjMeansReaders), 0));
                                                            MRMC_Input._FVD_for_AdjPSVMeans = new FortranVariableDescriptor(2,0,0);
                                                            MRMC_Input._FVD_for_AdjPSVMeans.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,adjMeansTreatments);
                                                            if (Param1!=null) {
                                                                err = 1001;
                                                            } else {
                                                                int param1Treatments = Math.Max((NumberOfTreatments), 0);
                                                                int param1Readers = Math.Max((NumberOfReaders), 0);
                                                                Param1 = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((param1Treatments * param1Readers), 0));
                                                                MRMC_Input._FVD_for_Param1 = new FortranVariableDescriptor(2,0,0);
                                                                MRMC_Input._FVD_for_Param1.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,param1Treatments);
                                                                if (Param2!=null) {
                                                                    err = 1001;
                                                                } else {
                                                                    int param2Treatments = Math.Max((NumberOfTreatments), 0);
                                                                    int param2Readers = Math.Max((NumberOfReaders), 0);
                                                                    Param2 = (double[])Array.CreateInstance(typeof(System.Double), Math.Max((param2Treatments * param2Readers), 0));
                                                                    MRMC_Input._FVD_for_Param2 = new FortranVariableDescriptor(2,0,0);
                                                                    MRMC_Input._FVD_for_Param2.SetInfoDirect(1,NumberOfTreatments,NumberOfTreatments,1,1,NumberOfReaders,NumberOfReaders,param2Treatments);
                                                                    err = 0;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Also reached on a second call made without DeallocateInputArrays in between, because
            // InputData is then not null.
            if (err!=0) {
                // stop "ERR :NOT ENOUGH MEMORY TO ALLOCATE INPUT ARRAYS"
                Pelvitia.Fortran.IO.StopPause.Initialization();
                Pelvitia.Fortran.IO.StopPause.SetInfo_fix((byte)4, 0, 1315);
                Pelvitia.Fortran.IO.StopPause.SetInfo_variable(Character.GetBytes("ERR :NOT ENOUGH MEMORY TO ALLOCATE INPUT ARRAYS"));
                Pelvitia.Fortran.IO.Stop.jwe_xstp();
            }
            // Set after the stop call; DeallocateInputArrays checks it to decide whether to
            // release anything.
            inputAllocated = true;
        }

        /// <summary>
        /// Opens the LABMRMC file on read_list_input's input unit with status old and formatted
        /// form, parses its header into the four counts and reports the result. Parse statuses -1,
        /// -2 and -3 set inputFileError to 2, 3 and 4 and log a fatal line; status 0 sets 1. Each
        /// of these shows an error box and asks the application to exit. Status 1 logs err_msg, and
        /// any other value sets no error.
        /// </summary>
        public static void process_labmrmc_input(byte[] fileLabel, ref int num_rdr, ref int num_modalities, ref int num_normal_cases, ref int num_abnormal_cases, byte[] err_msg, FortranVariableDescriptor fileLabelDescriptor, FortranVariableDescriptor errorMessageDescriptor) {
            int fileLabelOffset = fileLabelDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int errorOffset = errorMessageDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int parseStatus = 0;

            io.io.connect_files();
            // open old LABMRMC file
            byte[] labFileName = new byte[128];
            // Takes 128 bytes of fileLabel starting at the descriptor's offset.
            Character.CopyOverlapping(labFileName, 0, 128, fileLabel, fileLabelOffset, 128);
            int fileStatus = 0;
            OpenFortranUnit(1380, 0, read_list_input.read_list_input.input_file, ref fileStatus, Character.GetBytes("old"), labFileName, Character.GetBytes("formatted"));

            read_list_input.read_list_input.parse_labmrmc_file(ref parseStatus, ref num_rdr, ref num_modalities, ref num_normal_cases, ref num_abnormal_cases, err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
            if (parseStatus==-1) {
                io.io.print_fatal_error_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
                inputFileError = 2;
                FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(err_msg, Character.GetBytes("LABMRMC File Error 1"), new FortranVariableDescriptor(0, errorOffset, 80), new FortranVariableDescriptor(0, 0, 20));
                // Application.Exit returns to the caller, which stops on inputFileError before
                // sizing any array from the counts the parser left.
                System.Windows.Forms.Application.Exit();
            } else if (parseStatus==-2) {
                io.io.print_fatal_error_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
                inputFileError = 3;
                FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(err_msg, Character.GetBytes("LABMRMC File Error 2"), new FortranVariableDescriptor(0, errorOffset, 80), new FortranVariableDescriptor(0, 0, 20));
                System.Windows.Forms.Application.Exit();
            } else if (parseStatus==-3) {
                io.io.print_fatal_error_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
                inputFileError = 4;
                FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(err_msg, Character.GetBytes("LABMRMC File Error 3"), new FortranVariableDescriptor(0, errorOffset, 80), new FortranVariableDescriptor(0, 0, 20));
                System.Windows.Forms.Application.Exit();
            } else if (parseStatus==0) {
                // Status 0 is reported as an unknown file kind: err_msg followed by a fixed
                // 43-byte text makes up the 123-byte message.
                inputFileError = 1;
                byte[] message = new byte[123];
                Character.CopyOverlapping(message, 0, 80, err_msg, errorOffset, 80);
                Character.CopyOverlapping(message, 80, 43, Character.GetBytes(" Input file is of unknown kind: check file "), 0, 43);
                FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(message, Character.GetBytes("LABMRMC File Error 4"), new FortranVariableDescriptor(0, 0, 123), new FortranVariableDescriptor(0, 0, 20));
                System.Windows.Forms.Application.Exit();
            } else if (parseStatus==1) {
                io.io.print_log_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
            }
            // These two log lines run on every status, the error paths included.
            io.io.print_log_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
            io.io.print_log_line(err_msg, new FortranVariableDescriptor(0, errorOffset, 80));
        }

        /// <summary>
        /// Uses descriptors that start at offset 0.
        /// </summary>
        public static void process_labmrmc_input(byte[] fileLabel, ref int num_rdr, ref int num_modalities, ref int num_normal_cases, ref int num_abnormal_cases, byte[] err_msg)  {
            FortranVariableDescriptor fileLabelDescriptor = new FortranVariableDescriptor(0,0,0);
            FortranVariableDescriptor errorMessageDescriptor = new FortranVariableDescriptor(0,0,0);
            process_labmrmc_input(fileLabel, ref num_rdr, ref num_modalities, ref num_normal_cases, ref num_abnormal_cases, err_msg, fileLabelDescriptor, errorMessageDescriptor);
        }

        /// <summary>
        /// Scans InputData by treatment, then reader, then case, and stops at the first value equal
        /// to -1. It then sets inputError and sets inputFileError to 4, shows one error box and
        /// returns. With DebugInput on, each value is written to the debug unit before it is
        /// tested, and the closing line is written only when no -1 is found.
        /// </summary>
        public static void CheckInputData() {
            if (Debugging.Debugging.DebugInput) {
                WriteDebugText("Begin checking InputData ...", 1457);
            }
            for (int i = 1; i <= (NumberOfTreatments); i++) {
                for (int j = 1; j <= (NumberOfReaders); j++) {
                    for (int k = 1; k <= (NumberOfCases); k++) {
                        if (Debugging.Debugging.DebugInput) {
                            WriteDebugValue(InputData[ElementIndex(_FVD_for_InputData, i, j, k)], 1464);
                        }
                        if (InputData[ElementIndex(_FVD_for_InputData, i, j, k)]==-1d) {
                            inputError = true;
                            inputFileError = 4;
                            FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(Character.GetBytes("Incomplete or bad data specification in body of data!"), Character.GetBytes("Input File Error"), new FortranVariableDescriptor(0, 0, 53), new FortranVariableDescriptor(0, 0, 16));
                            return;
                        }
                    }
                }
            }
            if (Debugging.Debugging.DebugInput) {
                WriteDebugText("... finished checking InputData", 1477);
            }
        }

        /// <summary>
        /// Writes text as one list-directed record to Debugging.DebugUnit. A begin call names the
        /// unit and sourceLine, one character item follows at the text's byte length, and an end
        /// call closes the write.
        /// </summary>
        private static void WriteDebugText(string text, int sourceLine) {
            int ioState = 0;
            long ioPosition = 0;
            long ioRecord = 0;
            byte[] noBuffer = null;
            // list-directed write to the debug unit
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, (object)Debugging.Debugging.DebugUnit, (byte)1, noBuffer, 0, sourceLine, 0, ref ioState, 0L, ref ioPosition, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
            byte[] textBytes = Character.GetBytes(text);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, textBytes, 0L, 0L, textBytes.Length, ref ioState, ref ioPosition, ref ioRecord);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioPosition, ref ioRecord);
        }

        /// <summary>
        /// Does the same three-call write with a single 8-byte double item.
        /// </summary>
        private static void WriteDebugValue(double value, int sourceLine) {
            int ioState = 0;
            long ioPosition = 0;
            long ioRecord = 0;
            byte[] noBuffer = null;
            // list-directed write to the debug unit
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, (object)Debugging.Debugging.DebugUnit, (byte)1, noBuffer, 0, sourceLine, 0, ref ioState, 0L, ref ioPosition, noBuffer, ref ioRecord, 0L, 0L, 0, 0L, 0);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)10, false, ref value, 0L, 0L, 8, ref ioState, ref ioPosition, ref ioRecord);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref ioState, ref ioPosition, ref ioRecord);
        }

        /// <summary>
        /// Releases the arrays in allocation order while each release returns 0. The first array
        /// found already null gives 1003, skips the rest and leads to the stop. Descriptors keep
        /// their last contents. Afterwards inputAllocated is false and AllocateArrays can run
        /// again.
        /// </summary>
        public static void DeallocateInputArrays() {
            if (inputAllocated) {
                int err = ReleaseArray(ref InputData);
                if (err == 0) err = ReleaseArray(ref Ratings);
                if (err == 0) err = ReleaseArray(ref CollapsedData);
                if (err == 0) err = ReleaseArray(ref RecategorizedData);
                if (err == 0) err = ReleaseArray(ref PseudoValueData);
                if (err == 0) err = ReleaseArray(ref PseudoValues);
                if (err == 0) err = ReleaseArray(ref CategoryNames);
                if (err == 0) err = ReleaseArray(ref Pool_Results);
                if (err == 0) err = ReleaseArray(ref InitialRatings);
                if (err == 0) err = ReleaseArray(ref UsedNumberOfCategories);
                if (err == 0) err = ReleaseArray(ref RawPSVMeans);
                if (err == 0) err = ReleaseArray(ref AdjPSVMeans);
                if (err == 0) err = ReleaseArray(ref Param1);
                if (err == 0) err = ReleaseArray(ref Param2);
                if (err != 0) {
                    // stop "INPUT DEALLOCATION ERROR"
                    Pelvitia.Fortran.IO.StopPause.Initialization();
                    Pelvitia.Fortran.IO.StopPause.SetInfo_fix((byte)4, 0, 1502);
                    Pelvitia.Fortran.IO.StopPause.SetInfo_variable(Character.GetBytes("INPUT DEALLOCATION ERROR"));
                    Pelvitia.Fortran.IO.Stop.jwe_xstp();
                }
                inputAllocated = false;
            }
        }

        /// <summary>
        /// Returns 1003 for an array that is already null; otherwise it nulls the field passed by
        /// reference and returns 0. Other references to the same array stay valid.
        /// </summary>
        private static int ReleaseArray<T>(ref T[] array) {
            if (array == null) {
                return 1003;
            }
            array = null;
            return 0;
        }
    }
}
