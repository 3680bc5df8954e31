/*
 * Splits a frame of stored records into time-stamped text. Explain checks a three-byte header,
 * then repeatedly reads a five-byte time stamp and either one or all six data sections, chosen by
 * characters 2-3 of ID. Each section's digit fields are formatted through the BasicDataClass
 * readers. A section reader returns "" when its first byte is 0xAA, and the caller steps over one
 * byte after every section and over the bytes between records. ExplainLoadData performs only the
 * header checks and returns "" on every path.
 */
using System.Collections;
namespace Protocol
{
    /// <summary>
    /// One decoded record: its time stamp as hex digits and the joined section text.
    /// </summary>
    public class LoadDataItem
    {
        public string strDateTime = "";
        public string strDataValue = "";
    }
    public class LoadDataClass:BasicDataClass
    {
        /// <summary>
        /// 返回大段函数式，实现接口用
        /// </summary>
        /// <param name="bData"></param>
        /// <param name="ID"></param>
        /// <param name="nIndex"></param>
        /// <param name="result"></param>
        /// <returns></returns>
        public static string ExplainLoadData(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            //记录格式
            //1字节：记录控制字
            //1+5:用户号+记录时间
            //1+1+1:功率因数1整散数+功率因数2整散数+曲线间隔时间
            //3：记录数据
            //举例：
            //00
            //0A08090F0C08  用户号+记录时间
            //9390  功率因数
            //3D010000
            //3D010000
            //962200
            //963800
            //9C3C00
            //00
            result = Results.ReadFail;
            // A frame under 12 bytes leaves nIndex as it is. A leading 0xE0 consumes only that
            // byte; otherwise three bytes are consumed. result stays ReadFail.
            if (bData.Length < 12) return "";
            //00,记录控制字
            if (bData[nIndex++] == 0XE0)//记录结束字
                return "";
            //0A08090F0C08  用户号+记录时间
            //9390  功率因数
            nIndex++;
            nIndex++;
            //date time
            return "";
        }
        public static ArrayList Explain(byte[] bData, string ID, ref int nIndex, ref Results result)
        {
            //记录格式
            //1字节：记录控制字
            //1+5:用户号+记录时间
            //1+1+1:功率因数1整散数+功率因数2整散数+曲线间隔时间
            //3：记录数据
            //举例：
            //00
            //0A08090F0C08  用户号+记录时间
            //9390  功率因数
            //3D010000
            //3D010000
            //962200
            //963800
            //9C3C00
            //00
            ArrayList arr = new ArrayList();
            result = Results.ReadFail;
            // Returns null, not an empty list, for a frame under 12 bytes or a leading 0xE0
            // control byte.
            if (bData.Length < 12) return null;
            //00,记录控制字
            if (bData[nIndex++] == 0XE0)//记录结束字
                return null;
            //0A08090F0C08  用户号+记录时间
            //9390  功率因数
            nIndex++;
            nIndex++;
            //date time
            LoadDataItem item ;
            // Records are read while more than four bytes remain past nIndex. A digit field the
            // frame cannot hold comes back as "" without moving nIndex, so this test and the fixed
            // skips keep the reading in step.
            while (nIndex + 4 < bData.Length)
            {
                item = new LoadDataItem();
                for (int i = 0; i < 5; i++)
                {
                    // Each new byte goes in front, so the last byte read comes first: 00 30 12 15
                    // 08 gives "0815123000".
                    item.strDateTime = bData[nIndex++].ToString("X2") + item.strDateTime;
                }
                //record data
                switch (ID.Substring(2, 2))
                {
                    case "00":
                        string[] strResult=new string[6]{"","","","","",""};
                        strResult[0] = ExplainVolt(bData, ref nIndex, ref result);
                        // Each single-byte step passes the byte that closes the section just read,
                        // or its lone 0xAA when the section was empty.
                        nIndex++;
                        strResult[1] = ExplainPower(bData, ref nIndex, ref result);
                        nIndex++;
                        strResult[2] = ExplainPowerFactor(bData, ref nIndex, ref result);
                        nIndex++;
                        strResult[3] = ExplainEnergy(bData, ref nIndex, ref result);
                        nIndex++;
                        strResult[4] = ExplainEnergyQ(bData, ref nIndex, ref result);
                        nIndex++;
                        strResult[5] = ExplainDemand(bData, ref nIndex, ref result);
                        for (int i = 0; i < 6; i++)
                        {
                            // Sections that returned "" because they were only their 0xAA are left
                            // out of the joined text.
                            if (strResult[i] != "")
                                item.strDataValue += strResult[i] + "\r\n";
                        }
                        break;
                    case "01":
                        item.strDataValue = ExplainVolt(bData, ref nIndex, ref result);
                        break;
                    case "02":
                        item.strDataValue = ExplainPower(bData, ref nIndex, ref result);
                        break;
                    case "03":
                        item.strDataValue = ExplainPowerFactor(bData, ref nIndex, ref result);
                        break;
                    case "04":
                        item.strDataValue = ExplainEnergy(bData, ref nIndex, ref result);
                        break;
                    case "05":
                        item.strDataValue = ExplainEnergyQ(bData, ref nIndex, ref result);
                        break;
                    case "06":
                        item.strDataValue = ExplainDemand(bData, ref nIndex, ref result);
                        break;
                }
                // Skips the AA that ends the last section, then the record's CS and E5 and the next
                // record's A0 A0 and length, to its five-byte time stamp.
                nIndex++;
                nIndex += 5;
                arr.Add(item);
            }
            return arr;
        }
        //电压：
        //AA:无数据
        //00000000:无效
        //43 20 00 00 46 20 00 00 60 21 00 00 43 21 00 00 41 21 00 00 40 21 00 00 49 98 00 
        static string ExplainVolt(byte[] bData,ref int nIndex, ref Results result)
        {
            // Reset here so that a section made only of 0xAA reports ReadFail; otherwise result
            // ends as the last field's outcome.
            result = Results.ReadFail;
            // A leading 0xAA marks a section with no data: "" is returned and the AA is left for
            // the caller, which steps over the AA that ends every section.
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 17 bytes in all. These are three 2-byte values with one decimal, three signed
            // 3-byte values with three decimals, and one 2-byte value with two decimals. Each
            // value is right-aligned to 10 characters; longer text is not cut.
            string[] strNames={"A相:","B相:","C相"};
            string strSection ="    [电压] " ;
            for (int i = 0; i < 3; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 1,ref result).PadLeft(10,' ') + ",    ";
            }
            strSection += "\r\n    [电流] ";
             for (int i = 0; i < 3; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 3, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
             strSection += "\r\n    [频率] " ;
             strSection+= Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 2,ref result);
             return strSection;
        }
        //功率
        //AA:无数据
        static string ExplainPower(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 24 bytes: eight signed 3-byte values with four decimals, given as the total
            // and three phases for each of the two label groups.
            string[] strNames = { "总","A相:", "B相:", "C相" };
            string strSection = "[有功功率]";
            for (int i = 0; i < 4; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
            strSection += "\r\n";
            strSection += "[无功功率]";
            for (int i = 0; i < 4; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
            return strSection;
        }
        static string ExplainPowerFactor(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 8 bytes: four signed 2-byte values with three decimals, so "0985" becomes
            // "0.985".
            string[] strNames = { "总", "A相:", "B相:", "C相" };
            string strSection = "[功率因数] ";
            for (int i = 0; i < 4; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 2, 3, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
            return strSection;
        }
        //AA:无数据
        //65 18 00 00 51 08 00 00 05 26 00 00 07 26 00 00 27 29 00 00 09 24 00 00 83 23 00 00 29 02 04 00 43 00 00 00 75 00 00 00 A2 
        static string ExplainEnergy(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 16 bytes: four 4-byte values with two decimals. Only the last two take the top
            // bit of their high byte as a sign.
            string strSection = "  [电能量] ";
            string[] strNames = { "正有总", "反有总:", "组合无1总:", "组合无2总" };
            //正向有功总电能/反向有功总电能
            for (int i = 0; i < 2; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result).PadLeft(10, ' ') + ",    ";
            }
            //组合无功1总电能/组合无功2总电能
            for (int i = 2; i < 4; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
            return strSection;
        }
        //43 00 00 00 75 00 00 00 A2 00 00 04   
        static string ExplainEnergyQ(byte[] bData, ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 16 bytes: four unsigned 4-byte values with two decimals.
            string strSection = "[无功电量] ";
            string[] strNames = { "第一象限:", "第二象限:", "第三象限:", "第四象限:" };
            for (int i = 0; i < 4; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 4, 2, ref result).PadLeft(10, ' ') + ",    ";
            }
            return strSection;
        }
        //当前需量
        static string ExplainDemand(byte[] bData,ref int nIndex, ref Results result)
        {
            result = Results.ReadFail;
            if (bData[nIndex] == 0XAA)
            {
                return "";
            }
            // Reads 6 bytes: two signed 3-byte values with four decimals.
            string strSection = "[当前需量] ";
            string[] strNames = { "有功需量:", "无功需量:" };
            for (int i = 0; i < 2; i++)
            {
                strSection += strNames[i] + " " + Explain_BCDNumber_X_Y(bData, ref nIndex, 3, 4, 1, ref result).PadLeft(10, ' ') + ",    ";
            }
            return strSection;
        }
    }
}
