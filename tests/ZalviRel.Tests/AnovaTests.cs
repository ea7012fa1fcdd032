/*
 * Report opens unit 16 on a temporary file, runs the code under test and reads back what it wrote
 * there. The first test compares the static result arrays with sums of squares, F tails and t
 * quantiles worked out here. The second test checks which analysis headings appear for three
 * readers and for one.
 */
using System;
using System.IO;
using Pelvitia.Fortran;
using Xunit;
using Anova = MRMC_ANOVA.MRMC_ANOVA;
using Input = MRMC_Input.MRMC_Input;

/// <summary>
/// Run > ANOVA: ANOVA.Run on made-up pseudovalues (2 treatments, 3 readers, 6 cases) checked
/// against sums of squares from totals and distributions from the incomplete beta function; the
/// report that ExecuteANOVA writes.
/// </summary>
public class AnovaTests
{
    /// <summary>
    /// With T = 2 the treatment term has one degree of freedom, and the only treatment pair is the
    /// one the interval check below uses.
    /// </summary>
    const int T = 2, R = 3, C = 6;

    static double[] Pseudovalues(int readers)
    {
        // Treatment varies fastest, then reader, then case, the same order Y reads. For i = j = k
        // = 1 the sum is 10, which leaves 3 mod 7, so the value is 0.5 + 0.05 + 0.15 = 0.70.
        // Values stay between 0.55 and 0.90.
        double[] y = new double[T * readers * C];
        for (int k = 1; k <= C; k++)
            for (int j = 1; j <= readers; j++)
                for (int i = 1; i <= T; i++)
                    y[(i - 1) + (j - 1) * T + (k - 1) * T * readers] = 0.5 + 0.05 * i + ((i * 5 + j * 3 + k * k + i * j * k) % 7) / 20.0;
        return y;
    }

    static string Report(Action run)
    {
        string path = Path.GetTempFileName();
        byte[] none = null;
        long l1 = 0, l2 = 0, l3 = 0, l4 = 0, l5 = 0, l6 = 0;
        bool b1 = false, b2 = false, b3 = false;
        int status = 0;
        // The unit is opened with REPLACE before the action runs and closed by the second call
        // before the file is read back and deleted.
        Pelvitia.Fortran.IO.OpenClose.jwe_iocf((byte)0, 0, 1, 0, 16, ref status, Character.GetBytes("REPLACE"), none, ref l1, none, Character.GetBytes(path), none, none, none, none, none, none, ref l2, none, none, ref b1, ref l3, ref b2, none, none, ref b3, ref l4, none, none, ref l5, none, none, none, ref l6, none, (byte)104);
        run();
        Pelvitia.Fortran.IO.OpenClose.jwe_iocf(0x2, 0x0, 0x22, 0x0, 0x10, ref status, none, none, ref l1, none, none, none, none, none, none, none, none, ref l2, none, none, ref b1, ref l3, ref b2, none, none, ref b3, ref l4, none, none, ref l5, none, none, none, ref l6, none, 0x68);
        string text = File.ReadAllText(path);
        File.Delete(path);
        return text;
    }

