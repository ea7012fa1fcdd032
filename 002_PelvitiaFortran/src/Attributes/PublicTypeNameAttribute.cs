/*
 * Class attribute holding four arrays: public type names, alias type codes as bytes, type lengths,
 * and alias base type names. All four are fixed at construction and returned unchanged by
 * read-only properties.
 */
using System;

namespace Pelvitia.Fortran.Attributes
{

    [AttributeUsage(AttributeTargets.Class)]
    public class PublicTypeNameAttribute : Attribute
    {
        private string[] publictypename;
        private byte[]   aliastype;
        private int[]    typelength;
        private string[] aliasbasetypename;

        /// <summary>
        /// The arrays are kept by reference, and nothing checks that they are non-null or equally
        /// long, so readers must guard any index they share.
        /// </summary>
        public PublicTypeNameAttribute(
            string[] publictypename,
            byte[] aliastype,
            int[] typelength,
            string[] aliasbasetypename)
        {
            this.publictypename = publictypename;
            this.aliastype = aliastype;
            this.typelength = typelength;
            this.aliasbasetypename = aliasbasetypename;
        }

        public string[] PublicTypeName
        {
            get { return publictypename; }
        }
        public byte[] AliasType
        {
            get { return aliastype; }
        }
        public int[] TypeLength
        {
            get { return typelength; }
        }
        public string[] AliasBaseTypeName
        {
            get { return aliasbasetypename; }
        }
    }
}
