/*
 * Converts continuous case values in the shared MRMC_Input data into category numbers, one
 * treatment-reader pair at a time. When TypeOfInput is 1, each pair's values are copied out of
 * InputData, the shared Ratings array is cleared, and the native Categorize_ routine fills
 * Ratings. The results are then written back over the same InputData slots. The largest category
 * count across all pairs ends up in HighValue and NumberOfCategories.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace CategorizeContinuousData;

[Class(ClassAttribute.ClassKind.Module)]
public sealed class CategorizeContinuousData
{
    [Procedure(false, false, false, false)]
    public static void CategorizeData()
    {
        int numberOfCases;
        int maxCategories;
        int lowIndex;
        int nCase;
        int nTrt;
        int nRdr;
        int numTrt;
        int numRdr;
        int numCases;
        int j;
        int k;
        int idebug;
        // Starts at 0 because it is passed by reference as the numCategories argument, then read
        // back as that pair's category count.
        int NumCatTemp = default;
        int ratingsOffset;
        int ratingsStride;
        int ratingsExtent;
        FortranVariableDescriptor ratingsDescriptor;
        double[] caseDataVector;
        numberOfCases = MRMC_Input.MRMC_Input.NumberOfCases;

        // Math.Max stops a negative case count from failing the allocation; with zero cases the
        // vector is empty and the case loops do not run.
        caseDataVector = new double[Math.Max(numberOfCases, 0)];
        if (Debugging.Debugging.Debug)
        {
            WriteEmptyRecord(44);
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("Entering CategorizeContinuousData"), new FortranVariableDescriptor(0, 0, 33));
        }
        // The native categorizer takes its debug switch as an integer, so the boolean flag becomes
        // 1 or 0.
        if (Debugging.Debugging.Debug)
        {
            idebug = 1;
        }
        else
        {
            idebug = 0;
        }

        // For any other input type, InputData, LowValue, HighValue and NumberOfCategories stay as
        // they are, and only the debug messages run.
        if (MRMC_Input.MRMC_Input.TypeOfInput == 1)
        {
            MRMC_Input.MRMC_Input.LowValue = 1;
            numTrt = MRMC_Input.MRMC_Input.NumberOfTreatments;
            for (nTrt = 1; nTrt <= numTrt; nTrt += 1)
            {
                numRdr = MRMC_Input.MRMC_Input.NumberOfReaders;
                for (nRdr = 1; nRdr <= numRdr; nRdr += 1)
                {
                    if (Debugging.Debugging.Debug)
                    {
                        Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("TRT"), ref nTrt, new FortranVariableDescriptor(0, 0, 3));
                        Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("RDR"), ref nRdr, new FortranVariableDescriptor(0, 0, 3));
                        WriteEmptyRecord(67);
                    }
                    numCases = MRMC_Input.MRMC_Input.NumberOfCases;
                    for (nCase = 1; nCase <= numCases; nCase += 1)
                    {
                        // InputDataIndex maps the 1-based (treatment, reader, case) subscripts to
                        // a flat position, while caseDataVector is 0-based, hence nCase - 1.
                        caseDataVector[nCase - 1] = MRMC_Input.MRMC_Input.InputData[InputDataIndex(nTrt, nRdr, nCase)];
                    }
                    //  Initialize ratings array...
                    ratingsDescriptor = MRMC_Input.MRMC_Input._FVD_for_Ratings;
                    // The start, stride and extent of Ratings come from its descriptor, so the
                    // clearing reaches every element whatever the lower bound. It wipes the
                    // previous pair's categories before Categorize_ runs again.
                    ratingsOffset = ratingsDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
                    ratingsStride = ratingsDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                    ratingsExtent = ratingsDescriptor.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
                    for (j = 0; j < ratingsExtent; j += 1)
                    {
                        MRMC_Input.MRMC_Input.Ratings[ratingsOffset + j * ratingsStride] = 0.0;
                    }

                    if (Debugging.Debugging.Debug)
                    {
                        Debugging.Debugging.DisplayStateRL8Array1(Pelvitia.Fortran.Character.GetBytes("CaseDataVector"), caseDataVector, ref MRMC_Input.MRMC_Input.NumberOfCases, new FortranVariableDescriptor(0, 0, 14), new FortranVariableDescriptor(0, 0, 0));
                    }
                    maxCategories = 400;
                    // ReverseConfidencePolarity goes in as the positivity flag and Ratings as the
                    // output vector, with the case counts passed by reference straight from module
                    // state.
                    Module.CategorizeContinuousData__Categorize_(caseDataVector, ref MRMC_Input.MRMC_Input.ReverseConfidencePolarity, ref MRMC_Input.MRMC_Input.NumberOfCases, ref MRMC_Input.MRMC_Input.NumberOfNormalCases, ref MRMC_Input.MRMC_Input.NumberOfAbnormalCases, ref maxCategories, ref idebug, ref NumCatTemp, MRMC_Input.MRMC_Input.Ratings);
                    // HighValue is only ever raised from the value it held on entry. If the pairs
                    // return 5, 7 and 6 and HighValue started below 5, it ends at 7.
                    if (NumCatTemp > MRMC_Input.MRMC_Input.HighValue)
                    {
                        MRMC_Input.MRMC_Input.HighValue = NumCatTemp;
                    }

                    if (Debugging.Debugging.Debug)
                    {
                        Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("tempNumCat"), ref NumCatTemp, new FortranVariableDescriptor(0, 0, 10));
                        lowIndex = 1;
                        // Each descriptor's third value is the label length, here 7 for "Ratings".
                        Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("Ratings"), MRMC_Input.MRMC_Input.Ratings, ref lowIndex, ref MRMC_Input.MRMC_Input.NumberOfCases, new FortranVariableDescriptor(0, 0, 7), new FortranVariableDescriptor(0, MRMC_Input.MRMC_Input._FVD_for_Ratings.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), 0));
                    }
                    numCases = MRMC_Input.MRMC_Input.NumberOfCases;
                    for (k = 1; k <= numCases; k += 1)
                    {
                        // Replaces the raw values in place, so from here on InputData holds
                        // categories for this pair.
                        MRMC_Input.MRMC_Input.InputData[InputDataIndex(nTrt, nRdr, k)] = MRMC_Input.MRMC_Input.Ratings[RatingsIndex(k)];
                    }
                }
            }
            MRMC_Input.MRMC_Input.NumberOfCategories = MRMC_Input.MRMC_Input.HighValue;
        }
        if (Debugging.Debugging.Debug)
        {
            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("Exiting CategorizeContinuousData"), new FortranVariableDescriptor(0, 0, 32));
            WriteEmptyRecord(108);
        }
        caseDataVector = null;
    }

    /// <summary>
    /// Computes start + sum(subscript × stride) − sum(stride × lower bound). With lower bounds 1,
    /// strides 1, 2 and 6 and start 0, (2, 3, 4) gives 2 + 6 + 24 − 9 = 23.
    /// </summary>
    private static int InputDataIndex(int nTrt, int nRdr, int nCase)
    {
        FortranVariableDescriptor descriptor = MRMC_Input.MRMC_Input._FVD_for_InputData;
        int strideTrt = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
        int strideRdr = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
        int strideCase = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
        return descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1)
            + (nTrt * strideTrt + nRdr * strideRdr + nCase * strideCase)
            - (strideTrt * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1)
               + strideRdr * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2)
               + strideCase * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3));
    }

    /// <summary>
    /// Uses the same formula in one dimension: start + (nCase − lower) × stride. With lower bound
    /// 1, stride 1 and start 0, case 1 maps to position 0.
    /// </summary>
    private static int RatingsIndex(int nCase)
    {
        FortranVariableDescriptor descriptor = MRMC_Input.MRMC_Input._FVD_for_Ratings;
        int stride = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
        return descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) + nCase * stride - stride * descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1);
    }

    /// <summary>
    /// Opens a list-directed write on Debugging.DebugUnit tagged with sourceLine. The second call
    /// closes it with no items transferred, leaving an empty record in the debug output.
    /// </summary>
    private static void WriteEmptyRecord(int sourceLine)
    {
        int status = default;
        long unused = default;
        long statement = default;
        long record = default;
        byte[] format = default;
        byte[] advance = default;
        Pelvitia.Fortran.IO.ListDirected.jwe_ilst(96, 1, 0, Debugging.Debugging.DebugUnit, 1, format, 0, sourceLine, 0, ref status, unused, ref statement, advance, ref record, 0L, 0L, 0, 0L, 0);
        Pelvitia.Fortran.IO.ListDirected.jwe_ilst(0, ref status, ref statement, ref record);
    }
}
