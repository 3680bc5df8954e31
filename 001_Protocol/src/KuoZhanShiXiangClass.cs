/*
 * Decodes replies whose identifier lies outside the standard groups. The first two characters of
 * the identifier (0x10 to 0x1F) choose a reader, and the fifth and sixth characters choose a field
 * layout. Each reader either decodes one field of a fixed width or, for FF, a whole record as a
 * run of fields, each on its own line. Fields are taken in sequence through the shared nIndex, so
 * each layout must match the byte order of the reply exactly. Matches against strings such as "0F"
 * rely on the identifier being upper-case hex, as GetID in P645_2007 produces it.
 */
namespace Protocol
{
    class KuoZhanShiXiangClass : BasicDataClass
    {
        #region 解释数据项
        public static string ExplainDataItem(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            // An identifier outside 0x10 to 0x1F calls no reader, so it comes back as an empty
            // string with this result left in place.
            result = Results.FrameError;

            byte byte0 = DataOper.Str2ToHex(ID.Substring(0, 2));

            string sValue = "";

            // Several prefixes share one reader, which then looks only at the fifth and sixth
            // characters. So items with the same strItem decode alike across prefixes 0x10 to
            // 0x13, except for the two identifiers tested first in ExplainShiYa.
            switch (byte0)
            {
                case 0x10: //失压
                case 0x11: //欠压
                case 0x12: //过压
                case 0x13: //断相
                    sValue = ExplainShiYa(bData, ID, ref nIndex, ref result);
                    break;
                case 0x14: //电压逆相序
                case 0x15: //电流逆相序
                case 0x1B: //潮流反向
                case 0x1C: //过载
                    sValue = ExplainDianYaNiXiangXu(bData, ID, ref nIndex, ref result);
                    break;

                case 0x16: //电压不平衡
                case 0x17: //电流不平衡
                    sValue = ExplainDianYaBuPingHeng(bData, ID, ref nIndex, ref result);
                    break;

                case 0x18: //失流
                case 0x19: //过流
                case 0x1A: //断流
                    sValue = ExplainShiLiu(bData, ID, ref nIndex, ref result);
                    break;

                case 0x1D: //跳闸
                case 0x1E: //合闸
                    sValue = ExplainTiaoZha(bData, ID, ref nIndex, ref result);
                    break;

                case 0x1F: //总功率因数超下限
                    sValue = ExplainZongGongLvYinShu(bData, ID, ref nIndex, ref result);
                    break;
            }

            return sValue;
        }

