/*
 * Writes the recategorized ratings from the shared MRMC_Input module to csvUnit as formatted
 * sequential records. It first writes five header records: the confidence-polarity value with
 * highCat, then the normal-case, treatment, reader and case counts. It then writes one record per
 * reader and case with that pair's rating for every treatment. csvUnit must already be open for
 * output and MRMC_Input must already hold the data and its descriptor. Each write statement keeps
 * its own status, context and record variables, which are passed to every call of that statement.
 */
namespace Recategorization {
    using Pelvitia.Fortran;
    using Pelvitia.Fortran.Intrinsic;
    using Pelvitia.Fortran.IO;
    using Pelvitia.Fortran.Attributes;

    internal sealed partial class Recategorization {

        [ProcedureAttribute(false, false, false, true)]
        internal static void WriteCSVMRMC([ArgumentAttribute(ArgumentAttribute.Intent.In)] ref int csvUnit, [ArgumentAttribute(ArgumentAttribute.Intent.In)] ref int highCat) {
            double rating;
            int treatment, caseIndex, reader, scalar_integer, scalar_integer0;
            double[] recategorizedData;
            byte[] noAdvance = null;

            int headerStatus0 = 0;
            long headerLength0 = 0L, headerContext0 = 0L, headerRecord0 = 0L;
            // The first item is added with 32 and the last with 96, so this record holds exactly
            // two integers.
            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 883, 0, ref headerStatus0, headerLength0, ref headerContext0, noAdvance, ref headerRecord0, 0L, 0L, 0, 0L, 16);
            scalar_integer0 = MRMC_Input.MRMC_Input.ReverseConfidencePolarity;
            FormattedSequential.jwe_isfm(32, 3, false, ref scalar_integer0, 0L, 0L, 4, ref headerStatus0, ref headerContext0, ref headerRecord0);
            scalar_integer = highCat;
            FormattedSequential.jwe_isfm(96, 3, false, ref scalar_integer, 0L, 0L, 4, ref headerStatus0, ref headerContext0, ref headerRecord0);
            FormattedSequential.jwe_isfm(0, ref headerStatus0, ref headerContext0, ref headerRecord0);

            int headerStatus1 = 0;
            long headerLength1 = 0L, headerContext1 = 0L, headerRecord1 = 0L;
            // The remaining header records each hold a single integer, added with 96 as the only
            // item.
            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 884, 0, ref headerStatus1, headerLength1, ref headerContext1, noAdvance, ref headerRecord1, 0L, 0L, 0, 0L, 4);
            scalar_integer0 = MRMC_Input.MRMC_Input.NumberOfNormalCases;
            FormattedSequential.jwe_isfm(96, 3, false, ref scalar_integer0, 0L, 0L, 4, ref headerStatus1, ref headerContext1, ref headerRecord1);
            FormattedSequential.jwe_isfm(0, ref headerStatus1, ref headerContext1, ref headerRecord1);

