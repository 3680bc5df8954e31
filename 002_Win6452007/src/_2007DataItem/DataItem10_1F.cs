/*
 * Builds a browsable tree of event-record data items and describes each leaf item in DataTable
 * rows that CommClass.CreateTable lays out, with name, format, length, unit and flag columns.
 * GetChildItemByParentID reads an eight-character ID in which the letters XX, YY and ZZ act as
 * wildcards. It routes each ID to one of four GetChildData levels: root, event type, record slot,
 * and phase or item list. GetNodeListDetailsByID walks that tree depth first through Recursion. At
 * every node without children it asks GetSingleNodeByID for a one-row description. That row is
 * either a counter or timestamp row built in code, or a row taken from the semicolon-separated
 * item tables held in the string fields, so the child builders and the single-node builders must
 * agree on the ID layout.
 */
using System.Data;

namespace Win645_2007._2007DataItem
{
    /// <summary>
    /// IDs are handled as two-character fields. Characters 0-1 pick the event type, 2-3 the phase
    /// (01-03 for A-C, 00 for none, XX or a digit pair otherwise), 4-5 the item or level, and 6-7
    /// the record slot (00 for the totals node, 01 to 0A for numbered records). Methods that read
    /// characters 6-7 throw ArgumentOutOfRangeException when given a shorter string.
    /// </summary>
    public class DataItem10_1F : IGetChildItemByParentID
    {

        #region IGetChildItemByParentID 成员

        // 根据指定的父节点ID，获得该节点下的所有子节点信息
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点下的所有子节点的详细信息
        public System.Data.DataTable GetChildItemByParentID(string ID)
        {
            // Starts with an empty table of the shared layout, so an ID matching none of the
            // patterns below returns zero rows, which Recursion then treats as a leaf.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            // The root ID is matched exactly and lists the sixteen event types.
            if (ID == "101FYYZZ")
            {
                // The sixteen type nodes come back ending in the XXYYZZ wildcard, so each is
                // expanded again through the XXYYZZ branch below.
                dtReturn = GetChildData_01();
            }
            else
            {
                // Drops the type field, so a type node such as 10XXYYZZ leaves XXYYZZ. An ID
                // shorter than two characters throws here, and an empty ID passed to
                // GetNodeListDetailsByID fails at this point.
                string IDxxyy = ID.Substring(2);
                if (IDxxyy == "XXYYZZ")
                {
                    // A type node such as 1DXXYYZZ returns its totals node and its ten record-slot
                    // nodes.
                    dtReturn = GetChildData_02(ID);
                }
                else
                {
                    // Characters 2-5 decide the deeper levels. For 10XXYY00 or 10XXYY03 they are
                    // XXYY, a slot node. For 1001YY03 they are 01YY, whose last two letters YY
                    // lead to the item list. A concrete leaf such as 10010103 gives 0101, matches
                    // neither branch and returns the empty table.
                    string category = ID.Substring(2, 4);
                    if (category == "XXYY")
                    {
                        // A slot-level node such as 1DXXYY00 or 1DXXYY0A; GetChildData_03 then
                        // picks totals or record contents from characters 6-7.
                        dtReturn = GetChildData_03(ID);
                    }
                    else if (category.Substring(2, 2) == "YY")
                    {
                        // A phase or item node with YY in characters 4-5, such as 1302YY08 or
                        // 1600YY02, which lists concrete leaf items from the string tables.
                        dtReturn = GetChildData_04(ID);
                    }
                }
            }
            return dtReturn;
        }

        // 根据指定的父节点ID，获得该节点下的所有子节点里，末级节点的信息
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点下的所有子节点里末级节点的详细信息
        public System.Data.DataTable GetNodeListDetailsByID(string ID)
        {
            // Rows from every leaf under ID are merged into this one table. If ID itself has no
            // children, the table holds just that node's own row.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            Recursion(ID, dtReturn);

            return dtReturn;
        }

        // 检索指定节点下的所有末级节点信息的递归调用
        // 参数：
        // id：为编码后的数据项ID值
        // dtReturn：存储检索结果的DATATABLE对象
        private void Recursion(string id, DataTable dtReturn)
        {
            // Asks the tree builder for children. The ID column of each child row becomes the next
            // call's argument, so the walk follows exactly the IDs the GetChildData methods
            // generate.
            DataTable dt = GetChildItemByParentID(id);
            // A node with no child rows is a leaf and contributes its own description. For
            // example, from 10XXYY00 the walk reaches 10010001, whose characters 2-5 are 0100, so
            // it has no children and GetSingleNodeByID describes it.
            if ((dt == null) || (dt.Rows.Count == 0))
            {
                dtReturn.Merge(GetSingleNodeByID(id));
            }
            else
            {
                // Children are visited in row order, depth first. From the root the deepest path
                // is root, type, slot, phase node, leaf (five levels). Phase-less types skip the
                // phase node.
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    Recursion(dt.Rows[i]["ID"].ToString(), dtReturn);
                }
            }
        }

