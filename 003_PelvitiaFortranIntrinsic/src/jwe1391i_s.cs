/*
 * Exception type with three constructors that hand their arguments straight to System.Exception
 * and add no behavior.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
    public class jwe1391i_s : Exception
    {
        public jwe1391i_s()
            : base()
        {
        }

        public jwe1391i_s(string message)
            : base(message)
        {
        }

        public jwe1391i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
