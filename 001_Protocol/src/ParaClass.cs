/*
 * Decodes the data field of a parameter read into text, choosing the layout from digits of the
 * identifier. ExplainDataItem turns characters 2-3, 4-5 and 6-7 of the ID into three bytes. The
 * first selects the data class, the second the item within class 0x00, and the third the sub-item.
 * Each branch passes the buffer, nIndex and result by ref to inherited decoding helpers, so each
 * call starts where the previous one left the index. An ID that matches no branch leaves the text
 * empty, the index unmoved and result at FrameError.
 */
namespace Protocol
{
    public class ParaClass : BasicDataClass
    {
        /// <param name="bData">用于解析的数据</param>
        /// <param name="ID">数据项标识</param>
        /// <param name="nIndex">开始索引</param>
        /// <param name="result">结果</param>
        /// <returns>解析后的结果</returns>
        public static string ExplainDataItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sData = "";
            // Only the helper calls can change result, so any path that calls none returns
            // FrameError.
            result = Results.FrameError;
            // ID needs at least eight characters or Substring throws. For "04000101", b1 is 0x00,
            // b2 is 0x01 and b3 is 0x01. Characters that are not hex digits read as 0.
            byte b1 = DataOper.Str2ToHex(ID.Substring(2, 2));//类型
            byte b2 = DataOper.Str2ToHex(ID.Substring(4, 2));
            byte b3 = DataOper.Str2ToHex(ID.Substring(6, 2));
            switch (b1)
            {
                case 0x00://参数
                    switch (b2)//数据类内编号
                    {
                        case 0x01://日期时间
                            {
                                if (b3 == 0x01)//日期星期
                                {
                                    string[] Week ={ "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };
                                    byte b = 0;
                                    // Only a weekday byte below 7 is used as the Week index, so
                                    // the lookup stays inside the seven names. That byte is
                                    // consumed before the following three bytes are decoded, and
                                    // its name is appended after them. Otherwise the text is
                                    // "Error", nIndex does not move and result stays FrameError.
                                    if (bData[nIndex]<0x07)
                                    {
                                        b = bData[nIndex];
                                        nIndex += 1;
                                        sData = Explain_BCDNumber_String(bData, ref nIndex, 3, ref result) + " " + Week[b];
                                    }
                                    else sData = "Error";

                                }
                                else if (b3 == 0x02)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                                }
                                else if (b3 == 0x03 || b3 == 0x04)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                }
                                else if (b3 == 0x05)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                }
                                else if (b3 == 0x06 || b3 == 0x07)
                                {
                                    // Sub-items 06 and 07 take five bytes as a BCD digit string;
                                    // any other sub-item of item 01 leaves the text empty.
                                    sData = Explain_BCDNumber_String(bData, ref nIndex, 5, ref result);
                                }
                                break;
                            }
                        case 0x02://供电登录日期时间
                            {
                                // Sub-item 05 takes two bytes; every other sub-item of item 02
                                // takes one.
                                if (b3 == 0x05)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                }
                                else
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                }
                                break;
                            }
                        case 0x03:
                            {
                                sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                                break;
                            }
                        case 0x06://通讯口编号
                        case 0x09:
                        case 0x08:
                        case 0x07:
                            {
                                //03EF D506 01 01 0001
                                sData = Explain_Hex_String(bData, ref nIndex, 1, ref result);
                                break;
                            }
                        case 0x04:
                            {
                                // Sub-items differ only in byte count and helper. 01, 02 and 0E
                                // take 6 BCD bytes, and 09 and 0A a 3-byte number. Through
                                // HexToASCII_NoConvert, 03 takes 32 bytes, 0D 16, 0B and 0C 10, 04
                                // to 06 take 6, and 07 and 08 take 4. Any other sub-item reads
                                // nothing.
                                if (b3 == 0x01 || b3 == 0x02 || b3 == 0x0E)
                                {
                                    sData = Explain_BCDNumber_String(bData, ref nIndex, 6, ref result);
                                }
                                else if (b3 == 0x03)
                                {
                                    sData = HexToASCII_NoConvert(bData, ref nIndex, 32, ref result);
                                }
                                else if (b3 == 0x04 || b3 == 0x05 || b3 == 0x06)
                                {
                                    sData = HexToASCII_NoConvert(bData, ref nIndex, 6, ref result);
                                }
                                else if (b3 == 0x07 || b3 == 0x08)
                                {
                                    sData = HexToASCII_NoConvert(bData, ref nIndex, 4, ref result);
                                }
                                else if (b3 == 0x09 || b3 == 0x0A)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 0, ref result);
                                }
                                else if (b3 == 0x0B || b3 == 0x0C)
                                {
                                    sData = HexToASCII_NoConvert(bData, ref nIndex, 10, ref result);
                                }
                                else if (b3 == 0x0D)
                                {
                                    sData = HexToASCII_NoConvert(bData, ref nIndex, 16, ref result);
                                }
                                break;
                            }
                        case 0x05:
                            {
                                if (b3 == 0xFF)
                                {
                                    // Sub-item FF reads seven two-byte fields in turn, 14 bytes in
                                    // all. Each one, the first included, is preceded by a line
                                    // break. The same result variable goes to all seven calls.
                                    for (int i = 0; i < 7; i++)
                                    {
                                        sData += "\r\n" + Explain_Hex_String(bData, ref nIndex, 2, ref result);
                                    }
                                }
                                else
                                    sData = Explain_Hex_String(bData, ref nIndex, 2, ref result);
                                break;
                            }
                        case 0x0B:
                            {
                                sData = Explain_BCDNumber_String(bData, ref nIndex, 2, ref result);
                                break;
                            }
                        case 0x0A:
                            {
                                if (b3 == 0x01)
                                {
                                    sData = Explain_BCDNumber_String(bData, ref nIndex, 4, ref result);
                                }
                                else
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 0, ref result);
                                }
                                break;
                            }
                        case 0x0C:
                            {
                                // Writes the first byte as-is as two hex digits and
                                // post-increments nIndex, so the three-byte call starts on the
                                // next byte. A leading 0x07 puts "07" before the helper's text.
                                sData = bData[nIndex++].ToString("X2") + Explain_BCDNumber_String(bData, ref nIndex, 3, ref result);
                                break;
                            }
                        case 0x0D:
                            {
                                // Passes two bytes with Y 3; for item 0E, sub-items 01 and 02 pass
                                // three bytes with Y 4 and sub-items 03 and 04 pass two bytes with
                                // Y 1.
                                sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, ref result);
                                break;
                            }
                        case 0x0E:
                            {
                                if (b3 == 0x01 || b3 == 0x02)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                                }
                                else if (b3 == 0x03 || b3 == 0x04)
                                {
                                    sData = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, ref result);
                                }
                                break;
                            }
                        case 0x12://抄表方式
                            {
                                // 04001201 is 5 bytes YYMMDDhhmm; the others are 1 byte.
                                if (b3 == 0x01)
                                {
                                    sData = Explain_BCDNumber_String(bData, ref nIndex, 5, ref result);
                                }
                                else
                                {
                                    sData = Explain_BCDNumber_String(bData, ref nIndex, 1, ref result);
                                }
                                break;
                            }
                    }
                    // Ends class 0x00; an item number matched by no case arrives here having read
                    // nothing.
                    break;
                case 0x01:
                case 0x02://费率编号//最大需量及时间//变量数据标识
                    // Reads fourteen entries of three bytes each, 42 bytes in all. Within each
                    // entry, the one-byte field read first is appended after the two-byte field
                    // behind it, so the text order reverses the byte order.
                    for (int i = 0; i < 14; i++)
                    {
                        string sStart = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                        sData += "\r\n" + Explain_BCDNumber_String(bData, ref nIndex, 2, ref result) + sStart;
                    }
                    break;
                case 0x03://时日月
                    {
                        // Applies the same swap to a single entry: the leading byte's text goes
                        // after the text of the three bytes that follow it.
                        string sStart = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                        sData += Explain_BCDNumber_String(bData, ref nIndex, 3, ref result) + sStart;
                        break;
                    }
                case 0X04://冻结数据
                    // Tests the byte at absolute position 9 of bData, not at nIndex. When it is
                    // 0x08, only four bytes are read. Otherwise one leading byte and then four are
                    // read, with the leading byte's text placed last.
                    if (bData[9] == 0X08)
                    {
                        sData = Explain_Hex_String(bData, ref nIndex, 4, ref result);
                    }
                    else
                    {
                        string sStart = Explain_BCDNumber_X_Y(bData, ref nIndex, 1, 0, ref result);
                        sData += Explain_Hex_String(bData, ref nIndex, 4, ref result) + sStart;
                    }
                    break;
                case 0x80://后台软件专用数据

                    // Class 0x80 reads 32 bytes through HexToASCII_NoConvert, whatever the item
                    // and sub-item bytes hold.
                    sData = HexToASCII_NoConvert(bData, ref nIndex, 32, ref result);

                    break;
            }
            // Holds the empty string when no branch matched, and the helpers' combined text
            // otherwise.
            return sData;
        }
    }
}
