/*
 * Attribute for fields, methods and parameters that records a FortranType and an integer length,
 * both fixed at construction and read back through Ftype and Length.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Field
                    | AttributeTargets.Method
                    | AttributeTargets.Parameter)]
    public class OriginalTypeAttribute : Attribute
    {

        public enum FortranType
        {
            Type      = 1,
            Class     = 2,
            Character = 3,
            Integer   = 4,
            Other     = 5
        }


        private FortranType ftype;
        /// <summary>
        /// Stays 0 unless the two-argument constructor supplies a value; no range is enforced, so
        /// negative lengths are stored as given.
        /// </summary>
        private int length = 0;

        public OriginalTypeAttribute(FortranType ftype)
        {
            this.ftype = ftype;
        }

        public OriginalTypeAttribute(FortranType ftype, int length)
        {
            this.ftype = ftype;
            this.length = length;
        }

        public FortranType Ftype
        {
            get { return ftype; }
        }

        public int Length
        {
            get { return length; }
        }

    }
}
