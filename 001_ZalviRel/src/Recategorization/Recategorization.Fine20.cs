/*
 * Sorts every rating held in a three-dimensional input array, indexed by treatment, reader and
 * case, into 20 ordinal categories, and writes each category to the same position in a second
 * array. Both arrays and their descriptors come from shared static state in MRMC_Input, so that
 * input must be filled before this runs. Ratings that fall outside every band leave their output
 * element unchanged.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace Recategorization {
	internal sealed partial class Recategorization {
		[Procedure(false, false, false, true)]
		internal static void RecatFine20MRMC() {
			int numberOfReaders = MRMC_Input.MRMC_Input.NumberOfReaders;
			// Indices start at 1 and include the upper count, matching the 1-based subscripts that
			// the descriptor offsets expect.
			for(int reader = 1; reader <= numberOfReaders; reader++) {
				int numberOfCases = MRMC_Input.MRMC_Input.NumberOfCases;
				for(int caseIndex = 1; caseIndex <= numberOfCases; caseIndex++) {
					int numberOfTreatments = MRMC_Input.MRMC_Input.NumberOfTreatments;
					for(int treatment = 1; treatment <= numberOfTreatments; treatment++) {
						double[] inputData = MRMC_Input.MRMC_Input.InputData;
						FortranVariableDescriptor inputDescriptor = MRMC_Input.MRMC_Input._FVD_for_InputData;
						int inputStride1 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
						int inputStride2 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
						int inputStride3 = inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
						// The flat offset is start + Σ index·factor − Σ factor·lower. For example,
						// with start 0, factors (1,2,6) and all lowers 1, treatment 2, reader 1
						// and case 1 give 0 + 10 − 9 = 1.
						double rating = inputData[inputDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1)
							+ (treatment*inputStride1+reader*inputStride2+caseIndex*inputStride3)
							- (inputStride1*inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1)
								+inputStride2*inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2)
								+inputStride3*inputDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3))];

						double category;
						// All the tests are exact comparisons on doubles, so only whole-number
						// ratings from 0 to 100 match a band.
						if(rating==0.0) {
							category = 1.0;
						}
						else if(rating>=1.0 && rating<=4.0) {
							category = 2.0;
						}
						else if(rating==5.0) {
							category = 3.0;
						}
						else if(rating>=6.0 && rating<=10.0) {
							category = 4.0;
						}
						else if(rating>=11.0 && rating<=15.0) {
							category = 5.0;
						}
						else if(rating>=16.0 && rating<=20.0) {
							category = 6.0;
						}
						else if(rating>=21.0 && rating<=25.0) {
							category = 7.0;
						}
						else if(rating>=26.0 && rating<=30.0) {
							category = 8.0;
						}
						else if(rating>=31.0 && rating<=40.0) {
							category = 9.0;
						}
						else if(rating>=41.0 && rating<=50.0) {
							category = 10.0;
						}
						else if(rating>=51.0 && rating<=60.0) {
							category = 11.0;
						}
						else if(rating>=61.0 && rating<=70.0) {
							category = 12.0;
						}
						else if(rating>=71.0 && rating<=75.0) {
							category = 13.0;
						}
						else if(rating>=76.0 && rating<=80.0) {
							category = 14.0;
						}
						else if(rating>=81.0 && rating<=85.0) {
							category = 15.0;
						}
						else if(rating>=86.0 && rating<=90.0) {
							category = 16.0;
						}
						else if(rating>=91.0 && rating<=94.0) {
							category = 17.0;
						}
						else if(rating==95.0) {
							category = 18.0;
						}
						else if(rating>=96.0 && rating<=99.0) {
							category = 19.0;
						}
						else if(rating==100.0) {
							category = 20.0;
						}
						else {
							// Negative ratings, ratings above 100 and fractional ratings such as
							// 4.5 skip the write, so whatever was already in recategorizedData
							// stays there.
							continue;
						}

						double[] recategorizedData = MRMC_Input.MRMC_Input.RecategorizedData;
						FortranVariableDescriptor recategorizedDescriptor = MRMC_Input.MRMC_Input._FVD_for_RecategorizedData;
						int outputStride1 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
						int outputStride2 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
						int outputStride3 = recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
						// This uses the same offset formula as the read, but with the output
						// array's own descriptor, so the two arrays may have different layouts.
						recategorizedData[recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1)
							+ (treatment*outputStride1+reader*outputStride2+caseIndex*outputStride3)
							- (outputStride1*recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1)
								+outputStride2*recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2)
								+outputStride3*recategorizedDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3))] = category;
					}
				}
			}
		}
	}
}
