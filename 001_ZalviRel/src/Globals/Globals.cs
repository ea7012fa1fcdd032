/*
 * Holds process-wide state as public static fields of a Fortran-style module: two doubles, several
 * 256-byte character buffers, integers and boolean flags. Nothing here controls access, so any
 * code can read or overwrite the values at any time.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Access = Pelvitia.Fortran.Attributes.ClassAttribute.Accessibility;
using FortranType = Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType;

namespace Globals
{
    [Use("System")]
    [Class(ClassKind.Module, Access.Public)]
    public sealed class Globals
    {
        public static double Specificity;
        public static double Sensitivity;

        /// <summary>
        /// Each character field is a fixed 256-byte array matching its declared Character length of
        /// 256, allocated once when the type is initialized.
        /// </summary>
        [OriginalType(FortranType.Character,256)] public static byte[] inputName = new byte[256];
        [OriginalType(FortranType.Character,256)] public static byte[] pseudoName = new byte[256];
        [OriginalType(FortranType.Character,256)] public static byte[] anovaName = new byte[256];
        [OriginalType(FortranType.Character,256)] public static byte[] pooledName= new byte[256];
        [OriginalType(FortranType.Character,256)] public static byte[] plotName = new byte[256];
        [OriginalType(FortranType.Character,256)] public static byte[] pathName = new byte[256];
        public static bool runANOVA;
        public static int TRT;
        public static int RDR;
        public static int CAS;
        public static int ReaderType;
        public static bool displayMainGUI;
        public static bool expired;
        public static bool recycle;
        /// <summary>
        /// Same fixed 256-byte layout as the other character fields.
        /// </summary>
        [OriginalType(FortranType.Character,256)] public static byte[] defaultDirectory = new byte[256];
        public static int defaultFileType;
    }
}
