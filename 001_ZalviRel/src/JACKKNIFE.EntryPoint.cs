using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;
using FIntrinsic = Pelvitia.Fortran.Intrinsic;
public sealed partial class JACKKNIFE {
#region Class constructor
    /// <summary>
    /// Class constructor.
    /// </summary>
		[Procedure(false, false, false, true)]
		public JACKKNIFE() {
				return;
		}
		/// <summary>
		/// Public entry point that takes the caller's arrays and scalars and forwards them,
		/// together with six fresh descriptors, to ComputePseudovalues, which does the full computation.
		/// Every argument is declared InOut, so the callee may overwrite any of them, including the
		/// inputs.
		/// </summary>
		[Procedure(false, false, false, false)]
		public static void Run([Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 })] [Argument(ArgumentAttribute.Intent.InOut)] double[] RATING, [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 3 })] [Argument(ArgumentAttribute.Intent.InOut)] double[] ROCPAR, [Argument(ArgumentAttribute.Intent.InOut)] ref int numCases, [Argument(ArgumentAttribute.Intent.InOut)] ref int numCat, [Argument(ArgumentAttribute.Intent.InOut)] ref int ReverseConfidencePolarity, [Argument(ArgumentAttribute.Intent.InOut)] ref double numNormal, [Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower = new int[] { 1 }, upper = new int[] { 101 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 1 })] int[] CategoryNames, [Argument(ArgumentAttribute.Intent.InOut)] ref double Pool_result, [Argument(ArgumentAttribute.Intent.InOut)] ref bool zeroPoint, [Argument(ArgumentAttribute.Intent.InOut)] ref double rawPseudoMean, [Argument(ArgumentAttribute.Intent.InOut)] ref double adjPseudoMean, [Argument(ArgumentAttribute.Intent.InOut)] ref bool CountsError, [Argument(ArgumentAttribute.Intent.InOut)] ref int TypeOfInput, [Array(ArrayAttribute.ArrayShape.Explicitshape, 2, lower = new int[] { 1, 1 }, upper = new int[] { 2, 101 }, lowerKind = new int[] { 1, 1 }, upperKind = new int[] { 1, 1 })] [Argument(ArgumentAttribute.Intent.InOut)] double[] ObsROC, [Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Explicitshape, 2, lower = new int[] { 1, 1 }, upper = new int[] { 2, 101 }, lowerKind = new int[] { 1, 1 }, upperKind = new int[] { 1, 1 })] double[] TheorROC, [Array(ArrayAttribute.ArrayShape.Explicitshape, 2, lower = new int[] { 1, 1 }, upper = new int[] { 2, 200 }, lowerKind = new int[] { 1, 1 }, upperKind = new int[] { 1, 1 })] [Argument(ArgumentAttribute.Intent.InOut)] double[] CurvePoints, [Argument(ArgumentAttribute.Intent.InOut)] ref double curveParam1, [Argument(ArgumentAttribute.Intent.InOut)] ref double curveParam2) {
			// These descriptors give no shape for the assumed-size arrays RATING and ROCPAR, whose
			// declared upper bound is 0. The callee has to rely on numCases and numCat for their
			// extents.
			FortranVariableDescriptor ratingDesc = new FortranVariableDescriptor(1, 0, 0);
			FortranVariableDescriptor rocParDesc = new FortranVariableDescriptor(1, 0, 0);
			FortranVariableDescriptor categoryNamesDesc = new FortranVariableDescriptor(1, 0, 0);
			// These descriptors are built with rank 2, matching the three two-row result arrays
			// ObsROC, TheorROC and CurvePoints. ObsROC and TheorROC hold 2 x 101 values and
			// CurvePoints holds 2 x 200, stored column-major.
			FortranVariableDescriptor obsRocDesc = new FortranVariableDescriptor(2, 0, 0);
			FortranVariableDescriptor theorRocDesc = new FortranVariableDescriptor(2, 0, 0);
			FortranVariableDescriptor curvePointsDesc = new FortranVariableDescriptor(2, 0, 0);
			// The descriptors must follow the eighteen data arguments in this fixed order, rating, rocPar,
			// categoryNames, obsRoc, theorRoc, curvePoints. The rank-1 descriptors come first and the rank-2 ones after.
			ComputePseudovalues(RATING, ROCPAR, ref numCases, ref numCat, ref ReverseConfidencePolarity, ref numNormal, CategoryNames, ref Pool_result, ref zeroPoint, ref rawPseudoMean, ref adjPseudoMean, ref CountsError, ref TypeOfInput, ObsROC, TheorROC, CurvePoints, ref curveParam1, ref curveParam2, ratingDesc, rocParDesc, categoryNamesDesc, obsRocDesc, theorRocDesc, curvePointsDesc);
			return;
		}
#endregion
}
