/*
 * Exception type that only forwards nothing, a message, or a message and inner exception to
 * System.Exception.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
    public class jwe1390i_s : Exception
    {
        public jwe1390i_s()
            : base()
        {
        }

        public jwe1390i_s(string message)
            : base(message)
        {
        }

        public jwe1390i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
