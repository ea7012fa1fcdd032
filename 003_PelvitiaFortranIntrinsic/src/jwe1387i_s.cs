/*
 * Exception type adding nothing to System.Exception; its three constructors pass no message, a
 * message, or message plus inner exception.
 */
using System;
namespace Pelvitia.Fortran.Intrinsic
{
    public class jwe1387i_s : Exception
    {
        public jwe1387i_s()
            : base()
        {
        }

        public jwe1387i_s(string message)
            : base(message)
        {
        }

        public jwe1387i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
