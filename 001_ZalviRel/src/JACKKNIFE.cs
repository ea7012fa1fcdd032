/*
 * Computes leave-one-out pseudovalues of an ROC accuracy index for one treatment-reader set of
 * ratings and writes one pseudovalue per case into ROCPAR. The index is area, sensitivity,
 * specificity or partial area, chosen by the shared MRMC parameter record. Ratings are tallied
 * into normal and signal frequency tables, collapsed by EmptyCollapseMRMC and checked by
 * CountsVerified. The full data are then fitted once with the RSCORE, PROPROC or CBM routine, or
 * read from the observed ROC, to give Pool_result. The tables are refitted with one case removed
 * from each nonempty cell, and every case receives its cell's pseudovalue, so the fit runs at most
 * twice per category instead of once per case. Debug flags only add log and display output, and
 * the shared global CAS serves as the loop counter throughout.
 */
using System;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using FortranVariableDescriptor = Pelvitia.Fortran.FortranVariableDescriptor;

/// <summary>
/// Leave-one-out (jackknife) pseudovalues of an ROC accuracy index for one set of ratings.
/// </summary>
public sealed partial class JACKKNIFE
{
    /// <summary>Unit number of the diagnostic log.</summary>
    private const int LogUnit = 1954;

    /// <summary>Marker for values that have not been computed.</summary>
    private const double Missing = -666d;

    /// <summary>
    /// Size of every per-category table; a rating r is tallied at index r after truncation, so
    /// usable ratings lie from 0 up to just below 101, and the per-cell tables hold twice this many
    /// entries.
    /// </summary>
    private const int MaxCategories = 101;

    /// <summary>
    /// CurvePoints and its leave-one-out counterpart hold two rows of this many points, which is
    /// how ShowCurvePoints displays them.
    /// </summary>
    private const int MaxCurvePoints = 200;

    /// <summary>
    /// Byte length of the message buffer that the internal-file writes fill and the message boxes
    /// display.
    /// </summary>
    private const int MessageLength = 128;

    /// <summary>
    /// Format descriptor that FormatCountsMessage fills with TRT, RDR, numCat, numNormal and
    /// numCases, in that order, for the CountsError message.
    /// </summary>
    private const string CountsFormat = "\u0001 \0\u0005TRT: \u0006\u0002 \0\u0007  RDR: \u0006\u0002 \0\n  numCat: \u0006\u0002 \0\r  numNormal: \u0008\u0004\0 \0\u000C  numCases: \u0006\u0004\u0004";

    /// <summary>
    /// Format descriptor through which FormatReturnCode writes an RSCORE return code into the
    /// message buffer; the PROPROC and CBM descriptors below are used in the same way.
    /// </summary>
    private const string RscoreErrorFormat = "\u0001 \0\u001BRSCORE returned error code \u0006\u0002 \0\u0010. Check results.\u0004";

    private const string ProprocErrorFormat = "\u0001 \0\u001CPROPROC returned error code \u0006\u0002 \0\u0010. Check results.\u0004";

    private const string CbmErrorFormat = "\u0001 \0\u0018CBM returned error code \u0006\u0002 \0\u0010. Check results.\u0004";

    /// <summary>
    /// Format descriptor through which WritePseudovalueReport writes Pool_result to the log.
    /// </summary>
    private const string PoolResultFormat = "\u0001 \0\u000E Pool_result= \u0008\u000C\u0008\u0004";

    /// <summary>
    /// Border printed around the log banners that open and close the leave-one-out phase.
    /// </summary>
    private const string StarLine = "*****************************************************";

    private const string UnloadingText = " Unloading temporary FreqNormal & FreqSignal into FreqNormal & FreqSignal.";

