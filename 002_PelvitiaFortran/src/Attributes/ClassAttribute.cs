/*
 * Attribute for classes and structs that records a ClassKind together with optional accessibility,
 * dependency, association and extension data. Each constructor fills only some fields, and the
 * rest keep their defaults: false for the flags, null for the arrays, and 0 for
 * DefaultAccessibility, which matches neither Private nor Public.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
    public class ClassAttribute : Attribute
    {

        public enum ClassKind
        {
            DerivedType = 1,
            ExternalSubroutine = 2,
            ExternalFunction   = 3,
            MainProgram        = 4,
            Module             = 5,
            Common             = 6,
            Equivalence        = 7,
            SavedObject        = 8
        }

        public enum Accessibility
        {
            Private = 1,
            Public  = 2
        }

        private ClassKind kind;
        private Accessibility defaultaccessibility;
        private bool          depend;
        private byte[]        availableassociateoperator;
        private string[]      availableassociatename;
        private bool          extends;

        /// <summary>
        /// Public field with no constructor parameter, so it is set only as a named argument and is
        /// otherwise null.
        /// </summary>
        public String BaseClassName;

        public ClassAttribute(ClassKind kind, bool extends)
        {
            this.kind    = kind;
            this.extends = extends;
        }

        public ClassAttribute(ClassKind kind) : this(kind, false) { }

        /// <summary>
        /// Leaves Extends and Depend false and both association arrays null.
        /// </summary>
        public ClassAttribute(ClassKind kind, Accessibility defaultaccessibility)
        {
            this.kind = kind;
            this.defaultaccessibility = defaultaccessibility;
        }

        /// <summary>
        /// Stores the two association arrays by reference without comparing their lengths. Extends
        /// stays false, so no constructor sets both extension and accessibility data.
        /// </summary>
        public ClassAttribute(ClassKind kind,
            Accessibility defaultaccessibility,
            bool depend,
            byte[] availableassociateoperator,
            string[] availableassociatename)
        {
            this.kind = kind;
            this.defaultaccessibility = defaultaccessibility;
            this.depend = depend;
            this.availableassociateoperator = availableassociateoperator;
            this.availableassociatename = availableassociatename;
        }

        public ClassKind Kind
        {
            get { return kind; }
        }
        public Accessibility DefaultAccessibility
        {
            get { return defaultaccessibility; }
        }
        public bool Depend
        {
            get { return depend; }
        }
        public byte[] AvailableAssociateOperator
        {
            get { return availableassociateoperator; }
        }
        public string[] AvailableAssociateName
        {
            get { return availableassociatename; }
        }
        public bool Extends
        {
            get { return extends; }
        }

    }

}
