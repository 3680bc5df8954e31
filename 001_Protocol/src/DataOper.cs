/*
 * Static helpers that convert between bytes, hex digit strings and packed BCD values, and compute
 * one-byte additive checksums over frame buffers. Packed BCD holds one decimal digit in each
 * nibble. HexToBCD reads such a byte as the decimal number it holds, and BCDToHex packs a number
 * back into one. StrToHex and HexToStr each handle a single hex digit; Str2ToHex and
 * ByteArrayToStr build on them for two-digit text and whole arrays. The parsers in this namespace
 * use IsBCDFormat, HexToBCD, HexToBCDStr and Str2ToHex to validate and decode frame fields.
 */
using System;

namespace Protocol
{
    public class DataOper
    {
        /// <summary>
        /// 输入一个字节返回转换的字符串
        /// 例如输入0x35，返回"35"
        /// </summary>
        /// <param name="bData">要转换成字符串的Byte</param>
        /// <returns>转换后的字符串</returns>
        public static string ByteToStr(byte bData)
        {
            // X2 gives two upper-case hex digits with a leading zero, so 0x05 gives "05" and 0xAB
            // gives "AB".
            return bData.ToString("X2");
        }

        /// <summary>
        /// 输入一个字节返回转换的字符串,用于大于等于10的数值的转换
        /// 例如输入0x35，返回"35"
        /// </summary>
        /// <param name="bData">要转换成字符串的Byte</param>
        /// <returns>转换后的字符串</returns>
        public static string ByteToStr2(byte bData)
        {
            return bData.ToString("X2");
        }

        /// <summary>
        /// 输入BCDByte，返回int
        /// </summary>
        /// <param name="b">要转换的BCD的Byte</param>
        /// <returns>转换后的Int</returns>
        public static int HexToBCD(byte b)
        {
            // Weights the high nibble by 10 and adds the low nibble, so 0x35 gives 3*10 + 5 = 35.
            // Nibbles above 9 are not rejected here (0x3A gives 40), so the parsers call
            // IsBCDFormat before decoding.
            return ((b >> 4) * 10 + (b & 0x0F));
        }

