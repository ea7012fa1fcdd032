/*
 * Names five floating-point classes, each with a fixed integer code from 0 to 4.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    public enum __class_fpclassify
    {
        FP_INFINITE = 0,
        FP_NAN = 1,
        FP_ZERO = 2,
        FP_SUBNORMAL = 3,
        FP_NORMAL = 4
    }
}