        // 根据节点ID，获得该节点的详细信息
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            // Characters 4-5 separate totals from per-record items. 00 marks count and time totals
            // such as 10010001 or 14000002.
            string strF2 = ID.Substring(4, 2);
            //if 最近1次、第2次、...、第10次发生、恢复的基本信息
            if ((strF2 == "00") || (ID == "10000101") || (ID == "10000201"))
            {
                // The latest-event timestamps 10000101 and 10000201 have 01 in characters 4-5 but
                // are built in code, so they are routed here by exact match. Without this, the
                // details path would describe them as the first entry of the type-10 item table.
                dtReturn = GetSingleNodeByID_BaseInfo(ID);
            }
            //else 最近1次、第2次、...、第10次发生、恢复的具体信息
            else
            {
                // Everything else is an item of a numbered record, such as 10020305 (phase B, item
                // 03, slot 05), and is described from the item tables.
                dtReturn = GetSingleNodeByID_Details(ID);
            }
            return dtReturn;
        }

        // 根据节点ID，获得该节点的详细信息
        // 节点为全网总触发次数、累积时间，ABC各相各类数据的总触发次数、累积时间的情况
        // 则调用GetSingleNodeByID_BaseInfo_Type01()方法
        // 节点为错相序、电压不平衡、电流不平衡、总功率因数超下限的情况
        // 则调用GetSingleNodeByID_BaseInfo_Type02()方法
        // 节点为跳闸、合闸次数的情况
        // 则调用GetSingleNodeByID_BaseInfo_Type03()方法
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID_BaseInfo(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            // Only the type field decides the row shape. 1D and 1E have a single count, 14-17 and
            // 1F have count and time without phases, and every other prefix falls to the
            // phase-aware Type01 builder.
            string strPrefix = ID.Substring(0, 2);
            switch (strPrefix)
            {
                //if 跳闸、合闸次数的情况
                case "1D":
                case "1E":
                    dtReturn = GetSingleNodeByID_BaseInfo_Type03(ID);
                    break;
                //elseif 错相序、电压不平衡、电流不平衡、总功率因数超下限的情况
                case "14":
                case "15":
                case "16":
                case "17":
                case "1F":
                    dtReturn = GetSingleNodeByID_BaseInfo_Type02(ID);
                    break;
                //else 全网总触发次数、累积时间，ABC各相各类数据的总触发次数、累积时间的情况
                default:
                    dtReturn = GetSingleNodeByID_BaseInfo_Type01(ID);
                    break;
            }
            return dtReturn;
        }


        // 根据节点ID，获得该节点的详细信息
        // 节点为全网总触发次数、累积时间，ABC各相各类数据的总触发次数、累积时间的情况
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID_BaseInfo_Type01(string ID)
        {
            // Handles the phase-aware types 10-13 and 18-1C. The 1000 group holds overall totals
            // and latest timestamps, and any other ID is a per-phase count or time total whose
            // name joins phase, type and suffix.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            // The phase label comes from characters 2-3 and is empty unless they are 01, 02 or 03.
            string phase = GetPhaseByID(ID);
            string strPrefix = ID.Substring(0, 2);
            // Characters 6-7 choose the row: 01 gives the count row, and any other value gives the
            // cumulative-time row.
            string strNodeType = ID.Substring(6, 2);
            // Types 14-17 and 1D-1F have no case here and would leave strType empty;
            // GetSingleNodeByID_BaseInfo sends those types to the other builders.
            switch (strPrefix)
            {
                case "10":
                    strType = "失压";
                    break;
                case "11":
                    strType = "欠压";
                    break;
                case "12":
                    strType = "过压";
                    break;
                case "13":
                    strType = "断相";
                    break;
                case "18":
                    strType = "失流";
                    break;
                case "19":
                    strType = "过流";
                    break;
                case "1A":
                    strType = "断流";
                    break;
                case "1B":
                    strType = "潮流反向";
                    break;
                case "1C":
                    strType = "过载";
                    break;
            }

            // FLAG is set only by the single-node builders. Rows from the child-list methods carry
            // no flag, and Recursion uses only their ID column.
            dr = dtReturn.NewRow();
            dr["ID"] = ID;
            dr["FLAG"] = DataItemAtrribute.Read;
            // The 1000 group holds the overall totals and latest timestamps of type 10 and is
            // matched by exact ID. These four IDs are the ones GetChildData_03_BaseInfo_Type01
            // emits for 10XXYY00.
            if (ID.Substring(0, 4) == "1000")
            {
                switch (ID)
                {
                    case "10000001":
                        dr["NAME_CN"] = strType + "总次数";
                        dr["FORMAT"] = "XXXXXX";
                        dr["UNIT"] = "次";
                        dr["LENGTH"] = "3";
                        break;
                    case "10000002":
                        dr["NAME_CN"] = strType + "总累计时间";
                        dr["FORMAT"] = "XXXXXX";
                        dr["UNIT"] = "分";
                        dr["LENGTH"] = "3";
                        break;
                    case "10000101":
                        dr["NAME_CN"] = "最近1次" + strType + "发生时刻";
                        dr["FORMAT"] = "YYMMDDhhmmss";
                        dr["UNIT"] = "";
                        dr["LENGTH"] = "6";
                        break;
                    case "10000201":
                        dr["NAME_CN"] = "最近1次" + strType + "结束时刻";
                        dr["FORMAT"] = "YYMMDDhhmmss";
                        dr["UNIT"] = "";
                        dr["LENGTH"] = "6";
                        break;
                }
            }
            else
            {
                // Per-phase totals. For example, 12020002 gives phase B and type 12, and because
                // characters 6-7 are 02 it builds the cumulative-time row in minutes.
                if (strNodeType == "01")
                {
                    dr["NAME_CN"] = phase + strType + "总次数";
                    dr["UNIT"] = "次";
                }
                else
                {
                    dr["NAME_CN"] = phase + strType + "总累计时间";
                    dr["UNIT"] = "分";
                }
                dr["FORMAT"] = "XXXXXX";
                dr["LENGTH"] = "3";
            }

            dtReturn.Rows.Add(dr);
            return dtReturn;
        }



        // 根据节点ID，获得该节点的详细信息
        // 节点为错相序、电压不平衡、电流不平衡、总功率因数超下限 的情况
        // 则调用GetSingleNodeByID_BaseInfo_Type02()方法
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID_BaseInfo_Type02(string ID)
        {
            // Builds the count or time row for the phase-less types. Their IDs are prefix, then
            // 0000, then 01 or 02, as produced by GetChildData_03_BaseInfo_Type02.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            string strPrefix = ID.Substring(0, 2);
            switch (strPrefix)
            {
                case "14":
                    strType = "电压逆相序";
                    break;
                case "15":
                    strType = "电流逆相序";
                    break;
                case "16":
                    strType = "电压不平衡";
                    break;
                case "17":
                    strType = "电流不平衡";
                    break;
                case "1F":
                    strType = "总功率因数超下限";
                    break;
            }
            dr = dtReturn.NewRow();
            dr["ID"] = ID;

            // Only characters 6-7 matter here: 01 gives the count row and anything else the
            // cumulative time. No phase is added because these IDs carry 00 in characters 2-3.
            if (ID.Substring(6, 2) == "01")
            {
                dr["NAME_CN"] = strType + "总次数";
                dr["UNIT"] = "次";
            }
            else
            {
                dr["NAME_CN"] = strType + "总累计时间";
                dr["UNIT"] = "分";
            }
            dr["FORMAT"] = "XXXXXX";
            dr["LENGTH"] = "3";
            dr["FLAG"] = DataItemAtrribute.Read;
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        // 根据节点ID，获得该节点的详细信息
        // 节点为跳闸、合闸次数的情况
        // 则调用GetSingleNodeByID_BaseInfo_Type03()方法
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID_BaseInfo_Type03(string ID)
        {
            // Builds the single counter row for types 1D and 1E; any other prefix leaves the type
            // label empty.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            string strPrefix = ID.Substring(0, 2);
            switch (strPrefix)
            {
                case "1D":
                    strType = "跳闸";
                    break;
                case "1E":
                    strType = "合闸";
                    break;
            }
            dr = dtReturn.NewRow();
            dr["ID"] = ID;
            // Trip and close have one counter each, and the ID is copied as given, for example
            // 1E000001.
            dr["NAME_CN"] = strType + "次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dr["FLAG"] = DataItemAtrribute.Read;

            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        // 根据节点ID，获得该节点的详细信息
        // 节点为最近1次、第2次、...、第10次发生、恢复的具体信息的数据ID的情况
        // 参数：
        // ID：为编码后的数据项ID值
        // 返回值：
        // DataTable:中间包含该节点的详细信息
        private DataTable GetSingleNodeByID_Details(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            // Characters 6-7 are the record slot shown in the name's count. Characters 2-3 give
            // the phase and 0-1 the type.
            string strF2 = ID.Substring(6, 2);
            // Several types share one item table; for example, 1B and 1C use the table that 14
            // uses. The row shape comes from the table, and the label comes from GetDataTypeByID.
            string strData = GetStrDataByID(ID);
            string[] arr1 = strData.Split(new char[] { ';' });
            string strPrefix2 = GetPrefix2ByID(ID);
            string strPrefix = "";
            //给格式、长度、数据单位赋值
            for (int i = 0; i < arr1.Length; i++)
            {
                // The lookup key is the table's own four-character prefix, plus this ID's item
                // number, plus 01, because each table lists every item only once under slot 01.
                // For example, 18030207 (phase C, item 02, slot 07) searches for 18010201 and
                // takes format XXXXXX.XX, length 4 and unit kWh.
                strPrefix = strPrefix2 + ID.Substring(4, 2) + "01";
                // Contains tests the whole entry text, and the break below keeps only the first
                // entry that matches.
                if (arr1[i].Contains(strPrefix))
                {
                    dr = dtReturn.NewRow();
                    dr["ID"] = ID;
                    dr["FLAG"] = DataItemAtrribute.Read;
                    // FF is the whole-record block, so instead of one item it gathers every entry
                    // of the table into a single row.
                    if (ID.Substring(4, 2) != "FF")
                    {
                        // Entries split into ID, format, length, unit and name. The name gets the
                        // slot count, the phase label of the requested ID and the type label in
                        // front.
                        string[] arr2 = arr1[i].Split(new char[] { ',' });
                        dr["FORMAT"] = arr2[1];
                        dr["LENGTH"] = arr2[2];
                        dr["UNIT"] = arr2[3];
                        dr["NAME_CN"] = "(上" + CommClass.GetIntFromString(strF2).ToString() + "次)"
                                + GetPhaseByID(ID) + GetDataTypeByID(ID) + arr2[4];
                    }
                    else
                    {
                        // For the block row, the title ends with a full-width colon and each item
                        // name then follows on its own line.
                        string[] arr2 = arr1[i].Split(new char[] { ',' });
                        string str_1 = "(上" + CommClass.GetIntFromString(strF2).ToString() + "次)"
                                + GetPhaseByID(ID) + GetDataTypeByID(ID) + arr2[4] + "：";
                        string str_2 = "";
                        string str_3 = "";
                        string str_4 = "";
                        // Stops one entry short of the end so the block's own entry is not listed
                        // inside itself. This works because each table ends with its FF entry, so
                        // any new entry must be added before it.
                        for (int j = 0; j < arr1.Length - 1; j++)
                        {
                            arr2 = arr1[j].Split(new char[] { ',' });
                            str_1 = str_1 + "\r\n(上" + CommClass.GetIntFromString(strF2).ToString() + "次)"
                                    + GetPhaseByID(ID) + GetDataTypeByID(ID) + arr2[4];
                            // Each value is preceded by a line break, so FORMAT, LENGTH and UNIT
                            // begin with an empty first line while NAME_CN begins with the block
                            // title. Line k of each column then describes the same item.
                            str_2 = str_2 + "\r\n" + arr2[1];
                            str_3 = str_3 + "\r\n" + arr2[2];
                            str_4 = str_4 + "\r\n" + arr2[3];
                        }
                        dr["FORMAT"] = str_2;
                        dr["LENGTH"] = str_3;
                        dr["UNIT"] = str_4;
                        dr["NAME_CN"] = str_1;
                    }
                    dtReturn.Rows.Add(dr);
                    break;
                }
            }
            // An empty table comes back when no entry contains the key, for example an item number
            // past a table's last entry; Recursion merges nothing for it.
            return dtReturn;
        }

        /// <summary>
        /// 用来返回根节点、一级节点下的子节点信息。
        /// </summary>
        // 用来返回根节点、一级节点下的子节点信息。
        private System.Data.DataTable GetChildData_01()
        {
            // These rows describe inner nodes only, so format, length, unit and flag are left
            // unset.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;

            dr = dtReturn.NewRow();
            // Each type node's ID is the two-character type followed by the XXYYZZ wildcard, which
            // GetChildItemByParentID recognises by its last six characters.
            dr["ID"] = "10XXYYZZ";
            dr["NAME_CN"] = "失压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "11XXYYZZ";
            dr["NAME_CN"] = "欠压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "12XXYYZZ";
            dr["NAME_CN"] = "过压";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "13XXYYZZ";
            dr["NAME_CN"] = "断相";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "14XXYYZZ";
            dr["NAME_CN"] = "电压逆相序";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "15XXYYZZ";
            dr["NAME_CN"] = "电流逆相序";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "16XXYYZZ";
            dr["NAME_CN"] = "电压不平衡";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "17XXYYZZ";
            dr["NAME_CN"] = "断相电流不平衡";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "18XXYYZZ";
            dr["NAME_CN"] = "失流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "19XXYYZZ";
            dr["NAME_CN"] = "过流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "1AXXYYZZ";
            dr["NAME_CN"] = "断流";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "1BXXYYZZ";
            dr["NAME_CN"] = "潮流反向";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "1CXXYYZZ";
            dr["NAME_CN"] = "过载";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "1DXXYYZZ";
            dr["NAME_CN"] = "跳闸";
            dtReturn.Rows.Add(dr);
            dr = dtReturn.NewRow();
            dr["ID"] = "1EXXYYZZ";
            dr["NAME_CN"] = "合闸";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = "1FXXYYZZ";
            dr["NAME_CN"] = "总功率因数超下限";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        /// <summary>
        /// 用来返回根节点、二级节点下的子节点信息。
        /// </summary>
        // 用来返回根节点、二级节点下的子节点信息。
        private System.Data.DataTable GetChildData_02(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strTemp = "";
            // An ID matching no case still produces all eleven rows, only with an empty type
            // label.
            switch (ID)
            {
                case "10XXYYZZ":
                    strTemp = "失压";
                    break;
                case "11XXYYZZ":
                    strTemp = "欠压";
                    break;
                case "12XXYYZZ":
                    strTemp = "过压";
                    break;
                case "13XXYYZZ":
                    strTemp = "断相";
                    break;
                case "14XXYYZZ":
                    strTemp = "电压逆相序";
                    break;
                case "15XXYYZZ":
                    strTemp = "电流逆相序";
                    break;
                case "16XXYYZZ":
                    strTemp = "电压不平衡";
                    break;
                case "17XXYYZZ":
                    strTemp = "断相电流不平衡";
                    break;
                case "18XXYYZZ":
                    strTemp = "失流";
                    break;
                case "19XXYYZZ":
                    strTemp = "过流";
                    break;
                case "1AXXYYZZ":
                    strTemp = "断流";
                    break;
                case "1BXXYYZZ":
                    strTemp = "潮流反向";
                    break;
                case "1CXXYYZZ":
                    strTemp = "过载";
                    break;
                case "1DXXYYZZ":
                    strTemp = "跳闸";
                    break;
                case "1EXXYYZZ":
                    strTemp = "合闸";
                    break;
                case "1FXXYYZZ":
                    strTemp = "总功率因数超下限";
                    break;
            }
            dr = dtReturn.NewRow();
            // Keeps the first six characters and replaces the ZZ field. For example, 12XXYYZZ
            // gives the totals node 12XXYY00, followed by 12XXYY01 to 12XXYY0A.
            dr["ID"] = ID.Substring(0, 6) + "00";
            dr["NAME_CN"] = strTemp + "基本信息";
            dtReturn.Rows.Add(dr);

            // Ten record slots follow the totals node.
            for (int i = 0; i < 10; i++)
            {
                int n = i + 1;
                string strShangci = "";
                // Slot ten is written 0A; PadLeft would give 10 here, so n is special-cased.
                if (n == 10)
                    strShangci = "0A";
                else
                    strShangci = n.ToString().PadLeft(2, '0');

                dr = dtReturn.NewRow();
                dr["ID"] = ID.Substring(0, 6) + strShangci;
                // The display count uses n itself, so slot 0A is shown as the tenth record.
                dr["NAME_CN"] = "(上" + n.ToString() + "次)" + strTemp + "记录";
                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }

        /// <summary>
        /// 用来返回根节点、三级节点下的子节点信息。
        /// </summary>
        // 用来返回根节点、三级节点下的子节点信息。
        private System.Data.DataTable GetChildData_03(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;

            // Characters 6-7 of a slot-level node: 00 is the totals node from GetChildData_02, and
            // 01 to 0A are the numbered records.
            if (ID.Substring(6, 2) == "00")
                dtReturn = GetChildData_03_BaseInfo(ID);
            else
                dtReturn = GetChildData_03_Details(ID);

            return dtReturn;
        }

        // 用来返回根节点、三级节点下的子节点信息。
        // 当节点为三级节点YYZZ=00（基本信息）时调用，按数据类型分别处理
        private System.Data.DataTable GetChildData_03_BaseInfo(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strPrefix = ID.Substring(0, 2);
            // Mirrors the type split of GetSingleNodeByID_BaseInfo, so the IDs listed here are the
            // ones those builders can describe. Types 10-13, 18-1C and any unlisted prefix go to
            // the default.
            switch (strPrefix)
            {
                //if 跳闸、合闸次数的情况
                case "1D":
                case "1E":
                    dtReturn = GetChildData_03_BaseInfo_Type03(ID);
                    break;
                //elseif 错相序、电压不平衡、电流不平衡、总功率因数超下限的情况
                case "14":
                case "15":
                case "16":
                case "17":
                case "1F":
                    dtReturn = GetChildData_03_BaseInfo_Type02(ID);
                    break;
                //else 失压、欠压、过压、断相、失流、过流、断流、潮流反向、过载的情况
                default:
                    dtReturn = GetChildData_03_BaseInfo_Type01(ID);
                    break;
            }
            return dtReturn;
        }

        // 用来返回根节点、三级节点下的子节点信息。
        // 当节点为类型10 - 13,18 -1C即失压、欠压、过压、断相
        // 失流、过流、断流、潮流反向、过载时调用
        private DataTable GetChildData_03_BaseInfo_Type01(string ID)
        {
            // Lists the leaf IDs under the totals node of a phase-aware type, three phases times
            // count and time, plus four extra rows for type 10.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            string strPrefix = ID.Substring(0, 2);

            // The whole ID is matched, so only the exact totals-node form such as 13XXYY00 gets a
            // label, while strPrefix still comes from the first two characters.
            switch (ID)
            {
                case "10XXYY00":
                    strType = "失压";
                    break;
                case "11XXYY00":
                    strType = "欠压";
                    break;
                case "12XXYY00":
                    strType = "过压";
                    break;
                case "13XXYY00":
                    strType = "断相";
                    break;
                case "18XXYY00":
                    strType = "失流";
                    break;
                case "19XXYY00":
                    strType = "过流";
                    break;
                case "1AXXYY00":
                    strType = "断流";
                    break;
                case "1BXXYY00":
                    strType = "潮流反向";
                    break;
                case "1CXXYY00":
                    strType = "过载";
                    break;
            }

            // Only type 10 carries the four overall rows with IDs beginning 1000.
            // GetSingleNodeByID recognises them by 00 in characters 4-5 or by exact match.
            if (ID == "10XXYY00")
            {
                dr = dtReturn.NewRow();
                dr["ID"] = "10000001";
                dr["NAME_CN"] = strType + "总次数";
                dr["FORMAT"] = "XXXXXX";
                dr["UNIT"] = "次";
                dr["LENGTH"] = "3";
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = "10000002";
                dr["NAME_CN"] = strType + "总累计时间";
                dr["FORMAT"] = "XXXXXX";
                dr["UNIT"] = "分";
                dr["LENGTH"] = "3";
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = "10000101";
                dr["NAME_CN"] = "最近1次" + strType + "发生时刻";
                dr["FORMAT"] = "YYMMDDhhmmss";
                dr["UNIT"] = "";
                dr["LENGTH"] = "6";
                dtReturn.Rows.Add(dr);

                dr = dtReturn.NewRow();
                dr["ID"] = "10000201";
                dr["NAME_CN"] = "最近1次" + strType + "结束时刻";
                dr["FORMAT"] = "YYMMDDhhmmss";
                dr["UNIT"] = "";
                dr["LENGTH"] = "6";
                dtReturn.Rows.Add(dr);
            }
            // The format, unit and length set here show in the child list only.
            // GetNodeListDetailsByID rebuilds each leaf through GetSingleNodeByID_BaseInfo_Type01,
            // so both places must change together.
            dr = dtReturn.NewRow();
            // Per-phase IDs put the phase in characters 2-3 and 00 in 4-5, then 01 for count or 02
            // for time; for prefix 13 the first row is 13010001.
            dr["ID"] = strPrefix + "010001";
            dr["NAME_CN"] = "A相" + strType + "总次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "010002";
            dr["NAME_CN"] = "A相" + strType + "总累计时间";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "分";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "020001";
            dr["NAME_CN"] = "B相" + strType + "总次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "020002";
            dr["NAME_CN"] = "B相" + strType + "总累计时间";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "分";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "030001";
            dr["NAME_CN"] = "C相" + strType + "总次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "030002";
            dr["NAME_CN"] = "C相" + strType + "总累计时间";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "分";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        // 用来返回根节点、三级节点下的子节点信息。
        // 当节点为错相序、电压不平衡、电流不平衡、总功率因数超下限时调用
        private System.Data.DataTable GetChildData_03_BaseInfo_Type02(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            string strPrefix = ID.Substring(0, 2);
            switch (ID)
            {
                case "14XXYY00":
                    strType = "电压逆相序";
                    break;
                case "15XXYY00":
                    strType = "电流逆相序";
                    break;
                case "16XXYY00":
                    strType = "电压不平衡";
                    break;
                case "17XXYY00":
                    strType = "电流不平衡";
                    break;
                case "1FXXYY00":
                    strType = "总功率因数超下限";
                    break;
            }
            dr = dtReturn.NewRow();
            // There is no phase split: the IDs are prefix, then 0000, then 01 or 02, for example
            // 16000002 for the cumulative time.
            dr["ID"] = strPrefix + "000001";
            dr["NAME_CN"] = strType + "总次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            dr = dtReturn.NewRow();
            dr["ID"] = strPrefix + "000002";
            dr["NAME_CN"] = strType + "总累计时间";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "分";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        // 用来返回根节点、三级节点下的子节点信息。
        // 当节点为跳闸、合闸次数时调用
        private System.Data.DataTable GetChildData_03_BaseInfo_Type03(string ID)
        {
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strType = "";
            string strPrefix = ID.Substring(0, 2);
            switch (ID)
            {
                case "1DXXYY00":
                    strType = "跳闸";
                    break;
                case "1EXXYY00":
                    strType = "合闸";
                    break;
            }
            dr = dtReturn.NewRow();
            // A single count row such as 1E000001, which GetSingleNodeByID routes back to the
            // Type03 builder.
            dr["ID"] = strPrefix + "000001";
            dr["NAME_CN"] = strType + "次数";
            dr["FORMAT"] = "XXXXXX";
            dr["UNIT"] = "次";
            dr["LENGTH"] = "3";
            dtReturn.Rows.Add(dr);

            return dtReturn;
        }

        // 用来返回根节点、三级节点下的子节点信息。
        // 当节点为三级节点YYZZ=01 - 0A时调用
        private System.Data.DataTable GetChildData_03_Details(string ID)
        {
            // Expands a record-slot node 01-0A. Phase-aware types get three phase nodes, and
            // phase-less types go straight to their item rows.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            string strPhase = "";
            string strType = "";
            string strPrefix = ID.Substring(0, 2);
            string strF2 = ID.Substring(6, 2);
            // intTemp is the slot from characters 6-7, shown as the record count in each name.
            int intTemp = CommClass.GetIntFromString(strF2);
            // Phase sequence, imbalance, trip, close and power factor records have no phase, so
            // the phase level is skipped and the readings are listed directly.
            if ((strPrefix == "14") || (strPrefix == "15")
                || (strPrefix == "16") || (strPrefix == "17")
                || (strPrefix == "1D")
                || (strPrefix == "1E")
                || (strPrefix == "1F"))
            {
                // Rewrites the wildcard ID so characters 2-3 become 00, then lists items directly.
                // For example, 15XXYY04 becomes 1500YY04, and GetChildData_04 yields 15000104,
                // 15000204 and so on.
                ID = strPrefix + "00" + ID.Substring(4, 4);
                dtReturn = GetChildData_04(ID);
            }
            else
            {
                for (int i = 0; i < 3; i++)
                {
                    // GetPhase takes the loop index 0-2, while the ID written below uses the index
                    // plus one, so phase A is 01.
                    strPhase = GetPhase(i);
                    strType = GetDataTypeByID(ID);
                    dr = dtReturn.NewRow();
                    // For example, 11XXYY05 yields 1101YY05, 1102YY05 and 1103YY05.
                    // GetChildItemByParentID sends these to GetChildData_04 because characters 4-5
                    // are YY.
                    dr["ID"] = strPrefix + (i + 1).ToString().PadLeft(2, '0') + "YY" + strF2;
                    dr["NAME_CN"] = "(上" + intTemp.ToString() + "次)" +
                        strPhase + strType + "记录";
                    dtReturn.Rows.Add(dr);
                }
            }

            return dtReturn;
        }

        /// <summary>
        /// 用来返回根节点、四级节点下的子节点信息。
        /// </summary>
        // 用来返回根节点、四级节点下的子节点信息。
        private System.Data.DataTable GetChildData_04(string ID)
        {
            // Turns a phase or item node into one leaf row per entry of the type's table,
            // including the final FF block entry, whose empty fields leave FORMAT, LENGTH and UNIT
            // empty.
            System.Data.DataTable dtReturn = CommClass.CreateTable();
            System.Data.DataRow dr = null;
            // An unknown type gives an empty string, which splits into one empty entry, and the
            // Substring call below then throws.
            string strData = GetStrDataByID(ID);
            string strPrefix = ID.Substring(0, 2);
            string strYY = ID.Substring(2, 2);
            string strF2 = ID.Substring(6, 2);
            string[] arr1 = strData.Split(new char[] { ';' });
            for (int i = 0; i < arr1.Length; i++)
            {
                string[] arr2 = arr1[i].Split(new char[] { ',' });
                dr = dtReturn.NewRow();
                // Only characters 4-5 of the table entry are used, because type, phase and slot
                // come from the parent ID. For example, parent 1102YY05 with entry 10010A01 gives
                // 11020A05.
                dr["ID"] = strPrefix + strYY + arr2[0].Substring(4, 2) + strF2;
                dr["FORMAT"] = arr2[1];
                dr["LENGTH"] = arr2[2];
                dr["UNIT"] = arr2[3];
                // The name prefix comes from the parent ID; characters 2-3 of 00 add no phase
                // label, so phase-less types read as slot count plus type.
                dr["NAME_CN"] = "(上" + CommClass.GetIntFromString(strF2).ToString() + "次)"
                         + GetPhaseByID(ID) + GetDataTypeByID(ID) + arr2[4];
                dtReturn.Rows.Add(dr);
            }
            return dtReturn;
        }

        #endregion

        // 返回相别字符串
        // 参数：
        //      n - 0为A，1为B，2为C
        private string GetPhase(int n)
        {
            // Any index outside 0-2 gives an empty string.
            string strReturn = "";
            switch (n)
            {
                case 0:
                    strReturn = "A相";
                    break;
                case 1:
                    strReturn = "B相";
                    break;
                case 2:
                    strReturn = "C相";
                    break;
            }
            return strReturn;
        }

        // 根据指定的数据项ID值，返回相别字符串
        // 参数：
        //      ID - 数据项ID值
        private string GetPhaseByID(string ID)
        {
            string strReturn = "";
            // Characters 2-3 of 01, 02 and 03 map to A, B and C. Any other value, such as 00 or
            // XX, gives an empty label, so phase-less types are named without a phase.
            string strPhase = ID.Substring(2, 2);
            switch (strPhase)
            {
                case "01":
                    strReturn = "A相";
                    break;
                case "02":
                    strReturn = "B相";
                    break;
                case "03":
                    strReturn = "C相";
                    break;
            }
            return strReturn;
        }

        // 根据指定的数据项ID值，返回数据类型字符串
        // 参数：
        //      ID - 数据项ID值
        private string GetDataTypeByID(string ID)
        {
            string strType = "";
            // This switch labels all sixteen types, unlike the partial switches inside the Type
            // builders; an unknown prefix gives an empty string.
            switch (ID.Substring(0, 2))
            {
                case "10":
                    strType = "失压";
                    break;
                case "11":
                    strType = "欠压";
                    break;
                case "12":
                    strType = "过压";
                    break;
                case "13":
                    strType = "断相";
                    break;
                case "18":
                    strType = "失流";
                    break;
                case "19":
                    strType = "过流";
                    break;
                case "1A":
                    strType = "断流";
                    break;
                case "1B":
                    strType = "潮流反向";
                    break;
                case "1C":
                    strType = "过载";
                    break;
                case "14":
                    strType = "电压逆相序";
                    break;
                case "15":
                    strType = "电流逆相序";
                    break;
                case "16":
                    strType = "电压不平衡";
                    break;
                case "17":
                    strType = "电流不平衡";
                    break;
                case "1F":
                    strType = "总功率因数超下限";
                    break;
                case "1D":
                    strType = "跳闸";
                    break;
                case "1E":
                    strType = "合闸";
                    break;
            }
            return strType;
        }

        // 根据指定的数据项ID值，在不同的字符串常量里找到对应的数据项值
        // 参数：
        //      ID - 数据项ID值
        private string GetStrDataByID(string ID)
        {
            string strReturn = "";
            // Picks the item table each type shares. 10-13 use strShiYa; 14, 15, 1B and 1C use
            // strDianYaNiXiangXu; 16-17, 18-1A, 1D-1E and 1F each have their own. An unknown
            // prefix gives an empty string.
            switch (ID.Substring(0, 2))
            {
                case "10":
                case "11":
                case "12":
                case "13":
                    strReturn = strShiYa;
                    break;
                case "14":
                case "15":
                case "1B":
                case "1C":
                    strReturn = strDianYaNiXiangXu;
                    break;
                case "16":
                case "17":
                    strReturn = strDianYaBuPingHeng;
                    break;
                case "18":
                case "19":
                case "1A":
                    strReturn = strShiLiu;
                    break;
                case "1D":
                case "1E":
                    strReturn = strTiaoZha;
                    break;
                case "1F":
                    strReturn = strZongGongLvYinShu;
                    break;
            }
            return strReturn;
        }

        // 根据指定的数据项ID值，返回不同数据项的前四位
        // 参数：
        //      ID - 数据项ID值
        private string GetPrefix2ByID(string ID)
        {
            string strReturn = "";
            // Returns the first four characters of the entries in the table GetStrDataByID picks
            // for the same type, so the two switches must list the same groups.
            // GetSingleNodeByID_Details joins this with an item number and 01 to find an entry.
            switch (ID.Substring(0, 2))
            {
                case "10":
                case "11":
                case "12":
                case "13":
                    strReturn = "1001";
                    break;
                case "14":
                case "15":
                case "1B":
                case "1C":
                    strReturn = "1400";
                    break;
                case "16":
                case "17":
                    strReturn = "1600";
                    break;
                case "18":
                case "19":
                case "1A":
                    strReturn = "1801";
                    break;
                case "1D":
                case "1E":
                    strReturn = "1D00";
                    break;
                case "1F":
                    strReturn = "1F00";
                    break;
            }
            return strReturn;
        }

        // 字符串常量：数据项ID,格式,长度,单位,名称
        // 失压数据（10010101 - 10013501）
        string strShiYa = "10010101,YYMMDDhhmmss,6,,发生时刻;"
                            + "10010201,XXXXXX.XX,4,kWh,发生时刻正向有功总电能;"
                            + "10010301,XXXXXX.XX,4,kWh,发生时刻反向有功总电能;"
                            + "10010401,XXXXXX.XX,4,kvarh,发生时刻组合无功1总电能;"
                            + "10010501,XXXXXX.XX,4,kvarh,发生时刻组合无功2总电能;"
                            + "10010601,XXXXXX.XX,4,kWh,发生时刻A相正向有功电能;"
                            + "10010701,XXXXXX.XX,4,kWh,发生时刻A相反向有功电能;"
                            + "10010801,XXXXXX.XX,4,kvarh,发生时刻A相组合无功1电能;"
                            + "10010901,XXXXXX.XX,4,Kvarh,发生时刻A相组合无功2电能;"
                            + "10010A01,XXX.X,2,V,发生时刻A相电压;"
                            + "10010B01,XXX.XXX,3,A,发生时刻A相电流;"
                            + "10010C01,XX.XXXX,3,kW,发生时刻A相有功功率;"
                            + "10010D01,XX.XXXX,3,kvar,发生时刻A相无功功率;"
                            + "10010E01,X.XXX,2,,发生时刻A相功率因数;"
                            + "10010F01,XXXXXX.XX,4,kWh,发生时刻B相正向有功电能;"
                            + "10011001,XXXXXX.XX,4,kWh,发生时刻B相反向有功电能;"
                            + "10011101,XXXXXX.XX,4,kvarh,发生时刻B相组合无功1电能;"
                            + "10011201,XXXXXX.XX,4,kvarh,发生时刻B相组合无功2电能;"
                            + "10011301,XXX.X,2,V,发生时刻B相电压;"
                            + "10011401,XXX.XXX,3,A,发生时刻B相电流;"
                            + "10011501,XX.XXXX,3,kW,发生时刻B相有功功率;"
                            + "10011601,XX.XXXX,3,kvar,发生时刻B相无功功率;"
                            + "10011701,X.XXX,2,,发生时刻B相功率因数;"
                            + "10011801,XXXXXX.XX,4,kWh,发生时刻C相正向有功电能;"
                            + "10011901,XXXXXX.XX,4,kWh,发生时刻C相反向有功电能;"
                            + "10011A01,XXXXXX.XX,4,kvarh,发生时刻C相组合无功1电能;"
                            + "10011B01,XXXXXX.XX,4,Kvarh,发生时刻C相组合无功2电能;"
                            + "10011C01,XXX.X,2,V,发生时刻C相电压;"
                            + "10011D01,XXX.XXX,3,A,发生时刻C相电流;"
                            + "10011E01,XX.XXXX,3,kW,发生时刻C相有功功率;"
                            + "10011F01,XX.XXXX,3,kvar,发生时刻C相无功功率;"
                            + "10012001,X.XXX,2,,发生时刻C相功率因数;"
                            + "10012101,XXXXXX.XX,4,Ah,期间总安时数;"
                            + "10012201,XXXXXX.XX,4,Ah,期间A相安时数;"
                            + "10012301,XXXXXX.XX,4,Ah,期间B相安时数;"
                            + "10012401,XXXXXX.XX,4,Ah,期间C相安时数;"
                            + "10012501,YYMMDDhhmmss,6,,结束时刻;"
                            + "10012601,XXXXXX.XX,4,kWh,结束时刻正向有功总电能;"
                            + "10012701,XXXXXX.XX,4,kWh,结束时刻反向有功总电能;"
                            + "10012801,XXXXXX.XX,4,kvarh,结束时刻组合无功1总电能;"
                            + "10012901,XXXXXX.XX,4,kvarh,结束时刻组合无功2总电能;"
                            + "10012A01,XXXXXX.XX,4,kWh,结束时刻A相正向有功电能;"
                            + "10012B01,XXXXXX.XX,4,kWh,结束时刻A相反向有功电能;"
                            + "10012C01,XXXXXX.XX,4,kvarh,结束时刻A相组合无功1电能;"
                            + "10012D01,XXXXXX.XX,4,kvarh,结束时刻A相组合无功2电能;"
                            + "10012E01,XXXXXX.XX,4,kWh,结束时刻B相正向有功电能;"
                            + "10012F01,XXXXXX.XX,4,kWh,结束时刻B相反向有功电能;"
                            + "10013001,XXXXXX.XX,4,kvarh,结束时刻B相组合无功1电能;"
                            + "10013101,XXXXXX.XX,4,kvarh,结束时刻B相组合无功2电能;"
                            + "10013201,XXXXXX.XX,4,kWh,结束时刻C相正向有功电能;"
                            + "10013301,XXXXXX.XX,4,kWh,结束时刻C相反向有功电能;"
                            + "10013401,XXXXXX.XX,4,kvarh,结束时刻C相组合无功1电能;"
                            + "10013501,XXXXXX.XX,4,kvarh,结束时刻C相组合无功2电能;"
                            + "1001FF01,,,,数据块";

        // 电压逆相序数据（14000101 - 14002201）
        string strDianYaNiXiangXu = "14000101,YYMMDDhhmmss,6,,发生时刻;"
                            + "14000201,XXXXXX.XX,4,kWh,发生时刻正向有功总电能;"
                            + "14000301,XXXXXX.XX,4,kWh,发生时刻反向有功总电能;"
                            + "14000401,XXXXXX.XX,4,kvarh,发生时刻组合无功1总电能;"
                            + "14000501,XXXXXX.XX,4,kvarh,发生时刻组合无功2总电能;"
                            + "14000601,XXXXXX.XX,4,kWh,发生时刻A相正向有功电能;"
                            + "14000701,XXXXXX.XX,4,kWh,发生时刻A相反向有功电能;"
                            + "14000801,XXXXXX.XX,4,kvarh,发生时刻A相组合无功1电能;"
                            + "14000901,XXXXXX.XX,4,kvarh,发生时刻A相组合无功2电能;"
                            + "14000A01,XXXXXX.XX,4,kWh,发生时刻B相正向有功电能;"
                            + "14000B01,XXXXXX.XX,4,kWh,发生时刻B相反向有功电能;"
                            + "14000C01,XXXXXX.XX,4,kvarh,发生时刻B相组合无功1电能;"
                            + "14000D01,XXXXXX.XX,4,kvarh,发生时刻B相组合无功2电能;"
                            + "14000E01,XXXXXX.XX,4,kWh,发生时刻C相正向有功电能;"
                            + "14000F01,XXXXXX.XX,4,kWh,发生时刻C相反向有功电能;"
                            + "14001001,XXXXXX.XX,4,kvarh,发生时刻C相组合无功1电能;"
                            + "14001101,XXXXXX.XX,4,kvarh,发生时刻C相组合无功2电能;"
                            + "14001201,YYMMDDhhmmss,6,,结束时刻;"
                            + "14001301,XXXXXX.XX,4,kWh,结束时刻正向有功总电能;"
                            + "14001401,XXXXXX.XX,4,kWh,结束时刻反向有功总电能;"
                            + "14001501,XXXXXX.XX,4,kvarh,结束时刻组合无功1总电能;"
                            + "14001601,XXXXXX.XX,4,kvarh,结束时刻组合无功2总电能;"
                            + "14001701,XXXXXX.XX,4,kWh,结束时刻A相正向有功电能;"
                            + "14001801,XXXXXX.XX,4,kWh,结束时刻A相反向有功电能;"
                            + "14001901,XXXXXX.XX,4,kvarh,结束时刻A相组合无功1电能;"
                            + "14001A01,XXXXXX.XX,4,kvarh,结束时刻A相组合无功2电能;"
                            + "14001B01,XXXXXX.XX,4,kWh,结束时刻B相正向有功电能;"
                            + "14001C01,XXXXXX.XX,4,kWh,结束时刻B相反向有功电能;"
                            + "14001D01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功1电能;"
                            + "14001E01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功2电能;"
                            + "14001F01,XXXXXX.XX,4,kWh,结束时刻C相正向有功电能;"
                            + "14002001,XXXXXX.XX,4,kWh,结束时刻C相反向有功电能;"
                            + "14002101,XXXXXX.XX,4,kvarh,结束时刻C相组合无功1电能;"
                            + "14002201,XXXXXX.XX,4,kvarh,结束时刻C相组合无功2电能;"
                            + "1400FF01,,,,数据块";

        // 电压不平衡数据（16000101 - 16002301）
        string strDianYaBuPingHeng = "16000101,YYMMDDhhmmss,6,,发生时刻;"
                            + "16000201,XXXXXX.XX,4,kWh,发生时刻正向有功总电能;"
                            + "16000301,XXXXXX.XX,4,kWh,发生时刻反向有功总电能;"
                            + "16000401,XXXXXX.XX,4,kvarh,发生时刻组合无功1总电能;"
                            + "16000501,XXXXXX.XX,4,kvarh,发生时刻组合无功2总电能;"
                            + "16000601,XXXXXX.XX,4,kWh,发生时刻A相正向有功电能;"
                            + "16000701,XXXXXX.XX,4,kWh,发生时刻A相反向有功电能;"
                            + "16000801,XXXXXX.XX,4,kvarh,发生时刻A相组合无功1电能;"
                            + "16000901,XXXXXX.XX,4,kvarh,发生时刻A相组合无功2电能;"
                            + "16000A01,XXXXXX.XX,4,kWh,发生时刻B相正向有功电能;"
                            + "16000B01,XXXXXX.XX,4,kWh,发生时刻B相反向有功电能;"
                            + "16000C01,XXXXXX.XX,4,kvarh,发生时刻B相组合无功1电能;"
                            + "16000D01,XXXXXX.XX,4,kvarh,发生时刻B相组合无功2电能;"
                            + "16000E01,XXXXXX.XX,4,kWh,发生时刻C相正向有功电能;"
                            + "16000F01,XXXXXX.XX,4,kWh,发生时刻C相反向有功电能;"
                            + "16001001,XXXXXX.XX,4,kvarh,发生时刻C相组合无功1电能;"
                            + "16001101,XXXXXX.XX,4,Kvarh,发生时刻C相组合无功2电能;"
                            + "16001201,XXXX.XX,3,%,最大不平衡率;"
                            + "16001301,YYMMDDhhmmss,6,,结束时刻;"
                            + "16001401,XXXXXX.XX,4,kWh,结束时刻正向有功总电能;"
                            + "16001501,XXXXXX.XX,4,kWh,结束时刻反向有功总电能;"
                            + "16001601,XXXXXX.XX,4,kvarh,结束时刻组合无功1总电能;"
                            + "16001701,XXXXXX.XX,4,kvarh,结束时刻组合无功2总电能;"
                            + "16001801,XXXXXX.XX,4,kWh,结束时刻A相正向有功电能;"
                            + "16001901,XXXXXX.XX,4,kWh,结束时刻A相反向有功电能;"
                            + "16001A01,XXXXXX.XX,4,kvarh,结束时刻A相组合无功1电能;"
                            + "16001B01,XXXXXX.XX,4,kvarh,结束时刻A相组合无功2电能;"
                            + "16001C01,XXXXXX.XX,4,kWh,结束时刻B相正向有功电能;"
                            + "16001D01,XXXXXX.XX,4,kWh,结束时刻B相反向有功电能;"
                            + "16001E01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功1电能;"
                            + "16001F01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功2电能;"
                            + "16002001,XXXXXX.XX,4,kWh,结束时刻C相正向有功电能;"
                            + "16002101,XXXXXX.XX,4,kWh,结束时刻C相反向有功电能;"
                            + "16002201,XXXXXX.XX,4,kvarh,结束时刻C相组合无功1电能;"
                            + "16002301,XXXXXX.XX,4,kvarh,结束时刻C相组合无功2电能;"
                            + "1600FF01,,,,数据块";

        // 失流数据（18010101 - 18013101）
        string strShiLiu = "18010101,YYMMDDhhmmss,6,,发生时刻;"
                            + "18010201,XXXXXX.XX,4,kWh,发生时刻正向有功总电能;"
                            + "18010301,XXXXXX.XX,4,kWh,发生时刻反向有功总电能;"
                            + "18010401,XXXXXX.XX,4,kvarh,发生时刻组合无功1总电能;"
                            + "18010501,XXXXXX.XX,4,kvarh,发生时刻组合无功2总电能;"
                            + "18010601,XXXXXX.XX,4,kWh,发生时刻A相正向有功电能;"
                            + "18010701,XXXXXX.XX,4,kWh,发生时刻A相反向有功电能;"
                            + "18010801,XXXXXX.XX,4,kvarh,发生时刻A相组合无功1电能;"
                            + "18010901,XXXXXX.XX,4,Kvarh,发生时刻A相组合无功2电能;"
                            + "18010A01,XXX.X,2,V,发生时刻A相电压;"
                            + "18010B01,XXX.XXX,3,A,发生时刻A相电流;"
                            + "18010C01,XX.XXXX,3,kW,发生时刻A相有功功率;"
                            + "18010D01,XX.XXXX,3,kvar,发生时刻A相无功功率;"
                            + "18010E01,X.XXX,2,,发生时刻A相功率因数;"
                            + "18010F01,XXXXXX.XX,4,kWh,发生时刻B相正向有功电能;"
                            + "18011001,XXXXXX.XX,4,kWh,发生时刻B相反向有功电能;"
                            + "18011101,XXXXXX.XX,4,kvarh,发生时刻B相组合无功1电能;"
                            + "18011201,XXXXXX.XX,4,kvarh,发生时刻B相组合无功2电能;"
                            + "18011301,XXX.X,2,V,发生时刻B相电压;"
                            + "18011401,XXX.XXX,3,A,发生时刻B相电流;"
                            + "18011501,XX.XXXX,3,kW,发生时刻B相有功功率;"
                            + "18011601,XX.XXXX,3,kvar,发生时刻B相无功功率;"
                            + "18011701,X.XXX,2,,发生时刻B相功率因数;"
                            + "18011801,XXXXXX.XX,4,kWh,发生时刻C相正向有功电能;"
                            + "18011901,XXXXXX.XX,4,kWh,发生时刻C相反向有功电能;"
                            + "18011A01,XXXXXX.XX,4,kvarh,发生时刻C相组合无功1电能;"
                            + "18011B01,XXXXXX.XX,4,Kvarh,发生时刻C相组合无功2电能;"
                            + "18011C01,XXX.X,2,V,发生时刻C相电压;"
                            + "18011D01,XXX.XXX,3,A,发生时刻C相电流;"
                            + "18011E01,XX.XXXX,3,kW,发生时刻C相有功功率;"
                            + "18011F01,XX.XXXX,3,kvar,发生时刻C相无功功率;"
                            + "18012001,X.XXX,2,,发生时刻C相功率因数;"
                            + "18012101,YYMMDDhhmmss,6,,结束时刻;"
                            + "18012201,XXXXXX.XX,4,kWh,结束时刻正向有功总电能;"
                            + "18012301,XXXXXX.XX,4,kWh,结束时刻反向有功总电能;"
                            + "18012401,XXXXXX.XX,4,kvarh,结束时刻组合无功1总电能;"
                            + "18012501,XXXXXX.XX,4,kvarh,结束时刻组合无功2总电能;"
                            + "18012601,XXXXXX.XX,4,kWh,结束时刻A相正向有功电能;"
                            + "18012701,XXXXXX.XX,4,kWh,结束时刻A相反向有功电能;"
                            + "18012801,XXXXXX.XX,4,kvarh,结束时刻A相组合无功1电能;"
                            + "18012901,XXXXXX.XX,4,kvarh,结束时刻A相组合无功2电能;"
                            + "18012A01,XXXXXX.XX,4,kWh,结束时刻B相正向有功电能;"
                            + "18012B01,XXXXXX.XX,4,kWh,结束时刻B相反向有功电能;"
                            + "18012C01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功1电能;"
                            + "18012D01,XXXXXX.XX,4,kvarh,结束时刻B相组合无功2电能;"
                            + "18012E01,XXXXXX.XX,4,kWh,结束时刻C相正向有功电能;"
                            + "18012F01,XXXXXX.XX,4,kWh,结束时刻C相反向有功电能;"
                            + "18013001,XXXXXX.XX,4,kvarh,结束时刻C相组合无功1电能;"
                            + "18013101,XXXXXX.XX,4,kvarh,结束时刻C相组合无功2电能;"
                            + "1801FF01,,,,数据块";

        // 跳闸数据（1D000101 - 1D000801）
        string strTiaoZha = "1D000101,YYMMDDhhmmss,6,,发生时刻;"
                            + "1D000201,C0C1C2C3,4,,操作者代码;"
                            + "1D000301,XXXXXX.XX,4,kWh,时正向有功总电能;"
                            + "1D000401,XXXXXX.XX,4,kWh,时反向有功总电能;"
                            + "1D000501,XXXXXX.XX,4,kvarh,时第一象限无功总电能;"
                            + "1D000601,XXXXXX.XX,4,kvarh,时第二象限无功总电能;"
                            + "1D000701,XXXXXX.XX,4,kvarh,时第三象限无功总电能;"
                            + "1D000801,XXXXXX.XX,4,kvarh,时第四象限无功总电能;"
                            + "1D00FF01,,,,记录数据块";

        // 总功率因数超下限（1F000101 - 1F000A01）
        string strZongGongLvYinShu = "1F000101,YYMMDDhhmmss,6,,发生时刻;"
                            + "1F000201,XXXXXX.XX,4,kWh,发生时刻正向有功总电能;"
                            + "1F000301,XXXXXX.XX,4,kWh,发生时刻反向有功总电能;"
                            + "1F000401,XXXXXX.XX,4,kvarh,发生时刻组合无功1总电能;"
                            + "1F000501,XXXXXX.XX,4,kvarh,发生时刻组合无功2总电能;"
                            + "1F000601,YYMMDDhhmmss,6,,结束时刻;"
                            + "1F000701,XXXXXX.XX,4,kWh,结束时刻正向有功总电能;"
                            + "1F000801,XXXXXX.XX,4,kWh,结束时刻反向有功总电能;"
                            + "1F000901,XXXXXX.XX,4,kvarh,结束时刻组合无功1总电能;"
                            + "1F000A01,XXXXXX.XX,4,kvarh,结束时刻组合无功2总电能;"
                            + "1F00FF01,,,,数据块";

    }
}
