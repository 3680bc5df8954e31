/*
 * Decodes items made of a three-byte number with four decimals and a five-byte time. An identifier
 * holding FF expands into a run of such items, all read in turn from the same cursor.
 */
using System;

namespace Protocol
{
    /// <summary>
    /// 类 名：需量
    /// 类 型：公共类   
    /// 功 能：按读取的数据转换为数据
    /// </summary>
    public class DemandClass : BasicDataClass
    {
        /// <summary>
        /// 需量显示分段函数
        /// </summary>
        /// <param name="bData">原始数据</param>
        /// <param name="ID">数据项</param>
        /// <returns>数据值</returns>
        public static string ExplainDemand_Time(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (ID.IndexOf("FF") == -1)
            {
                return ExplainOneItem(bData, ID, ref nIndex, ref result);
            }
            else//需量分段显示
            {
                string strTemp = "";
                // FF in characters 4-5 reads items 00 to TariffyCount inclusive, and FF in 6-7
                // reads items 00 to DayCount. Each index is written as padded decimal digits, each
                // item's text is preceded by "\r\n", and result ends as the last item's. FF
                // anywhere else returns "" with ReadFail.
                if (ID.Substring(4, 2) == "FF")//分费率
                {
                    for (int i = 0; i <= ConfigPara.TariffyCount; i++)
                        strTemp += "\r\n" + ExplainOneItem(bData, ID.Substring(0, 4) + i.ToString().PadLeft(2, '0') + ID.Substring(6, 2), ref nIndex, ref result);
                }
                else if (ID.Substring(6, 2) == "FF")//分相
                {
                    for (int i = 0; i <= ConfigPara.DayCount; i++)
                        strTemp += "\r\n" + ExplainOneItem(bData, ID.Substring(0, 6) + i.ToString().PadLeft(2, '0'), ref nIndex, ref result);
                }
                return strTemp;
            }
        }       
        /// <summary>
        /// 解析指定数据项为字符串
        /// </summary>
        /// <param name="hex">原始数据</param>
        /// <param name="dataID">数据项</param>
        /// <returns>字符串</returns>
        private static string ExplainOneItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            int flag=0;
            byte byteID = DataOper.Str2ToHex(ID.Substring(2, 2));
            // For these identifier values, the sign is the top bit of the value's third byte. It
            // is checked only when the frame holds a byte beyond that one.
            if ((byteID >= 3 && byteID <= 8)
                || (byteID >= 23 && byteID <= 28)
                || (byteID >= 43 && byteID <= 48)
                || (byteID >= 63 && byteID <= 68))
            {
                if (bData.Length - 1 > nIndex + 2)
                    flag = bData[nIndex + 2] >> 7 == 1 ? 1 : 0;
            }
            // A failed value read returns "" and leaves the time unread. Otherwise the output is a
            // value like "12.3456", two spaces, then the ten time digits.
            string strValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, flag, ref result);
            if (result != Results.ReadSuccess)
                return "";
            string strTime = Explain_BCDNumber_X_Y(bData, ref nIndex, 5, -1, ref result);
            return strValue + "  " + strTime;
        }
    }
}
