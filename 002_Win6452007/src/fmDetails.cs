/*
 * Lets the user enter the setting value of one data item, chosen by an eight-character ID, and
 * hands the entered text back to the caller. The caller sets ID, and optionally InitialValue,
 * before the form loads. The Load handler then runs DataBind, which builds the grid table from the
 * shared item table or from rows built from the ID, and LoadInitialValue, which spreads the
 * initial text over those rows. Default values and expected text lengths come from
 * XML_DefaultValue.config beside the executable; the default button and the cell editor both read
 * it. On confirm, IsValid checks the text by ID prefix, and the rows are joined into
 * strReturnValue with DialogResult set to OK.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Win645_2007
{
    public partial class fmDetails : Form
    {
        /// <summary>
        /// Backing field for ID. DataBind, IsValid, the default lookup and the double-click handler
        /// all branch on its characters, so it must be set before the form loads and hold at least
        /// eight characters for the Substring(6, 2) calls.
        /// </summary>
        string id;

        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        /// <summary>
        /// Text shown in the grid at load time. LoadInitialValue splits it on line breaks, the same
        /// layout btnSave_Click writes into strReturnValue, so a returned value can be passed back
        /// in to reopen the dialog with the same entries.
        /// </summary>
        string initialValue; 

        public string InitialValue
        {
            get { return initialValue; }
            set { initialValue = value; }
        }
        /// <summary>
        /// Leaves ID unset, so ID must be assigned before the form is shown, because the Load
        /// handler reads it.
        /// </summary>
        public fmDetails()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the ID once the controls exist; the grid itself is filled only later, when Load
        /// runs DataBind.
        /// </summary>
        public fmDetails(string id)
        {
            InitializeComponent();
            ID = id;
        }
        /// <summary>
        /// Builds the table bound to the grid. It copies this ID's row from the shared item table,
        /// adds a row built from the ID for composite items, and appends Serial_No and SetValue
        /// columns. For the display-status item and the zone and period tables it then replaces all
        /// rows with numbered entries. An empty ID only shows a message; if no row exists after the
        /// composite step, the method returns without binding, and the grid stays empty.
        /// </summary>
        public void DataBind()
        {
            if (ID != "")
            {
                DataTable dt = GlobelPara.DataItemTable;//调用程序运行时，所有数据项的信息表
               
                DataView dv = dt.DefaultView;
                
                // Single quotes are doubled so that the ID is read as one literal by the DataView
                // filter expression; the filter stays set on the shared table's DefaultView after
                // this call.
                dv.RowFilter = string.Format("ID ='{0}'", ID.Replace("'", "''"));//标识符条件过滤
              
                // ToTable copies the filtered rows into a new table, so the columns and rows added
                // below never touch the shared table.
                DataTable dtNew = dv.ToTable();//取出当前数据项的信息

               
               
                DataRow dr;
                //处理454和455两个数据项，多项数据复合
                if (ID.Substring(0, 6) == "040300")
                {
                    // This row is added whether or not the filter found one, so an ID that is
                    // already in the item table yields two rows, and the first row names the
                    // label.
                    dr = dtNew.NewRow();
                    dr["ID"] = ID;
                    // The holiday number is the last two characters read as hex: "04030001" gives
                    // 1 and "0403000A" gives 10.
                    dr["NAME_CN"] = string.Format("第{0}公共假日日期及日时段表号", Convert.ToInt32(ID.Substring(6, 2), 16));
                    dr["FORMAT"] = "";
                    dr["UNIT"] = "YYMMDDNN";
                    dtNew.Rows.Add(dr);
                }
                //自动循环第n屏显示的数据项454和455
                if (ID.Substring(0, 6) == "040401" || ID.Substring(0, 6) == "040402")
                {
                    dr = dtNew.NewRow();
                    dr["ID"] = ID;
                    dr["FORMAT"] = "";
                    // The screen number is read the same hex way: "04040110" gives screen 16.
                    dr["NAME_CN"] = string.Format("自动循环显示第{0}屏显示数据项", Convert.ToInt32(ID.Substring(6, 2), 16));
                    dr["UNIT"] = "XXXXXXXX";
                    dtNew.Rows.Add(dr);
                }
                //数据是空，没有数据格式信息
                if (dtNew.Rows.Count == 0) return;
                // Added without a type, both columns hold strings and start as DBNull in every
                // row. DBNull.ToString() gives an empty string, which is why later code can call
                // ToString on a cell and compare the result with "".
                dtNew.Columns.Add("Serial_No");//序号列
                dtNew.Columns.Add("SetValue");//设置值

                // Only the first row is numbered here, with 0, so a single-item table shows 0. The
                // tables rebuilt below number their rows from 1.
                dtNew.Rows[0]["Serial_No"] = 0;
                // Appends the first row's trimmed name to the label's designer text. It runs
                // before the rebuilds below clear the table, so the label still shows the item's
                // own name.
                lblName.Text += dtNew.Rows[0]["NAME_CN"].ToString().Trim();
                //设置液晶显示框的描述信息
                if (ID == "040005FF")
                {
                    // For 040005FF the copied row is discarded and seven rows, Serial_No 1 to 7,
                    // take its place, each with a four-character format. btnSetDefault_Click,
                    // GetLengthByID and the double-click handler all give this ID special handling
                    // that fits these seven rows.
                    dtNew.Clear();
                    for (int i = 1; i <= 7; i++)
                    {
                        dr = dtNew.NewRow();
                        dr["Serial_No"] = i;
                        dr["NAME_CN"] = "电表运行状态" + i;
                        dr["FORMAT"] = "XXXX";
                        dr["UNIT"] = "";
                        dtNew.Rows.Add(dr);
                    }

                }
                //设置时区表时段表的描述信息
                else if (ID.Substring(0, 6) == "040100" || ID.Substring(0, 6) == "040200")
                {
                    // strinfo and s become the description suffix and FORMAT text of every row.
                    // Sub-index 00 selects the zone layout MMDDNN, any other sub-index the period
                    // layout hhmmNN, and IsValid splits the digits the same way.
                    string strinfo = "";
                    string s = "";
                    dtNew.Clear();
                    if (id.Substring(6, 2) == "00")
                    {
                        strinfo = "时区起始日期及日时段表号";
                        s = "MMDDNN";
                    }
                    else
                    {
                        strinfo = "时段起始时间及其费率号";
                        s = "hhmmNN";
                    }
                    // Fourteen rows are created, so a save from this table returns fourteen
                    // values, each preceded by a line break.
                    for (int i = 1; i <= 14; i++)
                    {
                        dr = dtNew.NewRow();
                        dr["Serial_No"] = i;
                        dr["NAME_CN"] = "第" + i + strinfo;
                        dr["FORMAT"] = s;
                        dr["UNIT"] = "";
                        dtNew.Rows.Add(dr);
                    }
                }


                // With generation off, the grid shows only the five designer columns, matched to
                // table columns by DataPropertyName; other columns such as ID stay bound but
                // hidden.
                dgv.AutoGenerateColumns = false;
                //所有数据项的格式类型表中的设置值都有一个空格
                if (dtNew.Rows.Count >0)
                {
                    // Only the first row's fifth column is trimmed; other rows are left as they
                    // are.
                    dtNew.Rows[0][4] = dtNew.Rows[0][4].ToString().Trim();
                }

                // Binding comes last, so the grid gets the finished table with every column
                // already in place.
                dgv.DataSource = dtNew;
              }
                else
                {
                    // Reached only when ID is the empty string; nothing is bound and the grid
                    // stays empty.
                    MessageBox.Show("参数无效");
                }



        }

        /// <summary>
        /// Copies InitialValue into the SetValue column, index 4, and opens the first value cell
        /// for editing. Carriage returns are removed before splitting on line feeds. A single piece
        /// goes to row 0. With several pieces the first is skipped, to match the leading line break
        /// that btnSave_Click writes: "\r\nA\r\nB" becomes "", "A" and "B", so row 0 gets A and row
        /// 1 gets B.
        /// </summary>
        public void LoadInitialValue()
        {
            if (InitialValue == "") return;
            string tmpValue = InitialValue.Replace("\r", "");
            string[] values = tmpValue.Split('\n');
            if (values.Length == 1) dgv.Rows[0].Cells[4].Value = values[0];
            else
            {
                // The loop stops at whichever runs out first, the pieces or the grid rows, so
                // extra lines are dropped and extra rows keep their current value.
                for (int i = 1; i < values.Length&&i-1<dgv.Rows.Count; i++)
                {
                    dgv.Rows[i-1].Cells[4].Value = values[i];
                }
            }
            // Selecting the cell, making it current and calling BeginEdit(true) leave the caret in
            // the first value cell with its text selected, ready for typing.
            if (dgv.Rows.Count > 0)
            {
                dgv.Focus();
                dgv[4, 0].Selected = true;
                dgv.CurrentCell = dgv[4, 0];
                dgv.BeginEdit(true);
            }
        }

        /// <summary>
        /// Result of the dialog, read by the caller once DialogResult is OK; it stays empty until a
        /// save passes validation.
        /// </summary>
        public string strReturnValue = "";
        /// <summary>
        /// Joins the SetValue of every row into one string. A single row is taken as it is; with
        /// several rows each value is preceded by "\r\n", so rows A and B give "\r\nA\r\nB".
        /// Setting DialogResult closes a form shown with ShowDialog. If validation fails, nothing
        /// is set and the dialog stays open.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (IsValid())
            {
                string retValue="";
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows.Count == 1)
                        retValue = retValue + dgv.Rows[i].Cells["SetValue"].Value;
                    else
                        retValue = retValue + "\r\n" + dgv.Rows[i].Cells["SetValue"].Value;
                }
                strReturnValue = retValue;

                DialogResult = DialogResult.OK;
            }
           

        }
        /// <summary>
        /// Checks the entered text against rules chosen by the first six characters of ID, and in
        /// some groups also by characters 6 and 7 as a sub-index. The zone and period tables check
        /// every row and stop at the first bad one; every other group checks row 0 only. The
        /// message of the failing check is shown in a message box, and IDs that match no branch
        /// pass without any check.
        /// </summary>
        private bool IsValid()
        {
            string strParaID = ID.Substring(0, 6);
            bool isValid = true;
            string msg = "";
            int digits;
            if (dgv.Rows.Count == 0)
            {
                msg = "没有数据可以设置";
                isValid = false;
            }
            else
            {
                // value is row 0's text. The numeric checks below parse it as an int or a double,
                // so an empty cell fails them, while the length-only checks accept any characters.
                string value = dgv.Rows[0].Cells["SetValue"].Value.ToString();
                //ASCII
                if (strParaID == "048000")
                {
                    // Limits the text to 32 characters of any kind.
                    if (value.Length > 32)
                    {
                        isValid = false;
                        msg = "ASCII码太长";
                    }
                }
                else if (strParaID == "040402" || strParaID == "040401")
                {
                    // Accepts a length of exactly 8 or 10 characters; the content itself is not
                    // checked.
                    if (value.Length !=8&&value.Length != 10)
                    {
                        isValid = false;
                        msg = "数据项必须是8位整数";
                    }
                }
                //Date + 公共假日数
                else if (strParaID == "040300")
                {
                    // Expects YYMMDDNN: "09030101" passes, with 03 as the month and 01 as the day.
                    // After the integer test the month may be at most 12 and the day at most 31.
                    if (value.Length != 8 || !int.TryParse(value, out digits))
                    {
                        isValid = false;
                        msg = "数据格式错误，必须为8位长度,比如09030101表示2009-03-01 01表计";
                    }
                    else if (int.Parse(value.Substring(2, 2)) > 12)
                    {
                        isValid = false;
                        msg = "月份格式错误，最大是12月份";
                    }
                    else if (int.Parse(value.Substring(4, 2)) > 31)
                    {
                        isValid = false;
                        msg = "天数格式错误，最多为31天";
                    }
                }
                //时区表和时段表
                else if (strParaID == "040200" || strParaID == "040100")
                {
                    // Rows are checked in turn; the break leaves isValid false with the message of
                    // the first failing row.
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        //时区表
                        if (ID.Substring(6, 2) == "00")
                        {
                             // Zone rows use MMDDNN: in "030101" the month is 03 and the day 01.
                             // The month may be at most 12 and the day at most 31.
                             value = dgv.Rows[i].Cells["SetValue"].Value.ToString ();
                            if (value.Length != 6 || !int.TryParse(value, out digits))
                            {
                                isValid = false;
                                msg = "数据格式错误，必须为6位长度比如030101表示03-01 01表计";
                            }
                            else if (int.Parse(value.Substring(0, 2)) > 12)
                            {
                                isValid = false;
                                msg = "月份格式错误，最大是12月份";
                            }
                            else if (int.Parse(value.Substring(2, 2)) > 31)
                            {
                                isValid = false;
                                msg = "天数格式错误，最多为31天";
                            }
                        }
                        //时段表
                        else
                        {
                            // Period rows use hhmmNN: "233001" is 23:30. The first pair may be at
                            // most 24 and the second at most 60.
                            value = dgv.Rows[i].Cells["SetValue"].Value.ToString ();
                            if (value.Length != 6 || !int.TryParse(value, out digits))
                            {
                                isValid = false;
                                msg = "数据格式错误，必须为6位长度,比如233001表示23:30 01表计";
                            }
                            else if (int.Parse(value.Substring(0, 2)) > 24)
                            {
                                isValid = false;
                                msg = "小时格式错误，最大是24小时";
                            }
                            else if (int.Parse(value.Substring(2, 2)) > 60)
                            {
                                isValid = false;
                                msg = "秒格式错误，最多为60秒";
                            }
                        }
                        if (!isValid)
                        {
                            break;
                        }

                    }
                }
                //额定电压和标定电压
                else if (strParaID == "04000E")
                {
                    // Sub-indexes 01 and 02 must parse as a number below 100, and every other
                    // sub-index as a number below 1000. Decimals are accepted because the text is
                    // parsed as a double.
                    string sectionID = ID.Substring(6, 2);
                    if (sectionID == "01" || sectionID == "02")
                    {
                        double result;//测试value是不是数 
                        if (double.TryParse(value, out result))
                        {
                            if (double.Parse(value) >= 100)
                            {
                                isValid = false;
                                msg = "值最大不能超过100";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为数字";

                        }
                    }
                    else 
                    {
                        double  result;//测试value是不是数
                        if (double.TryParse(value, out result))
                        {
                            if (double.Parse(value) >= 1000)
                            {
                                isValid = false;
                                msg = "值最大不能超过1000";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为数字";

                        }
                    }
                }
                else if (strParaID == "04000D")
                {
                    // The same numeric test with a limit below 10: "9.5" passes and "10" fails.
                    double result;//测试value是不是数
                    if (double.TryParse(value, out result))
                    {
                        if (double.Parse(value) >= 10)
                        {
                            isValid = false;
                            msg = "值最大不能超过10";
                        }
                    }
                    else
                    {
                        isValid = false;
                        msg = "数据格式错误，必须为数字";

                    }
                }
                //password
                else if (strParaID == "04000C")
                {
                    // Requires exactly 8 characters of any kind.
                    if (value.Length != 8)
                    {
                        isValid = false;
                        msg = "数据格式错误，密码必须8位";

                    }
                }
                //时间
                else if (strParaID =="04000B")
                {
                    // Requires exactly 4 characters, as in "2330"; the content is not parsed.
                    if (value.Length != 4)
                    {
                        isValid = false;
                        msg = "数据格式错误，必须为6位长度,比如2330表示23:30";
                    }
                }
                // 截止时间，报警时间
                else if (strParaID == "04000A")
                {
                    // Sub-index 01 expects MMDDhhmm, as in "03012330": a month of at most 12, a
                    // day of at most 31, an hour of at most 24 and a last pair of at most 60. The
                    // pairs are checked only after the whole text parses as an int.
                    if (ID.Substring(6, 2) == "01")
                    {
                        if (value.Length != 8)
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为8位长度比如03012330表示03-01 23:30";
                        }
                        else
                        {
                            int result;
                            if (int.TryParse(value, out result))
                            {
                                if (int.Parse(value.Substring(0, 2)) > 12)
                                {
                                    isValid = false;
                                    msg = "月份格式错误，最大是12月";
                                }
                                else if (int.Parse(value.Substring(2, 2)) > 31)
                                {
                                    isValid = false;
                                    msg = "天数格式错误，最多为31天";
                                }
                                else if (int.Parse(value.Substring(4, 2)) > 24)
                                {
                                    isValid = false;
                                    msg = "小时格式错误，最大是24小时";
                                }
                                else if (int.Parse(value.Substring(6, 2)) > 60)
                                {
                                    isValid = false;
                                    msg = "秒格式错误，最多为60秒";
                                }
                            }
                            else
                            {
                                isValid = false;
                                msg = "数据格式错误，必须为整数";
                            }
                        }

                    }
                    else
                    {
                        // Every other sub-index takes an integer from 0 to 9999.
                        int  result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 10000)
                            {
                                isValid = false;
                                msg = "值必须在0-9999之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                }
                else if (strParaID == "040004")
                {
                    // Only lengths are checked here. Sub-indexes 01 and 02 need exactly 12
                    // characters; 04, 05, 06, 09 and 0A at most 6; 03 at most 32; 07 and 08 at
                    // most 4. Other sub-indexes pass.
                    string s = ID.Substring(6, 2);
                    if (s == "01" || s == "02")
                    {
                        if (value.Length != 12)
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为6位长度,比如000000126500";
                        }
                    }
                    else if (s == "04" || s == "05" || s == "06")
                    {
                        if (value.Length > 6)
                        {
                            isValid = false;
                            msg = "数据格式错误，最大为6位";
                        }
                    }
                    else if (s == "03")
                    {
                        if (value.Length > 32)
                        {
                            isValid = false;
                            msg = "数据格式错误，最大为32位";
                        }
                    }
                    else if (s == "07" || s == "08")
                    {
                        if (value.Length > 4)
                        {
                            isValid = false;
                            msg = "数据格式错误，最大为4位";
                        }
                    }
                    else if (s == "09" || s == "0A")
                    {
                        if (value.Length > 6)
                        {
                            isValid = false;
                            msg = "数据格式错误，最大为6位";
                        }
                    }

                }
                //阶梯
                else if (strParaID == "040003")
                {
                    // Takes an integer from 0 to 99.
                    int result;//测试value是不是数
                    if (int.TryParse(value, out result))
                    {
                        if (int.Parse(value) < 0 || int.Parse(value) >= 100)
                        {
                            isValid = false;
                            msg = "值必须在0-99之间";
                        }
                    }
                    else
                    {
                        isValid = false;
                        msg = "数据格式错误，必须是整数";
                    }
                }
                //费率
                else if (strParaID == "040002")
                {
                    // Each sub-index has its own integer range with an exclusive upper bound: 01
                    // and 03 allow 0-14, 02 allows 0-8, 04 allows 0-63, 05 allows 0-254 and 06
                    // allows 0-99. Other sub-indexes pass. The blocks are separate ifs, but s
                    // holds one value, so at most one of them runs.
                    string s = ID.Substring(6, 2);
                    if (s == "01")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 15)
                            {
                                isValid = false;
                                msg = "值必须在0-14之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                    if (s == "02")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 9)
                            {
                                isValid = false;
                                msg = "值必须在0-8之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                    if (s == "03")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 15)
                            {
                                isValid = false;
                                msg = "值必须在0-14之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                    if (s == "04")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 64)
                            {
                                isValid = false;
                                msg = "值必须在0-63之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                    if (s == "05")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 255)
                            {
                                isValid = false;
                                msg = "值必须在0-254之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                    if (s == "06")
                    {
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 100)
                            {
                                isValid = false;
                                msg = "值必须在0-99之间";
                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须是整数";
                        }
                    }
                }
                else if (strParaID == "040001")
                {
                    // Sub-index "01" uses YYMMDDWW. In the example 09030100, the month is at
                    // position 2, the day at position 4 and the weekday at position 6, and 00 is
                    // Sunday.
                    string s = ID.Substring(6, 2);
                    if (s == "01")
                    {
                        if (value.Length != 8)
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为8位比如09030100表示2009-03-01 周日";
                        }
                        else
                        {

                            int result;//测试value是不是数
                            if (int.TryParse(value, out result))
                            {
                                
                                // The month must be 1-12 and the day 1-31, so unlike most checks
                                // here a zero is rejected; the weekday pair must be 0-6.
                                if ((int.Parse(value.Substring(2, 2)) <= 0 || int.Parse(value.Substring(2, 2)) >= 13))
                                {
                                    isValid = false;
                                    msg = "月份必须在1到12之间";
                                }
                                else if ((int.Parse(value.Substring(4, 2)) <= 0 || int.Parse(value.Substring(4, 2)) >= 32))
                                {
                                    isValid = false;
                                    msg = "天数必须在1到31之间";
                                }
                                else if ((int.Parse(value.Substring(6, 2)) < 0 || int.Parse(value.Substring(6, 2)) >= 7))
                                {
                                    isValid = false;
                                    msg = "星期设置不对,值在0-6之间，其中0表示星期天";
                                }
                            }
                            else
                            {
                                isValid = false;
                                msg = "数据格式错误，必须为8位比如09030100表示2009-03-01 周日";
                            }
                        }
                    }
                    //时间，秒ss  mm60 hh 24
                    else if (s == "02")
                    {
                        // Expects hhmmss, with an hour of 0-24 and minutes and seconds of 0-60:
                        // "233030" passes.
                        if (value.Length != 6)
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为6位比如0233030表示23:30:30";
                        }
                        else
                        {
                            int result;//测试value是不是数
                            if (int.TryParse(value, out result))
                            {
                                if ((int.Parse(value.Substring(0, 2)) < 0 || int.Parse(value.Substring(0, 2)) >= 25))
                                {
                                    isValid = false;
                                    msg = "小时必须在0-24之间";
                                }
                                else if ((int.Parse(value.Substring(2, 2)) < 0 || int.Parse(value.Substring(2, 2)) >= 61))
                                {
                                    isValid = false;
                                    msg = "分钟必须在0到60之间";
                                }
                                else if ((int.Parse(value.Substring(4, 2)) < 0 || int.Parse(value.Substring(4, 2)) >= 61))
                                {
                                    isValid = false;
                                    msg = "秒必须在0到60之间";
                                }
                            }
                            else
                            {
                                isValid = false;
                                msg = "数据格式错误，必须为6位比如0233030表示23:30:30";
                            }
                        }
                    }
                    //脉冲系数
                    else if (s == "03" || s == "04")
                    {
                        // Takes an integer from 0 to 99.
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 100)
                            {
                                isValid = false;
                                msg = "数据格式错误，最大值为99";

                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为整数";

                        }
                    }
                    //源地址
                    else if (s == "05")
                    {
                        
                        // Takes an integer from 0 to 9999.
                        int result;//测试value是不是数
                        if (int.TryParse(value, out result))
                        {
                            if (int.Parse(value) < 0 || int.Parse(value) >= 10000)
                            {
                                isValid = false;
                                msg = "数据格式错误，最大值为9999";

                            }
                        }
                        else
                        {
                            isValid = false;
                            msg = "数据格式错误，必须为整数";

                        }
                    }
                }
            }
            // Only the message of the failing check is shown; a valid entry shows nothing.
            if (!isValid)
                MessageBox.Show(msg);
            return isValid;

        }

        /// <summary>
        /// Fills empty value cells from the first table of XML_DefaultValue.config next to the
        /// executable, whose rows carry RowID and DefaultValue. Cells that already hold text are
        /// never overwritten. A file that is missing or can't be read, or that holds no table, ends
        /// the click with a message and no change.
        /// </summary>
        private void btnSetDefault_Click(object sender, EventArgs e)
        {
            DataSet ds = new DataSet();
            string xmlPath = Application.StartupPath + "\\XML_DefaultValue.config";
            try
            {
                ds.ReadXml(xmlPath);
            }
            catch (Exception)
            {
                MessageBox.Show("默认值文件不存在");
                return;
            }
            if (ds.Tables.Count == 0)
            {
                MessageBox.Show("默认值文件没有值");
                return;
            }
            //液晶显示项
            if (ID == "040005FF")
            {
                // For 040005FF the file is read but its rows are not used: every empty row gets
                // "0000", four characters, the length GetLengthByID gives this ID.
                for (int i = 0; i < dgv.Rows.Count; i++)
                {
                    if (dgv.Rows[i].Cells["SetValue"].Value.ToString().Trim() == "")
                        dgv.Rows[i].Cells["SetValue"].Value = "0000";
                }
                return;
            }
            // Every default row is scanned; a match does not stop the loop.
            for (int j = 0; j < ds.Tables[0].Rows.Count; j++)
            {
                //数据项
                string rowid = ds.Tables[0].Rows[j]["RowID"].ToString();


                // Zone (0401) and period (0402) IDs match any default row with the same
                // four-character prefix, and such a match fills every empty row. The first
                // matching default wins, because later matches find the cells already filled. &&
                // binds tighter than ||, so each prefix pair is tested together.
                if (ID.Substring(0, 4) == "0401" && rowid.Substring(0, 4) == "0401" || ID.Substring(0, 4) == "0402" && rowid.Substring(0, 4) == "0402")
                {
                    for (int i = 0; i < dgv.Rows.Count; i++)
                    {
                        //未设置值时填入默认值
                        if (dgv.Rows[i].Cells["SetValue"].Value.ToString().Trim() == "")
                            dgv.Rows[i].Cells["SetValue"].Value = ds.Tables[0].Rows[j]["DefaultValue"].ToString();
                    }
                }
                else
                {
                    // A "0403", "0404" or "0408" ID is compared in its "XXXX" form; ID itself is
                    // kept for the checks that follow.
                    string strID = ID;
                    if (ID.Substring(0, 4) == "0403" || ID.Substring(0, 4) == "0404" || ID.Substring(0, 4) == "0408")
                        strID = ID.Substring(0, 4) + "XXXX";
                    // Any other ID must equal RowID exactly, after the XXXX rewrite, and fills
                    // only row 0: "04030005" is compared as "0403XXXX".
                    if (strID == rowid)
                    {
                        if (dgv.Rows[0].Cells["SetValue"].Value.ToString().Trim() == "")
                            dgv.Rows[0].Cells["SetValue"].Value = ds.Tables[0].Rows[j]["DefaultValue"].ToString();
                    }


                }

            }
        }
        /// <summary>
        /// DataBind runs first, then LoadInitialValue, because LoadInitialValue writes into grid
        /// rows that exist only after DataBind.
        /// </summary>
        private void fmDetails_Load(object sender, EventArgs e)
        {
            
            DataBind();
            LoadInitialValue();
        }
        //点击设置默认值按钮和确定按钮，由软批量设置程序调用
        public void SetValue2()
        {
            // The sender and arguments are placeholders that neither handler reads. Defaults are
            // applied before saving, so empty cells are filled before IsValid runs. The grid must
            // already be bound, as it is after Load, or validation finds no rows. On success
            // strReturnValue holds the joined result and DialogResult becomes OK.
            object os=new object ();
            EventArgs ea=new EventArgs ();
            btnSetDefault_Click(os, ea);
            btnSave_Click(os, ea); 

        }

        private void dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {


        }

      
        /// <summary>
        /// Cell being edited, captured when the editor appears so that tb_KeyUp knows which row and
        /// column to move on from.
        /// </summary>
        DataGridViewCell dgvCurrentCell;
        private void dgv_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            dgvCurrentCell = dgv.CurrentCell;
            // Every grid column is a text box column, so the editing control is a TextBox.
            TextBox tb = (TextBox)e.Control;
            // The grid reuses its editing control, so the handler is taken off before it is put
            // on: it runs once per key.
            tb.KeyUp -= tb_KeyUp;
            tb.KeyUp += tb_KeyUp;

            // The expected length is the length of the item's default text. -1, returned when the
            // file or the row is missing, leaves MaxLength as it was.
            int len = GetLengthByID(ID);
            if (len == -1)
                return;
            tb.MaxLength = len;

        }

        /// <summary>
        /// Moves on by itself: once the trimmed text is as long as MaxLength, the cell in the same
        /// column of the next row becomes current and enters edit mode. On the last row nothing
        /// moves. A TextBox's default MaxLength is 32767, so without a length from GetLengthByID
        /// this seldom happens.
        /// </summary>
        private void tb_KeyUp(object sender, KeyEventArgs e)
        {
            TextBox tb = (TextBox)sender;
            if ((tb.Text.Trim().Length == tb.MaxLength))
            {
                int rowIndex = dgvCurrentCell.RowIndex;
                int columnIndex = dgvCurrentCell.ColumnIndex;
                if (rowIndex == dgv.Rows.Count - 1)
                    return;
                dgv.CurrentCell = dgv.Rows[rowIndex + 1].Cells[columnIndex];

                // BeginEdit(false) places the caret in the new cell without selecting its text.
                dgv.BeginEdit(false);
            }
        }

        /// <summary>
        /// Returns the length of the item's DefaultValue string, or -1 when the config file can't
        /// be read, holds no table or lacks the row. An ID whose characters 2-3 are not "00" is
        /// looked up in its XXXX form: "04010001" becomes "0401XXXX", while "04000C01" is looked up
        /// unchanged. The file is read again on every call.
        /// </summary>
        public int GetLengthByID(string strID)
        {
            // Handled before the file is opened, so this ID gets 4 even without a config file.
            if (strID == "040005FF") return 4;
            if (strID.Substring(2, 2) != "00")
            {
                strID = strID.Substring(0, 4) + "XXXX";
            }
            DataSet ds = new DataSet();
            string xmlPath = Application.StartupPath + "\\XML_DefaultValue.config";
            try
            {
                ds.ReadXml(xmlPath);
            }
            catch (Exception)
            {
                return -1;
            }
            if (ds.Tables.Count == 0)
            {
                
                return -1;
            }
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {

                string rowid = ds.Tables[0].Rows[i]["RowID"].ToString();
                // The first row whose RowID is equal decides; the comparison is an ordinal,
                // case-sensitive string equality.
                if (rowid == strID)
                    return ds.Tables[0].Rows[i]["DefaultValue"].ToString().Length;
            }

            return -1;
        }

        /// <summary>
        /// For the 040005, 040006, 040007 and 040009 groups and for 04000801, double-clicking a
        /// value cell opens fmSpecialWord and writes its Result into that cell when it returns OK.
        /// For other IDs the click starts editing the current cell.
        /// </summary>
        private void dgv_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (ID.Substring(0, 6) == "040005" || ID.Substring(0, 6) == "040006" || ID.Substring(0, 6) == "040007" ||
                ID == "04000801" || ID.Substring(0, 6) == "040009")
            {
                // RowIndex -1 is the column header row, which has no value cell.
                if (e.RowIndex != -1)
                {
                    //设置值的时候才大开
                    if (dgv.CurrentCell.ColumnIndex == 4)
                    {
                        // Index 4 is the SetValue column in the designer's column order.
                        fmSpecialWord fm = new fmSpecialWord();
                        fm.DataID = ID;
                        // Each display row gets its own ID from its position: row 0 gives
                        // "04000501" and row 6, the last of the seven rows, gives "04000507".
                        if (ID == "040005FF")
                            fm.DataID = "0400050" + (e.RowIndex + 1);
                        // Column 1 is NAME_CN, passed on as the description text.
                        fm.DataDescript = dgv.Rows[e.RowIndex].Cells[1].Value.ToString();
                        if (fm.ShowDialog() == DialogResult.OK)
                        {
                            dgv.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = fm.Result;
                            // The cell may still be in edit mode; its editor takes the new value,
                            // since Mono commits the editor's text when the edit ends.
                            dgv.RefreshEdit();
                        }
                        // The dialog is closed and disposed whether or not it returned OK.
                        fm.Close();
                        fm.Dispose();
                    }
                }
            }
            else
            {
                dgv.BeginEdit(false);
            }
            // Runs for every ID, so after a double-click the current cell enters edit mode even
            // when the special dialog was used.
            dgv.BeginEdit(false);
        }

       
    }
}
