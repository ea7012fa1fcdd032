/*
 * Attribute for classes, methods and constructors that records either a procedure's identity and
 * result type or four boolean traits, depending on the constructor used. No constructor sets both
 * groups, and only one instance is allowed per target, so a target carries one group. Fields
 * outside that group keep their defaults: null strings, false flags, 0 numbers, and 0 for Kind and
 * Declared, which matches no enum member. HasExplicitInterface can be added to any form as a named
 * argument.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class
                    | AttributeTargets.Method
                    | AttributeTargets.Constructor)]
    public class ProcedureAttribute : Attribute
    {

        public enum ProcedureKind
        {
            Subroutine         = 1,
            Function           = 2,
            Unknown            = 3
        }

        public enum ProcedureDeclared
        {
            Intrinsic = 1,
            External  = 2,
            None      = 3
        }

        private string name;
        private ProcedureKind kind;
        private ProcedureDeclared declared;
        private bool ampersand;
        private byte type;
        private int typelength;
        private string typename;
        private bool iselemental;
        private bool ispure;
        private bool isrecursive;
        private bool isoverridable;

        /// <summary>
        /// Leaves all four trait flags false.
        /// </summary>
        public ProcedureAttribute(string name, 
            ProcedureKind kind,
            ProcedureDeclared declared,
            bool ampersand,
            byte type,
            int typelength,
            string typename)
        {
            this.name = name;
            this.kind = kind;
            this.declared = declared;
            this.ampersand = ampersand;
            this.type = type;
            this.typelength = typelength;
            this.typename = typename;
        }

        /// <summary>
        /// Name and TypeName stay null, and Type, TypeLength, Kind and Declared stay 0.
        /// </summary>
        public ProcedureAttribute(
            bool iselemental,
            bool ispure,
            bool isrecursive,
            bool isoverridable)
        {
            this.iselemental   = iselemental;
            this.ispure        = ispure;
            this.isrecursive   = isrecursive;
            this.isoverridable = isoverridable;
        }

        /// <summary>
        /// Every property keeps its default; only HasExplicitInterface can be set, as a named
        /// argument.
        /// </summary>
        public ProcedureAttribute() { }

        /// <summary>
        /// Set by name in attribute syntax on procedures whose interface is explicit.
        /// </summary>
        public bool HasExplicitInterface;

        public string  Name
        {
            get { return name; }
        }

        public ProcedureKind Kind
        {
            get { return kind; }
        }

        public ProcedureDeclared Declared
        {
            get { return declared; }
        }

        public bool Ampersand
        {
            get { return ampersand; }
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

        public bool IsElemental
        {
            get { return iselemental; }
        }

        public bool IsPure
        {
            get { return ispure; }
        }

        public bool IsRecursive
        {
            get { return isrecursive; }
        }

        public bool IsOverridable
        {
            get { return isoverridable; }
        }
    }

}
