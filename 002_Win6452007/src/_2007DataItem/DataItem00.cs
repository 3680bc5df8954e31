/*
 * Builds the tree of energy data identifiers: eight-character codes in which placeholder pairs
 * such as XX, YY, MM, NN and KK mark parts not yet chosen, each paired with a Chinese display
 * name, format, length, access flag and unit. GetChildItemByParentID expands one placeholder ID
 * into its children, settlement periods first, then energy kinds, then tariffs or related and
 * per-phase items. GetNodeListDetailsByID walks that expansion recursively until an ID has no
 * children and turns each such leaf into a detail row through GetSingleNodeByID. Both paths share
 * the delimited name strings, so child IDs and detail rows line up by the same six-character
 * prefixes. Tariff and settlement counts come from GlobelPara.
 */
using System;
using System.Data;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// Every ID this class generates starts with "00"; all tables come from CommClass.CreateTable
    /// and use the columns ID, NAME_CN, FORMAT, LENGTH, FLAG and UNIT.
    /// </summary>
    public class DataItem00 : IGetChildItemByParentID
    {
        /// <summary>
        /// Each entry is "ID,name", entries separated by ';'; only the first six ID characters are
        /// used, since the last two are always taken from or compared with the parent's settlement
        /// suffix. Seven entries here.
        /// </summary>
        string strGuanLian = "00800000,关联总电能;" +
                             "00810000,正向有功基波总电能;" +
                             "00820000,反向有功基波总电能;" + 
                             "00830000,正向有功谐波总电能;" +
                             "00840000,反向有功谐波总电能;" +
                             "00850000,铜损有功总电能补偿量;" +
                             "00860000,铁损有功总电能补偿量";
        /// <summary>
        /// Seventeen entries per phase, ten per-phase energy kinds followed by seven related ones;
        /// lookups pair each entry with strPhase_Unit by position, so the A, B and C lists must
        /// keep the same order of kinds.
        /// </summary>
        string strPhase_A = "00150000,A相正向有功电能;" +
                            "00160000,A相反向有功电能;" +
                            "00170000,A相组合无功1电能;" +
                            "00180000,A相组合无功2电能;" +
                            "00190000,A相第一象限无功电能;" +
                            "001A0000,A相第二象限无功电能;" +
                            "001B0000,A相第三象限无功电能;" +
                            "001C0000,A相第四象限无功电能;" +
                            "001D0000,A相正向视在电能;" +
                            "001E0000,A相反向视在电能;" +
                            "00940000,A相关联电能;" + 
                            "00950000,A相正向有功基波电能;" +
                            "00960000,A相反向有功基波电能;" +
                            "00970000,A相正向有功谐波电能;" +
                            "00980000,A相反向有功谐波电能;" +
                            "00990000,A相铜损有功电能补偿量;" +
                            "009A0000,A相铁损有功电能补偿量";

        string strPhase_B = "00290000,B相正向有功电能;" +
                            "002A0000,B相反向有功电能;" +
                            "002B0000,B相组合无功1电能;" +
                            "002C0000,B相组合无功2电能;" +
                            "002D0000,B相第一象限无功电能;" +
                            "002E0000,B相第二象限无功电能;" +
                            "002F0000,B相第三象限无功电能;" +
                            "00300000,B相第四象限无功电能;" +
                            "00310000,B相正向视在电能;" +
                            "00320000,B相反向视在电能;" +
                            "00A80000,B相关联电能;" +
                            "00A90000,B相正向有功基波电能;" +
                            "00AA0000,B相反向有功基波电能;" +
                            "00AB0000,B相正向有功谐波电能;" +
                            "00AC0000,B相反向有功谐波电能;" +
                            "00AD0000,B相铜损有功电能补偿量;" +
                            "00AE0000,B相铁损有功电能补偿量";

        string strPhase_C = "003D0000,C相正向有功电能;" +
                            "003E0000,C相反向有功电能;" +
                            "003F0000,C相组合无功1电能;" +
                            "00400000,C相组合无功2电能;" +
                            "00410000,C相第一象限无功电能;" +
                            "00420000,C相第二象限无功电能;" +
                            "00430000,C相第三象限无功电能;" +
                            "00440000,C相第四象限无功电能;" +
                            "00450000,C相正向视在电能;" +
                            "00460000,C相反向视在电能;" +
                            "00BC0000,C相关联电能;" +
                            "00BD0000,C相正向有功基波电能;" +
                            "00BE0000,C相反向有功基波电能;" +
                            "00BF0000,C相正向有功谐波电能;" +
                            "00C00000,C相反向有功谐波电能;" +
                            "00C10000,C相铜损有功电能补偿量;" +
                            "00C20000,C相铁损有功电能补偿量";
        /// <summary>
        /// After splitting on ';', every unit but the first keeps a leading "\r\n" plus spaces,
        /// which GetSingleNode_Phase trims off. Must hold exactly 17 units in phase-list order.
        /// </summary>
        string strPhase_Unit = "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kvarh;" + "\r\n            " +
                                "kVAh;" + "\r\n            " +
                                "kVAh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh;" + "\r\n            " +
                                "kWh";
        #region IGetChildItemByParentID 成员

        /// <summary>
        /// The exact ID "00XXYYZZ" must be tested first because its characters at index 2 to 5 are
        /// also "XXYY" and would otherwise be sent to GetChildData_02. An ID that matches no branch
        /// gets the empty table from CreateTable, which Recursion treats as a leaf. IDs need at
        /// least six characters for the Substring calls. Example: "00XX0000" has "XX" at index 2
        /// and lists "00800000" to "00860000".
        /// </summary>
        public DataTable GetChildItemByParentID(string ID)
        {
            DataTable dt = CommClass.CreateTable();

            if (ID == "00XXYYZZ")//电量数据式（当前、上一结算日等）
            {
                dt = GetChildData_01(GlobelPara.DayCount);
            }
            else if (ID.Substring(2, 4) == "XXYY")//电量数据项（组合、正向，等）
            {
                dt = GetChildData_02(ID);
            }
            else if (ID.Substring(2, 2) == "XX" ||//各种合相数据标识
                     ID.Substring(2, 2) == "MM" ||
                     ID.Substring(2, 2) == "NN" ||
                     ID.Substring(2, 2) == "KK" ||
                     ID.Substring(4, 2) == "YY")//各种总费率数据标识
            {
                dt = GetChildData_03(ID, GlobelPara.TariffyCount);
            }

            return dt;
        }

        #endregion

        #region IGetChildItem 成员

        #region 元素

        #region 获取某节点下所有元素(NodeList)
        /// <summary>
        /// Collects the detail rows of every leaf under ID into one table, depth first in child
        /// order; for an ID that is already a leaf the result is its single detail row.
        /// </summary>
        public DataTable GetNodeListDetailsByID(string ID)
        {
            DataTable dt = CommClass.CreateTable();

            Recursion(ID, dt);

            return dt;
        }

        /// <summary>
        /// Trace with TariffyCount 4: "0000YY00" expands to "00000000", "00000100" to "00000400"
        /// and "0000FF00"; none of these has children, so each is merged in as one detail row.
        /// </summary>
        private void Recursion(string id, DataTable dtReturn)
        {
            DataTable dtGet = GetChildItemByParentID(id);

            if (dtGet == null || dtGet.Rows.Count == 0)
            {
                dtReturn.Merge(GetSingleNodeByID(id, GlobelPara.TariffyCount));
            }
            else
            {
                for (int i = 0; i < dtGet.Rows.Count; i++)
                {
                    Recursion(dtGet.Rows[i]["ID"].ToString(), dtReturn);
                }
            }
        }

        /// <summary>
        /// Chooses the builder by testing, in order, fixed ranges on the integer
        /// CommClass.GetIntFromString returns for the type characters at index 2 and 3; any value
        /// that matches none of the earlier tests reaches the final C-phase branch.
        /// </summary>
        private DataTable GetSingleNodeByID(string ID, int tariffyCount)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            string typestr = ID.Substring(2, 2);
            string tariffyStr = ID.Substring(4, 2);
            int intType = CommClass.GetIntFromString(typestr);
            int intTariffy = CommClass.GetIntFromString(tariffyStr);

            //费率数据
            if (intType <= 10)
            {
                dt = GetSingleNode_Tariffy(ID, tariffyCount);
            }
            //关联总能量数据
            else if (intType >= 128 && intType <= 134)
            {
                dt = GetSingleNode_GuanLian(ID, strGuanLian);
            }
            //A相能量数据
            else if ((intType >= 21 && intType <= 30) ||
                     (intType >= 148 && intType <= 154))
            {
                dt = GetSingleNode_Phase(ID, strPhase_A, strPhase_Unit);
            }
            //B相能量数据
            else if ((intType >= 41 && intType <= 50) ||
                     (intType >= 168 && intType <= 174))
            {
                dt = GetSingleNode_Phase(ID, strPhase_B, strPhase_Unit);
            }
            //其他数据
            else if (intType == 144 || intType == 11)
            {
                dt = GetSingleNode_Expend(ID);
            }
            //C项能量数据
            else
            {
                dt = GetSingleNode_Phase(ID, strPhase_C, strPhase_Unit);
            }

            return dt;
        }

        //某费率能量元素
        private DataTable GetSingleNode_Tariffy(string ID, int tariffyCount)
        {
            // The tariff characters at index 4 and 5 select the row: "00" gives the total, "FF"
            // gives a block of the total plus every tariff, and anything else gives one tariff row
            // numbered by GetIntFromString.
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            string tariffyStr = ID.Substring(4, 2);
            int intTariffy = CommClass.GetIntFromString(tariffyStr);

            string unit = GetUnit(ID);

            if (tariffyStr == "00")
            {
                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = GetNameType(ID) + "总电能";
                dr["FORMAT"] = "XXXXXX.XX";
                dr["LENGTH"] = "4";
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = unit;
                dt.Rows.Add(dr);
            }
            else if (tariffyStr != "FF")
            {
                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = GetNameType(ID) + "费率" + intTariffy.ToString() + "电能";
                dr["FORMAT"] = "XXXXXX.XX";
                dr["LENGTH"] = "4";
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = unit;
                dt.Rows.Add(dr);
            }
            //当前费率及电能数据块
            else
            {
                // The block is a single row whose name, format, length and unit fields each list
                // the total then tariffs 1 to tariffyCount, one per line; with tariffyCount 4 each
                // field has five lines, e.g. LENGTH becomes "4\r\n4\r\n4\r\n4\r\n4".
                string strNameInfo = "";
                string strFormatInfo = "";
                string strLengthInfo = "";
                string strUnitInfo = "";

                string nameType = GetNameType(ID);

                strNameInfo = nameType + "总电能" + "\r\n";
                strFormatInfo = "XXXXXX.XX" + "\r\n";
                strLengthInfo = "4" + "\r\n";
                strUnitInfo = unit + "\r\n";

                for (int i = 1; i < tariffyCount + 1; i++)
                {
                    strNameInfo += nameType + "费率" + i.ToString() + "电能" + "\r\n";
                    strFormatInfo += "XXXXXX.XX" + "\r\n";
                    strLengthInfo += "4" + "\r\n";
                    strUnitInfo += unit + "\r\n";
                }

                // Cuts the trailing "\r\n", two characters, left by the last append.
                strNameInfo = strNameInfo.Substring(0, strNameInfo.Length - 2);
                strFormatInfo = strFormatInfo.Substring(0, strFormatInfo.Length - 2);
                strLengthInfo = strLengthInfo.Substring(0, strLengthInfo.Length - 2);
                strUnitInfo = strUnitInfo.Substring(0, strUnitInfo.Length - 2);

                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = strNameInfo;
                dr["FORMAT"] = strFormatInfo;
                dr["LENGTH"] = strLengthInfo;
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = strUnitInfo;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        //关联能量数据
        private DataTable GetSingleNode_GuanLian(string ID, string strData)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            // The unit is fixed at kWh for all seven related items.
            dr = dt.NewRow();
            dr["ID"] = ID;
            dr["FORMAT"] = "XXXXXX.XX";
            dr["LENGTH"] = "4";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "kWh";

            // Matches on the first six characters only, so the parent's last two characters set
            // the settlement prefix rather than choosing the entry; if no entry matches, NAME_CN
            // stays unset but the row is still added.
            string[] arrData0 = strData.Split(new char[] { ';' });
            for (int i = 0; i < arrData0.Length; i++)
            {
                string[] arrData1 = arrData0[i].Split(new char[] { ',' });
                if (arrData1[0].Substring(0, 6) == ID.Substring(0, 6))
                {
                    dr["NAME_CN"] = GetNamePreFix(ID) + arrData1[1];
                    break;
                }
            }

            dt.Rows.Add(dr);

            return dt;
        }

        //分相能量数据
        private DataTable GetSingleNode_Phase(string ID, string strPhaseType, string strUnit)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            dr = dt.NewRow();
            dr["ID"] = ID;
            dr["FORMAT"] = "XXXXXX.XX";
            dr["LENGTH"] = "4";
            dr["FLAG"] = DataItemAtrribute.Read;

            // The unit is taken at the same index i as the matching phase entry: "00160000"
            // matches index 1 of strPhase_A and takes the second unit, "kWh". If nothing matches,
            // UNIT and NAME_CN stay unset.
            string[] arrUnit = strUnit.Split(new char[] { ';' });
            string[] arrData0 = strPhaseType.Split(new char[] { ';' });
            for (int i = 0; i < arrData0.Length; i++)
            {
                string[] arrData1 = arrData0[i].Split(new char[] { ',' });
                if (arrData1[0].Substring(0, 6) == ID.Substring(0, 6))
                {
                    dr["UNIT"] = arrUnit[i].Trim();
                    dr["NAME_CN"] = GetNamePreFix(ID) + arrData1[1];
                    break;
                }
            }

            dt.Rows.Add(dr);

            return dt;
        }

        //其他
        private DataTable GetSingleNode_Expend(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            dr = dt.NewRow();
            dr["ID"] = ID;
            dr["FORMAT"] = "XXXXXX.XX";
            dr["LENGTH"] = "4";
            dr["FLAG"] = DataItemAtrribute.Read;

            // Only these six IDs get a name and unit, the same six GetChildData_02 lists under the
            // "KK" suffix; any other ID routed here keeps those fields unset.
            switch (ID)
            {
                case "00900100":
                    dr["NAME_CN"] = "(当前)剩余电量";
                    dr["UNIT"] = "kWh";
                    break;
                case "00900101":
                    dr["NAME_CN"] = "(当前)透支电量";
                    dr["UNIT"] = "kWh";
                    break;
                case "00900200":
                    dr["NAME_CN"] = "(当前)剩余金额";
                    dr["UNIT"] = "元";
                    break;
                case "00900201":
                    dr["NAME_CN"] = "(当前)透支金额";
                    dr["UNIT"] = "元";
                    break;
                case "000B0000":
                    dr["NAME_CN"] = "当前结算周期组合有功总累计用电量";
                    dr["UNIT"] = "kWh";
                    break;
                case "000B0001":
                    dr["NAME_CN"] = "上1结算周期组合有功总累计用电量";
                    dr["UNIT"] = "kWh";
                    break;
            }

            dt.Rows.Add(dr);

            return dt;
        }
        #endregion


        #region 电量数据式（当前、上一结算日等）
        /// <summary>
        /// Lists the current period, one child per settlement day and a final extension child, with
        /// the period as two hex digits at the end. With dayCount 12: "00XXYY00", "00XXYY01" to
        /// "00XXYY0C" (day 10 is "0A"), then "00XXYYKK", fourteen rows.
        /// </summary>
        private DataTable GetChildData_01(int dayCount)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            dr = dt.NewRow();
            dr["ID"] = "00XXYY00";
            dr["NAME_CN"] = "(当前)电量";
            dt.Rows.Add(dr);

            for (int i = 1; i < dayCount + 1; i++)
            {
                dr = dt.NewRow();
                dr["ID"] = "00XXYY" + i.ToString("X2");
                dr["NAME_CN"] = "(上" + i.ToString() + "结算日)电量";
                dt.Rows.Add(dr);
            }

            dr = dt.NewRow();
            dr["ID"] = "00XXYYKK";
            dr["NAME_CN"] = "扩展电量";
            dt.Rows.Add(dr);

            return dt;
        }
        #endregion

        #region 电量数据项（组合、正向，等）
        /// <summary>
        /// The last two characters carry the settlement period chosen one level up. Example with
        /// "00XXYY03": "0000YY03" to "000AYY03" for the eleven energy kinds, then "00XX0003",
        /// "00MM0003", "00NN0003" and "00KK0003".
        /// </summary>
        private DataTable GetChildData_02(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            string namePre = GetNamePreFix(ID);
            string suffix = ID.Substring(6, 2);

            // The "KK" period lists six fixed IDs instead; they hold no placeholders, so
            // GetChildItemByParentID finds no children for them and each is a leaf.
            if (suffix == "KK")//扩展量
            {
                dr = dt.NewRow();
                dr["ID"] = "00900100";
                dr["NAME_CN"] = "(当前)剩余电量";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = "00900101";
                dr["NAME_CN"] = "(当前)透支电量";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = "00900200";
                dr["NAME_CN"] = "(当前)剩余金额";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = "00900201";
                dr["NAME_CN"] = "(当前)透支金额";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = "000B0000";
                dr["NAME_CN"] = "当前结算周期组合有功总累计用电量";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = "000B0001";
                dr["NAME_CN"] = "上1结算周期组合有功总累计用电量";
                dt.Rows.Add(dr);
            }
            else
            {
                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "00");
                dr["NAME_CN"] = namePre + "组合有功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "01");
                dr["NAME_CN"] = namePre + "正向有功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "02");
                dr["NAME_CN"] = namePre + "反向有功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "03");
                dr["NAME_CN"] = namePre + "组合无功1电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "04");
                dr["NAME_CN"] = namePre + "组合无功2电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "05");
                dr["NAME_CN"] = namePre + "第一象限无功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "06");
                dr["NAME_CN"] = namePre + "第二象限无功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "07");
                dr["NAME_CN"] = namePre + "第三象限无功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "08");
                dr["NAME_CN"] = namePre + "第四象限无功电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "09");
                dr["NAME_CN"] = namePre + "正向视在电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XX", "0A");
                dr["NAME_CN"] = namePre + "反向视在电能";
                dt.Rows.Add(dr);

                //扩展量
                dr = dt.NewRow();
                // These four children replace both placeholders, leaving XX, MM, NN or KK at index
                // 2 and "00" at index 4, so GetChildItemByParentID sends them to GetChildData_03
                // instead of back here.
                dr["ID"] = ID.Replace("XXYY", "XX00");
                dr["NAME_CN"] = namePre + "关联电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XXYY", "MM00");
                dr["NAME_CN"] = namePre + "A相电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XXYY", "NN00");
                dr["NAME_CN"] = namePre + "B相电能";
                dt.Rows.Add(dr);

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("XXYY", "KK00");
                dr["NAME_CN"] = namePre + "C相电能";
                dt.Rows.Add(dr);
            }

            return dt;
        }
        #endregion

        #region 各种数据项类型
        /// <summary>
        /// YY at index 4 is tested first; such IDs already have a real type code at index 2.
        /// Example with tariffyCount 4 and "0001YY00": "00010000", "00010100" to "00010400", then
        /// the block "0001FF00", six rows.
        /// </summary>
        private DataTable GetChildData_03(string ID, int tariffyCount)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            //各种总费率数据项类型
            if (ID.Substring(4, 2) == "YY")
            {
                dr = dt.NewRow();
                dr["ID"] = ID.Replace("YY", "00");
                dr["NAME_CN"] = GetNameType(ID) + "总电能";
                dt.Rows.Add(dr);

                for (int i = 1; i < tariffyCount + 1; i++)
                {
                    dr = dt.NewRow();
                    dr["ID"] = ID.Replace("YY", i.ToString("X2").PadLeft(2, '0'));
                    dr["NAME_CN"] = GetNameType(ID) + "费率" + i.ToString() + "电能";
                    dt.Rows.Add(dr);
                }

                dr = dt.NewRow();
                dr["ID"] = ID.Replace("YY", "FF");
                dr["NAME_CN"] = GetNameType(ID) + "电能数据块";
                dt.Rows.Add(dr);
            }
            //关联电能
            else if (ID.Substring(2, 2) == "XX")
            {
                dt = GetChildData_03_Detail(ID, strGuanLian);                
            }
            //A相电能
            else if (ID.Substring(2, 2) == "MM")
            {
                dt = GetChildData_03_Detail(ID, strPhase_A);
            }
            //B相电能
            else if (ID.Substring(2, 2) == "NN")
            {
                dt = GetChildData_03_Detail(ID, strPhase_B);
            }
            //C相电能
            else if (ID.Substring(2, 2) == "KK")
            {
                dt = GetChildData_03_Detail(ID, strPhase_C);
            }

            return dt;
        }

        /// <summary>
        /// One child per entry in strData: the entry's first six characters plus the parent's last
        /// two, so "00MM0002" with strPhase_A gives "00150002" through "009A0002", seventeen rows.
        /// </summary>
        private DataTable GetChildData_03_Detail(string ID, string strData)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;

            string[] arrData0 = strData.Split(new char[] { ';' });
            for (int i = 0; i < arrData0.Length; i++)
            {
                string[] arrData1 = arrData0[i].Split(new char[] { ',' });
                dr = dt.NewRow();
                dr["ID"] = arrData1[0].Substring(0, 6) + ID.Substring(6, 2);
                dr["NAME_CN"] = GetNamePreFix(ID) + arrData1[1];
                dt.Rows.Add(dr);
            }

            return dt;
        }

        /// <summary>
        /// Builds the name prefix from the integer GetIntFromString returns for the last two
        /// characters: 0 gives "(当前)" and any other n gives "(上n结算日)".
        /// </summary>
        private string GetNamePreFix(string ID)
        {
            string suffix = ID.Substring(6, 2);
            int timeInt = CommClass.GetIntFromString(suffix);

            string strPre = "";

            if (timeInt == 0)
            {
                strPre = "(当前)";
            }
            else
            {
                strPre = "(上" + timeInt.ToString() + "结算日)";
            }

            return strPre;
        }

        /// <summary>
        /// Appends the type name for type codes "00" to "0A" to the period prefix; any other code
        /// gets the prefix alone.
        /// </summary>
        private string GetNameType(string ID)
        {
            string strType = "";

            string strPre = GetNamePreFix(ID);

            string typeCode = ID.Substring(2, 2);
            switch (typeCode)
            {
                case "00":
                    strType = "组合有功";
                    break;
                case "01":
                    strType = "正向有功";
                    break;
                case "02":
                    strType = "反向有功";
                    break;
                case "03":
                    strType = "组合无功1";
                    break;
                case "04":
                    strType = "组合无功2";
                    break;
                case "05":
                    strType = "第一象限无功";
                    break;
                case "06":
                    strType = "第二象限无功";
                    break;
                case "07":
                    strType = "第三象限无功";
                    break;
                case "08":
                    strType = "第四象限无功";
                    break;
                case "09":
                    strType = "正向视在";
                    break;
                case "0A":
                    strType = "反向视在";
                    break;
            }

            strType = strPre + strType;

            return strType;
        }

        /// <summary>
        /// Codes "00" to "02" map to kWh, "03" to "08" to kvarh, "09" and "0A" to kVAh; any other
        /// code returns an empty string, which the tariff rows then carry as their unit.
        /// </summary>
        private string GetUnit(string ID)
        {
            string unit = "";

            string typeCode = ID.Substring(2, 2);
            switch (typeCode)
            {
                case "00":
                case "01":
                case "02":
                    unit = "kWh";
                    break;
                case "03":
                case "04":
                case "05":
                case "06":
                case "07":
                case "08":
                    unit = "kvarh";
                    break;
                case "09":
                case "0A":
                    unit = "kVAh";
                    break;
            }

            return unit;
        }
        #endregion
        #endregion

        #endregion
    }
}
