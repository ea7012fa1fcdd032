/*
 * Exception type with no added state or behavior; its three constructors only forward nothing, a
 * message, or a message and inner exception to System.Exception.
 */
using System;
namespace Pelvitia.Fortran
{
    public class DimOutOfRangeException : Exception
    {
        public DimOutOfRangeException()
            : base()
        {
        }

        public DimOutOfRangeException(string message)
            : base(message)
        {
        }

        public DimOutOfRangeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
