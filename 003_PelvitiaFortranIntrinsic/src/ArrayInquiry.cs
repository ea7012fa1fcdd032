/*
 * Answers the array inquiries UBOUND, LBOUND, SIZE and SHAPE from a FortranVariableDescriptor,
 * each in an Int32 and an Int64 result form. Every method reads the rank through the
 * DimensionNumber request, then reads per-dimension Sizes, Uppers or Lowers using 1-based
 * dimension numbers. When inquiry_existing_dim is true, dim is range-checked against the rank and
 * a single dimension is answered; otherwise all dimensions are. assumedarray_check marks an
 * assumed-size array, and UBOUND and SIZE refuse its last dimension. dim is passed by ref but
 * never written.
 */
using System;

namespace Pelvitia.Fortran.Intrinsic
{

    // Array inquiry functions
    public class ArrayInquiry {
        // a highlevel function that determines the upper bounds of an array.
        public static System.Int32[]
        Ubound(Pelvitia.Fortran.FortranVariableDescriptor fvd,
               System.Boolean assumedarray_check,
               System.Boolean inquiry_existing_dim,
               ref System.Int32 dim) {
            // The result holds one bound when dim is given, otherwise one bound per dimension, in
            // order.
            System.Int32[] ret_val;
            System.Int32 ia_rank;

            // This is the rank of the array; dimension numbers 1 to rank are the valid arguments
            // to the later Sizes and Uppers requests.
            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                // dim must lie in 1..rank: for a rank 2 array, both 0 and 3 throw
                // DimOutOfRangeException.
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In UBOUND intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                // An assumed-size array has no upper bound in its last dimension, so asking for
                // dim equal to the rank throws.
                if ((assumedarray_check == true) && (dim == ia_rank)) {
                    throw new Pelvitia.Fortran.AssumedSizeDimException("In UBOUND intrinsic function, DIM must be present with a value less than the rank of ARRAY while it is an assumed-size array.");
                }
                ret_val = new System.Int32[1];

                // A dimension of extent zero or less reports 0 instead of its declared upper
                // bound, so bounds 5:3 give 0 rather than 3.
                if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, dim) <= 0) {
                    ret_val[0] = 0;
                } else {
                    ret_val[0] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Uppers, dim);
                }
            } else {
                // Without dim, the result has one entry per dimension, and a rank 0 array gives an
                // empty array.
                ret_val = new System.Int32[ia_rank];
                // Slot k − 1 receives dimension k, under the same zero-extent rule.
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k) <= 0) {
                        ret_val[k - 1] = 0;
                    } else {
                        ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Uppers, k);
                    }
                }
            }
            return ret_val;
        }

        // a highlevel function that determines the upper bounds of an array.
        public static System.Int64[]
        Ubound64(Pelvitia.Fortran.FortranVariableDescriptor fvd,
                 System.Boolean assumedarray_check,
                 System.Boolean inquiry_existing_dim,
                 ref System.Int64 dim) {
            // Follows the same rules as Ubound, with an Int64 dim and Int64 results.
            System.Int64[] ret_val;
            System.Int32 ia_rank;

            // The rank stays Int32; only dim and the results are Int64.
            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                // The range check runs before the Int32 casts below, so those casts cannot lose
                // digits.
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In UBOUND intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                if ((assumedarray_check == true) && (dim == ia_rank)) {
                    throw new Pelvitia.Fortran.AssumedSizeDimException("In UBOUND intrinsic function, DIM must be present with a value less than the rank of ARRAY while it is an assumed-size array.");
                }
                ret_val = new System.Int64[1];

                if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, (System.Int32)dim) <= 0) {
                    ret_val[0] = 0;
                } else {
                    ret_val[0] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Uppers, (System.Int32)dim);
                }
            } else {
                ret_val = new System.Int64[ia_rank];
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k) <= 0) {
                        ret_val[k - 1] = 0;
                    } else {
                        // Each Int32 bound widens to Int64.
                        ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Uppers, k);
                    }
                }
            }
            return ret_val;
        }

        // a highlevel function that determines the lower bounds of an array.
        public static System.Int32[]
        Lbound(Pelvitia.Fortran.FortranVariableDescriptor fvd,
               System.Boolean assumedarray_check,
               System.Boolean inquiry_existing_dim,
               ref System.Int32 dim) {
            // Gives the same form of result as Ubound, but with lower bounds.
            System.Int32[] ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In LBOUND intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                ret_val = new System.Int32[1];

                // A dimension of extent zero or less reports 1 instead of its declared lower
                // bound, so bounds 5:3 give 1.
                if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, dim) <= 0) {
                    ret_val[0] = 1;
                } else {
                    ret_val[0] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, dim);
                }
            } else {
                // Without dim, there is one entry per dimension; rank 0 gives an empty array.
                ret_val = new System.Int32[ia_rank];
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k) <= 0) {
                        // Each dimension follows the same zero-extent rule, with slot k − 1 for
                        // dimension k.
                        ret_val[k - 1] = 1;
                    } else {
                        ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, k);
                    }
                }
            }
            return ret_val;
        }

        // a highlevel function that determines the lower bounds of an array.
        public static System.Int64[]
        Lbound64(Pelvitia.Fortran.FortranVariableDescriptor fvd,
                 System.Boolean assumedarray_check,
                 System.Boolean inquiry_existing_dim,
                 ref System.Int64 dim) {
            // Int64 form of Lbound; dim is cast to Int32 only after the range check.
            System.Int64[] ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In LBOUND intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                ret_val = new System.Int64[1];

                if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, (System.Int32)dim) <= 0) {
                    ret_val[0] = 1;
                } else {
                    ret_val[0] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, (System.Int32)dim);
                }
            } else {
                ret_val = new System.Int64[ia_rank];
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    if (fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k) <= 0) {
                        ret_val[k - 1] = 1;
                    } else {
                        ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Lowers, k);
                    }
                }
            }
            return ret_val;
        }

        // a highlevel function that determines the size of an array.
        public static System.Int32
        Size(Pelvitia.Fortran.FortranVariableDescriptor fvd,
             System.Boolean assumedarray_check,
             System.Boolean inquiry_existing_dim,
             ref System.Int32 dim) {
            // Returns one extent when dim is given, otherwise the product of all extents.
            System.Int32 ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In SIZE intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                // As in Ubound, the last dimension of an assumed-size array has no extent to
                // report.
                if ((assumedarray_check == true) && (dim == ia_rank)) {
                    throw new Pelvitia.Fortran.AssumedSizeDimException("In SIZE intrinsic function, DIM must be present with a value less than the rank of ARRAY while it is an assumed-size array.");
                }

                // The extent is returned as GetInfo reports it, with no clamping at zero.
                return fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, dim);
            } else {
                // Starting at 1 makes a rank 0 array report 1; extents 3 and 4 give 12, and any
                // zero extent gives 0.
                ret_val = 1;
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    ret_val *= fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k);
                }
            }
            return ret_val;
        }

        // a highlevel function that determines the size of an array.
        public static System.Int64
        Size64(Pelvitia.Fortran.FortranVariableDescriptor fvd,
               System.Boolean assumedarray_check,
               System.Boolean inquiry_existing_dim,
               ref System.Int64 dim) {
            // Int64 form of Size; the accumulator is Int64, so each Int32 extent is widened before
            // it is multiplied in.
            System.Int64 ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            if (inquiry_existing_dim == true) {
                // dim is range-checked before its Int32 cast in the Sizes request.
                if (0 >= dim || ia_rank < dim) {
                    throw new Pelvitia.Fortran.DimOutOfRangeException("In SIZE intrinsic function, the value of DIM must be positive and must not be greater than the rank of ARRAY.");
                }
                if ((assumedarray_check == true) && (dim == ia_rank)) {
                    throw new Pelvitia.Fortran.AssumedSizeDimException("In SIZE intrinsic function, DIM must be present with a value less than the rank of ARRAY while it is an assumed-size array.");
                }

                return fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, (System.Int32)dim);
            } else {
                ret_val = 1;
                for (System.Int32 k = 1; k <= ia_rank; k++) {
                    // Extents of 100000 and 100000 give 10000000000, which fits here even though
                    // it exceeds Int32.
                    ret_val *= fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k);
                }
            }
            return ret_val;
        }


        // shape function
        public static System.Int32[]
        Shape(Pelvitia.Fortran.FortranVariableDescriptor fvd) {
            // Lists every extent in dimension order, exactly as GetInfo gives them.
            System.Int32[] ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            // A rank 0 array yields an empty result.
            ret_val = new System.Int32[ia_rank];
            for (System.Int32 k = 1; k <= ia_rank; k++) {
                ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k);
            }

            return ret_val;
        }


        public static System.Int64[]
        Shape64(Pelvitia.Fortran.FortranVariableDescriptor fvd) {
            // Int64 form of Shape; each Int32 extent widens into an Int64 slot.
            System.Int64[] ret_val;
            System.Int32 ia_rank;

            ia_rank = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.DimensionNumber, 0);

            ret_val = new System.Int64[ia_rank];
            for (System.Int32 k = 1; k <= ia_rank; k++) {
                ret_val[k - 1] = fvd.GetInfo(Pelvitia.Fortran.FortranVariableDescriptor.Request.Sizes, k);
            }

            return ret_val;
        }
    }
}
