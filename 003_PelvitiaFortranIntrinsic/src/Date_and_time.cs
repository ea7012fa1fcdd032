/*
 * Fills Fortran-style DATE_AND_TIME outputs from one reading of the local clock: an 8-byte date, a
 * 10-byte time, a 5-byte zone offset and an eight-element integer vector. Each character output is
 * built in a fixed-size temporary buffer and then copied into the caller's byte array, which is
 * cut short if it is smaller and padded with blanks if it is larger. Any output passed as null is
 * skipped, so a caller asks only for the parts it needs. The vector is written from a start index
 * with a stride, so it can land in a section of a larger flattened array. The two overloads differ
 * only in whether that vector is int[] or long[].
 */
using Pelvitia.Fortran;

namespace Pelvitia.Fortran.Intrinsic {

    /// <summary>
    /// DATE_AND_TIME
    /// </summary>
    public class Date_and_time
    {
        /// <summary>
        /// This routine gets the present time and stores them into specified string or array.
        /// </summary>
        public static void jwe_Date_and_time(byte[] string_date, byte[] string_time, byte[] string_zone, int[] values, long startposition, long values_length, long values_factor)
        {
            long i, j;
            System.DateTime dt = new System.DateTime();
            // Reading the clock once means every output describes the same instant; separate reads
            // could straddle a second or midnight and give a date and time that disagree.
            dt = System.DateTime.Now;

            if (string_date != null)
            {
                byte[] t_string_date = new byte[8];
                // Each digit is the code of '0' plus a value from 0 to 9. Month 7 gives Month/10 =
                // 0 and Month%10 = 7, so bytes 4 and 5 read "07". DateTime years run from 1 to
                // 9999, so Year/1000 is always a single digit.
                t_string_date[0] = (byte)(__zero[0] + (byte)(dt.Year/1000));
                t_string_date[1] = (byte)(__zero[0] + (byte)(dt.Year/100%10));
                t_string_date[2] = (byte)(__zero[0] + (byte)(dt.Year%100/10));
                t_string_date[3] = (byte)(__zero[0] + (byte)(dt.Year%10));
                t_string_date[4] = (byte)(__zero[0] + (byte)(dt.Month/10));
                t_string_date[5] = (byte)(__zero[0] + (byte)(dt.Month%10));
                t_string_date[6] = (byte)(__zero[0] + (byte)(dt.Day/10));
                t_string_date[7] = (byte)(__zero[0] + (byte)(dt.Day%10));

                // Copies at most 8 bytes: a 6-byte destination gets only the year and month, and a
                // 12-byte one gets the full date followed by 4 blanks.
                for (i = 0 ; i < string_date.Length ; i++)
                {
                    if (i < 8)
                    {
                        string_date[i] = t_string_date[i];
                    }
                    else
                    {
                        string_date[i] = __blank[0];
                    }
                }
            }

            if (string_time != null)
            {
                // Layout is hhmmss.sss. A Millisecond of 45 gives 45/100 = 0, 45/10%10 = 4 and
                // 45%10 = 5, so the fraction reads "045".
                byte[] t_string_time = new byte[10];
                t_string_time[0] = (byte)(__zero[0] + (byte)(dt.Hour/10));
                t_string_time[1] = (byte)(__zero[0] + (byte)(dt.Hour%10));
                t_string_time[2] = (byte)(__zero[0] + (byte)(dt.Minute/10));
                t_string_time[3] = (byte)(__zero[0] + (byte)(dt.Minute%10));
                t_string_time[4] = (byte)(__zero[0] + (byte)(dt.Second/10));
                t_string_time[5] = (byte)(__zero[0] + (byte)(dt.Second%10));
                t_string_time[6] = __period[0];
                t_string_time[7] = (byte)(__zero[0] + (byte)(dt.Millisecond/100));
                t_string_time[8] = (byte)(__zero[0] + (byte)(dt.Millisecond/10%10));
                t_string_time[9] = (byte)(__zero[0] + (byte)(dt.Millisecond%10));

                for (i = 0 ; i < string_time.Length ; i++)
                {
                    if (i < 10)
                    {
                        string_time[i] = t_string_time[i];
                    }
                    else
                    {
                        string_time[i] = __blank[0];
                    }
                }
            }

            // The offset is computed even when string_zone is null, because element 3 of the
            // values vector also needs it.
            System.TimeZone tz = System.TimeZone.CurrentTimeZone;
            System.TimeSpan dtf = tz.GetUtcOffset(dt);
            if (string_zone != null)
            {
                byte[] t_string_zone = new byte[5];
                // Digits come from the absolute hours and minutes, and the sign goes in byte 0, so
                // an offset of -5 h -30 min becomes "-0530".
                int t_dtf_h = (dtf.Hours >= 0) ?  dtf.Hours :   -dtf.Hours;
                int t_dtf_m = (dtf.Minutes >= 0) ? dtf.Minutes : -dtf.Minutes;
                t_string_zone[0] = (dtf.Hours >= 0) ? __plus[0] : __minus[0];
                t_string_zone[1] = (byte)(__zero[0] + (byte)(t_dtf_h/10));
                t_string_zone[2] = (byte)(__zero[0] + (byte)(t_dtf_h%10));
                t_string_zone[3] = (byte)(__zero[0] + (byte)(t_dtf_m/10));
                t_string_zone[4] = (byte)(__zero[0] + (byte)(t_dtf_m%10));

                for (i = 0 ; i < string_zone.Length ; i++)
                {
                    if (i < 5)
                    {
                        string_zone[i] = t_string_zone[i];
                    }
                    else
                    {
                        string_zone[i] = __blank[0];
                    }
                }
            }

            if (values != null)
            {
                int[] t_values = new int[8];
                t_values[0] = dt.Year;
                t_values[1] = dt.Month;
                t_values[2] = dt.Day;
                // Element 3 is the offset in minutes: +5 h 30 min gives 5*60 + 30 = 330, and -5 h
                // -30 min gives -330, since both TimeSpan parts carry the sign.
                t_values[3] = dtf.Hours * 60 + dtf.Minutes;
                t_values[4] = dt.Hour;
                t_values[5] = dt.Minute;
                t_values[6] = dt.Second;
                t_values[7] = dt.Millisecond;
                long array_length;
                // At most eight elements are written. A values_length of 3 stores only year, month
                // and day, and zero or a negative length stores nothing.
                array_length = (values_length >= 8) ? 8 : values_length;
                i = 0;
                // Element i goes to values[startposition + i*values_factor]. With startposition 2
                // and values_factor 3, the eight elements land at indices 2, 5, 8, ... 23, so the
                // array must reach the last index used.
                j = startposition;
                while (i < array_length)
                {
                    values[j] = t_values[i];
                    i++;
                    j += values_factor;
                }
            }
        }

