/*
 * Writes the p-value that ends an F-test line, closing the unit-16 record its caller left open. A
 * value of at least about 0.0001 is written as it is. A smaller value is replaced by that floor
 * and written with a different precompiled format.
 */
using System.Text;
using System.Runtime.CompilerServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
namespace ixvenix
{
    [Pelvitia.Fortran.Attributes.ClassAttribute((Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind)2)]
    public  sealed class WritePVal
    {
        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]
        public static void Run([Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)1)] ref double PVal)
        {
            double shownValue;
            // advance stays null in both branches, so each write advances and ends the caller's
            // record.
            byte[] advance = default;
            // For example, 0.0432 takes this branch and is printed as it is, while 0.00002 takes
            // the other branch.
            if (PVal>= 9.999999747378752E-05)
            {
                int ioStatus = default;
                long ioHandle = default, ioPosition = default, ioLength = default;
                object unit = 16;
                byte[] format = Character.GetBytes("");
                FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 756, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 8);
                shownValue = PVal;
                FormattedSequential.jwe_isfm(96, 10, false, ref shownValue, 0L, 0L, 8, ref ioStatus, ref ioPosition, ref ioLength);
                FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
            }
            else
            {
                int ioStatus = default;
                long ioHandle = default, ioPosition = default, ioLength = default;
                object unit = 16;
                byte[] format = Character.GetBytes("");
                FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 758, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 12);
                // The printed figure is never below the floor, whatever PVal holds. This branch
                // also uses a 12-byte format instead of 8 bytes.
                shownValue = 9.999999747378752E-05;
                FormattedSequential.jwe_isfm(96, 10, false, ref shownValue, 0L, 0L, 8, ref ioStatus, ref ioPosition, ref ioLength);
                FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
            }
        }

        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]
        public  WritePVal()
        {
        }
     }
}
