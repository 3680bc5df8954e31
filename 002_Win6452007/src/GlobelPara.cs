/*
 * Holds application-wide settings as static fields and builds a tree of data-item nodes from XML
 * configuration. InitData reads the data-item table and the node table from the startup folder,
 * then splits the node rows into seven tables by the first two characters of each node ID.
 * GetNodeByParentID later picks one of those tables from the first two characters of a tree node's
 * ID and adds as children the rows whose parent column matches. InitData must run before any tree
 * expansion, or the lookups scan only the empty tables the field initialisers create. The settings
 * structs expose static fields only, so the whole program reads and writes the same values.
 */
using System.Data;
using System.Windows.Forms;
using System.IO.Ports;
using System.IO;

namespace Win645_2007
{
    /// <summary>
    /// Shared counts and tables: TariffyCount and DayCount set how many tariff and settlement-day
    /// children DataItem00 generates, and InitData replaces both DataTable fields with tables read
    /// from XML.
    /// </summary>
    public static class GlobelPara
    {
        //费率
        public static int TariffyCount = 4;
        //日结算日
        public static int DayCount = 12;
        //节假日数量
        public static int HolidayCount = 254;
        //显示屏数据项数量
        public static int ScreenShowCount = 254;
        //事件记录总次数
        public static int RecordCount = 10;
        //计量月个数
        public static int MonthCount = 12;
        //时区数n
        public static int TimeTableCount = 8;
        //时段表数量
        public static int TimeZoneTableCount = 14;
        //公共假日数量
        public static int PubHoliDayCount = 10;
        //正向冻结年月日时数据块组数
        public static int ZhengDianFrozenDay = 10;
        //数据项
        public static DataTable DataItemTable = new DataTable();
        //数据项配置
        public static DataTable DataItemConfig = new DataTable();  
        //是否重新加载
        public static bool IsReload = false;
        //是否显示安检菜单
        public static int IsShowProduceModel = 1;
    }

    /// <summary>
    /// Only static fields, so the values live on the type and no instance of the struct carries any
    /// of them; MeterAddress starts as twelve 'A' characters.
    /// </summary>
    public struct MeterPara
    {
        /// <summary>
        /// 通讯地址
        /// </summary>
        public static string MeterAddress = new string('A', 12);

        /// <summary>
        /// 安全认证类型
        /// </summary>
        public static int PWDType = 0;

        /// <summary>
        /// 密码
        /// </summary>
        public static string PWD = "000000";

        /// <summary>
        /// 操作者
        /// </summary>
        public static string OperCode = "00000000";
    }

    /// <summary>
    /// Static link settings shared by the whole program; the serial fields use the System.IO.Ports
    /// StopBits and Parity types, and the defaults give 8 data bits, even parity and one stop bit
    /// at 1200 baud.
    /// </summary>
    public struct ComPortConfig
    {
        //通信方式：1 串口，2 网络
        public static int Choice = 0;

        /// <summary>
        /// 端口名称
        /// </summary>
        public static string ComPortName = "Com3";

        /// <summary>
        /// 停止位
        /// </summary>
        public static StopBits CStopBits = StopBits.One;

        /// <summary>
        /// 奇偶校验
        /// </summary>
        public static Parity CParity = Parity.Even;

        /// <summary>
        /// 数据位
        /// </summary>
        public static int CDataBits = 8;

        /// <summary>
        /// 波特率
        /// </summary>
        public static int BaudRate = 1200;

        /// <summary>
        /// 延时
        /// </summary>
        public static int nDelay = 200;

        /// <summary>
        /// rts
        /// </summary>
        public static bool Rts = false;

        /// <summary>
        /// dtr
        /// </summary>
        public static bool Dtr = false;

        /// <summary>
        /// 默认初始端口
        /// </summary>
        public static bool IsInit = true;
        
        /// <summary>
        /// 通信等待关闭时间
        /// </summary>
        public static int WaitCloseTime = 2;

        /// <summary>
        /// IP通信 端口
        /// </summary>
        public static int IPPort = 9000;

        /// <summary>
        /// IP地址
        /// </summary>
        public static string IP = "127.0.0.1";
    }

    /// <summary>
    /// The operator name and password are static and both start as empty strings.
    /// </summary>
    public struct OperInfo
    {
        /// <summary>
        /// 操作者
        /// </summary>
        public static string Name = "";

        /// <summary>
        /// 密码
        /// </summary>
        public static string PWD = "";
    }

    /// <summary>
    /// Splits node configuration rows by the first two characters of the node ID and expands tree
    /// nodes from the matching split table.
    /// </summary>
    public static class LoadNode
    {
        /// <summary>
        /// Each table holds rows of one ID prefix: dtEnergy "00", dtDemand "01", dtInstant "02",
        /// dtEvent "03", dtPara "04", dtFroze "05", and dtKZSX every other prefix; all stay empty
        /// until InitData fills them.
        /// </summary>
        public static DataTable dtEnergy = new DataTable();
        public static DataTable dtDemand = new DataTable();
        public static DataTable dtInstant = new DataTable();
        public static DataTable dtPara = new DataTable();
        public static DataTable dtFroze = new DataTable();
        public static DataTable dtEvent = new DataTable();
        public static DataTable dtKZSX = new DataTable();

