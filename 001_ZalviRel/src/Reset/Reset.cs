using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace Reset;

[Class(ClassAttribute.ClassKind.Module)]
public sealed class Reset
{
    /// <summary>
    /// Frees the input, ANOVA and ALMEVIK arrays so that a new data set can be loaded into them.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void ResetArrays()
    {
        MRMC_Input.MRMC_Input.DeallocateInputArrays();
        MRMC_ANOVA.MRMC_ANOVA.DeallocateAnovaArrays();
        MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input.DeallocateMIPLarrays();
    }
}
