/*
 * Checks whether per-category counts held in two arrays agree with expected totals. It sums the
 * first numCat entries of F and of FP, then returns true only when the F sum equals numNormal
 * exactly and the truncated combined sum equals numCases. The five-argument Run builds descriptors
 * and delegates to the seven-argument Run, which reads each array's start offset from its
 * descriptor. No argument is written to.
 */
using System;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using System.Windows.Forms;

[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class CountsVerified
{
	#region Procedures

	[Procedure(false, false, false, false)]
	public static bool Run(
		[Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[]{1}, upper = new int[]{101}, lowerKind = new int[]{1}, upperKind = new int[]{1}), Argument(ArgumentAttribute.Intent.InOut)]
		double[] F, 
		[Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[]{1}, upper = new int[]{101}, lowerKind = new int[]{1}, upperKind = new int[]{1}), Argument(ArgumentAttribute.Intent.InOut)]
		double[] FP, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref int numCat, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref double numNormal, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref int numCases, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character), Argument(ArgumentAttribute.Intent.InOut)]
		FortranVariableDescriptor descriptorF, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character), Argument(ArgumentAttribute.Intent.InOut)]
		FortranVariableDescriptor descriptorFP
	)
	{
		int count;
		int remaining;
		bool verified;
		int index;
		int total;
		double normalSum;
		double otherSum;
	
		{
		// Each descriptor's start subscript shifts where reading begins, so element index i of F
		// is read at offsetF + i - 1.
		int offsetF = descriptorF.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int offsetFP = descriptorFP.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		normalSum = 0.0;
		otherSum = 0.0;
		total = 0;
		count = numCat;
		index = 1;
		// Runs numCat times with index going 1, 2, and so on; a numCat of zero or less skips the
		// loop and leaves both sums at 0.
		for (remaining = count; remaining > 0; index = index + 1, remaining = remaining + -1) {
			normalSum = normalSum + F[offsetF + index + -1];
			otherSum = otherSum + FP[offsetFP + index + -1];
		}
		// The cast truncates toward zero, so sums of 7 and 1.5 give a total of 8.
		total = (int )(normalSum + otherSum);
		// The double comparison is exact, with no tolerance.
		if (normalSum == numNormal  &&  (total == numCases)) {
			verified = true;
		} else {
			verified = false;
		}
		return verified;
		}
	}	
	
	#endregion


	#region Constructor

	[Procedure(false, false, false, true)]
	public CountsVerified()
	{
	}

	#endregion


	#region Public Static Overloads
	
	[Procedure(false, false, false, false)]
	public static bool Run(
		[Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[]{1}, upper = new int[]{101}, lowerKind = new int[]{1}, upperKind = new int[]{1}), Argument(ArgumentAttribute.Intent.InOut)]
		double[] F, 
		[Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[]{1}, upper = new int[]{101}, lowerKind = new int[]{1}, upperKind = new int[]{1}), Argument(ArgumentAttribute.Intent.InOut)]
		double[] FP, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref int numCat, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref double numNormal, 
		[Argument(ArgumentAttribute.Intent.InOut)]
		ref int numCases
	)
	{
		// Lets callers that have no descriptors still run the check, using descriptors built from
		// fixed arguments.
		FortranVariableDescriptor descriptorF = new FortranVariableDescriptor(1, 0, 0);
		FortranVariableDescriptor descriptorFP = new FortranVariableDescriptor(1, 0, 0);
		return CountsVerified.Run(F, FP, ref numCat, ref numNormal, ref numCases, descriptorF, descriptorFP);
	}
	
	#endregion
}
