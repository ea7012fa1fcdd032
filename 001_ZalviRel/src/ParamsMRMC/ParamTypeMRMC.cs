/*
 * Defines a value-type record of settings for the AIF common library: a 64-byte file name plus
 * integer and real parameters. Construct creates a record through the parameterless constructor,
 * then copies a name slice and every setting into it. The Assign overloads copy records field by
 * field, either one to one, one to many, or array to array, and the array forms all go through the
 * scalar Assign. The struct only holds a reference to its name bytes, so every copy writes bytes
 * into the destination's own array. That array must therefore already be allocated by the
 * constructor.
 */
using System.Runtime.InteropServices;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;


namespace ParamsMRMC
{
    /// <summary>
    /// Value type, so an assignment copies the fields but shares the fileName array until Assign copies
    /// the bytes into it.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    [Class(ClassAttribute.ClassKind.DerivedType, false, BaseClassName = "System.ValueType")]
    public struct ParamTypeMRMC
    {
        //a type holding all the information required by the AIF common library

        //file name containing the truth and the calls
        [OriginalType(OriginalTypeAttribute.FortranType.Character, 64)]
        public byte[] fileName;
        /// <summary>
        /// Each setting field below is copied by name in the scalar Assign and in Construct, so a
        /// new field must be added to both, or copies will leave it out.
        /// </summary>
        public int analysisType;
        public int methodology;
        public double specificity;
        public double sensitivity;

        // for when only one operating point is given
        public int whenOneParameter;
        public double chanceCrossingThreshold;
        public double desiredDeltaRatio;
        public int partialAreaType;
        public double partialAreaLowerBoundary;
        public double partialAreaUpperBoundary;
        public int pseudoMethod;
        /// <summary>
        /// fileName must be allocated as a 64-byte array before the Assign overloads or Construct copy into it.
        /// </summary>
        [Procedure(false, false, false, true)]
        private void InitializeFields()
        {
            // The 64 matches the field's character length and the byte count that Assign copies.
            fileName = new byte[64];
        }

        [Procedure(false, false, false, true)]
        public ParamTypeMRMC()
        {
            // Clearing first zeroes every number and leaves fileName null until it is allocated.
            // default(ParamTypeMRMC) and the elements of a new ParamTypeMRMC[] skip this
            // constructor, so their fileName stays null until a record is constructed for them.
            this = default(ParamTypeMRMC);
            InitializeFields();
        }

        [Procedure(false, false, false, true)]
        public static void Assign([OriginalType(OriginalTypeAttribute.FortranType.Type)]
                [Argument(ArgumentAttribute.Intent.Out)] ref ParamTypeMRMC To, [OriginalType(OriginalTypeAttribute.FortranType.Type)]
                [Argument(ArgumentAttribute.Intent.In)] ref ParamTypeMRMC From)
        {
            // The bytes go into To's own array, so To and From do not share a name afterwards;
            // both arrays must hold 64 bytes.
            Character.CopyOverlapping(To.fileName, 0, 64, From.fileName, 0, 64);
            To.analysisType = From.analysisType;
            To.methodology = From.methodology;
            To.specificity = From.specificity;
            To.sensitivity = From.sensitivity;
            To.whenOneParameter = From.whenOneParameter;
            To.chanceCrossingThreshold = From.chanceCrossingThreshold;
            To.desiredDeltaRatio = From.desiredDeltaRatio;
            To.partialAreaType = From.partialAreaType;
            To.partialAreaLowerBoundary = From.partialAreaLowerBoundary;
            To.partialAreaUpperBoundary = From.partialAreaUpperBoundary;
            To.pseudoMethod = From.pseudoMethod;
        }

        /// <summary>
        /// Copies one record into every element of To from the descriptor offset to the end.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void Assign(
               [OriginalType(OriginalTypeAttribute.FortranType.Type)]
                    [Argument(ArgumentAttribute.Intent.Out)]
                    [Array(ArrayAttribute.ArrayShape.Assumedshape, 1, lower = new int[] { 0 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 2 })] ParamTypeMRMC[] To
            , [OriginalType(OriginalTypeAttribute.FortranType.Type)]
                    [Argument(ArgumentAttribute.Intent.In)] ref ParamTypeMRMC From
            , [OriginalType(OriginalTypeAttribute.FortranType.Class)]
                    [Argument(ArgumentAttribute.Intent.None)] FortranVariableDescriptor ToDescriptor
        )
        {
            int lastIndex;
            int remaining;
            int i;
            // start_index is the first element to fill, and the count is To.Length minus it. With
            // To.Length 5 and a start of 1, elements 1 to 4 each receive a copy; a start at or
            // past the end copies nothing.
            int start_index = ToDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            lastIndex = To.Length - 1 - start_index;

            for (i = 0, remaining = lastIndex + 1; (remaining > 0); remaining = remaining + -1, i = i + 1)
            {
                // Each element gets its own copy of From's name bytes through the scalar Assign,
                // so the elements do not share From's array.
                Assign(
                     ref To[i + start_index]
                    , ref From);
            }

        }

