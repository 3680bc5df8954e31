/*
 * Turns the data field of a frozen-data read reply into text, choosing each field's layout from
 * two bytes of the hex identifier. Fields are read one after another from bData, with nIndex
 * shared by reference, so the order of calls must match the order of fields in the reply.
 * Identifiers whose third and fourth characters are "04" use a separate, shorter table.
 */
namespace Protocol
{
    class FrozenDataClass : BasicDataClass
    {
        #region 解释数据项
        public static string ExplainDataItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sResult = "";
            // If neither switch matches the identifier, no helper is called, so the result stays
            // FrameError and an empty string is returned.
            result = Results.FrameError;

            byte byte1 = DataOper.Str2ToHex(ID.Substring(2, 2));
            byte byte2 = DataOper.Str2ToHex(ID.Substring(4, 2));
            if (byte1 == 0x04)
            {
                switch (byte2)
                {
                    case 0x00://日期星期
                        sResult = Explain_BCDNumber_String(bData, ref nIndex, 5, ref result);
                        break;
                    case 0x01://两区日时分
                    case 0x02:
                        sResult = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                        break;
                }
            }
            else
            {
                switch (byte2)
                {
                    case 0x00://日期星期
                        sResult = Explain_BCDNumber_String(bData, ref nIndex, 5, ref result);
                        break;
                    case 0x01://两区日冻结正向有\无功电能
                    case 0x02://两区日冻结反向有\无功电能
                    case 0x05://两区日冻结一\二\三\四象限无功电能
                    case 0x06:
                    case 0x07:
                    case 0x08:
                        // Runs TariffyCount + 1 times, which is 5 fields with the default
                        // TariffyCount of 4. Each field goes on its own line, so the result starts
                        // with a line break.
                        for (int i = 0; i <= ConfigPara.TariffyCount; i++)
                        {
                            sResult += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                        }
                        break;
                    case 0x03://两区日冻结最大需量及发生时间
                    case 0x04:
                        for (int i = 0; i <= ConfigPara.TariffyCount; i++)
                        {
                            sResult += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result);
                        }
                        break;
                    case 0x09://两区日冻结正向有功电能示值及同时间最大需量及发生时间
                    case 0x0A://两区日冻结反向有功电能示值及同时间最大需量及发生时间
                        for (int i = 0; i <= ConfigPara.TariffyCount; i++)
                        {
                            // Each of the TariffyCount + 1 entries is two fields read back to back
                            // and joined by a space on one line.
                            string sMax = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                            string sDemand = Explain_BCDNumber_X_Y(bData, ref nIndex, 5, 0, ref result);
                            sResult += "\r\n" + sMax + " " + sDemand;
                        }
                        break;
                    case 0x10://两区时段表起始日期及时间
                        // This block always has 8 entries and does not follow TariffyCount.
                        for (int i = 0; i < 8; i++)
                        {
                            sResult += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result);
                        }
                        break;
                }
            }
           
            return sResult;
        }


        #endregion
    }
}
