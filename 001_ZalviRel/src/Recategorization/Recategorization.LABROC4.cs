/*
 * Recategorizes the ratings for every reader and treatment pair, then records the largest
 * resulting category count. For each pair it copies the case ratings out of MRMC_Input.InputData
 * and counts how many normal and signal cases fall into each category. It then hands these counts,
 * the ratings and a label table to LABROC4CollapseMRMC.Run, and writes the recoded ratings back
 * into MRMC_Input.RecategorizedData. The routine relies on recatNumCat and maxCat being set before
 * it runs, and it overwrites recatNumCat with the maximum over all pairs when it finishes. Every
 * pair's collapse call shares the zeroPoint flag.
 */
namespace Recategorization
{
    internal sealed partial class Recategorization
    {
        /// <summary>
        /// Runs through the readers in the outer loop and the treatments in the inner loop, one
        /// collapse per pair. For 2 readers and 3 treatments that makes 6 calls to
        /// LABROC4CollapseMRMC.Run.
        /// </summary>
        internal static void RecatLABROC4()
        {
            {
                // caseIndex is 1-based, following the Fortran subscripts used for the data arrays.
                int caseIndex;
                // Starts false once per call and is passed by ref to every collapse, so any value
                // the collapse sets carries into the next pair.
                bool zeroPoint;
                int IREADER;
                int ITREAT;
                int tempMaxCatMinus1;
                int dim;
                int tempMaxCat;
                // Filled one entry per pair during the loops, then reduced to its maximum to give
                // the final recatNumCat.
                int[] recatNumCatArray;
                // Holds one pair's ratings, indexed by caseIndex - 1. The collapse recodes them in
                // place before they are copied to RecategorizedData.
                double[] tempRatings;
                int[] categoryLabels;
                double[] freqNormal;
                double[] freqSignal;

                int numReaders;
                int numTreatments;
                int numCases;
                int readerCount;
                int treatmentCount;
                int caseCount;
                int highestLabel;
                int labelCount;
                int labelSlot;
                int treatmentSlot;
                int readerSlot;
                int signalSlot;
                int normalSlot;
                int caseSlot;
                int ratingSlot;
                int labelNumber;
                int labelsLowerBefore;
                int labelsUpperBefore;
                int normalLowerBefore;
                int signalLowerBefore;
                int labelsLowerAfter;
                int labelsUpperAfter;
                int normalLowerAfter;
                int signalLowerAfter;
                int treatmentExtent;
                int countsSize;
                int casesExtent;
                int readersExtent;
                int countsLength;
                double normalCases;

                int strideA;
                int strideB;
                int strideC;
                Pelvitia.Fortran.FortranVariableDescriptor dataDescriptor;
                Pelvitia.Fortran.FortranVariableDescriptor arrayDescriptor;
                Pelvitia.Fortran.FortranVariableDescriptor resultDescriptor;

                int indexA0, indexB0, indexA1, indexB1, indexA2, indexB2, indexA3, indexB3, indexA4, indexB4, indexA5, indexB5;
                int indexA6, indexB6, indexA7, indexB7, indexA8, indexB8, indexA9, indexB9, indexA10, indexB10, indexA11, indexB11;
                int indexA12, indexB12, indexA13, indexB13, indexA14, indexB14, indexA15, indexB15, indexA16, indexB16, indexA17, indexB17;
                int indexA18, indexB18, indexA19, indexB19, indexA20, indexB20, indexA21, indexB21;
                int indexA23, indexB23, indexA24, indexB24, indexA25, indexB25, indexA26, indexB26;

                bool collapseDebug;
                bool mask;
                int[] maxValResult;


                numReaders = MRMC_Input.MRMC_Input.NumberOfReaders;
                numTreatments = MRMC_Input.MRMC_Input.NumberOfTreatments;
                numCases = MRMC_Input.MRMC_Input.NumberOfCases;
                // Negative counts are clamped to zero so the array sizes below cannot go negative.
                // readersExtent is not clamped, but it only matters through the product
                // countsLength, which is clamped.
                treatmentExtent = numTreatments < 0 ? 0 : numTreatments;
                readersExtent = numReaders;
                // For example, 4 readers and 2 treatments give 8 count slots.
                countsLength = readersExtent * treatmentExtent;
                countsSize = countsLength < 0 ? 0 : countsLength;
                casesExtent = numCases < 0 ? 0 : numCases;
                // 101 slots fix the maximum number of categories for the frequency and categoryLabels
                // arrays.
                freqNormal = new double [101];
                freqSignal = new double [101];
                categoryLabels = new int [101];
                // recatNumCatArray holds one category count per (reader, treatment), stored reader-major
                // within each treatment: index = (reader-1) + (treat-1)*NumberOfReaders. For 3
                // readers, the entry for reader 2 and treatment 2 is at index 4.
                recatNumCatArray = new int [countsSize];
                // One slot per case, reused for every pair.
                tempRatings = new double [casesExtent];
                // Number of normal cases as a double, so it can be compared against the case index
                // caseIndex.
                normalCases = (double)(MRMC_Input.MRMC_Input.NumberOfNormalCases);
                for (labelSlot = 0; labelSlot < 101; ++labelSlot)
                {
                    // Zeroed only here, once per call, so later passes can see entries above
                    // maxCat left by earlier pairs.
                    categoryLabels[labelSlot] = 0;
                }
                for (treatmentSlot = 0; treatmentSlot < numTreatments; ++treatmentSlot)
                {
                    for (readerSlot = 0; readerSlot < numReaders; ++readerSlot)
                    {
                        // Uses the same reader-major layout as the store after each collapse:
                        // treatment slot times the reader count plus the reader slot.
                        recatNumCatArray[treatmentSlot * readersExtent + readerSlot] = 0;
                    }
                }
                // Set before the loops and not reset per pair.
                zeroPoint = false;
                // Shows the entry state before any pair is processed. In each display call, the
                // third descriptor argument equals the character count of the message or name, for
                // example 21 for the entry message.
                if (Debugging.Debugging.Debug == true)
                {
                    indexA0 = 0;
                    indexB0 = 21;
                    Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("Entering RecatLABROC4"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA0, 0, indexB0));
                    indexA1 = 0;
                    indexB1 = 15;
                    Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("NumberOfReaders"), ref MRMC_Input.MRMC_Input.NumberOfReaders, new Pelvitia.Fortran.FortranVariableDescriptor(indexA1, 0, indexB1));
                    indexA2 = 0;
                    indexB2 = 18;
                    Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("NumberOfTreatments"), ref MRMC_Input.MRMC_Input.NumberOfTreatments, new Pelvitia.Fortran.FortranVariableDescriptor(indexA2, 0, indexB2));
                    indexA3 = 0;
                    indexB3 = 19;
                    Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("NumberOfNormalCases"), ref MRMC_Input.MRMC_Input.NumberOfNormalCases, new Pelvitia.Fortran.FortranVariableDescriptor(indexA3, 0, indexB3));
                    indexA4 = 0;
                    indexB4 = 11;
                    Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("recatNumCat"), ref recatNumCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA4, 0, indexB4));
                    indexA5 = 0;
                    indexB5 = 16;
                    Debugging.Debugging.DisplayStateIntArray2(Pelvitia.Fortran.Character.GetBytes("recatNumCatArray"), recatNumCatArray, ref MRMC_Input.MRMC_Input.NumberOfReaders, ref MRMC_Input.MRMC_Input.NumberOfTreatments, new Pelvitia.Fortran.FortranVariableDescriptor(indexA5, 0, indexB5), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                }

                // The loop bounds are read again from MRMC_Input rather than taken from the locals
                // set above. The values are the same unless something changes them during the
                // call.
                readerCount = MRMC_Input.MRMC_Input.NumberOfReaders;
                for (IREADER = 1; IREADER <= readerCount; ++IREADER)
                {
                    treatmentCount = MRMC_Input.MRMC_Input.NumberOfTreatments;
                    for (ITREAT = 1; ITREAT <= treatmentCount; ++ITREAT)
                    {
                        // Both frequency tables are cleared for each pair. Without this, counts
                        // from the previous pair would add to this pair's counts.
                        for (signalSlot = 0; signalSlot < 101; ++signalSlot)
                        {
                            freqSignal[signalSlot] = ((double)(0));
                        }
                        for (normalSlot = 0; normalSlot < 101; ++normalSlot)
                        {
                            freqNormal[normalSlot] = ((double)(0));
                        }
                        // Clears the working ratings before this pair's ratings are copied in.
                        for (caseSlot = 0; caseSlot < numCases; ++caseSlot)
                        {
                            tempRatings[caseSlot] = ((double)(0));
                        }

                        caseCount = MRMC_Input.MRMC_Input.NumberOfCases;
                        for (caseIndex = 1; caseIndex <= caseCount; ++caseIndex)
                        {
                            // The descriptor of InputData supplies one stride per dimension. The
                            // subscripts are passed in the order treatment, reader, case, so
                            // strideA belongs to the treatment, strideB to the reader and strideC
                            // to the case.
                            dataDescriptor = MRMC_Input.MRMC_Input._FVD_for_InputData;
                            strideA = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 1);
                            strideB = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 2);
                            strideC = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 3);
                            // Maps the 1-based Fortran subscript (ITREAT, IREADER, caseIndex) to a flat
                            // index: offset plus each subscript times its stride, minus the
                            // contribution of the lower bounds. With lower bounds of 1 and strides
                            // 1, 2 and 6, the element (1,1,1) lands on the offset itself.
                            tempRatings[caseIndex - 1] = MRMC_Input.MRMC_Input.InputData[dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1)
                                + (ITREAT * strideA + IREADER * strideB + caseIndex * strideC)
                                - (strideA * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 1)
                                + strideB * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 2)
                                + strideC * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 3))];
                            // Turns a rating into a 1-based category slot by adding one and
                            // truncating. A rating of 0 counts in slot 1, which is array index 0.
                            // A rating of 3.0 counts in slot 4, which is index 3.
                            ratingSlot = (int)((double)(1) + tempRatings[caseIndex - 1]);
                            // The first NumberOfNormalCases cases are counted as normal and the
                            // rest as signal. With 10 cases and 4 normals, cases 1 to 4 go to
                            // freqNormal and cases 5 to 10 to freqSignal.
                            if (caseIndex <= normalCases)
                            {
                                freqNormal[ratingSlot - 1] = (double)(1) + freqNormal[ratingSlot - 1];
                            }
                            else
                            {
                                freqSignal[ratingSlot - 1] = (double)(1) + freqSignal[ratingSlot - 1];
                            }
                        }

                        // Labels 0..maxCat are written fresh for each pair. Entries above maxCat
                        // keep whatever an earlier pass or the collapse routine left there,
                        // because categoryLabels is zeroed only once, before the loops. A maxCat of 100 or
                        // more overruns the 101-slot array.
                        highestLabel = maxCat;
                        // For a maxCat of 5, labelCount is 6, and slots 0 to 5 receive the labels
                        // 0 to 5.
                        labelCount = highestLabel + 1;
                        for (labelNumber = 1; labelNumber <= labelCount; ++labelNumber)
                        {
                            categoryLabels[labelNumber - 1] = labelNumber - 1;
                        }
                        // Every pair starts from the same recatNumCat, not from the previous
                        // pair's result. tempMaxCatMinus1 is one below that category count.
                        tempMaxCat = recatNumCat;
                        // For a recatNumCat of 6, the collapse receives 6 and 5.
                        tempMaxCatMinus1 = tempMaxCat - 1;
                        // Before the collapse, shows the pair, the starting category count, the
                        // ratings, all 101 labels and the frequencies. The frequencies are shown
                        // only for slots 1 through tempMaxCat.
                        if (Debugging.Debugging.Debug == true)
                        {
                            indexA6 = 0;
                            indexB6 = 34;
                            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("In RecatLABROC4(): before collapse"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA6, 0, indexB6));
                            indexA7 = 0;
                            indexB7 = 6;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("Reader"), ref IREADER, new Pelvitia.Fortran.FortranVariableDescriptor(indexA7, 0, indexB7));
                            indexA8 = 0;
                            indexB8 = 9;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("Treatment"), ref ITREAT, new Pelvitia.Fortran.FortranVariableDescriptor(indexA8, 0, indexB8));
                            indexA9 = 0;
                            indexB9 = 10;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("tempMaxCat"), ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA9, 0, indexB9));
                            indexA10 = 0;
                            indexB10 = 10;
                            Debugging.Debugging.DisplayStateRL8Array1(Pelvitia.Fortran.Character.GetBytes("TempRating"), tempRatings, ref MRMC_Input.MRMC_Input.NumberOfCases, new Pelvitia.Fortran.FortranVariableDescriptor(indexA10, 0, indexB10), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA11 = 0;
                            indexB11 = 14;
                            labelsLowerBefore = 1;
                            labelsUpperBefore = 101;
                            // The label range is fixed at 1 to 101, the whole table, whatever the
                            // current maxCat is.
                            Debugging.Debugging.DisplayStateIntArray01(Pelvitia.Fortran.Character.GetBytes("CategoryLabels"), categoryLabels, ref labelsLowerBefore, ref labelsUpperBefore, new Pelvitia.Fortran.FortranVariableDescriptor(indexA11, 0, indexB11), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA12 = 0;
                            indexB12 = 10;
                            normalLowerBefore = 1;
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqNormal"), freqNormal, ref normalLowerBefore, ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA12, 0, indexB12), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA13 = 0;
                            indexB13 = 10;
                            signalLowerBefore = 1;
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqSignal"), freqSignal, ref signalLowerBefore, ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA13, 0, indexB13), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                        }
                        // Reassigned to true before each call, so any change the collapse makes to
                        // it through ref is not carried into the next pair.
                        collapseDebug = true;
                        // Passes the frequencies, the category bounds, the ratings and the labels
                        // by reference. After the call, tempRatings holds the recoded ratings and
                        // tempMaxCat the resulting category count. zeroPoint is shared by ref across
                        // all pairs and is never reset inside the loops.
                        LABROC4CollapseMRMC.Run(freqNormal, freqSignal, ref tempMaxCatMinus1, ref tempMaxCat, tempRatings, ref MRMC_Input.MRMC_Input.NumberOfCases, categoryLabels, ref collapseDebug, ref zeroPoint,
                            new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0),
                            new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));

                        // Copies every case's recoded rating into RecategorizedData with the same
                        // offset formula as the read. Its own descriptor supplies the strides, so
                        // the two arrays need not share a layout.
                        caseCount = MRMC_Input.MRMC_Input.NumberOfCases;
                        for (caseIndex = 1; caseIndex <= caseCount; ++caseIndex)
                        {
                            dataDescriptor = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            strideA = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 1);
                            strideB = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 2);
                            strideC = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, 3);
                            // The slot is computed from this pair's ITREAT and IREADER. Each pair
                            // therefore writes only its own cases and leaves the other pairs'
                            // entries untouched.
                            MRMC_Input.MRMC_Input.RecategorizedData[dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 1)
                                + (ITREAT * strideA + IREADER * strideB + caseIndex * strideC)
                                - (strideA * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 1)
                                + strideB * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 2)
                                + strideC * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, 3))] = tempRatings[caseIndex - 1];
                        }

                        // Stores the category count left by the collapse for this pair. For 3
                        // readers, reader 2 in treatment 2 lands at index 1 + 1*3 = 4.
                        recatNumCatArray[(IREADER - 1) + (ITREAT - 1) * readersExtent] = tempMaxCat;
                        // After the collapse, repeats the display so the recoded ratings, the
                        // updated labels, the new tempMaxCat and the frequencies over the new
                        // range can be compared with the values shown before.
                        if (Debugging.Debugging.Debug == true)
                        {
                            indexA14 = 0;
                            indexB14 = 33;
                            Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("In RecatLABROC4(): after collapse"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA14, 0, indexB14));
                            indexA15 = 0;
                            indexB15 = 6;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("Reader"), ref IREADER, new Pelvitia.Fortran.FortranVariableDescriptor(indexA15, 0, indexB15));
                            indexA16 = 0;
                            indexB16 = 9;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("Treatment"), ref ITREAT, new Pelvitia.Fortran.FortranVariableDescriptor(indexA16, 0, indexB16));
                            indexA17 = 0;
                            indexB17 = 10;
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("tempMaxCat"), ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA17, 0, indexB17));
                            indexA18 = 0;
                            indexB18 = 10;
                            Debugging.Debugging.DisplayStateRL8Array1(Pelvitia.Fortran.Character.GetBytes("TempRating"), tempRatings, ref MRMC_Input.MRMC_Input.NumberOfCases, new Pelvitia.Fortran.FortranVariableDescriptor(indexA18, 0, indexB18), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA19 = 0;
                            indexB19 = 14;
                            labelsLowerAfter = 1;
                            labelsUpperAfter = 101;
                            Debugging.Debugging.DisplayStateIntArray01(Pelvitia.Fortran.Character.GetBytes("CategoryLabels"), categoryLabels, ref labelsLowerAfter, ref labelsUpperAfter, new Pelvitia.Fortran.FortranVariableDescriptor(indexA19, 0, indexB19), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA20 = 0;
                            indexB20 = 10;
                            normalLowerAfter = 1;
                            // The frequency display is bounded by the tempMaxCat returned from the
                            // collapse, not by the value the pair started with.
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqNormal"), freqNormal, ref normalLowerAfter, ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA20, 0, indexB20), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA21 = 0;
                            indexB21 = 10;
                            signalLowerAfter = 1;
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqSignal"), freqSignal, ref signalLowerAfter, ref tempMaxCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA21, 0, indexB21), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                        }
                    }
                }

                // Describes recatNumCatArray to the intrinsic as a rank-2 array, NumberOfReaders by
                // NumberOfTreatments, whose second dimension has a stride of NumberOfReaders,
                // matching the layout used when the counts were stored.
                arrayDescriptor = new Pelvitia.Fortran.FortranVariableDescriptor(2, 0, 4);
                arrayDescriptor.SetInfoDirect(1, numReaders, numReaders, 1, 1, numTreatments, numTreatments, readersExtent);
                // A rank-1 descriptor for the result. Only the first element of the returned array
                // is read.
                resultDescriptor = new Pelvitia.Fortran.FortranVariableDescriptor(1, 0, 0);
                // With dim 0 and no mask array, the reduction runs over the whole counts array
                // rather than along a single dimension.
                dim = 0;
                mask = false;
                // Reduces all reader and treatment counts to a single maximum.
                maxValResult = Pelvitia.Fortran.Intrinsic.ArrayReduction.Maxval(resultDescriptor, arrayDescriptor, recatNumCatArray, ref dim, (byte)0, false, false, default(Pelvitia.Fortran.FortranVariableDescriptor), ref mask);
                // recatNumCat, which each pair started from, is replaced by the largest per-pair
                // count. For counts of 4, 5 and 3, it becomes 5, so a later call starts from 5.
                recatNumCat = maxValResult[0];
                // On exit, shows the final recatNumCat next to the per-pair counts it was taken
                // from.
                if (Debugging.Debugging.Debug == true)
                {
                    indexA23 = 0;
                    indexB23 = 28;
                    Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("RecatLABROC4: loop completed"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA23, 0, indexB23));
                    indexA24 = 0;
                    indexB24 = 11;
                    Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("recatNumCat"), ref recatNumCat, new Pelvitia.Fortran.FortranVariableDescriptor(indexA24, 0, indexB24));
                    indexA25 = 0;
                    indexB25 = 16;
                    Debugging.Debugging.DisplayStateIntArray2(Pelvitia.Fortran.Character.GetBytes("recatNumCatArray"), recatNumCatArray, ref MRMC_Input.MRMC_Input.NumberOfReaders, ref MRMC_Input.MRMC_Input.NumberOfTreatments, new Pelvitia.Fortran.FortranVariableDescriptor(indexA25, 0, indexB25), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                    indexA26 = 0;
                    indexB26 = 20;
                    Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("Leaving RecatLABROC4"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA26, 0, indexB26));
                }
                // Drops the references to the working arrays before returning. recatNumCat and
                // RecategorizedData hold everything the routine produces.
                freqNormal = null;
                freqSignal = null;
                categoryLabels = null;
                recatNumCatArray = null;
                tempRatings = null;
            }
            return;
        }
    }
}
