/*
 * Exception type identical in shape to System.Exception; its constructors forward no message, a
 * message, or message and inner exception.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
    public class jwe1395i_s : Exception
    {
        public jwe1395i_s()
            : base()
        {
        }

        public jwe1395i_s(string message)
            : base(message)
        {
        }

        public jwe1395i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
