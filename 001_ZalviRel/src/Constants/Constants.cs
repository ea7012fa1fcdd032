using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Access = Pelvitia.Fortran.Attributes.ClassAttribute.Accessibility;
using FortranType = Pelvitia.Fortran.Attributes.OriginalTypeAttribute.FortranType;

namespace Constants
{
    /// <summary>
    /// Program-wide constants. Only the names the program reads are held here; character values
    /// are fixed-length blank-padded Fortran buffers.
    /// </summary>
    [Class(ClassKind.Module, Access.Public)]
    public sealed class Constants
    {
        /// <summary>
        /// Pseudovalues are normalized unless the start sets otherwise.
        /// </summary>
        public static bool normalizePseudo = true;

        [OriginalType(FortranType.Character, 4)] public static readonly byte[] VersionNumber = Character.GetBytes("1.0 ");
        [OriginalType(FortranType.Character, 7)] public static readonly byte[] Suffix = Character.GetBytes("       ");
        [OriginalType(FortranType.Character, 29)] public static readonly byte[] USER_GUIDE_NAME = Character.GetBytes("MRMC_ANOVA_Users_Guide_v1.pdf");

        /// <summary>
        /// The file name a run starts with; a command line that names no file leaves it unchanged.
        /// </summary>
        [OriginalType(FortranType.Character, 80)] public static readonly byte[] DEFAULT_CHAR_80 = Character.GetBytes(new string(' ', 80));
    }
}
