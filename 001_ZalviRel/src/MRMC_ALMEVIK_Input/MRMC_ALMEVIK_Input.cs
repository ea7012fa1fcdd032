/*
 * Keeps the treatment, reader and case counts and a flattened three-dimensional array of input
 * values in static fields that every method here shares. AllocateMIPLarrays sizes InputData from
 * the counts and builds the descriptor that CheckInputData and the end of GetData read, so it has
 * to run before they do. GetData picks a delimiter from the extension label and passes each line
 * of the named data file to ParseData. It then writes the final parse line into the caller's error
 * buffer and copies the array and counts into DataFileRec. CheckInputData scans every entry for
 * the -1 marker, and DeallocateMIPLarrays drops the array and clears the allocated flag.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;


namespace MRMC_ALMEVIK_Input
{
    [Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Public, false, new byte[] { }, new string[] { }, BaseClassName = "Object")]
    [Use("System", 1, false, new byte[] { }, new string[] { }, new string[] { })]
    public sealed partial class MRMC_ALMEVIK_Input
    {
        public static int ReverseConfidencePolarity; 
        public static int HighValue; 
        public static int LowValue; 
        public static int NumberOfNormalCases; 
        public static int NumberOfAbnormalCases; 
        public static int NumberOfTreatments; 
        public static int NumberOfReaders; 
        public static int NumberOfCases; 
        public static int NumberOfCategories;
        // Values are stored flat with treatment varying fastest, then reader, then case, as the
        // strides built in AllocateMIPLarrays show; null means no array has been allocated yet.
        [Target]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 3)]
        public static double[] InputData;
        // Set to true by CheckInputData, with inputFileError set to 4, when an entry still holds
        // -1.
        public static bool inputError;
        public static int inputFileError;
        internal static int T;
        internal static int R;
        internal static int C;
        [Pointer]
        internal static string DelimiterString;
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1)]
        [Pointer]
        internal static string[] TokenStrings;
        [OriginalType(OriginalTypeAttribute.FortranType.Other)]
        [Pointer]
        internal static Exception exception;
        // Set to true at the end of AllocateMIPLarrays and back to false in DeallocateMIPLarrays,
        // which does nothing while it is false.
        public static bool almevikAllocated;
        // parse file constants
        internal const int COMMENT_LINE = 0;
        internal const int DATA_LINE = 1;
        internal const int STRING_LINE = 2;

        #region Fortran declared shared variables descriptors
        // Bounds, extents and strides for InputData; AllocateMIPLarrays builds it, and
        // CheckInputData and GetData read it to turn subscripts into flat indexes.
        [OriginalType(OriginalTypeAttribute.FortranType.Other)]
        public static FortranVariableDescriptor _FVD_for_InputData;
        [OriginalType(OriginalTypeAttribute.FortranType.Other)]
        internal static FortranVariableDescriptor _FVD_for_DelimiterString;
        [OriginalType(OriginalTypeAttribute.FortranType.Other)]
        internal static FortranVariableDescriptor _FVD_for_TokenStrings;
        [OriginalType(OriginalTypeAttribute.FortranType.Other)]
        internal static FortranVariableDescriptor _FVD_for_exception;
        #endregion

        [Procedure(false, false, false, true)]
        static MRMC_ALMEVIK_Input()
        {
            // AllocateMIPLarrays tests InputData against null to decide whether an array already
            // exists, so it must start out null.
            InputData = null;
        }
        [Procedure(false, false, false, true)]
        public static void GetData(
            [Argument(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character, 4)] byte[] extLabel,
            [Argument(ArgumentAttribute.Intent.In)] ref bool parseError, // : by reference
            [OriginalType(OriginalTypeAttribute.FortranType.Character, 128)][Argument(ArgumentAttribute.Intent.In)] byte[] errorList)
        {
            // Zero descriptors stand in for plain buffers, and the call is forwarded to the
            // overload that takes descriptors.
            FortranVariableDescriptor extLabelDescriptor = new FortranVariableDescriptor(0, 0, 0);
            FortranVariableDescriptor errorListDescriptor = new FortranVariableDescriptor(0, 0, 0);
            GetData(extLabel, ref parseError, errorList, extLabelDescriptor, errorListDescriptor);
        }
        [Procedure(false, false, false, true)]
        public static void GetData(
            [Argument(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Character, 4)] byte[] extLabel,
            [Argument(ArgumentAttribute.Intent.In)] ref bool parseError, // : by reference
            [OriginalType(OriginalTypeAttribute.FortranType.Character, 128)][Argument(ArgumentAttribute.Intent.In)] byte[] errorList
            , [Argument(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Other)] FortranVariableDescriptor extLabelDescriptor
            , [Argument(ArgumentAttribute.Intent.In)][OriginalType(OriginalTypeAttribute.FortranType.Other)] FortranVariableDescriptor errorListDescriptor)
        {
            // Both buffers may start part way into their byte arrays, so every later read of
            // extLabel or write into errorList is offset by these start positions.
            int extLabelStart = extLabelDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int errorListStart = errorListDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            if (Debugging.Debugging.DebugInput)
            {
                Debugging.Debugging.DisplayStateText(Character.GetBytes("extLabel"), extLabel, new FortranVariableDescriptor(0, 0, 8), new FortranVariableDescriptor(0, extLabelStart, 4));
            }
            // Exactly four characters from extLabelStart are compared, so only a label matching
            // ".csv" selects a comma; any other label, such as ".txt", falls through to a space.
            if (Character.Compare(extLabel, extLabelStart, 4, Character.GetBytes(".csv"), 0, 4) == 0)
            {
                DelimiterString = ",";
                if (Debugging.Debugging.DebugInput)
                {
                    Debugging.Debugging.DisplayStateMsg(Character.GetBytes("Set delimiter as comma."), new FortranVariableDescriptor(0, 0, 23));
                }
            }
            else
            {
                DelimiterString = " ";
                if (Debugging.Debugging.DebugInput)
                {
                    Debugging.Debugging.DisplayStateMsg(Character.GetBytes("Set delimiter as space."), new FortranVariableDescriptor(0, 0, 23));
                }
            }
            // default is to not have error
            parseError = false;
            // These counters start at 1 and are passed by reference, so ParseData can carry them
            // from one line to the next; the value parseLine holds after the loop is the one
            // written to errorList.
            int parseLine = 1;
            int fileLine = 1;
            int dataLine = 1;
            LowValue = 1;
            // read data from file
            System.IO.StreamReader file = System.IO.File.OpenText(Character.GetString(FileNameData.FileNameData.fileName, 0, 256).TrimEnd());
            string fileStr = file.ReadLine();
            FortranVariableDescriptor fileStrDescriptor = new FortranVariableDescriptor(0, 0, 0);
            try
            {
                for (; ; )
                {
                    // ReadLine returns null at end of file, so an empty file skips ParseData
                    // altogether and leaves every count as it was.
                    if (fileStr == null) break; // EOF value
                    ParseData(ref fileStr, ref parseLine, ref fileLine, ref dataLine, ref fileStrDescriptor);
                    fileStr = file.ReadLine();
                    // A new descriptor is built for each line because ParseData receives it by
                    // reference and may change it while handling the previous line.
                    fileStrDescriptor = new FortranVariableDescriptor(0, 0, 0);
                } // do while loop ends when equal to EOF
            }
            catch
            {
                // An exception raised while parsing closes the file before it goes on.
                file.Close();
                // The bare throw rethrows the same exception with its stack intact, so the
                // error-list write and the DataFileRec copy below never run after a parse failure.
                throw;
            }

            // internal write of the parse line into the error list
            int ioStatus = 0;
            long ioRecord = 0L;
            long ioHandle = 0L;
            byte[] ioBuffer = null;
            // This starts an internal write into errorList: 128 characters from errorListStart,
            // with the format supplied as the encoded byte string.
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)32, (byte)1, (byte)2, errorList, (byte)0, Character.GetBytes("\u0001 \0\u000CparseLine = \u0006\u0004\u0004"), 0, 128, 0, ref ioStatus, 0L, ref ioRecord, ioBuffer, ref ioHandle, (long)errorListStart, 0L, 128, 0L, 19);
            int parseLineValue = parseLine;
            // parseLine is copied to a local because the write takes its item by reference, and
            // the caller's counter should not be touched.
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)96, (byte)3, false, ref parseLineValue, 0L, 0L, 4, ref ioStatus, ref ioRecord, ref ioHandle);
            // This call ends the internal write, which is opened, fed one item and closed as a
            // set.
            Pelvitia.Fortran.IO.InternalFile.jwe_iinf((byte)0, ref ioStatus, ref ioRecord, ref ioHandle);
            // On the normal path the file is closed here, after the parse line is written.
            file.Close();

            // transfer input matrix data to the data file record
            double[] inputData = InputData;
            // DataFileRec is given the same array reference, not a copy, so later changes to
            // elements of InputData also show through DataFileRec.InputData.
            FortranVariableDescriptor inputDataDescriptor = _FVD_for_InputData;
            int stride1 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int stride2 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int stride3 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
            int extent1 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
            int extent2 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Sizes, 2);
            int extent3 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Sizes, 3);
            int lbound1 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1);
            int ubound1 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 1);
            int lbound2 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2);
            int ubound2 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 2);
            int lbound3 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3);
            int ubound3 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Uppers, 3);
            // A rank-3 descriptor with the same start subscript is built and then filled with the
            // same bounds, extents and strides, so DataFileRec indexes the shared array the same
            // way.
            FortranVariableDescriptor dataFileDescriptor = new FortranVariableDescriptor(3, inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), 0);
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec._FVD_for_InputData = dataFileDescriptor;
            dataFileDescriptor.SetInfoDirect(lbound1, ubound1, extent1, stride1, lbound2, ubound2, extent2, stride2, lbound3, ubound3, extent3, stride3);
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.InputData = inputData;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.LowValue = LowValue;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCategories = NumberOfCategories;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.HighValue = HighValue;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.ReverseConfidencePolarity = ReverseConfidencePolarity;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfNormalCases = NumberOfNormalCases;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfAbnormalCases = NumberOfAbnormalCases;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfTreatments = NumberOfTreatments;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfReaders = NumberOfReaders;
            TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCases = NumberOfCases;
        }
        [Procedure(false, false, false, true)]
        public static void ParseData(
            [Argument(ArgumentAttribute.Intent.In)][Pointer] ref string input,
            [Argument(ArgumentAttribute.Intent.In)] ref int parseLine, // : by reference
            [Argument(ArgumentAttribute.Intent.In)] ref int fileLine, // : by reference
            [Argument(ArgumentAttribute.Intent.In)] ref int dataLine) // : by reference
        {
            FortranVariableDescriptor inputDescriptor = new FortranVariableDescriptor(0, 0, 0);
            // The descriptor argument is a new empty one, which suits callers that pass an
            // ordinary string.
            ParseData(ref input, ref parseLine, ref fileLine, ref dataLine, ref inputDescriptor);
        }
        [Procedure(false, false, false, true)]
        public static void CheckInputData()
        {
            // list-directed output state
            byte[] noName = null;
            // Separate status, record and handle values are kept for each of the three debug
            // writes (begin, each entry, end), so each write has its own state.
            int beginStatus = 0;
            long beginRecord = 0L, beginHandle = 0L;
            int entryStatus = 0;
            long entryRecord = 0L, entryHandle = 0L;
            int endStatus = 0;
            long endRecord = 0L, endHandle = 0L;
            if (Debugging.Debugging.DebugInput)
            {
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, Debugging.Debugging.DebugUnit, (byte)1, noName, 0, 594, 0, ref beginStatus, 0L, ref beginRecord, noName, ref beginHandle, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, Character.GetBytes("Begin checking InputData ..."), 0L, 0L, 28, ref beginStatus, ref beginRecord, ref beginHandle);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref beginStatus, ref beginRecord, ref beginHandle);
            }
            // check number of data entries
            for (int i = 1; i <= NumberOfTreatments; ++i)
            {
                for (int j = 1; j <= NumberOfReaders; ++j)
                {
                    for (int k = 1; k <= NumberOfCases; ++k)
                    {
                        double[] inputData = InputData;
                        FortranVariableDescriptor inputDataDescriptor = _FVD_for_InputData;
                        int stride1 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                        int stride2 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
                        int stride3 = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
                        // This is the start subscript plus the sum of subscript times stride, less
                        // the offset of the lower bounds. For example, with 2 treatments, 3
                        // readers and 4 cases the strides are 1, 2 and 6. Then (2,3,4) gives
                        // (2+6+24) - (1+2+6) = 23 past the start, the last of the 24 slots.
                        int index = inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1)
                            + (i * stride1 + j * stride2 + k * stride3)
                            - (stride1 * inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1)
                            + stride2 * inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2)
                            + stride3 * inputDataDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3));
                        if (Debugging.Debugging.DebugInput)
                        {
                            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, Debugging.Debugging.DebugUnit, (byte)1, noName, 0, 601, 0, ref entryStatus, 0L, ref entryRecord, noName, ref entryHandle, 0L, 0L, 0, 0L, 0);
                            double entryValue = inputData[index];
                            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)10, false, ref entryValue, 0L, 0L, 8, ref entryStatus, ref entryRecord, ref entryHandle);
                            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref entryStatus, ref entryRecord, ref entryHandle);
                        }
                        // An entry still equal to -1 counts as missing data; the check stops at
                        // the first one found.
                        if (inputData[index] == -1d)
                        {
                            inputError = true;
                            inputFileError = 4;
                            FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(
                                Character.GetBytes("Insufficient data for number of readers, treatments, and cases specified!"), Character.GetBytes("Input File Error"), new FortranVariableDescriptor(0, 0, 73), new FortranVariableDescriptor(0, 0, 16));
                            // This early return skips the closing debug message, so a debug log
                            // without "finished checking" means a missing entry was found.
                            return;
                        }
                    }
                }
            }
            if (Debugging.Debugging.DebugInput)
            {
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, Debugging.Debugging.DebugUnit, (byte)1, noName, 0, 614, 0, ref endStatus, 0L, ref endRecord, noName, ref endHandle, 0L, 0L, 0, 0L, 0);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, Character.GetBytes("... finished checking InputData"), 0L, 0L, 31, ref endStatus, ref endRecord, ref endHandle);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref endStatus, ref endRecord, ref endHandle);
            }
        }
        [Procedure(false, false, false, true)]
        public static void AllocateMIPLarrays()
        {
            int allocStatus;
            int R_dim;
            int T_dim;
            int C_dim;
            // first check if array is already allocated
            if (InputData != null)
            {
                // An array that already exists is not replaced; status 1001 leads to the stop
                // below.
                allocStatus = 1001;
            }
            else
            {
                T_dim = NumberOfTreatments;
                R_dim = NumberOfReaders;
                C_dim = NumberOfCases;
                // x & ~(x >> 31) clamps a negative count to 0 and leaves other values as they are.
                // For -3, the shift gives -1, its complement is 0, and the result is 0. For 5, the
                // shift gives 0, its complement is all ones, and the result is 5.
                int T_extent = T_dim & ~(T_dim >> 31);
                int R_extent = R_dim & ~(R_dim >> 31);
                int planeSize = T_extent * R_extent;
                int C_extent = C_dim & ~(C_dim >> 31);
                // The flat length is cases times treatments times readers, using the clamped
                // values, so a negative count gives an empty array instead of a negative length.
                InputData = new double[C_extent * planeSize];
                _FVD_for_InputData = new FortranVariableDescriptor(3, 0, 0);
                // Each dimension runs from 1 to its raw count, with strides 1, T_extent and
                // T_extent*R_extent. Treatments are therefore contiguous, then readers, then
                // cases, which is the layout CheckInputData's index arithmetic depends on.
                _FVD_for_InputData.SetInfoDirect(1, T_dim, T_dim, 1,
                    1, R_dim, R_dim, T_extent,
                    1, C_dim, C_dim, planeSize);

                allocStatus = 0;
            }

            // finalize
            if (allocStatus != 0)
            {
                // Any non-zero status sets up the stop information with this message and calls the
                // stop routine.
                Pelvitia.Fortran.IO.StopPause.Initialization();
                Pelvitia.Fortran.IO.StopPause.SetInfo_fix((byte)4, 0, 637);
                Pelvitia.Fortran.IO.StopPause.SetInfo_variable(Character.GetBytes("ERR :NOT ENOUGH MEMORY TO ALLOCATE INPUT ARRAYS"));
                Pelvitia.Fortran.IO.Stop.jwe_xstp();
            }
            // The flag is set on the path where the array has just been created.
            almevikAllocated = true;
        }
        [Procedure(false, false, false, true)]
        public static void DeallocateMIPLarrays()
        {
            // first check if array is already deallocated
            if (almevikAllocated)
            {
                // deallocate memory
                int deallocStatus = InputData == null ? 1003 : 0;
                if (deallocStatus == 0) InputData = null;
                // finalize
                if (deallocStatus != 0)
                {
                    Pelvitia.Fortran.IO.StopPause.Initialization();
                    Pelvitia.Fortran.IO.StopPause.SetInfo_fix((byte)4, 0, 660);
                    Pelvitia.Fortran.IO.StopPause.SetInfo_variable(Character.GetBytes("INPUT DEALLOCATION ERROR"));
                    Pelvitia.Fortran.IO.Stop.jwe_xstp();
                }
                // Clearing the flag means a second call does nothing, and the next
                // AllocateMIPLarrays finds InputData null and can allocate again.
                almevikAllocated = false;
            }
        }
    } // end of sealed class
} // end of namespace
