using System;

namespace Protocol
{
    /// <summary>
    /// 类 名：有功、无功电能示值
    /// 类 型：公共类   
    /// 功 能：按读取的数据转换为数据
    /// </summary>
    public class EnergyClass : BasicDataClass
    {
        public static string ExplainEnergy(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            result = Results.FrameError;
            // An ID without "FF" is a single item; an FF in the fourth byte position runs over
            // tariffs 0..TariffyCount inclusive, and one in the last position over the current
            // value and the DayCount past ones.
            if (ID.IndexOf("FF") == -1)
            {
                return ExplainOneItem(bData, ID, ref nIndex, ref result);
            }
            string strTemp = "";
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
       
        /// <summary>
        /// 解析指定数据项为字符串
        /// </summary>
        /// <param name="hex">原始数据</param>
        /// <param name="dataID">数据项</param>
        /// <returns>字符串</returns>
        private static string ExplainOneItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            int flag = 0;
            byte byteID = DataOper.Str2ToHex(ID.Substring(2, 2));
            // Only these identifier groups may hold negative values; for the others the top bit of
            // the last byte is kept as a digit.
            if (byteID == 0
                || byteID == 0x0B
                || (byteID >= 3 && byteID <= 8)
                || (byteID >= 23 && byteID <= 28)
                || (byteID >= 43 && byteID <= 48)
                || (byteID >= 63 && byteID <= 68))
            {
                // The sign is read from the top bit of the fourth byte, which is the most
                // significant one, and only if that byte exists.
                if (bData.Length > nIndex + 3)
                    flag = bData[nIndex + 3] >> 7 == 1 ? 1 : 0;
            }
            return Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, flag, ref result);
        }
    }
}
