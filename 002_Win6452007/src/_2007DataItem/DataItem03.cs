/*
 * Builds the tree of event-record data identifiers under DI3 03 and describes each leaf item as
 * DataTable rows. Identifiers are eight hex characters read as pairs DI3, DI2, DI1 and DI0; the
 * placeholders XX, YY and ZZ mark levels not yet expanded. GetChildItemByParentID expands one
 * level per call: from the root 03XXYYZZ to the DI2 groups, then to count rows and numbered
 * records. GetNodeListDetailsByID walks that expansion depth-first and, for each identifier with
 * no children, merges the row GetSingleNodeByID builds, filling FORMAT, LENGTH, UNIT, FLAG and
 * NAME_CN from the multi-line string templates kept as fields.
 */
using System;
using System.Data;
using Protocol;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// Holds no state besides the template string fields, which are only read, so calls do not
    /// affect each other. Every table comes fresh from CommClass.CreateTable, which must supply the
    /// ID, NAME_CN, FORMAT, LENGTH, UNIT and FLAG columns this class writes.
    /// </summary>
    public class DataItem03:IGetChildItemByParentID
    {
        /// <summary>
        /// Chooses the expansion by which placeholders remain: the exact root gives the DI2 groups,
        /// a trailing YYZZ gives the children of one group, and a trailing ZZ gives one 0330
        /// event's count and records. A fully specified identifier such as 03010005 matches no
        /// branch and returns the empty table from CreateTable, which marks it as a leaf. A matched
        /// pattern with an unknown group makes the helpers return null instead. Identifiers shorter
        /// than eight characters make Substring throw.
        /// </summary>
        public System.Data.DataTable GetChildItemByParentID(string ID)
        {
            // Starts as an empty table so that identifiers matching no pattern still return a
            // non-null result with zero rows.
            DataTable dtReturn = CommClass.CreateTable();

            // The root is tested first because it also ends in YYZZ; if it reached the next
            // branch, GetChildData_02 would find no case for it and return null.
            if (ID == "03XXYYZZ")
                dtReturn = GetChildData_01();
            else if (ID.Substring(4, 4) == "YYZZ")
                dtReturn = GetChildData_02(ID);
            else if (ID.Substring(6, 2) == "ZZ")
                dtReturn = GetChildData_03(ID);

            return dtReturn;
        }


        /// <summary>
        /// Returns a flat table of the leaf rows under ID, in the depth-first order of the child
        /// lists; a leaf identifier passed directly yields only its own row. Example: 0311YYZZ
        /// expands to 03110000 and 03110001 through 0311000A, so the result has eleven rows.
        /// </summary>
        public System.Data.DataTable GetNodeListDetailsByID(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();

            // Recursion adds rows to dtReturn in place; the same table is shared by every level of
            // the walk.
            Recursion(ID, dtReturn);

            return dtReturn;
        }

        /// <summary>
        /// Each call either descends or merges, never both, so nodes that still carry placeholders,
        /// such as 0301YYZZ, never appear in the result themselves. The deepest path is root,
        /// group, 0330 event, record (for example 03XXYYZZ, 0330YYZZ, 033000ZZ, 03300001), so the
        /// recursion stays four levels deep.
        /// </summary>
        private void Recursion(string id, DataTable dtReturn)//递归完成所有数据标识子节点的遍历
        {
            DataTable dtChild = GetChildItemByParentID(id);

            // Both outcomes mean leaf: null comes from the GetChildData_02 and GetChildData_03
            // switches when no case matches, and an empty table comes from the fall-through in
            // GetChildItemByParentID for fully specified identifiers.
            if ((dtChild == null)||(dtChild.Rows.Count == 0))
            {
                //当前节点已经是底层节点，则以当前ID获取所有DataItemInfo属性
                dtReturn.Merge(GetSingleNodeByID(id));
            }
            else
            {
                // Children are visited in the row order each builder adds them, and that order
                // becomes the row order of the final result.
                for (int i = 0; i < dtChild.Rows.Count; i++)
                {
                    // Each child identifier comes from the ID column, so every builder must fill
                    // ID on every row it returns.
                    Recursion(dtChild.Rows[i]["ID"].ToString(), dtReturn);
                }
            }


        }

        #region 根据父节ID获取子数据标识
        /// <summary>
        /// Lists the 21 DI2 groups under the root, each keeping YYZZ so the next call reaches
        /// GetChildData_02. Only ID and NAME_CN are set; these rows are navigation entries, and
        /// GetSingleNodeByID is never asked to describe them while they have children.
        /// </summary>
        private DataTable GetChildData_01()
        {
            DataTable dtReturn = CommClass.CreateTable();

            DataRow dr = null;

            dr = dtReturn.NewRow();
            dr["ID"] = "0301YYZZ";
            dr["NAME_CN"] = "失压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0302YYZZ";
            dr["NAME_CN"] = "欠压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0303YYZZ";
            dr["NAME_CN"] = "过压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0304YYZZ";
            dr["NAME_CN"] = "断相";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0305YYZZ";
            dr["NAME_CN"] = "全失压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0306YYZZ";
            dr["NAME_CN"] = "辅助电源失电";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0307YYZZ";
            dr["NAME_CN"] = "电压逆相序";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0308YYZZ";
            dr["NAME_CN"] = "电流逆相序";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0309YYZZ";
            dr["NAME_CN"] = "电压不平衡";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030AYYZZ";
            dr["NAME_CN"] = "电流不平衡";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030BYYZZ";
            dr["NAME_CN"] = "失流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030CYYZZ";
            dr["NAME_CN"] = "过流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030DYYZZ";
            dr["NAME_CN"] = "断流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030EYYZZ";
            dr["NAME_CN"] = "潮流反向";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "030FYYZZ";
            dr["NAME_CN"] = "过载";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0310YYZZ";
            dr["NAME_CN"] = "电压合格率";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0311YYZZ";
            dr["NAME_CN"] = "掉电";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0312YYZZ";
            dr["NAME_CN"] = "超限情况";
            dtReturn.Rows.Add(dr);

            // 0332 and 0333 are added before 0330, so in the walked output the purchase records
            // come before the programming events.
            dr = dtReturn.NewRow();
            dr["ID"] = "0332YYZZ";
            dr["NAME_CN"] = "购电量";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0333YYZZ";
            dr["NAME_CN"] = "购电金额";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "0330YYZZ";
            dr["NAME_CN"] = "编程事件";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        /// <summary>
        /// Groups the DI2 codes by the layout of their children and dispatches to the matching
        /// builder. An identifier ending in YYZZ that is not listed, such as 0313YYZZ, leaves
        /// dtReturn null; Recursion then treats it as a leaf, and GetSingleNodeByID also has no
        /// case for it and returns null.
        /// </summary>
        private DataTable GetChildData_02(string ID)
        {
            DataTable dtReturn = null;

            switch (ID)
            {
                // Per-phase events: a three-phase count row, then ten records for each of phases
                // A, B and C under DI1 01, 02 and 03.
                case "0301YYZZ":
                case "0302YYZZ":
                case "0303YYZZ":
                case "0304YYZZ":
                case "030BYYZZ":
                case "030CYYZZ":
                case "030DYYZZ":
                case "030EYYZZ":
                case "030FYYZZ":
                    dtReturn = GetChildData_02_Type1(ID);
                    break;
                // Events not split by phase: one count row plus ten records under DI1 00. The
                // second argument is appended to the type name to title the count row.
                case "0305YYZZ":
                case "0306YYZZ":
                case "0307YYZZ":
                case "0308YYZZ":
                case "0309YYZZ":
                case "030AYYZZ":
                    dtReturn = GetChildData_02_Type2(ID, "总次数,总累计时间");
                    break;
                // Voltage pass rate: thirteen monthly entries (the current month plus the twelve
                // before it) for the total and then for each phase.
                case "0310YYZZ":
                    dtReturn = GetChildData_02_Type3(ID);
                    break;
                // Power-down has the same layout as the events above, but its count row has a
                // count only, without cumulative time.
                case "0311YYZZ":
                    dtReturn = GetChildData_02_Type2(ID, "总次数");
                    break;
                case "0312YYZZ":
                    dtReturn = GetChildData_02_Type4(ID);
                    break;
                // Programming events: every child still ends in ZZ, so this group gets a third
                // level through GetChildData_03.
                case "0330YYZZ":
                    dtReturn = GetChildData_02_Type5(ID);
                    break;
                // Purchase records: six fields for each of ten purchases, with no count row.
                case "0332YYZZ":
                case "0333YYZZ":
                    dtReturn = GetChildData_02_Type6(ID);
                    break;
            }

            // Null here means no matching group, distinct from the empty table
            // GetChildItemByParentID returns for fully specified identifiers; Recursion accepts
            // both.
            return dtReturn;
        }

        /// <summary>
        /// Maps the fixed DI1 of a 0330 event to the event's base name and builds its count and ten
        /// records. Only DI1 00 through 0E under 0330 are listed; any other identifier ending in ZZ
        /// returns null. The base names are the same ones the 03300000 to 03300E00 count cases in
        /// GetSingleNodeByID pass to GetSingleNode_Base_Type04.
        /// </summary>
        private DataTable GetChildData_03(string ID)
        {
            DataTable dtReturn = null;

            switch (ID)
            {
                case "033000ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "编程");
                    break;
                case "033001ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "电表清零");
                    break;
                case "033002ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "需量清零");
                    break;
                case "033003ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "事件清零");
                    break;
                case "033004ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "校时");
                    break;
                case "033005ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "时段表编程");
                    break;
                case "033006ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "时区表编程");
                    break;
                case "033007ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "周休日编程");
                    break;
                case "033008ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "节假日编程");
                    break;
                case "033009ZZ":
                    dtReturn = GetChildData_03_Type1(ID, "有功组合方式编程");
                    break;
                case "03300AZZ":
                    dtReturn = GetChildData_03_Type1(ID, "无功组合方式1编程");
                    break;
                case "03300BZZ":
                    dtReturn = GetChildData_03_Type1(ID, "无功组合方式2编程");
                    break;
                case "03300CZZ":
                    dtReturn = GetChildData_03_Type1(ID, "结算日编程");
                    break;
                case "03300DZZ":
                    dtReturn = GetChildData_03_Type1(ID, "开表盖");
                    break;
                case "03300EZZ":
                    dtReturn = GetChildData_03_Type1(ID, "开端钮盒");
                    break;
            }
            return dtReturn;
        }
        #endregion

        #region 获取子节点属性
        /// <summary>
        /// Keeps the first six characters (DI3, DI2, DI1) and fills DI0: 00 for the count row, then
        /// 01 through 0A for records one to ten. Example: 033004ZZ with 校时 gives 03300400 titled
        /// 校时总次数, then 03300401 through 0330040A titled (上1次)校时记录 through (上10次)校时记录.
        /// </summary>
        private DataTable GetChildData_03_Type1(string ID, string strName)
        {
            DataTable dtReturn = CommClass.CreateTable();

            DataRow dr = null;

            dr = dtReturn.NewRow();
            // DI0 00 is the count item; GetSingleNodeByID sends every 0330 identifier ending in 00
            // to GetSingleNode_Base_Type04.
            dr["ID"] = ID.Substring(0, 6) + "00";
            dr["NAME_CN"] = strName + "总次数";
            dtReturn.Rows.Add(dr);

            // i runs from 1 to 10 and doubles as the record number shown in the name.
            for (int i = 1; i < 11; i++)
            {
                dr = dtReturn.NewRow();
                // X2 formats in uppercase hex, so record ten becomes 0A rather than 10; PadLeft
                // adds nothing because X2 already yields two digits for every i in this range.
                dr["ID"] = ID.Substring(0, 6) + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)" + strName + "记录";
                dtReturn.Rows.Add(dr);
            }


            return dtReturn;
        }
        /// <summary>
        /// Builds the children of a per-phase event group: one row holding the three-phase totals,
        /// then ten records for each phase added by GetShiYa_Details. Example: 0303YYZZ gives
        /// 03030000, then 03030101 through 0303010A, 03030201 through 0303020A and 03030301 through
        /// 0303030A, 31 rows in all.
        /// </summary>
        private DataTable GetChildData_02_Type1(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            dr = dtReturn.NewRow();
            // Replace acts on every occurrence, so this needs YYZZ to occur only at the end of ID.
            // The resulting 0000 pair is what GetSingleNodeByID treats as the count item.
            dr["ID"] = ID.Replace("YYZZ", "0000");
            dr["NAME_CN"] = "三相" + GetDataTypeByID(ID) + "总次数,总累计时间";
            dtReturn.Rows.Add(dr);


            // Phase blocks are added in A, B, C order after the count row, which fixes their order
            // in the walked output.
            dtReturn.Merge(GetShiYa_Details("A相", ID));
            dtReturn.Merge(GetShiYa_Details("B相", ID));
            dtReturn.Merge(GetShiYa_Details("C相", ID));

            return dtReturn;
        }

        /// <summary>
        /// Count row plus ten records whose DI1 is 00, since these events are not split by phase.
        /// str is appended to the type name, so 0305YYZZ titles its count row 全失压总次数,总累计时间 while
        /// 0311YYZZ gives 掉电总次数.
        /// </summary>
        private DataTable GetChildData_02_Type2(string ID, string str)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YYZZ", "0000");
            dr["NAME_CN"] = GetDataTypeByID(ID) + str;
            dtReturn.Rows.Add(dr);

            dtReturn.Merge(GetQuanShiYa_Details(ID));

            return dtReturn;
        }

        /// <summary>
        /// Uses the first detail table itself as the result instead of a fresh CreateTable, then
        /// adds the per-phase blocks, so the total block with DI1 00 and an empty phase comes
        /// first. Example: 0310YYZZ gives 03100000 through 0310000C, then 03100100 through
        /// 0310010C, and so on up to 0310030C, 52 rows.
        /// </summary>
        private DataTable GetChildData_02_Type3(string ID)
        {
            DataTable dtReturn = null;
            DataRow dr = null;

            dtReturn = GetDianYaHeGeLv_Details(ID, "00", "");
            dtReturn.Merge(GetDianYaHeGeLv_Details(ID, "01", "A相"));
            dtReturn.Merge(GetDianYaHeGeLv_Details(ID, "02", "B相"));
            dtReturn.Merge(GetDianYaHeGeLv_Details(ID, "03", "C相"));

            return dtReturn;
        }

        /// <summary>
        /// Demand over-limit: one count row, then six demand types (DI1 01..06) of ten records
        /// each.
        /// </summary>
        private DataTable GetChildData_02_Type4(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;
            dr = dtReturn.NewRow();
            // The count row 03120000 is the identifier GetSingleNodeByID maps to the six totals of
            // GetSingleNode_Base_Type05.
            dr["ID"] = ID.Replace("YYZZ", "0000");
            dr["NAME_CN"] = GetDataTypeByID(ID) + "总次数";
            dtReturn.Rows.Add(dr);

            // The DI1 codes 01 to 06 passed here must agree with the switch in
            // GetSingleNode_Details_Type07, which turns DI1 back into the demand type name, and
            // with the line order of strChaoXian_Base_Name.
            dtReturn.Merge(GetChaoXian_Details(ID, "01", "正向有功需量"));
            dtReturn.Merge(GetChaoXian_Details(ID, "02", "反向有功需量"));
            dtReturn.Merge(GetChaoXian_Details(ID, "03", "第1象限无功需量"));
            dtReturn.Merge(GetChaoXian_Details(ID, "04", "第2象限无功需量"));
            dtReturn.Merge(GetChaoXian_Details(ID, "05", "第3象限无功需量"));
            dtReturn.Merge(GetChaoXian_Details(ID, "06", "第4象限无功需量"));

            return dtReturn;
        }

        /// <summary>
        /// Lists the fifteen 0330 events with DI1 00 through 0E, replacing only YY so each child
        /// keeps ZZ and is expanded again by GetChildData_03. Only ID and NAME_CN are set. Example:
        /// 0330YYZZ gives 033000ZZ through 03300EZZ.
        /// </summary>
        private DataTable GetChildData_02_Type5(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "00");
            dr["NAME_CN"] = "编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "01");
            dr["NAME_CN"] = "电表清零记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "02");
            dr["NAME_CN"] = "需量清零记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "03");
            dr["NAME_CN"] = "事件清零记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "04");
            dr["NAME_CN"] = "校时记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "05");
            dr["NAME_CN"] = "时段表编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "06");
            dr["NAME_CN"] = "时区表编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "07");
            dr["NAME_CN"] = "周休日编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "08");
            dr["NAME_CN"] = "节假日编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "09");
            dr["NAME_CN"] = "有功组合方式编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "0A");
            dr["NAME_CN"] = "无功组合方式1编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "0B");
            dr["NAME_CN"] = "无功组合方式2编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "0C");
            dr["NAME_CN"] = "结算日编程记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "0D");
            dr["NAME_CN"] = "开表盖记录";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = ID.Replace("YY", "0E");
            dr["NAME_CN"] = "开端钮盒记录";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        /// <summary>
        /// Builds sixty purchase items for 0332 or 0333: DI1 01 through 06 picks the field and DI0
        /// 01 through 0A the purchase, with rows ordered by purchase first and then by field.
        /// Example: 0333YYZZ gives 03330101, 03330201 up to 03330601, then 03330102, and so on to
        /// 0333060A. DI2 32 selects 电量; any other DI2 selects 金额.
        /// </summary>
        private DataTable GetChildData_02_Type6(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr;
            string Name = "";

            if (ID.Substring(2, 2) == "32")
                Name = "电量";
            else
                Name = "金额";

            // i is the purchase number; DI0 is its uppercase hex form, so the tenth purchase
            // becomes 0A.
            for (int i = 1; i < 11; i++)
            {
                dr = dtReturn.NewRow();
                // The first four characters keep DI3 and DI2; the parent's YYZZ is replaced here
                // by the field code and the purchase number.
                dr["ID"] = ID.Substring(0, 4) + "01" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电日期";
                dtReturn.Rows.Add(dr);


                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "02" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电后总购电次数";
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "03" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电" + Name;
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "04" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电前剩余" + Name;
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "05" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电后剩余" + Name;
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "06" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)购电后累计购电" + Name;
                dtReturn.Rows.Add(dr);
            }

            return dtReturn;
        }

        /// <summary>
        /// Ten records for one phase of a per-phase event: DI1 comes from the phase label (A相 01,
        /// B相 02, C相 03) and DI0 from the record number in hex. Example: B相 with 0301YYZZ gives
        /// 03010201 through 0301020A, titled (上1次)B相失压记录 through (上10次)B相失压记录. Any other label
        /// leaves DI1 empty and the identifiers six characters long.
        /// </summary>
        private DataTable GetShiYa_Details(string Phase, string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;
            string DI1 = "";

            switch (Phase)
            {
                case "A相":
                    DI1 = "01";
                    break;
                case "B相":
                    DI1 = "02";
                    break;
                case "C相":
                    DI1 = "03";
                    break;
            }

            for (int i = 1; i < 11; i++)
            {
                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + DI1 + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)" + Phase + GetDataTypeByID(ID) + "记录";
                dtReturn.Rows.Add(dr);

            }
            return dtReturn;
        }

        /// <summary>
        /// Ten records of an event not split by phase, all with DI1 00. Example: 0306YYZZ gives
        /// 03060001 through 0306000A titled (上1次)辅助电源失电记录 through (上10次)辅助电源失电记录.
        /// </summary>
        private DataTable GetQuanShiYa_Details(string ID)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            for (int i = 1; i < 11; i++)
            {
                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + "00" + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)" + GetDataTypeByID(ID) + "记录";
                dtReturn.Rows.Add(dr);

            }
            return dtReturn;
        }

        /// <summary>
        /// Thirteen entries for one DI1 block: DI0 00 is the current month and DI0 01 through 0C
        /// the months one to twelve back. Phase goes directly before the type name and is empty for
        /// the total block. Example: DI1 02 with B相 gives 03100200 (本月)B相电压合格率记录 through 0310020C
        /// (上12月)B相电压合格率记录.
        /// </summary>
        private DataTable GetDianYaHeGeLv_Details(string ID, string DI1, string Phase)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            // i starts at 0, unlike the record loops, because DI0 00 here is a real monthly item
            // rather than a count row.
            for (int i = 0; i < 13; i++)
            {
                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 4) + DI1 + i.ToString("X2").PadLeft(2, '0');
                if (i == 0)
                    dr["NAME_CN"] = "(本月)" + Phase + GetDataTypeByID(ID) + "记录";
                else
                    dr["NAME_CN"] = "(上" + i.ToString() + "月)" + Phase + GetDataTypeByID(ID) + "记录";
                dtReturn.Rows.Add(dr);

            }
            return dtReturn;
        }

        /// <summary>
        /// Ten records, DI0 01..0A, as for the other event types.
        /// </summary>
        private DataTable GetChaoXian_Details(string ID, string DI1, string name)
        {
            DataTable dtReturn = CommClass.CreateTable();
            DataRow dr = null;

            for (int i = 1; i <= 10; i++)
            {
                dr = dtReturn.NewRow();
                // Example: DI1 04 and i 5 give 03120405, titled (上5次)第2象限无功需量超限记录.
                dr["ID"] = ID.Substring(0, 4) + DI1 + i.ToString("X2").PadLeft(2, '0');
                dr["NAME_CN"] = "(上" + i.ToString() + "次)" + name + GetDataTypeByID(ID) + "记录";
                dtReturn.Rows.Add(dr);

            }
            return dtReturn;
        }

        /// <summary>
        /// Names the event type from DI2 alone, so it works on identifiers at any level, with or
        /// without placeholders. DI2 codes outside 01 to 12, including 30, 32 and 33, give an empty
        /// string. The match is case-sensitive, so a lowercase pair such as 0a also gives an empty
        /// string. DI2 12 gives 超限, shorter than the 超限情况 title used for that group.
        /// </summary>
        private string GetDataTypeByID(string ID)
        {
            string strReturn = "";
            switch (ID.Substring(2, 2))
            {
                case "01":
                    strReturn = "失压";
                    break;
                case "02":
                    strReturn = "欠压";
                    break;
                case "03":
                    strReturn = "过压";
                    break;
                case "04":
                    strReturn = "断相";
                    break;
                case "05":
                    strReturn = "全失压";
                    break;
                case "06":
                    strReturn = "辅助电源失电";
                    break;
                case "07":
                    strReturn = "电压逆相序";
                    break;
                case "08":
                    strReturn = "电流逆相序";
                    break;
                case "09":
                    strReturn = "电压不平衡";
                    break;
                case "0A":
                    strReturn = "电流不平衡";
                    break;
                case "0B":
                    strReturn = "失流";
                    break;
                case "0C":
                    strReturn = "过流";
                    break;
                case "0D":
                    strReturn = "断流";
                    break;
                case "0E":
                    strReturn = "潮流反向";
                    break;
                case "0F":
                    strReturn = "过载";
                    break;
                case "10":
                    strReturn = "电压合格率";
                    break;
                case "11":
                    strReturn = "掉电";
                    break;
                case "12":
                    strReturn = "超限";
                    break;
            }
            return strReturn;
        }
        #endregion

        #region 根据ID获取数据项属性
        /// <summary>
        /// Describes one leaf. DI0 00 marks a count or base item and is looked up by the full
        /// identifier; any other DI0 marks a numbered record and is looked up by DI3 plus DI2, so
        /// one builder serves every phase and record number. Unlisted identifiers return null.
        /// Example: 030C0000 goes to GetSingleNode_Base_Type01 with 过流, while 030C0207 goes to
        /// GetSingleNode_Details_Type01 with the 失流 templates.
        /// </summary>
        private DataTable GetSingleNodeByID(string ID)
        {
            DataTable dtReturn = null;

            DataRow dr = null;

            // strType is DI0 and strDest is DI3 plus DI2.
            string strType = ID.Substring(6, 2);
            string strDest = ID.Substring(0, 4);

            // Testing DI0 first keeps record identifiers out of the count switch and count
            // identifiers out of the group switch.
            if (strType == "00")
            {
                switch (ID)
                {
                    case "03010000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "失压");
                        break;
                    case "03020000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "欠压");
                        break;
                    case "03030000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "过压");
                        break;
                    case "03040000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "断相");
                        break;
                    case "03050000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "全失压");
                        break;
                    case "03060000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "辅助电源失电");
                        break;
                    case "03070000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "电压逆相序");
                        break;
                    case "03080000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "电流逆相序");
                        break;
                    case "03090000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "电压不平衡");
                        break;
                    case "030A0000":
                        dtReturn = GetSingleNode_Base_Type02(ID, "电流不平衡");
                        break;
                    case "030B0000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "失流");
                        break;
                    case "030C0000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "过流");
                        break;
                    case "030D0000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "断流");
                        break;
                    case "030E0000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "潮流反向");
                        break;
                    case "030F0000":
                        dtReturn = GetSingleNode_Base_Type01(ID, "过载");
                        break;
                    // These four DI0 00 identifiers are the current-month items of the 0310
                    // blocks, not counts; the 0310 group has no count row, so all four use
                    // GetSingleNode_Base_Type03.
                    case "03100000":
                    case "03100100":
                    case "03100200":
                    case "03100300":
                        dtReturn = GetSingleNode_Base_Type03(ID);
                        break;
                    // Power-down shares the single-count builder with the 0330 event counts below.
                    case "03110000":
                        dtReturn = GetSingleNode_Base_Type04(ID, "掉电");
                        break;
                    case "03120000":
                        dtReturn = GetSingleNode_Base_Type05(ID);
                        break;
                    // One count per 0330 event, DI1 00 through 0E, matching the count rows made by
                    // GetChildData_03_Type1.
                    case "03300000":
                        dtReturn = GetSingleNode_Base_Type04(ID, "编程");
                        break;
                    case "03300100":
                        dtReturn = GetSingleNode_Base_Type04(ID, "电表清零");
                        break;
                    case "03300200":
                        dtReturn = GetSingleNode_Base_Type04(ID, "需量清零");
                        break;
                    case "03300300":
                        dtReturn = GetSingleNode_Base_Type04(ID, "事件清零");
                        break;
                    case "03300400":
                        dtReturn = GetSingleNode_Base_Type04(ID, "校时");
                        break;
                    case "03300500":
                        dtReturn = GetSingleNode_Base_Type04(ID, "时段表编程");
                        break;
                    case "03300600":
                        dtReturn = GetSingleNode_Base_Type04(ID, "时区表编程");
                        break;
                    case "03300700":
                        dtReturn = GetSingleNode_Base_Type04(ID, "周休日编程");
                        break;
                    case "03300800":
                        dtReturn = GetSingleNode_Base_Type04(ID, "节假日编程");
                        break;
                    case "03300900":
                        dtReturn = GetSingleNode_Base_Type04(ID, "有功组合方式编程");
                        break;
                    case "03300A00":
                        dtReturn = GetSingleNode_Base_Type04(ID, "无功组合方式1编程");
                        break;
                    case "03300B00":
                        dtReturn = GetSingleNode_Base_Type04(ID, "无功组合方式2编程");
                        break;
                    case "03300C00":
                        dtReturn = GetSingleNode_Base_Type04(ID, "结算日编程");
                        break;
                    case "03300D00":
                        dtReturn = GetSingleNode_Base_Type04(ID, "开表盖");
                        break;
                    case "03300E00":
                        dtReturn = GetSingleNode_Base_Type04(ID, "开端钮盒");
                        break;
                }
            }
            else
            {
                // strDest ignores DI1 and DI0, so each builder below reads those pairs from ID
                // itself.
                switch (strDest)
                {
                    case "0301":
                    case "0302":
                    case "0303":
                    case "0304":
                        // 0301 to 0304 use the 失压 templates, which end with four ampere-hour
                        // lines; 030B to 030D below use the 失流 set without them, and 030E and 030F
                        // the 潮流反向 set.
                        dtReturn = GetSingleNode_Details_Type01(ID, strShiYa_Details_Name, strShiYa_Details_Format, strShiYa_Details_Length, strShiYa_Details_Unit);
                        break;
                    case "0305":
                    case "0306":
                        // 0305 and 0306 share one builder that adds a current line only for 0305.
                        dtReturn = GetSingleNode_Details_Type02(ID);
                        break;
                    case "0307":
                    case "0308":
                        dtReturn = GetSingleNode_Details_Type03(ID);
                        break;
                    case "0309":
                    case "030A":
                        dtReturn = GetSingleNode_Details_Type04(ID);
                        break;
                    case "030B":
                    case "030C":
                    case "030D":
                        dtReturn = GetSingleNode_Details_Type01(ID, strShiLiu_Details_Name, strShiLiu_Details_Format, strShiLiu_Details_Length, strShiLiu_Details_Unit);
                        break;
                    case "030E":
                    case "030F":
                        dtReturn = GetSingleNode_Details_Type01(ID, strChaoLiuFanXiang_Details_Name, strChaoLiuFanXiang_Details_Format, strChaoLiuFanXiang_Details_Length, strChaoLiuFanXiang_Details_Unit);
                        break;
                    // Earlier months only; the DI0 00 identifiers of this group were handled by
                    // the first switch.
                    case "0310":
                        dtReturn = GetSingleNode_Details_Type05(ID);
                        break;
                    case "0311":
                        dtReturn = GetSingleNode_Details_Type06(ID);
                        break;
                    case "0312":
                        dtReturn = GetSingleNode_Details_Type07(ID);
                        break;
                    // Record rows of the 0330 events; GetSingleNode_Details_Type08 then chooses
                    // the template by DI1.
                    case "0330":
                        dtReturn = GetSingleNode_Details_Type08(ID);
                        break;
                    case "0332":
                    case "0333":
                        dtReturn = GetSingleNode_Details_Type09(ID);
                        break;
                }
            }


            return dtReturn;
        }

        #region 以ID为准则描述数据项
        /// <summary>
        /// Three lines, one per phase, each a count and a cumulative time. strShiYa_Base_Name has
        /// XX on every line and Replace fills all of them. FORMAT, LENGTH and UNIT hold one entry
        /// per name line, matched by position.
        /// </summary>
        private DataTable GetSingleNode_Base_Type01(string ID, string strName)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            dr["ID"] = ID;
            dr["FORMAT"] = strShiYa_Base_Format;
            dr["LENGTH"] = "6\r\n6\r\n6";
            // FLAG is DataItemAtrribute.Read on every item this class describes.
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "次，分\r\n次，分\r\n次，分";
            dr["NAME_CN"] = strShiYa_Base_Name.Replace("XX", strName);

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Single-line count and cumulative time for events not split by phase. Example: 03070000
        /// with 电压逆相序 becomes 电压逆相序总次数，总累计时间.
        /// </summary>
        private DataTable GetSingleNode_Base_Type02(string ID, string strName)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = "XX总次数，总累计时间";

            dr["ID"] = ID;
            dr["FORMAT"] = "XXXXXX，XXXXXX";
            dr["LENGTH"] = "6";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "次，分";
            dr["NAME_CN"] = strStr.Replace("XX", strName);

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Describes DI0 00 of each 0310 block, the current month. DI1 is passed to
        /// CommClass.GetPhaseByID and the result replaces every XX in the ten-line template.
        /// GetSingleNode_Details_Type05 uses the same template and rewrites 本月 for earlier months.
        /// </summary>
        private DataTable GetSingleNode_Base_Type03(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strPhase = CommClass.GetPhaseByID(ID.Substring(4, 2));
            dr["ID"] = ID;
            dr["FORMAT"] = strDianBiaoHeGeLv_Base_Format;
            // The leading empty entry lines up with the heading line of the name, so each
            // following entry pairs with the field named on the same line.
            dr["LENGTH"] = "\r\n3\r\n3\r\n3\r\n3\r\n3\r\n2\r\n4\r\n2\r\n4";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "\r\n分\r\n%\r\n%\r\n分\r\n分\r\nV\r\n\r\nV";
            dr["NAME_CN"] = strDianBiaoHeGeLv_Base_Name.Replace("XX", strPhase);

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// One count line, used for power-down (03110000) and for each 0330 event count. Example:
        /// 03300400 with 校时 becomes 校时总次数.
        /// </summary>
        private DataTable GetSingleNode_Base_Type04(string ID, string strName)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = "XX总次数";

            dr["ID"] = ID;
            dr["FORMAT"] = "XXXXXX";
            dr["LENGTH"] = "3";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "次";
            dr["NAME_CN"] = strStr.Replace("XX", strName);

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Six totals, one per demand type, in the same order as the DI1 01 to 06 record blocks
        /// built by GetChildData_02_Type4.
        /// </summary>
        private DataTable GetSingleNode_Base_Type05(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            dr["ID"] = ID;
            dr["FORMAT"] = strChaoXian_Base_Format;
            dr["LENGTH"] = "3\r\n3\r\n3\r\n3\r\n3\r\n3";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "次\r\n次\r\n次\r\n次\r\n次\r\n次";
            dr["NAME_CN"] = strChaoXian_Base_Name;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Shared record builder for per-phase events: the caller passes one template set and this
        /// method fills in the per-record name. ZZ comes from DI0 through
        /// CommClass.GetIntFromString, YY from DI1 through CommClass.GetPhaseByID, and XX from DI2.
        /// Example: 030C0207 with the 失流 set takes the record number from 07, the phase from 02,
        /// and every XX becomes 过流.
        /// </summary>
        private DataTable GetSingleNode_Details_Type01(string ID, string strName, string strFormat, string strLength, string strUnit)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = strName;
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = strFormat;
            dr["LENGTH"] = strLength;
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = strUnit;

            // The replacements run in this order: ZZ first, then YY, then XX. A template where one
            // placeholder is next to another, such as "YYXX", is resolved in that order.
            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("YY", CommClass.GetPhaseByID(strPhase));
            strStr = strStr.Replace("XX", GetDataTypeByID(ID));

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Record layout for DI2 05: start time, current, end time; DI2 06 has the two times only.
        /// Like the other templates, the name starts with a heading line and the format, length
        /// and unit with an empty entry.
        /// </summary>
        private DataTable GetSingleNode_Details_Type02(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            //全失压记录带电流值
            bool bCurrent = ID.Substring(2, 2) == "05";
            // The current line goes between the two times only for DI2 05; FORMAT, LENGTH and UNIT
            // insert an entry at the same position, so entries keep lining up with name lines in
            // both variants.
            string strStr = "（上ZZ次）XX记录：\r\n发生时刻" + (bCurrent ? "\r\n电流值" : "") + "\r\n结束时刻";
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = "\r\nYYMMDDhhmmss\r\n" + (bCurrent ? "XXX.XXX\r\n" : "") + "YYMMDDhhmmss\r\n";
            dr["LENGTH"] = "\r\n6\r\n" + (bCurrent ? "3\r\n" : "") + "6\r\n";
            dr["FLAG"] = DataItemAtrribute.Read;
            // Without the current line no field has a unit, so UNIT is set to an empty string.
            dr["UNIT"] = bCurrent ? "\r\n\r\nA\r\n" : "";

            // Example: 03060003 gives the heading （上N次）辅助电源失电记录： with N derived from 03. This
            // template has no YY, so DI1 does not appear in the name.
            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("XX", GetDataTypeByID(ID));

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Records for 0307 and 0308, whose DI1 is always 00 as built by GetQuanShiYa_Details; the
        /// template has no YY, so only ZZ and XX are filled.
        /// </summary>
        private DataTable GetSingleNode_Details_Type03(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = strDianYaNiXiangXu_Details_Name;
            string strNodeOrderZZ = ID.Substring(6, 2);


            dr["ID"] = ID;
            dr["FORMAT"] = strDianYaNiXiangXu_Details_Format;
            dr["LENGTH"] = strDianYaNiXiangXu_Details_Length;
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = strDianYaNiXiangXu_Details_Unit;

            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("XX", GetDataTypeByID(ID));

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Same steps as GetSingleNode_Details_Type03 but with the unbalance templates, whose
        /// fourth line is the maximum unbalance rate with unit %.
        /// </summary>
        private DataTable GetSingleNode_Details_Type04(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = strDianYaBuPingHeng_Details_Name;
            string strNodeOrderZZ = ID.Substring(6, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = strDianYaBuPingHeng_Details_Format;
            dr["LENGTH"] = strDianYaBuPingHeng_Details_Length;
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = strDianYaBuPingHeng_Details_Unit;

            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("XX", GetDataTypeByID(ID));

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Earlier months of a pass-rate block: starts from the current-month template, fills XX
        /// with the phase from DI1, then replaces 本月 with 上N月, N derived from DI0. Example:
        /// 03100307 gets the phase for DI1 03 and a heading of (上N月) with N from 07. FORMAT, LENGTH
        /// and UNIT are the same as for the current month.
        /// </summary>
        private DataTable GetSingleNode_Details_Type05(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strPhase = CommClass.GetPhaseByID(ID.Substring(4, 2));

            string strStr = strDianBiaoHeGeLv_Base_Name;

            dr["ID"] = ID;
            dr["FORMAT"] = strDianBiaoHeGeLv_Base_Format;
            dr["LENGTH"] = "\r\n3\r\n3\r\n3\r\n3\r\n3\r\n2\r\n4\r\n2\r\n4";
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = "\r\n分\r\n%\r\n%\r\n分\r\n分\r\nV\r\n\r\nV";

            strStr = strStr.Replace("XX", strPhase);
            // Works only while the shared heading in strDianBiaoHeGeLv_Base_Name contains 本月;
            // GetSingleNode_Base_Type03 uses that heading unchanged.
            strStr = strStr.Replace("本月", "上" + CommClass.GetIntFromString(ID.Substring(6, 2)).ToString() + "月");

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Power-down record: two time stamps. The heading shares its line with the first field, so
        /// FORMAT and LENGTH start directly with the first time instead of an empty heading entry.
        /// UNIT is not set here.
        /// </summary>
        private DataTable GetSingleNode_Details_Type06(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = "（上ZZ次）掉电发生时刻\r\n结束时刻";
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = "YYMMDDhhmmss\r\nYYMMDDhhmmss\r\n";
            dr["LENGTH"] = "6\r\n6\r\n";
            dr["FLAG"] = DataItemAtrribute.Read;

            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Demand over-limit record: DI1 01 to 06 selects the demand type, which replaces both XX
        /// in the template; DI2 is not read because only 0312 reaches here. Example: 03120305 gives
        /// （上N次）第1象限无功需量超限记录 with N from 05. A DI1 outside 01 to 06 leaves the type empty.
        /// </summary>
        private DataTable GetSingleNode_Details_Type07(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = "（上ZZ次）XX需量超限记录\r\n发生时刻\r\n结束时刻\r\n需量超限期间XX最大需量及发生时间\r\n";
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXX.XXXX\r\nYYMMDDhhmm\r\n";
            dr["LENGTH"] = "\r\n6\r\n6\r\n3\r\n5\r\n";
            dr["UNIT"] = "\r\n\r\n\r\nkva\r\n";
            dr["FLAG"] = DataItemAtrribute.Read;

            string strType = "";
            // The same DI1 codes and order as GetChildData_02_Type4 and strChaoXian_Base_Name.
            switch (ID.Substring(4, 2))
            {
                case "01":
                    strType = "正向有功";
                    break;
                case "02":
                    strType = "反向有功";
                    break;
                case "03":
                    strType = "第1象限无功";
                    break;
                case "04":
                    strType = "第2象限无功";
                    break;
                case "05":
                    strType = "第3象限无功";
                    break;
                case "06":
                    strType = "第4象限无功";
                    break;
            }


            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("XX", strType);

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Chooses a 0330 event template by DI1. Most events pass their own four strings; DI1 09,
        /// 0A and 0B share the 有功组合 set, and 0D and 0E share the 开表盖 set, told apart by the extra
        /// replaceName that fills XX. DI1 08 builds its templates in code. Any other DI1 returns
        /// null.
        /// </summary>
        private DataTable GetSingleNode_Details_Type08(string ID)
        {
            DataTable dtReturn = null;

            switch (ID.Substring(4, 2))
            {
                case "00":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_BianCheng_Name, str30_BianCheng_Format, str30_BianCheng_Length, str30_BianCheng_Unit);
                    break;
                case "01":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_DianBiaoQingLing_Name, str30_DianBiaoQingLing_Format, str30_DianBiaoQingLing_Length, str30_DianBiaoQingLing_Unit);
                    break;
                case "02":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_XuLiangQingLing_Name, str30_XuLiangQingLing_Format, str30_XuLiangQingLing_Length, str30_XuLiangQingLing_Unit);
                    break;
                case "03":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_ShiJianQingLing_Name, str30_ShiJianQingLing_Format, str30_ShiJianQingLing_Length, str30_ShiJianQingLing_Unit);
                    break;
                case "04":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_JiaoShi_Name, str30_JiaoShi_Format, str30_JiaoShi_Length, str30_JiaoShi_Unit);
                    break;
                case "05":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_ShiDuanBiaoBianCheng_Name, str30_ShiDuanBiaoBianCheng_Format, str30_ShiDuanBiaoBianCheng_Length, str30_ShiDuanBiaoBianCheng_Unit);
                    break;
                case "06":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_ShiQuBiaoBianCheng_Name, str30_ShiQuBiaoBianCheng_Format, str30_ShiQuBiaoBianCheng_Length, str30_ShiQuBiaoBianCheng_Unit);
                    break;
                case "07":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_ZhouXiuriBianCheng_Name, str30_ZhouXiuriBianCheng_Format, str30_ZhouXiuriBianCheng_Length, str30_ZhouXiuriBianCheng_Unit);
                    break;
                case "08":
                    dtReturn = GetSingleNode_Details_Type08_ExcuteJieJiaRi(ID);
                    break;
                case "09":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_YouGongZuHe_Name, str30_YouGongZuHe_Format, str30_YouGongZuHe_Length, str30_YouGongZuHe_Unit, "有功组合方式");
                    break;
                case "0A":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_YouGongZuHe_Name, str30_YouGongZuHe_Format, str30_YouGongZuHe_Length, str30_YouGongZuHe_Unit, "无功组合方式1");
                    break;
                case "0B":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_YouGongZuHe_Name, str30_YouGongZuHe_Format, str30_YouGongZuHe_Length, str30_YouGongZuHe_Unit, "无功组合方式2");
                    break;
                case "0C":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_JieSuanRi_Name, str30_JieSuanRi_Format, str30_JieSuanRi_Length, str30_JieSuanRi_Unit);
                    break;
                case "0D":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_KaiBiaoGai_Name, str30_KaiBiaoGai_Format, str30_KaiBiaoGai_Length, str30_KaiBiaoGai_Unit, "开表盖");
                    break;
                case "0E":
                    dtReturn = GetSingleNode_Details_Type08_Excute(ID, str30_KaiBiaoGai_Name, str30_KaiBiaoGai_Format, str30_KaiBiaoGai_Length, str30_KaiBiaoGai_Unit, "开端钮盒");
                    break;


            }
            return dtReturn;
        }

        /// <summary>
        /// Purchase item: DI2 picks energy or money, DI1 which of six fields, DI0 the purchase
        /// number. Example: 03320401 becomes 上N次购电前剩余电量 with format XXXXXX.XX, length 4 and unit
        /// kWh. A DI1 outside 01 to 06 still adds a row, with empty name, format, length and unit.
        /// </summary>
        private DataTable GetSingleNode_Details_Type09(string ID)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strCostTypeName = "";
            string strCostTypeUnit = "";
            string strName = "";
            string strFormat = "";
            string strLength = "";
            string strUnit = "";

            // Any DI2 other than 32 is treated as money; only 0332 and 0333 reach this method.
            if (ID.Substring(2, 2) == "32")
            {
                strCostTypeName = "电量";
                strCostTypeUnit = "kWh";
            }
            else
            {
                strCostTypeName = "金额";
                strCostTypeUnit = "元";
            }

            // The purchase-date and purchase-count fields do not depend on the energy or money
            // choice; the other four take both its name and its unit.
            switch (ID.Substring(4, 2))
            {
                case "01":
                    strName = "上ZZ次购电日期";
                    strFormat = "YYMMDDhhmm";
                    strLength = "5";
                    strUnit = "";
                    break;
                case "02":
                    strName = "上ZZ次购电后总购电次数";
                    strFormat = "XXXX";
                    strLength = "2";
                    strUnit = "次";
                    break;
                case "03":
                    strName = "上ZZ次购电" + strCostTypeName;
                    strFormat = "XXXXXX.XX";
                    strLength = "4";
                    strUnit = strCostTypeUnit;
                    break;
                case "04":
                    strName = "上ZZ次购电前剩余" + strCostTypeName;
                    strFormat = "XXXXXX.XX";
                    strLength = "4";
                    strUnit = strCostTypeUnit;
                    break;
                case "05":
                    strName = "上ZZ次购电后剩余" + strCostTypeName;
                    strFormat = "XXXXXX.XX";
                    strLength = "4";
                    strUnit = strCostTypeUnit;
                    break;
                case "06":
                    strName = "上ZZ次购电后累计购电" + strCostTypeName;
                    strFormat = "XXXXXX.XX";
                    strLength = "4";
                    strUnit = strCostTypeUnit;
                    break;
            }

            dr["ID"] = ID;
            dr["FORMAT"] = strFormat;
            dr["LENGTH"] = strLength;
            dr["FLAG"] = DataItemAtrribute.Read;
            dr["UNIT"] = strUnit;
            // ZZ is filled from DI0. These templates have no heading line, so each string holds a
            // single entry.
            dr["NAME_CN"] = strName.Replace("ZZ", CommClass.GetIntFromString(ID.Substring(6, 2)).ToString());
            dt.Rows.Add(dr);

            return dt;
        }
        #endregion

        #region 根据不同ID返回详细数据项

        /// <summary>
        /// Fills a record row from a caller-supplied template set, replacing only ZZ with the
        /// number derived from DI0; used for 0330 events whose names need no extra type text.
        /// </summary>
        private DataTable GetSingleNode_Details_Type08_Excute(string ID, string strName, string strFormat, string strLength, string strUnit)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = strName;
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = strFormat;
            dr["LENGTH"] = strLength;
            dr["UNIT"] = strUnit;
            dr["FLAG"] = DataItemAtrribute.Read;

            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Same steps as the five-argument overload but also replaces every XX with replaceName,
        /// which lets several events share one template. ZZ is replaced first, so replaceName is
        /// never scanned for ZZ.
        /// </summary>
        private DataTable GetSingleNode_Details_Type08_Excute(string ID, string strName, string strFormat, string strLength, string strUnit, string replaceName)
        {
            DataTable dt = CommClass.CreateTable();
            DataRow dr = dt.NewRow();

            string strStr = strName;
            string strNodeOrderZZ = ID.Substring(6, 2);
            string strPhase = ID.Substring(4, 2);

            dr["ID"] = ID;
            dr["FORMAT"] = strFormat;
            dr["LENGTH"] = strLength;
            dr["UNIT"] = strUnit;
            dr["FLAG"] = DataItemAtrribute.Read;

            strStr = strStr.Replace("ZZ", CommClass.GetIntFromString(strNodeOrderZZ).ToString());
            strStr = strStr.Replace("XX", replaceName);

            dr["NAME_CN"] = strStr;

            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// Builds the holiday-programming templates in code rather than in fields because they hold
        /// one line per holiday: each pass appends a name line, a YYMMDDNN format entry and a
        /// length entry of 4. All three strings keep a leading empty entry for the heading and,
        /// unlike the field templates, end without a trailing line break. The unit string stays
        /// empty.
        /// </summary>
        private DataTable GetSingleNode_Details_Type08_ExcuteJieJiaRi(string ID)
        {
            DataTable dtReturn = null;

            string str0 = "（上ZZ次）节假日编程记录：\r\n发生时刻\r\n操作者代码";
            string str1 = "\r\nYYMMDDhhmmss\r\nC0C1C2C3";
            string str2 = "\r\n6\r\n4";
            string str3 = "";

            // 0XFF is 255 and the test is strict, so i runs from 1 to 254 and the last line reads
            // 节假日编程前第254节假日数据.
            for (int i = 1; i < 0XFF; i++)
            {
                str0 = str0 + "\r\n节假日编程前第" + i.ToString() + "节假日数据";
                str1 += "\r\nYYMMDDNN";
                str2 += "\r\n4";
            }

            // Hands the built strings to the five-argument overload, which fills ZZ in the
            // heading.
            dtReturn = GetSingleNode_Details_Type08_Excute(ID, str0, str1, str2, str3);

            return dtReturn;
        }

        #endregion

        #endregion

        #region 字符串
        //失压	0301YYZZ       注意：ZZ是当前记录，后续递增的序号，01，02，03，04等等
        private string strShiYa_Base_Name = "A相XX总次数，总累计时间\r\nB相XX总次数，总累计时间\r\nC相XX总次数，总累计时间";
        /// <summary>
        /// Pairs with strShiYa_Base_Name line by line: one count and time pair per phase, with no
        /// heading entry because that name has no heading line.
        /// </summary>
        private string strShiYa_Base_Format = "XXXXXX，XXXXXX\r\nXXXXXX，XXXXXX\r\nXXXXXX，XXXXXX";

        //电压合格率
        private string strDianBiaoHeGeLv_Base_Name = "（本月）XX电压合格率统计数据：\r\nXX电压监测时间\r\nXX电压合格率\r\nXX电压超限率\r\nXX电压超上限时间\r\nXX电压超下限时间\r\nXX最高电压\r\nXX最高电压出现时间\r\nXX最低电压\r\nXX最低电压出现时间";
        /// <summary>
        /// Starts with an empty entry for the heading line of strDianBiaoHeGeLv_Base_Name; the nine
        /// entries after it cover monitoring time through the time of the lowest voltage.
        /// </summary>
        private string strDianBiaoHeGeLv_Base_Format = "\r\nXXXXXX\r\nXXXX.XX\r\nXXXX.XX\r\nXXXXXX\r\nXXXXXX\r\nXXX.X\r\nMMDDhhmm\r\nXXX.X\r\nMMDDhhmm";

        //超限
        private string strChaoXian_Base_Name = "正向有功需量超限总次数\r\n反向有功需量超限总次数\r\n第1象限无功需量超限总次数\r\n第2象限无功需量超限总次数\r\n第3象限无功需量超限总次数\r\n第4象限无功需量超限总次数";
        /// <summary>
        /// Six count entries, one per demand type in DI1 order, with no heading entry because
        /// strChaoXian_Base_Name has no heading line.
        /// </summary>
        private string strChaoXian_Base_Format = "XXXXXX\r\nXXXXXX\r\nXXXXXX\r\nXXXXXX\r\nXXXXXX\r\nXXXXXX";

        //失压详细
        private string strShiYa_Details_Name = "（上ZZ次）YYXX记录：\r\n发生时刻\r\n结束时刻\r\nXX期间正向有功总电能增量\r\nXX期间反向有功总电能增量\r\nXX期间组合无功1总电能增量\r\nXX期间组合无功2总电能增量\r\nXX期间A相正向有功电能增量\r\nXX期间A相反向有功电能增量\r\nXX期间A相组合无功1电能增量\r\nXX期间A相组合无功2电能增量\r\nXX时刻A相电压\r\nXX时刻A相电流\r\nXX时刻A相有功功率\r\nXX时刻A相无功功率\r\nXX时刻A相功率因数\r\nXX期间B相正向有功电能增量\r\nXX期间B相反向有功电能增量\r\nXX期间B相组合无功1电能增量\r\nXX期间B相组合无功2电能增量\r\nXX时刻B相电压\r\nXX时刻B相电流\r\nXX时刻B相有功功率\r\nXX时刻B相无功功率\r\nXX时刻B相功率因数\r\nXX期间C相正向有功电能增量\r\nXX期间C相反向有功电能增量\r\nXX期间C相组合无功1电能增量\r\nXX期间C相组合无功2电能增量\r\nXX时刻C相电压\r\nXX时刻C相电流\r\nXX时刻C相有功功率\r\nXX时刻C相无功功率\r\nXX时刻C相功率因数\r\nXX期间总安时数\r\nXX期间A相安时数\r\nXX期间B相安时数\r\nXX期间C相安时数\r\n";
        /// <summary>
        /// After an empty heading entry: two time stamps, four total energy increments, then for
        /// each phase four increments and five instantaneous values (voltage, current, active and
        /// reactive power, power factor), then four ampere-hour totals, matching
        /// strShiYa_Details_Name line by line.
        /// </summary>
        private string strShiYa_Details_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        /// <summary>
        /// Empty entries mark fields without a unit and keep the positions aligned; editing one
        /// template line means editing the matching entry in the name, format, length and unit
        /// strings.
        /// </summary>
        private string strShiYa_Details_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n\r\nAh\r\nAh\r\nAh\r\nAh\r\n";
        /// <summary>
        /// Length entries in the same positions as the format entries, including the empty heading
        /// entry.
        /// </summary>
        private string strShiYa_Details_Length = "\r\n6\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n4\r\n4\r\n4\r\n4\r\n";

        //电压逆相序
        private string strDianYaNiXiangXu_Details_Name = "（上ZZ次）XX记录：\r\n发生时刻\r\n结束时刻\r\nXX逆相序期间正向有功总电能增量\r\nXX逆相序期间反向有功总电能增量\r\nXX逆相序期间组合无功1总电能增量\r\nXX逆相序期间组合无功2总电能增量\r\nXX逆相序期间A相正向有功电能增量\r\nXX逆相序期间A相反向有功电能增量\r\nXX逆相序期间A相组合无功1电能增量\r\nXX逆相序期间A相组合无功2电能增量\r\nXX逆相序期间B相正向有功电能增量\r\nXX逆相序期间B相反向有功电能增量\r\nXX逆相序期间B相组合无功1电能增量\r\nXX逆相序期间B相组合无功2电能增量\r\nXX逆相序期间C相正向有功电能增量\r\nXX逆相序期间C相反向有功电能增量\r\nXX逆相序期间C相组合无功1电能增量\r\nXX逆相序期间C相组合无功2电能增量\r\n";
        /// <summary>
        /// Two times, then four total and twelve per-phase energy increments, in the order of
        /// strDianYaNiXiangXu_Details_Name.
        /// </summary>
        private string strDianYaNiXiangXu_Details_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        private string strDianYaNiXiangXu_Details_Length = "\r\n6\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n";
        private string strDianYaNiXiangXu_Details_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\n";

        //电压不平衡
        private string strDianYaBuPingHeng_Details_Name = "（上ZZ次）XX记录：\r\n发生时刻\r\n结束时刻\r\n最大不平衡率\r\nXX不平衡期间正向有功总电能增量\r\nXX不平衡期间反向有功总电能增量\r\nXX不平衡期间组合无功1总电能增量\r\nXX不平衡期间组合无功2总电能增量\r\nXX不平衡期间A相正向有功电能增量\r\nXX不平衡期间A相反向有功电能增量\r\nXX不平衡期间A相组合无功1电能增量\r\nXX不平衡期间A相组合无功2电能增量\r\nXX不平衡期间B相正向有功电能增量\r\nXX不平衡期间B相反向有功电能增量\r\nXX不平衡期间B相组合无功1电能增量\r\nXX不平衡期间B相组合无功2电能增量\r\nXX不平衡期间C相正向有功电能增量\r\nXX不平衡期间C相反向有功电能增量\r\nXX不平衡期间C相组合无功1电能增量\r\nXX不平衡期间C相组合无功2电能增量\r\n";
        /// <summary>
        /// Has an extra XX.XX entry after the two times for the maximum unbalance rate; the energy
        /// entries after it follow the same order as the reverse-sequence set.
        /// </summary>
        private string strDianYaBuPingHeng_Details_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        private string strDianYaBuPingHeng_Details_Length = "\r\n6\r\n6\r\n2\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n";
        private string strDianYaBuPingHeng_Details_Unit = "\r\n\r\n\r\n%\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\n";

        //失流
        private string strShiLiu_Details_Name = "（上ZZ次）YYXX记录：\r\n发生时刻\r\n结束时刻\r\nXX期间正向有功总电能增量\r\nXX期间反向有功总电能增量\r\nXX期间组合无功1总电能增量\r\nXX期间组合无功2总电能增量\r\nXX期间A相正向有功电能增量\r\nXX期间A相反向有功电能增量\r\nXX期间A相组合无功1电能增量\r\nXX期间A相组合无功2电能增量\r\nXX时刻A相电压\r\nXX时刻A相电流\r\nXX时刻A相有功功率\r\nXX时刻A相无功功率\r\nXX时刻A相功率因数\r\nXX期间B相正向有功电能增量\r\nXX期间B相反向有功电能增量\r\nXX期间B相组合无功1电能增量\r\nXX期间B相组合无功2电能增量\r\nXX时刻B相电压\r\nXX时刻B相电流\r\nXX时刻B相有功功率\r\nXX时刻B相无功功率\r\nXX时刻B相功率因数\r\nXX期间C相正向有功电能增量\r\nXX期间C相反向有功电能增量\r\nXX期间C相组合无功1电能增量\r\nXX期间C相组合无功2电能增量\r\nXX时刻C相电压\r\nXX时刻C相电流\r\nXX时刻C相有功功率\r\nXX时刻C相无功功率\r\nXX时刻C相功率因数\r\n";
        /// <summary>
        /// Same as the 失压 format without the four trailing ampere-hour entries.
        /// </summary>
        private string strShiLiu_Details_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXX.X\r\nXXX.XXX\r\nXX.XXXX\r\nXX.XXXX\r\nX.XXX\r\n";
        private string strShiLiu_Details_Length = "\r\n6\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n4\r\n4\r\n4\r\n4\r\n2\r\n3\r\n3\r\n3\r\n2\r\n";
        private string strShiLiu_Details_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nV\r\nA\r\nkW\r\nkvar\r\n";

        //潮流反向
        private string strChaoLiuFanXiang_Details_Name = "（上ZZ次）YYXX记录：\r\n发生时刻\r\n结束时刻\r\nXX反向期间正向有功总电能增量\r\nXX反向期间反向有功总电能增量\r\nXX反向期间组合无功1总电能增量\r\nXX反向期间组合无功2总电能增量\r\nXX反向期间A相正向有功电能增量\r\nXX反向期间A相反向有功电能增量\r\nXX反向期间A相组合无功1电能增量\r\nXX反向期间A相组合无功2电能增量\r\nXX反向期间B相正向有功电能增量\r\nXX反向期间B相反向有功电能增量\r\nXX反向期间B相组合无功1电能增量\r\nXX反向期间B相组合无功2电能增量\r\nXX反向期间C相正向有功电能增量\r\nXX反向期间C相反向有功电能增量\r\nXX反向期间C相组合无功1电能增量\r\nXX反向期间C相组合无功2电能增量\r\n";
        /// <summary>
        /// Energy increments only, with no instantaneous per-phase values.
        /// </summary>
        private string strChaoLiuFanXiang_Details_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        private string strChaoLiuFanXiang_Details_Length = "\r\n6\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n";
        private string strChaoLiuFanXiang_Details_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\n";

        //编程记录
        private string str30_BianCheng_Name = "（上ZZ次）编程记录：\r\n发生时刻\r\n操作者代码\r\n编程的前10个数据标识码(不足补FFFFFFFFH)\r\n";
        /// <summary>
        /// The last entry covers the single name line for the ten programmed identifiers; its
        /// length is given as 4×10 rather than ten separate entries.
        /// </summary>
        private string str30_BianCheng_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXXXXXXXX\r\n";
        private string str30_BianCheng_Length = "\r\n6\r\n4\r\n4×10\r\n";
        private string str30_BianCheng_Unit = "";

        //电表清零记录
        private string str30_DianBiaoQingLing_Name = "（上ZZ次）电表清零记录：\r\n发生时刻\r\n操作者代码\r\n电表清零前正向有功总电能\r\n电表清零前反向有功总电能\r\n电表清零前第一象限无功总电能\r\n电表清零前第二象限无功总电能\r\n电表清零前第三象限无功总电能\r\n电表清零前第四象限无功总电能\r\n电表清零前A相正向有功电能\r\n电表清零前A相反向有功电能\r\n电表清零前A相第一象限无功电能\r\n电表清零前A相第二象限无功电能\r\n电表清零前A相第三象限无功电能\r\n电表清零前A相第四象限无功电能\r\n电表清零前B相正向有功电能\r\n电表清零前B相反向有功电能\r\n电表清零前B相第一象限无功电能\r\n电表清零前B相第二象限无功电能\r\n电表清零前B相第三象限无功电能\r\n电表清零前B相第四象限无功电能\r\n电表清零前C相正向有功电能\r\n电表清零前C相反向有功电能\r\n电表清零前C相第一象限无功电能\r\n电表清零前C相第二象限无功电能\r\n电表清零前C相第三象限无功电能\r\n电表清零前C相第四象限无功电能\r\n";
        /// <summary>
        /// After the time and operator code come 24 energy entries: totals, then phases A, B and C,
        /// each with forward active, reverse active and four quadrant reactive values.
        /// </summary>
        private string str30_DianBiaoQingLing_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        private string str30_DianBiaoQingLing_Length = "\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n";
        private string str30_DianBiaoQingLing_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\n";

        //需量清零记录
        private string str30_XuLiangQingLing_Name = "（上ZZ次）需量清零记录：\r\n发生时刻\r\n操作者代码\r\n需量清零前正向有功总最大需量及发生时间\r\n\r\n需量清零前反向有功总最大需量及发生时间\r\n需量清零前第一象限无功总最大需量及发生时间\r\n需量清零前第二象限无功总最大需量及发生时间\r\n需量清零前第三象限无功总最大需量及发生时间\r\n需量清零前第四象限无功总最大需量及发生时间\r\n需量清零前A相正向有功最大需量及发生时间\r\n需量清零前A相反向有功最大需量及发生时间\r\n需量清零前A相第一象限无功最大需量及发生时间\r\n需量清零前A相第二象限无功最大需量及发生时间\r\n需量清零前A相第三象限无功最大需量及发生时间\r\n需量清零前A相第四象限无功最大需量及发生时间\r\n需量清零前B相正向有功最大需量及发生时间\r\n需量清零前B相反向有功最大需量及发生时间\r\n需量清零前B相第一象限无功最大需量及发生时间\r\n需量清零前B相第二象限无功最大需量及发生时间\r\n需量清零前B相第三象限无功最大需量及发生时间\r\n需量清零前B相第四象限无功最大需量及发生时间\r\n需量清零前C相正向有功最大需量及发生时间\r\n需量清零前C相反向有功最大需量及发生时间\r\n需量清零前C相第一象限无功最大需量及发生时间\r\n需量清零前C相第二象限无功最大需量及发生时间\r\n需量清零前C相第三象限无功最大需量及发生时间\r\n需量清零前C相第四象限无功最大需量及发生时间\r\n";
        private string str30_XuLiangQingLing_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXX.XXXX\r\nYYMMDDhhmm\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n…\r\n";
        private string str30_XuLiangQingLing_Length = "\r\n6\r\n4\r\n3\r\n5\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n…\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n\r\n8\r\n";
        private string str30_XuLiangQingLing_Unit = "";

        //事件清零记录
        private string str30_ShiJianQingLing_Name = "（上ZZ次）事件清零记录：\r\n发生时刻\r\n操作者代码\r\n事件清零数据标识码\r\n";
        /// <summary>
        /// The last entry is the cleared identifier, written as eight hex digits.
        /// </summary>
        private string str30_ShiJianQingLing_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXXXXXXXX\r\n";
        private string str30_ShiJianQingLing_Length = "\r\n6\r\n4\r\n4\r\n";
        private string str30_ShiJianQingLing_Unit = "";

        //校时记录
        private string str30_JiaoShi_Name = "（上ZZ次）校时记录：\r\n操作者代码\r\n校时前时间\r\n校时后时间\r\n";
        /// <summary>
        /// There is no occurrence-time line here: the operator code comes first, then the times
        /// before and after adjustment.
        /// </summary>
        private string str30_JiaoShi_Format = "\r\nC0C1C2C3\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\n";
        private string str30_JiaoShi_Length = "\r\n4\r\n6\r\n6\r\n";
        private string str30_JiaoShi_Unit = "";

        //时段表编程
        private string str30_ShiDuanBiaoBianCheng_Name = "（上ZZ次）时段表编程记录：\r\n发生时刻\r\n操作者代码\r\n时段表编程前第一套第1日时段表数据\r\n时段表编程前第一套第2日时段表数据\r\n时段表编程前第一套第3日时段表数据\r\n时段表编程前第一套第4日时段表数据\r\n时段表编程前第一套第5日时段表数据\r\n时段表编程前第一套第6日时段表数据\r\n时段表编程前第一套第7日时段表数据\r\n时段表编程前第一套第8日时段表数据\r\n时段表编程前第二套第1日时段表数据\r\n时段表编程前第二套第2日时段表数据\r\n时段表编程前第二套第3日时段表数据\r\n时段表编程前第二套第4日时段表数据\r\n时段表编程前第二套第5日时段表数据\r\n时段表编程前第二套第6日时段表数据\r\n时段表编程前第二套第7日时段表数据\r\n时段表编程前第二套第8日时段表数据\r\n";
        /// <summary>
        /// One hhmmNN entry per day table, two sets of eight, each with a length entry of 3×14.
        /// </summary>
        private string str30_ShiDuanBiaoBianCheng_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\nhhmmNN\r\n";
        private string str30_ShiDuanBiaoBianCheng_Length = "\r\n6\r\n4\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n3×14\r\n";
        private string str30_ShiDuanBiaoBianCheng_Unit = "";

        //时区表编程
        private string str30_ShiQuBiaoBianCheng_Name = "（上ZZ次）时区表编程记录：\r\n发生时刻\r\n操作者代码\r\n时区表编程前第一套第1时区表数据\r\n时区表编程前第一套第2时区表数据\r\n时区表编程前第一套第3时区表数据\r\n时区表编程前第一套第4时区表数据\r\n时区表编程前第一套第5时区表数据\r\n时区表编程前第一套第6时区表数据\r\n时区表编程前第一套第7时区表数据\r\n时区表编程前第一套第8时区表数据\r\n时区表编程前第一套第9时区表数据\r\n时区表编程前第一套第10时区表数据\r\n时区表编程前第一套第11时区表数据\r\n时区表编程前第一套第12时区表数据\r\n时区表编程前第一套第13时区表数据\r\n时区表编程前第一套第14时区表数据\r\n时区表编程前第二套第1时区表数据\r\n时区表编程前第二套第2时区表数据\r\n时区表编程前第二套第3时区表数据\r\n时区表编程前第二套第4时区表数据\r\n时区表编程前第二套第5时区表数据\r\n时区表编程前第二套第6时区表数据\r\n时区表编程前第二套第7时区表数据\r\n时区表编程前第二套第8时区表数据\r\n时区表编程前第二套第9时区表数据\r\n时区表编程前第二套第10时区表数据\r\n时区表编程前第二套第11时区表数据\r\n时区表编程前第二套第12时区表数据\r\n时区表编程前第二套第13时区表数据\r\n时区表编程前第二套第14时区表数据\r\n";
        /// <summary>
        /// Two sets of fourteen time-zone entries, each MMDDNN with length 3.
        /// </summary>
        private string str30_ShiQuBiaoBianCheng_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\nMMDDNN\r\n";
        private string str30_ShiQuBiaoBianCheng_Length = "\r\n6\r\n4\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n3\r\n";
        private string str30_ShiQuBiaoBianCheng_Unit = "";

        //周休日编程
        private string str30_ZhouXiuriBianCheng_Name = "（上ZZ次）周休日编程记录：\r\n发生时刻\r\n操作者代码\r\n周休日编程前采用的日时段表号\r\n";
        private string str30_ZhouXiuriBianCheng_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXX\r\n";
        private string str30_ZhouXiuriBianCheng_Length = "\r\n6\r\n4\r\n1\r\n";
        private string str30_ZhouXiuriBianCheng_Unit = "";

        //有功组合方式编程记录
        private string str30_YouGongZuHe_Name = "（上ZZ次）XX编程记录：\r\n发生时刻\r\n操作者代码\r\nXX编程前的有功组合方式特征字\r\n";
        /// <summary>
        /// Shared by DI1 09, 0A and 0B; XX in the heading and in the last line is filled with the
        /// replaceName passed by GetSingleNode_Details_Type08.
        /// </summary>
        private string str30_YouGongZuHe_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nXX\r\n";
        private string str30_YouGongZuHe_Length = "\r\n6\r\n4\r\n1\r\n";
        private string str30_YouGongZuHe_Unit = "";

        //结算日
        private string str30_JieSuanRi_Name = "（上ZZ次）结算日编程记录：\r\n发生时刻\r\n操作者代码\r\n结算日编程前每月第1结算日数据\r\n结算日编程前每月第2结算日数据\r\n结算日编程前每月第3结算日数据\r\n";
        /// <summary>
        /// Three settlement-day entries in DDhh form, each with length 2.
        /// </summary>
        private string str30_JieSuanRi_Format = "\r\nYYMMDDhhmmss\r\nC0C1C2C3\r\nDDhh\r\nDDhh\r\nDDhh\r\n";
        private string str30_JieSuanRi_Length = "\r\n6\r\n4\r\n2\r\n2\r\n2\r\n";
        private string str30_JieSuanRi_Unit = "";

        //开表盖
        private string str30_KaiBiaoGai_Name = "（上ZZ次）XX记录：\r\n发生时刻\r\n结束时刻\r\n开表盖前正向有功总电能\r\n开表盖前反向有功总电能\r\n开表盖前第一象限无功总电能\r\n开表盖前第二象限无功总电能\r\n开表盖前第三象限无功总电能\r\n开表盖前第四象限无功总电能\r\n开表盖后正向有功总电能\r\n开表盖后反向有功总电能\r\n开表盖后第一象限无功总电能\r\n开表盖后第二象限无功总电能\r\n开表盖后第三象限无功总电能\r\n开表盖后第四象限无功总电能\r\n";
        /// <summary>
        /// Shared by DI1 0D and 0E: two time stamps, then twelve energy totals, six before and six
        /// after.
        /// </summary>
        private string str30_KaiBiaoGai_Format = "\r\nYYMMDDhhmmss\r\nYYMMDDhhmmss\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\nXXXXXX.XX\r\n";
        private string str30_KaiBiaoGai_Length = "\r\n6\r\n6\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n4\r\n";
        private string str30_KaiBiaoGai_Unit = "\r\n\r\n\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkWh\r\nkWh\r\nkvarh\r\nkvarh\r\nkvarh\r\nkvarh\r\n";

        #endregion





    }
}