    [Fact]
    public void ThreeAnalysesMatchAnIndependentComputation()
    {
        double[] y = Pseudovalues(R);
        int r = R, t = T, c = C;
        bool debug = false;
        Anova.doRRRC = Anova.doFRRC = Anova.doRRFC = true;
        // Only the result arrays are checked here, so the report text is dropped.
        Report(() => ANOVA.Run(y, new double[T * R], ref r, ref t, ref c, ref debug));

        // sums of squares from the totals
        Func<int, int, int, double> Y = (i, j, k) => y[(i - 1) + (j - 1) * T + (k - 1) * T * R];
        // Each sum of squares takes the squared marginal totals divided by the cells per total,
        // then subtracts cf and every lower-order term. The three-way term is what remains of the
        // raw sum of squares.
        double all = 0, squares = 0, sT = 0, sR = 0, sC = 0, sTR = 0, sTC = 0, sRC = 0;
        double[] trt = new double[T + 1];
        for (int i = 1; i <= T; i++) for (int j = 1; j <= R; j++) for (int k = 1; k <= C; k++) { all += Y(i, j, k); squares += Y(i, j, k) * Y(i, j, k); trt[i] += Y(i, j, k); }
        for (int i = 1; i <= T; i++) sT += trt[i] * trt[i] / (R * C);
        for (int j = 1; j <= R; j++) { double s = 0; for (int i = 1; i <= T; i++) for (int k = 1; k <= C; k++) s += Y(i, j, k); sR += s * s / (T * C); }
        for (int k = 1; k <= C; k++) { double s = 0; for (int i = 1; i <= T; i++) for (int j = 1; j <= R; j++) s += Y(i, j, k); sC += s * s / (T * R); }
        for (int i = 1; i <= T; i++) for (int j = 1; j <= R; j++) { double s = 0; for (int k = 1; k <= C; k++) s += Y(i, j, k); sTR += s * s / C; }
        for (int i = 1; i <= T; i++) for (int k = 1; k <= C; k++) { double s = 0; for (int j = 1; j <= R; j++) s += Y(i, j, k); sTC += s * s / R; }
        for (int j = 1; j <= R; j++) for (int k = 1; k <= C; k++) { double s = 0; for (int i = 1; i <= T; i++) s += Y(i, j, k); sRC += s * s / T; }
        double cf = all * all / (T * R * C);
        double ssT = sT - cf, ssR = sR - cf, ssC = sC - cf;
        double ssTR = sTR - cf - ssT - ssR, ssTC = sTC - cf - ssT - ssC, ssRC = sRC - cf - ssR - ssC;
        double ssTRC = squares - cf - ssT - ssR - ssC - ssTR - ssTC - ssRC;
        double msT = ssT / (T - 1), msTR = ssTR / ((T - 1) * (R - 1)), msTC = ssTC / ((T - 1) * (C - 1)), msTRC = ssTRC / ((T - 1) * (R - 1) * (C - 1));
        // This makes sure the data reach the branch where msTC - msTRC is added, not the clamp to
        // zero.
        Assert.True(msTC > msTRC);

        // Index 0 holds analysis 1, index 1 holds analysis 2 (msTC on 5 df) and index 2 holds
        // analysis 3 (msTR on 2 df).
        double hillis = msTR + Math.Max(msTC - msTRC, 0);
        double[] error = { hillis, msTC, msTR };
        double[] ddf = { hillis * hillis / (msTR * msTR / ((T - 1) * (R - 1))), (T - 1) * (C - 1), (T - 1) * (R - 1) };
        double difference = (trt[1] - trt[2]) / (R * C);
        for (int a = 1; a <= 3; a++)
        {
            // With one numerator df, the p-value is the F(1, df) upper tail. The half-width is the
            // 97.5% t point times sqrt(2·error/(R·C)).
            double f = msT / error[a - 1], df = ddf[a - 1];
            double halfWidth = TQuantile(df) * Math.Sqrt(2 * error[a - 1] / (R * C));
            // In DiffCI the first index is the lower (1) or upper (2) limit and the second is the
            // treatment pair.
            Assert.Equal(f, Anova.FStat[Anova._FVD_for_FStat.GetElementPosition(a)], 8);
            Assert.Equal(df, Anova.DFDenom[Anova._FVD_for_DFDenom.GetElementPosition(a)], 8);
            Assert.Equal(IncompleteBeta(df / 2, 0.5 * (T - 1), df / (df + (T - 1) * f)), Anova.PValue[Anova._FVD_for_PValue.GetElementPosition(a)], 7);
            Assert.Equal(difference - halfWidth, Anova.DiffCI[Anova._FVD_for_DiffCI.GetElementPosition(1, 1, a)], 7);
            Assert.Equal(difference + halfWidth, Anova.DiffCI[Anova._FVD_for_DiffCI.GetElementPosition(2, 1, a)], 7);
        }
    }

