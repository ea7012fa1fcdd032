/*
 * Hands plain C# arrays and counts to the MRMC_ANOVA module, then runs the ANOVA computation and
 * text output on that module's shared state. The short Run overload builds descriptors and passes
 * everything to the full one. The full Run stores the case, reader and treatment counts, allocates
 * the module arrays, and copies inpPSV and inpMLE into them element by element. Only after that
 * does it call ComputeANOVA.Run and ixvenix.OutputANOVAtxt.Run. Neither call takes arguments, so
 * they rely on this order.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

[Class(ClassAttribute.ClassKind.Module)]
public sealed class ANOVA {

    [Procedure(false, false, false, true)]
    public ANOVA() {
    }

    #region Entry Points

    [Procedure(false, false, false, false)]
    public static void Run(
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 3, lower = new int[] { 1, 1, 1 }, upper = new int[] { 0, 0, 0 }, lowerKind = new int[] { 1, 1, 1 }, upperKind = new int[] { 3, 3, 3 })] [Argument(ArgumentAttribute.Intent.None)] double[] inpPSV,
        [Argument(ArgumentAttribute.Intent.None)] [Array(ArrayAttribute.ArrayShape.Explicitshape, 2, lower = new int[] { 1, 1 }, upper = new int[] { 0, 0 }, lowerKind = new int[] { 1, 1 }, upperKind = new int[] { 3, 3 })] double[] inpMLE,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpReaders,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpTreatments,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpCases,
        [Argument(ArgumentAttribute.Intent.None)] ref bool inpDebug) {
        // The leading 3 and 2 match the dimension counts declared on inpPSV and inpMLE. Callers
        // holding bare arrays can therefore use this overload without building descriptors
        // themselves.
        FortranVariableDescriptor psvDescriptor = new FortranVariableDescriptor(3, 0, 0);
        FortranVariableDescriptor mleDescriptor = new FortranVariableDescriptor(2, 0, 0);
        Run(inpPSV, inpMLE, ref inpReaders, ref inpTreatments, ref inpCases, ref inpDebug, psvDescriptor, mleDescriptor);
    }

    [Procedure(false, false, false, false)]
    public static void Run(
        [Argument(ArgumentAttribute.Intent.None)] [Array(ArrayAttribute.ArrayShape.Explicitshape, 3, lower = new int[] { 1, 1, 1 }, upper = new int[] { 0, 0, 0 }, lowerKind = new int[] { 1, 1, 1 }, upperKind = new int[] { 3, 3, 3 })] double[] inpPSV,
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 2, lower = new int[] { 1, 1 }, upper = new int[] { 0, 0 }, lowerKind = new int[] { 1, 1 }, upperKind = new int[] { 3, 3 })] [Argument(ArgumentAttribute.Intent.None)] double[] inpMLE,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpReaders,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpTreatments,
        [Argument(ArgumentAttribute.Intent.None)] ref int inpCases,
        [Argument(ArgumentAttribute.Intent.None)] ref bool inpDebug,
        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Argument(ArgumentAttribute.Intent.None)] FortranVariableDescriptor psvDescriptor,
        [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Argument(ArgumentAttribute.Intent.None)] FortranVariableDescriptor mleDescriptor) {
        // The start subscript of dimension 1 serves as the base position into each flat input
        // array. Every read below is offset from it.
        int psvPosition = psvDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int mlePosition = mleDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        // The input is read as a dense block whose innermost dimension has inpTreatments entries
        // and whose middle one has inpReaders entries. With 2 treatments and 3 readers, element
        // (i=1, j=2, k=1) comes from position + 1*6 + 2*2 + 1, that is position + 11.
        int treatmentStride = inpTreatments;
        int readerStride = inpReaders * treatmentStride;

            // conversions

            MRMC_ANOVA.MRMC_ANOVA.Cases = inpCases;
            MRMC_ANOVA.MRMC_ANOVA.Readers = inpReaders;
            MRMC_ANOVA.MRMC_ANOVA.Treatments = inpTreatments;
            // AllocateArrays comes after the three counts are stored. The PSV and MLE arrays and
            // their descriptors are read only after it, so the copies target whatever layout
            // exists once allocation has run.
            MRMC_ANOVA.MRMC_ANOVA.AllocateArrays();

            // copy inpPSV to PSV

            double[] PSV = MRMC_ANOVA.MRMC_ANOVA.PSV;
            FortranVariableDescriptor _FVD_for_PSV = MRMC_ANOVA.MRMC_ANOVA._FVD_for_PSV;
            // On the module side, the offset, per-dimension factors and sizes are all taken from
            // its own descriptor. The loops therefore walk the module array's extents, not the
            // input counts.
            int psvOffset = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int psvStride1 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int psvStride2 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int psvStride3 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Factors, 3);
            int psvExtent1 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
            int psvExtent2 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Sizes, 2);
            int psvExtent3 = _FVD_for_PSV.GetInfo(FortranVariableDescriptor.Request.Sizes, 3);
            // Dimension 1 is the innermost loop, so input reads move through contiguous memory.
            // Each target element is placed using the module's factors.
            for (int k = 0; k < psvExtent3; k++) {
                for (int j = 0; j < psvExtent2; j++) {
                    for (int i = 0; i < psvExtent1; i++) {
                        PSV[psvOffset + k * psvStride3 + j * psvStride2 + i * psvStride1] = inpPSV[psvPosition + k * readerStride + j * treatmentStride + i];
                    }
                }
            }

            // copy inpMLE to MLE

            double[] MLE = MRMC_ANOVA.MRMC_ANOVA.MLE;
            FortranVariableDescriptor _FVD_for_MLE = MRMC_ANOVA.MRMC_ANOVA._FVD_for_MLE;
            int mleOffset = _FVD_for_MLE.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int mleStride1 = _FVD_for_MLE.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            int mleStride2 = _FVD_for_MLE.GetInfo(FortranVariableDescriptor.Request.Factors, 2);
            int mleExtent1 = _FVD_for_MLE.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
            int mleExtent2 = _FVD_for_MLE.GetInfo(FortranVariableDescriptor.Request.Sizes, 2);
            for (int j = 0; j < mleExtent2; j++) {
                for (int i = 0; i < mleExtent1; i++) {
                    // MLE is read with the same treatment stride as the middle PSV dimension, so
                    // each of its rows is inpTreatments long in the input.
                    MLE[mleOffset + j * mleStride2 + i * mleStride1] = inpMLE[mlePosition + j * treatmentStride + i];
                }
            }
            // The output step follows the computation, and both work only on the module arrays
            // filled above.
            ComputeANOVA.Run();
            ixvenix.OutputANOVAtxt.Run();
    }

    #endregion
}
