/*
 * Defines a record of nine integer settings plus a three-dimensional array of doubles with its own
 * descriptor, and one module-level instance of that record. The Assign overloads copy records one
 * to one, one record into a run of array elements, or array to array. The two array forms shift
 * indices by the start subscript that their descriptors report, and every element copy goes
 * through the single-record Assign. Construct builds a record from separate values, and the short
 * overload supplies a fresh descriptor before delegating to the long one. In every copy path the
 * integers are copied by value, while InputData is carried over as the same array reference and
 * gets a newly created descriptor.
 */
using System.Runtime.InteropServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace TypeDefsMRMC
{
    /// <summary>
    /// Record of nine integer settings and a rank-3 InputData array; InputData and
    /// _FVD_for_InputData are always handled as a pair, so code that sets one should set the other.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    [Class(ClassAttribute.ClassKind.DerivedType, false, BaseClassName = "System.ValueType")]
    public struct DataFileRecTypeMRMC
    {
        public int ReverseConfidencePolarity;
        public int HighValue;
        public int LowValue;
        public int NumberOfNormalCases;
        public int NumberOfAbnormalCases;
        public int NumberOfTreatments;
        public int NumberOfReaders;
        public int NumberOfCases;
        public int NumberOfCategories;
        /// <summary>
        /// Held as a flat double[] reference; the rank of 3 and the shape details live in the
        /// paired descriptor below, not in the array itself.
        /// </summary>
        [Array(ArrayAttribute.ArrayShape.Deferredshape, 3)]
        [Pointer]
        public double[] InputData;
        /// <summary>
        /// Every shown path that fills this field creates it with new FortranVariableDescriptor(3,
        /// 0, 0) before filling it, matching InputData's declared rank of 3.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Type)]
        public FortranVariableDescriptor _FVD_for_InputData;

        /// <summary>
        /// Copies one record into another: the integers by value, the descriptor into a newly
        /// created object, and InputData by reference, so both records afterwards point at the same
        /// double array.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void Assign(
            [Argument(ArgumentAttribute.Intent.InOut)]
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            ref DataFileRecTypeMRMC To,
            [Argument(ArgumentAttribute.Intent.In)]
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            ref DataFileRecTypeMRMC From
        )
        {
            To.ReverseConfidencePolarity = From.ReverseConfidencePolarity;
            To.HighValue = From.HighValue;
            To.LowValue = From.LowValue;
            To.NumberOfNormalCases = From.NumberOfNormalCases;
            To.NumberOfAbnormalCases = From.NumberOfAbnormalCases;
            To.NumberOfTreatments = From.NumberOfTreatments;
            To.NumberOfReaders = From.NumberOfReaders;
            To.NumberOfCases = From.NumberOfCases;
            To.NumberOfCategories = From.NumberOfCategories;
            {
                FortranVariableDescriptor FromDescriptor = From._FVD_for_InputData;
                // To gets a new descriptor filled from From's, not From's own descriptor object,
                // and whatever descriptor To held before is dropped.
                To._FVD_for_InputData = 
                   new FortranVariableDescriptor(3, 0, 0);
                To._FVD_for_InputData.CopyFrom(FromDescriptor);
                // Only the reference is assigned; no elements are copied, so a later write through
                // To.InputData is also seen through From.InputData.
                To.InputData = From.InputData;
            }
        }

        /// <summary>
        /// Copies one record into every element of a record array, from the offset given by ToDescriptor
        /// to the end.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void Assign(
           [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower=new int[] { 0 }, upper=new int[] { 0 }, 
                  lowerKind=new int[] { 1 }, 
                  upperKind=new int[] { 2 })]
           [OriginalType(OriginalTypeAttribute.FortranType.Type)]
           [Argument(ArgumentAttribute.Intent.InOut)]
           DataFileRecTypeMRMC[] To,
           [Argument(ArgumentAttribute.Intent.In)]
           [OriginalType(OriginalTypeAttribute.FortranType.Type)]
           ref DataFileRecTypeMRMC From,
           [OriginalType(OriginalTypeAttribute.FortranType.Type)]
           [Argument(ArgumentAttribute.Intent.None)]
           FortranVariableDescriptor ToDescriptor
       )
        {
            // TargetOffset shifts the zero-based loop counter into To; FromIter is advanced
            // alongside but plays no part in the indexing.
            int TargetOffset, FromIter, ToIter, Count;
            // The start subscript of dimension 1 is used directly as a zero-based index into To.
            TargetOffset = ToDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,
               1);
            // The count comes from the target's length past the offset, so every element of To
            // from there is overwritten, whatever the shape of the single source record.
            Count = ((To.Length - 1) - TargetOffset) + 1;
            ToIter = 0;
            for (FromIter = 0; Count > 0; Count--, FromIter = FromIter + 1)
            {
                // Each To element gets the same single From record, so a 5-element To receives
                // five copies of it. Indexing adds the descriptor's offset to a zero-based
                // counter, so an offset of 0 writes To[0] through To[4].
                Assign(ref To[ToIter + TargetOffset], ref From);
                // ToIter and Count move together, so the loop writes exactly Count elements.
                ToIter = ToIter + 1;
            }
        }

        /// <summary>
        /// Copies a record array element by element, using ToDescriptor for the target's offset and FromDescriptor for
        /// the source's offset.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void Assign(
            [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower=new int[] { 0 }, upper=new int[] { 0 }, 
                   lowerKind=new int[] { 1 }, 
                   upperKind=new int[] { 2 })]
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            [Argument(ArgumentAttribute.Intent.InOut)]
            DataFileRecTypeMRMC[] To,
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            [Argument(ArgumentAttribute.Intent.In)]
            [Array(ArrayAttribute.ArrayShape.Explicitshape, 1, lower=new int[] { 0 }, upper=new int[] { 0 }, 
                   lowerKind=new int[] { 1 }, 
                   upperKind=new int[] { 2 })]
            DataFileRecTypeMRMC[] From,
            [Argument(ArgumentAttribute.Intent.None)]
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            FortranVariableDescriptor ToDescriptor,
            [Argument(ArgumentAttribute.Intent.None)]
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            FortranVariableDescriptor FromDescriptor
        )
        {
            // Both descriptors are read once before the loop; the offsets stay fixed for the whole
            // copy.
            int TargetOffset, SourceOffset, FromIter, ToIter, Count;
            TargetOffset = ToDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,
               1);
            // The source offset is read from FromDescriptor the same way the target offset is read
            // from ToDescriptor, so the two arrays can be shifted independently.
            SourceOffset = FromDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript,
               1);
            // The count comes from the source's length past its offset, so To needs at least as
            // many elements past its own offset, or the indexer throws.
            Count = ((From.Length - 1) - SourceOffset) + 1;
            // An empty From, or a SourceOffset at or beyond From.Length, gives a Count of 0 or
            // less, so no elements are written.
            ToIter = 0;
            for (FromIter = 0; Count > 0; Count--, FromIter = FromIter + 1)
            {
                // Each side is shifted by its own descriptor's offset. With From of length 3,
                // source offset 0 and target offset 2, To[2], To[3] and To[4] receive From[0],
                // From[1] and From[2].
                Assign(ref To[ToIter + TargetOffset], ref From[FromIter + 
                   SourceOffset]);
                // Each element copy goes through the single-record Assign, so every target record
                // ends up sharing its source's InputData array and gets a new descriptor.
                ToIter = ToIter + 1;
            }
        }

        /// <summary>
        /// Builds a record from separate values, taking the array descriptor from InputDataDescriptor.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Type)]
        [Procedure(false, false, false, true)]
        public static DataFileRecTypeMRMC Construct(
            [Argument(ArgumentAttribute.Intent.None)] int ReverseConfidencePolarity,
            [Argument(ArgumentAttribute.Intent.None)] int HighValue,
            [Argument(ArgumentAttribute.Intent.None)] int LowValue,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfNormalCases,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfAbnormalCases,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfTreatments,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfReaders,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfCases,
            [Argument(ArgumentAttribute.Intent.None)] int NumberOfCategories,
            [Array(ArrayAttribute.ArrayShape.Deferredshape, 3)]
            [Argument(ArgumentAttribute.Intent.None)]
            [Pointer]
            ref double[] InputData,
            [OriginalType(OriginalTypeAttribute.FortranType.Type)]
            [Argument(ArgumentAttribute.Intent.None)]
            ref FortranVariableDescriptor InputDataDescriptor
        )
        {
            // Every field of Record is assigned before it is returned; a field added to the struct
            // needs a line here too, or C#'s definite-assignment rule rejects the return.
            FortranVariableDescriptor RecordDescriptor;
            DataFileRecTypeMRMC Record;
            Record.ReverseConfidencePolarity = ReverseConfidencePolarity;
            Record.HighValue = HighValue;
            Record.LowValue = LowValue;
            Record.NumberOfNormalCases = NumberOfNormalCases;
            Record.NumberOfAbnormalCases = NumberOfAbnormalCases;
            Record.NumberOfTreatments = NumberOfTreatments;
            Record.NumberOfReaders = NumberOfReaders;
            Record.NumberOfCases = NumberOfCases;
            Record.NumberOfCategories = NumberOfCategories;
            // The new descriptor is stored in the record first and only filled afterwards, so the
            // stored copy has to come out with the contents of InputDataDescriptor. The caller's InputDataDescriptor is read and
            // never replaced.
            RecordDescriptor = new FortranVariableDescriptor(3, 0, 0);
            Record._FVD_for_InputData = RecordDescriptor;
            RecordDescriptor.CopyFrom(InputDataDescriptor);
            // InputData is stored by reference, so the returned record and the caller's variable
            // point at the same array; the ref on the parameter is never written back.
            Record.InputData = InputData;
            return Record;
        }

        /// <summary>
        /// Shorter Construct overload for callers without a descriptor: it makes a new rank-3
        /// descriptor and hands it to the full overload, so the record's descriptor is filled from
        /// a freshly created one rather than from existing shape data.
        /// </summary>
        [OriginalType(OriginalTypeAttribute.FortranType.Type)]
        [Procedure(false, false, false, true)]
        public static DataFileRecTypeMRMC Construct(
          [Argument(ArgumentAttribute.Intent.None)] int ReverseConfidencePolarity,
          [Argument(ArgumentAttribute.Intent.None)] int HighValue,
          [Argument(ArgumentAttribute.Intent.None)] int LowValue,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfNormalCases,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfAbnormalCases,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfTreatments,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfReaders,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfCases,
          [Argument(ArgumentAttribute.Intent.None)] int NumberOfCategories,
          [Argument(ArgumentAttribute.Intent.None)]
          [Array(ArrayAttribute.ArrayShape.Deferredshape, 3)]
          [Pointer]
          ref double[] InputData
         )
        {
            // Created locally and passed by ref only because the full overload's signature needs
            // it; it is not reachable after the call.
            FortranVariableDescriptor InputDataDescriptor = new FortranVariableDescriptor(3, 0, 0);
            DataFileRecTypeMRMC result = Construct(ReverseConfidencePolarity, 
               HighValue, LowValue, NumberOfNormalCases, NumberOfAbnormalCases,
               NumberOfTreatments, NumberOfReaders, NumberOfCases,
               NumberOfCategories, ref InputData, ref InputDataDescriptor);

            return result;
        }
    }

    // Module class whose attributes name a "Constants" dependency and list names; its own code
    // holds only one shared record field and an empty static constructor.
    [Use("Constants", 1, false, new byte[] { }, new string[] { }, new string[] { })]
    [Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Public, false,
        new byte[] {
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47, 47, 47, 47, 47, 47, 47,
            47, 47, 47, 47 },
        new string[] {
            "normalizePseudo", "MAX_CATEGORIES", "DEFAULT_METHOLOGY", "CBM_CATEGORIES",
            "PROPROC_MIN_CATEGORY", "PROPROC_MAX_CATEGORY", "ALWAYS_USE_ONE_PARAM",
            "CL_PARAMS_ERROR", "lrc_type", "DEFAULT_PSEUDO", "ExpirationDay", "fsp_type",
            "DEFAULT_CHANCE_CROSSING_THRESHOLD", "plotUnit", "RSCORE", "NOISE",
            "EndOfFileVal", "AREA", "all_types", "TRAPEZOIDAL_MAX_CATEGORY",
            "DEFAULT_DELTA_RATIO", "DEFAULT_INTEGER", "PROPROC", "BLANK_CHAR_256",
            "CBM_MAX_CATEGORY", "BIGAMMA", "DEFAULT_CHAR_128", "INPUT_EMPTY",
            "BLANK_CHAR_128", "in_type", "RandomEffect", "NEVER_USE_ONE_PARAM",
            "csv_type", "INPUT_UNRECOGNIZED", "MAX_CATEGORIZATION",
            "TRAPEZOIDAL_MIN_CATEGORY", "DEFAULT_CHAR_80", "TRAPEZOIDAL_CATEGORIES",
            "PromptForPseudoType", "CBM_MIN_CATEGORY", "inUnit", "ExpirationYear",
            "Suffix", "MAX_SUBJECTS", "PROPROC_CATEGORIES", "USE_ONE_PARAM_WHEN_NEEDED",
            "DEFAULT_LOGICAL", "DEFAULT_CHAR_256", "CL_PARAMS_ALL", "INPUT_UNREADABLE",
            "RAW", "PARTIAL_AREA_BOUNDS_ON_TP", "DEFAULT_PART_AREA_LOWER_BOUND",
            "SPECIFICITY", "txt_type", "RSCORE_MIN_CATEGORY", "pseudoUnit",
            "MaxLineLength", "NUM_PTS", "CL_PARAMS_FILE", "DEFAULT_DOUBLE",
            "NO_CL_PARAMS", "MAX_CASES", "pooledUnit", "THRESHOLD",
            "DEFAULT_ONE_PARAMETER_INVOCATION", "DEFAULT_PART_AREA_UPPER_BOUND",
            "BLANK_CHAR_80", "outUnit", "RSCORE_CATEGORIES", "summaryUnit", "dflagUnit",
            "RSCORE_MAX_CATEGORY", "USER_GUIDE_NAME", "PARTIAL_AREA_BOUNDS_ON_FP",
            "ExpirationMonth", "INPUT_NO_ERROR", "LOCATION", "NORMALIZED", "DEFAULT_C",
            "DEFAULT_SENSITIVITY", "TRAPEZOIDAL", "EndOfLineVal", "SENSITIVITY",
            "DEFAULT_SPECIFICITY", "CBM", "SIGNAL", "INPUT_INCOMPLETE",
            "DEFAULT_ANALYSIS", "VersionNumber", "FixedEffect", "CONTINUOUS",
            "DISCRETE", "MAX_PLOT_POINTS" },
        BaseClassName = "Object")]
    [PublicTypeName(new string[] { "TypeDefsMRMC.DataFileRecTypeMRMC" }, new byte[] { 18 }, new int[] { 0 }, new string[] { "" })]
    public sealed class TypeDefsMRMC
    {
        // One record shared by all code using this module; until it is assigned, its integers are
        // zero and InputData is null.
        [OriginalType(OriginalTypeAttribute.FortranType.Type)]
        public static DataFileRecTypeMRMC DataFileRec;

        // Nothing is initialised here, so DataFileRec keeps its default value until some caller
        // assigns it through Assign or Construct.
        [Procedure(false, false, false, true)]
        static TypeDefsMRMC()
        {
        }
    }
}