    [Fact]
    public void ReportHoldsTheRequestedAnalyses()
    {
        Globals.Globals.runANOVA = true;
        Input.NumberOfTreatments = T;
        Input.NumberOfCases = C;
        foreach (int readers in new[] { R, 1 })
        {
            // The flags are set again on each pass, so the one-reader run also starts with all
            // three analyses requested.
            Anova.doRRRC = Anova.doFRRC = Anova.doRRFC = true;
            Input.NumberOfReaders = readers;
            Input.PseudoValueData = Pseudovalues(readers);
            Input._FVD_for_PseudoValueData = new FortranVariableDescriptor(3, 0, 0);
            Input.Pool_Results = new double[T * readers];
            Input._FVD_for_Pool_Results = new FortranVariableDescriptor(2, 0, 0);
            string report = Report(ExecuteANOVA.Run);
            Assert.Contains("Analysis 2: Fixed Readers and Random Cases", report);
            Assert.Contains("d) Treatment x case ANOVA of each reader", report);
            // one reader leaves only the fixed-reader analysis
            Assert.Equal(readers > 1, report.Contains("Analysis 1: Random Readers and Random Cases"));
            Assert.Equal(readers > 1, report.Contains("Analysis 3: Random Readers and Fixed Cases"));
        }
    }

    // regularized incomplete beta I_x(a, b), Lentz's continued fraction
    static double IncompleteBeta(double a, double b, double x)
    {
        // Above (a+1)/(a+b+2) the fraction converges slowly, so I_x(a,b) = 1 - I_{1-x}(b,a) swaps
        // to the other side.
        if (x > (a + 1) / (a + b + 2)) return 1 - IncompleteBeta(b, a, 1 - x);
        double front = Math.Exp(a * Math.Log(x) + b * Math.Log(1 - x) + LogGamma(a + b) - LogGamma(a) - LogGamma(b)) / a;
        // The leading numerator 1 goes in at i = 0, so f ends one above the fraction, and the
        // return subtracts that one.
        double f = 1, c = 1, d = 0;
        for (int i = 0; i < 300; i++)
        {
            int m = i / 2;
            double num = i == 0 ? 1 : i % 2 == 0 ? m * (b - m) * x / ((a + 2 * m - 1) * (a + 2 * m)) : -(a + m) * (a + b + m) * x / ((a + 2 * m) * (a + 2 * m + 1));
            d = 1 / (1 + num * d);
            c = 1 + num / c;
            f *= c * d;
        }
        return front * (f - 1);
    }

    static double LogGamma(double x)
    {
        double s = 0;
        // ln Γ(x) = ln Γ(x+1) - ln x lifts x to at least 10, where the Stirling series is
        // accurate. For x = 0.5 the loop subtracts the logs of 0.5 through 9.5 and evaluates the
        // series at 10.5.
        for (; x < 10; x++) s -= Math.Log(x);
        return s + (x - 0.5) * Math.Log(x) - x + 0.5 * Math.Log(2 * Math.PI) + 1 / (12 * x) - 1 / (360 * x * x * x) + 1 / (1260 * Math.Pow(x, 5));
    }

    // upper 2.5% point of t(df) by bisection on P(T > t) = I_{df/(df+t^2)}(df/2, 1/2) / 2
    static double TQuantile(double df)
    {
        // The tail falls as t grows, so a tail above 0.025 moves lo up. For df = 5 the result is
        // about 2.571.
        double lo = 0, hi = 1000;
        for (int i = 0; i < 200; i++)
        {
            double mid = (lo + hi) / 2;
            if (IncompleteBeta(df / 2, 0.5, df / (df + mid * mid)) / 2 > 0.025) lo = mid; else hi = mid;
        }
        return lo;
    }
}