        /// <summary>
        /// Adds a child TreeNode for each row whose column 2 equals tn's node ID, taking the text
        /// and NodeName from column 1 and NodeID from column 0, and returns the whole table it
        /// searched. tn.Tag must be a NodeClass whose NodeID has at least two characters, or the
        /// cast or Substring throws.
        /// </summary>
        public static DataTable GetNodeByParentID(TreeNode tn)
        {
            //当前节点
            string currNodeID = ((NodeClass)tn.Tag).NodeID;

            DataTable dt = null;

            //数据层：电能
            if (currNodeID.Substring(0, 2) == "00")
            {
                dt = dtEnergy;
            }
            //需量
            else if (currNodeID.Substring(0, 2) == "01")
            {
                dt = dtDemand;
            }
            //变量
            else if (currNodeID.Substring(0, 2) == "02")
            {
                dt = dtInstant;
            }
            //事件
            else if (currNodeID.Substring(0, 2) == "03")
            {
                dt = dtEvent;
            }
            //参变量
            else if (currNodeID.Substring(0, 2) == "04")
            {
                dt = dtPara;
            }
            //冻结量
            else if (currNodeID.Substring(0, 2) == "05")
            {
                dt = dtFroze;
            }
            //控制
            else if (currNodeID == "FE")
            {
                // The "FE" test is reached only by IDs whose prefix matched none of the cases
                // above, and it compares the whole ID, so exactly "FE" searches the unsplit
                // configuration table while an ID such as "FE01" falls through to dtKZSX.
                dt = GlobelPara.DataItemConfig;
            }
            //扩展
            else
            {
                dt = dtKZSX;
            }

            // Rows are matched by their parent column, so a child is found only if it sits in the
            // same split table as its parent, that is, if it shares the parent's first two ID
            // characters; under "FE" every configuration row is searched.
            for (int i = 0; i < dt.Rows.Count; i++)
			{
                if (dt.Rows[i][2].ToString() == currNodeID)
                {
                    TreeNode ctn = new TreeNode();
                    ctn.Text = dt.Rows[i][1].ToString();

                    NodeClass nc = new NodeClass();
                    nc.NodeID = dt.Rows[i][0].ToString();
                    // Depth grows by one per level and also picks the image, so the tree's image
                    // list needs an entry for each depth reached.
                    nc.NodeType = ((NodeClass)tn.Tag).NodeType + 1;
                    nc.NodeName = dt.Rows[i][1].ToString();

                    ctn.Tag = nc;
                    ctn.ImageIndex = nc.NodeType;

                    tn.Nodes.Add(ctn);
                }
            }

            return dt;
        }

        /// <summary>
        /// Loads both XML files from the application's startup folder and rebuilds the split tables
        /// from scratch, so calling it again replaces earlier contents instead of appending to
        /// them.
        /// </summary>
        public static void InitData()
        {
            //初始化数据项表
            DataTable dtTemp = new DataTable();
            // Read without a prior existence check, so this file must be present;
            // DataTable.ReadXml cannot infer a schema, so the file must also carry one.
            dtTemp.ReadXml(Application.StartupPath + "\\XML_DTL645_2007.config");

            GlobelPara.DataItemTable = dtTemp;

            //初始化节点配置表
            if (File.Exists(Application.StartupPath + "\\xmlNode.config"))
            {
                DataTable dt = new DataTable();
                dt.ReadXml(Application.StartupPath + "\\xmlNode.config");
                GlobelPara.DataItemConfig = dt;

                // Clone copies only the columns, not the rows, so each split table starts empty
                // with the configuration's schema and is filled by the loop below.
                dtDemand = dt.Clone();
                dtEnergy = dt.Clone();
                dtFroze = dt.Clone();
                dtInstant = dt.Clone();
                dtPara = dt.Clone();
                dtEvent = dt.Clone();
                dtKZSX = dt.Clone();

                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DataRow dr;
                    // The prefix comes from column 0, the row's own ID, so an ID shorter than two
                    // characters makes Substring throw; only columns 0 to 2 are copied, so any
                    // later columns stay empty in the split tables.
                    switch (dt.Rows[i][0].ToString().Substring(0, 2))
                    {
                        case "00":
                            dr = dtEnergy.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtEnergy.Rows.Add(dr);
                            break;
                        case "01":
                            dr = dtDemand.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtDemand.Rows.Add(dr);
                            break;
                        case "02":
                            dr = dtInstant.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtInstant.Rows.Add(dr);
                            break;
                        case "03":
                            dr = dtEvent.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtEvent.Rows.Add(dr);
                            break;
                        case "04":
                            dr = dtPara.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtPara.Rows.Add(dr);
                            break;
                        case "05":
                            dr = dtFroze.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtFroze.Rows.Add(dr);
                            break;
                        default:
                            dr = dtKZSX.NewRow();

                            dr[0] = dt.Rows[i][0].ToString();
                            dr[1] = dt.Rows[i][1].ToString();
                            dr[2] = dt.Rows[i][2].ToString();

                            dtKZSX.Rows.Add(dr);
                            break;
                    }


                }
            }
        }
    }
}
