/*
 * Prints integer and real arrays as fixed-width text tables on a Fortran I/O unit, building each
 * line from many single-item WRITE statements issued through WriteFormatted. A line is built from
 * non-advancing writes and closed by an advancing write with an empty format or by a list-directed
 * write with no items. WriteIntArray and WriteRL8Array print labelled blocks of up to
 * ColumnsPerLine columns from arrays holding two interleaved values per label. WritePlotArray and
 * WriteDataArray print flat arrays read as two- and three-dimensional column-major data.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;

namespace WriteROCArrays
{
    public sealed class WriteROCArrays
    {
        /// <summary>
        /// Number of labels per block; it sets both the loop step and the widest span in
        /// WriteIntArray and WriteRL8Array.
        /// </summary>
        public const int ColumnsPerLine = 10;
        /// <summary>
        /// How many '   -    ' header segments follow the 'LOW' segment.
        /// </summary>
        public const int numSpaces = 8;

        /// <summary>
        /// One WRITE statement on the unit: format "*" is list-directed, any other is a format text;
        /// data, when given, is the one integer or real item; advance "no" leaves the record open.
        /// </summary>
        private static void WriteFormatted(int unit, string format, string advance = null, object data = null)
        {
            int status = 0;
            long position = 0L, record = 0L;
            // The flag passed to the opening call depends only on whether an item will follow it.
            byte first = (byte)(data == null ? 96 : 32);
            if (format == "*")
            {
                // The opening and closing calls with nothing between them make one list-directed
                // WRITE with an empty item list.
                ListDirected.jwe_ilst(first, 1, 0, unit, 1, null, 0, 0, 0, ref status, 0L, ref position, null, ref record, 0L, 0L, 0, 0L, 0);
                ListDirected.jwe_ilst(0, ref status, ref position, ref record);
                return;
            }
            byte[] formatBytes = Character.GetBytes(format);
            // The advance text goes as bytes, or null for default advancing, and the format length
            // is passed as the last argument.
            FormattedSequential.jwe_isfm(first, 1, 0, unit, 0, formatBytes, 0, 0, 0, ref status, 0L, ref position, advance == null ? null : Character.GetBytes(advance), ref record, 0L, 0L, 0, 0L, formatBytes.Length);
            // Only int and double items are transferred; data of any other type gets the opening
            // and closing calls with no item between them.
            if (data is int intItem)
            {
                FormattedSequential.jwe_isfm(96, 3, false, ref intItem, 0L, 0L, 4, ref status, ref position, ref record);
            }
            else if (data is double realItem)
            {
                FormattedSequential.jwe_isfm(96, 10, false, ref realItem, 0L, 0L, 8, ref status, ref position, ref record);
            }
            // The closing call always runs, with or without an item, and ends the statement begun
            // above.
            FormattedSequential.jwe_isfm(0, ref status, ref position, ref record);
        }

        public static void WriteIntArray(int[] IntArray, int[] LabelArray, ref int highIndex, ref int outputUnit)
        {
            int i;
            int j;
            int SPAN_BEGIN;
            int SPAN_END;
            
            // The table starts with an empty list-directed record before the header.
            WriteFormatted(unit: outputUnit, format: "*");
            // No items are passed, so output stops before the 10I8 descriptor and only the spacing
            // and literal text are written.
            WriteFormatted(unit: outputUnit, advance: "no", format: "(5X,'LOW     ',10I8)");
            for (i = 1; i <= numSpaces; i++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "( 5X,'   -    ',10I8)");
            }
            // An empty format with default advancing closes the header record.
            WriteFormatted(unit: outputUnit, format: "");
            for (j = 1; j <= highIndex; j += ColumnsPerLine)
            {
                // A span is ColumnsPerLine wide unless fewer labels remain. For highIndex 23 the
                // spans are 1–10 and 11–20, then 21–23 from the else branch. A highIndex of zero
                // or less writes only the header.
                if (highIndex - (j) >= ColumnsPerLine)
                {
                    SPAN_BEGIN = j;
                    SPAN_END = j + ColumnsPerLine - 1;
                }
                else
                {
                    SPAN_BEGIN = j;
                    SPAN_END = j + (highIndex - (j));
                }
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    // Span indices are 1-based, so LabelArray needs at least highIndex elements.
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(I8)", data: LabelArray[i - 1]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                WriteFormatted(unit: outputUnit, advance: "no", format: "('  N ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    // Values are stored in pairs per label: even offset (i-1)*2 feeds the N row
                    // and the next element the SN row, so IntArray needs 2*highIndex elements.
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(I8)", data: IntArray[(i - 1) * 2]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' SN ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(I8)", data: IntArray[(i - 1) * 2 + 1]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                // An empty list-directed record separates each block from the next.
                WriteFormatted(unit: outputUnit, format: "*");
            }
        }

        /// <summary>
        /// Same layout and indexing as WriteIntArray, but the N and SN rows print as F8.2 reals;
        /// the header and label rows are identical.
        /// </summary>
        public static void WriteRL8Array(double[] RL8Array, int[] LabelArray, ref int highIndex, ref int outputUnit)
        {
            int i;
            int j;
            int SPAN_BEGIN;
            int SPAN_END;
            
            WriteFormatted(unit: outputUnit, format: "*");
            WriteFormatted(unit: outputUnit, advance: "no", format: "(5X,'LOW     ',10I8)");
            for (i = 1; i <= numSpaces; i++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "( 5X,'   -    ',10I8)");
            }
            WriteFormatted(unit: outputUnit, format: "");
            for (j = 1; j <= highIndex; j += ColumnsPerLine)
            {
                if (highIndex - (j) >= ColumnsPerLine)
                {
                    SPAN_BEGIN = j;
                    SPAN_END = j + ColumnsPerLine - 1;
                }
                else
                {
                    SPAN_BEGIN = j;
                    SPAN_END = j + (highIndex - (j));
                }
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(I8)", data: LabelArray[i - 1]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                WriteFormatted(unit: outputUnit, advance: "no", format: "('  N ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    // N values come from even offsets of the interleaved pairs, so RL8Array needs
                    // 2*highIndex elements.
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(F8.2)", data: RL8Array[(i - 1) * 2]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' ')");
                WriteFormatted(unit: outputUnit, advance: "no", format: "(' SN ')");
                for (i = SPAN_BEGIN; i <= SPAN_END; i++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(F8.2)", data: RL8Array[(i - 1) * 2 + 1]);
                }
                WriteFormatted(unit: outputUnit, format: "");
                WriteFormatted(unit: outputUnit, format: "*");
            }
        }

        public static void WritePlotArray(double[] rl8Val, ref int UpperRowIndex, ref int UpperColumnIndex, ref int outputUnit)
        {
            int k;
            int i;
            int j;
            
            WriteFormatted(unit: outputUnit, advance: "no", format: "'k  '");
            // The header line carries column numbers 1 through UpperRowIndex, each in eight
            // characters.
            for (k = 1; k <= UpperRowIndex; k++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "(i8)", data: k);
            }
            // The list-directed write with no items ends the non-advancing header line.
            WriteFormatted(unit: outputUnit, format: "*");
            // Each output line is numbered by i and shows one contiguous run of UpperRowIndex
            // values.
            for (i = 1; i <= UpperColumnIndex; i++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "(i3)", data: i);
                for (j = 1; j <= UpperRowIndex; j++)
                {
                    // UpperRowIndex is the leading dimension. With 3 rows, i = 2 and j = 1 read
                    // index 3, so the array needs UpperRowIndex*UpperColumnIndex elements.
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(f8.2)", data: rl8Val[(j - 1) + (i - 1) * UpperRowIndex]);
                }
                WriteFormatted(unit: outputUnit, format: "*");
            }
            // One more empty record follows the whole table.
            WriteFormatted(unit: outputUnit, format: "*");
        }

        public static void WriteDataArray(double[] rl8Val, ref int UpperTreatmentIndex, ref int UpperReaderIndex, ref int UpperCaseIndex, ref int outputUnit)
        {
            int k;
            int i;
            int j;

            // Treatment varies fastest and case slowest. With 2 treatments and 3 readers,
            // caseStride is 6, and reader 2, case 2, treatment 1 reads index 0+2+6 = 8.
            int readerStride = UpperTreatmentIndex;
            int caseStride = UpperReaderIndex * readerStride;
            WriteFormatted(unit: outputUnit, format: "*");
            for (k = 1; k <= UpperReaderIndex; k++)
            {
                // Each reader's section opens with the reader number on its own advancing record.
                WriteFormatted(unit: outputUnit, format: "(i5)", data: k);
                WriteFormatted(unit: outputUnit, advance: "no", format: "");
                for (i = 1; i <= UpperTreatmentIndex; i++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "");
                }
                WriteFormatted(unit: outputUnit, format: "(5X,'Treatment')");
                WriteFormatted(unit: outputUnit, advance: "no", format: "");
                for (i = 1; i <= UpperTreatmentIndex; i++)
                {
                    // Treatment numbers head the columns that the case rows fill below.
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(i8)", data: i);
                }
                WriteFormatted(unit: outputUnit, format: "*");
                for (j = 1; j <= UpperCaseIndex; j++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(i4)", data: j);
                    for (i = 1; i <= UpperTreatmentIndex; i++)
                    {
                        // The array needs UpperTreatmentIndex*UpperReaderIndex*UpperCaseIndex
                        // elements for the largest index to be in range.
                        WriteFormatted(unit: outputUnit, advance: "no", format: "(f8.2)", data: rl8Val[(i - 1) + (k - 1) * readerStride + (j - 1) * caseStride]);
                    }
                    WriteFormatted(unit: outputUnit, format: "*");
                }
                // An empty record follows each reader's section, and another follows the last one.
                WriteFormatted(unit: outputUnit, format: "*");
            }
            WriteFormatted(unit: outputUnit, format: "*");
        }
    }
}
