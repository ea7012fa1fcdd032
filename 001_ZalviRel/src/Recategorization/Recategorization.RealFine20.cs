/*
 * Maps every score in the input array to one of 20 categories, using bands set as fractions of
 * maxCat, and writes the results into the recategorized array. Nested loops over readers, cases
 * and treatments read each score and write its category to the same treatment, reader and case
 * position. A score that matches no band leaves its output cell unchanged.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using System.Windows.Forms;

using Pelvitia.Fortran.Attributes;

namespace Recategorization
{
	internal sealed partial class Recategorization
	{
		[Procedure(false,false,false,true)]
		internal static void RecatRealFine20MRMC()
		{
			// The maximum is read once before the loops, so every score is banded against the same
			// value.
			double maxValue = maxCat;
			int readerCount = MRMC_Input.MRMC_Input.NumberOfReaders;
			for (int reader = 1; reader <= readerCount; reader++)
			{
				int caseCount = MRMC_Input.MRMC_Input.NumberOfCases;
				for (int caseIndex = 1; caseIndex <= caseCount; caseIndex++)
				{
					int treatmentCount = MRMC_Input.MRMC_Input.NumberOfTreatments;
					for (int treatment = 1; treatment <= treatmentCount; treatment++)
					{
						double[] inputData = MRMC_Input.MRMC_Input.InputData;
						FortranVariableDescriptor inputDescriptor = MRMC_Input.MRMC_Input._FVD_for_InputData;
						// Each array is indexed through its own descriptor, but both use the same
						// treatment, reader, case order, so input and output positions match.
						double value = inputData[ElementIndex(inputDescriptor, treatment, reader, caseIndex)];

						double category = RealFine20Category(value, maxValue);
						// A category of 0 means no band matched, so whatever the recategorized
						// array already holds is kept.
						if (category > 0.0)
						{
							double[] recategorizedData = MRMC_Input.MRMC_Input.RecategorizedData;
							FortranVariableDescriptor recategorizedDescriptor = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
							recategorizedData[ElementIndex(recategorizedDescriptor, treatment, reader, caseIndex)] = category;
						}
					}
				}
			}
		}

		// Returns the category (1 to 20) for a score, or 0 when the score falls between bands.
		private static double RealFine20Category(double value, double maxValue)
		{
			// Checks run in order and the first match wins, with inclusive band edges; with
			// maxValue 100, a score of 3 gives 2, while 4.5 falls between bands and gives 0.
			if (value == 0.0)
				return 1.0;
			if (value >= maxValue * 0.01 && value <= maxValue * 0.04)
				return 2.0;
			// Exact equality, so only a score equal to the computed product maps here; with
			// maxValue 100, a score of 5 gives 3.
			if (value == maxValue * 0.05)
				return 3.0;
			if (value >= maxValue * 0.06 && value <= maxValue * 0.10)
				return 4.0;
			if (value >= maxValue * 0.11 && value <= maxValue * 0.15)
				return 5.0;
			if (value >= maxValue * 0.16 && value <= maxValue * 0.20)
				return 6.0;
			if (value >= maxValue * 0.21 && value <= maxValue * 0.25)
				return 7.0;
			if (value >= maxValue * 0.26 && value <= maxValue * 0.30)
				return 8.0;
			if (value >= maxValue * 0.31 && value <= maxValue * 0.40)
				return 9.0;
			if (value >= maxValue * 0.41 && value <= maxValue * 0.50)
				return 10.0;
			if (value >= maxValue * 0.51 && value <= maxValue * 0.60)
				return 11.0;
			if (value >= maxValue * 0.61 && value <= maxValue * 0.70)
				return 12.0;
			if (value >= maxValue * 0.71 && value <= maxValue * 0.75)
				return 13.0;
			if (value >= maxValue * 0.76 && value <= maxValue * 0.80)
				return 14.0;
			if (value >= maxValue * 0.81 && value <= maxValue * 0.85)
				return 15.0;
			if (value >= maxValue * 0.86 && value <= maxValue * 0.90)
				return 16.0;
			if (value >= maxValue * 0.91 && value <= maxValue * 0.94)
				return 17.0;
			if (value == maxValue * 0.95)
				return 18.0;
			if (value >= maxValue * 0.96 && value <= maxValue * 0.99)
				return 19.0;
			if (value == maxValue * 1.0)
				return 20.0;
			// Scores below zero, above maxValue or in a gap between bands end here.
			return 0.0;
		}
	}
}
