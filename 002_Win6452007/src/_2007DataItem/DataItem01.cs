/*
 * Builds the tree of maximum-demand data items as DataTables, starting at the root ID "01XXYYZZ":
 * first one node per settlement day, then one per demand type and phase group, then one per tariff
 * or per-phase entry. GetChildItemByParentID picks the next level only from the placeholder
 * letters left in an ID, and returns null once it recognizes none. GetNodeListDetailsByID walks
 * the tree depth-first and merges one detail row per leaf, built by GetSingleNodeByID. The three
 * phase lists and the unit list are read by both the child builders and the leaf builders. They
 * are matched by position, so their entries must stay in the same order.
 */
using System;
using System.Data;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// 最大需量及发生时间
    /// </summary>
    public class DataItem01 : IGetChildItemByParentID
    {
        //当前分相数据块无数据标识项数据
        private string strPhase_A = @"01150000,A相正向有功最大需量及发生时间;01160000,A相反向有功最大需量及发生时间;01170000,A相组合无功1最大需量及发生时间;01180000,A相组合无功2最大需量及发生时间;01190000,A相第一象限无功最大需量及发生时间;011A0000,A相第二象限无功最大需量及发生时间;011B0000,A相第三象限无功最大需量及发生时间;011C0000,A相第四象限无功最大需量及发生时间;011D0000,A相正向视在最大需量及发生时间;011E0000,A相反向视在最大需量及发生时间";
        private string strPhase_B = @"01290000,B相正向有功最大需量及发生时间;012A0000,B相反向有功最大需量及发生时间;012B0000,B相组合无功1最大需量及发生时间;012C0000,B相组合无功2最大需量及发生时间;012D0000,B相第一象限无功最大需量及发生时间;012E0000,B相第二象限无功最大需量及发生时间;012F0000,B相第三象限无功最大需量及发生时间;01300000,B相第四象限无功最大需量及发生时间;01310000,B相正向视在最大需量及发生时间;01320000,B相反向视在最大需量及发生时间";
        private string strPhase_C = @"013D0000,C相正向有功最大需量及发生时间;013E0000,C相反向有功最大需量及发生时间;013F0000,C相组合无功1最大需量及发生时间;01400000,C相组合无功2最大需量及发生时间;01410000,C相第一象限无功最大需量及发生时间;01420000,C相第二象限无功最大需量及发生时间;01430000,C相第三象限无功最大需量及发生时间;01440000,C相第四象限无功最大需量及发生时间;01450000,C相正向视在最大需量及发生时间;01460000,C相反向视在最大需量及发生时间";


        /// <summary>
        /// Ten units separated by ';', one for each entry of a phase list and matched by position:
        /// the third entry of any phase list takes the third unit.
        /// </summary>
        private string strPhase_Unit = @"kW 年月日时分;
            kW 年月日时分;
            kvar 年月日时分;
            kvar 年月日时分;
            kvar 年月日时分;
            kvar 年月日时分;
            kvar 年月日时分;
            kvar 年月日时分;
            kVA 年月日时分;
            kVA 年月日时分";


        #region IGetChildItemByParentID 成员

        /// <summary>
        /// The first match wins: the exact root ID, then "XXYY" at characters 2–5 (a day node),
        /// then "MM", "NN" or "KK" at characters 2–3 or "YY" at 4–5. Any other ID gets null, which
        /// Recursion treats as a leaf. Apart from the root, the ID needs at least six characters or
        /// Substring throws.
        /// </summary>
        public DataTable GetChildItemByParentID(string ID)
        {
            DataTable dt = null;
            if (ID == "01XXYYZZ")
                dt = GetChildData_01(GlobelPara.DayCount);
            else if (ID.Substring(2, 4) == "XXYY")
                dt = GetChildData_02(ID);
            else if (ID.Substring(2, 2) == "MM" || ID.Substring(2, 2) == "NN" || ID.Substring(2, 2) == "KK" || ID.Substring(4, 2) == "YY")
                dt = GetChildData_03(ID, GlobelPara.TariffyCount);
            return dt;
        }

        /// <summary>
        /// Returns one flat table with a detail row for every leaf under ID, in depth-first order.
        /// An ID that is already a leaf yields just its own row.
        /// </summary>
        public DataTable GetNodeListDetailsByID(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            Recursion(ID, dtReturn);
            return dtReturn;
        }

        #endregion

        /// <summary>
        /// Children are visited in row order, and each childless node merges its own detail row
        /// into dtReturn. With a DayCount of 1, for example, the root expands to "01XXYY00" and
        /// "01XXYY01", and each of those expands to 13 nodes.
        /// </summary>
        private void Recursion(string id, DataTable dtReturn)
        {
            DataTable dtChild = GetChildItemByParentID(id);
            if (dtChild == null || dtChild.Rows.Count == 0)
            {
                dtReturn.Merge(GetSingleNodeByID(id, GlobelPara.TariffyCount));
            }
            else
            {
                for (int i = 0; i < dtChild.Rows.Count; i++)
                {
                    Recursion(dtChild.Rows[i]["ID"].ToString(), dtReturn);
                }
            }
        }

        /// <summary>
        /// The leaf builder is chosen from the number CommClass.GetIntFromString makes of
        /// characters 2–3. Values up to 10 go to the tariff builder, 21–30 to the A list and 41–50
        /// to the B list. Every other value goes to the C list.
        /// </summary>
        private DataTable GetSingleNodeByID(string ID, int tariffyCount)
        {
            DataTable dt = CommClass.CreateTable();
            int nType = CommClass.GetIntFromString(ID.Substring(2, 2));
            if (nType <= 10)
                dt = GetSingleNode_Tariffy(ID, tariffyCount);
            else if (nType >= 21 && nType <= 30)
                dt = GetSingleNode_Phase(ID, strPhase_A, strPhase_Unit);
            else if (nType >= 41 && nType <= 50)
                dt = GetSingleNode_Phase(ID, strPhase_B, strPhase_Unit);
            else
                dt = GetSingleNode_Phase(ID, strPhase_C, strPhase_Unit);
            return dt;
        }

        /// <summary>
        /// Characters 4–5 decide the row: "00" gives the total, "FF" a block row, and anything else
        /// one tariff row. The block row packs the total and tariffyCount tariffs into a single
        /// row, with each column holding lines joined by "\r\n". With tariffyCount 2, LENGTH
        /// becomes "8\r\n8\r\n8".
        /// </summary>
        private DataTable GetSingleNode_Tariffy(string ID, int tariffyCount)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = null;
            string strTariffy = ID.Substring(4, 2);
            int nTariffy = CommClass.GetIntFromString(strTariffy);
            string strUnit = GetUnit(ID);
            if (strTariffy == "00")
            {
                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = GetNameType(ID) + "总最大需量及发生时间";
                dr["FORMAT"] = "XX.XXXX YYMMDDhhmm";
                dr["LENGTH"] = "8";
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = strUnit;
                dt.Rows.Add(dr);
            }
            else if (strTariffy != "FF")
            {
                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = GetNameType(ID) + "费率" + nTariffy.ToString() + "最大需量及发生时间";
                dr["FORMAT"] = "XX.XXXX YYMMDDhhmm";
                dr["LENGTH"] = "8";
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = strUnit;
                dt.Rows.Add(dr);
            }
            else
            {
                string strNameType = GetNameType(ID);
                string strName = strNameType + "总最大需量及发生时间\r\n";
                string strFormat = "XX.XXXX YYMMDDhhmm\r\n";
                string strLength = "8\r\n";
                string strUnits = strUnit + "\r\n";
                for (int i = 1; i < tariffyCount + 1; i++)
                {
                    strName = strName + strNameType + "费率" + i.ToString() + "最大需量及发生时间\r\n";
                    strFormat += "XX.XXXX YYMMDDhhmm\r\n";
                    strLength += "8\r\n";
                    strUnits = strUnits + strUnit + "\r\n";
                }
                // Drops the "\r\n" after the last line. The total line is always there, so each
                // string has at least two characters to cut.
                strName = strName.Substring(0, strName.Length - 2);
                strFormat = strFormat.Substring(0, strFormat.Length - 2);
                strLength = strLength.Substring(0, strLength.Length - 2);
                strUnits = strUnits.Substring(0, strUnits.Length - 2);

                dr = dt.NewRow();
                dr["ID"] = ID;
                dr["NAME_CN"] = strName;
                dr["FORMAT"] = strFormat;
                dr["LENGTH"] = strLength;
                dr["FLAG"] = DataItemAtrribute.Read;
                dr["UNIT"] = strUnits;
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// Takes the name and the unit at the index of the list entry whose first six characters
        /// equal the ID's. If no entry matches, the row keeps ID, format, length and flag but gets
        /// no name or unit.
        /// </summary>
        private DataTable GetSingleNode_Phase(string ID, string strPhaseType, string strUnit)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();
            dr["ID"] = ID;
            dr["FORMAT"] = "XX.XXXX YYMMDDhhmm";
            dr["LENGTH"] = "8";
            dr["FLAG"] = DataItemAtrribute.Read;

            string[] units = strUnit.Split(';');
            string[] items = strPhaseType.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                string[] parts = items[i].Split(',');
                if (parts[0].Substring(0, 6) == ID.Substring(0, 6))
                {
                    // The unit is picked by position in the list, not by ID, without the line
                    // break and indent that the list's layout puts in front of it.
                    dr["UNIT"] = units[i].Trim();
                    dr["NAME_CN"] = GetNamePreFix(ID) + parts[1];
                    break;
                }
            }
            dt.Rows.Add(dr);
            return dt;
        }

        /// <summary>
        /// The day goes into the ID as two hex digits but into the name as a decimal, so day 10
        /// gives "01XXYY0A" named "(上10结算日)需量".
        /// </summary>
        private DataTable GetChildData_01(int dayCount)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();
            dr["ID"] = "01XXYY00";
            dr["NAME_CN"] = "(当前)需量";
            dt.Rows.Add(dr);
            for (int i = 1; i < dayCount + 1; i++)
            {
                dr = dt.NewRow();
                dr["ID"] = "01XXYY" + i.ToString("X2");
                dr["NAME_CN"] = "(上" + i.ToString() + "结算日)需量";
                dt.Rows.Add(dr);
            }
            return dt;
        }

        /// <summary>
        /// "01XXYY03" becomes "0101YY03" through "010AYY03", then "01MM0003", "01NN0003" and
        /// "01KK0003". The day digits at the end are kept.
        /// </summary>
        private DataTable GetChildData_02(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            string strPreFix = GetNamePreFix(ID);
            AddChildRow(dt, ID.Replace("XX", "01"), strPreFix + "正向有功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "02"), strPreFix + "反向有功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "03"), strPreFix + "组合无功1最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "04"), strPreFix + "组合无功2最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "05"), strPreFix + "第一象限无功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "06"), strPreFix + "第二象限无功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "07"), strPreFix + "第三象限无功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "08"), strPreFix + "第四象限无功最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "09"), strPreFix + "正向视在最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XX", "0A"), strPreFix + "反向视在最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XXYY", "MM00"), strPreFix + "A相最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XXYY", "NN00"), strPreFix + "B相最大需量及发生时间");
            AddChildRow(dt, ID.Replace("XXYY", "KK00"), strPreFix + "C相最大需量及发生时间");
            return dt;
        }

        private void AddChildRow(DataTable dt, string id, string name)
        {
            DataRow dr = dt.NewRow();
            dr["ID"] = id;
            dr["NAME_CN"] = name;
            dt.Rows.Add(dr);
        }

        /// <summary>
        /// A "YY" node yields the total "00", one node per tariff in hex ("0A" for tariff 10) and
        /// the block "FF". None of these keeps a placeholder, so all are leaves. PadLeft changes
        /// nothing, since "X2" already gives two digits.
        /// </summary>
        private DataTable GetChildData_03(string ID, int tariffyCount)
        {
            DataTable dt = CommClass.CreateTable();
            if (ID.Substring(4, 2) == "YY")
            {
                AddChildRow(dt, ID.Replace("YY", "00"), GetNameType(ID) + "总最大需量及发生时间");
                for (int i = 1; i < tariffyCount + 1; i++)
                {
                    AddChildRow(dt, ID.Replace("YY", i.ToString("X2").PadLeft(2, '0')), GetNameType(ID) + "费率" + i.ToString() + "最大需量及发生时间");
                }
                AddChildRow(dt, ID.Replace("YY", "FF"), GetNameType(ID) + "最大需量及发生时间数据块");
            }
            else if (ID.Substring(2, 2) == "MM")
                dt = GetChildData_03_Detail(ID, strPhase_A);
            else if (ID.Substring(2, 2) == "NN")
                dt = GetChildData_03_Detail(ID, strPhase_B);
            else if (ID.Substring(2, 2) == "KK")
                dt = GetChildData_03_Detail(ID, strPhase_C);
            return dt;
        }

        /// <summary>
        /// From "01MM0003" and the A list, the first child is "01150003": the entry's first six
        /// characters plus the day digits of ID.
        /// </summary>
        private DataTable GetChildData_03_Detail(string ID, string strData)
        {
            DataTable dt = CommClass.CreateTable();
            string[] items = strData.Split(';');
            for (int i = 0; i < items.Length; i++)
            {
                string[] parts = items[i].Split(',');
                AddChildRow(dt, parts[0].Substring(0, 6) + ID.Substring(6, 2), GetNamePreFix(ID) + parts[1]);
            }
            return dt;
        }

        /// <summary>
        /// Needs an ID of at least eight characters. A day of zero gives "(当前)".
        /// </summary>
        private string GetNamePreFix(string ID)
        {
            int nDay = CommClass.GetIntFromString(ID.Substring(6, 2));
            string strPreFix = "";
            if (nDay == 0)
                strPreFix = "(当前)";
            else
                strPreFix = "(上" + nDay.ToString() + "结算日)";
            return strPreFix;
        }

        /// <summary>
        /// For codes outside "01" to "0A", only the day label is returned.
        /// </summary>
        private string GetNameType(string ID)
        {
            string strType = "";
            string strPreFix = GetNamePreFix(ID);
            switch (ID.Substring(2, 2))
            {
                case "01": strType = "正向有功"; break;
                case "02": strType = "反向有功"; break;
                case "03": strType = "组合无功1"; break;
                case "04": strType = "组合无功2"; break;
                case "05": strType = "第一象限无功"; break;
                case "06": strType = "第二象限无功"; break;
                case "07": strType = "第三象限无功"; break;
                case "08": strType = "第四象限无功"; break;
                case "09": strType = "正向视在"; break;
                case "0A": strType = "反向视在"; break;
            }
            return strPreFix + strType;
        }

        /// <summary>
        /// Codes "01" to "0A" get the same units, in the same order, as strPhase_Unit. Any other
        /// code gives an empty string.
        /// </summary>
        private string GetUnit(string ID)
        {
            string strUnit = "";
            switch (ID.Substring(2, 2))
            {
                case "01":
                case "02":
                    strUnit = "kW 年月日时分";
                    break;
                case "03":
                case "04":
                case "05":
                case "06":
                case "07":
                case "08":
                    strUnit = "kvar 年月日时分";
                    break;
                case "09":
                case "0A":
                    strUnit = "kVA 年月日时分";
                    break;
            }
            return strUnit;
        }
    }
}
