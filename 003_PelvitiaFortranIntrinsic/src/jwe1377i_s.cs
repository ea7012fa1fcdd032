using System;
namespace Pelvitia.Fortran
{
    /// <summary>
    /// No extra state; all three constructors pass straight through to Exception.
    /// </summary>
    public class jwe1377i_s : Exception
    {
        public jwe1377i_s()
            : base()
        {
        }

        public jwe1377i_s(string message)
            : base(message)
        {
        }

        public jwe1377i_s(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
