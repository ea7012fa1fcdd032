using System;

namespace Pelvitia.Fortran.Intrinsic
{

    // Array reduction functions
    public class ArrayReduction {
        // MAXVAL(ARRAY) of an integer array: the largest element, returned in a one-element array.
        // A zero-size array gives Int32.MinValue. The elements are visited through the
        // descriptor's start, sizes and factors, the same positions as GetElementPosition. DIM
        // and MASK are not handled (no caller passes them): dim, mask_kind, mask_fvd and mask are
        // not read.
        public static System.Int32[]
        Maxval(Pelvitia.Fortran.FortranVariableDescriptor result_fvd,
               Pelvitia.Fortran.FortranVariableDescriptor fvd,
               System.Int32[] array,
               ref System.Int32 dim,
               System.Byte mask_kind,
               System.Boolean inquiry_existing_dim,
               System.Boolean inquiry_existing_mask,
               Pelvitia.Fortran.FortranVariableDescriptor mask_fvd,
               ref System.Boolean mask) {
            System.Int32 ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);
            System.Int32 count = 1;
            for (System.Int32 k = 1; k <= ia_rank; k++) {
                count *= Math.Max(fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k), 0);
            }
            System.Int32 ret_val = System.Int32.MinValue;
            for (System.Int32 n = 0; n < count; n++) {
                // n is split into one subscript offset per dimension, first dimension fastest.
                System.Int32 position = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.StartSubscript, 0);
                System.Int32 rest = n;
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    System.Int32 size = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k);
                    position += (rest % size) * fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Factors, k);
                    rest /= size;
                }
                if (array[position] > ret_val) {
                    ret_val = array[position];
                }
            }
            return new System.Int32[] { ret_val };
        }
    }
}
