using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Anova = MRMC_ANOVA.MRMC_ANOVA;

/// <summary>
/// Dorfman-Berbaum-Metz analysis of the pseudovalues Anova.PSV(i,j,k) (treatment i, reader j,
/// case k), with Hillis's (2007) error term and denominator degrees of freedom for random readers
/// and cases. Results are left in MRMC_ANOVA for OutputANOVAtxt.
/// </summary>
[Class(ClassKind.Module)]
public sealed partial class ComputeANOVA {
    /// <summary>
    /// Names for the descriptor queries that the Element overloads combine into a flat array
    /// position: start subscript, per-dimension lower bound, and per-dimension stride.
    /// </summary>
    private const FortranVariableDescriptor.Request BaseIndex = FortranVariableDescriptor.Request.StartSubscript;
    private const FortranVariableDescriptor.Request LowerBound = FortranVariableDescriptor.Request.Lowers;
    private const FortranVariableDescriptor.Request Stride = FortranVariableDescriptor.Request.Factors;

    [Procedure(false, false, false, true)]
    public ComputeANOVA() { }

    /// <summary>
    /// Computes the ANOVA tables and variance components, then the analyses whose flags are set.
    /// Needs at least two treatments; the random-reader analyses need two readers.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void Run() {
        // Sizes and pseudovalues come from shared MRMC_ANOVA state, so PSV and its descriptor must
        // be filled before Run is called.
        int t = Anova.Treatments, r = Anova.Readers, c = Anova.Cases;
        double[] Y = Anova.PSV;
        FortranVariableDescriptor Yd = Anova._FVD_for_PSV;
        // Flat column-major buffers: cell (i,k) sits at (i-1)+(k-1)*t, so with t=2 the cell (2,3)
        // is at index 5. Fresh zeroed arrays on each call are needed because the loops below only
        // add into them.
        double[] caseTC = new double[t * c];   // mean over readers, (i,k)
        double[] caseRC = new double[r * c];   // mean over treatments, (j,k)
        double[] readerMean = new double[r];
        double[] caseMean = new double[c];
        double grand = 0, dev;