        //已验证
        //失压\欠压\过压\断相
        private static string ExplainShiYa(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // The fifth and sixth characters select the item. For example, "1001FF00" gives
            // strItem "FF", so the whole record is read.
            string strItem = ID.Substring(4, 2);

            // These two identifiers are compared on their first six characters before strItem is
            // used. They always read a single 6-digit field with -1, whatever the remaining
            // characters are.
            if (ID.Substring(0,6) == "100001" || ID.Substring(0, 6) == "100002")
                sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result); //电表运行特征字
            else
            {
                // Unlike the other readers, this switch has no default. An unlisted strItem reads
                // nothing and returns an empty string, and this method leaves nIndex and result
                // untouched.
                switch (strItem)
                {
                    case "00":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                        break;
                    case "01":
                    case "25":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                        break;
                    case "02":
                    case "03":
                    case "04":
                    case "05":
                    case "06":
                    case "07":
                    case "08":
                    case "09":
                    case "0F":
                    case "10":
                    case "11":
                    case "12":
                    case "18":
                    case "19":
                    case "1A":
                    case "1B":
                    case "21":
                    case "22":
                    case "23":
                    case "24":
                    case "26":
                    case "27":
                    case "28":
                    case "29":
                    case "2A":
                    case "2B":
                    case "2C":
                    case "2D":
                    case "2E":
                    case "2F":
                    case "30":
                    case "31":
                    case "32":
                    case "33":
                    case "34":
                    case "35":
                        // Most items use widths 4 and 2. The exceptions come in groups nine apart
                        // (0A, 13 and 1C, then 0B, 14 and 1D, and so on), which is the nine-field
                        // cycle repeated in ExplainShiYa_FF.
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                        break;
                    case "0A":
                    case "13":
                    case "1C":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, ref result);
                        break;
                    case "0B":
                    case "14":
                    case "1D":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, ref result);
                        break;
                    case "0C":
                    case "0D":
                    case "15":
                    case "16":
                    case "1E":
                    case "1F":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                        break;
                    case "0E":
                    case "17":
                    case "20":
                        sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, ref result);
                        break;
                    case "FF":
                        // FF reads the whole record in item order. Its fields match items 01 to 35
                        // one by one, with the same widths as the single-item cases; item 00 is
                        // not included.
                        sValue = ExplainShiYa_FF(bData, ref nIndex, ref result);
                        break;
                }
            }

            return sValue;
        }

        //已验证
        private static string ExplainShiYa_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // Item 01 comes first as a 6-digit field, then items 02 to 09 as eight fields at 4 and
            // 2.
            sValue = "\r\n"+Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
            for (int i = 0; i < 8; i++)
            {
                sValue += "\r\n"+Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }

            // Each pass covers nine items: five with their own widths (as 0A to 0E) and four at 4
            // and 2 (as 0F to 12). The three passes cover items 0A to 24.
            for (int j = 0; j < 3; j++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, ref result);
                
                for (int i = 0; i < 4; i++)
                {
                    sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                }
            }

            sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result); //断相A B C
            // With item 25 just above, these 16 fields are items 26 to 35. That gives 53 fields in
            // all, each preceded by a line break.
            for (int i = 0; i < 16; i++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }
            

            return sValue;
        }


        //已验证
        //电压逆相序 \ 电流逆相序 \ 潮流反向 \ 过载
        private static string ExplainDianYaNiXiangXu(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            string strItem = ID.Substring(4, 2);
            // Unlike ExplainShiYa, this switch has a default, so any item not listed still reads
            // one field at 4 and 2.
            switch (strItem)
            {
                case "00":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                    break;
                case "01":
                case "12":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                    break;
                case "FF":
                    sValue = ExplainDianYaNiXiangXu_FF(bData, ref nIndex, ref result);
                    break;
                default:
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                    break;
            }
            return sValue;
        }

        //已验证
        private static string ExplainDianYaNiXiangXu_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // This runs for two halves, each a 6-digit field followed by 16 values in 4.2.
            for (int j = 0; j < 2; j++)
            {
                // Items 01 and 12 are the 6-digit fields that open each half. The 16 fields after
                // them are items 02 to 11 and 13 to 22, for 34 fields in all.
                sValue +="\r\n"+Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                for (int i = 0; i < 16; i++)
                {
                    sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                }
            }

            return sValue;
        }


        //已验证
        //电压不平衡 \ 电流不平衡
        private static string ExplainDianYaBuPingHeng(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            string strItem = ID.Substring(4, 2);
            // Item 12 is read at 3 and 2 here, which is why the FF layout inserts one such field
            // after its first half.
            switch (strItem)
            {
                case "00":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                    break;
                case "12":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 2, ref result);
                    break;
                case "01":
                case "13":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                    break;
                case "FF":
                    sValue = ExplainDianYaBuPingHeng_FF(bData, ref nIndex, ref result);
                    break;
                default:
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                    break;
            }
            return sValue;
        }

        //已验证
        private static string ExplainDianYaBuPingHeng_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            for (int j = 0; j < 2; j++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                for (int i = 0; i < 16; i++)
                {
                    sValue +="\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                }

                // The extra field comes only after the first half and is item 12. The second half
                // then starts with item 13 at 6 digits and runs to item 23, for 35 fields in all.
                if (j == 0)
                    sValue +="\r\n"+Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 2, ref result); 
            }

            return sValue;
        }

        //已验证
        //失流\过流\断流
        private static string ExplainShiLiu(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            string strItem = ID.Substring(4, 2);
            // The single-item widths here mirror ExplainShiYa for 0A to 20. However, 21 takes the
            // place of 25 as the second 6-digit item, and unlisted items fall to the default of 4
            // and 2.
            switch (strItem)
            {
                case "00":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                    break;
                case "01":
                case "21":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                    break;
                case "0A":
                case "13":
                case "1C":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1, ref result);
                    break;
                case "0B":
                case "14":
                case "1D":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, ref result);
                    break;
                case "0C":
                case "0D":
                case "15":
                case "16":
                case "1E":
                case "1F":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4,ref result);
                    break;
                case "0E":
                case "17":
                case "20":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3,ref result);
                    break;
                case "FF":
                    sValue = ExplainShiLiu_FF(bData, ref nIndex, ref result);
                    break;
                default:
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                    break;
            }
            return sValue;
        }

        //已验证
        private static string ExplainShiLiu_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // As in the single-item cases, item 01 comes first, followed by items 02 to 05 at 4
            // and 2.
            sValue = "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
            for (int i = 0; i < 4; i++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }

            for (int j = 0; j < 3; j++)
            {

                // Within each pass the four fields at 4 and 2 come before the five mixed ones, the
                // reverse of ExplainShiYa_FF. Pass one covers items 06 to 0E, pass two 0F to 17,
                // and pass three 18 to 20.
                for (int i = 0; i < 4; i++)
                {
                    sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                }

                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1,ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3,ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4,ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4,ref result);
                sValue += "\r\n" +Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3,ref result);
                
            }

            sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result); //断相A B C
            // Item 21 and these 16 fields (items 22 to 31) end the record, for 49 fields in all.
            for (int i = 0; i < 16; i++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }

            return sValue;
        }


        //已验证
        //跳闸 \ 合闸
        private static string ExplainTiaoZha(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            string strItem = ID.Substring(4, 2);
            // Item 02 is the only single item read at width 4 with -1.
            switch (strItem)
            {
                case "00":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                    break;
                case "01":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                    break;
                case "02":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, -1, ref result);
                    break;
                case "FF":
                    sValue = ExplainTiaoZha_FF(bData, ref nIndex, ref result);
                    break;
                default:
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                    break;
            }
            return sValue;
        }

        //已验证
        private static string ExplainTiaoZha_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // Items 01 and 02 come first, then the six items 03 to 08 at 4 and 2, for eight fields
            // in all.
            sValue = "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
            sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, -1, ref result);
            for (int j = 0; j < 6; j++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }

           

            return sValue;
        }

        //已验证
        //总功率因数超下限
        private static string ExplainZongGongLvYinShu(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            string sValue = "";
            string strItem = ID.Substring(4, 2);
            // Items 01 and 06 are the two 6-digit items, and each of them opens one half of the FF
            // record.
            switch (strItem)
            {
                case "00":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 3, -1, ref result);
                    break;
                case "01":
                case "06":
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                    break;
                case "FF":
                    sValue = ExplainZongGongLvYinShu_FF(bData, ref nIndex, ref result);
                    break;
                default:
                    sValue = Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
                    break;
            }
            return sValue;
        }

        //已验证
        private static string ExplainZongGongLvYinShu_FF(byte[] bData, ref int nIndex, ref Results result)
        {
            string sValue = "";
            // Each half is one 6-digit item followed by four at 4 and 2. The halves are items 01
            // to 05 and 06 to 0A, for ten fields in all.
            for (int j = 0; j < 2; j++)
            {
                sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 6, -1, ref result);
                for (int i = 0; i < 4; i++)
                    sValue += "\r\n" + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result);
            }

            return sValue;
        }



        #endregion
    }
}
