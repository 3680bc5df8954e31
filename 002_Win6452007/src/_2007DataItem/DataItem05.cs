/*
 * Builds a tree of 8-character frozen-data identifiers and describes its leaves.
 * GetChildItemByParentID expands a node by its placeholder pattern: "05XXYYZZ" to the eight freeze
 * types, "05ttYYZZ" to one node per past occurrence, "05ttYYnn" to one node per data item, and a
 * concrete ID to null. GetNodeListDetailsByID walks that expansion depth-first through Recursion
 * and turns each leaf into a row from GetSingleNode. The tariff count in GlobelPara shapes leaf
 * names and lengths.
 */
using System;
using System.Data;

namespace Win645_2007._2007DataItem
{
    public class DataItem05 : IGetChildItemByParentID
    {
        #region IGetChildItemByParentID 成员
        /// <summary>
        /// The ID needs at least 8 characters or the Substring calls throw. Tests go from most to
        /// least general: "05XXYYZZ" also ends in "YYZZ", so it must be checked first. An ID with
        /// no placeholder in characters 4–7 returns null, which Recursion treats as a leaf.
        /// </summary>
        public DataTable GetChildItemByParentID(string ID)
        {
            DataTable dt = null;
            string sub1 = ID.Substring(0, 2);
            string sub2 = ID.Substring(2, 2);
            string sub3 = ID.Substring(4, 2);
            string sub4 = ID.Substring(6, 2);
            if (ID == "05XXYYZZ")
            {
                dt = GetChildData_01();
            }
            else if (ID.Substring(4, 4) == "YYZZ")
            {
                dt = GetChildData_02(ID);
            }
            else if (ID.Substring(4, 2) == "YY")
            {
                dt = GetChildData_03(ID);
            }
            return dt;
        }

        /// <summary>
        /// Rows use the CreateTable schema; an ID whose expansion is empty, such as an unknown type
        /// under "YYZZ", gives a table with no rows.
        /// </summary>
        public DataTable GetNodeListDetailsByID(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            Recursion(ID, dt);
            return dt;
        }

        #endregion

