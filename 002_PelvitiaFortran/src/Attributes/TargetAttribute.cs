/*
 * Data-free marker for fields and parameters; unlike PointerAttribute, it cannot be placed on
 * methods.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Field
                    | AttributeTargets.Parameter)]
    public class TargetAttribute : Attribute
    {
        public TargetAttribute()
        {
        }
    }
}