        /// <summary>
        /// Element-wise copy. The count is what From holds from its offset, so To must hold at
        /// least as many elements from its own offset.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void Assign(
               [OriginalType(OriginalTypeAttribute.FortranType.Type)]
                    [Argument(ArgumentAttribute.Intent.Out)]
                    [Array(ArrayAttribute.ArrayShape.Assumedshape, 1, lower = new int[] { 0 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 2 })] ParamTypeMRMC[] To
            , [OriginalType(OriginalTypeAttribute.FortranType.Type)]
                    [Argument(ArgumentAttribute.Intent.In)]
                    [Array(ArrayAttribute.ArrayShape.Assumedshape, 1, lower = new int[] { 0 }, upper = new int[] { 0 }, lowerKind = new int[] { 1 }, upperKind = new int[] { 2 })] ParamTypeMRMC[] From
            , [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor ToDescriptor
            , [Argument(ArgumentAttribute.Intent.None), OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor FromDescriptor
        )
        {
            int lastIndex;
            int remaining;
            int i;
            // Both arrays may start at an offset. With From.Length 3 from offset 0 and a To offset
            // of 2, To[2], To[3] and To[4] are written, so To needs at least 5 elements.
            int start_index = ToDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int from_start_index = FromDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            lastIndex = From.Length - 1 - from_start_index;

            for (i = 0, remaining = lastIndex + 1; (remaining > 0); remaining = remaining + -1, i = i + 1)
            {
                Assign(ref
                     To[i + start_index],
                    ref From[i + from_start_index]);
            }

        }

        [Procedure(false, false, false, true)]
        [OriginalType(OriginalTypeAttribute.FortranType.Class)]
        public static ParamTypeMRMC Construct([Argument(ArgumentAttribute.Intent.None)] [OriginalType(OriginalTypeAttribute.FortranType.Character, -1)] byte[] fileName
            , [Argument(ArgumentAttribute.Intent.None)] int analysisType
            , [Argument(ArgumentAttribute.Intent.None)] int methodology
            , [Argument(ArgumentAttribute.Intent.None)] double specificity
            , [Argument(ArgumentAttribute.Intent.None)] double sensitivity
            , [Argument(ArgumentAttribute.Intent.None)] int whenOneParameter
            , [Argument(ArgumentAttribute.Intent.None)] double chanceCrossingThreshold
            , [Argument(ArgumentAttribute.Intent.None)] double desiredDeltaRatio
            , [Argument(ArgumentAttribute.Intent.None)] int partialAreaType
            , [Argument(ArgumentAttribute.Intent.None)] double partialAreaLowerBoundary
            , [Argument(ArgumentAttribute.Intent.None)] double partialAreaUpperBoundary
            , [Argument(ArgumentAttribute.Intent.None)] int pseudoMethod
            , [Argument(ArgumentAttribute.Intent.None)] [OriginalType(OriginalTypeAttribute.FortranType.Class)] FortranVariableDescriptor fileNameDescriptor
            )
        {
            // The descriptor gives the start and the length of the name within the fileName
            // argument.
            int start_index = fileNameDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            int fileNameLength = fileNameDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1);
            // Calling the constructor instead of using default allocates record.fileName before
            // the copy below writes into it.
            var record = new ParamTypeMRMC();

            Character.CopyOverlapping(record.fileName, 0, 64, fileName, start_index, fileNameLength);
            record.analysisType = analysisType;
            record.methodology = methodology;
            record.specificity = specificity;
            record.sensitivity = sensitivity;
            record.whenOneParameter = whenOneParameter;
            record.chanceCrossingThreshold = chanceCrossingThreshold;
            record.desiredDeltaRatio = desiredDeltaRatio;
            record.partialAreaType = partialAreaType;
            record.partialAreaLowerBoundary = partialAreaLowerBoundary;
            record.partialAreaUpperBoundary = partialAreaUpperBoundary;
            record.pseudoMethod = pseudoMethod;





            // The record is returned by value, and the returned copy still refers to the fileName
            // array allocated here.
            return record;

        }

        [Procedure(false, false, false, true)]
        [OriginalType(OriginalTypeAttribute.FortranType.Class)]
        public static ParamTypeMRMC Construct([Argument(ArgumentAttribute.Intent.None)] [OriginalType(OriginalTypeAttribute.FortranType.Character, 0)] byte[] fileName
            , [Argument(ArgumentAttribute.Intent.None)] int analysisType
            , [Argument(ArgumentAttribute.Intent.None)] int methodology
            , [Argument(ArgumentAttribute.Intent.None)] double specificity
            , [Argument(ArgumentAttribute.Intent.None)] double sensitivity
            , [Argument(ArgumentAttribute.Intent.None)] int whenOneParameter
            , [Argument(ArgumentAttribute.Intent.None)] double chanceCrossingThreshold
            , [Argument(ArgumentAttribute.Intent.None)] double desiredDeltaRatio
            , [Argument(ArgumentAttribute.Intent.None)] int partialAreaType
            , [Argument(ArgumentAttribute.Intent.None)] double partialAreaLowerBoundary
            , [Argument(ArgumentAttribute.Intent.None)] double partialAreaUpperBoundary
            , [Argument(ArgumentAttribute.Intent.None)] int pseudoMethod
            )
        {
            FortranVariableDescriptor descriptor;
            // Treats the whole byte array as the name, starting at 0.
            descriptor = new FortranVariableDescriptor(0, 0, fileName.Length);

            ParamTypeMRMC result = Construct(fileName, analysisType,
                methodology, specificity, sensitivity, whenOneParameter, chanceCrossingThreshold,
                desiredDeltaRatio, partialAreaType, partialAreaLowerBoundary, partialAreaUpperBoundary,
                pseudoMethod, descriptor);

            return result;

        }
    }

}
