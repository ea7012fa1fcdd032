using System.Runtime.CompilerServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.Intrinsic.Generic;
using Pelvitia.Fortran.Intrinsic.Overload;
namespace ixvenix
{
    public  sealed partial class OutputANOVAtxt
    {
        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]
        public  OutputANOVAtxt()
        {
        }
     }
}
