/*
 * Builds a per-bit editor for a status word selected by DataID and returns the edited word as hex
 * text. The caller sets DataID, and DataDescript for the label, before the form loads.
 * fmSpecialWord_Load then fills sixteen ID/Text tables, one per bit, with options chosen by that
 * ID, and binds one grid combo cell to each. While the user edits, dataGridView1_CellValueChanged
 * keeps each cell holding an option's ID rather than its text. On confirm, btnSubmit_Click joins
 * the IDs from the highest bit down into a binary string, converts it to hex in Result and closes
 * the dialog with OK, so Result has a value only after that.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace Win645_2007
{
    /// <summary>
    /// 状态字设置窗体，根据相应的状态字，选择相应的设置项
    /// </summary>
    public partial class fmSpecialWord : Form
    {
        /// <summary>
        /// 数据项标识
        /// </summary>
        private string dataID;
        /// <summary>
        /// 数据项描述
        /// </summary>
        private string dataDescript;

        /// <summary>
        /// Holds the hex text built by btnSubmit_Click. It stays null until the user confirms, so a
        /// caller should read Result only after the dialog returns OK.
        /// </summary>
        private string result;
        /// <summary>
        /// 返回修改后的数据
        /// </summary>
        public string Result
        {
            get { return result; }
        }
        /// <summary>
        /// 状态字数据项标识
        /// </summary>
        public string DataID
        {
            // Read both by fmSpecialWord_Load, to pick the bit layout, and by btnSubmit_Click, to
            // pick the hex width, so it must not change while the form is open.
            get { return dataID; }
            set { dataID = value; }
        }
        
        /// <summary>
        /// 状态字数据项描述
        /// </summary>
        public string DataDescript
        {
            // Used only to build the label text when the form loads.
            get { return dataDescript; }
            set { dataDescript = value; }
        }
        /// <summary>
        /// 定义周信息数组
        /// </summary>
        private string[] Week = { "周日", "周一", "周二", "周三", "周四", "周五", "周六" };

        /// <summary>
        /// The designer wires Load, CellValueChanged and the button's Click inside
        /// InitializeComponent, so none of the handlers below can fire before it runs.
        /// </summary>
        public fmSpecialWord()
        {
            InitializeComponent();
            // Mono makes the form's BindingContext when a drop-down cell first binds its list,
            // and that ends the grid's edit at once; it is made before any edit.
            BindingContext = new BindingContext();
        }
        /// <summary>
        /// Mono commits a drop-down cell's text rather than its ID; the chosen item's ID is put in
        /// its place, as Windows does.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // EditingControl is set only while a cell is being edited. For the combo column it is
            // a ComboBox whose SelectedValue is the ID of the chosen item.
            ComboBox cb = dataGridView1.EditingControl as ComboBox;
            // Writing Value raises CellValueChanged again. On that second pass SelectedValue
            // already equals the cell value, so the Equals test stops the handler from writing a
            // second time.
            if (cb != null && cb.SelectedValue != null && !cb.SelectedValue.Equals(dataGridView1[e.ColumnIndex, e.RowIndex].Value))
                dataGridView1[e.ColumnIndex, e.RowIndex].Value = cb.SelectedValue;
        }
        /// <summary>
        /// 将设置加入字符串
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Bits are read from the last grid row to the first, so the highest bit lands
            // leftmost, which is the order Convert.ToInt32 with base 2 expects. Example: eight
            // rows where only Bit0 is "1" give "00000001", which parses to 1.
            string strMessage = "";
            DataGridViewComboBoxCell item;
            for (int i = dataGridView1.Rows.Count-1; i >= 0; i--)
            {
                 // Column 1 is the combo column. Each cell's Value is an ID string from its table,
                 // "0" or "1", or two characters for the merged Bit1 + Bit2 row, so each row adds
                 // as many binary digits as the bits it covers.
                 item = (DataGridViewComboBoxCell)dataGridView1.Rows[i].Cells[1];
                 // After the loop, IDs starting with 040005 are formatted with X4 (at least four
                 // hex digits) and all others with X2. For example, "0000000000010010" parses to
                 // 18 and becomes "0012", while "00010010" becomes "12".
                 strMessage += item.Value.ToString();
            }
            //判断是否需要将信息转换为十六进制
            if (DataID.Substring(0, 6) == "040005")//密码权限等级
                result = Convert.ToInt32(strMessage, 2).ToString("X4");
            else
                result = Convert.ToInt32(strMessage, 2).ToString("X2");
            // Setting DialogResult on a form shown with ShowDialog closes it and hands OK back to
            // the caller, which can then read Result.
            DialogResult = DialogResult.OK;
        }
        /// <summary>
        /// 窗体加载时，处理各个状态字节的设置信息和界面相关信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmSpecialWord_Load(object sender, EventArgs e)
        {
            // DataID must be set before the form loads. With a blank ID nothing is built, the grid
            // stays empty and only a message box is shown.
            if (DataID.Trim()!="")
            {
                lblID.Text = DataID + ":" + DataDescript;
                // Sixteen tables back the drop-downs, one per possible bit position; table i feeds
                // the combo cell of grid row i, apart from the merged row handled in the grid
                // loop.
                DataTable[] dt = new DataTable[16];
                // Number of grid rows to build. It stays 16 unless an 8-bit layout below lowers it
                // to 8, so unrecognised IDs and 04000507 show 16 rows.
                int iNumber = 16;
                for (int i = 0; i < dt.Length; i++)
                {
                    dt[i] = new DataTable();
                    // Columns added without a type are string columns, so the integer IDs assigned
                    // below are stored as "0" and "1", matching the string IDs used elsewhere and
                    // the "0" default given to each cell.
                    dt[i].Columns.Add("ID");
                    dt[i].Columns.Add("Text");
                }
                // Every table starts with a single reserved option whose ID is 0, so a bit that a
                // layout leaves undefined can only be set to 0.
                for (int i = 0; i < dt.Length; i++)
                {
                    DataRow dr = dt[i].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "保留";
                    dt[i].Rows.Add(dr);
                }
                // Each branch clears only the tables of the bits it defines and refills them with
                // a 0 and a 1 option; uncleared tables keep their reserved option. Here bits 1 to
                // 5 are defined, and Bit0 and bits 6 to 15 stay reserved.
                if (DataID == "04000501")//状态字1
                {
                    iNumber = 16;
                    dt[1].Clear();
                    dt[2].Clear();
                    dt[3].Clear();
                    dt[4].Clear();
                    dt[5].Clear();
                    // One DataRow variable is reused for every option; each NewRow call gives a
                    // fresh row, which is added before the variable is reassigned.
                    DataRow dr = dt[1].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "需量积算方式(滑差)";
                    dt[1].Rows.Add(dr);
                     dr = dt[1].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "需量积算方式(区间)";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "时钟电池(正常)";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "时钟电池(欠压)";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "停电抄表电池(正常)";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "停电抄表电池(欠压)";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "正向有功功率";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "反向有功功率";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "正向无功功率";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "反向无功功率";
                    dt[5].Rows.Add(dr);
                }
                // Bits 0 to 2 and 4 to 6 get options; Bit3 and bits 7 to 15 keep the reserved
                // option.
                if (DataID == "04000502")//状态字2
                {
                    iNumber = 16;
                    dt[0].Clear();
                    dt[1].Clear();
                    dt[2].Clear();
                    dt[4].Clear();
                    dt[5].Clear();
                    dt[6].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "A相正向有功功率";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "A相反向有功功率";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "B相正向有功功率";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "B相反向有功功率";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "C相正向有功功率";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "C相反向有功功率";
                    dt[2].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "A相正向无功功率";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "A相反向无功功率";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "B相正向无功功率";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "B相反向无功功率";
                    dt[5].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "C相正向无功功率";
                    dt[6].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "C相反向无功功率";
                    dt[6].Rows.Add(dr);
                }
                // Bits 1 and 2 form one two-bit field whose three options sit in table 1. Table 2
                // keeps its reserved option but is never bound, because the grid loop merges the
                // two bits into one row.
                if (DataID == "04000503")//状态字3
                {
                    iNumber = 16;
                    dt[0].Clear();
                    dt[1].Clear();
                    dt[3].Clear();
                    dt[4].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "第一套运行时段";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "第二套运行时段";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    // Two-character IDs make the merged row add two binary digits to the string
                    // built on submit. Example: picking the "10" option gives Bit2 = 1 and Bit1 =
                    // 0.
                    dr["ID"] = "00";
                    dr["Text"] = "主电源";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "01";
                    dr["Text"] = "辅助电源";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "10";
                    dr["Text"] = "电池供电";
                    dt[1].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "禁止编程";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "允许编程";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "继电器连通";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "继电器断开";
                    dt[4].Rows.Add(dr);
                }
                // Three IDs share the same options for bits 0 to 7; bits 8 to 15 stay reserved and
                // the grid still has 16 rows.
                if (DataID == "04000504" || DataID == "04000505" || DataID == "04000506")//状态字4
                {
                    iNumber = 16;
                    for (int i = 0; i < 8; i++)
                        dt[i].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无失压故障";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生失压故障";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无欠压故障";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生欠压故障";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无过压故障";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生过压故障";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无失流故障";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生失流故障";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无过流故障";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生过流故障";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无过载故障";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生过载故障";
                    dt[5].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无潮流反向故障";
                    dt[6].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生潮流反向故障";
                    dt[6].Rows.Add(dr);
                    dr = dt[7].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无断相故障";
                    dt[7].Rows.Add(dr);
                    dr = dt[7].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生断相故障";
                    dt[7].Rows.Add(dr);
                }
                // iNumber is left at 16 here, so this word also shows 16 rows, with bits 0 to 6
                // defined and bits 7 to 15 reserved.
                if (DataID == "04000507")//状态字7
                {
                    for (int i = 0; i < 7; i++)
                        dt[i].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无电压逆向序故障";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生电压逆向序故障";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无电流逆向序故障";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生电流逆向序故障";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无电压不平衡故障";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生电压不平衡故障";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无电流不平衡故障";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生电流不平衡故障";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无辅助电源失电故障";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生辅助电源失电故障";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无掉电故障";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生掉电故障";
                    dt[5].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "无需量超限故障";
                    dt[6].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "发生需量超限故障";
                    dt[6].Rows.Add(dr);
                }
                // An 8-bit layout: only the first eight tables are bound, bits 0 to 3 get options
                // and bits 4 to 7 keep the reserved option.
                if (DataID == "04000601")//状态字6
                {
                    for (int i = 0; i < 4; i++)
                        dt[i].Clear();
                    iNumber = 8;
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "正向有功(不加)";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "正向有功(加)";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "正向有功(不减)";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "正向有功(减)";
                    dt[1].Rows.Add(dr);

                    dr = dt[2].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "反向有功(不加)";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "反向有功(加)";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 0;
                    dr["Text"] = "反向有功(不减)";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = 1;
                    dr["Text"] = "反向有功(减)";
                    dt[3].Rows.Add(dr);
                }
                // The nested loops fill all eight bits: i picks quadrant i + 1 and j picks add (0)
                // or subtract (1), so table i * 2 + j holds that pair. Example: i = 2, j = 1 fills
                // table 5 with the quadrant-3 subtract options.
                if (DataID == "04000602" || DataID == "04000603")//状态字6
                {
                    iNumber = 8;
                    string temp = "";
                    for (int i = 0; i < 8; i++)
                        dt[i].Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        for (int j = 0; j < 2; j++)
                        {
                            if (j == 0)
                                temp = "加";
                            else
                                temp = "减";
                            DataRow dr = dt[i * 2 + j].NewRow();
                            dr["ID"] = 0;
                            // The 0 option is the negated text and the 1 option the plain one, so
                            // a "1" bit means the quadrant is added or subtracted.
                            dr["Text"] = string.Format("第{0}象限不{1}", i + 1, temp);
                            dt[i * 2 + j].Rows.Add(dr);
                            dr = dt[i * 2 + j].NewRow();
                            dr["ID"] = 1;
                            dr["Text"] = string.Format("第{0}象限{1}", i + 1, temp);
                            dt[i * 2 + j].Rows.Add(dr);

                        }
                    }
                }
                // Matched by prefix, so every ID starting with 040007 gets this layout. Bits 1 to
                // 6 each offer "无效" or a rate, while Bit0 and Bit7 stay reserved.
                if (DataID.Substring(0, 6) == "040007")//状态字7
                {
                    iNumber = 8;                    
                    // Rate shown for Bit1, doubled for each following bit: 600, 1200, 2400, 4800,
                    // 9600 and 19200 bps for bits 1 to 6.
                    int iCount = 600;
                    for (int i = 1; i < 7; i++)
                    {
                        dt[i].Clear();
                        DataRow dr = dt[i].NewRow();
                        dr["ID"] = "0";
                        dr["Text"] = "无效";
                        dt[i].Rows.Add(dr);
                        dr = dt[i].NewRow();
                        dr["ID"] = "1";
                        dr["Text"] = iCount + "bps";
                        dt[i].Rows.Add(dr);
                        iCount *= 2;
                    }
                }
                // Week is indexed by bit, so Bit0 is 周日 through Bit6 周六, each with rest (0) or
                // work (1); Bit7 stays reserved.
                if (DataID == "04000801")//状态字8
                {
                    iNumber = 8;
                    for (int i = 0; i < 7; i++)
                    {
                        dt[i].Clear();
                        DataRow dr = dt[i].NewRow();
                        dr["ID"] = "0";
                        dr["Text"] = Week[i] + "休息";
                        dt[i].Rows.Add(dr);
                        dr = dt[i].NewRow();
                        dr["ID"] = "1";
                        dr["Text"] = Week[i] + "工作";
                        dt[i].Rows.Add(dr);
                    }
                }
                // Bits 0 to 5 get record or don't-record choices; bits 6 and 7 keep the reserved
                // option.
                if (DataID == "04000901")//状态字9
                {
                    iNumber = 8;
                    for (int i = 0; i < 6; i++)
                        dt[i].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录电压,电流,频率数据";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录电压,电流,频率数据";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录有、无功功率数据";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录有、无功功率数据";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录功率因数数据";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录功率因数数据";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录有、无功总电能数据";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录有、无功总电能数据";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录四象限无功总电能数据";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录四象限无功总电能数据";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录当前需量数据";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录当前需量数据";
                    dt[5].Rows.Add(dr);
                }
                // All eight bits get record or don't-record choices, so no bit of this word is
                // reserved.
                if (DataID == "04000902")//状态字10
                {
                    iNumber = 8;
                    for (int i = 0; i < 8; i++)
                        dt[i].Clear();
                    DataRow dr = dt[0].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录正向有功电能数据";
                    dt[0].Rows.Add(dr);
                    dr = dt[0].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录正向有功电能数据";
                    dt[0].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录反向有功电能数据";
                    dt[1].Rows.Add(dr);
                    dr = dt[1].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录反向有功电能数据";
                    dt[1].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录组合无功1电能数据";
                    dt[2].Rows.Add(dr);
                    dr = dt[2].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录组合无功1电能数据";
                    dt[2].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录组合无功2电能数据";
                    dt[3].Rows.Add(dr);
                    dr = dt[3].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录组合无功2电能数据";
                    dt[3].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录四象限无功电能数据";
                    dt[4].Rows.Add(dr);
                    dr = dt[4].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录四象限无功电能数据";
                    dt[4].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录正向有功最大需量及发生时间数据";
                    dt[5].Rows.Add(dr);
                    dr = dt[5].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录正向有功最大需量及发生时间数据";
                    dt[5].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录反向有功最大需量及发生时间数据";
                    dt[6].Rows.Add(dr);
                    dr = dt[6].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录反向有功最大需量及发生时间数据";
                    dt[6].Rows.Add(dr);
                    dr = dt[7].NewRow();
                    dr["ID"] = "0";
                    dr["Text"] = "不记录变量数据";
                    dt[7].Rows.Add(dr);
                    dr = dt[7].NewRow();
                    dr["ID"] = "1";
                    dr["Text"] = "记录变量数据";
                    dt[7].Rows.Add(dr);
                }

                // Builds one grid row per bit, labels it "Bit" plus its index, and binds its combo
                // cell to the table of the same index.
                for (int i = 0; i < iNumber; i++)
                {
                    int index = dataGridView1.Rows.Add();
                    // For 04000503 the row at index 1 covers bits 1 and 2 together. The i++ skips
                    // table 2, so the next row is Bit3, and the grid ends with 15 rows whose IDs
                    // still add up to 16 binary digits.
                    if (DataID == "04000503" && i == 1)
                    {
                        dataGridView1.Rows[index].Cells[0].Value = "Bit1 + Bit2";
                        DataGridViewComboBoxCell cbCell = (DataGridViewComboBoxCell)dataGridView1.Rows[index].Cells[1];
                        // With ID as ValueMember and Text as DisplayMember, the cell shows the
                        // text while its Value holds the ID, which is what btnSubmit_Click reads.
                        cbCell.DataSource = dt[i];
                        cbCell.ValueMember = "ID";
                        cbCell.DisplayMember = "Text";
                        // The default matches the "00" ID of the first option in table 1, so that
                        // option starts selected.
                        cbCell.Value = "00";
                        i++;
                    }
                    else
                    {
                        dataGridView1.Rows[index].Cells[0].Value = "Bit" + i;
                        DataGridViewComboBoxCell cbCell = (DataGridViewComboBoxCell)dataGridView1.Rows[index].Cells[1];
                        cbCell.DataSource = dt[i];
                        cbCell.ValueMember = "ID";
                        cbCell.DisplayMember = "Text";
                        // The first row of every bound table has ID "0", whether it is the
                        // reserved option or a 0 option, so each row starts on its first option.
                        cbCell.Value = "0";
                    }
                }
                
            }
            else
                MessageBox.Show("未传递任何有效的数据标识");
        }
    }
}
