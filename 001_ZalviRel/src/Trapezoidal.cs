using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

/// <summary>
/// Area under the observed ROC points by the trapezoidal rule. The points are (FPF, TPF) pairs,
/// ascending from the strictest threshold to (1,1); the curve starts at (0,0).
/// </summary>
[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class TrapezoidalArea
{
    [Procedure(false, false, false, false)]
    public static void Run(double[] dataArray, ref int NO_CAT, ref double TrapArea, FortranVariableDescriptor dataArrayDescriptor)
    {
        int start = dataArrayDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        double x0 = 0, y0 = 0;
        TrapArea = 0;
        for (int j = 1; j <= NO_CAT; j++)
        {
            double x1 = dataArray[start + 2 * j - 2], y1 = dataArray[start + 2 * j - 1];
            TrapArea += (x1 - x0) * (y0 + y1) / 2;
            x0 = x1;
            y0 = y1;
        }
    }

    /// <summary>
    /// The ordinate at the abscissa x on the line through the points, read as (x, y) or, with
    /// swap, as (y, x); the curve starts at (0,0).
    /// </summary>
    internal static double Interpolate(double[] dataArray, int start, int count, double x, bool swap)
    {
        double x0 = 0, y0 = 0;
        for (int j = 1; j <= count; j++)
        {
            double x1 = dataArray[start + 2 * j - (swap ? 1 : 2)], y1 = dataArray[start + 2 * j - (swap ? 2 : 1)];
            if (x <= x1 && x1 > x0)
            {
                return y0 + (y1 - y0) * (x - x0) / (x1 - x0);
            }
            x0 = x1;
            y0 = y1;
        }
        return y0;
    }
}

/// <summary>
/// Sensitivity at the specificity of the analysis options, by linear interpolation between the
/// observed ROC points.
/// </summary>
[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class TrapezoidalSensitivity
{
    [Procedure(false, false, false, false)]
    public static void Run(double[] dataArray, ref int NO_CAT, ref double TrapSens, FortranVariableDescriptor dataArrayDescriptor)
    {
        TrapSens = TrapezoidalArea.Interpolate(dataArray, dataArrayDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), NO_CAT, 1 - ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity, false);
    }
}

/// <summary>
/// Specificity at the sensitivity of the analysis options, by linear interpolation between the
/// observed ROC points.
/// </summary>
[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class TrapezoidalSpecificity
{
    [Procedure(false, false, false, false)]
    public static void Run(double[] dataArray, ref int NO_CAT, ref double TrapSpec, FortranVariableDescriptor dataArrayDescriptor)
    {
        TrapSpec = 1 - TrapezoidalArea.Interpolate(dataArray, dataArrayDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), NO_CAT, ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity, true);
    }
}
