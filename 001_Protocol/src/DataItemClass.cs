/*
 * Turns a data item's text value into frame bytes, chosen by its data identifier. DataItemClass
 * carries the identifier, the text to encode in DataValue and a result. SetValue reads three
 * two-character pairs of DataID, picks an encoding, writes into bData from nIndex and moves nIndex
 * past what it wrote. Most branches go through StrToHex, which writes character pairs last pair
 * first; the others write characters with strToASCII or strToASCII_0, some after reversing the
 * text with String_Convert. SetValue may store a padded or reversed form back into DataValue, so
 * the caller's item is changed.
 */
using System;

namespace Protocol
{
    /// <summary>
    /// Plain holder for one item; Result starts as UnKnowError.
    /// </summary>
    public class DataItemClass
    {
        #region(公共变量)
        public string DataID = "";
        public string DefaultValue = "";
        public string SetValue = "";
        public string DataValue = "";
        public string DataName = "";
        public Results Result = Results.UnKnowError;
        #endregion
    }
    public  class SetDataItemValueClass
    {
        /// <summary>
        /// 设置一个DataItem类型数据的value，并赋给一个byte数组
        /// </summary>
        /// <param name="dataItem"></param>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string SetValue(DataItemClass dataItem, byte[] bData, ref int nIndex, ref Results result)
        {
            // SetValue returns "" on every path, so callers read the outcome from result.
            string RetValue = "";
            // FrameError remains only when byteID matches no top-level case. An unmatched byteID1
            // or byteID2 writes nothing and still ends in WriteSuccess.
            result = Results.FrameError;
            string dataID = dataItem.DataID;
            // DataID must have at least eight characters, or Substring throws. Characters 2-3, 4-5
            // and 6-7 select the encoding, and the first two are not read.
            byte byteID = DataOper.Str2ToHex(dataID.Substring(2, 2));
            byte byteID1 = DataOper.Str2ToHex(dataID.Substring(4, 2));
            byte byteID2 = DataOper.Str2ToHex(dataID.Substring(6, 2));
            // A blank value becomes 100 '0' characters on the item itself. A branch that passes
            // the whole string then writes 50 pairs.
            if (dataItem.DataValue.Trim() == "")
                dataItem.DataValue = new string('0', 100);
            double dValue;
            string strValue;
            string[] strLines;
            switch (byteID)
            {
                #region 数据标识编码00
                case 0://数据标识编码00
                    switch (byteID1)
                    {
                        #region 646.1电能及最大需量
                        case 0x01:
                            if (byteID2 == 1)//总或分项正向有功电能，数据格式：XXXXXX.XX	
                            {
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            else if (byteID2 == 2)//总或分项反向有功电能,数据格式：XXXXXX.XX
                            {
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            else if (byteID2 == 3 || byteID2 == 4)//组合无功1 组合无功2总电能和分相电能，数据格式：XXXXXX.XX
                            {
                                // StrToHex drops a lone last character, so an unpadded "7" would
                                // write nothing. Padding to two characters makes it write one
                                // byte.
                                if (dataItem.DataValue.Length < 2)
                                    dataItem.DataValue = dataItem.DataValue.PadLeft(2, '0');
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                          
                            else if (byteID2 == 5)//最大需量及发生时间，数据格式：XXX.XXXX+hhmmDDMMYY	
                            {
                                // Padding to four characters gives at least two bytes: "7" becomes
                                // "0007" and is written as the pair "07" and then "00".
                                if (dataItem.DataValue.Length < 4)
                                    dataItem.DataValue = dataItem.DataValue.PadLeft(4, '0');
                                //mmmmDDhhmmMMYY
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            else if (byteID2 == 6 || byteID2 == 7)//当前（上1、上2、上3）正向，反向有功最大需量及发生时间，数据格式：XXX.XXXX+hhmmDDMMYY	
                            {
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            break;
                        #endregion
                        #region 646.2变量数据
                        case 0x02:
                            if (byteID2 == 5)//脉冲常数
                            {
                                if (dataItem.DataValue.Length < 4)
                                    dataItem.DataValue = dataItem.DataValue.PadLeft(4, '0');
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            else
                            {
                                if (dataItem.DataValue.Length < 2)
                                    dataItem.DataValue = dataItem.DataValue.PadLeft(2, '0');
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }

                            break;
                        #endregion
                        #region 646.3事件记录
                        case 0x03:
                            //属性：RO/PAR
                            //一个字节，从低位到高位按分钟秒周时月日分时进行编码为0~127

                            if (dataItem.DataValue.Length < 2)
                                dataItem.DataValue = dataItem.DataValue.PadLeft(2, '0');
                            StrToHex(bData, ref nIndex, dataItem.DataValue);

                            break;
                        #endregion
                        #region 646.5两套计划支持情况
                        case 0x06:
                        case 0x07:
                        case 0x08:
                        case 0x09:
                            if (dataItem.DataValue.Length < 2)
                                dataItem.DataValue = dataItem.DataValue.PadLeft(2, '0');
                            StrToHex(bData, ref nIndex, dataItem.DataValue);
                            break;

                        #endregion
                        #region 646.4 ESAM
                        case 0x04:
                            switch (byteID2)
                            {
                                case 0x01:
                                case 0x02:
                                case 0x0E:
                                    //HHHHHHHH
                                    StrToHex(bData, ref nIndex, dataItem.DataValue);
                                    break;
                                case 0x03:
                                    // The value is written as ASCII in reading order and filled
                                    // with zeros to 32 bytes.
                                    //XXXXXXXXXXXXXXXX
                                    strToASCII_0(bData, ref nIndex, dataItem.DataValue, 32);
                                    break;
                                case 0x04:
                                case 0x05:
                                case 0x06:
                                    //XXXXXXXXXXXX
                                    strToASCII_0(bData, ref nIndex, dataItem.DataValue, 6);
                                    break;
                                case 0x07:
                                case 0x08:
                                    //XXXXXXXX
                                    strToASCII_0(bData, ref nIndex, dataItem.DataValue, 4);
                                    break;
                                case 0x09:
                                case 0x0A:
                                    //HHHHHHHHHHHH
                                    if (dataItem.DataValue.Length < 6) dataItem.DataValue = dataItem.DataValue.PadLeft(6, '0');


                                    StrToHex(bData, ref nIndex, dataItem.DataValue);

                                    break;
                                case 0x0B:
                                case 0x0C:
                                    //hh-ss-mm       dd-mm-yy   最近一次表号编程日期时间
                                    dataItem.DataValue = String_Convert(dataItem.DataValue);
                                    strToASCII_0(bData, ref nIndex, dataItem.DataValue, 10);

                                    break;
                                case 0x0D:
                                    //mmhh-ddDD-yyyy-WW
                                    dataItem.DataValue = String_Convert(dataItem.DataValue);
                                    strToASCII_0(bData, ref nIndex, dataItem.DataValue, 16);
                                    break;
                            }
                            break;
                        #endregion
                        #region 646.10 失压瞬时数据
                        case 0x0A:
                            if (byteID2 == 1)//NN2
                            {
                                //NN2
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }
                            else
                            {
                                if (dataItem.DataValue.Length < 4)
                                    dataItem.DataValue = dataItem.DataValue.PadLeft(4, '0');
                                StrToHex(bData, ref nIndex, dataItem.DataValue);
                            }

                            break;
                        #endregion
                        #region 646.14 公网数据
                        case 0x0C:
                            // Convert.ToByte reads the first two characters as a decimal number
                            // from 0 to 255 and writes it as one byte. Characters 2 to 7 follow as
                            // three bytes, last pair first, so DataValue needs at least 8
                            // characters.
                            bData[nIndex++] = Convert.ToByte(dataItem.DataValue.Substring(0, 2));
                            StrToHex(bData, ref nIndex, dataItem.DataValue.Substring(2, 6));
                            break;
                        #endregion
                        #region 646.11 日冻结电能数据块
                        case 0x05:
                        case 0x0B:
                            if (dataItem.DataValue.Length < 4)
                                dataItem.DataValue = dataItem.DataValue.PadLeft(4, '0');
                            StrToHex(bData, ref nIndex, dataItem.DataValue);
                            break;
                        #endregion
                        #region 646.13 脉冲测试
                        case 0x0D:
                            // double.Parse uses the current culture, while the formatting uses the
                            // invariant one. The value is fixed to three decimals and the point is
                            // removed, so 1.5 becomes "1500" and is written as "00" then "15".
                            dValue = double.Parse(dataItem.DataValue);
                            StrToHex(bData, ref nIndex, dValue.ToString("0.000", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ""));
                            break;
                        #endregion
                        #region 646.18 用户数据
                        case 0x0E:
                            if (byteID2 == 1 || byteID2 == 2)
                            {
                                dValue = double.Parse(dataItem.DataValue);
                                // Two integer and four decimal digits: 1.2345 gives "012345",
                                // which is written as "45", "23", "01".
                                StrToHex(bData, ref nIndex, dValue.ToString("00.0000", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ""));

                            }
                            else if (byteID2 == 3 || byteID2 == 4)
                            {
                                dValue = double.Parse(dataItem.DataValue);
                                // Three integer digits and one decimal: 220.1 gives "2201", which
                                // is written as "01" then "22". Any other byteID2 writes nothing.
                                StrToHex(bData, ref nIndex, dValue.ToString("000.0", System.Globalization.CultureInfo.InvariantCulture).Replace(".", ""));

                            }
                            break;
                        #endregion
                        case 0x12:
                            StrToHex(bData, ref nIndex, dataItem.DataValue);
                            break;

                    }
                    break;
                #endregion
                #region 数据标识编码01~03
                case 0x01:
                case 0x02:
                case 0x03:
                    strValue = dataItem.DataValue;
                    if (byteID == 0x01 || byteID == 0x02)
                    {
                        // For bytes 01 and 02, the lines are joined last line first, and then
                        // StrToHex reverses the whole string. Each line comes out low pair first,
                        // but the lines keep their text order. So "1234\r\n5678" becomes
                        // "56781234" and is written as "34", "12", "78", "56". Byte 03 skips this
                        // step, so the same text is written as "78", "56", "34", "12".
                        strLines = dataItem.DataValue.Split('\r');
                        strValue = "";
                        for (int i = strLines.Length - 1; i >= 0; i--)
                            strValue += strLines[i].Replace("\n", "");
                    }
                    StrToHex(bData, ref nIndex, strValue);
                    break;
                #endregion
                #region 数据标识编码04
                case 0x04:
                    // A ten-character value writes its last pair first as one byte, then the first
                    // eight characters as four bytes. So "1122334455" is written as "55", "44",
                    // "33", "22", "11". Any other length is padded to eight characters and cut to
                    // its first eight.
                    if (dataItem.DataValue.Length == 10)
                    {
                        StrToHex(bData, ref nIndex, dataItem.DataValue.Substring(8, 2));
                        StrToHex(bData, ref nIndex, dataItem.DataValue.Substring(0, 8));
                    }
                    else
                    {
                        if (dataItem.DataValue.Length < 8)
                            dataItem.DataValue = dataItem.DataValue.PadLeft(8, '0');
                        StrToHex(bData, ref nIndex, dataItem.DataValue.Substring(0, 8));
                    }
                    break;
                #endregion
                #region 数据标识编码80
                case 0x80:
                    // Writes 32 bytes from the end of the text backwards, with the zero bytes
                    // first. So "AB" gives 30 zeros, then 'B', then 'A'.
                    strToASCII(bData, ref nIndex, dataItem.DataValue, 32);
                    break;
                #endregion

                default:
                    return RetValue;
            }

            result = Results.WriteSuccess;
            return RetValue;
        }
        /// <summary>
        /// string 转化为16进制，没有其他任何操作
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="strValue"></param>
        public static void StrToHex(byte[] bData, ref int nIndex, string strValue)
        {
            // Line breaks are removed before pairing. Pairs are then written from last to first,
            // so "123456" goes out as "56", "34", "12". An odd-length string loses its last
            // character. Writing past the end of bData throws IndexOutOfRangeException.
            strValue = strValue.Replace("\r\n", "");
            for (int i = strValue.Length / 2 - 1; i >= 0; i--)
                bData[nIndex++] = DataOper.Str2ToHex(strValue.Substring(i * 2, 2));
        }
        /// <summary>
        /// 字符串转ASCII
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="strValue"></param>
        /// <param name="DataLength"></param>
        public static void strToASCII(byte[] bData, ref int nIndex, string strValue, int DataLength)
        {
            // Positions beyond the text become zero bytes, so each call writes exactly DataLength
            // bytes. Longer text keeps only its first DataLength characters, still written in
            // reverse.
            int len = strValue.Length - 1;

            for (int i = DataLength - 1; i >= 0; i--)
            {
                if (i > len)
                    bData[nIndex++] = 0;
                else
                    bData[nIndex++] = (byte)strValue[i];

            }
        }
        /// <summary>
        /// 字符转ASCII后面补0
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="nIndex"></param>
        /// <param name="strValue"></param>
        /// <param name="DataLength"></param>
        public static void strToASCII_0(byte[] bData, ref int nIndex, string strValue, int DataLength)
        {
            // Writes the text forward, then zero bytes up to DataLength, casting each char
            // straight to a byte.
            int len = strValue.Length - 1;
            for (int i = 0; i < DataLength; i++)
            {
                if (i > len)
                    bData[nIndex++] = 0;
                else
                    bData[nIndex++] = (byte)strValue[i];

            }
        }
        /// <summary>
        /// 把字符串顺序颠倒
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string String_Convert(string str)
        {
            // Builds the reversed copy one character at a time; an empty string gives an empty
            // string.
            string newstr = "";
            for (int i = str.Length - 1; i >= 0; i--)
                newstr += str[i].ToString();
            return newstr;
        }
    }
}
