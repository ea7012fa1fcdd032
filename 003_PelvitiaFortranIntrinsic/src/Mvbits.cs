/*
 * Copies a field of len bits from `from`, starting at bit frompos counted from the least
 * significant bit, into to at bit topos. The other bits of to are left as they were. Each overload
 * checks len, frompos and topos against the bit width and sets to to 0 on any out-of-range value.
 * It then ORs the shifted source field with to after the target window is cleared. The int and
 * long overloads return early for len 0 and for a full-width len, because their shift counts would
 * otherwise reach the operand width.
 */
namespace Pelvitia.Fortran.Intrinsic
{
    using System;

    public class Mvbits
    {
        // sbyte 版.
        public static void jwe_Mvbits(SByte from,Int32 frompos,Int32 len,ref SByte to,Int32 topos)
        {
            // The checks below require frompos + len and topos + len to stay within BIT_WIDTH.
            const byte BIT_WIDTH = (byte)(sizeof(sbyte) * 8);

            //lenと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (len < 0 || len > BIT_WIDTH) {
                to = 0;
                return;
            }
            //fromPosと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (frompos < 0 || frompos > (BIT_WIDTH - len)) {    //positionの有効範囲は0から7ビット
                to = 0;
                return;
            }
            //topと四番目の引数のto[]のインデックス範囲とのチェック
            if (topos < 0  || topos > (BIT_WIDTH - len)) {       //positionの有効範囲は0から7ビット
                to = 0;
                return;
            }


            // Casting to byte before the right shift zero-extends, so no copies of the sign bit
            // enter the field. The shifts run on int, so a len or topos of 8 does not wrap. With
            // len 0 the field mask is empty and the destination mask is all ones, which leaves to
            // unchanged.
            byte bit_array_from = (byte)((((byte)from >> frompos) &
                                  (byte)~((sbyte)(~0) << len)) << topos);
            // The destination mask keeps the bits below topos and those at or above topos + len,
            // and it clears the window the field lands in.
            byte bit_array_to   = (byte)(((byte)to) &
                                  ((byte)~((sbyte)(~0) << topos) |
                                  (byte)((sbyte)(~0) << (topos + len))));
            to = (sbyte)(bit_array_from | bit_array_to);

        }

        // short 版.
        public static void jwe_Mvbits(Int16 from, Int32 frompos, Int32 len, ref Int16 to, Int32 topos)
        {
            const byte BIT_WIDTH = (byte)(sizeof(short) * 8);

            // len と二番目の引数の from[] のインデックス範囲とのチェック
            if (len < 0 || len > BIT_WIDTH) {
                to = 0;
                return;
            }

            // fromPos と二番目の引数の from[] のインデックス範囲とのチェック
            if (frompos < 0 || frompos > (BIT_WIDTH - len)) {  // position の有効範囲は 0 から 15 ビット
                to = 0;
                return;
            }

            // top と四番目の引数の to[] のインデックス範囲とのチェック
            if (topos < 0  || topos >(BIT_WIDTH - len)) {      // position の有効範囲は 0 から 15 ビット
                to = 0;
                return;
            }

            ushort bit_array_from = (ushort)((((ushort)from >> frompos) &
                                    (ushort)~((short)(~0) << len)) << topos);
            ushort bit_array_to   = (ushort)(((ushort)to) &
                                    ((ushort)~((short)(~0) << topos) |
                                    (ushort)((short)(~0) << (topos + len))));

            to = (Int16)(bit_array_from | bit_array_to);
        }

        //int 版.
        public static void jwe_Mvbits(Int32 from, Int32 frompos, Int32 len, ref Int32 to, Int32 topos)
        {
            //lenと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (len <= 0 || len > sizeof(Int32) * 8) {
                // len 0 copies nothing, so to is left untouched rather than cleared.
                if (len == 0) {                            //LenだけはZeroで異常が無いのでそのまま終了する
                    return ;
                }
                to = 0;                                    //明らかに異常値なので0クリアする。
                return;
            }

            //fromPosと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (frompos < 0 || frompos > (sizeof(Int32)*8 - len)) {         //positionの有効範囲は0から31ビット
                to = 0;
                return;
            }
            //topと四番目の引数のto[]のインデックス範囲とのチェック
            if (topos < 0  || topos > (sizeof(Int32)*8  - len)) {           //positionの有効範囲は0から31ビット
                to = 0;
                return;
            }

            //lenが32の時はシフト量が範囲外になり演算結果が
            //異常になるので、ここで除外しておく。
            if (len == sizeof(Int32) * 8 ) {
                // With len 32 the checks force frompos and topos to 0, so the whole of from is
                // copied.
                to = from;
                return ;
            }

            UInt32 bit_array_from;
            // Example: from = 0xB6, frompos = 1, len = 3, topos = 4 gives (0x5B & 0x7) << 4 =
            // 0x30. With to = 0xFF the destination mask is 0xFFFFFF8F, so to becomes 0x8F | 0x30 =
            // 0xBF.
            bit_array_from  = (UInt32)(((UInt32)from >> frompos) &
                               ~(UInt32.MaxValue << len)) << topos;
            UInt32 bit_array_to;
            // C# takes a 32-bit shift count modulo 32, so UInt32.MaxValue << 32 would leave every
            // bit set. When the field reaches the top bit, only the bits below topos are kept.
            if (topos + len == sizeof(int) * 8) {
                bit_array_to    = ((UInt32)to) & ~(UInt32.MaxValue << topos);
            }
            else {
                bit_array_to    = ((UInt32)to) &
                                  (~(UInt32.MaxValue << topos) | (UInt32.MaxValue << (topos + len)));
            }
            to = (Int32)(bit_array_from | bit_array_to);
        }

        // long 版.
        public static void jwe_Mvbits(Int64 from, Int32 frompos, Int32 len, ref Int64 to, Int32 topos)
        {
            //lenと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (len <= 0 || len > sizeof(Int64) * 8) {
                if (len == 0) {                                   //LenだけはZeroで異常が無いのでそのまま終了する
                    return ;
                }
                to = 0;                                           //明らかに異常値なので0クリアする。
                return;
            }
            //fromPosと二番目の引数のfrom[]のインデックス範囲とのチェック
            if (frompos < 0 || frompos > (sizeof(Int64) * 8 - len)) {         //positionの有効範囲は0から63ビット
                to = 0;
                return;
            }
            //topと四番目の引数のto[]のインデックス範囲とのチェック
            if (topos < 0  || topos > (sizeof(Int64) * 8 - len)) {        //positionの有効範囲は0から63ビット
                to = 0;
                return;
            }
            //lenが64の時はシフト量が範囲外になり演算結果が
            //異常になるので、ここで除外しておく。
            if (len == 64) {
                to = from;
                return ;
            }
            UInt64 bit_array_from;
            bit_array_from = (UInt64)(((UInt64)from >> frompos) & ~(UInt64.MaxValue << len)) << topos;
            UInt64 bit_array_to;
            // This is the same top-bit case as the int overload, with shift counts taken modulo
            // 64.
            if (topos + len == sizeof(Int64) * 8) {
                bit_array_to = ((UInt64)to) & ~(UInt64.MaxValue << topos);
            }
            else {
                bit_array_to    = ((UInt64)to) & (~(UInt64.MaxValue << topos) | (UInt64.MaxValue << (topos + len)));
            }
            to = (Int64)(bit_array_from | bit_array_to);
        }
    }
}
