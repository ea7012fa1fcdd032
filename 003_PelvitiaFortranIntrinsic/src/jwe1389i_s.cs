/*
 * Exception type with no state of its own; each constructor passes its arguments unchanged to the
 * System.Exception base.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
    public class jwe1389i_s : Exception
    {
        public jwe1389i_s()
            : base()
        {
        }

        public jwe1389i_s(string message)
            : base(message)
        {
        }

        public jwe1389i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
