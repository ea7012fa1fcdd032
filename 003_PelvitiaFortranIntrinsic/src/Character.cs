using System;

namespace Pelvitia.Fortran.Intrinsic {
  /// <summary>
  /// Character
  /// </summary>
  public class Character {
    /// <summary>
    /// ACHAR
    /// </summary>
    /// <param name="i">integer</param>
    /// <returns>an ASCII Code of only one character as byte array</returns>
    public static byte[] Achar(int i) {
      // (byte)i keeps the low 8 bits in the default unchecked context, so 321 gives 65. Each call
      // returns a new one-byte array.
      byte[] result = new byte[1];
      result[0] = (byte)i;
      return result;
    }

    /// <summary>
    /// CHARACTER
    /// </summary>
    /// <param name="i">integer</param>
    /// <returns>Function for the Character type conversion</returns>
    public static byte[] Char(int i) {
      // Same conversion as Achar.
      byte[] result = new byte[1];
      result[0] = (byte)i;
      return result;
    }

    /// <summary>
    /// IACHAR
    /// </summary>
    /// <param name="c">character type data (ASCII Code)</param>
    /// <param name="c_firstposition">first position of parameter</param>
    /// <param name="c_length">length of parameter</param>
    /// <returns>returns the same value as character-type c</returns>
    public static int Iachar(byte[] c, int c_firstposition, int c_length) {
      // Reads only the first byte; c_length is not used, and the byte is returned as 0 to 255.
      return c[c_firstposition];
    }

    /// <summary>
    /// ICHAR
    /// </summary>
    /// <param name="c">character type data (ASCII Code)</param>
    /// <param name="c_firstposition">first position of the string</param>
    /// <param name="c_length">length of parameter</param>
    /// <returns>the internal value of the character based on the character type</returns>
    public static int Ichar(byte[] c, int c_firstposition, int c_length) {
      return (int)c[c_firstposition];
    }

    /// <summary>
    /// INDEX
    /// </summary>
    /// <param name="string_index">byte array that represents search object string</param>
    /// <param name="string_firstposition">first position of parameter</param>
    /// <param name="string_length">length of parameter</param>
    /// <param name="substring_index">byte array that represents search pattern string</param>
    /// <param name="substring_firstposition">first position of parameter</param>
    /// <param name="substring_length">length of parameter</param>
    /// <param name="back">if true, search from back; else search from front</param>
    /// <returns>the position where search pattern characters begin within the search string</returns>
    public static int Index(byte[] string_index, int string_firstposition, int string_length, byte[] substring_index, int substring_firstposition, int substring_length, bool back) {
      // Returns a 1-based position within the slice, or 0 when there is no match. An empty pattern
      // gives 1 when searching forward and string_length + 1 when searching back.
      int i;
      int j;
      int last, firstpos;
      byte temp_s, temp_sub;
      if (back == false) {
        if (substring_length == 0) {
          return 1;
        }
        // If the pattern is longer than the string, last is negative and the result is 0.
        last = string_length - substring_length;
        for (i = 0; i <= last; i++) {
          firstpos = string_firstposition + i;
          j = substring_firstposition;
          temp_s = string_index[firstpos];
          temp_sub = substring_index[j];
          while (temp_s == temp_sub) {
            firstpos++;
            j++;
            // The end test comes before the next read, so no byte past the candidate is read.
            if (j >= (substring_firstposition + substring_length)) {
              return i + 1;
            }
            temp_s = string_index[firstpos];
            temp_sub = substring_index[j];
          }
        }
      } else {
        if (substring_length == 0) {
          return (string_length + 1);
        }
        last = substring_length - 1;
        // i is the offset of the candidate's last byte; matching runs backward from the pattern's
        // last byte.
        for (i = (string_length - 1); i >= last; i--) {
          firstpos = string_firstposition + i;
          j = substring_firstposition + substring_length - 1;
          temp_s = string_index[firstpos];
          temp_sub = substring_index[j];
          while (temp_s == temp_sub) {
            firstpos--;
            j--;
            if (j < substring_firstposition) {
              // Example: "ABAB" with "AB" matches at i = 3 and returns 3 - 2 + 2 = 3.
              return i - substring_length + 2;
            }
            temp_s = string_index[firstpos];
            temp_sub = substring_index[j];
          }
        }
      }
      return 0;
    }