        /// <summary>
        /// Each field holds the two bytes BitConverter gives for a char. Only element [0] is used:
        /// on a little-endian machine it is the low byte, which serves as the single-byte code for
        /// the character.
        /// </summary>
        private static byte[] __zero = System.BitConverter.GetBytes('0');
        private static byte[] __blank = System.BitConverter.GetBytes(' ');
        private static byte[] __period = System.BitConverter.GetBytes('.');
        private static byte[] __plus = System.BitConverter.GetBytes('+');
        private static byte[] __minus = System.BitConverter.GetBytes('-');

        /// <summary>
        /// This routine gets the present time and stores them into specified string or array.
        /// </summary>
        public static void jwe_Date_and_time(byte[] string_date, byte[] string_time, byte[] string_zone, long[] values, long startposition, long values_length, long values_factor)
        {
            long i, j;
            System.DateTime dt = new System.DateTime();
            dt = System.DateTime.Now;

            if (string_date != null)
            {
                byte[] t_string_date = new byte[8];
                t_string_date[0] = (byte)(__zero[0] + (byte)(dt.Year/1000));
                t_string_date[1] = (byte)(__zero[0] + (byte)(dt.Year/100%10));
                t_string_date[2] = (byte)(__zero[0] + (byte)(dt.Year%100/10));
                t_string_date[3] = (byte)(__zero[0] + (byte)(dt.Year%10));
                t_string_date[4] = (byte)(__zero[0] + (byte)(dt.Month/10));
                t_string_date[5] = (byte)(__zero[0] + (byte)(dt.Month%10));
                t_string_date[6] = (byte)(__zero[0] + (byte)(dt.Day/10));
                t_string_date[7] = (byte)(__zero[0] + (byte)(dt.Day%10));

                for (i = 0 ; i < string_date.Length ; i++)
                {
                    if (i < 8)
                    {
                        string_date[i] = t_string_date[i];
                    }
                    else
                    {
                        string_date[i] = __blank[0];
                    }
                }
            }

            if (string_time != null)
            {
                byte[] t_string_time = new byte[10];
                t_string_time[0] = (byte)(__zero[0] + (byte)(dt.Hour/10));
                t_string_time[1] = (byte)(__zero[0] + (byte)(dt.Hour%10));
                t_string_time[2] = (byte)(__zero[0] + (byte)(dt.Minute/10));
                t_string_time[3] = (byte)(__zero[0] + (byte)(dt.Minute%10));
                t_string_time[4] = (byte)(__zero[0] + (byte)(dt.Second/10));
                t_string_time[5] = (byte)(__zero[0] + (byte)(dt.Second%10));
                t_string_time[6] = __period[0];
                t_string_time[7] = (byte)(__zero[0] + (byte)(dt.Millisecond/100));
                t_string_time[8] = (byte)(__zero[0] + (byte)(dt.Millisecond/10%10));
                t_string_time[9] = (byte)(__zero[0] + (byte)(dt.Millisecond%10));

                for (i = 0 ; i < string_time.Length ; i++)
                {
                    if (i < 10)
                    {
                        string_time[i] = t_string_time[i];
                    }
                    else
                    {
                        string_time[i] = __blank[0];
                    }
                }
            }

            System.TimeZone tz = System.TimeZone.CurrentTimeZone;
            System.TimeSpan dtf = tz.GetUtcOffset(dt);
            if (string_zone != null)
            {
                byte[] t_string_zone = new byte[5];
                int t_dtf_h = (dtf.Hours >= 0) ?  dtf.Hours :   -dtf.Hours;
                int t_dtf_m = (dtf.Minutes >= 0) ? dtf.Minutes : -dtf.Minutes;
                t_string_zone[0] = (dtf.Hours >= 0) ? __plus[0] : __minus[0];
                t_string_zone[1] = (byte)(__zero[0] + (byte)(t_dtf_h/10));
                t_string_zone[2] = (byte)(__zero[0] + (byte)(t_dtf_h%10));
                t_string_zone[3] = (byte)(__zero[0] + (byte)(t_dtf_m/10));
                t_string_zone[4] = (byte)(__zero[0] + (byte)(t_dtf_m%10));

                for (i = 0 ; i < string_zone.Length ; i++)
                {
                    if (i < 5)
                    {
                        string_zone[i] = t_string_zone[i];
                    }
                    else
                    {
                        string_zone[i] = __blank[0];
                    }
                }
            }

            if (values != null)
            {
                // Each field is widened to long before the arithmetic, so element 3 is computed as
                // long. The order, the length cap and the start and stride rules match the int[]
                // overload.
                long[] t_values = new long[8];
                t_values[0] = (long)dt.Year;
                t_values[1] = (long)dt.Month;
                t_values[2] = (long)dt.Day;
                t_values[3] = (long)dtf.Hours * 60 + (long)dtf.Minutes;
                t_values[4] = (long)dt.Hour;
                t_values[5] = (long)dt.Minute;
                t_values[6] = (long)dt.Second;
                t_values[7] = (long)dt.Millisecond;
                long array_length;
                array_length = (values_length >= 8) ? 8 : values_length;
                i = 0;
                j = startposition;
                while (i < array_length)
                {
                    values[j] = t_values[i];
                    i++;
                    j += values_factor;
                }
            }
        }
    }
}
