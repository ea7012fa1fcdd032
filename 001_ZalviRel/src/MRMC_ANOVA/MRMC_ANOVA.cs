using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Access = Pelvitia.Fortran.Attributes.ClassAttribute.Accessibility;

namespace MRMC_ANOVA
{
    /// <summary>
    /// Shared state of the analysis of variance: the options the forms set, the pseudovalues and
    /// estimates ANOVA.Run copies in, and what ComputeANOVA leaves for the report. Arrays are
    /// indexed from 1 through their descriptors, treatment fastest. Pair p runs over the treatment
    /// pairs (1,2), (1,3) ... (1,t), (2,3) ... (t-1,t).
    /// </summary>
    [Class(ClassKind.Module, Access.Public)]
    public sealed class MRMC_ANOVA
    {
        // analyses requested: random readers and cases, fixed readers, fixed cases
        public static bool doRRRC;
        public static bool doFRRC;
        public static bool doRRFC;
        // also show the treatment x case ANOVA of each reader, and the OR variance components
        public static bool showTxC;
        public static bool showORVarComp;
        public static bool anovaAllocated;

        public static int Treatments;
        public static int Readers;
        public static int Cases;

        // PSV(Treatments, Readers, Cases), MLE(Treatments, Readers)
        public static double[] PSV;
        public static double[] MLE;

        // pseudovalue means: TrtMean(Treatments), TRMean(Treatments, Readers)
        public static double[] TrtMean;
        public static double[] TRMean;

        // treatment x reader x case ANOVA
        public static double SST, SSR, SSC, SSTR, SSTC, SSRC, SSTRC;
        public static double MST, MSR, MSC, MSTR, MSTC, MSRC, MSTRC;

        // reader x case ANOVA of each treatment: TrtMSR(Treatments) ...
        public static double[] TrtMSR;
        public static double[] TrtMSC;
        public static double[] TrtMSRC;

        // DBM variance components, and the OR ones derived from them
        public static double VarR, VarC, VarTR, VarTC, VarRC, VarErr;
        public static double ORVarR, ORVarTR, ORCov1, ORCov2, ORCov3, ORVarErr;

        // per analysis (1 RRRC, 2 FRRC, 3 RRFC): FStat(3) ..., DiffCI(2, Pairs, 3) with lower
        // and upper limit, TrtSE(Treatments, 3), TrtDF(Treatments, 3), TrtCI(2, Treatments, 3)
        public static double[] FStat;
        public static double[] DFDenom;
        public static double[] PValue;
        public static double[] DiffSE;
        public static double[] DiffCI;
        public static double[] TrtSE;
        public static double[] TrtDF;
        public static double[] TrtCI;

        // treatment x case ANOVA of each reader (Analysis 2, part d): RdrMST(Readers) ...,
        // RdrDiffCI(2, Pairs, Readers)
        public static double[] RdrMST;
        public static double[] RdrMSTC;
        public static double[] RdrF;
        public static double[] RdrP;
        public static double[] RdrDiffSE;
        public static double[] RdrDiffCI;

        public static FortranVariableDescriptor _FVD_for_PSV;
        public static FortranVariableDescriptor _FVD_for_MLE;
        public static FortranVariableDescriptor _FVD_for_TrtMean;
        public static FortranVariableDescriptor _FVD_for_TRMean;
        public static FortranVariableDescriptor _FVD_for_TrtMSR;
        public static FortranVariableDescriptor _FVD_for_TrtMSC;
        public static FortranVariableDescriptor _FVD_for_TrtMSRC;
        public static FortranVariableDescriptor _FVD_for_FStat;
        public static FortranVariableDescriptor _FVD_for_DFDenom;
        public static FortranVariableDescriptor _FVD_for_PValue;
        public static FortranVariableDescriptor _FVD_for_DiffSE;
        public static FortranVariableDescriptor _FVD_for_DiffCI;
        public static FortranVariableDescriptor _FVD_for_TrtSE;
        public static FortranVariableDescriptor _FVD_for_TrtDF;
        public static FortranVariableDescriptor _FVD_for_TrtCI;
        public static FortranVariableDescriptor _FVD_for_RdrMST;
        public static FortranVariableDescriptor _FVD_for_RdrMSTC;
        public static FortranVariableDescriptor _FVD_for_RdrF;
        public static FortranVariableDescriptor _FVD_for_RdrP;
        public static FortranVariableDescriptor _FVD_for_RdrDiffSE;
        public static FortranVariableDescriptor _FVD_for_RdrDiffCI;

