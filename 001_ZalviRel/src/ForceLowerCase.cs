/*
 * Lowercases the ASCII capital letters of a short blank-padded byte field in place, leaving its
 * first character and trailing blanks unchanged. The one-argument overload passes a new descriptor
 * to the descriptor overload, which finds the field's start.
 */
using Pelvitia.Fortran.Intrinsic;
using Pelvitia.Fortran;
using System;

public sealed class ForceLowerCase
{
    public static void Run(byte[] Ext, FortranVariableDescriptor ExtDesc)
    {
        byte[] lowered;
        int trimmedLen;
        int remaining;
        int lenTrim;
        int pos;
        int code;
        byte[] ch;
        int offset = ExtDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        ch = new byte[1];
        // Only four bytes from the start are examined and trailing blanks are excluded, so an
        // all-blank field gives zero and nothing changes.
        lenTrim = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(Ext, offset, 4);
        trimmedLen = lenTrim;
        // Position 2 is the field's second byte: with a trimmed length of 4, remaining is 3, so
        // positions 2 to 4 are visited.
        pos = 2;
        remaining = trimmedLen - 1;
        if ((remaining > 0))
        {
            pos = 2;
            do
            {
                Pelvitia.Fortran.Character.CopyOverlapping(ch, 0, 1, Ext, -1 + (pos + offset), 1);
                code = Pelvitia.Fortran.Intrinsic.Character.Ichar(ch, 0, 1);
                // Codes 65 to 90 are A to Z; adding 32 gives the lowercase code.
                if ((((65 <= code) && (code <= 90))))
                {
                    code = code + 32;
                    lowered = Pelvitia.Fortran.Intrinsic.Character.Char(code);
                    Pelvitia.Fortran.Character.CopyOverlapping(ch, 0, 1, lowered, 0, 1);
                    Pelvitia.Fortran.Character.CopyOverlapping(Ext, -1 + (pos + offset), 1, ch, 0, 1);
                }
                pos = pos + 1;
                remaining = remaining - 1;
            } while ((remaining != 0));
        }
        ch = null;
        return;
    }

    public static void Run(byte[] Ext)
    {
        FortranVariableDescriptor descriptor = new FortranVariableDescriptor(0, 0, 0);
        Run(Ext, descriptor);
    }
}
