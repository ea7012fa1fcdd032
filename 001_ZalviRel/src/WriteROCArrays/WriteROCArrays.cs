using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using static Pelvitia.Fortran.Intrinsic;
using static Pelvitia.Fortran.Precision;

namespace WriteROCArrays
{
    public sealed class WriteROCArrays
    {
        public const int ColumnsPerLine = 10;
        public const int numSpaces = 8;

        public static void WriteIntArray(int[] IntArray, int[] LabelArray, ref int highIndex, ref int outputUnit)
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
                WriteFormatted(unit: outputUnit, format: "*");
            }
        }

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
                if (highIndex - (j) >= 10)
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
            for (k = 1; k <= UpperRowIndex; k++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "(i8)", data: k);
            }
            WriteFormatted(unit: outputUnit, format: "*");
            for (i = 1; i <= UpperColumnIndex; i++)
            {
                WriteFormatted(unit: outputUnit, advance: "no", format: "(i3)", data: i);
                for (j = 1; j <= UpperRowIndex; j++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(f8.2)", data: rl8Val[(j - 1) + (i - 1) * 2]);
                }
                WriteFormatted(unit: outputUnit, format: "*");
            }
            WriteFormatted(unit: outputUnit, format: "*");
        }

        public static void WriteDataArray(double[] rl8Val, ref int UpperTreatmentIndex, ref int UpperReaderIndex, ref int UpperCaseIndex, ref int outputUnit)
        {
            int k;
            int i;
            int j;

            int readerStride = UpperTreatmentIndex;
            int caseStride = UpperReaderIndex * readerStride;
            WriteFormatted(unit: outputUnit, format: "*");
            for (k = 1; k <= UpperReaderIndex; k++)
            {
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
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(i8)", data: i);
                }
                WriteFormatted(unit: outputUnit, format: "*");
                for (j = 1; j <= UpperCaseIndex; j++)
                {
                    WriteFormatted(unit: outputUnit, advance: "no", format: "(i4)", data: j);
                    for (i = 1; i <= UpperTreatmentIndex; i++)
                    {
                        WriteFormatted(unit: outputUnit, advance: "no", format: "(f8.2)", data: rl8Val[(i - 1) + (k - 1) * readerStride + (j - 1) * caseStride]);
                    }
                    WriteFormatted(unit: outputUnit, format: "*");
                }
                WriteFormatted(unit: outputUnit, format: "*");
            }
            WriteFormatted(unit: outputUnit, format: "*");
        }
    }
}
