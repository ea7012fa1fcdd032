using System;

namespace Pelvitia.Fortran.Intrinsic
{
    //--------------------------------//
    //------ Adjustr subroutine ------//
    //--------------------------------//
    public class Adjustr {
        public static System.Byte[]
        jwe_Adjustr (System.Byte[] str, int str_firstposition, int str_length) {
            int i = 0, j, istr;
            System.Byte[] ret_char = new System.Byte[str_length];
            // BitConverter.GetBytes on a char gives two bytes; on little-endian hardware byte 0 is
            // the low byte of the space code.
            System.Byte[] space = BitConverter.GetBytes(' ');
            System.Byte  blank = space[0];

            // A zero-length input yields an empty array.
            if (str_length == 0) {
                // Set to null character when str_length is zero.
                return ret_char;
            }
            // Overlooking the right side blank until it does not become
            // a blank in intGetChar and looking for the first character.
            for (i = str_firstposition + str_length - 1; i >= str_firstposition; i--) {
                // Scans from the right end for the last non-blank byte.
                if (str[i] != blank) {
                    break;
                }
            }
            // The first character is not found.
            // The total length of work area is the length of a data item
            // to be processed.
            if (i < str_firstposition || i == str_firstposition + str_length - 1) {
                for (i = 0; i < str_length; i++) {
                    ret_char[i] = str[str_firstposition + i];
                }
                return ret_char;
            }
            // The first character is found.
            // The quantity of blanks to be filled in, from the left side,
            // is computed.
            i = str_firstposition + str_length - i - 1;
            // Two above are specified as initial values of an index of work areas,
            // and paste in characters.
            for (j = 0; j < i; j++) {
                ret_char[j] = blank;
            }
            for (; j < str_length; j++) {
                // Shifts the slice right by the trailing-blank count; the trailing blanks are
                // dropped.
                ret_char[j] = str[str_firstposition + j - i];
            }
            return ret_char;
        }
    }
}
