/*
 * Attribute for fields, methods and parameters that records an array shape and a dimension count,
 * both fixed by the constructor. It also holds four integer arrays of lower and upper values and
 * their kinds, which are set afterwards through property setters.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Field
                    | AttributeTargets.Method
                    | AttributeTargets.Parameter)]
    public class ArrayAttribute: Attribute
    {

        public enum ArrayShape
        {
            Explicitshape = 1,
            Deferredshape = 2,
            Assumedsize   = 3,
            Assumedshape  = 4
        }

        public enum ULKind
        {
            Constant   = 1,
            Omitted    = 2,
            Expression = 3
        }

        private ArrayShape Shape;
        private Int32 DimensionNum;

        private Int32[] LowerKind;
        private Int32[] UpperKind;
        private Int32[] Lower;
        private Int32[] Upper;

        /// <summary>
        /// The four arrays stay null unless assigned, for example as named arguments in attribute
        /// syntax. Nothing checks their lengths against the dimension count.
        /// </summary>
        public ArrayAttribute(ArrayShape shape, Int32 dimensionnum)
        {
            this.Shape = shape;
            this.DimensionNum = dimensionnum;
        }

        public ArrayShape shape
        {
            get { return Shape; }
        }
        public Int32 dimensionNum
        {
            get { return DimensionNum; }
        }
        public Int32[] lower
        {
            get { return Lower; }
            set { Lower = value; }
        }
        public Int32[] upper
        {
            get { return Upper; }
            set { Upper = value; }
        }
        public Int32[] lowerKind
        {
            get { return LowerKind; }
            set { LowerKind = value; }
        }
        public Int32[] upperKind
        {
            get { return UpperKind; }
            set { UpperKind = value; }
        }
    }
}
