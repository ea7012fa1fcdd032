/*
 * Exception type that adds nothing of its own; each of its three constructors hands its arguments
 * unchanged to System.Exception.
 */
using System;
namespace Pelvitia.Fortran
{
    public class AssumedSizeDimException : Exception
    {
        public AssumedSizeDimException()
            : base()
        {
        }

        public AssumedSizeDimException(string message)
            : base(message)
        {
        }

        public AssumedSizeDimException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
