using System;
namespace Pelvitia.Fortran
{
    /// <summary>
    /// Holds nothing beyond Exception; constructors forward message and inner exception directly.
    /// </summary>
    public class jwe1394i_s : Exception
    {
        public jwe1394i_s()
            : base()
        {
        }

        public jwe1394i_s(string message)
            : base(message)
        {
        }

        public jwe1394i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