        /// <summary>
        /// Describes one concrete ID "05ttiinn", read as hex: tt (sub2) is the freeze type, ii
        /// (sub3) the data item and nn (sub4) the occurrence. Item "00" is the freeze time, "10"
        /// the variable block, and the rest energy or demand items 01 to 0A.
        /// </summary>
        private DataTable GetSingleNode(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            string sub1 = ID.Substring(0, 2);
            string sub2 = ID.Substring(2, 2);
            string sub3 = ID.Substring(4, 2);
            string sub4 = ID.Substring(6, 2);
            int tariffyCount = GlobelPara.TariffyCount;
            string strName = string.Empty;
            string TimeStr = string.Empty;
            DataRow dr = dt.NewRow();
            dr["ID"] = ID;
            // Indexed by the freeze type byte, so types 00 to 07 line up with the eight nodes from
            // GetChildData_01.
            string[] LastTimeStr = { "定时冻结", "瞬时冻结", "两套时区表切换", "两套日时段表切换", "整点冻结", "两套费率电价切换", "日冻结数据", "两套阶梯切换" };

            switch (sub3)
            {
                case "00":
                    #region "00"
                    // For "05010003" this gives "(上3次)瞬时冻结时间", a 5-byte timestamp.
                    dr["NAME_CN"] = string.Format("(上{0}次){1}时间", Convert.ToInt32(sub4, 16), LastTimeStr[Convert.ToInt32(sub2, 16)]);
                    dr["NAME_EN"] = string.Empty;
                    dr["Unit"] = string.Empty;
                    dr["Format"] = "YYMMDDhhmm";
                    dr["Length"] = 5;
                    #endregion
                    break;
                case "10":
                    #region "10"
                    // Eight power values share one row, one per line of the name and of the unit;
                    // 24 bytes over eight values is 3 bytes each.
                    TimeStr = string.Format("(上{0}次){1}变量", Convert.ToInt32(sub4, 16), LastTimeStr[Convert.ToInt32(sub2, 16)]);
                    TimeStr += "\r\n总有功功率\r\nA相功功率\r\nB相功功率\r\nC相功功率\r\n总无功功率\r\nA相无功功率\r\nB相无功功率\r\nC相无功功率";
                    dr["Unit"] = "\r\nkW\r\nkW\r\nkW\r\nkW\r\nkVar\r\nkVar\r\nkVar\r\nkVar";
                    dr["NAME_CN"] = TimeStr;
                    dr["NAME_EN"] = string.Empty;
                    dr["Format"] = "XX.XXXX";
                    dr["Length"] = 24;
                    #endregion
                    break;
                default:
                    #region "01-0a"
                    string[] strNameCN = { "正向有功{0}电能", "反向有功{0}电能", "组合无功1{0}电能", "组合无功2{0}电能", "第一象限无功{0}电能", "第二象限无功{0}电能", "第三象限无功{0}电能", "第四象限无功{0}电能", "正向有功{0}最大需量及发生时间", "反向有功{0}最大需量及发生时间" };
                    string[] strUnit = { @"kWh", @"kWh", @"kVar", @"kVar", @"kVar", @"kVar", @"kVar", @"kVar", @"kW" + Environment.NewLine + "年月日时分" , @"kW" + Environment.NewLine + "年月日时分" };
                    string[] formatStr = { @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XXXXXX.XX", @"XX.XXXX" + Environment.NewLine + "YYMMDDhhmm"
							, @"XX.XXXX" + Environment.NewLine + "YYMMDDhhmm"
							};
                    // Energy blocks use 4 bytes per value, and demand blocks use 8 bytes per value,
                    // for the value plus its time; the values are the total and each tariff, or the
                    // total alone in an hourly snapshot. With TariffyCount 4, an energy block is
                    // 20 bytes and a demand block is 40.
                    int values = ID.Substring(0, 4) != "0504" ? tariffyCount + 1 : 1;
                    int[] strLength = { 4 * values, 4 * values, 4 * values, 4 * values, 4 * values, 4 * values, 4 * values, 4 * values, 8 * values, 8 * values };
                    // Item codes 01 to 0A index these tables at 0 to 9; a higher code falls
                    // outside them and throws IndexOutOfRangeException.
                    strName = string.Format(strNameCN[Convert.ToInt32(sub3, 16) - 1], string.Empty);
                    // Trace for "05060102" with TariffyCount 4: header "(上2次)日冻结数据正向有功电能数据", then
                    // lines for 总 and 费率1 to 费率4, Unit kWh, Format XXXXXX.XX, Length 20.
                    TimeStr += string.Format("(上{0}次){1}{2}数据", Convert.ToInt32(sub4, 16), LastTimeStr[Convert.ToInt32(sub2, 16)], strName);

                    // Hourly snapshots (type 04) carry only the total, so the name keeps just its
                    // header line.
                    if (ID.Substring(0, 4) != "0504")
                    {
                        TimeStr += "\r\n" + string.Format(strNameCN[Convert.ToInt32(sub3, 16) - 1], "总");
                        for (int i = 1; i <= tariffyCount; i++)
                        {
                            TimeStr += "\r\n" + string.Format(strNameCN[Convert.ToInt32(sub3, 16) - 1], "费率" + i);
                        }
                    }
                    dr["NAME_CN"] = TimeStr;
                    dr["NAME_EN"] = string.Empty;
                    dr["Unit"] = strUnit[Convert.ToInt32(sub3, 16) - 1];
                    dr["Format"] = formatStr[Convert.ToInt32(sub3, 16) - 1];
                    dr["Length"] = strLength[Convert.ToInt32(sub3, 16) - 1];
                    #endregion
                    break;
            }
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// A null expansion marks a leaf whose single row is merged in; otherwise each child is
        /// expanded in table order, so output rows follow the tree's order. From "05XXYYZZ" this
        /// reaches every occurrence of every freeze type.
        /// </summary>
        private void Recursion(string id, DataTable dtReturn)
        {
            DataTable dt = GetChildItemByParentID(id);
            if (dt == null)
            {
                dtReturn.Merge(GetSingleNode(id));
            }
            else
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Recursion(dt.Rows[i]["ID"].ToString(), dtReturn);
                }
            }
        }

        /// <summary>
        /// The eight freeze types 00 to 07; Recursion reads only the ID column of these rows.
        /// </summary>
        private DataTable GetChildData_01()
        {
            DataTable tab = new DataTable();
            tab.Columns.Add("ID");
            tab.Columns.Add("NAME_CN");
            DataRow dr = tab.NewRow();
            dr["ID"] = "0500YYZZ";
            dr["NAME_CN"] = "定时冻结数据";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0501YYZZ";
            dr["NAME_CN"] = "瞬时冻结数据";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0502YYZZ";
            dr["NAME_CN"] = "两套时区表切换";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0503YYZZ";
            dr["NAME_CN"] = "两套日时段表切换";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0504YYZZ";
            dr["NAME_CN"] = "整点冻结数据";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0505YYZZ";
            dr["NAME_CN"] = "两套费率电价切换";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0506YYZZ";
            dr["NAME_CN"] = "日冻结数据";
            tab.Rows.Add(dr);
            dr = tab.NewRow();
            dr["ID"] = "0507YYZZ";
            dr["NAME_CN"] = "两套阶梯切换";
            tab.Rows.Add(dr);
            return tab;
        }

