/*
 * Decodes fields of a byte frame into text: digit numbers read from the highest byte down, with an
 * optional decimal point and sign, and byte runs read as characters. Each reader takes the frame,
 * a ref cursor and a width. On success it moves the cursor past the field, so calls can be chained
 * over one frame. If the frame is too short, it leaves the cursor where it was. A field whose
 * bytes are all 0xFF comes back as a run of 'F' characters, two per byte, instead of being
 * decoded.
 */
namespace Protocol
{
    public class BasicDataClass
    {
        /// <summary>
        /// Returned by the digit readers when the frame cannot hold the field.
        /// </summary>
        public static string DefaultValue = "";

        /// <summary>
        /// Unsigned form: Flag is 0, so the top bit of the last byte is read as a digit.
        /// </summary>
        public static string Explain_BCDNumber_X_Y(byte[] bData, ref int nIndex, int X, int Y, ref Results result)
        {
            return Explain_BCDNumber_X_Y(bData, ref nIndex, X, Y, 0, ref result);
        }
        /// <summary>
        /// Y of 0 places no point, so the 2X digits come back as one plain string with no sign.
        /// </summary>
        public static string Explain_BCDNumber_String(byte[] bData, ref int nIndex, int X,ref Results result)
        {
            return Explain_BCDNumber_X_Y(bData, ref nIndex, X, 0, 0, ref result);
        }
        /// <summary>
        /// Y包含于X中的前N个字节，代表小数部分
        /// 形如XXXX XX有效，X为0~9，Y 为H符号位
        /// Flag=0，不做符号判断，结果小于0时返回绝对值，若Y<=0,不考虑小数点 Flag=1，考虑符号位
        /// 若Y<=0,不考虑小数点 
        /// </summary>
        /// <param name="bData">字节序列</param>
        /// <param name="nIndex">起始位置</param>
        /// <param name="X">字节数</param>
        /// <param name="Y">小数位数</param>
        /// <param name="Flag">0——不考虑符号位，1——考虑符号位</param>
        /// <returns></returns>
        public static string Explain_BCDNumber_X_Y(byte[] bData, ref int nIndex, int X, int Y, int Flag,ref Results result)
        {
            result = Results.ReadFail;
            // The frame must hold the field plus at least one more byte. With 10 bytes, nIndex 6
            // and X 4 this fails (10 < 11), so nIndex stays put and DefaultValue comes back with
            // ReadFail.
            if (bData.Length < nIndex + X + 1) return DefaultValue;
            result = Results.ReadSuccess;
            string Result = "";
            string sSign = "";
            bool bAllFF = true;
            int i;

            //从此字节起，全部为FF表示无效数据
            for (i = nIndex; i < nIndex + X; i++)
                if (bData[i] != 0xFF)
                {
                    bAllFF = false;
                    break;
                }
            if (bAllFF)
            {
                // An all-0xFF field still gets its decimal point but never a sign, so X 2 and Y 1
                // give "FFF.F".
                Result = new string('F', X * 2);
                if (Y > 0 && Y < 2 * X)
                    Result = Result.Insert(2 * X - Y, ".");
                else if (Y >= 2 * X)
                    Result = "0." + new string('0', Y - 2 * X) + Result;
                nIndex += X;
                result = Results.ReadSuccess;
                return Result;
            }


            if (Flag == 1)//考虑符号位
            {
                // The sign is the top bit of the field's last byte, which is the most significant
                // one because bytes are stored low first.
                int bHFlag = bData[nIndex + X - 1] >> 7;
                if (bHFlag == 1) sSign = "-";
            }

            // Bytes are little-endian BCD; they are read from the highest byte down so the most
            // significant digits come first. The sign bit is left out of the digits, and the
            // caller's array is not changed.
            for (i = X - 1; i >= 0; i--)
                Result += DataOper.HexToBCDStr(Flag == 1 && i == X - 1 ? (byte)(bData[nIndex + i] & 0x7F) : bData[nIndex + i]);
            // Y of -1 returns the digits as read, with no point added.
            if (Y == -1)
            {
                nIndex += X;
                return Result;
            }
            else
            {
                // The point goes Y characters from the right of the 2X-character string, so X 4
                // and Y 2 turn "00123456" into "001234.56". When Y reaches or passes 2X, zeros go
                // in front instead, so X 2 and Y 5 turn "1234" into "0.01234".
                if (Y > 0 && Y < 2 * X)
                    Result = Result.Insert(2 * X - Y, ".");
                else if (Y >= 2 * X)
                    Result = "0." + new string('0', Y - 2 * X) + Result;

                nIndex += X;
                return sSign + Result;
            }
        }
        /// <summary>
        /// Same call as Explain_BCDNumber_String: X bytes, no point and no sign.
        /// </summary>
        public static string Explain_Hex_String(byte[] bData, ref int nIndex, int X, ref Results result)
        {
            return Explain_BCDNumber_X_Y(bData, ref nIndex, X, 0, 0, ref result);
        }
        /// <summary>
        /// Has no result argument and no sign handling. On a short frame it returns DefaultValue
        /// without moving nIndex. An all-0xFF run gets the same point placement as a decoded value.
        /// </summary>
        public static string Explain_BCDNumber_X_Y(byte[] bData, ref int nIndex, int X, int Y)
        {
            if (bData.Length < nIndex + X + 1) return DefaultValue;
            string Result = "";
            bool bAllFF = true;
            int i;

            //从此字节起，全部为FF表示无效数据

            for (i = nIndex; i < nIndex + X; i++)
                if (bData[i] != 0xFF)
                {
                    bAllFF = false;
                    break;
                }
            if (bAllFF)
            {
                Result = new string('F', X * 2);
                nIndex += X;
            }
            else
            {
                for (i = X - 1; i >= 0; i--)
                    Result += DataOper.HexToBCDStr(bData[nIndex + i]);
                nIndex += X;
            }
            if (Y == -1)
            {
                return Result;
            }
            else
            {
                if (Y > 0 && Y < 2 * X)
                    Result = Result.Insert(2 * X - Y, ".");
                else if (Y >= 2 * X)
                    Result = "0." + new string('0', Y - 2 * X) + Result;
                return Result;
            }
        }
        //一般进行国网规约转换成ASCII部分
        public static string HexToASCII(byte[] bData, ref int index, int length,ref Results result)
        {
            string Result = "";
            // A field that runs past the frame is no all-FF field; it falls to FrameError below.
            bool bFlag = index + length <= bData.Length;
            for (int i = index; bFlag && i < index + length; i++)
            {
                if (bData[i] != 0xFF)
                {
                    bFlag = false;
                    break;
                }
            }
            // A length of 0 inside the frame also passes this test and returns "" with
            // ReadSuccess.
            if (bFlag)
            {
                Result = new string('F', length * 2);
                index += length;
                result = Results.ReadSuccess;
                return Result;
            }
            string str = "";
            // Unlike the all-0xFF test, this needs one byte beyond the field. On failure, index is
            // not moved and "" comes back with FrameError.
            if (index+length < bData.Length)
            {
                //这里是进行逆序存取
                for (int i = length - 1; i >= 0; i--)
                {
                    // Zero bytes are dropped wherever they sit, and each other byte becomes the
                    // char of the same code. So bytes 00 42 41, read back to front, give "AB".
                    if (bData[i + index] != 0)
                    {
                        str += (char)bData[i + index];
                    }
                }
                index += length;
                result = Results.ReadSuccess;
            }
            else
            {
                result = Results.FrameError;
            }
            return str;
        }
        //与HexToASCII不同在于这个方法是顺序存取的
        public static string HexToASCII_NoConvert(byte[] bData,ref int index,int length,ref Results result)
        {
            string Result = "";
            bool bFlag = index + length <= bData.Length;
            for (int i = index; bFlag && i < index + length; i++)
            {
                if (bData[i] != 0xFF)
                {
                    bFlag = false;
                    break;
                }
            }
            if (bFlag)
            {
                Result = new string('F', length * 2);
                index += length;
                result = Results.ReadSuccess;
                return Result;
            }
            string str = "";
            if (index + length < bData.Length)
            {
                //这里是进行顺序存取
                for (int i = 0; i <= length-1; i++)
                {
                    if (bData[i + index] != 0)
                    {
                        str += (char)bData[i + index];
                    }
                    else
                        break;
                }
                index += length;
                result = Results.ReadSuccess;
            }
            else
            {
                result = Results.FrameError;
            }
            return str;
        }

    }
}