            int headerStatus2 = 0;
            long headerLength2 = 0L, headerContext2 = 0L, headerRecord2 = 0L;
            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 885, 0, ref headerStatus2, headerLength2, ref headerContext2, noAdvance, ref headerRecord2, 0L, 0L, 0, 0L, 4);
            scalar_integer0 = MRMC_Input.MRMC_Input.NumberOfTreatments;
            FormattedSequential.jwe_isfm(96, 3, false, ref scalar_integer0, 0L, 0L, 4, ref headerStatus2, ref headerContext2, ref headerRecord2);
            FormattedSequential.jwe_isfm(0, ref headerStatus2, ref headerContext2, ref headerRecord2);

            int headerStatus3 = 0;
            long headerLength3 = 0L, headerContext3 = 0L, headerRecord3 = 0L;
            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 886, 0, ref headerStatus3, headerLength3, ref headerContext3, noAdvance, ref headerRecord3, 0L, 0L, 0, 0L, 4);
            scalar_integer0 = MRMC_Input.MRMC_Input.NumberOfReaders;
            FormattedSequential.jwe_isfm(96, 3, false, ref scalar_integer0, 0L, 0L, 4, ref headerStatus3, ref headerContext3, ref headerRecord3);
            FormattedSequential.jwe_isfm(0, ref headerStatus3, ref headerContext3, ref headerRecord3);

            int headerStatus4 = 0;
            long headerLength4 = 0L, headerContext4 = 0L, headerRecord4 = 0L;
            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 887, 0, ref headerStatus4, headerLength4, ref headerContext4, noAdvance, ref headerRecord4, 0L, 0L, 0, 0L, 4);
            scalar_integer0 = MRMC_Input.MRMC_Input.NumberOfCases;
            FormattedSequential.jwe_isfm(96, 3, false, ref scalar_integer0, 0L, 0L, 4, ref headerStatus4, ref headerContext4, ref headerRecord4);
            FormattedSequential.jwe_isfm(0, ref headerStatus4, ref headerContext4, ref headerRecord4);

            int readerCount, caseCount, treatmentCount;
            FortranVariableDescriptor _FVD_RecategorizedData0;
            int lastStatus = 0;
            long lastLength = 0L, lastContext = 0L, lastRecord = 0L;
            int cellStatus = 0;
            long cellLength = 0L, cellContext = 0L, cellRecord = 0L;
            byte[] advanceNo;

            // Reader is the outer loop and case the middle loop, so rows run through every case of
            // reader 1 before reader 2. For example, 2 readers, 3 cases and 2 treatments give 6
            // rows of 2 values each.
            readerCount = MRMC_Input.MRMC_Input.NumberOfReaders;
            for (reader = 1; reader <= readerCount; reader++) {
                caseCount = MRMC_Input.MRMC_Input.NumberOfCases;
                for (caseIndex = 1; caseIndex <= caseCount; caseIndex++) {
                    treatmentCount = MRMC_Input.MRMC_Input.NumberOfTreatments;
                    for (treatment = 1; treatment <= treatmentCount; treatment++) {
                        // treatment runs from 1 to the treatment count, so the remainder is zero
                        // only for the last treatment. With one treatment every value ends its own
                        // row. With zero treatments the loop body never runs, so the modulus is
                        // never taken.
                        if (treatment % MRMC_Input.MRMC_Input.NumberOfTreatments == 0) {
                            // An advancing write with no extra option, so this value ends the
                            // row's record.
                            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 895, 0, ref lastStatus, lastLength, ref lastContext, noAdvance, ref lastRecord, 0L, 0L, 0, 0L, 4);
                            _FVD_RecategorizedData0 = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            recategorizedData = MRMC_Input.MRMC_Input.RecategorizedData;
                            // Column-major indexing over three dimensions: treatment, then reader,
                            // then case. The start subscript is added, plus each index times its
                            // factor, minus each factor times its lower bound. For example, with
                            // all lowers 1, element (1,1,1) maps exactly to the start subscript.
                            rating = recategorizedData[_FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) + treatment * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 1) + reader * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 2) + caseIndex * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 3) - (_FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 1) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 2) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 3) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 3))];
                            FormattedSequential.jwe_isfm(96, 10, false, ref rating, 0L, 0L, 8, ref lastStatus, ref lastContext, ref lastRecord);
                            FormattedSequential.jwe_isfm(0, ref lastStatus, ref lastContext, ref lastRecord);
                        } else {
                            // The "no" option leaves the record open, so the next value for this
                            // reader and case goes on the same line.
                            advanceNo = Pelvitia.Fortran.Character.GetBytes("no");
                            // One status group is shared by every non-final cell and another by
                            // every final cell, across all rows.
                            FormattedSequential.jwe_isfm(32, 1, 0, csvUnit, 0, Pelvitia.Fortran.Character.GetBytes(""), 0, 897, 0, ref cellStatus, cellLength, ref cellContext, advanceNo, ref cellRecord, 0L, 0L, 0, 0L, 8);
                            _FVD_RecategorizedData0 = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            recategorizedData = MRMC_Input.MRMC_Input.RecategorizedData;
                            rating = recategorizedData[_FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) + treatment * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 1) + reader * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 2) + caseIndex * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 3) - (_FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 1) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) + _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 2) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 2) + _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Factors, 3) * _FVD_RecategorizedData0.GetInfo(FortranVariableDescriptor.Request.Lowers, 3))];
                            FormattedSequential.jwe_isfm(96, 10, false, ref rating, 0L, 0L, 8, ref cellStatus, ref cellContext, ref cellRecord);
                            FormattedSequential.jwe_isfm(0, ref cellStatus, ref cellContext, ref cellRecord);
                        }
                    }
                }
            }
        }
    }
}