    /// <summary>
    /// LLE
    /// </summary>
    /// <param name="string_a">byte array that represents first object</param>
    /// <param name="string_a_firstposition">first position of first object</param>
    /// <param name="string_a_length">length of first object</param>
    /// <param name="string_b">byte array that represents second object</param>
    /// <param name="string_b_firstposition">first position of second object</param>
    /// <param name="string_b_length">length of parameter</param>
    /// <returns>if string_a lexical compare IS less than or equal to string_b in ASCII method, return is true; else false.</returns>
    public static bool Lle(byte[] string_a, int string_a_firstposition, int string_a_length, byte[] string_b, int string_b_firstposition, int string_b_length) {
      // The four comparisons differ only in how they test the sign of ASCII_Compare.
      if (ASCII_Compare(string_a, string_a_firstposition, string_a_length, string_b, string_b_firstposition, string_b_length, "Lle") <= 0) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// LLT
    /// </summary>
    /// <param name="string_a">byte array that represents first object</param>
    /// <param name="string_a_firstposition">first position of first object</param>
    /// <param name="string_a_length">length of first object</param>
    /// <param name="string_b">byte array that represents second object</param>
    /// <param name="string_b_firstposition">first position of second object</param>
    /// <param name="string_b_length">length of parameter</param>
    /// <returns>if string_a lexical compare IS less than string_b in ASCII method, return is true; else false.</returns>
    public static bool Llt(byte[] string_a, int string_a_firstposition, int string_a_length, byte[] string_b, int string_b_firstposition, int string_b_length) {
      if (ASCII_Compare(string_a, string_a_firstposition, string_a_length, string_b, string_b_firstposition, string_b_length, "Llt") < 0) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// LGE
    /// </summary>
    /// <param name="string_a">byte array that represents first object</param>
    /// <param name="string_a_firstposition">first position of first object</param>
    /// <param name="string_a_length">length of first object</param>
    /// <param name="string_b">byte array that represents second object</param>
    /// <param name="string_b_firstposition">first position of second object</param>
    /// <param name="string_b_length">length of parameter</param>
    /// <returns>if string_a lexical compare IS greater than or equal to string_b in ASCII method, return is true; else false.</returns>
    public static bool Lge(byte[] string_a, int string_a_firstposition, int string_a_length, byte[] string_b, int string_b_firstposition, int string_b_length) {
      if (ASCII_Compare(string_a, string_a_firstposition, string_a_length, string_b, string_b_firstposition, string_b_length, "Lge") >= 0) {
        return true;
      } else {
        return false;
      }
    }

    /// <summary>
    /// LGT
    /// </summary>
    /// <param name="string_a">byte array that represents first object</param>
    /// <param name="string_a_firstposition">first position of first object</param>
    /// <param name="string_a_length">length of first object</param>
    /// <param name="string_b">byte array that represents second object</param>
    /// <param name="string_b_firstposition">first position of second object</param>
    /// <param name="string_b_length">length of parameter</param>
    /// <returns>if string_a lexical compare IS greater than string_b in ASCII method, return is true; else false.</returns>
    public static bool Lgt(byte[] string_a, int string_a_firstposition, int string_a_length, byte[] string_b, int string_b_firstposition, int string_b_length) {
      if (ASCII_Compare(string_a, string_a_firstposition, string_a_length, string_b, string_b_firstposition, string_b_length, "Lgt") > 0) {
        return true;
      } else {
        return false;
      }
    }


    /// <summary>
    /// The shorter string is treated as padded with blanks (32) to the longer length. Bytes above
    /// 127 become 26 first, so all of them compare equal to each other and to 26. The result is the
    /// difference of the first unequal bytes; callers use only its sign.
    /// </summary>
    internal static int ASCII_Compare(byte[] string_a, int string_a_firstposition, int string_a_length, byte[] string_b, int string_b_firstposition, int string_b_length, string fname) {
      int i, j;
      int a_last = string_a_firstposition + string_a_length;
      int b_last = string_b_firstposition + string_b_length;
      byte temp_a, temp_b;
      if (string_a_length <= string_b_length) {
        for (i = string_a_firstposition, j = string_b_firstposition; i < a_last; ) {
          temp_a = string_a[i];
          temp_b = string_b[j];
          if (temp_a > 127) {
            temp_a = 26;
          }
          if (temp_b > 127) {
            temp_b = 26;
          }
          if (temp_a == temp_b) {
            i++;
            j++;
            continue;
          } else {
            return temp_a - temp_b;
          }
        }
        // Example: "AB" against "AB!" gives 32 - 33 = -1, so a is less. Trailing blanks compare
        // equal.
        for (; j < b_last; j++) {
          temp_b = string_b[j];
          if (temp_b > 127) {
            temp_b = 26;
          }
          if (temp_b != 32) {
            return 32 - temp_b;
          }
        }
      } else {
        for (i = string_a_firstposition, j = string_b_firstposition; j < b_last; ) {
          temp_a = string_a[i];
          temp_b = string_b[j];
          if (temp_a > 127) {
            temp_a = 26;
          }
          if (temp_b > 127) {
            temp_b = 26;
          }
          if (temp_a == temp_b) {
            i++;
            j++;
            continue;
          } else {
            return temp_a - temp_b;
          }
        }
        // a is the longer string here; the operand order keeps the sign meaning a minus b.
        for (; i < a_last; i++) {
          temp_a = string_a[i];
          if (temp_a > 127) {
            temp_a = 26;
          }
          if (temp_a != 32) {
            return temp_a - 32;
          }
        }
      }
      return 0;
    }

    /// <summary>
    /// TRIM
    /// </summary>
    /// <param name="result">receives the string without its trailing blanks, from index 0</param>
    /// <param name="result_length">set to the length of the trimmed string</param>
    /// <param name="str">byte array that represents object string</param>
    /// <param name="str_firstposition">first position of parameter</param>
    /// <param name="str_length">length of parameter</param>
    public static void Trim(byte[] result, ref int result_length, byte[] str, int str_firstposition, int str_length) {
      result_length = Len_Trim(str, str_firstposition, str_length);
      Array.Copy(str, str_firstposition, result, 0, result_length);
    }

    /// <summary>
    /// LEN_TRIM
    /// </summary>
    /// <param name="str">byte array that represents object string</param>
    /// <param name="str_firstposition">first position of parameter</param>
    /// <param name="str_length">length of parameter</param>
    /// <returns>the length without trailing blanks (32); 0 when all bytes are blanks</returns>
    public static int Len_Trim(byte[] str, int str_firstposition, int str_length) {
      int i = str_length;
      while (i > 0 && str[str_firstposition + i - 1] == 32) {
        i--;
      }
      return i;
    }

    /// <summary>
    /// ADJUSTL
    /// </summary>
    /// <param name="str">byte array that represents object string</param>
    /// <param name="str_firstposition">first position of parameter</param>
    /// <param name="str_length">length of parameter</param>
    /// <returns>a character string with leading blanks removed from the original string and
    /// added at the end of the result</returns>
    public static byte[] Adjustl(byte[] str, int str_firstposition, int str_length) {
      int i = 0;
      int j;
      byte[] result = new byte[str_length];
      // The blank is the first byte of the UTF-16 encoding of ' ', which is 32 on a little-endian
      // machine.
      byte[] space = System.BitConverter.GetBytes(' ');
      byte blank = space[0];
      // The result is always a new array of str_length bytes, so empty input gives an empty array.
      if (str_length == 0) {
        return result;
      }
      for (i = str_firstposition; i < (str_firstposition + str_length); i++) {
        if (str[i] != blank) {
          break;
        }
      }
      // i is the count of leading blanks. When it is 0 or the whole length, the input is copied
      // unchanged.
      i = i - str_firstposition;
      if (str_length == i||!(i > 0)) {
        for (i = 0; i < str_length; i++) {
          result[i] = str[str_firstposition + i];
        }
        return result;
      }
      // Example: " AB" has i = 1 and becomes "AB ".
      for (j = 0; j < (str_length - i); j++) {
        result[j] = str[str_firstposition + i + j];
      }
      for (; j < str_length; j++) {
        result[j] = blank;
      }
      return result;
    }

    /// <summary>
    /// ADJUSTR
    /// </summary>
    /// <param name="str">byte array that represents object string</param>
    /// <param name="str_firstposition">first position of parameter</param>
    /// <param name="str_length">length of parameter</param>
    /// <returns>a character string with trailing blanks removed from the original string and
    /// added at the beginning of the result</returns>
    public static byte[] Adjustr(byte[] str, int str_firstposition, int str_length) {
      int i = 0;
      int j;
      byte[] result = new byte[str_length];
      byte[] space = System.BitConverter.GetBytes(' ');
      byte blank = space[0];
      if (str_length == 0) {
        return result;
      }
      for (i = str_firstposition + str_length - 1; i != str_firstposition - 1; i--) {
        if (str[i] != blank) {
          break;
        }
      }
      // i is the offset of the last non-blank byte, or -1 if all are blank. Both that case and no
      // trailing blank copy the input unchanged.
      i = i - str_firstposition;
      if (i == -1 || i == (str_length - 1)) {
        for (i = 0; i < str_length; i++) {
          result[i] = str[(str_firstposition + i)];
        }
        return result;
      }
      // i becomes the count of trailing blanks, which move to the front. Example: "AB " gives i =
      // 1 and " AB".
      i = str_length - i - 1;
      for (j = 0; j < i; j++) {
        result[j] = blank;
      }
      for (; j < str_length; j++) {
        result[j] = str[(str_firstposition + j - i)];
      }

      return result;
    }
  }
}
