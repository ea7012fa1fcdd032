using System;
using Xunit;

/// <summary>
/// The native libraries (stand-ins in stubs/) through the program's own imports in Module.
/// </summary>
public class NativeTests
{
    [Fact]
    public void DistributionsMatchTableValues()
    {
        int which = 1, status = -9;
        double p = 0, q = 0, f = 3, dfn = 2, dfd = 10, bound = 0;
        Module.ComputeANOVA__CDFF_(ref which, ref p, ref q, ref f, ref dfn, ref dfd, ref status, ref bound);
        Assert.Equal(0, status);
        Assert.Equal(0.904633, p, 6);
        Assert.Equal(1 - p, q, 12);

        which = 2; p = 0.975; q = 0.025;
        double t = 0, df = 10;
        Module.ComputeANOVA__CDFT_(ref which, ref p, ref q, ref t, ref df, ref status, ref bound);
        Assert.Equal(0, status);
        Assert.Equal(2.228139, t, 6);
    }

    // normal cases 1 2 2 5, abnormal 3 5 6: runs of one truth state (the tied 5s are both) make
    // the categories, counted from the normal end, which the flag turns round
    [Fact]
    public void CategorizerGroupsRunsOfOneTruthState()
    {
        double[] scores = { 1, 2, 2, 5, 3, 5, 6 };
        foreach (var (flag, expected) in new[] { (0, new double[] { 1, 1, 1, 3, 2, 3, 4 }), (1, new double[] { 4, 4, 4, 2, 3, 2, 1 }) })
        {
            int positivity = flag, cases = 7, normal = 4, abnormal = 3, max = 400, debug = 0, count = 0;
            double[] categories = new double[7];
            Module.CategorizeContinuousData__Categorize_(scores, ref positivity, ref cases, ref normal, ref abnormal, ref max, ref debug, ref count, categories);
            Assert.Equal(4, count);
            Assert.Equal(expected, categories);
        }
    }

    static double Phi(double x)
    {
        // Abramowitz and Stegun 7.1.26 for erf (error below 1.5e-7)
        double z = Math.Abs(x) / Math.Sqrt(2), t = 1 / (1 + 0.3275911 * z);
        double erf = 1 - t * (0.254829592 + t * (-0.284496736 + t * (1.421413741 + t * (-1.453152027 + t * 1.061405429)))) * Math.Exp(-z * z);
        return 0.5 * (1 + Math.Sign(x) * erf);
    }

    static int Rscore(double[] normal, double[] abnormal, out double a, out double b, out double area)
    {
        int categories = normal.Length, thresholds = categories - 1, code = -1, debug = 0;
        double[] f = new double[101], fp = new double[101];
        normal.CopyTo(f, 0);
        abnormal.CopyTo(fp, 0);
        double nn = 0, na = 0, sens = -1, spec = 0.9;
        foreach (double n in normal) nn += n;
        foreach (double n in abnormal) na += n;
        a = b = area = 0;
        Module.JACKKNIFE__RSCORE_MRMC_(f, fp, new int[101], ref categories, ref thresholds, ref nn, ref na, ref a, ref b, ref area, new double[101], ref sens, ref spec, new double[400], new double[202], ref code, ref debug);
        return code;
    }

    // binormal a = 1.2, b = 0.8: the expected frequencies over four cutpoints give back the model
    [Fact]
    public void RscoreFitsAKnownBinormalModelAndRefusesADegenerateTable()
    {
        double[] cut = { double.NegativeInfinity, -0.5, 0.2, 0.8, 1.5, double.PositiveInfinity };
        double[] normal = new double[5], abnormal = new double[5];
        for (int k = 0; k < 5; k++)
        {
            normal[k] = 500 * (Phi(cut[k + 1]) - Phi(cut[k]));
            abnormal[k] = 500 * (Phi(0.8 * cut[k + 1] - 1.2) - Phi(0.8 * cut[k] - 1.2));
        }
        Assert.Equal(0, Rscore(normal, abnormal, out double a, out double b, out double area));
        Assert.Equal(1.2, a, 2);
        Assert.Equal(0.8, b, 2);
        Assert.Equal(Phi(1.2 / Math.Sqrt(1 + 0.64)), area, 3);

        Assert.NotEqual(0, Rscore(new double[] { 20, 0, 0 }, new double[] { 20, 0, 0 }, out a, out b, out area));
    }
}
