/*
 * Class attribute that records one procedure's signature: its name, kind, accessibility, result
 * type data, dimension count and attributes value. Six arrays carry the same kinds of data for its
 * arguments. Every value comes from the single fourteen-parameter constructor and is exposed
 * through a read-only property.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class)]
    public class InterfaceBodyAttribute : Attribute
    {

        /// <summary>
        /// This is a separate type from InterfaceAttribute.ProcedureKind despite identical names
        /// and numbers, so a value passes between the two only through a cast.
        /// </summary>
        public enum ProcedureKind
        {
            ExternalSubroutine = 1,
            ExternalFunction   = 2,
            ModuleSubroutine   = 3,
            ModuleFunction     = 4
        }

        /// <summary>
        /// Uses the same numbering as ClassAttribute.Accessibility but is a distinct type, so
        /// converting between them needs a cast.
        /// </summary>
        public enum ProcedureAccessibility
        {
            Private = 1,
            Public  = 2
        }

        private string               name;
        private ProcedureKind        kind;
        private ProcedureAccessibility accessibility;
        /// <summary>
        /// Type is a raw byte code that travels with TypeLength and TypeName; this class attaches
        /// no meaning to the code itself.
        /// </summary>
        private byte                 type;
        private int                  typelength;
        private string               typename;
        /// <summary>
        /// A signed byte, so it holds -128 to 127, unlike the int dimension count in
        /// ArrayAttribute.
        /// </summary>
        private sbyte                dimensionnum;
        private uint                 attributes;
        /// <summary>
        /// Nothing ties the six argument arrays together: the constructor neither compares their
        /// lengths nor copies them, so code that indexes them in step must check each length
        /// itself.
        /// </summary>
        private string[]             argumentname;
        private byte[]               argumenttype;
        private int[]                argumenttypelength;
        private string[]             argumenttypename;
        private sbyte[]              argumentdimensionnum;
        private uint[]               argumentattributes;

        /// <summary>
        /// Any array argument may be null, since each is stored exactly as passed.
        /// </summary>
        public InterfaceBodyAttribute(string name,
                ProcedureKind kind,
                ProcedureAccessibility accessibility,
                byte type,
                int typelength,
                string typename,
                sbyte dimensionnum,
                uint attributes,
                string[] argumentname,
                byte[] argumenttype,
                int[] argumenttypelength,
                string[] argumenttypename,
                sbyte[] argumentdimensionnum,
                uint[] argumentattributes)
        {
            this.name = name;
            this.kind = kind;
            this.accessibility = accessibility;
            this.type = type;
            this.typelength = typelength;
            this.typename = typename;
            this.dimensionnum = dimensionnum;
            this.attributes = attributes;
            this.argumentname = argumentname;
            this.argumenttype = argumenttype;
            this.argumenttypelength = argumenttypelength;
            this.argumenttypename = argumenttypename;
            this.argumentdimensionnum = argumentdimensionnum;
            this.argumentattributes = argumentattributes;
        }

        public string Name
        {
            get { return name; }
        }
        public ProcedureKind Kind
        {
            get { return kind; }
        }
        public ProcedureAccessibility Accessibility
        {
            get { return accessibility; }
        }
        public byte Type
        {
            get { return type; }
        }

        public int TypeLength
        {
            get { return typelength; }
        }
        public string TypeName
        {
            get { return typename; }
        }
        public sbyte DimensionNum
        {
            get { return dimensionnum; }
        }
        public uint Attributes
        {
            get { return attributes; }
        }
        public string[] ArgumentName
        {
            get { return argumentname; }
        }
        public byte[] ArgumentType
        {
            get { return argumenttype; }
        }
        public int[] ArgumentTypeLength
        {
            get { return argumenttypelength; }
        }
        public string[] ArgumentTypeName
        {
            get { return argumenttypename; }
        }
        public sbyte[] ArgumentDimensionNum
        {
            get { return argumentdimensionnum; }
        }
        public uint[] ArgumentAttributes
        {
            get { return argumentattributes; }
        }

    }


}
