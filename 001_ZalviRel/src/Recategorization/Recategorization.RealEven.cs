using System.Runtime.CompilerServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using MRMC_Input;

namespace Recategorization {
	internal sealed partial class Recategorization {

		[ProcedureAttribute(false, false, false, true)]
		static internal void RecatRealEvenMRMC()
		{
			double categorySize = Recategorization.categorySize;

			for (int reader = 1, readerCount = MRMC_Input.MRMC_Input.NumberOfReaders; reader <= readerCount; reader++)
			{
				for (int caseIndex = 1, caseCount = MRMC_Input.MRMC_Input.NumberOfCases; caseIndex <= caseCount; caseIndex++)
				{
					for (int treatment = 1, treatmentCount = MRMC_Input.MRMC_Input.NumberOfTreatments; treatment <= treatmentCount; treatment++)
					{
						// Indices go in the order treatment, reader, case.
						double x = MRMC_Input.MRMC_Input.InputData[ElementIndex(MRMC_Input.MRMC_Input._FVD_for_InputData,treatment,reader,caseIndex)];

						x = (int)(1.0+x/categorySize);
						// The remainder is taken on the raw rating because x has already been
						// scaled. A rating on a boundary drops to the lower category. With size
						// 0.5, a rating of 1.5 gives 1+3=4 and is lowered to 3, while 1.2 gives
						// 3.4 and is truncated to 3.
						if (Numeric.Mod(MRMC_Input.MRMC_Input.InputData[ElementIndex(MRMC_Input.MRMC_Input._FVD_for_InputData,treatment,reader,caseIndex)],categorySize) == 0.0)
						{
							x = x-1.0;
						}
						// A rating of zero is a boundary, so it drops from 1 to 0. It is raised
						// back to 1 so the lowest category is 1.
						if (x == 0.0)
						{
							x = 1.0;
						}
						MRMC_Input.MRMC_Input.RecategorizedData[ElementIndex(MRMC_Input.MRMC_Input._FVD_for_RecategorizedData,treatment,reader,caseIndex)] = x;
					} // for (int treatment = 1, ...

				} // for (int caseIndex = 1, ...

			} // for (int reader = 1, ...

		} // procedure RecatRealEvenMRMC

		// Position of element (i,j,k) of a three-dimensional Fortran array in its backing storage
		static private int ElementIndex(FortranVariableDescriptor descriptor, int i, int j, int k)
		{
			int stride1 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
			int stride2 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
			int stride3 = descriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 3);

			// Subtracting the lower bounds maps the first element to the descriptor's offset,
			// whatever the bounds are.
			return descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1)
				+ (i*stride1 + j*stride2 + k*stride3)
				- (stride1*descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1)
				 + stride2*descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 2)
				 + stride3*descriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 3));
		} // function ElementIndex

	} // module Recategorization
} // namespace Recategorization
