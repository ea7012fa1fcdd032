namespace Recategorization
{
    internal sealed partial class Recategorization
    {
        /// <summary>
        /// Recodes every reader/treatment rating set through LABROC4CollapseMRMC, writes the
        /// recoded ratings to RecategorizedData, and finally sets recatNumCat to the largest
        /// category count left by any reader/treatment pair.
        /// </summary>
        internal static void RecatLABROC4()
        {
            {
                int K;
                bool lfcons;
                int IREADER;
                int ITREAT;
                int TempRZero;
                int Kfirst;
                int TempRLast;
                int[] temVecInt;
                double[] temVecReal;
                int[] label;
                double[] p_norm;
                double[] p_sig;

                int locVar1;
                int locVar3;
                int locVar4;
                int locVar5;
                int locVar6;
                int locVar7;
                int locVar14;
                int locVar15;
                int friend1;
                int friend2;
                int friend3;
                int friend4;
                int friend5;
                int friend6;
                int friend7;
                int friend8;
                int friend16;
                int friend17;
                int friend18;
                int friend19;
                int friend22;
                int friend23;
                int friend24;
                int friend25;
                int index1A;
                int index1B;
                int indexA;
                int tempA;
                int tempB;
                double realtempA;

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

                bool newSetApproach;
                bool lfcons_n1;
                int[] ret_val;


                locVar1 = MRMC_Input.MRMC_Input.NumberOfReaders;
                locVar3 = MRMC_Input.MRMC_Input.NumberOfTreatments;
                locVar4 = MRMC_Input.MRMC_Input.NumberOfCases;
                index1A = locVar3 < 0 ? 0 : locVar3;
                tempA = locVar1 * 1;
                tempB = tempA * index1A;
                index1B = tempB < 0 ? 0 : tempB;
                indexA = locVar4 < 0 ? 0 : locVar4;
                // 101 slots fix the maximum number of categories for the frequency and label
                // arrays.
                p_norm = new double [101];
                p_sig = new double [101];
                label = new int [101];
                // temVecInt holds one category count per (reader, treatment), stored reader-major
                // within each treatment: index = (reader-1) + (treat-1)*NumberOfReaders. For 3
                // readers, the entry for reader 2 and treatment 2 is at index 4.
                temVecInt = new int [index1B];
                temVecReal = new double [indexA];
                // Number of normal cases as a double, so it can be compared against the case index
                // K.
                realtempA = (double)(MRMC_Input.MRMC_Input.NumberOfNormalCases);
                for (friend1 = 0; friend1 < 101; ++friend1)
                {
                    label[friend1] = (int)(0);
                }
                for (friend2 = 0; friend2 < locVar3; ++friend2)
                {
                    for (friend3 = 0; friend3 < locVar1; ++friend3)
                    {
                        temVecInt[friend2 * tempA + friend3] = (int)(0);
                    }
                }
                lfcons = false;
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
                    Debugging.Debugging.DisplayStateIntArray2(Pelvitia.Fortran.Character.GetBytes("recatNumCatArray"), temVecInt, ref MRMC_Input.MRMC_Input.NumberOfReaders, ref MRMC_Input.MRMC_Input.NumberOfTreatments, new Pelvitia.Fortran.FortranVariableDescriptor(indexA5, 0, indexB5), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                }

                // Readers and treatments are 1-based here so the descriptor arithmetic below can
                // use them directly as Fortran subscripts.
                locVar5 = MRMC_Input.MRMC_Input.NumberOfReaders;
                for (IREADER = 1; IREADER <= locVar5; ++IREADER)
                {
                    locVar6 = MRMC_Input.MRMC_Input.NumberOfTreatments;
                    for (ITREAT = 1; ITREAT <= locVar6; ++ITREAT)
                    {
                        for (friend4 = 0; friend4 < 101; ++friend4)
                        {
                            p_sig[friend4] = ((double)(0));
                        }
                        for (friend5 = 0; friend5 < 101; ++friend5)
                        {
                            p_norm[friend5] = ((double)(0));
                        }
                        for (friend6 = 0; friend6 < locVar4; ++friend6)
                        {
                            temVecReal[friend6] = ((double)(0));
                        }

                        locVar7 = MRMC_Input.MRMC_Input.NumberOfCases;
                        for (K = 1; K <= locVar7; ++K)
                        {
                            dataDescriptor = MRMC_Input.MRMC_Input._FVD_for_InputData;
                            strideA = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 1);
                            strideB = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 2);
                            strideC = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 3);
                            // Maps the 1-based Fortran subscript (ITREAT, IREADER, K) to a flat
                            // index: offset plus each subscript times its stride, minus the
                            // contribution of the lower bounds. With lower bounds of 1 and strides
                            // 1, 2 and 6, the element (1,1,1) lands on the offset itself.
                            temVecReal[K - 1] = MRMC_Input.MRMC_Input.InputData[dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Offset, 1)
                                + (ITREAT * strideA + IREADER * strideB + K * strideC)
                                - (strideA * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 1)
                                + strideB * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 2)
                                + strideC * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 3))];
                            // A rating r is counted in slot r (1-based), i.e. array index r. A
                            // rating of 0 goes to index 0. A fractional rating is truncated toward
                            // zero. A negative rating, or one of 100 or more, indexes outside the
                            // 101-slot arrays and throws.
                            friend7 = (int)((double)(1) + temVecReal[K - 1]);
                            // The first NumberOfNormalCases cases are counted as normal and the
                            // rest as abnormal, so the input must list all normal cases before the
                            // abnormal ones.
                            if (K <= realtempA)
                            {
                                p_norm[friend7 - 1] = (double)(1) + p_norm[friend7 - 1];
                            }
                            else
                            {
                                p_sig[friend7 - 1] = (double)(1) + p_sig[friend7 - 1];
                            }
                        }

                        // Labels 0..maxCat are written fresh for each pair. Entries above maxCat
                        // keep whatever an earlier pass or the collapse routine left there,
                        // because label is zeroed only once, before the loops. A maxCat of 100 or
                        // more overruns the 101-slot array.
                        locVar14 = maxCat;
                        locVar15 = locVar14 + 1;
                        for (friend8 = 1; friend8 <= locVar15; ++friend8)
                        {
                            label[friend8 - 1] = (int)(friend8 - 1);
                        }
                        // Every pair starts from the same recatNumCat, not from the previous
                        // pair's result. TempRZero is one below that category count.
                        TempRLast = recatNumCat;
                        TempRZero = TempRLast - 1;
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
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("tempMaxCat"), ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA9, 0, indexB9));
                            indexA10 = 0;
                            indexB10 = 10;
                            Debugging.Debugging.DisplayStateRL8Array1(Pelvitia.Fortran.Character.GetBytes("TempRating"), temVecReal, ref MRMC_Input.MRMC_Input.NumberOfCases, new Pelvitia.Fortran.FortranVariableDescriptor(indexA10, 0, indexB10), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA11 = 0;
                            indexB11 = 14;
                            friend16 = (int)(1);
                            friend17 = (int)(101);
                            Debugging.Debugging.DisplayStateIntArray01(Pelvitia.Fortran.Character.GetBytes("CategoryLabels"), label, ref friend16, ref friend17, new Pelvitia.Fortran.FortranVariableDescriptor(indexA11, 0, indexB11), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA12 = 0;
                            indexB12 = 10;
                            friend18 = (int)(1);
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqNormal"), p_norm, ref friend18, ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA12, 0, indexB12), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA13 = 0;
                            indexB13 = 10;
                            friend19 = (int)(1);
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqSignal"), p_sig, ref friend19, ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA13, 0, indexB13), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                        }
                        // Reset before every call because it is passed by ref and the routine may
                        // change it.
                        newSetApproach = true;
                        // Passes the frequencies, the category bounds, the ratings and the labels
                        // by reference. After the call, temVecReal holds the recoded ratings and
                        // TempRLast the resulting category count. lfcons is shared by ref across
                        // all pairs and is never reset inside the loops.
                        LABROC4CollapseMRMC.Run(p_norm, p_sig, ref TempRZero, ref TempRLast, temVecReal, ref MRMC_Input.MRMC_Input.NumberOfCases, label, ref newSetApproach, ref lfcons,
                            new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0),
                            new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));

                        locVar7 = MRMC_Input.MRMC_Input.NumberOfCases;
                        for (K = 1; K <= locVar7; ++K)
                        {
                            // Uses the RecategorizedData descriptor and not InputData's, since the
                            // two arrays may differ in bounds or strides.
                            dataDescriptor = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
                            strideA = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 1);
                            strideB = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 2);
                            strideC = dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Stride, 3);
                            MRMC_Input.MRMC_Input.RecategorizedData[dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Offset, 1)
                                + (ITREAT * strideA + IREADER * strideB + K * strideC)
                                - (strideA * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 1)
                                + strideB * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 2)
                                + strideC * dataDescriptor.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.LowerBound, 3))] = (double)(temVecReal[K - 1]);
                        }

                        // Stores the category count left by the collapse for this reader/treatment
                        // pair, using the same reader-major layout as the zeroing loop above.
                        temVecInt[(IREADER - 1) + (ITREAT - 1) * tempA] = (int)(TempRLast);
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
                            Debugging.Debugging.DisplayStateInt(Pelvitia.Fortran.Character.GetBytes("tempMaxCat"), ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA17, 0, indexB17));
                            indexA18 = 0;
                            indexB18 = 10;
                            Debugging.Debugging.DisplayStateRL8Array1(Pelvitia.Fortran.Character.GetBytes("TempRating"), temVecReal, ref MRMC_Input.MRMC_Input.NumberOfCases, new Pelvitia.Fortran.FortranVariableDescriptor(indexA18, 0, indexB18), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA19 = 0;
                            indexB19 = 14;
                            friend22 = (int)(1);
                            friend23 = (int)(101);
                            Debugging.Debugging.DisplayStateIntArray01(Pelvitia.Fortran.Character.GetBytes("CategoryLabels"), label, ref friend22, ref friend23, new Pelvitia.Fortran.FortranVariableDescriptor(indexA19, 0, indexB19), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA20 = 0;
                            indexB20 = 10;
                            friend24 = (int)(1);
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqNormal"), p_norm, ref friend24, ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA20, 0, indexB20), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                            indexA21 = 0;
                            indexB21 = 10;
                            friend25 = (int)(1);
                            Debugging.Debugging.DisplayStateRL8Array01(Pelvitia.Fortran.Character.GetBytes("FreqSignal"), p_sig, ref friend25, ref TempRLast, new Pelvitia.Fortran.FortranVariableDescriptor(indexA21, 0, indexB21), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                        }
                    }
                }

                // Describes temVecInt to the intrinsic as a rank-2 array, NumberOfReaders by
                // NumberOfTreatments, whose second dimension has a stride of NumberOfReaders,
                // matching the layout used when the counts were stored.
                arrayDescriptor = new Pelvitia.Fortran.FortranVariableDescriptor(2, 0, 4);
                arrayDescriptor.SetInfoDirect(1, locVar1, locVar1, 1, 1, locVar3, locVar3, tempA);
                resultDescriptor = new Pelvitia.Fortran.FortranVariableDescriptor(1, 0, 0);
                Kfirst = 0;
                lfcons_n1 = false;
                // MAXVAL over the whole array with no mask. It runs after all pairs are done, so
                // recatNumCat changes only here and the per-pair collapses all saw the incoming
                // value.
                ret_val = Pelvitia.Fortran.Intrinsic.ArrayReduction.Maxval(resultDescriptor, arrayDescriptor, temVecInt, ref Kfirst, (byte)0, false, false, default(Pelvitia.Fortran.FortranVariableDescriptor), ref lfcons_n1);
                // With zero readers or treatments the array is empty, and Fortran MAXVAL then
                // yields the most negative integer.
                recatNumCat = ret_val[0];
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
                    Debugging.Debugging.DisplayStateIntArray2(Pelvitia.Fortran.Character.GetBytes("recatNumCatArray"), temVecInt, ref MRMC_Input.MRMC_Input.NumberOfReaders, ref MRMC_Input.MRMC_Input.NumberOfTreatments, new Pelvitia.Fortran.FortranVariableDescriptor(indexA25, 0, indexB25), new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 0));
                    indexA26 = 0;
                    indexB26 = 20;
                    Debugging.Debugging.DisplayStateMsg(Pelvitia.Fortran.Character.GetBytes("Leaving RecatLABROC4"), new Pelvitia.Fortran.FortranVariableDescriptor(indexA26, 0, indexB26));
                }
                // Dropping the references lets the collector reclaim the work arrays, as the
                // Fortran deallocation would.
                p_norm = null;
                p_sig = null;
                label = null;
                temVecInt = null;
                temVecReal = null;
            }
            return;
        }
    }
}
