/*
 * Builds the tree of identifiers for the 02 data group and the description of each leaf item. An
 * identifier is eight characters in four two-character fields, called F, E, D and C here, where
 * XX, YY or ZZ mark a level not yet chosen. GetChildItemByParentID expands one level: the root
 * gives sixteen categories, an identifier ending in ZZ gives its children, and any other
 * identifier returns null, which marks a leaf. GetNodeListDetailsByID walks from a given
 * identifier down to the leaves and collects one row per leaf with its name, unit, format and byte
 * length.
 */
using System;
using System.Data;
using Protocol;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// [02000000]变量数据
    /// 02800000为特殊格式
    /// </summary>
    public class DataItem02 : IGetChildItemByParentID
    {

        /// <summary>
        /// 获取子节点的列表数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetChildItemByParentID(string ID)
        {
            // Returns the child list for ID as a table with ID and NAME_CN columns, or null when
            // ID is a leaf; Recursion relies on that null to stop.
            DataTable dtReturn = null;
            // ID must be at least eight characters, or Substring throws
            // ArgumentOutOfRangeException.
            string codeF = ID.Substring(0, 2);
            string codeE = ID.Substring(2, 2);
            string codeD = ID.Substring(4, 2);
            string codeC = ID.Substring(6, 2);
            // The exact root test comes first because the root also ends in ZZ and would otherwise
            // be sent to GetChildData_02.
            if (ID == "02XXYYZZ")
            {
                dtReturn = GetChildData_01();
            }
            else if (codeC == "ZZ")
            {
                dtReturn = GetChildData_02(ID);
            }
            return dtReturn;
        }

        /// <summary>
        /// 报表打印时获取数据
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public DataTable GetNodeListDetailsByID(string ID)
        {
            // The result uses the column layout of CommClass.CreateTable, and leaves are appended
            // in depth-first order; starting at the root, the walk reaches 167 leaves: 31
            // per-phase values, 126 harmonic entries and 10 items of the 80 group.
            DataTable dtReturn = CommClass.CreateTable();
            Recursion(ID, dtReturn);
            return dtReturn;
        }


        /// <summary>
        /// 递归到最后的节点取得数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="dtReturn">返回的结果</param>
        private void Recursion(string id, DataTable dtReturn)
        {
            // A node with children recurses into each child in table order, and a leaf adds its
            // single described row.
            DataTable dtTemp = GetChildItemByParentID(id);
            if (dtTemp == null)
            {

                // Merge appends the one-row table from GetSingleNode to the shared result.
                dtReturn.Merge(GetSingleNode(id));
            }
            else
            {
                for (int i = 0; i < dtTemp.Rows.Count; i++)
                {
                    Recursion(dtTemp.Rows[i]["ID"].ToString(), dtReturn);
                }
            }
        }

        /// <summary>
        /// 报表打印时获取的子节点的信息
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private DataTable GetSingleNode(string ID)
        {
            //表列结构
            DataTable dtReturn = CommClass.CreateTable();

            // Leaf fields: E selects the quantity, D the phase (unused under 80), and C the
            // harmonic order or the item under 80.
            string codeF = ID.Substring(0, 2);
            string codeE = ID.Substring(2, 2);
            string codeD = ID.Substring(4, 2);
            string codeC = ID.Substring(6, 2);
            string name_CN = string.Empty;
            string unit = string.Empty;
            string format = string.Empty;

            //需要获取数据的长度
            string length = string.Empty;
            DataRow dr = dtReturn.NewRow();
            dr["ID"] = ID;

            // Harmonic entries: D is 01 to 03 for phase A to C, indexed as D minus one, and C read
            // as hex is the harmonic order; a D of 00 would index -1 and throw.
            if (codeE == "0A" || codeE == "0B")
            {
                string[] xiangStr = { "A相", "B相", "C相" };
                format = "XX.XX";
                length = "2";
                unit = "%";
                if (codeE == "0A")
                    name_CN = "电压";
                else if (codeE == "0B")
                    name_CN = "电流";
                // For example 020A0215 gives phase B voltage with order 0x15 = 21, that is
                // B相电压21次谐波含量, unit %, format XX.XX, length 2.
                name_CN = xiangStr[Convert.ToInt32(codeD, 16) - 1] + name_CN +
                    Convert.ToInt32(codeC, 16) + "次谐波含量";
            }
            else if (codeE == "80")
            {
                // Only C values 01 to 0A are described; any other C leaves name, unit, format and
                // length empty but still adds a row.
                switch (codeC)
                {
                    case "01": name_CN = "零序电流";
                        unit = "A";
                        format = "XXX.XXX";
                        length = "3";
                        break;
                    case "02": name_CN = "电流频率";
                        unit = "Hz";
                        format = "XX.XX";
                        length = "2";
                        break;
                    case "03": name_CN = "一分钟有功总平均功率";
                        unit = "kW";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "04": name_CN = "当前有功需量";
                        unit = "kW";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "05": name_CN = "当前无功需量";
                        unit = "kvar";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "06": name_CN = "当前视在需量";
                        unit = "kVA";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "07": name_CN = "表内温度";
                        unit = "℃";
                        format = "XXX.X";
                        length = "2";
                        break;
                    case "08": name_CN = "时钟电池电压";
                        unit = "V";
                        format = "XX.XX";
                        length = "2";
                        break;
                    case "09": name_CN = "停电抄表电池电压";
                        unit = "V";
                        format = "XX.XX";
                        length = "2";
                        break;
                    case "0A": name_CN = "内部电池工作时间";
                        unit = "分";
                        format = "XXXXXXXX";
                        length = "4";
                        break;

                }
            }
            else
            {
                // Remaining quantities: E picks the quantity and D read as hex indexes the prefix
                // list, so D 00 is the total, 01 to 03 the phases, and anything above 03 throws
                // IndexOutOfRangeException. An unmatched E leaves name, unit, format and length
                // empty.
                string str = string.Empty;
                switch (codeE)
                {
                    case "01": name_CN = "电压";
                        unit = "V";
                        format = "XXX.X";
                        length = "2";
                        break;
                    case "02": name_CN = "电流";
                        unit = "A";
                        format = "XXX.XXX";
                        length = "3";
                        break;
                    case "03": name_CN = "有功功率";
                        str = "瞬时";
                        unit = "kW";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "04": name_CN = "无功功率";
                        str = "瞬时";
                        unit = "kVar";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    case "05": name_CN = "视在功率";
                        str = "瞬时";
                        unit = "kVA";
                        format = "XX.XXXX";
                        length = "3";
                        break;
                    // Power factor and phase angle set no unit, so Unit stays empty for them.
                    case "06": name_CN = "功率因数";
                        format = "X.XXX";
                        length = "2";
                        break;
                    case "07": name_CN = "相角";
                        format = "XXX.X";
                        length = "2";
                        break;
                    case "08": name_CN = "电压波形失真度";
                        unit = "%";
                        format = "XX.XX";
                        length = "2";
                        break;
                    case "09": name_CN = "电流波形失真度";
                        unit = "%";
                        format = "XX.XX";
                        length = "2";
                        break;
                }
                string[] xiang = { "总", "A相", "B相", "C相" };
                // For example 02030100 gives 瞬时A相有功功率 in kW, format XX.XXXX, length 3; only E 03
                // to 05 add the 瞬时 prefix.
                name_CN = str + xiang[Convert.ToInt32(codeD, 16)] + name_CN;
            }
            // In every case above, the count of X digits in Format is twice Length, for example
            // XXX.XXX with length 3.
            dr["NAME_CN"] = name_CN;
            dr["NAME_EN"] = string.Empty;
            dr["Unit"] = unit;
            dr["Format"] = format;
            // Flag is always 0 and NAME_EN always empty for this group.
            dr["Flag"] = 0;
            dr["Length"] = length;
            dtReturn.Rows.Add(dr);
            return dtReturn;
        }

        #region 一级分类
        /// <summary>
        /// Fixed first level under the root. Each child ID is shaped to steer the next expansion:
        /// the YYZZ entries still need a phase level, the 0A and 0B entries already fix the phase
        /// in D so they expand straight to harmonic orders, and 028000ZZ expands to the ten extra
        /// items.
        /// </summary>
        private DataTable GetChildData_01()
        {
            // Only ID and NAME_CN columns are built here, unlike the CreateTable layout used for
            // leaf details.
            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("ID");
            dtReturn.Columns.Add("NAME_CN");
            DataRow dr = dtReturn.NewRow(); ;
            dr["ID"] = "0201YYZZ";
            dr["NAME_CN"] = "电压";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0202YYZZ";
            dr["NAME_CN"] = "电流";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0203YYZZ";
            dr["NAME_CN"] = "有功功率";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0204YYZZ";
            dr["NAME_CN"] = "无功功率";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0205YYZZ";
            dr["NAME_CN"] = "视在功率";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0206YYZZ";
            dr["NAME_CN"] = "功率因数";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0207YYZZ";
            dr["NAME_CN"] = "相角";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0208YYZZ";
            dr["NAME_CN"] = "电压波形失真度";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "0209YYZZ";
            dr["NAME_CN"] = "电流波形失真度";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020A01ZZ";
            dr["NAME_CN"] = "A相电压谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020A02ZZ";
            dr["NAME_CN"] = "B相电压谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020A03ZZ";
            dr["NAME_CN"] = "C相电压谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020B01ZZ";
            dr["NAME_CN"] = "A相电流谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020B02ZZ";
            dr["NAME_CN"] = "B相电流谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "020B03ZZ";
            dr["NAME_CN"] = "C相电流谐波含量";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "028000ZZ";
            dr["NAME_CN"] = "其他";
            dtReturn.Rows.Add(dr);
            return dtReturn;
        }
        #endregion

        #region 二级分级
        /// <summary>
        /// 获取二级菜单
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        private DataTable GetChildData_02(string ID)
        {
            // Second level: expands an ID ending in ZZ into leaf IDs, each with a concrete C so
            // that GetChildItemByParentID returns null for them.
            string codeF = ID.Substring(0, 2);
            string codeE = ID.Substring(2, 2);
            string codeD = ID.Substring(4, 2);
            string codeC = ID.Substring(6, 2);
            string name_CN = string.Empty;
            string str = string.Empty;
            DataTable dtReturn = new DataTable();
            dtReturn.Columns.Add("ID");
            dtReturn.Columns.Add("NAME_CN");
            if (codeE == "0A" || codeE == "0B")
            {
                string[] xiangStr = { "A相", "B相", "C相" };
                if (codeE == "0A")
                    name_CN = "电压";
                else if (codeE == "0B")
                    name_CN = "电流";
                // Harmonic orders 1 to 21 are listed for the phase given by D.
                int maxNum = 21;
                for (int i = 1; i <= maxNum; i++)
                {
                    DataRow dr = dtReturn.NewRow();
                    // The order is written as two uppercase hex digits, so i = 10 gives 0A and i =
                    // 21 gives 15, matching the Convert.ToInt32(codeC, 16) read in GetSingleNode.
                    dr["ID"] = codeF + codeE + codeD + i.ToString("X2");
                    dr["NAME_CN"] = xiangStr[Convert.ToInt32(codeD, 16) - 1] + name_CN + i + "次谐波含量";
                    dtReturn.Rows.Add(dr);
                }
            }
            else if (codeE == "80")
            {
                // The 80 group ignores D and C of the parent and always returns the same ten IDs,
                // 02800001 to 0280000A.
                DataRow dr = dtReturn.NewRow();
                dr["ID"] = "02800001";
                dr["NAME_CN"] = "零序电流";
                dtReturn.Rows.Add(dr); ;
                dr = dtReturn.NewRow();
                dr["ID"] = "02800002";
                dr["NAME_CN"] = "电流频率";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800003";
                dr["NAME_CN"] = "一分钟有功总平均功率";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800004";
                dr["NAME_CN"] = "当前有功需量";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800005";
                dr["NAME_CN"] = "当前无功需量";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800006";
                dr["NAME_CN"] = "当前视在需量";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800007";
                dr["NAME_CN"] = "表内温度";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800008";
                dr["NAME_CN"] = "时钟电池电压";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "02800009";
                dr["NAME_CN"] = "停电抄表电池电压";
                dtReturn.Rows.Add(dr);
                dr = dtReturn.NewRow();
                dr["ID"] = "0280000A";
                dr["NAME_CN"] = "内部电池工作时间";
                dtReturn.Rows.Add(dr);
            }
            else
            {
                // startIndex 1 skips the total entry, so voltage, current, phase angle and the two
                // distortion quantities list phases A to C only, while the three powers and power
                // factor also list the total. An unmatched E keeps 0 and lists four rows with an
                // empty quantity name.
                int startIndex = 0;
                switch (codeE)
                {
                    case "01": name_CN = "电压";
                        startIndex = 1;
                        break;
                    case "02": name_CN = "电流";
                        startIndex = 1;
                        break;
                    case "03": name_CN = "有功功率";
                        str = "瞬时";
                        break;
                    case "04": name_CN = "无功功率";
                        str = "瞬时";
                        break;
                    case "05": name_CN = "视在功率";
                        str = "瞬时";
                        break;
                    case "06": name_CN = "功率因数";
                        break;
                    case "07": name_CN = "相角";
                        startIndex = 1;
                        break;
                    case "08": name_CN = "电压波形失真度";
                        startIndex = 1;
                        break;
                    case "09": name_CN = "电流波形失真度";
                        startIndex = 1;
                        break;
                }
                string[] xiang = { "总", "A相", "B相", "C相" };
                for (int i = startIndex; i < xiang.Length; i++)
                {
                    DataRow dr = dtReturn.NewRow();
                    // Child IDs put the phase index in D as two hex digits and 00 in C, for
                    // example 0203YYZZ gives 02030000 to 02030300; the parent's D, such as YY, is
                    // discarded.
                    dr["ID"] = codeF + codeE + i.ToString("X2") + "00";
                    dr["NAME_CN"] = str + xiang[i] + name_CN;
                    dtReturn.Rows.Add(dr);
                }
            }
            return dtReturn;
        }
        #endregion
    }
}
