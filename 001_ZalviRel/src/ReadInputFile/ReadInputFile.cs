/*
 * Reads one MRMC data file into shared module state and reports whether it passed validation. The
 * caller's file name is stored in FileNameData before MRMC_ALMEVIK_Input.GetData parses with the
 * extension label. CheckInputData then runs on the parsed state, and the module's inputFileError
 * is handed back through the caller's flag. A shorter overload builds default descriptors for
 * callers that pass only the name, label and flag.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace ReadInputFile;

[Class(ClassAttribute.ClassKind.Module)]
public sealed class ReadInputFile
{
    /// <summary>
    /// Loads the data file named in FileNameData, parses it through MRMC_ALMEVIK_Input, validates it,
    /// and reports the result through inputFileErrorFlag.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void ReadFile([OriginalType(OriginalTypeAttribute.FortranType.Character, 256), Argument(ArgumentAttribute.Intent.InOut)] byte[] fileName, [OriginalType(OriginalTypeAttribute.FortranType.Character, 4), Argument(ArgumentAttribute.Intent.InOut)] byte[] extLabel, [Argument(ArgumentAttribute.Intent.InOut)] ref int inputFileErrorFlag, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor fileNameDescriptor, [OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor extLabelDescriptor)
    {
        bool lengthCodewordNotFound = default;
        // The offsets locate the strings inside the caller's arrays. The file name is copied from
        // fileNameOffset, and extLabel reaches GetData through a 4-byte descriptor starting at
        // extLabelOffset.
        int fileNameOffset = fileNameDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int extLabelOffset = extLabelDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

        byte[] errorList = new byte[128];
        // The banners and field dump depend on DebugInput, a separate flag from the Debug switch
        // that CategorizeData checks.
        if (Debugging.Debugging.DebugInput)
        {
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes(@"***** Entering ReadInputFile *****"), new FortranVariableDescriptor(0, 0, 34));
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes(@" "), new FortranVariableDescriptor(0, 0, 1));
        }
        // Copies the caller's file name, from its descriptor offset, into the stored 256-byte
        // FileNameData.fileName, overwriting what was stored there.
        Pelvitia.Fortran.Character.CopyOverlapping(FileNameData.FileNameData.fileName, 0, 256, fileName, fileNameOffset, 256);
        // errorList is a 128-byte scratch buffer for the parser; its contents are not read here.
        MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input.GetData(extLabel, ref lengthCodewordNotFound, errorList, new FortranVariableDescriptor(0, extLabelOffset, 4), new FortranVariableDescriptor(0, 0, 128));
        // Dumps the DataFileRec fields after parsing and before validation, so they show what
        // GetData stored even if CheckInputData later rejects it. Each descriptor's third value is
        // the label length, for example 37 for the ReverseConfidencePolarity label.
        if (Debugging.Debugging.DebugInput)
        {
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%ReverseConfidencePolarity"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.ReverseConfidencePolarity, new FortranVariableDescriptor(0, 0, 37));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%HighValue"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.HighValue, new FortranVariableDescriptor(0, 0, 21));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%LowValue"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.LowValue, new FortranVariableDescriptor(0, 0, 20));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfNormalCases"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfNormalCases, new FortranVariableDescriptor(0, 0, 31));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfAbnormalCases"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfAbnormalCases, new FortranVariableDescriptor(0, 0, 33));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfTreatments"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfTreatments, new FortranVariableDescriptor(0, 0, 30));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfReaders"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfReaders, new FortranVariableDescriptor(0, 0, 27));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfCases"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCases, new FortranVariableDescriptor(0, 0, 25));
            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes($"DataFileRec%NumberOfCategories"), ref TypeDefsMRMC.TypeDefsMRMC.DataFileRec.NumberOfCategories, new FortranVariableDescriptor(0, 0, 30));
        }
        // Takes no arguments; it works on the module state that GetData filled and leaves its
        // verdict in inputFileError.
        MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input.CheckInputData();
        // Overwrites the caller's flag with the module value, so whatever value was passed in is
        // discarded.
        inputFileErrorFlag = MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input.inputFileError;
        if (Debugging.Debugging.DebugInput)
        {
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes(@" "), new FortranVariableDescriptor(0, 0, 1));
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes(@"***** Exiting ReadInputFile *****"), new FortranVariableDescriptor(0, 0, 33));
        }
        errorList = null;
    }

    /// <summary>
    /// For callers without descriptors, both descriptors are built as (0, 0, 0), and the full form
    /// takes its start offsets from them.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void ReadFile([Argument(ArgumentAttribute.Intent.InOut), OriginalType(OriginalTypeAttribute.FortranType.Character, 256)] byte[] fileName, [Argument(ArgumentAttribute.Intent.InOut), OriginalType(OriginalTypeAttribute.FortranType.Character, 4)] byte[] extLabel, [Argument(ArgumentAttribute.Intent.InOut)] ref int inputFileErrorFlag)
    {
        FortranVariableDescriptor fileNameDescriptor = new FortranVariableDescriptor(0, 0, 0);
        FortranVariableDescriptor extLabelDescriptor = new FortranVariableDescriptor(0, 0, 0);
        ReadFile(fileName, extLabel, ref inputFileErrorFlag, fileNameDescriptor, extLabelDescriptor);
    }
}