        /// <summary>
        /// 输入BCDByte，返回字符串
        /// </summary>
        /// <param name="b">要转换的BCD的Byte</param>
        /// <returns>转换后的字符串</returns>
        public static string HexToBCDStr(byte b)
        {
            // For a valid BCD byte the hex digits are the decimal digits, so 0x35 gives "35". The
            // parsers concatenate these pairs, highest byte first, to build digit strings.
            return b.ToString("X2");
        }
        /// <summary>
        /// 输入一个16进制数，返回一个字符串
        /// 例如输入 byte(1)返回"1"，输入byte(15) 返回"F"
        /// </summary>
        /// <param name="b">要转换成Char的Byte，范围 【0…F】</param>
        /// <returns>转换后的字符</returns>
        public static string HexToStr(byte b)
        {
            // Maps a value from 0 to 15 to its single upper-case hex digit; any value above 15
            // gives an empty string.
            switch (b)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                    return b.ToString();
                case 0x0A:
                    return "A";
                case 0x0B:
                    return "B";
                case 0x0C:
                    return "C";
                case 0x0D:
                    return "D";
                case 0x0E:
                    return "E";
                case 0x0F:
                    return "F";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 输入一个字节返回转换的字符串,用于大于等于10的数值的转换
        /// 例如输入0x35，返回"35"
        /// </summary>
        /// <param name="b">要转换成字符串的Byte</param>
        /// <returns>转换后的字符串</returns>
        public static string HexToStr2(byte b)
        {
            return b.ToString("X2");
        }
        /// <summary>
        /// 将字节数组转换为以空格分隔的16进制字符串
        /// </summary>
        /// <param name="b"></param>
        /// <returns></returns>
        public static string ByteArrayToStr(byte[] b)
        {
            string sBuffer = "";
            // A null array gives an empty string, and so does an empty one, because the loop never
            // runs.
            if (b == null) return "";
            for (int i = 0; i < b.Length; i++)
            {
                // Each nibble is below 16, so HexToStr never reaches its empty default: 0x3A
                // splits into 3 and 10 and is written as "3A ". The last pair also keeps its
                // trailing space.
                int nNum1 = b[i] / 16;
                int nNum2 = b[i] % 16;
                sBuffer += HexToStr((byte)nNum1) + HexToStr((byte)nNum2) + " ";
            }
            return sBuffer;
        }
        /// <summary>
        /// 输入一个字符长度必须为2，返回一个Byte，其值为16进制
        /// </summary>
        /// <returns>转换后的字符</returns>
        public static byte Str2ToHex(string str)
        {
            // Str.Length throws on null. A one-character string is zero-padded, so "A" is read as
            // "0A" and "" as "00". Only the first two characters are used.
            if (str.Length < 2)
                str = str.PadLeft(2, '0');
            byte nHigh, nLow;
            nHigh = StrToHex(str.Substring(0, 1));
            nLow = StrToHex(str.Substring(1, 1));
            // Shifts the high digit into the upper nibble, so "3A" gives (3 << 4) + 10 = 0x3A. A
            // character that is not a hex digit counts as 0.
            return (byte)((nHigh << 4) + nLow);
        }
        /// <summary>
        /// 将字符串转换为16进制的字符
        /// </summary>
        /// <param name="str">要转换的字符串,范围 【0…F】</param>
        /// <returns>转换后的Byte</returns>
        public static byte StrToHex(string str)
        {
            //字母转换为大写
            str = str.ToUpper();
            // Matches exactly one character after upper-casing, so "a" and "A" both give 0x0A. Any
            // other string, including one with two or more characters, falls through to 0.
            switch (str)
            {
                case "0":
                case "1":
                case "2":
                case "3":
                case "4":
                case "5":
                case "6":
                case "7":
                case "8":
                case "9":
                    return byte.Parse(str);
                case "A":
                    return 0x0A;
                case "B":
                    return 0x0B;
                case "C":
                    return 0x0C;
                case "D":
                    return 0x0D;
                case "E":
                    return 0X0E;
                case "F":
                    return 0X0F;
                default:
                    return 0x00;
            }
        }
        /// <summary>
        /// 输入一个int，转换为BCD
        /// </summary>
        /// <param name="Nub"></param>
        /// <returns></returns>
        public static byte BCDToHex(int Nub)
        {

            // Puts the tens digit in the high nibble and the units in the low, so 35 gives 3*16 +
            // 5 = 0x35. Only inputs from 0 to 99 give valid BCD; 100 already yields 0xA0.
            int b = Nub / 10;
            int a = Nub % 10;
            return (byte)(b * 16 + a);
        }

        public static byte BCDToHex(string strNub)
        {
            // Parses the text as decimal first, so "35" gives 0x35. Int.Parse throws on
            // non-numeric text.
            return BCDToHex(int.Parse(strNub));
        }
        /// <summary>
        /// 返回16进制数组的和
        /// </summary>
        /// <param name="bData"></param>
        public static byte CheckSum(byte[] bData, int length)
        {
            // Adds the first length bytes, so length must not exceed the array size. A length of 0
            // gives 0.
            int nSum = 0;
            for (int i = 0; i < length; i++)
                nSum += bData[i];
            // Arithmetic sum modulo 256, the one-byte frame check sum; nSum is an int, so
            // overflow needs arrays far beyond frame size.
            return (byte)(nSum % 0x100);
        }

        /// <summary>
        /// 返回16进制数组的和
        /// </summary>
        /// <param name="bData">数组</param>
        /// <param name="nStart">开始位置</param>
        /// <param name="nEnd">结束位置</param>
        public static byte CheckSum(byte[] bData, int nStart, int nEnd)
        {
            int nSum = 0;
            // Both bounds are inclusive, so nStart 1 and nEnd 3 add three bytes. An nStart greater
            // than nEnd gives 0.
            for (int i = nStart; i <= nEnd; i++)
                nSum += bData[i];
            return (byte)(nSum % 0x100);
        }
        /// <summary>
        /// 解析盈亏值
        /// </summary>
        /// <param name="bData">要解析的数据</param>
        /// <param name="nIndex">转贴的索引</param>
        /// <returns>(bData[nIndex+3]*10000+bData[nIndex+2]*100+bData[nIndex+1])+bData[nIndex]*0.01
        /// 
        /// </returns>
        public static double ExplainWinValue(byte[] bData, ref int nIndex)
        {
            // Reads four BCD bytes, lowest first. The first holds hundredths, and the next three
            // carry weights 1, 100 and 10000. Bytes 0x50 0x34 0x12 0x00 give 0 + 12*100 + 34 +
            // 50*0.01 = 1234.5. No BCD check is made here.
            double nValue = HexToBCD(bData[nIndex + 3]) * 10000 + HexToBCD(bData[nIndex + 2]) * 100 + HexToBCD(bData[nIndex + 1]) + HexToBCD(bData[nIndex]) * 0.01;
            // Moves the caller's index past the four bytes, so its next read starts on the
            // following field.
            nIndex += 4;
            return nValue;
        }

        /// <summary>
        /// 是否为BCD格式的数据
        /// </summary>
        /// <param name="bData">要检查的数据</param>
        /// <param name="nIndex">检查的开始索引</param>
        /// <param name="Length">Length要检查的长度个字节</param>
        /// <returns>
        /// true是
        /// false不是
        /// </returns>
        public static bool IsBCDFormat(byte[] bData, int nIndex, int Length)
        {
            for (int i = 0; i < Length; i++)
            {
                // Rejects a byte when either nibble exceeds 9, since each nibble must hold one
                // decimal digit. Length 0 returns true, and nIndex through nIndex+Length-1 must
                // lie inside the array.
                if (((bData[nIndex + i]) >> 4) > 9)
                    return false;
                if ((bData[nIndex + i] & 0x0f) > 9)
                    return false;
            }
            return true;
        }
    }
}
