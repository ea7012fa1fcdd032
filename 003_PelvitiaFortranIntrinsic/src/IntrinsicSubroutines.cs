/*
 * Exposes MVBITS and DATE_AND_TIME as public static subroutines. Each overload passes its
 * arguments straight to Mvbits.jwe_Mvbits or Date_and_time.jwe_Date_and_time, with one Mvbits
 * overload per integer width and one Date_And_Time overload per values array type.
 */
using Pelvitia.Fortran.Intrinsic;

namespace Pelvitia.Fortran.Intrinsic
{
    /// <summary>
    /// Class for intrinsic functions
    /// </summary>
    public class IntrinsicSubroutines
    {

        /// <summary>
        /// to is forwarded by ref, so whatever the callee stores in it reaches the caller's
        /// variable.
        /// </summary>
        public static void Mvbits(sbyte from, int frompos, int len, ref sbyte to, int topos)
        {
            Pelvitia.Fortran.Intrinsic.Mvbits.jwe_Mvbits(from, frompos, len, ref to, topos);
        }
        public static void Mvbits(short from, int frompos, int len, ref short to, int topos)
        {
            Pelvitia.Fortran.Intrinsic.Mvbits.jwe_Mvbits(from, frompos, len, ref to, topos);
        }
        public static void Mvbits(int from, int frompos, int len, ref int to, int topos)
        {
            Pelvitia.Fortran.Intrinsic.Mvbits.jwe_Mvbits(from, frompos, len, ref to, topos);
        }
        public static void Mvbits(long from, int frompos, int len, ref long to, int topos)
        {
            Pelvitia.Fortran.Intrinsic.Mvbits.jwe_Mvbits(from, frompos, len, ref to, topos);
        }

        //Date_And_Time
        public static void Date_And_Time(byte[] string_date, byte[] string_time, byte[] string_zone, int[] values, long startposition, long values_length, long values_factor)
        {
            // The int[] and long[] overloads differ only in the values array type; the arrays and
            // the three long arguments pass through unchanged.
            Date_and_time.jwe_Date_and_time(string_date, string_time, string_zone, values, startposition, values_length, values_factor);
        }
        public static void Date_And_Time(byte[] string_date, byte[] string_time, byte[] string_zone, long[] values, long startposition, long values_length, long values_factor)
        {
            Date_and_time.jwe_Date_and_time(string_date, string_time, string_zone, values, startposition, values_length, values_factor);
        }
    }
}