        /// <summary>
        /// Here sub3 is characters 2–3, the freeze type. Each type has a fixed number of past
        /// records, except 04, which takes GlobelPara.ZhengDianFrozenDay; an unmatched type leaves
        /// lastTimes at 0 and returns an empty, non-null table.
        /// </summary>
        private DataTable GetChildData_02(string ID)
        {
            string title = string.Empty;
            int lastTimes = 0;
            string sub3 = ID.Substring(2, 2);
            switch (sub3)
            {
                case "00":
                    title = "定时冻结数据";
                    lastTimes = 60;
                    break;
                case "01":
                    title = "瞬时冻结数据";
                    lastTimes = 12;
                    break;
                case "02":
                    title = "两套时区表切换";
                    lastTimes = 12;
                    break;
                case "03":
                    title = "两套日时段切换";
                    lastTimes = 12;
                    break;
                case "04":
                    title = "整点冻结数据";
                    lastTimes = GlobelPara.ZhengDianFrozenDay;
                    break;
                case "05":
                    title = "两套费率电价切换";
                    lastTimes = 2;
                    break;
                case "06":
                    title = "日冻结数据";
                    lastTimes = 62;//31+31;
                    break;
                case "07":
                    title = "两套阶梯切换";
                    lastTimes = 2;
                    break;
            }

            DataTable tabNext = new DataTable();
            tabNext.Columns.Add("ID");
            tabNext.Columns.Add("NAME_CN");
            DataRow dr = null;
            for (int i = 1; i <= lastTimes; i++)
            {
                dr = tabNext.NewRow();
                // The occurrence fills the last byte as two hex digits, so the 60th timed freeze
                // is "0500YY3C".
                dr["ID"] = "05" + sub3 + "YY" + i.ToString("X2");
                dr["NAME_CN"] = string.Format("(上{0}次){1}", i, title);
                tabNext.Rows.Add(dr);
            }
            return tabNext;
        }

        /// <summary>
        /// Lists the data items of one occurrence "05ttYYnn". A type byte above 07 overruns title
        /// and throws; type 04 lists only the time and forward and reverse active energy.
        /// </summary>
        private DataTable GetChildData_03(string ID)
        {
            string sub4 = ID.Substring(6, 2);
            string sub3 = ID.Substring(2, 2);
            DataTable tabNext = new DataTable();
            tabNext.Columns.Add("ID");
            tabNext.Columns.Add("NAME_CN");
            string[] title = { "定时冻结", "瞬时冻结", "两套时区表切换", "两套日时段表切换", "整点冻结", "两套费率电价切换", "日冻结数据", "两套阶梯切换" };
            string[] nameCN = { "时间", "正向有功电能", "反向有功电能", "组合无功1电能", "组合无功2电能", "第一象限无功电能", "第二象限无功电能", "第三象限无功电能", "第四象限无功电能"
								  , "正向有功最大需量及发生时间", "反向有功最大需量及发生时间",  "变量" };
            string[] nameCN4 = { "时间", "正向有功电能", "反向有功电能" };
            string[] name;
            if (ID.Substring(0, 4) == "0504") name = nameCN4;
            else name = nameCN;

            string[] fullNames = new string[name.Length];
            string[] dataId = new string[name.Length];
            for (int i = 0; i < name.Length; i++)
            {
                // sub3 here is the freeze type, not the item code as in GetSingleNode.
                fullNames[i] = title[Convert.ToInt32(sub3, 16)] + name[i];
                dataId[i] = "05" + sub3 + i.ToString("X2") + sub4;
                // The twelfth entry, the variable block, takes item code "10" instead of "0B",
                // matching GetSingleNode's "10" case: "0500YY01" yields "05000001" to "05000A01",
                // then "05001001".
                if (i == name.Length - 1 && ID.Substring(0, 4) != "0504") dataId[i] = "05" + sub3 + "10" + sub4;
            }

            for (int j = 0; j < fullNames.Length; j++)
            {
                DataRow dr = tabNext.NewRow();
                dr["ID"] = dataId[j];
                dr["NAME_CN"] = string.Format("(上{0}次){1}", Convert.ToInt32(sub4, 16), fullNames[j]);
                tabNext.Rows.Add(dr);
            }
            return tabNext;
        }
    }
}