        // means
        for (int i = 1; i <= t; i++) {
            for (int j = 1; j <= r; j++) {
                double sum = 0;
                // Adding y/r across the reader loop leaves the reader-averaged mean in caseTC.
                // Adding y/t across the treatment loop leaves the treatment-averaged mean in
                // caseRC.
                for (int k = 1; k <= c; k++) {
                    double y = Y[Element(Yd, i, j, k)];
                    sum += y;
                    caseTC[(i - 1) + (k - 1) * t] += y / r;
                    caseRC[(j - 1) + (k - 1) * r] += y / t;
                }
                Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] = sum / c;
            }
        }
        // The grand mean is built as the mean of the treatment means. In this balanced layout that
        // equals the mean of every pseudovalue.
        for (int i = 1; i <= t; i++) {
            double sum = 0;
            for (int j = 1; j <= r; j++) sum += Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)];
            Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)] = sum / r;
            grand += sum / r / t;
        }
        // Reader and case means are taken from the already averaged tables rather than from PSV
        // again. The balanced design makes the two routes give the same result.
        for (int j = 1; j <= r; j++) {
            for (int i = 1; i <= t; i++) readerMean[j - 1] += Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] / t;
        }
        for (int k = 1; k <= c; k++) {
            for (int j = 1; j <= r; j++) caseMean[k - 1] += caseRC[(j - 1) + (k - 1) * r] / r;
        }

        // treatment x reader x case sums of squares
        double ssT = 0, ssR = 0, ssC = 0, ssTR = 0, ssTC = 0, ssRC = 0, ssTRC = 0;
        // These are squared deviations of cell means only. The multipliers that turn them into
        // sums of squares are applied after the loops.
        for (int i = 1; i <= t; i++) {
            double mi = Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)];
            ssT += (mi - grand) * (mi - grand);
            for (int j = 1; j <= r; j++) {
                // The interaction residual removes both main effects and adds the grand mean back.
                // For example, TR=0.80, treatment mean 0.75, reader mean 0.70 and grand mean 0.72
                // give 0.80-0.75-0.70+0.72=0.07.
                dev = Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - mi - readerMean[j - 1] + grand;
                ssTR += dev * dev;
            }
            for (int k = 1; k <= c; k++) {
                dev = caseTC[(i - 1) + (k - 1) * t] - mi - caseMean[k - 1] + grand;
                ssTC += dev * dev;
            }
        }
        for (int j = 1; j <= r; j++) {
            ssR += (readerMean[j - 1] - grand) * (readerMean[j - 1] - grand);
            for (int k = 1; k <= c; k++) {
                dev = caseRC[(j - 1) + (k - 1) * r] - readerMean[j - 1] - caseMean[k - 1] + grand;
                ssRC += dev * dev;
            }
        }
        for (int k = 1; k <= c; k++) ssC += (caseMean[k - 1] - grand) * (caseMean[k - 1] - grand);
        for (int i = 1; i <= t; i++) {
            for (int j = 1; j <= r; j++) {
                for (int k = 1; k <= c; k++) {
                    // The three-way residual subtracts the three two-way means, adds back the
                    // three one-way means and subtracts the grand mean.
                    dev = Y[Element(Yd, i, j, k)] - Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)]
                        - caseTC[(i - 1) + (k - 1) * t] - caseRC[(j - 1) + (k - 1) * r]
                        + Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)] + readerMean[j - 1] + caseMean[k - 1] - grand;
                    ssTRC += dev * dev;
                }
            }
        }
        // Each sum is scaled by the number of observations behind each mean. With t=2, r=4 and
        // c=100, SST is 400 times ssT and SSTR is 100 times ssTR.
        Anova.SST = r * c * ssT;
        Anova.SSR = t * c * ssR;
        Anova.SSC = t * r * ssC;
        Anova.SSTR = c * ssTR;
        Anova.SSTC = r * ssTC;
        Anova.SSRC = t * ssRC;
        Anova.SSTRC = ssTRC;
        // When a degree-of-freedom count is zero, as with r=1 for MSR and MSTR, MeanSquare yields
        // 0 instead of dividing.
        Anova.MST = MeanSquare(Anova.SST, t - 1);
        Anova.MSR = MeanSquare(Anova.SSR, r - 1);
        Anova.MSC = MeanSquare(Anova.SSC, c - 1);
        Anova.MSTR = MeanSquare(Anova.SSTR, (t - 1) * (r - 1));
        Anova.MSTC = MeanSquare(Anova.SSTC, (t - 1) * (c - 1));
        Anova.MSRC = MeanSquare(Anova.SSRC, (r - 1) * (c - 1));
        Anova.MSTRC = MeanSquare(Anova.SSTRC, (t - 1) * (r - 1) * (c - 1));

        // reader x case ANOVA of each treatment
        for (int i = 1; i <= t; i++) {
            // A separate reader-by-case decomposition within treatment i feeds only the
            // single-treatment intervals. The same mean tables are reused, with the treatment mean
            // taking the place of the grand mean.
            double mi = Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)];
            double sR = 0, sC = 0, sRC = 0;
            for (int j = 1; j <= r; j++) {
                dev = Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - mi;
                sR += dev * dev;
            }
            for (int k = 1; k <= c; k++) {
                dev = caseTC[(i - 1) + (k - 1) * t] - mi;
                sC += dev * dev;
                for (int j = 1; j <= r; j++) {
                    dev = Y[Element(Yd, i, j, k)] - Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - caseTC[(i - 1) + (k - 1) * t] + mi;
                    sRC += dev * dev;
                }
            }
            // Scaling by c and by r restores sums of squares from the mean deviations, in the same
            // way as the full table.
            Anova.TrtMSR[Element(Anova._FVD_for_TrtMSR, i)] = MeanSquare(c * sR, r - 1);
            Anova.TrtMSC[Element(Anova._FVD_for_TrtMSC, i)] = MeanSquare(r * sC, c - 1);
            Anova.TrtMSRC[Element(Anova._FVD_for_TrtMSRC, i)] = MeanSquare(sRC, (r - 1) * (c - 1));
        }

        // variance components (DBM), and the OR ones from them (Hillis et al. 2005)
        Anova.VarR = (Anova.MSR - Anova.MSTR - Anova.MSRC + Anova.MSTRC) / (t * c);
        // These are differences of mean squares and are not truncated, so a larger subtracted term
        // gives a negative component.
        Anova.VarC = (Anova.MSC - Anova.MSTC - Anova.MSRC + Anova.MSTRC) / (t * r);
        Anova.VarTR = (Anova.MSTR - Anova.MSTRC) / c;
        Anova.VarTC = (Anova.MSTC - Anova.MSTRC) / r;
        Anova.VarRC = (Anova.MSRC - Anova.MSTRC) / t;
        Anova.VarErr = Anova.MSTRC;
        // The OR fields are written only when this flag is set. Otherwise they keep whatever they
        // held before.
        if (Anova.showORVarComp) {
            Anova.ORVarR = Anova.VarR;
            Anova.ORVarTR = Anova.VarTR;
            Anova.ORCov1 = (Anova.VarC + Anova.VarRC) / c;
            Anova.ORCov2 = (Anova.VarC + Anova.VarTC) / c;
            Anova.ORCov3 = Anova.VarC / c;
            Anova.ORVarErr = (Anova.VarC + Anova.VarTC + Anova.VarRC + Anova.VarErr) / c;
        }

        // The numerator degrees of freedom, t-1, are shared by every F test below, including the
        // per-reader tests.
        double dfNum = t - 1;
        // Analysis 1: random readers and random cases
        if (Anova.doRRRC) {
            // Only the treatment-by-case excess over MSTRC is floored at zero. For example,
            // MSTR=0.02, MSTC=0.05 and MSTRC=0.03 give an error term of 0.04. With t=2 and r=5,
            // the ddf is 0.0016/(0.0004/4)=16.
            double error = Anova.MSTR + Math.Max(Anova.MSTC - Anova.MSTRC, 0.0);
            double ddf = error * error / (Anova.MSTR * Anova.MSTR / ((t - 1) * (r - 1)));
            Analysis(1, error, ddf);
            for (int i = 1; i <= t; i++) {
                double errorI = Anova.TrtMSR[Element(Anova._FVD_for_TrtMSR, i)]
                    + Math.Max(Anova.TrtMSC[Element(Anova._FVD_for_TrtMSC, i)] - Anova.TrtMSRC[Element(Anova._FVD_for_TrtMSRC, i)], 0.0);
                double msR = Anova.TrtMSR[Element(Anova._FVD_for_TrtMSR, i)];
                // The single-treatment version uses the same formula with the per-treatment mean
                // squares and r-1 in place of (t-1)(r-1).
                TreatmentInterval(1, i, errorI, errorI * errorI / (msR * msR / (r - 1)));
            }
        }
        // Analysis 2: fixed readers, random cases
        if (Anova.doFRRC) {
            // With readers fixed, MSTC alone is the error term, on (t-1)(c-1) degrees of freedom.
            // Single-treatment intervals use TrtMSC on c-1.
            Analysis(2, Anova.MSTC, (t - 1) * (c - 1));
            for (int i = 1; i <= t; i++) {
                TreatmentInterval(2, i, Anova.TrtMSC[Element(Anova._FVD_for_TrtMSC, i)], c - 1);
            }
            // treatment x case ANOVA of each reader
            double ddf = (t - 1) * (c - 1);
            // Every reader's test has the same ddf, so one critical value serves all readers.
            double tCrit = TQuantile(ddf);
            for (int j = 1; j <= r; j++) {
                double sT = 0, sTC = 0;
                for (int i = 1; i <= t; i++) {
                    dev = Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - readerMean[j - 1];
                    sT += dev * dev;
                    for (int k = 1; k <= c; k++) {
                        // Within reader j the residual removes the treatment-reader mean and the
                        // case mean over treatments, then adds the reader mean back.
                        dev = Y[Element(Yd, i, j, k)] - Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - caseRC[(j - 1) + (k - 1) * r] + readerMean[j - 1];
                        sTC += dev * dev;
                    }
                }
                double msT = MeanSquare(c * sT, t - 1);
                double msTC = MeanSquare(sTC, (t - 1) * (c - 1));
                double f = msT / msTC;
                // A single reader's treatment mean averages only c cases, so r does not appear in
                // this standard error.
                double se = Math.Sqrt(2.0 * msTC / c);
                Anova.RdrMST[Element(Anova._FVD_for_RdrMST, j)] = msT;
                Anova.RdrMSTC[Element(Anova._FVD_for_RdrMSTC, j)] = msTC;
                Anova.RdrF[Element(Anova._FVD_for_RdrF, j)] = f;
                Anova.RdrP[Element(Anova._FVD_for_RdrP, j)] = FUpperTail(f, dfNum, ddf);
                Anova.RdrDiffSE[Element(Anova._FVD_for_RdrDiffSE, j)] = se;
                // Pairs are numbered in the order (1,2),(1,3),…,(2,3). With t=3 that gives pair
                // 1=(1,2), pair 2=(1,3), pair 3=(2,3), t(t-1)/2 pairs in all.
                int pair = 0;
                for (int i = 1; i < t; i++) {
                    for (int i2 = i + 1; i2 <= t; i2++) {
                        pair++;
                        double diff = Anova.TRMean[Element(Anova._FVD_for_TRMean, i, j)] - Anova.TRMean[Element(Anova._FVD_for_TRMean, i2, j)];
                        // The first subscript of the interval arrays selects the bound: 1 for
                        // lower, 2 for upper.
                        Anova.RdrDiffCI[Element(Anova._FVD_for_RdrDiffCI, 1, pair, j)] = diff - tCrit * se;
                        Anova.RdrDiffCI[Element(Anova._FVD_for_RdrDiffCI, 2, pair, j)] = diff + tCrit * se;
                    }
                }
            }
        }
        // Analysis 3: random readers, fixed cases
        if (Anova.doRRFC) {
            // With cases fixed, MSTR is the error term on (t-1)(r-1) degrees of freedom.
            // Single-treatment intervals use TrtMSR on r-1.
            Analysis(3, Anova.MSTR, (t - 1) * (r - 1));
            for (int i = 1; i <= t; i++) {
                TreatmentInterval(3, i, Anova.TrtMSR[Element(Anova._FVD_for_TrtMSR, i)], r - 1);
            }
        }
    }

    /// <summary>
    /// Part (a) and (b) of one analysis: F = MS(T) / error on t-1 and ddf degrees of freedom, and
    /// the 95% interval of each treatment difference with standard error sqrt(2 error / (r c)).
    /// </summary>
    private static void Analysis(int analysis, double error, double ddf) {
        int t = Anova.Treatments;
        // The error mean square passed in by the caller selects the analysis. All results are
        // stored in the slot numbered by analysis, 1 to 3.
        double f = Anova.MST / error;
        double se = Math.Sqrt(2.0 * error / (Anova.Readers * Anova.Cases));
        double tCrit = TQuantile(ddf);
        Anova.FStat[Element(Anova._FVD_for_FStat, analysis)] = f;
        Anova.DFDenom[Element(Anova._FVD_for_DFDenom, analysis)] = ddf;
        Anova.PValue[Element(Anova._FVD_for_PValue, analysis)] = FUpperTail(f, t - 1, ddf);
        Anova.DiffSE[Element(Anova._FVD_for_DiffSE, analysis)] = se;
        int pair = 0;
        for (int i = 1; i < t; i++) {
            for (int i2 = i + 1; i2 <= t; i2++) {
                pair++;
                // The difference is always the lower-numbered treatment minus the higher-numbered
                // one, so the sign of the interval follows that order.
                double diff = Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)] - Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i2)];
                Anova.DiffCI[Element(Anova._FVD_for_DiffCI, 1, pair, analysis)] = diff - tCrit * se;
                Anova.DiffCI[Element(Anova._FVD_for_DiffCI, 2, pair, analysis)] = diff + tCrit * se;
            }
        }
    }

    /// <summary>
    /// Part (c): the 95% interval of treatment i, standard error sqrt(error / (r c)), on df.
    /// </summary>
    private static void TreatmentInterval(int analysis, int i, double error, double df) {
        // Unlike the difference intervals there is no factor 2, because only one mean is involved.
        double se = Math.Sqrt(error / (Anova.Readers * Anova.Cases));
        double tCrit = TQuantile(df);
        double mean = Anova.TrtMean[Element(Anova._FVD_for_TrtMean, i)];
        Anova.TrtSE[Element(Anova._FVD_for_TrtSE, i, analysis)] = se;
        Anova.TrtDF[Element(Anova._FVD_for_TrtDF, i, analysis)] = df;
        Anova.TrtCI[Element(Anova._FVD_for_TrtCI, 1, i, analysis)] = mean - tCrit * se;
        Anova.TrtCI[Element(Anova._FVD_for_TrtCI, 2, i, analysis)] = mean + tCrit * se;
    }

    private static double MeanSquare(double sumOfSquares, int df) {
        // a source without degrees of freedom (one reader) has no mean square
        return df > 0 ? sumOfSquares / df : 0.0;
    }

    // P(F(dfn, dfd) > f) by CDFF, which = 1
    private static double FUpperTail(double f, double dfn, double dfd) {
        int which = 1, status = 0;
        double p = 0, q = 0, bound = 0;
        // With which=1, CDFF takes f and both degrees of freedom and fills p and q. Only q, the
        // upper tail, is returned; status and bound are dropped.
        Module.ComputeANOVA__CDFF_(ref which, ref p, ref q, ref f, ref dfn, ref dfd, ref status, ref bound);
        return q;
    }

    // upper 2.5% point of t(df) by CDFT, which = 2
    private static double TQuantile(double df) {
        int which = 2, status = 0;
        // With which=2, CDFT solves for t from p=0.975 and q=0.025, so the returned value is the
        // two-sided 95% critical point.
        double q = 0.025, p = 1.0 - q, tValue = 0, bound = 0;
        Module.ComputeANOVA__CDFT_(ref which, ref p, ref q, ref tValue, ref df, ref status, ref bound);
        return tValue;
    }

    private static int Element(FortranVariableDescriptor descriptor, int i) {
        // The flat position is the start subscript plus the offset from the lower bound times the
        // stride. With a start of 0, a lower bound of 1 and a stride of 1, element i maps to i-1.
        return descriptor.GetInfo(BaseIndex, 1) + (i - descriptor.GetInfo(LowerBound, 1)) * descriptor.GetInfo(Stride, 1);
    }

    private static int Element(FortranVariableDescriptor descriptor, int i, int j) {
        // Each extra dimension adds its own lower-bound offset times its stride, so the same
        // descriptor arithmetic serves every array shape used above.
        return Element(descriptor, i) + (j - descriptor.GetInfo(LowerBound, 2)) * descriptor.GetInfo(Stride, 2);
    }

    private static int Element(FortranVariableDescriptor descriptor, int i, int j, int k) {
        return Element(descriptor, i, j) + (k - descriptor.GetInfo(LowerBound, 3)) * descriptor.GetInfo(Stride, 3);
    }
}
