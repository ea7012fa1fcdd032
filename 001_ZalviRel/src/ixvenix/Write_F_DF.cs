/*
 * Writes the degrees of freedom of an F statistic inside the record its caller left open: "(", the
 * numerator, ",", the denominator, then ")". The format text is assembled at run time, with the
 * field codes that AIF_Format produces from the values placed between literal pieces. When useSatt
 * is set, the denominator goes through FCode and is written as a real. Otherwise both values are
 * rounded and written as integers. The write is non-advancing, so the caller's F value and
 * WritePVal finish the line.
 */
using System.Text;
using System.Runtime.CompilerServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran.IO;
using AIF_Format;
namespace ixvenix
{
    [Pelvitia.Fortran.Attributes.ClassAttribute((Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind)2)]
    public  sealed class Write_F_DF
    {
        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]
        public static void Run([Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)1)] ref double DFnum, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)1)] ref double DFdenom, [Pelvitia.Fortran.Attributes.ArgumentAttribute((Pelvitia.Fortran.Attributes.ArgumentAttribute.Intent)1)] ref bool useSatt)
        {
            int denomOut;
            double denomValue;
            int numOut, denomArg, numArg;
            object unit;
            byte[] advance;
            byte[] openPart, commaPart, closePart;
            byte[] format;
            FortranVariableDescriptor numDesc, denomDesc;
            byte[] numCode, denomCode;
            // The flag only changes how the denominator is coded and written. The numerator is
            // always rounded to a whole number.
            if (useSatt)
            {
                int ioStatus = default;
                long ioHandle = default, ioPosition = default, ioLength = default;
                numDesc = new FortranVariableDescriptor(0, 0, 2);
                // Numeric.Anint rounds to the nearest whole number, halves away from zero: 2.5
                // gives 3 and 4.4 gives 4. The same rounded value is written later, so the code
                // and the item agree.
                numArg = (int)Numeric.Anint(DFnum);
                numCode = global::AIF_Format.AIF_Format.ICode(ref numArg, numDesc);
                // The 5-length descriptor matches the 5 bytes copied from FCode's result. FCode
                // also receives denomArg = 2.
                denomDesc = new FortranVariableDescriptor(0, 0, 5);
                denomArg = 2;
                denomCode = global::AIF_Format.AIF_Format.FCode(ref DFdenom, ref denomArg, denomDesc);
                // The format is 4 literal bytes, a 2-byte numerator code, 4 literal bytes, a
                // 5-byte denominator code and 4 literal bytes: 4 + 2 + 4 + 5 + 4 = 19.
                format = new byte[19];
                openPart = Character.GetBytes("(\"(\"");
                Character.CopyOverlapping(format, 0, 4, openPart, 0, 4);
                Character.CopyOverlapping(format, 4, 2, numCode, 0, 2);
                commaPart = Character.GetBytes("\",\",");
                Character.CopyOverlapping(format, 6, 4, commaPart, 0, 4);
                Character.CopyOverlapping(format, 10, 5, denomCode, 0, 5);
                closePart = Character.GetBytes("\")\")");
                Character.CopyOverlapping(format, 15, 4, closePart, 0, 4);
                unit = 16;
                advance = Character.GetBytes("no");
                // Passes kind 3 with the 19 built bytes, where OutputANOVAtxt passes 0 with its
                // formats. Advance "no" leaves the record open for the F value.
                FormattedSequential.jwe_isfm(32, 1, 0, unit, 3, format, 0, 809, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 19);
                numOut = (int)Numeric.Anint(DFnum);
                FormattedSequential.jwe_isfm(32, 3, false, ref numOut, 0L, 0L, 4, ref ioStatus, ref ioPosition, ref ioLength);
                denomValue = DFdenom;
                // The unrounded denominator is written as a real item and flagged last.
                FormattedSequential.jwe_isfm(96, 10, false, ref denomValue, 0L, 0L, 8, ref ioStatus, ref ioPosition, ref ioLength);
                FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
            }
            else
            {
                int ioStatus = default;
                long ioHandle = default, ioPosition = default, ioLength = default;
                numDesc = new FortranVariableDescriptor(0, 0, 2);
                numArg = (int)Numeric.Anint(DFnum);
                numCode = global::AIF_Format.AIF_Format.ICode(ref numArg, numDesc);
                denomDesc = new FortranVariableDescriptor(0, 0, 2);
                denomArg = (int)Numeric.Anint(DFdenom);
                denomCode = global::AIF_Format.AIF_Format.ICode(ref denomArg, denomDesc);
                // The integer format is 4 + 2 + 4 + 2 + 4 = 16 bytes; the denominator code is now
                // 2 bytes like the numerator.
                format = new byte[16];
                openPart = Character.GetBytes("(\"(\"");
                Character.CopyOverlapping(format, 0, 4, openPart, 0, 4);
                Character.CopyOverlapping(format, 4, 2, numCode, 0, 2);
                commaPart = Character.GetBytes("\",\",");
                Character.CopyOverlapping(format, 6, 4, commaPart, 0, 4);
                Character.CopyOverlapping(format, 10, 2, denomCode, 0, 2);
                closePart = Character.GetBytes("\")\")");
                Character.CopyOverlapping(format, 12, 4, closePart, 0, 4);
                unit = 16;
                advance = Character.GetBytes("no");
                FormattedSequential.jwe_isfm(32, 1, 0, unit, 3, format, 0, 813, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 16);
                numOut = (int)Numeric.Anint(DFnum);
                FormattedSequential.jwe_isfm(32, 3, false, ref numOut, 0L, 0L, 4, ref ioStatus, ref ioPosition, ref ioLength);
                // Rounded the same way as the numerator: 99.0 prints as 99 and 12.6 as 13.
                denomOut = (int)Numeric.Anint(DFdenom);
                FormattedSequential.jwe_isfm(96, 3, false, ref denomOut, 0L, 0L, 4, ref ioStatus, ref ioPosition, ref ioLength);
                FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
            }
        }

        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]
        public  Write_F_DF()
        {
        }
     }
}
