/*
 * Data-free marker for fields, methods and parameters; only its presence can be detected.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Field
                    | AttributeTargets.Method
                    | AttributeTargets.Parameter)]
    public class PointerAttribute : Attribute
    {
        public PointerAttribute()
        {
        }
    }
}
