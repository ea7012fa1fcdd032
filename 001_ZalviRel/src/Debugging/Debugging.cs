/*
 * Writes a labelled value or array to the debug log, one list-directed record per line. The public
 * DisplayState entry points turn scalar, logical, character and array arguments into boxed items.
 * Slice and Matrix gather array elements counted from the descriptor's start subscript. Line then
 * emits each record as an open call, one call per item, and a closing call. The switches are
 * shared static state; callers test them before calling, as Empty_Collapser.Convert does with
 * DebugCollapse.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;
using ClassKind = Pelvitia.Fortran.Attributes.ClassAttribute.ClassKind;
using Access = Pelvitia.Fortran.Attributes.ClassAttribute.Accessibility;

namespace Debugging
{
    /// <summary>
    /// Debug switches and the routines that write a labelled value to the debug log, unit 1954,
    /// which the start opens when the marker file is present. The detail switches start on; the
    /// start clears them all when debugging is off.
    /// </summary>
    [Class(ClassKind.Module, Access.Public)]
    public sealed class Debugging
    {
        /// <summary>
        /// Empty_Collapser.Convert writes to this unit through its own literal 1954, so the two
        /// values must agree.
        /// </summary>
        public const int DebugUnit = 1954;

        /// <summary>
        /// Master switch; unlike the detail switches it starts false.
        /// </summary>
        public static bool Debug;
        public static bool DebugInput = true;
        public static bool DebugJackknife = true;
        public static bool DebugRSCORE = true;
        public static bool DebugSens = true;
        public static bool DebugPSV = true;
        /// <summary>
        /// Read by Empty_Collapser.Convert to decide whether to dump its arrays before and after
        /// collapsing.
        /// </summary>
        public static bool DebugCollapse = true;
        public static bool DebugPROPROC = true;
        public static bool DebugBIGAMMA = true;
        public static bool DebugCBM = true;
        public static bool DebugANOVA = true;

        public static void DisplayStateMsg(byte[] msg, FortranVariableDescriptor msgDescriptor)
        {
            // Null items gives a record that holds only the label, so Line counts one item.
            Line(msg, msgDescriptor, null);
        }

        public static void DisplayStateText(byte[] name, byte[] text, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor textDescriptor)
        {
            // Takes the character length named by the text descriptor, starting at its start
            // subscript, and turns it into a string. Line therefore writes it through its
            // character path.
            Line(name, nameDescriptor, new object[] { Character.GetString(text, textDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), textDescriptor.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1)) });
        }

        public static void DisplayStateInt(byte[] name, ref int value, FortranVariableDescriptor nameDescriptor)
        {
            // Boxed as int so Line picks the integer path by runtime type. The ref parameter is
            // only read.
            Line(name, nameDescriptor, new object[] { value });
        }

        public static void DisplayStateLog(byte[] name, ref bool value, FortranVariableDescriptor nameDescriptor)
        {
            // A logical goes out as the one-character string T or F through the character path,
            // not as a number.
            Line(name, nameDescriptor, new object[] { value ? "T" : "F" });
        }

        public static void DisplayStateRL8(byte[] name, ref double value, FortranVariableDescriptor nameDescriptor)
        {
            // Boxed as double so Line picks the real path.
            Line(name, nameDescriptor, new object[] { value });
        }

        /// <summary>
        /// values(1:count).
        /// </summary>
        public static void DisplayStateRL8Array1(byte[] name, double[] values, ref int count, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            // A lower bound of 1 makes the element count equal to count.
            int low = 1;
            DisplayStateRL8Array01(name, values, ref low, ref count, nameDescriptor, valuesDescriptor);
        }

        /// <summary>
        /// values(low:high), the first element at the descriptor's start.
        /// </summary>
        public static void DisplayStateRL8Array01(byte[] name, double[] values, ref int low, ref int high, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            // low and high only set how many elements are written, high - low + 1 clamped at 0.
            // For example, low 3 and high 5 writes three elements. If high is below low, the
            // record holds only the label.
            Line(name, nameDescriptor, Slice(values, valuesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), System.Math.Max(high - low + 1, 0)));
        }

        public static void DisplayStateIntArray01(byte[] name, int[] values, ref int low, ref int high, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            // Same count rule as the real version; items are boxed ints.
            Line(name, nameDescriptor, Slice(values, valuesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), System.Math.Max(high - low + 1, 0)));
        }

        /// <summary>
        /// values(rows, columns) in column order, one line a row.
        /// </summary>
        public static void DisplayStateRL8Array2(byte[] name, double[] values, ref int rows, ref int columns, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            // A first column of 1 makes the column count equal to columns.
            int first = 1;
            DisplayStateRL8Array02(name, values, ref rows, ref first, ref columns, nameDescriptor, valuesDescriptor);
        }

        /// <summary>
        /// values(rows, low:high) in column order, one line a row.
        /// </summary>
        public static void DisplayStateRL8Array02(byte[] name, double[] values, ref int rows, ref int low, ref int high, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            // The column count is not clamped here. Matrix sizes each row with Max(columns, 0) and
            // its inner loop does not run for a negative count.
            Matrix(name, nameDescriptor, values, valuesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), rows, high - low + 1, false);
        }

        /// <summary>
        /// values(rows, columns), stored row after row when byRow is set.
        /// </summary>
        public static void DisplayStateRL8Array2R(byte[] name, double[] values, ref int rows, ref int columns, ref bool byRow, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            Matrix(name, nameDescriptor, values, valuesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), rows, columns, byRow);
        }

        public static void DisplayStateIntArray2(byte[] name, int[] values, ref int rows, ref int columns, FortranVariableDescriptor nameDescriptor, FortranVariableDescriptor valuesDescriptor)
        {
            Matrix(name, nameDescriptor, values, valuesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1), rows, columns, false);
        }

        /// <summary>
        /// Copies count consecutive elements from start through Array.GetValue, boxing each one. An
        /// index past the array end throws IndexOutOfRangeException.
        /// </summary>
        private static object[] Slice(System.Array values, int start, int count)
        {
            object[] items = new object[count];
            for (int i = 0; i < count; i++)
            {
                items[i] = values.GetValue(start + i);
            }
            return items;
        }

        /// <summary>
        /// Writes the label alone as a header record, then one record per row. In column order
        /// element (i, j) sits at start + i + j*rows; in row order it sits at start + i*columns +
        /// j. For example, rows 2, columns 3, i 1, j 1 gives start+3 in column order and start+4 in
        /// row order.
        /// </summary>
        private static void Matrix(byte[] name, FortranVariableDescriptor nameDescriptor, System.Array values, int start, int rows, int columns, bool byRow)
        {
            Line(name, nameDescriptor, null);
            for (int i = 0; i < rows; i++)
            {
                object[] items = new object[System.Math.Max(columns, 0)];
                for (int j = 0; j < columns; j++)
                {
                    items[j] = values.GetValue(start + (byRow ? i * columns + j : i + j * rows));
                }
                // Row records carry no label.
                Line(null, null, items);
            }
        }

        /// <summary>
        /// One list-directed record on the debug log: the label, then the items.
        /// </summary>
        private static void Line(byte[] label, FortranVariableDescriptor labelInfo, object[] items)
        {
            int status = 0;
            long position = 0L, record = 0L;
            // count is the number of items still to write in this record. It is decremented before
            // each item, so only the last item sees zero.
            int count = (label == null ? 0 : 1) + (items == null ? 0 : items.Length);
            // The open call gets 96 when nothing will follow and 32 otherwise. status, position
            // and record are shared by every call for this record.
            ListDirected.jwe_ilst((byte)(count > 0 ? 32 : 96), 1, 0, DebugUnit, 1, null, 0, 0, 0, ref status, 0L, ref position, null, ref record, 0L, 0L, 0, 0L, 0);
            if (label != null)
            {
                // The label length comes from labelInfo, so a non-null label needs a non-null
                // descriptor.
                ListDirected.jwe_ilst((byte)(--count > 0 ? 32 : 96), 17, false, label, 0L, 0L, labelInfo.GetInfo(FortranVariableDescriptor.Request.CharacterLength, 1), ref status, ref position, ref record);
            }
            for (int i = 0; items != null && i < items.Length; i++)
            {
                byte flag = (byte)(--count > 0 ? 32 : 96);
                if (items[i] is int intItem)
                {
                    // Integers are passed with 3 and a length of 4; reals with 10 and 8 below.
                    ListDirected.jwe_ilst(flag, 3, false, ref intItem, 0L, 0L, 4, ref status, ref position, ref record);
                }
                else if (items[i] is double realItem)
                {
                    ListDirected.jwe_ilst(flag, 10, false, ref realItem, 0L, 0L, 8, ref status, ref position, ref record);
                }
                else
                {
                    // Any other item is cast to string. Only strings reach here from the callers
                    // above; another type would throw InvalidCastException.
                    byte[] text = Character.GetBytes((string)items[i]);
                    ListDirected.jwe_ilst(flag, 17, false, text, 0L, 0L, text.Length, ref status, ref position, ref record);
                }
            }
            // Closes the record opened above.
            ListDirected.jwe_ilst(0, ref status, ref position, ref record);
        }
    }
}