    /// <summary>
    /// ROCPAR receives one pseudovalue per case in RATING order, and cases 1 to numNormal count as
    /// normal while the rest count as signal. numCat is recomputed from the ratings and again by
    /// the collapse, so its incoming value only appears in debug output. Pool_result receives the
    /// full-data index and rawPseudoMean the mean pseudovalue. When normalizePseudo is on,
    /// adjPseudoMean receives the mean after shifting. The two early returns leave ROCPAR at the
    /// Missing marker.
    /// </summary>
    public static void ComputePseudovalues(double[] RATING, double[] ROCPAR, ref int numCases, ref int numCat, ref int ReverseConfidencePolarity, ref double numNormal, int[] CategoryNames, ref double Pool_result, ref bool zeroPoint, ref double rawPseudoMean, ref double adjPseudoMean, ref bool CountsError, ref int TypeOfInput, double[] ObsROC, double[] TheorROC, double[] CurvePoints, ref double curveParam1, ref double curveParam2, FortranVariableDescriptor ratingInfo, FortranVariableDescriptor rocParInfo, FortranVariableDescriptor categoryNamesInfo, FortranVariableDescriptor obsRocInfo, FortranVariableDescriptor theorRocInfo, FortranVariableDescriptor curvePointsInfo)
    {
        // Each descriptor gives the first subscript of its caller's array, so element k of RATING,
        // counting from 1, sits at RATING[ratingOffset + k - 1]. All later indexing of these six
        // arrays adds the matching offset.
        int ratingOffset = ratingInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int rocParOffset = rocParInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int categoryOffset = categoryNamesInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int obsRocOffset = obsRocInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int theorRocOffset = theorRocInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int curvePointsOffset = curvePointsInfo.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int caseCount = numCases;
        // Per-cell tables hold a normal slot and a signal slot for each category at index
        // (category - 1) * 2 + (type - 1), so the signal cell of category 3 is index 5.
        int cells = 2 * MaxCategories;

        // A ref alias to the shared parameter record, so analysisType and methodology are read
        // live; SetOperatingPoint and SetPartialArea read the same record.
        ref ParamsMRMC.ParamTypeMRMC param = ref ParamsMRMC.ParamsMRMC.ParamRecMRMC;

        double[] freqNormal = new double[MaxCategories];
        double[] freqSignal = new double[MaxCategories];
        // Working tables for the leave-one-out fits; they are reloaded from the pooled tables
        // before each removal, so removals never accumulate.
        double[] tempFreqNormal = new double[MaxCategories];
        double[] tempFreqSignal = new double[MaxCategories];
        double[] areaEstimates = new double[cells];
        double[] pseudovalues = new double[cells];
        double[] sensEstimates = new double[cells];
        double[] specEstimates = new double[cells];
        int[] tempCategoryNames = new int[MaxCategories];
        int[] observedCounts = new int[cells];
        // The fitting routines read and write these buffers instead of the frequency tables; CBM
        // shares the RSCORE buffers.
        double[] rscoreF = new double[MaxCategories];
        double[] rscoreFP = new double[MaxCategories];
        double[] proprocF = new double[MaxCategories];
        double[] proprocFP = new double[MaxCategories];
        double[] cutoffsProproc = new double[MaxCategories - 1];
        double[] cutpointsCbm = new double[MaxCategories];
        bool[] jackknifeValid = new bool[cells];
        double[] jackknifeValues = new double[cells];
        double[] cutpointsRscore = new double[MaxCategories];
        // The leave-one-out fits write their curves into these two buffers, so the full-data
        // CurvePoints and TheorROC returned to the caller keep the pooled fit.
        double[] jackknifeCurvePoints = new double[2 * MaxCurvePoints];
        double[] jackknifeTheorROC = new double[cells];
        byte[] message = new byte[MessageLength];

        // Every output starts at Missing, so any cell or case that is never computed reports the
        // marker instead of a stale value.
        Fill(areaEstimates, 0, cells, Missing);
        Fill(sensEstimates, 0, cells, Missing);
        Fill(specEstimates, 0, cells, Missing);
        Fill(ObsROC, obsRocOffset, cells, Missing);
        Fill(pseudovalues, 0, cells, Missing);
        Fill(ROCPAR, rocParOffset, caseCount, Missing);

        int iDebug = 0;
        double observedArea = Missing;
        double observedSens = Missing;
        double observedSpec = Missing;
        rawPseudoMean = Missing;
        adjPseudoMean = Missing;
        double areaAz = Missing;
        double aRscore = Missing;
        double bRscore = Missing;
        double jackknifeArea = Missing;
        // numNormal is a double, so the signal count is one too; with 100 cases and 40 normals it
        // is 60.
        double numAbnormal = numCases - numNormal;
        double dAProproc = Missing;
        double cProproc = Missing;
        Fill(cutoffsProproc, 0, MaxCategories - 1, Missing);
        double sensProproc = Missing;
        double specProproc = Missing;
        int ierrorProproc = 0;
        double muCbm = Missing;
        double alphaCbm = Missing;
        double sensCbm = Missing;
        double specCbm = Missing;
        Fill(cutpointsCbm, 0, MaxCategories, Missing);
        int numThreshCbm = 0;
        int anyInside = 0;
        int returnCode = 0;
        int paTypeProproc = 0;
        double paLbProproc = Missing;
        double paUbProproc = Missing;
        double partialAreaProproc = Missing;
        zeroPoint = false;
        int numThresh = 0;
        Fill(CurvePoints, curvePointsOffset, 2 * MaxCurvePoints, Missing);
        Fill(TheorROC, theorRocOffset, cells, Missing);
        double sensRscore = Missing;
        double specRscore = Missing;

        if (Debugging.Debugging.DebugJackknife)
        {
            WriteLogLine(530, "Entering JACKKNIFE ...");
            WriteLogBlank(531);
            ShowInt("TRT", ref Globals.Globals.TRT);
            ShowInt("RDR", ref Globals.Globals.RDR);
            ShowInt("numCat", ref numCat);
            ShowReal("numNormal", ref numNormal);
            ShowInt("ParamRecMRMC%analysisType", ref param.analysisType);
            ShowInt("ParamRecMRMC%methodology", ref param.methodology);
        }

        // Declared outside the try block so the catch can report the rating that was being
        // tallied.
        double currentRating = 0d;
        try
        {
            int countedCases = numCases;
            // The global CAS is the loop counter, so after a failure the catch can report which
            // case broke the tally.
            for (Globals.Globals.CAS = 1; Globals.Globals.CAS <= countedCases; Globals.Globals.CAS++)
            {
                currentRating = RATING[ratingOffset + Globals.Globals.CAS - 1];
                // For a rating r of 0 or more this is r truncated, so 3.7 lands at index 3. A
                // rating below 0, or of 101 or more, indexes outside the tables, and the resulting
                // IndexOutOfRangeException is handled by the catch below.
                int bin = (int)(1d + currentRating) - 1;
                // Case order decides truth here and in the assignment loop at the end: the first
                // numNormal cases are normal and all later ones are signal.
                if (Globals.Globals.CAS <= numNormal)
                {
                    freqNormal[bin] = 1d + freqNormal[bin];
                }
                else
                {
                    freqSignal[bin] = 1d + freqSignal[bin];
                }
            }
        }
        catch
        {
            // Any exception during the tally logs the failing case and rating, then ends the whole
            // program through StopProgram, so the method never returns in this case.
            WriteLogBlank(555);
            ShowInt("CAS", ref Globals.Globals.CAS);
            ShowReal("RATING(CAS)", ref currentRating);
            WriteLogLine(558, "***** ABNORMAL Exit from IXVENIX Shell .NET *****");
            StopProgram();
        }

        if (Debugging.Debugging.DebugCollapse)
        {
            ShowRealArray("RATING", RATING, ref numCases, ratingOffset);
            WriteLogLine(607, "Calling COLLAPSE");
        }

        // The ratings are truncated to integers so that the Maxval reduction can find the largest
        // one. Math.Max keeps the array length at zero or more when numCases is negative.
        int[] integerRatings = new int[Math.Max(0, caseCount)];
        for (int i = 0; i < caseCount; i++)
        {
            integerRatings[i] = (int)RATING[ratingOffset + i];
        }
        FortranVariableDescriptor ratingsShape = new FortranVariableDescriptor(1, 0, 4);
        ratingsShape.SetInfoDirect(1, caseCount, caseCount, 1);
        FortranVariableDescriptor resultShape = new FortranVariableDescriptor(1, 0, 0);
        int maxvalDim = 0;
        bool maxvalFlag = false;
        FortranVariableDescriptor noMask = default(FortranVariableDescriptor);
        // Only element 0 of the reduction result is read. numCat becomes the largest rating plus
        // one, so ratings from 0 to 4 give 5 categories before the collapse.
        int[] maxRating = ArrayReduction.Maxval(resultShape, ratingsShape, integerRatings, ref maxvalDim, (byte)0, false, false, noMask, ref maxvalFlag);
        numCat = 1 + maxRating[0];

        // EmptyCollapseMRMC receives the tables, the counts by reference and the caller's
        // CategoryNames, so it may rewrite all of them along with zeroPoint. Every later step
        // works on the collapsed tables and names.
        EmptyCollapseMRMC.Run(freqNormal, freqSignal, ref numThresh, ref numCat, RATING, ref numCases, CategoryNames, ref Debugging.Debugging.DebugCollapse, ref zeroPoint, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, ratingOffset, 0), new FortranVariableDescriptor(0, categoryOffset, 0));

        // Integer snapshot of the collapsed counts, interleaved by cell, for the frequency and
        // pseudovalue reports; a fractional frequency would be truncated here.
        int collapsedCategories = numCat;
        for (int category = 1; category <= collapsedCategories; category++)
        {
            observedCounts[(category - 1) * 2] = (int)freqNormal[category - 1];
            observedCounts[(category - 1) * 2 + 1] = (int)freqSignal[category - 1];
        }

        if (Debugging.Debugging.DebugJackknife)
        {
            WriteLogBlank(662);
            WriteLogLine(663, "Observed Response Frequencies");
            WriteCountTable(observedCounts, CategoryNames, ref numCat, categoryOffset);
        }

        // Each fitting routine gets its own category and threshold counts because they are passed
        // by reference and may be changed by the fit, which leaves numCat and numThresh as the
        // collapse produced them.
        int numCatRscore = numCat;
        int numCatCbm = numCat;
        int numCatProproc = numCat;
        int numThreshRscore = numThresh;
        numThreshCbm = numThresh;
        // The fitting routines receive this copy of the category names, so anything they change
        // stays out of the caller's CategoryNames; the copy is refreshed before every
        // leave-one-out fit.
        Array.Copy(CategoryNames, categoryOffset, tempCategoryNames, 0, MaxCategories);

        // A zero-point curve ends the work here: ROCPAR stays at Missing, Pool_result is not set
        // and CountsError keeps whatever value it came in with.
        if (zeroPoint)
        {
            if (Debugging.Debugging.DebugJackknife)
            {
                WriteLogLine(678, "Zero-point curve after collapse.");
            }
            return;
        }

        if (Debugging.Debugging.DebugCollapse)
        {
            WriteLogLine(687, "Returning from COLLAPSE");
            ShowRealArray("RATING", RATING, ref numCases, ratingOffset);
        }

