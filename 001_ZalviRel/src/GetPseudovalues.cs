/*
 * Generates jackknife pseudovalues for every treatment–reader pair and writes the results to three
 * output units. When the main GUI is shown, it may first ask the user to recategorize, then shows
 * a progress bar. For each pair it loads that reader's ratings into the shared Input work arrays
 * and calls JACKKNIFE.ComputePseudovalues. It stores the per-pair results in shared Input arrays
 * and writes ROC points. A second and third pass over the same pairs write a per-case pseudovalue
 * table and a per-pair summary. All loops drive the global Shared.TRT and Shared.RDR counters, and
 * every record goes through the nested FormattedRecord and ListRecord wrappers, which need a
 * start, item and end call order.
 */
using System;
using System.Windows.Forms;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using Input = MRMC_Input.MRMC_Input;
using Shared = Globals.Globals;
using Recat = Recategorization.Recategorization;
using DebugState = Debugging.Debugging;
using Params = ParamsMRMC.ParamsMRMC;

/// <summary>
/// Has only static members apart from the empty public constructor, so Run is the single entry
/// point.
/// </summary>
public sealed class GetPseudovalues
{
	/// <summary>
	/// These aliases choose which descriptor property GetInfo returns: the array's base offset, the
	/// lower bound, the extent or the stride of a dimension.
	/// </summary>
	private const FortranVariableDescriptor.Request BaseIndex = FortranVariableDescriptor.Request.StartSubscript;
	private const FortranVariableDescriptor.Request LowerBound = FortranVariableDescriptor.Request.Lowers;
	private const FortranVariableDescriptor.Request Extent = FortranVariableDescriptor.Request.Sizes;
	private const FortranVariableDescriptor.Request Stride = FortranVariableDescriptor.Request.Factors;

	/// <summary>
	/// Named codes passed to the I/O runtime calls to mark where a record starts or ends, whether
	/// more items follow, and each item's type.
	/// </summary>
	private const byte EndOfRecord = 0;
	private const byte StartOfStatement = 1;
	private const byte MoreItems = 32;
	private const byte LastItem = 96;
	private const byte IntegerItem = 3;
	private const byte RealItem = 10;
	private const byte CharacterItem = 17;
	private const byte NoOption = 0;
	private const byte FormattedMode = 0;
	private const byte ListDirectedMode = 1;
	private const byte CloseStatement = 2;
	private const byte CloseTerminator = 104;

	/// <summary>
	/// Unit numbers that Run writes to and closes; DebugUnit is only written when debug flags are
	/// set.
	/// </summary>
	private const int DataUnit = 17;
	private const int SummaryUnit = 19;
	private const int RocUnit = 20;
	private const int DebugUnit = 1954;

