/*
 * Writes the name of the analysed measure into the unit-16 record the caller left open, chosen by
 * analysisType in the shared MRMC parameter record. Each case is one write with no output items,
 * its text carried in a precompiled format. The write is non-advancing, so OutputANOVAtxt's Finish
 * can complete the line.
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
    public  sealed class WriteDepVar
    {
        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, false)]
        public static void Run()
        {
            int analysisType;
            ref global::ParamsMRMC.ParamTypeMRMC paramRec = ref global::ParamsMRMC.ParamsMRMC.ParamRecMRMC;
            analysisType = paramRec.analysisType;
            // Only 0, 1 and 2 write anything. Any other analysisType falls through with no output,
            // and the caller's open record continues unchanged.
            switch (analysisType)
            {
                case 0:
                    {
                        int ioStatus = default;
                        long ioHandle = default, ioPosition = default, ioLength = default;
                        object unit = 16;
                        byte[] format = Character.GetBytes("");
                        byte[] advance = Character.GetBytes("no");
                        // 96 marks the opening call as also the last, since the output list is
                        // empty. Advance "no" keeps the record open.
                        FormattedSequential.jwe_isfm(96, 1, 0, unit, 0, format, 0, 772, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 8);
                        FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
                        break;
                    }
                case 1:
                    {
                        int ioStatus = default;
                        long ioHandle = default, ioPosition = default, ioLength = default;
                        object unit = 16;
                        byte[] format = Character.GetBytes("\x01 \0\x0BSENSITIVITY\x04");
                        byte[] advance = Character.GetBytes("no");
                        // The final argument 16 is the byte length of this format.
                        FormattedSequential.jwe_isfm(96, 1, 0, unit, 0, format, 0, 774, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 16);
                        // Ends the statement; the record itself stays open because the write did
                        // not advance.
                        FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
                        break;
                    }
                case 2:
                    {
                        int ioStatus = default;
                        long ioHandle = default, ioPosition = default, ioLength = default;
                        object unit = 16;
                        byte[] format = Character.GetBytes("\x01 \0\x0BSPECIFICITY\x04");
                        byte[] advance = Character.GetBytes("no");
                        FormattedSequential.jwe_isfm(96, 1, 0, unit, 0, format, 0, 776, 0, ref ioStatus, ioHandle, ref ioPosition, advance, ref ioLength, 0L, 0L, 0, 0L, 16);
                        FormattedSequential.jwe_isfm(0, ref ioStatus, ref ioPosition, ref ioLength);
                        break;
                    }
            }
        }

        [Pelvitia.Fortran.Attributes.ProcedureAttribute(false, false, false, true)]
        public  WriteDepVar()
        {
        }
     }
}
