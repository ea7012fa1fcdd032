/*
 * Recategorizes the reader-and-treatment ratings held in shared input. For each reader and
 * treatment pair it counts how often each integer rating occurs among normal cases and among
 * signal cases. It then hands those counts, the pair's ratings and a label table to
 * ValrotecCollapseMRMC.Run, and writes the ratings that come back into RecategorizedData. Every
 * pair starts from the category count held in the shared recatNumCat, and each pair's resulting
 * count is kept in a readers-by-treatments table. Only after all pairs are done is recatNumCat
 * overwritten with the largest of those counts.
 */
namespace Recategorization
{
    using System;
    using Pelvitia.Fortran;
    using Pelvitia.Fortran.Attributes;
    using Pelvitia.Fortran.Intrinsic;
    using Character = Pelvitia.Fortran.Character;

    using static MRMC_Input.MRMC_Input;

    internal sealed partial class Recategorization
    {
        // -------------------------------------------------------------------------------

        /// <summary>
        /// Collapses the rating categories of every reader and treatment with the Valrotec procedure,
        /// stores the recategorized ratings and sets recatNumCat to the largest number of categories left.
        /// </summary>
        [ProcedureAttribute(false, false, false, true)]
        internal static void RecatValrotec()
        {
            // Upper index of the frequency and label tables, so they hold slots 0 to 100; ratings
            // must fall in that range once truncated, and maxCat must not exceed 100.
            const int maxSignal = 100;

            int tempMaxCat;

            var NumReaders = NumberOfReaders;
            var NumTreatments = NumberOfTreatments;
            var NumCases = NumberOfCases;
            double NumNormalCases = NumberOfNormalCases;

            double[] FreqNormal = new double[maxSignal + 1];
            double[] FreqSignal = new double[maxSignal + 1];

            int[] CategoryLabels = new int[maxSignal + 1];

            // Holds one pair's ratings at a time, case c at index c - 1.
            double[] TempRatings = new double[Math.Max(NumCases, 0)];
            // One slot per reader and treatment pair, laid out with the reader index varying
            // fastest, so it can be read as a NumReaders by NumTreatments table by the debug
            // display and by Maxval below.
            int[] recatNumCatArray = new int[Math.Max(NumReaders * Math.Max(NumTreatments, 0), 0)];

            for (int i = 0; i <= maxSignal; i += 1)
            {
                CategoryLabels[i] = 0;
            }

            for (int i = 0, count = recatNumCatArray.Length; i < count; i += 1)
            {
                recatNumCatArray[i] = 0;
            }

            int tempMaxCatMinus1 = maxCat - 1;

            // Declared once outside the loops and passed by ref, so whatever value Run leaves here
            // is what the next pair's call receives.
            bool zeroPoint = false;

            // Diagnostic output only; it runs when the debugging flag is set and does not change
            // any state used below.
            if(Debugging.Debugging.Debug)
            {
                Debugging.Debugging.DisplayStateMsg(Character.GetBytes("Entering RecatValrotec"), new FortranVariableDescriptor(0, 0, 21));
                Debugging.Debugging.DisplayStateInt(Character.GetBytes("NumberOfReaders"), ref NumberOfReaders, new FortranVariableDescriptor(0, 0, 15));
                Debugging.Debugging.DisplayStateInt(Character.GetBytes("NumberOfTreatments"), ref NumberOfTreatments, new FortranVariableDescriptor(0, 0, 18));
                Debugging.Debugging.DisplayStateInt(Character.GetBytes("NumberOfNormalCases"), ref NumberOfNormalCases, new FortranVariableDescriptor(0, 0, 19));
                Debugging.Debugging.DisplayStateInt(Character.GetBytes("recatNumCat"), ref recatNumCat, new FortranVariableDescriptor(0, 0, 11));
                Debugging.Debugging.DisplayStateIntArray2(Character.GetBytes("recatNumCatArray"), recatNumCatArray, ref NumberOfReaders, ref NumberOfTreatments, new FortranVariableDescriptor(0, 0, 16), new FortranVariableDescriptor(0, 0, 0));
            }

            for (int reader = 1, readerCount = NumberOfReaders; reader <= readerCount; ++reader)
            {
                for (int treatment = 1, treatmentCount = NumberOfTreatments; treatment <= treatmentCount; ++treatment)
                {
                    // The counts must be cleared for each pair because the loop below only
                    // increments them.
                    for (int i = 0; i <= maxSignal; i += 1)
                    {
                        FreqNormal[i] = 0.0;
                    }

                    for (int i = 0; i <= maxSignal; i += 1)
                    {
                        FreqSignal[i] = 0.0;
                    }

                    for (int i = 0; i < NumCases; i += 1)
                    {
                        TempRatings[i] = 0.0;
                    }

                    // Cases 1 to NumberOfNormalCases count as normal and the rest as signal. The
                    // slot is (int)(1.0 + r) - 1, which is the floor of r for non-negative r. For
                    // example, 3.0 gives 4 - 1 = 3, and 2.7 gives (int)3.7 - 1 = 2. A rating below
                    // 0 or at 101 or above gives a slot outside 0..100 and throws
                    // IndexOutOfRangeException.
                    for (int caseIndex = 1, caseCount = NumberOfCases; caseIndex <= caseCount; ++caseIndex)
                    {
                        TempRatings[caseIndex - 1] = InputData[ElementIndex(_FVD_for_InputData, treatment, reader, caseIndex)];
                        if (caseIndex <= NumNormalCases)
                        {
                            FreqNormal[-1 + ( int )( 1.0 + TempRatings[caseIndex - 1] )] = 1.0 + FreqNormal[-1 + ( int )( 1.0 + TempRatings[caseIndex - 1] )];
                        }
                        else
                        {
                            FreqSignal[-1 + ( int )( 1.0 + TempRatings[caseIndex - 1] )] = 1.0 + FreqSignal[-1 + ( int )( 1.0 + TempRatings[caseIndex - 1] )];
                        }
                    }

                    var labelCount = 1 + maxCat;
                    // Refills labels 0 to maxCat as label i at index i before every call, so each
                    // pair's collapse starts from unmerged labels whatever the previous call left
                    // in the array.
                    for (int i = 1; i <= labelCount; i += 1)
                    {
                        CategoryLabels[i - 1] = i - 1;
                    }

                    // recatNumCat is not changed inside these loops, so every pair starts from the
                    // same count rather than from the previous pair's result.
                    tempMaxCat = recatNumCat;

                    tempMaxCatMinus1 = tempMaxCat - 1;


                    // This snapshot shows FreqNormal and FreqSignal only up to index tempMaxCat.
                    if(Debugging.Debugging.Debug)
                    {
                        int labelsLower = 1;
                        int labelsUpper = maxSignal + 1;
                        int normalLower = 1;
                        int signalLower = 1;
                        Debugging.Debugging.DisplayStateMsg(Character.GetBytes("In RecatValrotec(): before collapse"), new FortranVariableDescriptor(0, 0, 34));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("Reader"), ref reader, new FortranVariableDescriptor(0, 0, 6));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("Treatment"), ref treatment, new FortranVariableDescriptor(0, 0, 9));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("tempMaxCat"), ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10));
                        Debugging.Debugging.DisplayStateRL8Array1(Character.GetBytes("TempRating"), TempRatings, ref NumberOfCases, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateIntArray01(Character.GetBytes("CategoryLabels"), CategoryLabels, ref labelsLower, ref labelsUpper, new FortranVariableDescriptor(0, 0, 14), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateRL8Array01(Character.GetBytes("FreqNormal"), FreqNormal, ref normalLower, ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateRL8Array01(Character.GetBytes("FreqSignal"), FreqSignal, ref signalLower, ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                    }



                    bool collapseDebug = true;

                    var normalDescriptor = new FortranVariableDescriptor( 0,0,0);
                    var signalDescriptor = new FortranVariableDescriptor( 0,0,0);
                    var ratingsDescriptor = new FortranVariableDescriptor( 0,0,0);
                    var labelsDescriptor = new FortranVariableDescriptor( 0,0,0);

                    // Run works on the arrays in place and updates tempMaxCat by ref. The code
                    // after it treats TempRatings as the pair's recategorized ratings and
                    // tempMaxCat as that pair's category count.
                    ValrotecCollapseMRMC.Run( FreqNormal , FreqSignal ,ref tempMaxCatMinus1 , ref tempMaxCat , TempRatings , ref NumberOfCases , CategoryLabels , ref collapseDebug , ref zeroPoint , 
                        normalDescriptor, signalDescriptor, ratingsDescriptor, labelsDescriptor);
                       


                    // Written back with the same treatment, reader and case indexing used to read
                    // InputData, so each recategorized rating lands at the position of its source
                    // rating.
                    for (int caseIndex = 1, caseCount = NumberOfCases; caseIndex <= caseCount; ++caseIndex)
                    {
                        RecategorizedData[ElementIndex(_FVD_for_RecategorizedData, treatment, reader, caseIndex)] = TempRatings[caseIndex - 1];
                    }

                    // Column-major slot for this pair; with 3 readers, reader 2 and treatment 2
                    // land at (2 - 1) + (2 - 1) * 3 = 4.
                    recatNumCatArray[(reader - 1) + (treatment - 1) * NumReaders] = tempMaxCat;

                    if(Debugging.Debugging.Debug)
                    {
                        int labelsLower = 1;
                        int labelsUpper = maxSignal + 1;
                        int normalLower = 1;
                        int signalLower = 1;
                        Debugging.Debugging.DisplayStateMsg(Character.GetBytes("In RecatValrotec(): after collapse"), new FortranVariableDescriptor(0, 0, 33));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("Reader"), ref reader, new FortranVariableDescriptor(0, 0, 6));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("Treatment"), ref treatment, new FortranVariableDescriptor(0, 0, 9));
                        Debugging.Debugging.DisplayStateInt(Character.GetBytes("tempMaxCat"), ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10));
                        Debugging.Debugging.DisplayStateRL8Array1(Character.GetBytes("TempRating"), TempRatings, ref NumberOfCases, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateIntArray01(Character.GetBytes("CategoryLabels"), CategoryLabels, ref labelsLower, ref labelsUpper, new FortranVariableDescriptor(0, 0, 14), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateRL8Array01(Character.GetBytes("FreqNormal"), FreqNormal, ref normalLower, ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                        Debugging.Debugging.DisplayStateRL8Array01(Character.GetBytes("FreqSignal"), FreqSignal, ref signalLower, ref tempMaxCat, new FortranVariableDescriptor(0, 0, 10), new FortranVariableDescriptor(0, 0, 0));
                    }

                }
            }

            {
                var countsDescriptor = new FortranVariableDescriptor(2,0,4); // recatNumCatArray is Integer*4
                // Describes recatNumCatArray to the intrinsic library with NumReaders as the first
                // extent and NumTreatments as the second, matching the slot formula used when
                // filling it.
                countsDescriptor.SetInfoDirect(1, NumReaders, NumReaders, 1, 1, NumTreatments, NumTreatments, NumReaders);

                var resultDescriptor = new FortranVariableDescriptor(1,0,0);

                FortranVariableDescriptor maskDescriptor = null;
                int dim = 0;
                bool mask = false;
                // With dim 0 and no mask the maximum is taken over the whole table and returned in
                // element 0. For example, pair counts {4, 3, 5, 4} give 5.
                var maxValResult = ArrayReduction.Maxval(resultDescriptor, countsDescriptor, recatNumCatArray, ref dim, 0, false, false, maskDescriptor, ref mask);

                // The shared count is replaced only here, after every pair has been collapsed from
                // the original value.
                recatNumCat = maxValResult[0];

                if(Debugging.Debugging.Debug)
                {
                    Debugging.Debugging.DisplayStateMsg(Character.GetBytes("RecatValrotec: loop completed"), new FortranVariableDescriptor(0, 0, 28));
                    Debugging.Debugging.DisplayStateInt(Character.GetBytes("recatNumCat"), ref recatNumCat, new FortranVariableDescriptor(0, 0, 11));
                    Debugging.Debugging.DisplayStateIntArray2(Character.GetBytes("recatNumCatArray"), recatNumCatArray, ref NumberOfReaders, ref NumberOfTreatments, new FortranVariableDescriptor(0, 0, 16), new FortranVariableDescriptor(0, 0, 0));
                    Debugging.Debugging.DisplayStateMsg(Character.GetBytes("Leaving RecatValrotec"), new FortranVariableDescriptor(0, 0, 20));
                }
            }
        }
    }
}
