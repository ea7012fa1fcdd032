/*
 * Class attribute that records a name, an integer order, an only flag and three arrays. It can be
 * repeated on one class because AllowMultiple is true. Order is just a stored number, and nothing
 * here sorts the instances by it.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class UseAttribute : Attribute
    {
        private string   name;
        private int      order;

        private bool     isonly;
        private byte[]   OPERATOR;
        private string[] localname;
        private string[] usename;

        /// <summary>
        /// The three arrays are kept by reference without comparing their lengths.
        /// </summary>
        public UseAttribute(
            string   name,
            int      order,
            bool     isonly,
            byte[]   OPERATOR,
            string[] localname,
            string[] usename)
        {
            this.name      = name;
            this.order     = order;
            this.isonly    = isonly;
            this.OPERATOR  = OPERATOR;
            this.localname = localname;
            this.usename   = usename;
        }

        /// <summary>
        /// Name-only form: Order stays 0, IsOnly stays false, and the three arrays stay null.
        /// </summary>
        public UseAttribute(string name)
        {
            this.name = name;
        }

        public string   Name
        {
            get { return name; }
        }
        public int      Order
        {
            get { return order; }
        }
        public bool     IsOnly
        {
            get { return isonly;}
        }
        public byte[]  Operator
        {
            get { return OPERATOR; }
        }
        public string[] LocalName
        {
            get { return localname; }
        }
        public string[] UseName
        {
            get { return usename; }
        }
    }
}