        /// <summary>
        /// Allocates every array from Treatments, Readers and Cases. Arrays left from an earlier
        /// run are freed first, so each call starts from fresh arrays.
        /// </summary>
        [Procedure(false, false, false, false)]
        public static void AllocateArrays()
        {
            if (anovaAllocated)
            {
                DeallocateAnovaArrays();
            }
            int t = Math.Max(Treatments, 0);
            int r = Math.Max(Readers, 0);
            int c = Math.Max(Cases, 0);
            int pairs = t * (t - 1) / 2;

            PSV = new double[t * r * c];
            _FVD_for_PSV = new FortranVariableDescriptor(3, 0, 0);
            _FVD_for_PSV.SetInfoDirect(1, Treatments, t, 1, 1, Readers, r, t, 1, Cases, c, t * r);
            MLE = new double[t * r];
            _FVD_for_MLE = Matrix(Treatments, Readers);
            TrtMean = new double[t];
            _FVD_for_TrtMean = Vector(Treatments);
            TRMean = new double[t * r];
            _FVD_for_TRMean = Matrix(Treatments, Readers);
            TrtMSR = new double[t];
            _FVD_for_TrtMSR = Vector(Treatments);
            TrtMSC = new double[t];
            _FVD_for_TrtMSC = Vector(Treatments);
            TrtMSRC = new double[t];
            _FVD_for_TrtMSRC = Vector(Treatments);
            FStat = new double[3];
            _FVD_for_FStat = Vector(3);
            DFDenom = new double[3];
            _FVD_for_DFDenom = Vector(3);
            PValue = new double[3];
            _FVD_for_PValue = Vector(3);
            DiffSE = new double[3];
            _FVD_for_DiffSE = Vector(3);
            DiffCI = new double[2 * pairs * 3];
            _FVD_for_DiffCI = new FortranVariableDescriptor(3, 0, 0);
            _FVD_for_DiffCI.SetInfoDirect(1, 2, 2, 1, 1, pairs, pairs, 2, 1, 3, 3, 2 * pairs);
            TrtSE = new double[t * 3];
            _FVD_for_TrtSE = Matrix(Treatments, 3);
            TrtDF = new double[t * 3];
            _FVD_for_TrtDF = Matrix(Treatments, 3);
            TrtCI = new double[2 * t * 3];
            _FVD_for_TrtCI = new FortranVariableDescriptor(3, 0, 0);
            _FVD_for_TrtCI.SetInfoDirect(1, 2, 2, 1, 1, Treatments, t, 2, 1, 3, 3, 2 * t);
            RdrMST = new double[r];
            _FVD_for_RdrMST = Vector(Readers);
            RdrMSTC = new double[r];
            _FVD_for_RdrMSTC = Vector(Readers);
            RdrF = new double[r];
            _FVD_for_RdrF = Vector(Readers);
            RdrP = new double[r];
            _FVD_for_RdrP = Vector(Readers);
            RdrDiffSE = new double[r];
            _FVD_for_RdrDiffSE = Vector(Readers);
            RdrDiffCI = new double[2 * pairs * r];
            _FVD_for_RdrDiffCI = new FortranVariableDescriptor(3, 0, 0);
            _FVD_for_RdrDiffCI.SetInfoDirect(1, 2, 2, 1, 1, pairs, pairs, 2, 1, Readers, r, 2 * pairs);
            anovaAllocated = true;
        }

        /// <summary>
        /// Frees the arrays; does nothing when none are allocated.
        /// </summary>
        [Procedure(false, false, false, false)]
        public static void DeallocateAnovaArrays()
        {
            if (anovaAllocated)
            {
                PSV = null; MLE = null; TrtMean = null; TRMean = null;
                TrtMSR = null; TrtMSC = null; TrtMSRC = null;
                FStat = null; DFDenom = null; PValue = null; DiffSE = null; DiffCI = null;
                TrtSE = null; TrtDF = null; TrtCI = null;
                RdrMST = null; RdrMSTC = null; RdrF = null; RdrP = null; RdrDiffSE = null; RdrDiffCI = null;
                anovaAllocated = false;
            }
        }

        private static FortranVariableDescriptor Vector(int upper)
        {
            FortranVariableDescriptor descriptor = new FortranVariableDescriptor(1, 0, 0);
            descriptor.SetInfoDirect(1, upper, Math.Max(upper, 0), 1);
            return descriptor;
        }

        private static FortranVariableDescriptor Matrix(int upper1, int upper2)
        {
            FortranVariableDescriptor descriptor = new FortranVariableDescriptor(2, 0, 0);
            descriptor.SetInfoDirect(1, upper1, Math.Max(upper1, 0), 1, 1, upper2, Math.Max(upper2, 0), Math.Max(upper1, 0));
            return descriptor;
        }
    }
}