        // When CountsVerified rejects the tables, CountsError is set and a message naming
        // treatment, reader and counts is shown; nothing further is computed, so ROCPAR stays at
        // Missing.
        if (!CountsVerified.Run(freqNormal, freqSignal, ref numCat, ref numNormal, ref numCases, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0)))
        {
            CountsError = true;
            FormatCountsMessage(message, numCat, numNormal, numCases);
            ShowError(message, "CountsError!");
            if (Debugging.Debugging.DebugJackknife)
            {
                ShowMessage("### ERROR: Counts cannot be verified! ###");
            }
            return;
        }

        CountsError = false;

        // Model fits happen only for analysis types 0 to 4. With any other type areaAz and the
        // operating points stay at Missing and no Pool_result branch below applies.
        if (param.analysisType >= 0 && param.analysisType <= 4)
        {
            // Each branch loads the fitting routine's input buffers and sets the operating point
            // that routine needs. Methodology 0 loads nothing because its observed ROC is computed
            // after this block.
            if (param.methodology == 3)
            {
                CopyFrequencies(freqNormal, freqSignal, rscoreF, rscoreFP, numCat);
                SetOperatingPoint(ref sensRscore, ref specRscore);
            }
            else if (param.methodology == 2)
            {
                CopyFrequencies(freqNormal, freqSignal, rscoreF, rscoreFP, numCat);
                SetOperatingPoint(ref sensCbm, ref specCbm);
            }
            else if (param.methodology == 1)
            {
                SetOperatingPoint(ref sensProproc, ref specProproc);
                // PROPROC also takes the partial-area type and bounds, which SetPartialArea sets
                // only for analysis types 3 and 4.
                SetPartialArea(ref paTypeProproc, ref paLbProproc, ref paUbProproc);
                CopyFrequencies(freqNormal, freqSignal, proprocF, proprocFP, numCat);
            }

            // This and the next two blocks only show the values about to be passed to the fit and
            // change nothing.
            if (param.methodology == 3 && Debugging.Debugging.DebugRSCORE)
            {
                WriteLogLine(845, "Calling RSCORE: ");
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_rscore", ref numCatRscore);
                ShowReal("a_rscore", ref aRscore);
                ShowReal("b_rscore", ref bRscore);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_rscore", ref sensRscore);
                ShowReal("spec_rscore", ref specRscore);
                ShowRealArray("Cutpoints_rscore", cutpointsRscore, ref numThreshRscore, 0);
                ShowRealArray("RSCORE_F", rscoreF, ref numCat, 0);
                ShowRealArray("RSCORE_FP", rscoreFP, ref numCat, 0);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
                ShowReal("numNormal", ref numNormal);
                ShowReal("numAbnormal", ref numAbnormal);
                ShowInt("returnCode", ref returnCode);
            }

            if (param.methodology == 1 && Debugging.Debugging.DebugPROPROC)
            {
                WriteLogLine(871, "Calling PROPROC: ");
                ShowReal("numNormal", ref numNormal);
                ShowReal("numAbnormal", ref numAbnormal);
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_proproc", ref numCatProproc);
                ShowRealArray("PROPROC_F", proprocF, ref numCat, 0);
                ShowRealArray("PROPROC_FP", proprocFP, ref numCat, 0);
                ShowInt("iDebug", ref iDebug);
                ShowReal("d_a_proproc", ref dAProproc);
                ShowReal("c_proproc", ref cProproc);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_proproc", ref sensProproc);
                ShowReal("spec_proproc", ref specProproc);
                ShowInt("pa_type_proproc", ref paTypeProproc);
                ShowReal("pa_lb_proproc", ref paLbProproc);
                ShowReal("pa_ub_proproc", ref paUbProproc);
                ShowReal("partial_area_proproc", ref partialAreaProproc);
                int cutoffCount = numCat - 1;
                ShowRealArray("vc_cutoffs_proproc", cutoffsProproc, ref cutoffCount, 0);
                ShowInt("ierror_proproc", ref ierrorProproc);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
            }

            if (param.methodology == 2 && Debugging.Debugging.DebugCBM)
            {
                WriteLogLine(896, "Calling CBM: ");
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_cbm", ref numCatCbm);
                ShowInt("numThresh_cbm", ref numThreshCbm);
                ShowReal("numNormal", ref numNormal);
                ShowReal("numAbnormal", ref numAbnormal);
                ShowInt("anyInside", ref anyInside);
                ShowReal("mu_cbm", ref muCbm);
                ShowReal("alpha_cbm", ref alphaCbm);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_cbm", ref sensCbm);
                ShowReal("spec_cbm", ref specCbm);
                ShowRealArray("Cutpoints_cbm", cutpointsCbm, ref numThreshCbm, 0);
                ShowRealArray("RSCORE_F", rscoreF, ref numCat, 0);
                ShowRealArray("RSCORE_FP", rscoreFP, ref numCat, 0);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
                ShowInt("returnCode", ref returnCode);
            }

            // The full-data fit. Its area, sensitivity or specificity becomes Pool_result below,
            // and the CurvePoints and TheorROC returned to the caller come from this call.
            switch (param.methodology)
            {
                case 3:
                    if (Debugging.Debugging.DebugRSCORE)
                    {
                        // iDebug is never set back to 0, so once it is on it stays on for every
                        // leave-one-out fit that follows.
                        iDebug = 1;
                    }
                    WriteLogLine(947, "     Calling RSCORE DLL ...");
                    Module.JACKKNIFE__RSCORE_MRMC_(rscoreF, rscoreFP, tempCategoryNames, ref numCatRscore, ref numThreshRscore, ref numNormal, ref numAbnormal, ref aRscore, ref bRscore, ref areaAz, cutpointsRscore, ref sensRscore, ref specRscore, CurvePoints, TheorROC, ref returnCode, ref iDebug);
                    WriteLogLine(951, "     ... returning from RSCORE DLL");
                    // The message is formatted after every call but is shown only when the code is
                    // nonzero.
                    FormatReturnCode(message, 953, RscoreErrorFormat, returnCode);
                    if (returnCode != 0)
                    {
                        ShowWarning(message, "RSCORE error");
                    }
                    // curveParam1 and curveParam2 return the two parameters of the fitted curve,
                    // and their meaning depends on the method: a and b for RSCORE, c and d_a for
                    // PROPROC, mu and alpha for CBM.
                    curveParam1 = aRscore;
                    curveParam2 = bRscore;
                    break;
                case 1:
                    if (Debugging.Debugging.DebugPROPROC)
                    {
                        iDebug = 1;
                    }
                    WriteLogLine(968, "     Calling PROPROC DLL ...");
                    Module.JACKKNIFE__proproc_mrmc_(ref numNormal, ref numAbnormal, ref numCatProproc, proprocF, proprocFP, ref iDebug, ref dAProproc, ref cProproc, ref areaAz, ref sensProproc, ref specProproc, cutoffsProproc, CurvePoints, TheorROC, ref paTypeProproc, ref paLbProproc, ref paUbProproc, ref partialAreaProproc, ref ierrorProproc);
                    WriteLogLine(975, "     ... returning from PROPROC DLL");
                    WriteLogValue(976, "partial_area_proproc", partialAreaProproc);
                    WriteLogValue(977, "pa_lb_proproc", paLbProproc);
                    WriteLogValue(978, "pa_ub_proproc", paUbProproc);
                    // PROPROC reports its status in ierrorProproc, which is copied here so the
                    // shared formatting and warning steps below can use it.
                    returnCode = ierrorProproc;
                    FormatReturnCode(message, 980, ProprocErrorFormat, returnCode);
                    curveParam1 = cProproc;
                    curveParam2 = dAProproc;
                    // Codes 0 and 6 are both cleared, so neither raises a warning, although the
                    // message has already been formatted with the raw code.
                    if (ierrorProproc == 0 || ierrorProproc == 6)
                    {
                        returnCode = 0;
                    }
                    if (returnCode != 0)
                    {
                        ShowWarning(message, "PROPROC error");
                    }
                    break;
                case 2:
                    if (Debugging.Debugging.DebugCBM)
                    {
                        iDebug = 1;
                    }
                    WriteLogLine(1001, "     Calling CBM DLL ...");
                    Module.JACKKNIFE__CBM_MRMC_(rscoreF, rscoreFP, tempCategoryNames, ref numCatCbm, ref numThreshCbm, ref numNormal, ref numAbnormal, ref anyInside, ref muCbm, ref alphaCbm, ref areaAz, cutpointsCbm, ref sensCbm, ref specCbm, CurvePoints, TheorROC, ref returnCode, ref iDebug);
                    WriteLogLine(1005, "     ... returning from CBM DLL");
                    FormatReturnCode(message, 1007, CbmErrorFormat, returnCode);
                    if (returnCode != 0)
                    {
                        ShowWarning(message, "CBM error");
                    }
                    curveParam1 = muCbm;
                    curveParam2 = alphaCbm;
                    break;
            }

            // These debug blocks show the fit's outputs. The PROPROC block shows TheorROC with
            // numCat - 1 columns, while the other two blocks use numCat.
            if (param.methodology == 3 && Debugging.Debugging.DebugRSCORE)
            {
                WriteLogLine(1033, "Returning from RSCORE: ");
                ShowInt("returnCode", ref returnCode);
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_rscore", ref numCatRscore);
                ShowReal("a_rscore", ref aRscore);
                ShowReal("b_rscore", ref bRscore);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_rscore", ref sensRscore);
                ShowReal("spec_rscore", ref specRscore);
                ShowRealArray("Cutpoints_rscore", cutpointsRscore, ref numThreshRscore, 0);
                ShowRealArray("RSCORE_F", rscoreF, ref numCat, 0);
                ShowRealArray("RSCORE_FP", rscoreFP, ref numCat, 0);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
                ShowRealArray2("TheorROC", TheorROC, 2, ref numCat, theorRocOffset);
                ShowCurvePoints(CurvePoints, curvePointsOffset);
                ShowInt("returnCode", ref returnCode);
            }

            if (param.methodology == 1 && Debugging.Debugging.DebugPROPROC)
            {
                WriteLogLine(1061, "Returning from PROPROC: ");
                ShowInt("ierror_proproc", ref ierrorProproc);
                ShowReal("numNormal", ref numNormal);
                ShowReal("numAbnormal", ref numAbnormal);
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_proproc", ref numCatProproc);
                ShowRealArray("PROPROC_F", proprocF, ref numCat, 0);
                ShowRealArray("PROPROC_FP", proprocFP, ref numCat, 0);
                ShowInt("iDebug", ref iDebug);
                ShowReal("d_a_proproc", ref dAProproc);
                ShowReal("c_proproc", ref cProproc);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_proproc", ref sensProproc);
                ShowReal("spec_proproc", ref specProproc);
                ShowInt("pa_type_proproc", ref paTypeProproc);
                ShowReal("pa_lb_proproc", ref paLbProproc);
                ShowReal("pa_ub_proproc", ref paUbProproc);
                ShowReal("partial_area_proproc", ref partialAreaProproc);
                int cutoffCount = numCat - 1;
                ShowRealArray("vc_cutoffs_proproc", cutoffsProproc, ref cutoffCount, 0);
                ShowInt("ierror_proproc", ref ierrorProproc);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
                int rocColumns = numCat - 1;
                ShowRealArray2("TheorROC", TheorROC, 2, ref rocColumns, theorRocOffset);
                ShowCurvePoints(CurvePoints, curvePointsOffset);
                ShowInt("returnCode", ref returnCode);
            }

            if (param.methodology == 2 && Debugging.Debugging.DebugCBM)
            {
                ShowMessage("Returning from CBM:");
                ShowInt("returnCode", ref returnCode);
                ShowInt("numCat", ref numCat);
                ShowInt("numCat_cbm", ref numCatCbm);
                ShowInt("numThresh_cbm", ref numThreshCbm);
                ShowReal("numNormal", ref numNormal);
                ShowReal("numAbnormal", ref numAbnormal);
                ShowInt("anyInside", ref anyInside);
                ShowReal("mu_cbm", ref muCbm);
                ShowReal("alpha_cbm", ref alphaCbm);
                ShowReal("area_Az", ref areaAz);
                ShowReal("sens_cbm", ref sensCbm);
                ShowReal("spec_cbm", ref specCbm);
                ShowRealArray("Cutpoints_cbm", cutpointsCbm, ref numThreshCbm, 0);
                ShowRealArray("RSCORE_F", rscoreF, ref numCat, 0);
                ShowRealArray("RSCORE_FP", rscoreFP, ref numCat, 0);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
                ShowRealArray2("TheorROC", TheorROC, 2, ref numCat, theorRocOffset);
                ShowInt("returnCode", ref returnCode);
            }

            if (param.methodology == 3 && Debugging.Debugging.DebugRSCORE)
            {
                WriteLogLine(1179, UnloadingText);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
            }

            if (param.methodology == 1 && Debugging.Debugging.DebugPROPROC)
            {
                WriteLogLine(1185, UnloadingText);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
            }

            if (param.methodology == 2 && Debugging.Debugging.DebugCBM)
            {
                WriteLogLine(1191, UnloadingText);
                ShowRealArrayFromOne("FreqNormal", freqNormal, ref numCat);
                ShowRealArrayFromOne("FreqSignal", freqSignal, ref numCat);
            }
        }

        // The observed ROC is built from the pooled tables whatever the methodology. It fills
        // ObsROC and yields the observed area, sensitivity and specificity that methodology 0
        // uses.
        CallUseObserved(freqNormal, freqSignal, ref numCat, CategoryNames, ObsROC, ref observedArea, ref observedSens, ref observedSpec, categoryOffset, obsRocOffset);

        // Pool_result is the full-data index the pseudovalues are built around: area for type 0,
        // sensitivity for type 1, specificity for type 2, and the PROPROC partial area for types 3
        // and 4. A pairing with no branch, such as partial area with another method, leaves
        // Pool_result as the caller passed it.
        switch (param.analysisType)
        {
            case 0:
                if (param.methodology == 0)
                {
                    Pool_result = observedArea;
                }
                else
                {
                    Pool_result = areaAz;
                }
                break;
            case 1:
                if (param.methodology == 3)
                {
                    Pool_result = sensRscore;
                }
                else if (param.methodology == 1)
                {
                    Pool_result = sensProproc;
                }
                else if (param.methodology == 2)
                {
                    Pool_result = sensCbm;
                }
                else if (param.methodology == 0)
                {
                    Pool_result = observedSens;
                }
                break;
            case 2:
                if (param.methodology == 1)
                {
                    Pool_result = specProproc;
                }
                else if (param.methodology == 2)
                {
                    Pool_result = specCbm;
                }
                else if (param.methodology == 3)
                {
                    Pool_result = specRscore;
                }
                else if (param.methodology == 0)
                {
                    Pool_result = observedSpec;
                }
                break;
            case 3:
            case 4:
                if (param.methodology == 1)
                {
                    Pool_result = partialAreaProproc;
                }
                break;
        }

        // N in the pseudovalue formula is the total number of cases, not the number of cases in
        // one cell.
        int poolCases = numCases;

        if (Debugging.Debugging.DebugJackknife)
        {
            WriteLogLine(1318, " ");
            WriteLogLine(1319, StarLine);
            WriteLogLine(1320, "Beginning 'leave one out' computations");
            WriteLogLine(1321, StarLine);
            WriteLogLine(1322, " ");
        }

        double pseudovalue = 0d;
        // typ 1 removes a normal case and typ 2 removes a signal case; paired with each category,
        // this visits every cell exactly once.
        for (int typ = 1; typ <= 2; typ++)
        {
            int categoryCount = numCat;
            for (int category = 1; category <= categoryCount; category++)
            {
                if (Debugging.Debugging.DebugJackknife)
                {
                    ShowMessage("Jackknifing for:");
                    ShowInt("TYP", ref typ);
                    ShowInt("CAT", ref category);
                }

                // Reload the working tables, counts and names from the pooled data before each
                // removal, because the collapse and the fit below alter them.
                Array.Copy(freqNormal, tempFreqNormal, MaxCategories);
                Array.Copy(freqSignal, tempFreqSignal, MaxCategories);
                int tempNumCat = numCat;
                int tempNumThresh = numThresh;
                Array.Copy(CategoryNames, categoryOffset, tempCategoryNames, 0, MaxCategories);
                double tempNumNormal = numNormal;
                double tempNumAbnormal = numAbnormal;

                // A cell with no cases cannot lose one. It is skipped, stays invalid and keeps its
                // Missing pseudovalue, which no case reads because no case has that rating and
                // truth.
                bool removed = true;
                if (typ == 1)
                {
                    if (tempFreqNormal[category - 1] >= 1d)
                    {
                        tempFreqNormal[category - 1] = tempFreqNormal[category - 1] - 1d;
                        // Dropping a normal case also lowers the normal total, so 40 normals
                        // become 39 while the signal total stays the same.
                        tempNumNormal = numNormal - 1d;
                    }
                    else
                    {
                        removed = false;
                    }
                }
                else if (tempFreqSignal[category - 1] >= 1d)
                {
                    tempFreqSignal[category - 1] = tempFreqSignal[category - 1] - 1d;
                    tempNumAbnormal = numAbnormal - 1d;
                }
                else
                {
                    removed = false;
                }

                if (removed)
                {
                    // Same interleaved index as the tables above; removing a signal case from
                    // category 2 gives (2 - 1) * 2 + 1 = 3.
                    int cell = (category - 1) * 2 + (typ - 1);
                    jackknifeValid[cell] = removed;
                    // Removing the last case of a category can leave that category empty, so the
                    // reduced tables are collapsed again, and the fit uses the new category and
                    // threshold counts.
                    Empty_Collapser.Convert(tempFreqNormal, tempFreqSignal, ref tempNumCat, tempCategoryNames, ref tempNumThresh, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0));
                    numCatRscore = tempNumCat;
                    numCatCbm = tempNumCat;
                    numCatProproc = tempNumCat;
                    numThreshRscore = tempNumThresh;
                    numThreshCbm = tempNumThresh;

                    // Repeats the full-data setup because the fitting routines take the
                    // operating-point and partial-area arguments by reference and may have
                    // overwritten them.
                    if (param.analysisType >= 0 && param.analysisType <= 4)
                    {
                        if (param.methodology == 3)
                        {
                            SetOperatingPoint(ref sensRscore, ref specRscore);
                        }
                        else if (param.methodology == 2)
                        {
                            SetOperatingPoint(ref sensCbm, ref specCbm);
                        }
                        else if (param.methodology == 1)
                        {
                            SetOperatingPoint(ref sensProproc, ref specProproc);
                            SetPartialArea(ref paTypeProproc, ref paLbProproc, ref paUbProproc);
                        }

                        // Leave-one-out fits write their area into jackknifeArea and their curves
                        // into the local buffers, while sensitivity, specificity and partial area
                        // land in the same variables as before, after Pool_result has already been
                        // taken from them.
                        switch (param.methodology)
                        {
                            case 3:
                                if (Debugging.Debugging.DebugRSCORE)
                                {
                                    iDebug = 1;
                                }
                                CopyFrequencies(tempFreqNormal, tempFreqSignal, rscoreF, rscoreFP, numCat);
                                Module.JACKKNIFE__RSCORE_MRMC_(rscoreF, rscoreFP, tempCategoryNames, ref numCatRscore, ref numThreshRscore, ref tempNumNormal, ref tempNumAbnormal, ref aRscore, ref bRscore, ref jackknifeArea, cutpointsRscore, ref sensRscore, ref specRscore, jackknifeCurvePoints, jackknifeTheorROC, ref returnCode, ref iDebug);
                                // Return codes are formatted during the leave-one-out fits but are
                                // never shown.
                                FormatReturnCode(message, 1515, RscoreErrorFormat, returnCode);
                                break;
                            case 1:
                                if (Debugging.Debugging.DebugPROPROC)
                                {
                                    iDebug = 1;
                                }
                                CopyFrequencies(tempFreqNormal, tempFreqSignal, proprocF, proprocFP, numCat);
                                Module.JACKKNIFE__proproc_mrmc_(ref tempNumNormal, ref tempNumAbnormal, ref numCatProproc, proprocF, proprocFP, ref iDebug, ref dAProproc, ref cProproc, ref jackknifeArea, ref sensProproc, ref specProproc, cutoffsProproc, jackknifeCurvePoints, jackknifeTheorROC, ref paTypeProproc, ref paLbProproc, ref paUbProproc, ref partialAreaProproc, ref ierrorProproc);
                                FormatReturnCode(message, 1542, ProprocErrorFormat, ierrorProproc);
                                break;
                            case 2:
                                if (Debugging.Debugging.DebugCBM)
                                {
                                    iDebug = 1;
                                }
                                CopyFrequencies(tempFreqNormal, tempFreqSignal, rscoreF, rscoreFP, numCat);
                                Module.JACKKNIFE__CBM_MRMC_(rscoreF, rscoreFP, tempCategoryNames, ref numCatCbm, ref numThreshCbm, ref tempNumNormal, ref tempNumAbnormal, ref anyInside, ref muCbm, ref alphaCbm, ref jackknifeArea, cutpointsCbm, ref sensCbm, ref specCbm, jackknifeCurvePoints, jackknifeTheorROC, ref returnCode, ref iDebug);
                                FormatReturnCode(message, 1566, CbmErrorFormat, returnCode);
                                break;
                            // Methodology 0 recomputes the observed ROC from the reduced tables,
                            // which updates observedArea, observedSens and observedSpec and writes
                            // ObsROC again.
                            case 0:
                                CallUseObserved(tempFreqNormal, tempFreqSignal, ref tempNumCat, CategoryNames, ObsROC, ref observedArea, ref observedSens, ref observedSpec, categoryOffset, obsRocOffset);
                                break;
                        }

                        // Copy the fitting buffers back into the working tables once the fit has
                        // returned.
                        if (param.methodology == 3)
                        {
                            CopyFrequencies(rscoreF, rscoreFP, tempFreqNormal, tempFreqSignal, numCat);
                        }
                        else if (param.methodology == 1)
                        {
                            CopyFrequencies(proprocF, proprocFP, tempFreqNormal, tempFreqSignal, numCat);
                        }
                        else if (param.methodology == 2)
                        {
                            CopyFrequencies(rscoreF, rscoreFP, tempFreqNormal, tempFreqSignal, numCat);
                        }
                    }

                    // Each branch stores the leave-one-out value in the estimate table for its
                    // index and turns it into a pseudovalue against Pool_result. The value chosen
                    // for each pairing of analysis type and methodology follows the Pool_result
                    // selection above.
                    switch (param.analysisType)
                    {
                        case 0:
                            if (param.methodology == 0)
                            {
                                pseudovalue = RecordEstimate(areaEstimates, jackknifeValues, cell, observedArea, Pool_result, poolCases);
                            }
                            else
                            {
                                pseudovalue = RecordEstimate(areaEstimates, jackknifeValues, cell, jackknifeArea, Pool_result, poolCases);
                            }
                            break;
                        case 1:
                            if (param.methodology == 3)
                            {
                                pseudovalue = RecordEstimate(sensEstimates, jackknifeValues, cell, sensRscore, Pool_result, poolCases);
                            }
                            else if (param.methodology == 1)
                            {
                                pseudovalue = RecordEstimate(sensEstimates, jackknifeValues, cell, sensProproc, Pool_result, poolCases);
                            }
                            else if (param.methodology == 2)
                            {
                                pseudovalue = RecordEstimate(sensEstimates, jackknifeValues, cell, sensCbm, Pool_result, poolCases);
                            }
                            else if (param.methodology == 0)
                            {
                                // For observed sensitivity the observed ROC is built again from
                                // the reduced tables before observedSens is read; specificity
                                // below does the same.
                                CallUseObserved(tempFreqNormal, tempFreqSignal, ref numCat, CategoryNames, ObsROC, ref observedArea, ref observedSens, ref observedSpec, categoryOffset, obsRocOffset);
                                pseudovalue = RecordEstimate(sensEstimates, jackknifeValues, cell, observedSens, Pool_result, poolCases);
                            }
                            break;
                        case 2:
                            if (param.methodology == 1)
                            {
                                pseudovalue = RecordEstimate(specEstimates, jackknifeValues, cell, specProproc, Pool_result, poolCases);
                            }
                            else if (param.methodology == 2)
                            {
                                pseudovalue = RecordEstimate(specEstimates, jackknifeValues, cell, specCbm, Pool_result, poolCases);
                            }
                            else if (param.methodology == 3)
                            {
                                pseudovalue = RecordEstimate(specEstimates, jackknifeValues, cell, specRscore, Pool_result, poolCases);
                            }
                            else if (param.methodology == 0)
                            {
                                CallUseObserved(tempFreqNormal, tempFreqSignal, ref numCat, CategoryNames, ObsROC, ref observedArea, ref observedSens, ref observedSpec, categoryOffset, obsRocOffset);
                                pseudovalue = RecordEstimate(specEstimates, jackknifeValues, cell, observedSpec, Pool_result, poolCases);
                            }
                            break;
                        case 3:
                        case 4:
                            if (param.methodology == 1)
                            {
                                pseudovalue = RecordEstimate(areaEstimates, jackknifeValues, cell, partialAreaProproc, Pool_result, poolCases);
                            }
                            break;
                    }
                    pseudovalues[cell] = pseudovalue;
                }

                if (Debugging.Debugging.DebugJackknife)
                {
                    ShowMessage("--- end of jackknifing run ---");
                    ShowMessage("");
                }
            }
        }

        if (Debugging.Debugging.DebugJackknife)
        {
            WriteLogLine(1812, " ");
            WriteLogLine(1813, StarLine);
            WriteLogLine(1814, "Ending 'leave one out' computations");
            WriteLogLine(1815, StarLine);
            WriteLogLine(1816, " ");
        }

        // Averages the leave-one-out estimates over the valid cells, counting each cell once
        // however many cases share it. For example, estimates of 0.80 and 0.84 give a mean of
        // 0.82, and a Pool_result of 0.81 then gives a tempDiff of -0.01. With fewer than two
        // valid cells no mean is formed.
        double tempSum = 0d;
        double tempNum = 0d;
        double tempMean = 0d;
        double tempDiff = 0d;
        for (int typ = 1; typ <= 2; typ++)
        {
            int categoryCount = numCat;
            for (int category = 1; category <= categoryCount; category++)
            {
                int cell = (category - 1) * 2 + (typ - 1);
                if (jackknifeValid[cell])
                {
                    tempSum += jackknifeValues[cell];
                    tempNum++;
                }
            }
        }
        if (tempNum >= 2d)
        {
            tempMean = tempSum / tempNum;
            tempDiff = Pool_result - tempMean;
            if (Debugging.Debugging.DebugJackknife)
            {
                WriteLogBlank(1870);
                WriteLogLine(1871, "tempDiff = Pool_result - tempMean");
                ShowReal("tempSum", ref tempSum);
                ShowReal("tempNum", ref tempNum);
                ShowReal("tempMean", ref tempMean);
                ShowReal("Pool_result", ref Pool_result);
                ShowReal("tempDiff", ref tempDiff);
                WriteLogBlank(1877);
            }
        }

        // Each analysis type reports the estimate table it filled; types 3 and 4 reuse the area
        // table because the partial-area estimates are stored there.
        if (Debugging.Debugging.DebugPSV)
        {
            switch (param.analysisType)
            {
                case 0:
                    WritePseudovalueReport(1893, poolCases, Pool_result, observedCounts, areaEstimates, pseudovalues, CategoryNames, ref numCat, categoryOffset);
                    break;
                case 1:
                    WritePseudovalueReport(1906, poolCases, Pool_result, observedCounts, sensEstimates, pseudovalues, CategoryNames, ref numCat, categoryOffset);
                    break;
                case 2:
                    WritePseudovalueReport(1919, poolCases, Pool_result, observedCounts, specEstimates, pseudovalues, CategoryNames, ref numCat, categoryOffset);
                    break;
                case 3:
                    WritePseudovalueReport(1932, poolCases, Pool_result, observedCounts, areaEstimates, pseudovalues, CategoryNames, ref numCat, categoryOffset);
                    break;
                case 4:
                    WritePseudovalueReport(1945, poolCases, Pool_result, observedCounts, areaEstimates, pseudovalues, CategoryNames, ref numCat, categoryOffset);
                    break;
            }
        }

        int assignedCases = numCases;
        // Each case takes the pseudovalue of the cell that matches its truncated rating and its
        // truth. The rating is compared with the collapsed CategoryNames, so a case that matches
        // no name keeps its Missing value.
        for (Globals.Globals.CAS = 1; Globals.Globals.CAS <= assignedCases; Globals.Globals.CAS++)
        {
            int categoryCount = numCat;
            for (int category = 1; category <= categoryCount; category++)
            {
                if ((int)RATING[ratingOffset + Globals.Globals.CAS - 1] == CategoryNames[categoryOffset + category - 1])
                {
                    if (Globals.Globals.CAS <= numNormal)
                    {
                        ROCPAR[rocParOffset + Globals.Globals.CAS - 1] = pseudovalues[(category - 1) * 2];
                    }
                    else
                    {
                        ROCPAR[rocParOffset + Globals.Globals.CAS - 1] = pseudovalues[(category - 1) * 2 + 1];
                    }
                }
            }
        }

        // Mean pseudovalue over every case.
        double pseudoMean = MeanOfCases(ROCPAR, rocParOffset, numCases);
        rawPseudoMean = pseudoMean;

        // Normalization shifts every pseudovalue by the same amount so that their mean equals
        // Pool_result. A mean of 0.82 against a Pool_result of 0.80 gives a correction of 0.02,
        // which is subtracted from each case, giving a new mean of 0.80. With normalization off,
        // adjPseudoMean stays at Missing.
        if (Constants.Constants.normalizePseudo)
        {
            double pseudoCorrection = pseudoMean - Pool_result;
            int correctedCases = numCases;
            for (Globals.Globals.CAS = 1; Globals.Globals.CAS <= correctedCases; Globals.Globals.CAS++)
            {
                ROCPAR[rocParOffset + Globals.Globals.CAS - 1] = ROCPAR[rocParOffset + Globals.Globals.CAS - 1] - pseudoCorrection;
            }
            if (Debugging.Debugging.DebugPSV)
            {
                ShowReal("Pool_result", ref Pool_result);
                ShowReal("pseudoMean", ref pseudoMean);
                ShowReal("pseudoCorrection", ref pseudoCorrection);
            }
            pseudoMean = MeanOfCases(ROCPAR, rocParOffset, numCases);
            adjPseudoMean = pseudoMean;
            if (Debugging.Debugging.DebugPSV)
            {
                ShowReal("normalized pseudoMean", ref pseudoMean);
            }
        }

        if (Debugging.Debugging.DebugJackknife)
        {
            WriteLogLine(2063, "... Exiting JACKKNIFE");
        }
    }

    /// <summary>
    /// Writes value into count elements beginning at start; it is called with caller offsets, so
    /// start + count must stay within the array.
    /// </summary>
    private static void Fill(double[] array, int start, int count, double value)
    {
        for (int i = 0; i < count; i++)
        {
            array[start + i] = value;
        }
    }

    /// <summary>
    /// Copies the first count entries of both tables; the category count limits the copy, so slots
    /// beyond it keep their earlier contents.
    /// </summary>
    private static void CopyFrequencies(double[] sourceNormal, double[] sourceSignal, double[] targetNormal, double[] targetSignal, int count)
    {
        for (int i = 0; i < count; i++)
        {
            targetNormal[i] = sourceNormal[i];
            targetSignal[i] = sourceSignal[i];
        }
    }

    /// <summary>
    /// Fixes specificity for a sensitivity analysis or sensitivity for a specificity analysis.
    /// </summary>
    private static void SetOperatingPoint(ref double sensitivity, ref double specificity)
    {
        ref ParamsMRMC.ParamTypeMRMC param = ref ParamsMRMC.ParamsMRMC.ParamRecMRMC;
        // The quantity being estimated is set to -1 and the other comes from the parameter record;
        // for any other analysis type both arguments are left unchanged.
        if (param.analysisType == 1)
        {
            specificity = param.specificity;
            sensitivity = -1d;
        }
        else if (param.analysisType == 2)
        {
            sensitivity = param.sensitivity;
            specificity = -1d;
        }
    }

    private static void SetPartialArea(ref int partialAreaType, ref double lowerBoundary, ref double upperBoundary)
    {
        ref ParamsMRMC.ParamTypeMRMC param = ref ParamsMRMC.ParamsMRMC.ParamRecMRMC;
        // Analysis type 3 maps to partial-area type 0 and type 4 to type 1, both using the bounds
        // from the parameter record; any other type leaves all three arguments unchanged.
        if (param.analysisType == 3)
        {
            partialAreaType = 0;
            lowerBoundary = param.partialAreaLowerBoundary;
            upperBoundary = param.partialAreaUpperBoundary;
        }
        else if (param.analysisType == 4)
        {
            partialAreaType = 1;
            lowerBoundary = param.partialAreaLowerBoundary;
            upperBoundary = param.partialAreaUpperBoundary;
        }
    }

    /// <summary>
    /// Stores a leave-one-out estimate and returns its pseudovalue.
    /// </summary>
    private static double RecordEstimate(double[] estimates, double[] values, int cell, double value, double poolResult, int poolCases)
    {
        estimates[cell] = value;
        // Jackknife pseudovalue N * pooled - (N - 1) * leave-one-out: with N = 10, a pooled 0.80
        // and a leave-one-out 0.78, it gives 8.0 - 7.02 = 0.98.
        double pseudovalue = poolResult * poolCases - value * (poolCases - 1);
        // The raw leave-one-out estimate is also kept in values, from which the valid-cell mean is
        // formed.
        values[cell] = value;
        return pseudovalue;
    }

    /// <summary>
    /// Sums caseCount values from offset and divides by the count. It uses the global CAS as its
    /// counter, leaving CAS at caseCount + 1, and with zero cases returns NaN from 0/0 in double
    /// arithmetic.
    /// </summary>
    private static double MeanOfCases(double[] values, int offset, int caseCount)
    {
        double count = 0d;
        double sum = 0d;
        for (Globals.Globals.CAS = 1; Globals.Globals.CAS <= caseCount; Globals.Globals.CAS++)
        {
            sum += values[offset + Globals.Globals.CAS - 1];
            count++;
        }
        return sum / count;
    }

    private static void CallUseObserved(double[] normal, double[] signal, ref int categoryCount, int[] categoryNames, double[] obsRoc, ref double area, ref double sensitivity, ref double specificity, int categoryOffset, int obsRocOffset)
    {
        // Passes the caller's offsets for the category names and the observed ROC inside
        // descriptors, so callers hand over the base arrays and the offsets separately.
        UseObserved.Run(normal, signal, ref categoryCount, categoryNames, obsRoc, ref area, ref sensitivity, ref specificity, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, categoryOffset, 0), new FortranVariableDescriptor(0, obsRocOffset, 0));
    }

    /// <summary>
    /// Logs the case count, Pool_result, the observed counts, the leave-one-out estimates and the
    /// pseudovalues in that order; firstLine and its fixed increments are passed through as the
    /// tags of the individual write calls.
    /// </summary>
    private static void WritePseudovalueReport(int firstLine, int poolCases, double poolResult, int[] observedCounts, double[] estimates, double[] pseudovalues, int[] categoryNames, ref int numCat, int categoryOffset)
    {
        WriteLogBlank(firstLine);
        WriteFormattedInt(firstLine + 1, "", 11, poolCases);
        WriteFormattedReal(firstLine + 2, PoolResultFormat, PoolResultFormat.Length, poolResult);
        WriteLogBlank(firstLine + 3);
        WriteLogLine(firstLine + 4, "Observed Response Frequencies");
        WriteCountTable(observedCounts, categoryNames, ref numCat, categoryOffset);
        WriteLogLine(firstLine + 6, "Jackknife Estimates");
        WriteValueTable(estimates, categoryNames, ref numCat, categoryOffset);
        WriteLogLine(firstLine + 8, "Pseudovalues");
        WriteValueTable(pseudovalues, categoryNames, ref numCat, categoryOffset);
    }

    private static void WriteCountTable(int[] counts, int[] categoryNames, ref int numCat, int categoryOffset)
    {
        // The log unit is copied into a local because the table writer takes it by reference.
        int unit = LogUnit;
        WriteROCArrays.WriteROCArrays.WriteIntArray(counts, categoryNames, ref numCat, ref unit);
    }

    private static void WriteValueTable(double[] values, int[] categoryNames, ref int numCat, int categoryOffset)
    {
        int unit = LogUnit;
        WriteROCArrays.WriteROCArrays.WriteRL8Array(values, categoryNames, ref numCat, ref unit);
    }

    /// <summary>
    /// Opens one list-directed record on the log unit. The status, position and record values it
    /// sets are passed on to the item and end calls that follow.
    /// </summary>
    private static void BeginLogRecord(int sourceLine, byte control, ref int status, ref long position, ref long record)
    {
        object unit = LogUnit;
        byte[] noFormat = null;
        byte[] noBuffer = null;
        ListDirected.jwe_ilst(control, (byte)1, (byte)0, unit, (byte)1, noFormat, 0, sourceLine, 0, ref status, 0L, ref position, noBuffer, ref record, 0L, 0L, 0, 0L, 0);
    }

    private static void WriteLogBlank(int sourceLine)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        // The record is begun and ended with no items in between, which writes an empty record.
        BeginLogRecord(sourceLine, (byte)96, ref status, ref position, ref record);
        ListDirected.jwe_ilst((byte)0, ref status, ref position, ref record);
    }

    private static void WriteLogLine(int sourceLine, string text)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        // Begin, one character item, end: the three-step sequence that every log writer here
        // follows, with control 96 on the final item before the end call.
        BeginLogRecord(sourceLine, (byte)32, ref status, ref position, ref record);
        byte[] bytes = Character.GetBytes(text);
        ListDirected.jwe_ilst((byte)96, (byte)17, false, bytes, 0L, 0L, text.Length, ref status, ref position, ref record);
        ListDirected.jwe_ilst((byte)0, ref status, ref position, ref record);
    }

    /// <summary>
    /// Writes a label and a double on one record, the label as a character item and the value as an
    /// 8-byte real.
    /// </summary>
    private static void WriteLogValue(int sourceLine, string label, double value)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        BeginLogRecord(sourceLine, (byte)32, ref status, ref position, ref record);
        byte[] bytes = Character.GetBytes(label);
        ListDirected.jwe_ilst((byte)32, (byte)17, false, bytes, 0L, 0L, label.Length, ref status, ref position, ref record);
        double item = value;
        ListDirected.jwe_ilst((byte)96, (byte)10, false, ref item, 0L, 0L, 8, ref status, ref position, ref record);
        ListDirected.jwe_ilst((byte)0, ref status, ref position, ref record);
    }

    private static void WriteFormattedInt(int sourceLine, string format, int formatLength, int value)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        object unit = LogUnit;
        byte[] formatBytes = Character.GetBytes(format);
        byte[] noBuffer = null;
        // Formatted counterpart of the list-directed writers, in which the format bytes and their
        // length drive the layout of the single 4-byte integer item.
        FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, unit, (byte)0, formatBytes, 0, sourceLine, 0, ref status, 0L, ref position, noBuffer, ref record, 0L, 0L, 0, 0L, formatLength);
        int item = value;
        FormattedSequential.jwe_isfm((byte)96, (byte)3, false, ref item, 0L, 0L, 4, ref status, ref position, ref record);
        FormattedSequential.jwe_isfm((byte)0, ref status, ref position, ref record);
    }

    private static void WriteFormattedReal(int sourceLine, string format, int formatLength, double value)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        object unit = LogUnit;
        byte[] formatBytes = Character.GetBytes(format);
        byte[] noBuffer = null;
        // Same as WriteFormattedInt except that the single item is an 8-byte real.
        FormattedSequential.jwe_isfm((byte)32, (byte)1, (byte)0, unit, (byte)0, formatBytes, 0, sourceLine, 0, ref status, 0L, ref position, noBuffer, ref record, 0L, 0L, 0, 0L, formatLength);
        double item = value;
        FormattedSequential.jwe_isfm((byte)96, (byte)10, false, ref item, 0L, 0L, 8, ref status, ref position, ref record);
        FormattedSequential.jwe_isfm((byte)0, ref status, ref position, ref record);
    }

    private static void FormatReturnCode(byte[] message, int sourceLine, string format, int code)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        object target = message;
        byte[] formatBytes = Character.GetBytes(format);
        byte[] noBuffer = null;
        // Writes through an internal file into the message buffer, up to MessageLength bytes, so
        // each call replaces the earlier text and the buffer can be shown later by a message box.
        InternalFile.jwe_iinf((byte)32, (byte)1, (byte)2, target, (byte)0, formatBytes, 0, sourceLine, 0, ref status, 0L, ref position, noBuffer, ref record, 0L, 0L, MessageLength, 0L, format.Length);
        int item = code;
        InternalFile.jwe_iinf((byte)96, (byte)3, false, ref item, 0L, 0L, 4, ref status, ref position, ref record);
        InternalFile.jwe_iinf((byte)0, ref status, ref position, ref record);
    }

    private static void FormatCountsMessage(byte[] message, int numCat, double numNormal, int numCases)
    {
        int status = 0;
        long position = 0L;
        long record = 0L;
        object target = message;
        byte[] formatBytes = Character.GetBytes(CountsFormat);
        byte[] noBuffer = null;
        InternalFile.jwe_iinf((byte)32, (byte)1, (byte)2, target, (byte)0, formatBytes, 0, 701, 0, ref status, 0L, ref position, noBuffer, ref record, 0L, 0L, MessageLength, 0L, CountsFormat.Length);
        // Treatment and reader are read from the shared globals; the integers go out as 4-byte
        // items, numNormal as an 8-byte real, and the last item carries control 96.
        int treatment = Globals.Globals.TRT;
        InternalFile.jwe_iinf((byte)32, (byte)3, false, ref treatment, 0L, 0L, 4, ref status, ref position, ref record);
        int reader = Globals.Globals.RDR;
        InternalFile.jwe_iinf((byte)32, (byte)3, false, ref reader, 0L, 0L, 4, ref status, ref position, ref record);
        int categories = numCat;
        InternalFile.jwe_iinf((byte)32, (byte)3, false, ref categories, 0L, 0L, 4, ref status, ref position, ref record);
        double normals = numNormal;
        InternalFile.jwe_iinf((byte)32, (byte)10, false, ref normals, 0L, 0L, 8, ref status, ref position, ref record);
        int cases = numCases;
        InternalFile.jwe_iinf((byte)96, (byte)3, false, ref cases, 0L, 0L, 4, ref status, ref position, ref record);
        InternalFile.jwe_iinf((byte)0, ref status, ref position, ref record);
    }

    /// <summary>
    /// Closes the diagnostic log and ends the program.
    /// </summary>
    private static void StopProgram()
    {
        byte[] none = null;
        int closeStatus = 0;
        long closeA = 0L;
        long closeB = 0L;
        bool closeFlagA = false;
        long closeC = 0L;
        bool closeFlagB = false;
        bool closeFlagC = false;
        long closeD = 0L;
        long closeE = 0L;
        long closeF = 0L;
        // The log unit is closed before the stop routines run.
        OpenClose.jwe_iocf((byte)2, 0, 559, 0, LogUnit, ref closeStatus, none, none, ref closeA, none, none, none, none, none, none, none, none, ref closeB, none, none, ref closeFlagA, ref closeC, ref closeFlagB, none, none, ref closeFlagC, ref closeD, none, none, ref closeE, none, none, none, ref closeF, none, (byte)104);
        StopPause.Initialization();
        StopPause.SetInfo_fix((byte)1, 0, 560);
        Stop.jwe_xstp();
    }

    private static void ShowWarning(byte[] message, string title)
    {
        // Describes the message buffer by its full length and the title by its string length for
        // the warning box; ShowError does the same for the error box.
        FortranVariableDescriptor messageInfo = new FortranVariableDescriptor(0, 0, MessageLength);
        FortranVariableDescriptor titleInfo = new FortranVariableDescriptor(0, 0, title.Length);
        FortranMessageBox.FortranMessageBox.DisplayWarningMessageBox(message, Character.GetBytes(title), messageInfo, titleInfo);
    }

    private static void ShowError(byte[] message, string title)
    {
        FortranVariableDescriptor messageInfo = new FortranVariableDescriptor(0, 0, MessageLength);
        FortranVariableDescriptor titleInfo = new FortranVariableDescriptor(0, 0, title.Length);
        FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(message, Character.GetBytes(title), messageInfo, titleInfo);
    }

    private static void ShowMessage(string text)
    {
        // Each Show helper wraps one Debugging display call and passes the name's bytes with a
        // descriptor holding the name's length.
        FortranVariableDescriptor textInfo = new FortranVariableDescriptor(0, 0, text.Length);
        Debugging.Debugging.DisplayStateMsg(Character.GetBytes(text), textInfo);
    }

    private static void ShowInt(string name, ref int value)
    {
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        Debugging.Debugging.DisplayStateInt(Character.GetBytes(name), ref value, nameInfo);
    }

    private static void ShowReal(string name, ref double value)
    {
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        Debugging.Debugging.DisplayStateRL8(Character.GetBytes(name), ref value, nameInfo);
    }

    private static void ShowRealArray(string name, double[] values, ref int count, int offset)
    {
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        // The offset descriptor lets the display read from the caller's first subscript instead of
        // index 0.
        Debugging.Debugging.DisplayStateRL8Array1(Character.GetBytes(name), values, ref count, nameInfo, new FortranVariableDescriptor(0, offset, 0));
    }

    private static void ShowRealArrayFromOne(string name, double[] values, ref int count)
    {
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        // The display is given an explicit lower bound of 1 together with count for these
        // zero-offset tables.
        int lowerBound = 1;
        Debugging.Debugging.DisplayStateRL8Array01(Character.GetBytes(name), values, ref lowerBound, ref count, nameInfo, new FortranVariableDescriptor(0, 0, 0));
    }

    private static void ShowRealArray2(string name, double[] values, int rows, ref int columns, int offset)
    {
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        int rowCount = rows;
        Debugging.Debugging.DisplayStateRL8Array2(Character.GetBytes(name), values, ref rowCount, ref columns, nameInfo, new FortranVariableDescriptor(0, offset, 0));
    }

    private static void ShowCurvePoints(double[] curvePoints, int offset)
    {
        const string name = "CurvePoints";
        FortranVariableDescriptor nameInfo = new FortranVariableDescriptor(0, 0, name.Length);
        int rows = 2;
        int columns = MaxCurvePoints;
        bool byRow = true;
        // CurvePoints is shown as 2 rows of MaxCurvePoints columns, with the row flag set and the
        // caller's offset passed along.
        Debugging.Debugging.DisplayStateRL8Array2R(Character.GetBytes(name), curvePoints, ref rows, ref columns, ref byRow, nameInfo, new FortranVariableDescriptor(0, offset, 0));
    }
}
