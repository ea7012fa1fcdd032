/*
 * Declares P/Invoke bindings to native routines: distribution functions in DCDFLIB.dll, the
 * categorizer, and the CBM190A, PROPR190 and RSCR190A fitting routines. Every binding uses cdecl
 * and an exact entry-point name. Scalars are passed by ref so the native side receives an address.
 * Arrays go as pointers to their first element, so callers must size them for whatever the native
 * code writes. A missing DLL shows up only when one of its methods is first called.
 */
using System.Runtime.InteropServices;

/// <summary>
/// Holds no state; every member is a static extern.
/// </summary>
internal class Module
{
    /// <summary>
    /// The three DCDFLIB bindings share one layout: an integer which selector, p and q, the
    /// statistic, one or two degrees-of-freedom values, then status and bound.
    /// </summary>
    [DllImport("DCDFLIB.dll", EntryPoint = "CDFCHI_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ComputeANOVA__CDFCHI_(ref int which, ref double p, ref double q, ref double x, ref double df, ref int istatus, ref double bound);

    [DllImport("DCDFLIB.dll", EntryPoint = "CDFT_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ComputeANOVA__CDFT_(ref int which, ref double p, ref double q, ref double t, ref double df, ref int istatus, ref double bound);

    [DllImport("DCDFLIB.dll", EntryPoint = "CDFF_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void ComputeANOVA__CDFF_(ref int which, ref double p, ref double q, ref double f, ref double dfn, ref double dfd, ref int istatus, ref double bound);

    /// <summary>
    /// Binds the same Categorize_ export, with the same signature, as
    /// CategorizeContinuousData__Categorize_; CategorizeData calls that other declaration.
    /// </summary>
    [DllImport("categorizer.dll", EntryPoint = "Categorize_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void GetPseudovalues__Categorize_(double[] CaseDataVector, ref int positivityFlag, ref int numCases, ref int numNormal, ref int numAbnormal, ref int maxCategories, ref int idebug, ref int numCategories, double[] CaseCatVector);

    [DllImport("CBM190A.DLL", EntryPoint = "CBM_MRMC_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void JACKKNIFE__CBM_MRMC_(double[] NoiseVector, double[] SignalVector, int[] CategoryNames, ref int NumCategories, ref int NumThresholds, ref double NumNormalCases, ref double NumAbnormalCases, ref int AnyInside, ref double mu, ref double alpha, ref double area, double[] Cutpoints, ref double sens, ref double spec, double[] PlotROCCurve, double[] PlotROCPoints, ref int RetCode, ref int iDebug);

    /// <summary>
    /// Its entry name is lower-case, and ExactSpelling requires it to match the export exactly.
    /// </summary>
    [DllImport("PROPR190.DLL", EntryPoint = "proproc_mrmc_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void JACKKNIFE__proproc_mrmc_(ref double real_mn, ref double real_ms, ref int num_categ, double[] real_catn_in, double[] real_cats_in, ref int idebug, ref double d_a_par, ref double c_par, ref double auc, ref double sensitivity, ref double specificity, double[] vc_cutoffs, double[] CurvePoints, double[] TheorROC, ref int pa_type, ref double pa_low_bound, ref double pa_high_bound, ref double partial_area, ref int ierror);

    /// <summary>
    /// Matches CBM_MRMC_ through the two case counts, then takes A and B where CBM_MRMC_ takes
    /// AnyInside, mu and alpha.
    /// </summary>
    [DllImport("RSCR190A.DLL", EntryPoint = "RSCORE_MRMC_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void JACKKNIFE__RSCORE_MRMC_(double[] NoiseVector, double[] SignalVector, int[] CategoryNames, ref int NumCategories, ref int NumThresholds, ref double NumNormalCases, ref double NumAbnormalCases, ref double A, ref double B, ref double area_arg, double[] Cutpoints_arg, ref double sens, ref double spec, double[] PlotROCCurve, double[] PlotROCPoints, ref int ReturnCode, ref int iDebug);

    /// <summary>
    /// CategorizeData passes Ratings as CaseCatVector and 400 as maxCategories.
    /// </summary>
    [DllImport("categorizer.dll", EntryPoint = "Categorize_", ExactSpelling = true, CharSet = CharSet.Ansi, CallingConvention = CallingConvention.Cdecl)]
    public static extern void CategorizeContinuousData__Categorize_(double[] CaseDataVector, ref int positivityFlag, ref int numCases, ref int numNormal, ref int numAbnormal, ref int maxCategories, ref int idebug, ref int numCategories, double[] CaseCatVector);
}