	/// <summary>
	/// Sets fatalError to true only when recategorization is required but not done, and then
	/// returns before any computation. In every other case the method runs to the end and closes
	/// the three output units itself.
	/// </summary>
	public static void Run(ref bool fatalError)
	{
		// ROC arrays hold (x, y) pairs read by WritePair at indices 2p-2 and 2p-1. With 202
		// entries, at most 101 points can be written, so recatCategories must not exceed 101.
		double[] observedRoc = new double[202];
		// 400 entries hold exactly the 200 fitted-curve pairs written by the loop that runs from 1
		// to 200.
		double[] fittedCurve = new double[400];
		double[] theoreticalRoc = new double[202];
		bool degenerate = false;
		bool fitFailed = false;
		// errorCode is declared outside the loops and is never reset. Once any pair sets it, it
		// stays set for all later pairs.
		int errorCode = 0;
		double targetValue = 0d;
		double rawMean = 0d;
		double adjustedMean = 0d;
		ZalviRel.ProgressBarForm progressForm = null;

		fatalError = false;
		Input.OpenOutputFiles();
		if (Shared.displayMainGUI)
		{
			if (Recat.recatNeeded)
			{
				ZalviRel.RecategorizationOptionsForm optionsForm = new ZalviRel.RecategorizationOptionsForm();
				if (optionsForm.ShowDialog() == DialogResult.OK)
				{
					// The recategorization flags are read again after the dialog closes, so what
					// the dialog chose decides the branch.
					if (Recat.recatType == 0 && !Recat.recatNeeded)
					{
						if (DebugState.Debug)
						{
							ShowMessage("Recategorization was not needed nor selected.");
						}
					}
					else
					{
						// A required recategorization with recatType 0 stops the run, as does
						// cancelling the dialog in the else branch below.
						if (Recat.recatType == 0 && Recat.recatNeeded)
						{
							StopWithoutRecategorization(130);
							fatalError = true;
							return;
						}
						Recat.RecategorizeData();
						if (DebugState.Debug)
						{
							ShowMessage("Check recategorization:");
							WriteRecategorizationCheck();
						}
					}
				}
				else
				{
					if (Recat.recatNeeded)
					{
						StopWithoutRecategorization(163);
						fatalError = true;
						return;
					}
					if (DebugState.Debug)
					{
						ShowMessage("Recategorization was not needed nor selected.");
					}
				}
			}
			progressForm = new ZalviRel.ProgressBarForm();
			string title = "PseudoValue Generation";
			progressForm.setTitle(Character.GetBytes(title), new FortranVariableDescriptor(0, 0, title.Length));
			progressForm.Show();
			progressForm.progressBar.Visible = true;
			// One PerformStep per pair. For example, 2 treatments and 3 readers give a range of 1
			// to 6, and the WinForms bar stops at its Maximum.
			progressForm.progressBar.Minimum = 1;
			progressForm.progressBar.Maximum = Input.NumberOfTreatments * Input.NumberOfReaders;
			progressForm.progressBar.Value = 1;
			progressForm.progressBar.Step = 1;
		}

		if (!Input.inputError)
		{
			Header.MRMC_program();
			if (Shared.expired)
			{
				WriteExpiredNotice(DataUnit, 211);
				WriteExpiredNotice(SummaryUnit, 218);
			}
			WriteListLine(DataUnit, 227, "R,T,C,P,IC,RC,CC");

			// Results for every pair are cleared before the loop, so a pair that is skipped keeps
			// zeros rather than values from an earlier run.
			Clear(Input.PseudoValueData, Input._FVD_for_PseudoValueData, 3);
			Clear(Input.Pool_Results, Input._FVD_for_Pool_Results, 2);
			Clear(Input.UsedNumberOfCategories, Input._FVD_for_UsedNumberOfCategories, 2);
			Clear(Input.RawPSVMeans, Input._FVD_for_RawPSVMeans, 2);
			Clear(Input.AdjPSVMeans, Input._FVD_for_AdjPSVMeans, 2);
			Clear(Input.Param1, Input._FVD_for_Param1, 2);
			Clear(Input.Param2, Input._FVD_for_Param2, 2);

			int treatments = Input.NumberOfTreatments;
			for (Shared.TRT = 1; Shared.TRT <= treatments; Shared.TRT++)
			{
				int readers = Input.NumberOfReaders;
				for (Shared.RDR = 1; Shared.RDR <= readers; Shared.RDR++)
				{
					// The per-pair work arrays are cleared for each reader. This keeps entries
					// past NumberOfCases, or entries for an unhandled TypeOfInput, from carrying
					// over from the previous pair.
					Clear(Input.Ratings, Input._FVD_for_Ratings, 1);
					Clear(Input.PseudoValues, Input._FVD_for_PseudoValues, 1);
					Clear(Input.CategoryNames, Input._FVD_for_CategoryNames, 1);

					// Labels the categories 0 to HighValue in slots 1 to HighValue+1. For example,
					// HighValue 5 fills six slots with 0 to 5.
					int categoryCount = 1 + Input.HighValue;
					for (int category = 1; category <= categoryCount; category++)
					{
						Input.CategoryNames[Element(Input._FVD_for_CategoryNames, category)] = category - 1;
					}

					if (Input.TypeOfInput == 0)
					{
						int cases = Input.NumberOfCases;
						for (int caseIndex = 1; caseIndex <= cases; caseIndex++)
						{
							double recategorized = Input.RecategorizedData[Element(Input._FVD_for_RecategorizedData, Shared.TRT, Shared.RDR, caseIndex)];
							if (Input.ReverseConfidencePolarity == 0)
							{
								Input.Ratings[Element(Input._FVD_for_Ratings, caseIndex)] = recategorized;
							}
							else
							{
								// Reverses the rating scale inside the recategorized range. With
								// low 1 and high 5, a rating of 2 becomes 5-2+1=4, and 5 becomes
								// 1.
								Input.Ratings[Element(Input._FVD_for_Ratings, caseIndex)] = Recat.recatHighValue - recategorized + Recat.recatLowValue;
							}
						}
						// NumberOfCategories is only updated for TypeOfInput 0. Any TypeOfInput
						// other than 0 or 1 leaves Ratings as the zeros from the clear above.
						Input.NumberOfCategories = Input.HighValue;
					}
					else if (Input.TypeOfInput == 1)
					{
						int cases = Input.NumberOfCases;
						for (int caseIndex = 1; caseIndex <= cases; caseIndex++)
						{
							Input.Ratings[Element(Input._FVD_for_Ratings, caseIndex)] = Input.RecategorizedData[Element(Input._FVD_for_RecategorizedData, Shared.TRT, Shared.RDR, caseIndex)];
						}
					}

					int analysisType = Params.ParamRecMRMC.analysisType;
					int model = Params.ParamRecMRMC.methodology;
					// targetValue is only set for analysis types 1 and 2, and here it is only
					// shown in the debug output after JACKKNIFE returns.
					if (Params.ParamRecMRMC.analysisType == 1)
					{
						targetValue = Params.ParamRecMRMC.specificity;
					}
					if (Params.ParamRecMRMC.analysisType == 2)
					{
						targetValue = Params.ParamRecMRMC.sensitivity;
					}
					int normalizePseudo = Constants.Constants.normalizePseudo ? 1 : 0;
					double poolValue = 0d;
					double numNormal = Input.NumberOfNormalCases;
					double param1 = 0d;
					double param2 = 0d;
					// InitialRatings is filled from Ratings before the call, so the debug display
					// can show the ratings as they were passed in.
					CopyRatingsToInitialRatings();
					// A local copy of recatNumCat is passed by reference. Its value after the
					// call, not the shared one, is stored as the pair's category count and sets
					// how many ROC points are written.
					int recatCategories = Recat.recatNumCat;

					if (DebugState.DebugJackknife)
					{
						WriteListBlank(DebugUnit, 381);
						WriteListLine(DebugUnit, 382, "Reader = ", Shared.RDR);
						WriteListLine(DebugUnit, 383, "Treatment = ", Shared.TRT);
						WriteListBlank(DebugUnit, 384);
						ShowMessage("Calling JACKKNIFE:");
						ShowInt("tempRecatNumCat", ref recatCategories);
						ShowInt("recatNumCat", ref Recat.recatNumCat);
						ShowRealArray("Ratings", Input.Ratings, Input._FVD_for_Ratings);
					}

					// Each view starts at the matching shared array's base offset, so JACKKNIFE
					// addresses the same storage that Element uses here.
					FortranVariableDescriptor ratingsView = new FortranVariableDescriptor(0, Input._FVD_for_Ratings.GetInfo(BaseIndex, 1), 0);
					FortranVariableDescriptor pseudoValuesView = new FortranVariableDescriptor(0, Input._FVD_for_PseudoValues.GetInfo(BaseIndex, 1), 0);
					FortranVariableDescriptor categoryNamesView = new FortranVariableDescriptor(0, Input._FVD_for_CategoryNames.GetInfo(BaseIndex, 1), 0);
					JACKKNIFE.ComputePseudovalues(Input.Ratings, Input.PseudoValues, ref Input.NumberOfCases, ref recatCategories, ref Input.ReverseConfidencePolarity, ref numNormal, Input.CategoryNames, ref poolValue, ref degenerate, ref rawMean, ref adjustedMean, ref fitFailed, ref Input.TypeOfInput, observedRoc, theoreticalRoc, fittedCurve, ref param1, ref param2, ratingsView, pseudoValuesView, categoryNamesView, new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0), new FortranVariableDescriptor(0, 0, 0));

					if (DebugState.DebugJackknife)
					{
						ShowMessage("... returning from JACKKNIFE");
						ShowInt("TRT", ref Shared.TRT);
						ShowInt("RDR", ref Shared.RDR);
						ShowInt("tempRecatNumCat", ref recatCategories);
						ShowInt("recatNumCat", ref Recat.recatNumCat);
						ShowInt("NumberOfCategories", ref Input.NumberOfCategories);
						ShowInt("NumberOfNormalCases", ref Input.NumberOfNormalCases);
						ShowReal("numNormal", ref numNormal);
						ShowInt("NumberOfCases", ref Input.NumberOfCases);
						ShowRealArray("Ratings", Input.Ratings, Input._FVD_for_Ratings);
						ShowReal("targetVal", ref targetValue);
						ShowInt("iType", ref analysisType);
						ShowInt("iModel", ref model);
						ShowInt("iNormPseudo", ref normalizePseudo);
						ShowRealArray("InitialRatings", Input.InitialRatings, Input._FVD_for_InitialRatings);
						ShowRealArray("PseudoValues", Input.PseudoValues, Input._FVD_for_PseudoValues);
						ShowReal("poolValue", ref poolValue);
						string categoryLabel = "CategoryNames";
						int firstCategory = 1;
						DebugState.DisplayStateIntArray01(Character.GetBytes(categoryLabel), Input.CategoryNames, ref firstCategory, ref Input.NumberOfCategories, new FortranVariableDescriptor(0, 0, categoryLabel.Length), new FortranVariableDescriptor(0, Input._FVD_for_CategoryNames.GetInfo(BaseIndex, 1), 0));
						ShowReal("rawPMean", ref rawMean);
						ShowReal("adjPMean", ref adjustedMean);
						ShowInt("TypeOfInput", ref Input.TypeOfInput);
						ShowInt("errorCode", ref errorCode);
					}

					// If both flags are set, fitFailed wins and errorCode becomes 6. Run does not
					// reset either flag between pairs.
					if (degenerate)
					{
						errorCode = 5;
					}
					if (fitFailed)
					{
						errorCode = 6;
					}
					// Any failure in any pair turns off the later ANOVA step for the whole run.
					if (errorCode > 0)
					{
						Shared.runANOVA = false;
					}

					// Each pair's outputs are stored at (TRT, RDR) so the summary pass below can
					// read them after the loop.
					Input.Pool_Results[Element(Input._FVD_for_Pool_Results, Shared.TRT, Shared.RDR)] = poolValue;
					Input.UsedNumberOfCategories[Element(Input._FVD_for_UsedNumberOfCategories, Shared.TRT, Shared.RDR)] = recatCategories;
					Input.RawPSVMeans[Element(Input._FVD_for_RawPSVMeans, Shared.TRT, Shared.RDR)] = rawMean;
					Input.AdjPSVMeans[Element(Input._FVD_for_AdjPSVMeans, Shared.TRT, Shared.RDR)] = adjustedMean;
					Input.Param1[Element(Input._FVD_for_Param1, Shared.TRT, Shared.RDR)] = param1;
					Input.Param2[Element(Input._FVD_for_Param2, Shared.TRT, Shared.RDR)] = param2;

					int caseCount = Input.NumberOfCases;
					for (int caseIndex = 1; caseIndex <= caseCount; caseIndex++)
					{
						// CollapsedData and PseudoValueData take the arrays as they stand after
						// JACKKNIFE returns, one entry per case for this pair.
						Input.CollapsedData[Element(Input._FVD_for_CollapsedData, Shared.TRT, Shared.RDR, caseIndex)] = Input.Ratings[Element(Input._FVD_for_Ratings, caseIndex)];
					}
					caseCount = Input.NumberOfCases;
					for (int caseIndex = 1; caseIndex <= caseCount; caseIndex++)
					{
						Input.PseudoValueData[Element(Input._FVD_for_PseudoValueData, Shared.TRT, Shared.RDR, caseIndex)] = Input.PseudoValues[Element(Input._FVD_for_PseudoValues, caseIndex)];
					}

					if (DebugState.DebugJackknife)
					{
						string observedLabel = "ObsROC";
						int rows = 2;
						int firstColumn = 1;
						DebugState.DisplayStateRL8Array02(Character.GetBytes(observedLabel), observedRoc, ref rows, ref firstColumn, ref recatCategories, new FortranVariableDescriptor(0, 0, observedLabel.Length), new FortranVariableDescriptor(0, 0, 0));
						string theoreticalLabel = "TheorROC";
						int theoreticalRows = 2;
						DebugState.DisplayStateRL8Array2(Character.GetBytes(theoreticalLabel), theoreticalRoc, ref theoreticalRows, ref recatCategories, new FortranVariableDescriptor(0, 0, theoreticalLabel.Length), new FortranVariableDescriptor(0, 0, 0));
					}

					// Writes a heading record for each reader–treatment pair before its ROC
					// points, then a fixed column-header record.
					FormattedRecord heading = new FormattedRecord(RocUnit, 516, "\u0001 \0\u0007Reader \u0006\u0003 \0\u000B Treatment \u0006\u0003\u0004", 30, true, true);
					heading.Put(Shared.RDR, false);
					heading.Put(Shared.TRT, true);
					heading.End();
					WriteFormattedText(RocUnit, 517, "\u0001 \0\u0001, \0\u0003FPF \0\u0001, \0\u0003TPF \0\u0001, \0\u0003OBS \0\u0001, \0\u0005THEOR\u0004", 44, true);

					// The observed points are always written. The theoretical points and the 200
					// fitted-curve points are only written when a methodology other than 0 is
					// selected.
					int pointCount = recatCategories;
					for (int point = 1; point <= pointCount; point++)
					{
						WritePair(RocUnit, 522, 17, observedRoc, point);
					}
					if (Params.ParamRecMRMC.methodology != 0)
					{
						pointCount = recatCategories;
						for (int point = 1; point <= pointCount; point++)
						{
							WritePair(RocUnit, 529, 18, theoreticalRoc, point);
						}
					}
					if (Params.ParamRecMRMC.methodology != 0)
					{
						for (int point = 1; point <= 200; point++)
						{
							WritePair(RocUnit, 536, 16, fittedCurve, point);
						}
					}

					if (Shared.displayMainGUI)
					{
						progressForm.progressBar.PerformStep();
					}
				}
			}

			if (Shared.displayMainGUI)
			{
				progressForm.Hide();
			}

			// This second pass writes one row per case, in the R,T,C,P,IC,RC,CC order of the
			// header written earlier. The (int) casts truncate the stored doubles toward zero.
			treatments = Input.NumberOfTreatments;
			for (Shared.TRT = 1; Shared.TRT <= treatments; Shared.TRT++)
			{
				int readers = Input.NumberOfReaders;
				for (Shared.RDR = 1; Shared.RDR <= readers; Shared.RDR++)
				{
					int cases = Input.NumberOfCases;
					for (int caseIndex = 1; caseIndex <= cases; caseIndex++)
					{
						FormattedRecord row = new FormattedRecord(DataUnit, 562, "", 41, true, true);
						row.Put(Shared.RDR, false);
						row.Put(Shared.TRT, false);
						row.Put(caseIndex, false);
						row.Put(Input.PseudoValueData[Element(Input._FVD_for_PseudoValueData, Shared.TRT, Shared.RDR, caseIndex)], false);
						row.Put((int)Input.InputData[Element(Input._FVD_for_InputData, Shared.TRT, Shared.RDR, caseIndex)], false);
						row.Put((int)Input.RecategorizedData[Element(Input._FVD_for_RecategorizedData, Shared.TRT, Shared.RDR, caseIndex)], false);
						row.Put((int)Input.CollapsedData[Element(Input._FVD_for_CollapsedData, Shared.TRT, Shared.RDR, caseIndex)], true);
						row.End();
					}
				}
			}

			// The summary header is built from a fixed part plus pieces chosen by analysisType and
			// methodology. Values not listed in a switch add nothing.
			WriteFormattedText(SummaryUnit, 575, "", 9, false);
			switch (Params.ParamRecMRMC.analysisType)
			{
			case 0:
				WriteFormattedText(SummaryUnit, 581, "", 10, false);
				break;
			case 1:
				WriteFormattedText(SummaryUnit, 585, "\u0001 \0\u000Csensitivity,\u0004", 17, false);
				break;
			case 2:
				WriteFormattedText(SummaryUnit, 589, "\u0001 \0\u000Cspecificity,\u0004", 17, false);
				break;
			case 3:
				WriteFormattedText(SummaryUnit, 593, "\u0001 \0\rpart_area_fp,\u0004", 18, false);
				break;
			case 4:
				WriteFormattedText(SummaryUnit, 597, "\u0001 \0\rpart_area_tp,\u0004", 18, false);
				break;
			}
			WriteFormattedText(SummaryUnit, 603, "\u0001 \0\u0010numCAT,adjPMean,\u0004", 21, false);
			switch (Params.ParamRecMRMC.methodology)
			{
			case 1:
				WriteFormattedText(SummaryUnit, 609, "", 11, false);
				break;
			case 2:
				WriteFormattedText(SummaryUnit, 613, "\u0001 \0\tmu,alpha,\u0004", 14, false);
				break;
			case 3:
				WriteFormattedText(SummaryUnit, 617, "", 9, false);
				break;
			}
			WriteListBlank(SummaryUnit, 621);

			treatments = Input.NumberOfTreatments;
			for (Shared.TRT = 1; Shared.TRT <= treatments; Shared.TRT++)
			{
				int readers = Input.NumberOfReaders;
				for (Shared.RDR = 1; Shared.RDR <= readers; Shared.RDR++)
				{
					// Methodology 0 writes five fields per pair. Any other value also writes
					// Param1 and Param2, for seven fields.
					if (Params.ParamRecMRMC.methodology == 0)
					{
						FormattedRecord summary = new FormattedRecord(SummaryUnit, 630, "", 30, true, true);
						summary.Put(Shared.TRT, false);
						summary.Put(Shared.RDR, false);
						summary.Put(Input.Pool_Results[Element(Input._FVD_for_Pool_Results, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.UsedNumberOfCategories[Element(Input._FVD_for_UsedNumberOfCategories, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.AdjPSVMeans[Element(Input._FVD_for_AdjPSVMeans, Shared.TRT, Shared.RDR)], true);
						summary.End();
					}
					else
					{
						FormattedRecord summary = new FormattedRecord(SummaryUnit, 636, "", 44, true, true);
						summary.Put(Shared.TRT, false);
						summary.Put(Shared.RDR, false);
						summary.Put(Input.Pool_Results[Element(Input._FVD_for_Pool_Results, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.UsedNumberOfCategories[Element(Input._FVD_for_UsedNumberOfCategories, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.AdjPSVMeans[Element(Input._FVD_for_AdjPSVMeans, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.Param1[Element(Input._FVD_for_Param1, Shared.TRT, Shared.RDR)], false);
						summary.Put(Input.Param2[Element(Input._FVD_for_Param2, Shared.TRT, Shared.RDR)], true);
						summary.End();
					}
				}
			}
		}

		if (Shared.displayMainGUI)
		{
			if (progressForm == null)
			{
				AllocateDeallocate.jwe_xald(1004, 0, 650, 1, Character.GetBytes("\u0007\0progBar"));
			}
			else
			{
				progressForm.Dispose();
			}
		}
		// This path runs after success and also when inputError skipped all computation, so the
		// units are closed in both cases.
		CloseUnit(DataUnit, 654);
		CloseUnit(SummaryUnit, 655);
		CloseUnit(RocUnit, 656);
	}

	public GetPseudovalues()
	{
	}

	/// <summary>
	/// Shows the error box and closes the three output units. The line argument goes up by one for
	/// each close, starting at firstLine.
	/// </summary>
	private static void StopWithoutRecategorization(int firstLine)
	{
		string message = "ZALRIRO MRMC cannot proceed without recategorizing the data.";
		string title = "Recategorization necessary";
		FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(Character.GetBytes(message), Character.GetBytes(title), new FortranVariableDescriptor(0, 0, message.Length), new FortranVariableDescriptor(0, 0, title.Length));
		CloseUnit(DataUnit, firstLine);
		CloseUnit(SummaryUnit, firstLine + 1);
		CloseUnit(RocUnit, firstLine + 2);
	}

	/// <summary>
	/// Writes TRT, RDR, CAS and the input and recategorized values for every case to the debug
	/// unit. It uses the global counters, so it leaves Shared.CAS past the last case.
	/// </summary>
	private static void WriteRecategorizationCheck()
	{
		int treatments = Input.NumberOfTreatments;
		for (Shared.TRT = 1; Shared.TRT <= treatments; Shared.TRT++)
		{
			int readers = Input.NumberOfReaders;
			for (Shared.RDR = 1; Shared.RDR <= readers; Shared.RDR++)
			{
				int cases = Input.NumberOfCases;
				for (Shared.CAS = 1; Shared.CAS <= cases; Shared.CAS++)
				{
					FormattedRecord row = new FormattedRecord(DebugUnit, 149, "", 26, true, true);
					row.Put(Shared.TRT, false);
					row.Put(Shared.RDR, false);
					row.Put(Shared.CAS, false);
					row.Put(Input.InputData[Element(Input._FVD_for_InputData, Shared.TRT, Shared.RDR, Shared.CAS)], false);
					row.Put(Input.RecategorizedData[Element(Input._FVD_for_RecategorizedData, Shared.TRT, Shared.RDR, Shared.CAS)], true);
					row.End();
				}
			}
		}
	}

	/// <summary>
	/// Writes the six-line notice to one unit, with line numbers starting at firstLine.
	/// </summary>
	private static void WriteExpiredNotice(int unit, int firstLine)
	{
		WriteListLine(unit, firstLine, " ************************************************");
		WriteListLine(unit, firstLine + 1, "            BETA VERSION HAS EXPIRED!            ");
		WriteListLine(unit, firstLine + 2, " ================================================");
		WriteListLine(unit, firstLine + 3, " Run the program without command-line arguments");
		WriteListLine(unit, firstLine + 4, " to receive update information.");
		WriteListLine(unit, firstLine + 5, " ************************************************");
	}

	/// <summary>
	/// Copies as many elements as InitialRatings' first extent, reading Ratings through its own
	/// base and stride. Ratings must hold at least that many elements. The temporary buffer keeps
	/// the copy correct even if both descriptors point at overlapping storage.
	/// </summary>
	private static void CopyRatingsToInitialRatings()
	{
		FortranVariableDescriptor initialDescriptor = Input._FVD_for_InitialRatings;
		FortranVariableDescriptor ratingsDescriptor = Input._FVD_for_Ratings;
		int count = initialDescriptor.GetInfo(Extent, 1);
		double[] buffer = new double[Math.Max(0, count)];
		double[] ratings = Input.Ratings;
		int ratingsStart = ratingsDescriptor.GetInfo(BaseIndex, 1);
		int ratingsStride = ratingsDescriptor.GetInfo(Stride, 1);
		for (int index = 0; index < count; index++)
		{
			buffer[index] = ratings[ratingsStart + index * ratingsStride];
		}
		double[] initialRatings = Input.InitialRatings;
		int initialStart = initialDescriptor.GetInfo(BaseIndex, 1);
		int initialStride = initialDescriptor.GetInfo(Stride, 1);
		for (int index = 0; index < count; index++)
		{
			initialRatings[initialStart + index * initialStride] = buffer[index];
		}
	}

	/// <summary>
	/// Maps a one-based subscript to a flat index: base + (i - lower) × stride. With base 0, lower
	/// 1 and stride 1, i = 3 gives index 2.
	/// </summary>
	private static int Element(FortranVariableDescriptor descriptor, int i)
	{
		return descriptor.GetInfo(BaseIndex, 1) + (i - descriptor.GetInfo(LowerBound, 1)) * descriptor.GetInfo(Stride, 1);
	}

	/// <summary>
	/// Adds one term per dimension, each with its own lower bound and stride. With strides 1 and T
	/// and lower bounds 1, (i, j) maps to base + (i-1) + (j-1)·T.
	/// </summary>
	private static int Element(FortranVariableDescriptor descriptor, int i, int j)
	{
		return descriptor.GetInfo(BaseIndex, 1)
			+ (i - descriptor.GetInfo(LowerBound, 1)) * descriptor.GetInfo(Stride, 1)
			+ (j - descriptor.GetInfo(LowerBound, 2)) * descriptor.GetInfo(Stride, 2);
	}

	private static int Element(FortranVariableDescriptor descriptor, int i, int j, int k)
	{
		return descriptor.GetInfo(BaseIndex, 1)
			+ (i - descriptor.GetInfo(LowerBound, 1)) * descriptor.GetInfo(Stride, 1)
			+ (j - descriptor.GetInfo(LowerBound, 2)) * descriptor.GetInfo(Stride, 2)
			+ (k - descriptor.GetInfo(LowerBound, 3)) * descriptor.GetInfo(Stride, 3);
	}

	/// <summary>
	/// Sets every element the descriptor covers to its default value, starting from the base
	/// offset. For rank 1 the outer two loops run once with a stride of 0.
	/// </summary>
	private static void Clear<T>(T[] values, FortranVariableDescriptor descriptor, int rank)
	{
		int start = descriptor.GetInfo(BaseIndex, 1);
		int stride1 = descriptor.GetInfo(Stride, 1);
		int extent1 = descriptor.GetInfo(Extent, 1);
		int stride2 = rank > 1 ? descriptor.GetInfo(Stride, 2) : 0;
		int extent2 = rank > 1 ? descriptor.GetInfo(Extent, 2) : 1;
		int stride3 = rank > 2 ? descriptor.GetInfo(Stride, 3) : 0;
		int extent3 = rank > 2 ? descriptor.GetInfo(Extent, 3) : 1;
		for (int k = 0; k < extent3; k++)
		{
			for (int j = 0; j < extent2; j++)
			{
				for (int i = 0; i < extent1; i++)
				{
					values[start + k * stride3 + j * stride2 + i * stride1] = default(T);
				}
			}
		}
	}

	private static void ShowMessage(string text)
	{
		DebugState.DisplayStateMsg(Character.GetBytes(text), new FortranVariableDescriptor(0, 0, text.Length));
	}

	private static void ShowInt(string name, ref int value)
	{
		DebugState.DisplayStateInt(Character.GetBytes(name), ref value, new FortranVariableDescriptor(0, 0, name.Length));
	}

	private static void ShowReal(string name, ref double value)
	{
		DebugState.DisplayStateRL8(Character.GetBytes(name), ref value, new FortranVariableDescriptor(0, 0, name.Length));
	}

	/// <summary>
	/// The element count shown is always NumberOfCases, whatever array is passed.
	/// </summary>
	private static void ShowRealArray(string name, double[] values, FortranVariableDescriptor descriptor)
	{
		DebugState.DisplayStateRL8Array1(Character.GetBytes(name), values, ref Input.NumberOfCases, new FortranVariableDescriptor(0, 0, name.Length), new FortranVariableDescriptor(0, descriptor.GetInfo(BaseIndex, 1), 0));
	}

	/// <summary>
	/// Writes point p as one record of two reals taken from indices 2p-2 and 2p-1. For example, p =
	/// 1 reads indices 0 and 1.
	/// </summary>
	private static void WritePair(int unit, int line, int formatLength, double[] values, int point)
	{
		FormattedRecord row = new FormattedRecord(unit, line, "", formatLength, true, true);
		row.Put(values[-2 + point * 2], false);
		row.Put(values[-1 + point * 2], true);
		row.End();
	}

	/// <summary>
	/// Writes a record with no data items. The advance argument chooses whether the record ends
	/// with a line advance.
	/// </summary>
	private static void WriteFormattedText(int unit, int line, string format, int formatLength, bool advance)
	{
		FormattedRecord record = new FormattedRecord(unit, line, format, formatLength, false, advance);
		record.End();
	}

	private static void WriteListLine(int unit, int line, string text)
	{
		ListRecord record = new ListRecord(unit, line, true);
		record.Put(text, true);
		record.End();
	}

	private static void WriteListLine(int unit, int line, string text, int value)
	{
		ListRecord record = new ListRecord(unit, line, true);
		record.Put(text, false);
		record.Put(value, true);
		record.End();
	}

	private static void WriteListBlank(int unit, int line)
	{
		ListRecord record = new ListRecord(unit, line, false);
		record.End();
	}

	/// <summary>
	/// Runs a close statement on the unit with every optional specifier left empty or zero.
	/// </summary>
	private static void CloseUnit(int unit, int line)
	{
		int status = 0;
		long value1 = 0L, value2 = 0L, value3 = 0L, value4 = 0L, value5 = 0L, value6 = 0L;
		bool flag1 = false, flag2 = false, flag3 = false;
		byte[] none = null;
		OpenClose.jwe_iocf(CloseStatement, 0, line, 0, unit, ref status, none, none, ref value1, none, none, none, none, none, none, none, none, ref value2, none, none, ref flag1, ref value3, ref flag2, none, none, ref flag3, ref value4, none, none, ref value5, none, none, none, ref value6, none, CloseTerminator);
	}

	/// <summary>
	/// Wraps one formatted write statement. Call the constructor first, then Put for each item,
	/// with last set only on the final item, then End. The status, position and record fields carry
	/// runtime state between these calls. When hasItems is false, the start call itself is marked
	/// as the last item.
	/// </summary>
	private sealed class FormattedRecord
	{
		private int status;
		private long position;
		private long record;

		public FormattedRecord(int unit, int line, string format, int formatLength, bool hasItems, bool advance)
		{
			byte[] advanceSpec = advance ? null : Character.GetBytes("no");
			FormattedSequential.jwe_isfm(hasItems ? MoreItems : LastItem, StartOfStatement, NoOption, unit, FormattedMode, Character.GetBytes(format), 0, line, 0, ref status, 0L, ref position, advanceSpec, ref record, 0L, 0L, 0, 0L, formatLength);
		}

		public void Put(int value, bool last)
		{
			FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, IntegerItem, false, ref value, 0L, 0L, 4, ref status, ref position, ref record);
		}

		public void Put(double value, bool last)
		{
			FormattedSequential.jwe_isfm(last ? LastItem : MoreItems, RealItem, false, ref value, 0L, 0L, 8, ref status, ref position, ref record);
		}

		public void End()
		{
			FormattedSequential.jwe_isfm(EndOfRecord, ref status, ref position, ref record);
		}
	}

	/// <summary>
	/// Wraps one list-directed write statement with the same start, Put and End order as
	/// FormattedRecord. Strings are passed as bytes together with their length.
	/// </summary>
	private sealed class ListRecord
	{
		private int status;
		private long position;
		private long record;

		public ListRecord(int unit, int line, bool hasItems)
		{
			byte[] none = null;
			ListDirected.jwe_ilst(hasItems ? MoreItems : LastItem, StartOfStatement, NoOption, unit, ListDirectedMode, none, 0, line, 0, ref status, 0L, ref position, none, ref record, 0L, 0L, 0, 0L, 0);
		}

		public void Put(string text, bool last)
		{
			ListDirected.jwe_ilst(last ? LastItem : MoreItems, CharacterItem, false, Character.GetBytes(text), 0L, 0L, text.Length, ref status, ref position, ref record);
		}

		public void Put(int value, bool last)
		{
			ListDirected.jwe_ilst(last ? LastItem : MoreItems, IntegerItem, false, ref value, 0L, 0L, 4, ref status, ref position, ref record);
		}

		public void End()
		{
			ListDirected.jwe_ilst(EndOfRecord, ref status, ref position, ref record);
		}
	}
}
