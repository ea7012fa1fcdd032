/*
 * Class attribute holding a raw byte kind, a name, a uint attributes value, and two arrays that
 * give the kind and name of each procedure body. All of these are fixed at construction and
 * exposed read-only.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class)]
    public class InterfaceAttribute : Attribute
    {

        public enum ProcedureKind
        {
            ExternalSubroutine = 1,
            ExternalFunction   = 2,
            ModuleSubroutine   = 3,
            ModuleFunction     = 4
        }
        /// <summary>
        /// Kind is a plain byte, not the nested ProcedureKind enum; that enum types only the
        /// BodyKind entries.
        /// </summary>
        private byte kind;
        private string   name;
        private uint attributes;
        private ProcedureKind[] bodykind;
        private string[] bodyname;

        /// <summary>
        /// BodyKind and BodyName are kept by reference, and nothing checks that they are non-null
        /// or of equal length.
        /// </summary>
        public InterfaceAttribute(byte kind,
                                  string name,
                                  uint attributes,
                                  ProcedureKind[] bodykind,
                                  string[] bodyname)
        {
            this.kind = kind;
            this.name = name;
            this.attributes = attributes;
            this.bodykind = bodykind;
            this.bodyname = bodyname;
        }

        public byte Kind
        {
            get { return kind; }
        }
        public string Name
        {
            get { return name; }
        }
        public uint Attributes
        {
            get { return attributes; }
        }
        public ProcedureKind[] BodyKind
        {
            get { return bodykind; }
        }
        public string[] BodyName
        {
            get { return bodyname; }
        }
    }
}
