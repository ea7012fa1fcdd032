/*
 * Marks a method parameter with one Intent value, which is fixed at construction and read through
 * INTENT. The constructor stores any Intent, including numbers outside the four named members.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Parameter)]
    public class ArgumentAttribute :Attribute
    {
        public enum Intent
        {
            In     = 1,
            Out    = 2,
            InOut  = 3,
            None   = 4
        }

        private Intent intent;
        public ArgumentAttribute(Intent intent)
        {
            this.intent = intent;
        }
        public Intent  INTENT
        {
            get { return intent; }
        }
    }
}
