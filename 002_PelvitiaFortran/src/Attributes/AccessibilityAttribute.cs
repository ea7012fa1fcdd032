/*
 * Class attribute that holds four arrays given to its constructor and returns each of them
 * unchanged through a read-only property. It can appear at most once per class because
 * AllowMultiple keeps its default.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class)]
    public class AccessibilityAttribute : Attribute
    {
        private byte[]   OPERATOR;
        private string[] name;
        private string[] modulename;
        private bool[]   isprivate;

        /// <summary>
        /// Keeps the array references as passed, without copying them, checking for null or
        /// comparing their lengths.
        /// </summary>
        public AccessibilityAttribute(
            byte[]   OPERATOR,
            string[] name,
            string[] modulename,
            bool[]   isprivate)
        {
            this.OPERATOR   = OPERATOR;
            this.name       = name;
            this.modulename = modulename;
            this.isprivate  = isprivate;
        }

        public byte[]  Operator
        {
            get { return OPERATOR; }
        }
        public string[] Name
        {
            get { return name; }
        }
        public string[] ModuleName
        {
            get { return modulename; }
        }
        public bool[]   IsPrivate
        {
            get { return isprivate;}
        }

    }
}
