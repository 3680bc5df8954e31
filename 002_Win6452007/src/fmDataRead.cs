/*
 * Lets the user pick groups of meter data items from a tree, list them in a grid, and read or
 * write them one item at a time over the serial port or TCP. Selecting or dropping a tree node
 * builds a filtered table, which a short-lived thread binds into dgList on the UI thread. Read or
 * write buttons fill OrderList from the grid, and SendControl sends the head item. Com_RecvData or
 * OverDeal finishes that item, writes its value and result into the grid through SetValue, removes
 * it, and calls SendControl again until the queue is empty. Results from replies are also kept per
 * data ID in dtSaveReadedNode, and are put back whenever the grid is rebuilt. A queue entry with
 * DataID "-1" changes the baud rate before the data items are sent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using Protocol;
using System.Xml;
using System.IO;

namespace Win645_2007
{
    /// <summary>
    /// Form class that drives one queued request and reply at a time. bReadFlag decides whether the
    /// current batch is a read or a write, and OrderList[0] is always the item whose reply is
    /// awaited.
    /// </summary>
    public class fmDataRead : FormClass
    {
        #region End Field   
        /// <summary>
        /// Delegate that SetEnable passes to Control.Invoke when called off the UI thread; it is
        /// null until DataRead_Load attaches SetButtonEnable.
        /// </summary>
        public delSetButtonEnableValue SetButtonEnableValue;

        /// <summary>
        /// Signature ReadDataThread uses to marshal BindDataToGrid onto the UI thread.
        /// </summary>
        private delegate void FillDataToDataGrid(DataGridView dg, DataTable dt);

        public delegate void delSetButtonEnableValue(Button btn, bool isEnable);

        /// <summary>
        /// nValueColumn and nResultColumn are dgList column indexes: 2 and 3 for a read, 4 and 6
        /// for a write.
        /// </summary>
        public delegate void delSetGridValue(DataGridView gv, DataItemClass dataItem, int nValueColumn, int nResultColumn);

        /// <summary>
        /// Filled with SetValue in DataRead_Load; the reply handler and OverDeal call it, through
        /// Invoke when off the UI thread.
        /// </summary>
        public delSetGridValue SetGridValue = null;

        /// <summary>
        /// Node highlighted last, so that SetNodeColor can restore its colors on the next
        /// selection.
        /// </summary>
        public TreeNode PreNode;

        /// <summary>
        /// Selected node whose ID DataFilter uses to choose the catalog table; AfterSelect sets it
        /// before calling DataFilter.
        /// </summary>
        public TreeNode CurrentNode;

        /// <summary>
        /// Collects a reply that arrives in parts: the first part is stored whole, and each later
        /// part's payload is spliced in before the last two bytes (checksum and end byte).
        /// </summary>
        private byte[] BufferData = null;


        private DataTable dtGrid = null;

        /// <summary>
        /// Supplies the detail rows (ID, name_cn, unit) for a node ID, on tree selection and on
        /// drop.
        /// </summary>
        private _2007DataItem.GetChildData GetData = new _2007DataItem.GetChildData();

        /// <summary>
        /// Each row pairs a data-identifier pattern with its display name.
        /// </summary>
        string[,] DataArray = new string[,] { { "00XXYYZZ", "电量" }, 
                                             { "01XXYYZZ", "需量" }, 
                                             { "02XXYYZZ", "瞬时数据标识" }, 
                                             { "03XXYYZZ", "事项" }, 
                                             { "04XXYYZZ", "参变量数据标识" },
                                             { "05XXYYZZ", "冻结数据" },
                                             {"101FYYZZ","扩展事项"}
                                             };

        /// <summary>
        /// Background thread running ReadDataThread; a new one is started on every qualifying
        /// selection or drop.
        /// </summary>
        public Thread threadBingGrid = null;

        /// <summary>
        /// Rows to bind, prepared on the UI thread before threadBingGrid starts and read by
        /// ReadDataThread when it runs.
        /// </summary>
        private DataTable dtList = null;

        //恢复节点及数据相关字段
        DataTable dtSaveReadedNode;
        /// <summary>
        /// Set once in DataRead_Load to the node CreateTree selected.
        /// </summary>
        TreeNode CurrentSelectedTN;//当前节点名称

        /// <summary>
        /// Guards dtSaveReadedNode: the reply handler writes it through SaveOperData while
        /// BindDataToGrid reads it.
        /// </summary>
        public object Lock_SaveOperData = new object();
        TreeNode dragTN;//树型图拖动
        /// <summary>
        /// GetReadFrame and GetWriteFrame may lower it to two rows above the first queued row, and
        /// SetValue scrolls relative to it.
        /// </summary>
        public int nFirstIndex;//dgList当前显示的第一个行的行索引值,创建大数据项的时候得到数据项的第一行
        #endregion End Field
        
        /// <summary>
        /// Sets up the result memory table and hides the production-mode buttons unless
        /// GlobelPara.IsShowProduceModel is 1.
        /// </summary>
        public fmDataRead()
        {
            InitializeComponent();

            // One row per data ID holds the last read value and result and the last set value and
            // result. That is what lets a node's grid show earlier results again after it is
            // reselected.
            dtSaveReadedNode = new DataTable();
            dtSaveReadedNode.Columns.Add("ParentID");
            dtSaveReadedNode.Columns.Add("ID");
            dtSaveReadedNode.Columns.Add("ReadData");
            dtSaveReadedNode.Columns.Add("ReadResult");
            dtSaveReadedNode.Columns.Add("SetData");
            dtSaveReadedNode.Columns.Add("SetResult");

            btnIn.Visible = GlobelPara.IsShowProduceModel == 1;
            btnOut.Visible = GlobelPara.IsShowProduceModel == 1;
        }

        /// <summary>
        /// Runs once when the form loads. The order matters: Com and Tcp are taken from fmMain
        /// before ComInit hooks their receive events, and SetGridValue and SetButtonEnableValue are
        /// attached before any read or write can start.
        /// </summary>
        private void DataRead_Load(object sender, EventArgs e)
        {
            // CreateTree selects the root node, so its AfterSelect fires here and returns early
            // for the "FE" ID.
            CreateTree();
            WindowState = FormWindowState.Maximized;
            Com = fmMain.Com;
            Tcp = fmMain.Tcp;
            ComInit();
            // With auto-generation off, dgList keeps exactly the seven designer columns, and every
            // cell index used in this class (0 to 6) depends on that order.
            dgList.AutoGenerateColumns = false;
            Init();
            SetGridValue += new delSetGridValue(SetValue);

            comboBox_Meter_No.DataSource = CreateTable_MeterNo();
            comboBox_Meter_No.DisplayMember = "Text";
            comboBox_Meter_No.ValueMember = "Value";

            comboBox_Priority.DataSource = CreateTable_Priority();
            comboBox_Priority.DisplayMember = "Text";
            comboBox_Priority.ValueMember = "Value";

            cbBaudRate.DataSource = CreateTable_BaudRate();
            cbBaudRate.DisplayMember = "Text";
            cbBaudRate.ValueMember = "Value";

            // The password combo starts with a single preset entry, which is also selected.
            ItemClass item = new ItemClass();
            item.text = "000000";
            item.value = "000000";
            comboBox_Password.Items.Add(item);
            comboBox_Password.SelectedIndex = 0;

            // Each combo is focused before its text is set from the stored meter parameters, so
            // the form opens showing the current address, password and level.
            comboBox_Meter_No.Focus();
            comboBox_Meter_No.SelectedText = MeterPara.MeterAddress;
            comboBox_Password.Focus();
            comboBox_Password.SelectedText = MeterPara.PWD;
            comboBox_Priority.Focus();
            // A drop-down list takes no SelectedText; its Text picks the matching level.
            comboBox_Priority.Text = MeterPara.PWDType.ToString().PadLeft(2, '0');

            // After CreateTree this is the root node.
            CurrentSelectedTN = tvDataID.SelectedNode;
            // Until this line runs, a call to SetEnable from a non-UI thread would pass a null
            // delegate to Invoke.
            SetButtonEnableValue += new delSetButtonEnableValue(SetButtonEnable);
        }

        /// <summary>
        /// 注册通讯接收事件
        /// </summary>
        public override void ComInit()
        {
            // Both the serial and the TCP channel deliver replies to the same Com_RecvData, so a
            // reply is handled the same way whichever channel ComPortConfig.Choice sent the
            // request on.
            Com.CancelEvent();
            Com.RecvData += new ComSvr.ListenEvent(Com_RecvData);
            // Tcp is fetched from fmMain again here, so a later call from SendControl picks up the
            // current TCP object.
            Tcp = fmMain.Tcp;
            Tcp.CancelEvent();
            Tcp.RecvData += new ComSvr.ListenEvent(Com_RecvData);
        }

        #region Method Click    
        /// <summary>
        /// 读取数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRead_Click(object sender, EventArgs e)
        {
            // GetMeterInfo must run first, so that frames are built with the address, password and
            // level typed in. The buttons stay disabled until SendControl empties the queue.
            // bReadFlag must be true before GetReadFrame and SendControl, because both frame
            // building and reply parsing branch on it.
            GetMeterInfo();
            SetEnable(false);
            base.bReadFlag = true;
            nFirstIndex = dgList.FirstDisplayedScrollingRowIndex;
            GetReadFrame();
            SendControl();
        }

        /// <summary>
        /// Same sequence as a read, but bReadFlag is false, so SendControl builds write frames and
        /// replies land in columns 4 and 6.
        /// </summary>
        private void btnSetting_Click(object sender, EventArgs e)
        {
            GetMeterInfo();
            SetEnable(false);
            base.bReadFlag = false;
            nFirstIndex = dgList.FirstDisplayedScrollingRowIndex;
            GetWriteFrame();
            SendControl();
        }

        /// <summary>
        /// 显示详细报文信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A click on a column header or row header gives index -1 and is ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0) return;
            //读取的数据项为编程开关值时，需要特殊处理
            if (dgList.Rows[e.RowIndex].Cells[0].Value.ToString().Substring(0,2)== "04")
            {
                // The detail editor is opened only for IDs starting with "04". Its returned text
                // replaces the set-value cell (column 4) only when the dialog ends with OK.
                fmDetails o_FmDetails = new fmDetails();
                o_FmDetails.ID = dgList.Rows[e.RowIndex].Cells[0].Value.ToString();
                o_FmDetails.InitialValue = dgList.Rows[e.RowIndex].Cells[4].Value.ToString();
                if (o_FmDetails.ShowDialog() == DialogResult.OK)
                {
                    dgList.Rows[e.RowIndex].Cells[4].Value = o_FmDetails.strReturnValue;
                }
                o_FmDetails.Dispose();               
            }
        }

        /// <summary>
        /// For every row, runs fmDetails without showing it (ID, then DataBind, then SetValue2),
        /// and stores the form's strReturnValue as that row's set value.
        /// </summary>
        private void button3_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                fmDetails o_FmDetails = new fmDetails();
                o_FmDetails.ID = dgList.Rows[i].Cells[0].Value.ToString();
                o_FmDetails.DataBind();
                o_FmDetails.SetValue2();
                dgList.Rows[i].Cells[4].Value = o_FmDetails.strReturnValue;
                o_FmDetails.Dispose();
            }
        }
        /// <summary>
        /// 导出数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Writes each row's ID and set value into XML_DefaultValue.config under the startup
            // folder, replacing any earlier file. The layout is Table/Row/RowID and DefaultValue.
            XmlDocument xmldoc = new XmlDocument();
            XmlDeclaration xmldecl;
            xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", String.Empty);
            xmldoc.AppendChild(xmldecl);
            XmlElement xmlElemTable = xmldoc.CreateElement("Table");

            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                XmlElement xmlElemRow = xmldoc.CreateElement("Row");
                          
                XmlElement xmlElemRowID = xmldoc.CreateElement("RowID");
                XmlText xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[0].Value.ToString());                              
                xmlElemRowID.AppendChild(xmltext);
                xmlElemRow.AppendChild(xmlElemRowID);                            
               
                XmlElement xmlElemRowDefault = xmldoc.CreateElement("DefaultValue");
                xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[4].Value.ToString());
                xmlElemRowDefault.AppendChild(xmltext);
                xmlElemRow.AppendChild(xmlElemRowDefault);
      
                xmlElemTable.AppendChild(xmlElemRow);
            }
            // The root element is added only after all rows are attached; an empty grid produces
            // an empty Table element.
            xmldoc.AppendChild(xmlElemTable);
            //保存为xml文件
            xmldoc.Save(Application.StartupPath + "\\XML_DefaultValue.config");
            MessageBox.Show("导出成功");
        }
        /// <summary>
        /// 停止操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnStop_Click(object sender, EventArgs e)
        {
            // Clearing the queue and stopping the timer ends the batch. A reply still in flight
            // then finds OrderList empty, and Com_RecvData ignores it.
            SetEnable(true);
            timer_OverTime.Enabled = false;
            OrderList.Clear();
        }
        /// <summary>
        /// 保存数据列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>    
        private void btnScheme_Click(object sender, EventArgs e)
        {
            // Saves all seven cells of every row, plus the row's background color name, in the
            // layout that btnLoadValue_Click reads back.
            SaveFileDialog fd = new SaveFileDialog();
            fd.Filter = "*.xml|*.xml";
            if (fd.ShowDialog() == DialogResult.OK)
            {
                XmlDocument xmldoc = new XmlDocument();
                XmlDeclaration xmldecl;
                xmldecl = xmldoc.CreateXmlDeclaration("1.0", "utf-8", String.Empty);
                xmldoc.AppendChild(xmldecl);
                XmlElement xmlElemTable = xmldoc.CreateElement("Table");
                for (int i = 0; i < dgList.Rows.Count; i++)
                {
                    XmlElement xmlElemRow = xmldoc.CreateElement("Row");

                    XmlElement xmlElemRowID = xmldoc.CreateElement("ID");
                    XmlText xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[0].Value.ToString());
                    xmlElemRowID.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemRowID);

                    XmlElement xmlElemRowName = xmldoc.CreateElement("Name_CN");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[1].Value.ToString());
                    xmlElemRowName.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemRowName);

                    XmlElement xmlElemReadValue = xmldoc.CreateElement("ReadValue");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[2].Value.ToString());
                    xmlElemReadValue.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemReadValue);

                    XmlElement xmlElemReadResult = xmldoc.CreateElement("ReadResult");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[3].Value.ToString());
                    xmlElemReadResult.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemReadResult);

                    XmlElement xmlElemSetValue = xmldoc.CreateElement("SetValue");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[4].Value.ToString());
                    xmlElemSetValue.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemSetValue);

                    XmlElement xmlElemUnit = xmldoc.CreateElement("Unit");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[5].Value.ToString());
                    xmlElemUnit.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemUnit);

                    XmlElement xmlElemSetResult = xmldoc.CreateElement("SetResult");
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].Cells[6].Value.ToString());
                    xmlElemSetResult.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemSetResult);

                    XmlElement xmlElemColor = xmldoc.CreateElement("Color");
                    // A row whose color was never set has Color.Empty, whose Name is "0"; the
                    // loader skips that value.
                    xmltext = xmldoc.CreateTextNode(dgList.Rows[i].DefaultCellStyle.BackColor.Name);
                    xmlElemColor.AppendChild(xmltext);
                    xmlElemRow.AppendChild(xmlElemColor);

                    xmlElemTable.AppendChild(xmlElemRow);
                }
                xmldoc.AppendChild(xmlElemTable);
                //保存为xml文件
                xmldoc.Save(fd.FileName);
                MessageBox.Show("保存成功");
            }

        }
        /// <summary>
        /// 读取数据列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLoadValue_Click(object sender, EventArgs e)
        {

            // Replaces the grid contents with a list saved by btnScheme_Click. dtSaveReadedNode is
            // left unchanged.
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "*.xml|*.xml";
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                DataSet ds = new DataSet();
                try
                {
                    // DTDs are refused and no external resource is resolved, so any file carrying
                    // a DTD fails here and shows 文件无效.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(dlg.FileName, settings))
                    {
                        ds.ReadXml(reader);
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("文件无效");
                    return;
                }
                // The file must contain at least one table with ID, Name_CN, ReadValue,
                // ReadResult, SetValue, Unit, SetResult and Color columns, the layout
                // btnScheme_Click writes.
                // A list saved from an empty grid has no table and loads as empty.
                DataTable dt = ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
                // The previous rows are dropped before loading, so the file's rows replace the
                // list rather than being appended to it.
                dgList.Rows.Clear();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    int n = dgList.Rows.Add();
                    dgList.Rows[n].Cells[0].Value = dt.Rows[i]["ID"].ToString();
                    dgList.Rows[n].Cells[1].Value = dt.Rows[i]["Name_CN"].ToString();
                    // ReadXml turns the "\r\n" of multi-row values into "\n"; the frames need "\r\n".
                    dgList.Rows[n].Cells[2].Value = dt.Rows[i]["ReadValue"].ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
                    dgList.Rows[n].Cells[3].Value = dt.Rows[i]["ReadResult"].ToString();
                    dgList.Rows[n].Cells[4].Value = dt.Rows[i]["SetValue"].ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
                    dgList.Rows[n].Cells[5].Value = dt.Rows[i]["Unit"].ToString();
                    dgList.Rows[n].Cells[6].Value = dt.Rows[i]["SetResult"].ToString();
                    // The "0" that btnScheme_Click writes for an unset color leaves the row at its
                    // default background.
                    if (dt.Rows[i]["Color"].ToString() != "0")
                        dgList.Rows[n].DefaultCellStyle.BackColor = Color.FromName(dt.Rows[i]["Color"].ToString());
                }
                dgList.Refresh();
                MessageBox.Show("加载完毕");
            }
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClear_Click(object sender, EventArgs e)
        {

            // Each ticked box clears one column: 2 is read data, 3 is read result, 4 is set data
            // and 6 is set result. The unit column is never touched. dtSaveReadedNode is not
            // cleared, so reselecting the node brings the saved values back.
            if (chkReadData.Checked)
                ClearData(2);
            if (chkReadResult.Checked)
                ClearData(3);
            if (chkSetData.Checked)
                ClearData(4);
            if (chkSetResult.Checked)
                ClearData(6);
        }

        /// <summary>
        /// 进入生产模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnIn_Click(object sender, EventArgs e)
        {
            // Sends one read frame for a fixed ID directly, bypassing SendControl. The timer is
            // not armed and the buttons stay enabled, and because the queue is emptied first,
            // Com_RecvData discards the reply.
            OrderList.Clear();
            DataItemClass DataId = new DataItemClass();
            base.bReadFlag = true;
            DataId.DataID = "4F100000";
            byte[] sendFrame = base.iProtocol.ReadFrame(new DataItemClass[1] { DataId }, MeterPara.MeterAddress);
            if (ComPortConfig.Choice == 1) Com.Send(sendFrame);
            else Tcp.Send(sendFrame);
        }
        /// <summary>
        /// 退出生产模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOut_Click(object sender, EventArgs e)
        {
            // Same as entering production mode, with the other fixed ID; the reply is discarded
            // because the queue is empty.
            OrderList.Clear();
            DataItemClass DataId = new DataItemClass();
            base.bReadFlag = true;
            DataId.DataID = "4F110000";
            byte[] sendFrame = base.iProtocol.ReadFrame(new DataItemClass[1] { DataId }, MeterPara.MeterAddress);
            if (ComPortConfig.Choice == 1) Com.Send(sendFrame);
            else Tcp.Send(sendFrame);
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Copies the typed meter fields into MeterPara and MeterAddress without sending
            // anything.
            GetMeterInfo();
        }
        /// <summary>
        /// 创建表地址列表
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTable_MeterNo()
        {
            // Two preset meter addresses; GetMeterInfo reads the combo's Text, not this Value
            // column.
            DataTable dt = new DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            DataRow dr = dt.NewRow();
            dr["Text"] = "AAAAAAAAAAAA";
            dr["Value"] = "1";
            dt.Rows.Add(dr);
            dr = dt.NewRow();
            dr["Text"] = "999999999999";
            dr["Value"] = "2";
            dt.Rows.Add(dr);
            return dt;
        }

    
        /// <summary>
        /// 创建波特率
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTable_BaudRate()
        {
            // Six rates in the same order as tblBaud in GetReadFrame, so a SelectedIndex picks
            // both the rate and its code: index 4 (9600) gives code 32, sent as "20".
            DataTable dt = new DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            DataRow dr = dt.NewRow();
            dr["Text"] = 600;
            dr["Value"] = "1";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = 1200;
            dr["Value"] = "2";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = 2400;
            dr["Value"] = "3";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = 4800;
            dr["Value"] = "4";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = 9600;
            dr["Value"] = "5";
            dt.Rows.Add(dr);

            dr = dt.NewRow();
            dr["Text"] = 19200;
            dr["Value"] = "6";
            dt.Rows.Add(dr);

            return dt;
        }

        /// <summary>
        /// 创建权限列表
        /// </summary>
        /// <returns></returns>
        private DataTable CreateTable_Priority()
        {
            // Levels "00" to "17", eighteen entries, since the loop bound is inclusive;
            // GetMeterInfo parses the text back to an int.
            DataTable dt = new DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            DataRow dr;

            for (int i = 0; i <= 17; i++)
            {
                dr = dt.NewRow();
                dr["Text"] = i.ToString("d2");
                dr["Value"] = i;
                dt.Rows.Add(dr);
            }
            return dt;
        }
        /// <summary>
        /// 清空数据
        /// </summary>
        /// <param name="columnIndex"></param>
        private void ClearData(int columnIndex)
        {
            // Also resets the cell's own back color, so the result coloring applied by SetValue
            // disappears along with the text.
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                dgList.Rows[i].Cells[columnIndex].Value = string.Empty;
                dgList.Rows[i].Cells[columnIndex].Style.BackColor = Color.Empty;
            }
        }
        private void button1_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                fmDetails o_FmDetails = new fmDetails();
                o_FmDetails.ID = dgList.Rows[i].Cells[0].Value.ToString();
                o_FmDetails.DataBind();
                o_FmDetails.SetValue2();
                dgList.Rows[i].Cells[4].Value = o_FmDetails.strReturnValue;
                o_FmDetails.Dispose();
            }
        }
        /// <summary>
        /// 删除数据行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDel_Click(object sender, EventArgs e)
        {
            // Two passes are used: the first marks selected indexes, and the second removes from
            // the end. Removing from the end keeps earlier marked indexes valid; with rows 1 and 3
            // selected, removing 3 first leaves row 1 at index 1.
            int[] RemoveIndex = new int[dgList.Rows.Count];
            for (int i = 0; i < RemoveIndex.Length; i++)
                RemoveIndex[i] = -1;
            for (int i = dgList.Rows.Count - 1; i >= 0; i--)
            {
                if (dgList.Rows[i].Selected)
                {
                    RemoveIndex[i] = i;
                }
            }
            for (int i = dgList.Rows.Count - 1; i >= 0; i--)
            {
                if (RemoveIndex[i] != -1)
                {
                    dgList.Rows.RemoveAt(i);
                }
            }

        }
        /// <summary>
        /// 拖动开始-在开始拖动的时候记录树节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvDataID_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Only remembers the dragged node; no drag operation is started, and dgList_MouseUp
            // treats releasing the mouse over the grid as the drop.
            dragTN = (TreeNode)e.Item;
        }
        /// <summary>
        /// 拖动结束-在拖动结束的时候找到记录的节点信息，查找数据并展现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgList_MouseUp(object sender, MouseEventArgs e)
        {
            // Adds the dragged node's data items to the end of the current list instead of
            // replacing it.
            if (dragTN != null)
            {
                string id = ((NodeClass)(dragTN.Tag)).NodeID;
                // Top-level group IDs (two characters or fewer) and the root IDs "FE" and "FF" add
                // nothing.
                if (id.Length <= 2) return;
                if (id == "FE" || id == "FF") return;
                dtList = GetData.GetNodeListDetailsByID(id);
                // Groups "01" and "03" get a wider name column (280) than the others (200).
                if (id.Substring(0, 2) == "01" || id.Substring(0, 2) == "03")
                {
                    dgList.Columns[1].MinimumWidth = 280;
                    dgList.Columns[1].Width = 280;
                }
                else
                {
                    dgList.Columns[1].MinimumWidth = 200;
                    dgList.Columns[1].Width = 200;
                }
                // Keeps only rows whose ID appears in the catalog table chosen by the dragged
                // node's ID prefix.
                DataFilter_Drag(dtList);

                #region old
                // A node ID with no XX, YY or ZZ wildcard, nor the MM, NN or KK of a phase group,
                // names one data item, so only that row is kept.
                if (id.IndexOf("XX") == -1 && id.IndexOf("YY") == -1 && id.IndexOf("ZZ") == -1 && id.IndexOf("MM") == -1 && id.IndexOf("NN") == -1 && id.IndexOf("KK") == -1)
                {
                    for (int i = dtList.Rows.Count - 1; i >= 0; i--)
                    {
                        if (dtList.Rows[i][0].ToString().Trim() != id)
                            dtList.Rows.RemoveAt(i);

                    }
                }
                //移除已存在的数据项行
                for (int j = dtList.Rows.Count - 1; j >= 0; j--)
                {
                    // Rows already in the grid are not added twice. Because j counts down,
                    // removing row j and breaking leaves the remaining indexes valid.
                    for (int i = 0; i < dgList.Rows.Count; i++)
                    {
                        if (dtList.Rows[j][0].ToString().Trim() == dgList.Rows[i].Cells[0].Value.ToString().Trim())
                        {
                            dtList.Rows.RemoveAt(j);
                            break;
                        }
                    }
                    
                }
                // Cleared so that a later mouse-up over the grid does not add the same node again.
                dragTN = null;
                #endregion old

                // Unlike AfterSelect, the grid is not cleared here, so the new binder appends the
                // remaining rows after the existing ones.
                if (threadBingGrid != null && threadBingGrid.ThreadState == ThreadState.Running)
                {
                    threadBingGrid.Suspend();
                    threadBingGrid = null;
                }

                if (threadBingGrid == null || threadBingGrid.ThreadState == ThreadState.Stopped)
                {
                    threadBingGrid = new Thread(ReadDataThread);
                    threadBingGrid.Start();
                }
            }
        }
        /// <summary>
        /// 把从报文解释数据中获取的需要的数据,存储下来,得到操作过的数据项
        /// </summary>
        /// <param name="CurrentSelectedTN"></param>
        private void FillDataTable(TreeNode CurrentSelectedTN)
        {
            // Copies every grid row that has any non-empty value into dtSaveReadedNode.
            // IsExistItemID decides whether the row is updated or appended, so each ID is stored
            // once.
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                string ParentID = ((NodeClass)CurrentSelectedTN.Tag).NodeID;
                string ID = dgList.Rows[i].Cells[0].Value.ToString().Trim();
                string ReadData = dgList.Rows[i].Cells[2].Value.ToString().Trim();
                string ReadResult = dgList.Rows[i].Cells[3].Value.ToString().Trim();
                string SetData = dgList.Rows[i].Cells[4].Value.ToString().Trim();
                string SetResult = dgList.Rows[i].Cells[6].Value.ToString().Trim();
                if (ReadData != "" || ReadResult != "" || SetData != "" || SetResult != "")
                {
                    int nFind = IsExistItemID(ID);
                    if (nFind == -1)
                    {
                        DataRow dr = dtSaveReadedNode.NewRow();
                        dr["ParentID"] = CurrentSelectedTN.Tag.ToString();
                        dr["ID"] = ID;
                        dr["ReadData"] = ReadData;
                        dr["ReadResult"] = ReadResult;
                        dr["SetData"] = SetData;
                        dr["SetResult"] = SetResult;
                        dtSaveReadedNode.Rows.Add(dr);
                    }
                    else
                    {
                        dtSaveReadedNode.Rows[nFind]["ParentID"] = CurrentSelectedTN.Tag.ToString();
                        dtSaveReadedNode.Rows[nFind]["ID"] = ID;
                        dtSaveReadedNode.Rows[nFind]["ReadData"] = ReadData;
                        dtSaveReadedNode.Rows[nFind]["ReadResult"] = ReadResult;
                        dtSaveReadedNode.Rows[nFind]["SetData"] = SetData;
                        dtSaveReadedNode.Rows[nFind]["SetResult"] = SetResult;
                    }
                }
            }
        }

        /// <summary>
        /// Linear search on the trimmed ID; returns the first matching row index, or -1 when none
        /// matches.
        /// </summary>
        public int IsExistItemID(string id)
        {
            for (int i = 0; i < dtSaveReadedNode.Rows.Count; i++)
            {
                if (dtSaveReadedNode.Rows[i]["ID"].ToString().Trim() == id.Trim())
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// 填充DataGridView - 根据dtSaveReadedNode 的数据
        /// </summary>
        /// <param name="SelectedNode"></param>
        private void FillDataGridView(TreeNode SelectedNode)
        {
            // Puts the saved values back into matching grid rows. If dtSaveReadedNode held the
            // same ID twice, the later row would win, since the inner loop does not stop at a
            // match.
            if (SelectedNode == null) return;
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                for (int j = 0; j < dtSaveReadedNode.Rows.Count; j++)
                {
                    if (dtSaveReadedNode.Rows[j]["ID"].ToString().Trim() == dgList.Rows[i].Cells[0].Value.ToString().Trim())
                    {
                        dgList.Rows[i].Cells[2].Value = dtSaveReadedNode.Rows[j]["ReadData"].ToString();
                        dgList.Rows[i].Cells[3].Value = dtSaveReadedNode.Rows[j]["ReadResult"].ToString();
                        dgList.Rows[i].Cells[4].Value = dtSaveReadedNode.Rows[j]["SetData"].ToString();
                        dgList.Rows[i].Cells[6].Value = dtSaveReadedNode.Rows[j]["SetResult"].ToString();
                    }
                }
            }
        }
        #endregion Method Click
        #region Method SetEnable

        /// <summary>
        /// 设置按钮是否可用
        /// </summary>
        /// <param name="IsEnable"></param>
        public void SetEnable(bool IsEnable)
        {
            // Each button is set through Invoke when the call comes from a non-UI thread, as it
            // does when SendControl runs in the reply handler. btnStop is not in this list, so it
            // stays usable while a batch runs.
            if (btnRead.InvokeRequired)
            {
                btnRead.Invoke(SetButtonEnableValue, btnRead, IsEnable);
            }
            else
                btnRead.Enabled = IsEnable;

            if (btnSetting.InvokeRequired)
            {
                btnSetting.Invoke(SetButtonEnableValue, btnSetting, IsEnable);
            }
            else
                btnSetting.Enabled = IsEnable;

            if (btnDel.InvokeRequired)
            {
                btnDel.Invoke(SetButtonEnableValue, btnDel, IsEnable);
            }
            else
                btnDel.Enabled = IsEnable;

            if (btnLogon.InvokeRequired)
            {
                btnLogon.Invoke(SetButtonEnableValue, btnLogon, IsEnable);
            }
            else
                btnLogon.Enabled = IsEnable;

            if (btnScheme.InvokeRequired)
            {
                btnScheme.Invoke(SetButtonEnableValue, btnScheme, IsEnable);
            }
            else
                btnScheme.Enabled = IsEnable;

            if (btnIn.InvokeRequired)
            {
                btnIn.Invoke(SetButtonEnableValue, btnIn, IsEnable);
            }
            else
                btnIn.Enabled = IsEnable;

            if (btnLoadValue.InvokeRequired)
            {
                btnLoadValue.Invoke(SetButtonEnableValue, btnLoadValue, IsEnable);
            }
            else
                btnLoadValue.Enabled = IsEnable;

            if (btnCopy.InvokeRequired)
            {
                btnCopy.Invoke(SetButtonEnableValue, btnCopy, IsEnable);
            }
            else
                btnCopy.Enabled = IsEnable;

            if (btnOut.InvokeRequired)
            {
                btnOut.Invoke(SetButtonEnableValue, btnOut, IsEnable);
            }
            else
                btnOut.Enabled = IsEnable;

            if (btnClear.InvokeRequired)
            {
                btnClear.Invoke(SetButtonEnableValue, btnClear, IsEnable);
            }
            else
                btnClear.Enabled = IsEnable;
        }

        /// <summary>
        /// Target of SetButtonEnableValue; runs on the UI thread when invoked through
        /// Control.Invoke.
        /// </summary>
        public void SetButtonEnable(Button btn, bool IsEnable)
        {
            btn.Enabled = IsEnable;
        }

        #endregion Method SetEnable

        #region Method SaveOperData
        /// <summary>
        /// 保存读取设置项
        /// </summary>
        /// <param name="dataItem"></param>
        public void SaveOperData(int nType, DataItemClass dataItem)
        {
            // nType 0 writes the set columns; any other value writes the read columns (the reply
            // handler passes 1). The ID is matched exactly, without trimming, and an unmatched ID
            // gets a new row with an empty ParentID. Callers hold Lock_SaveOperData.
            string strData, strResult;
            strData = "ReadData";
            strResult = "ReadResult";
            if (nType == 0)
            {
                strData = "SetData";
                strResult = "SetResult";
            }

            bool IsFind = false;
            for (int i = 0; i < dtSaveReadedNode.Rows.Count; i++)
            {
                if (dataItem.DataID == dtSaveReadedNode.Rows[i]["ID"].ToString())
                {
                    dtSaveReadedNode.Rows[i][strData] = dataItem.DataValue;
                    // Stores the result as text, the same text SetValue puts into the grid's
                    // result column.
                    dtSaveReadedNode.Rows[i][strResult] = GetResult(dataItem.Result);
                    IsFind = true;
                    break;
                }
            }
            if (!IsFind)
            {
                DataRow dr = dtSaveReadedNode.NewRow();
                dr["ParentID"] = "";
                dr["ID"] = dataItem.DataID;
                dr[strData] = dataItem.DataValue;
                dr[strResult] = GetResult(dataItem.Result);
                dtSaveReadedNode.Rows.Add(dr);
            }
        }
        #endregion Method SaveOperData
        /// <summary>
        /// 通讯模块接收数据处理入口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Com_RecvData(object sender, ComSvr.ListenEventArgs e)
        {
            //清除通讯检查计时器，完成检查任务
            timer_OverTime.Stop();

            // Stopping the timeout first keeps OverDeal from also handling the item this reply
            // answers.
            byte[] readbuffer = e.Channel.ByteData;
            Results Result = Results.OtherError;
            //1.数据异常
            if (OrderList.Count < 1) return;
            // The head of the queue is the item this reply belongs to, because SendControl sends
            // one item at a time.
            DataItemClass dataId = (DataItemClass)OrderList[0];
            // "-1" marks the baud-change entry that GetReadFrame puts first in the queue.
            if (dataId.DataID == "-1")
            {
                // Only replies longer than 9 bytes are handled; a shorter reply leaves the command
                // queued, and the timer is started again so that the timeout handler drops it.
                if (readbuffer.Length <= 9)
                    timer_OverTime.Start();
                else
                {
                    // The port is closed before its rate is changed below.
                    Com.Close();                   
                    // Byte 10 minus 0x33 gives the rate code. For example, 0x3B gives 8, which
                    // selects 2400. A code not in this list leaves ComPortConfig.BaudRate as it
                    // was, but the entry is still removed.
                    if (readbuffer[8] == 0x97 && readbuffer.Length > 10)
                    {
                        int nBaud = readbuffer[10] - 0x33;
                        if (nBaud == 2)
                        {
                            ComPortConfig.BaudRate = 600;
                        }
                        else if (nBaud == 4)
                        {
                            ComPortConfig.BaudRate = 1200;
                        }
                        else if (nBaud == 8)
                        {
                            ComPortConfig.BaudRate = 2400;
                        }
                        else if (nBaud==0x10)
                        {
                            ComPortConfig.BaudRate = 4800;
                        }
                        else if (nBaud == 0x20)
                        {
                            ComPortConfig.BaudRate = 9600;
                        }
                        else if (nBaud == 0x40)
                        {
                            ComPortConfig.BaudRate = 19200;
                        }


                        // The baud entry is removed before SendControl, so the next frame sent is
                        // the first data item, at the new rate.
                        OrderList.RemoveAt(0);
                        // The port takes the stored rate before SendControl sends the next frame.
                        Com.Port.BaudRate = ComPortConfig.BaudRate;
                        SendControl();
                    }
                    else
                    {
                        // A failed baud change clears the whole queue, because the data items
                        // would be sent at a rate the meter may not be using; the empty queue
                        // reopens the port and gives the buttons back.
                        OrderList.Clear();
                        // With the queue empty, SendControl closes the port, restores
                        // ComPortConfig.BaudRate and re-enables the buttons before the message is
                        // shown.
                        SendControl();
                        MessageBox.Show("修改波特率失败!");
                    }
                }

                return;
            }
            //2.检查与解释串口数据
            if (base.bReadFlag)//读取数据
            {
                #region 读取数据处理
                // A frame must pass both the protocol check and IsFrameComplete; otherwise the
                // item is marked OtherError below.
                if (base.iProtocol.CheckFrame(readbuffer) && IsFrameComplete(readbuffer))
                {
                    // Control bytes 0xB1 and 0xB2 lead to a follow-up request instead of a result.
                    if (readbuffer[8] == 0xB1 || readbuffer[8] == 0xB2)
                    {
                        byte[] TempBuffer;
                        if (readbuffer[8] == 0xB1)
                        {
                            // The first part is kept whole, including its checksum and end byte.
                            BufferData = readbuffer;
                        }
                        else
                        {
                            // Splices a part onto what is already held. For example, with 30 bytes
                            // held and a 25-byte part, the result is 38 bytes: 28 held bytes, then
                            // the part's 8 payload bytes from index 14 (its last three bytes are
                            // left out), then the checksum and 0x16.
                            TempBuffer = new byte[BufferData.Length + readbuffer.Length - 2 - 15];
                            Array.Copy(BufferData, TempBuffer, BufferData.Length - 2);
                            TempBuffer[TempBuffer.Length - 1] = 0x16;
                            TempBuffer[TempBuffer.Length - 2] = BufferData[BufferData.Length - 2];
                            for (int i = 0; i < readbuffer.Length - 15 - 2; i++)
                            {
                                TempBuffer[(BufferData.Length - 2) + i] = readbuffer[i + 14];
                            }
                            // The checksum slot set above is only a placeholder until the payload
                            // is in place; it is recomputed over the joined buffer here.
                            TempBuffer[TempBuffer.Length - 2] = DataOper.CheckSum(TempBuffer, TempBuffer.Length);
                            BufferData = TempBuffer;
                        }
                        // The follow-up sequence number is 1 after the first partial frame and,
                        // after a 0xB2 frame, one more than the number that frame ends with;
                        // ReadFrameNext builds the request with it.
                        int nFrameNo = 0x01;//第一次设置为1
                        DataItemClass id = (DataItemClass)OrderList[0];
                        if (readbuffer[8] == 0xB2)
                            nFrameNo = (byte)(readbuffer[readbuffer.Length - 3] - 0x33) + 1;
                        byte[] bNextFrame = base.iProtocol.ReadFrameNext(new DataItemClass[] { id }, MeterAddress, nFrameNo);
                        // Restarting the timer gives each follow-up request the full timeout.
                        timer_OverTime.Stop();
                        timer_OverTime.Start();
                        if (ComPortConfig.Choice == 1)
                            Com.Send(bNextFrame);
                        else
                            Tcp.Send(bNextFrame);
                        // The item is not done yet: nothing is shown and the queue waits for the
                        // next part.
                        return;
                    }
                    else
                    {
                        // A 0x92 frame is the last part; it is spliced on the same way, and the
                        // joined buffer is then explained as a single reply.
                        if (readbuffer[8] == 0x92)//多于2次的
                        {
                            byte[] TempBuffer = new byte[BufferData.Length + readbuffer.Length - 2 - 15];
                            Array.Copy(BufferData, TempBuffer, BufferData.Length - 2);
                            TempBuffer[TempBuffer.Length - 1] = 0x16;
                            TempBuffer[TempBuffer.Length - 2] = BufferData[BufferData.Length - 2];
                            for (int i = 0; i < readbuffer.Length - 15 - 2; i++)
                                TempBuffer[(BufferData.Length - 2) + i] = readbuffer[i + 14];
                            TempBuffer[TempBuffer.Length - 2] = DataOper.CheckSum(TempBuffer, TempBuffer.Length);
                            BufferData = TempBuffer;
                        }
                        else
                            BufferData = readbuffer;
                        // Fills the item's value and result from the complete buffer.
                        dataId = base.iProtocol.ExplainReadFrame(BufferData, dataId);//读操作
                        // 停止 may have cleared the queue while this reply was handled.
                        if (OrderList.Count > 0) OrderList.RemoveAt(0);
                    }
                }
                else
                {
                    // A frame that fails the checks ends the item with OtherError, which SetValue
                    // shows in red.
                    dataId.Result = Results.OtherError;
                    if (OrderList.Count > 0) OrderList.RemoveAt(0);
                }
                // The result is stored under the lock so that BindDataToGrid never restores from a
                // half-updated table.
                lock (Lock_SaveOperData)
                {
                    SaveOperData(1,dataId);
                }               
                // Replies can arrive off the UI thread, so SetValue is marshalled through Invoke;
                // columns 2 and 3 receive the read value and result.
                if (dgList.InvokeRequired)
                    dgList.Invoke(SetGridValue, dgList, dataId, 2, 3);
                else
                    SetGridValue(dgList, dataId, 2, 3);

                //发送下一个控制码   
                #endregion 读取数据处理
            }
            else//下发数据
            {
                #region  写数据处理
                // Only the result is taken from a write reply; the set value shown in the grid
                // stays as the user entered it.
                if (base.iProtocol.CheckFrame(readbuffer))
                {                    
                    Result = base.iProtocol.ExplainWriteFrame(readbuffer);                   
                }
                else
                {                  
                    Result = Results.OtherError;
                }
                dataId.Result = Result;
                lock (Lock_SaveOperData)
                {                    
                    SaveOperData(0, dataId);
                }

                if (dgList.InvokeRequired)
                    dgList.Invoke(SetGridValue, dgList, dataId, 4, 6);
                else
                    SetGridValue(dgList, dataId, 4, 6); 

                // On a write, the item is removed only after the grid has been updated; SetValue
                // finds the row by DataID, not by its position in the queue. 停止 may have cleared
                // the queue meanwhile.
                if (OrderList.Count > 0) OrderList.RemoveAt(0);
                #endregion  写数据处理
            }

            // Sends the next queued item or, when the queue is empty, closes the port, restores
            // the configured rate and re-enables the buttons. The multi-part path returns before
            // reaching this call, so the same item stays at the head.
            SendControl();
        }

        /// <summary>
        /// 检查接收帧长度，后续帧需有已缓存的前一帧
        /// </summary>
        private bool IsFrameComplete(byte[] frame)
        {
            // Anything shorter than 9 bytes is rejected, since byte 8 is read next. Frames other
            // than 0xB2 and 0x92 need no stored part. A continuation needs a stored part of at
            // least two bytes and must itself be at least 17 bytes, which keeps the splice lengths
            // in Com_RecvData from going negative.
            if (frame == null || frame.Length < 9) return false;
            if (frame[8] != 0xB2 && frame[8] != 0x92) return true;
            return BufferData != null && BufferData.Length >= 2 && frame.Length >= 17;
        }

        /// <summary>
        /// 通讯超时处理
        /// </summary>
        public override void OverDeal()
        {
            // On a timeout, the head item is marked ReadOverTime or WriteOverTime according to
            // bReadFlag, shown in yellow in the matching columns, removed, and the next item is
            // sent. Unlike a reply, a timeout is not recorded in dtSaveReadedNode.
            base.OverDeal();
            if (OrderList.Count == 0) return;
            // A timed-out baud entry ("-1") matches no grid row, so nothing is shown; it is
            // dropped and the data items go out at the current port rate.
            DataItemClass dataId = (DataItemClass)OrderList[0];
            Results result = Results.ReadOverTime;
            int nDataColumn = 2;
            int nResultColumn = 3;
            if (!bReadFlag)
            {
                result = Results.WriteOverTime;
                nDataColumn = 4;
                nResultColumn = 6;
            }
            dataId.Result = result;
            if (dataId != null)
            {
                if (dgList.InvokeRequired)
                    dgList.Invoke(SetGridValue, dgList, dataId, nDataColumn, nResultColumn);
                else
                    SetGridValue(dgList, dataId, nDataColumn, nResultColumn);
            }
            if (OrderList.Count > 0) OrderList.RemoveAt(0);
            SendControl();
        }

        /// <summary>
        /// 把操作结果显示到表格中
        /// </summary>
        public void SetValue(DataGridView gv, DataItemClass dataItem, int nValueColumn, int nResultColumn)
        {
            // Updates the first row whose trimmed ID equals DataID. Only reads overwrite the value
            // column; a write keeps the set value as typed and changes just the result cell.
            Results result = dataItem.Result;
            for (int i = 0; i < gv.Rows.Count; i++)
            {
                if (gv.Rows[i].Cells[0].Value.ToString().Trim() == dataItem.DataID)
                {
                    if (bReadFlag)
                    {
                        gv.Rows[i].Cells[nValueColumn].Value = dataItem.DataValue;
                        // Mono sizes rows only when AutoSizeRowsMode is set, and then to the text
                        // without the cell's border, so the row is fitted to its lines here, as
                        // Windows does by itself.
                        if (Type.GetType("Mono.Runtime") != null)
                            gv.Rows[i].Height = gv.Rows[i].GetPreferredHeight(i, DataGridViewAutoSizeRowMode.AllCells, true) + 4;
                    }
                    // Result colors: yellow for a timeout, orange for a password error or no such
                    // item, red for other errors, gray for not supported, blue for none, and green
                    // for success.
                    if (result == Results.WriteOverTime || result == Results.ReadOverTime)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Yellow;
                    else if (result == Results.PasswordError || result == Results.NoDataItem)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Orange;
                    else if (result == Results.OtherError)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Red;
                    else if (result == Results.NotSupport)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Gray;
                    else if (result == Results.None)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Blue;
                    else if (result == Results.ReadSuccess || result == Results.WriteSuccess)
                        gv.Rows[i].Cells[nResultColumn].Style.BackColor = Color.Green;
                    gv.Rows[i].Cells[nResultColumn].Value = GetResult(result);

                    //滚动到当前操作的行
                    int nHeight = 0;
                    int nSumHeight = 0;
                    for (int j = nFirstIndex; j <= i; j++)
                    {
                        nHeight += gv.Rows[j].Height;
                    }
                    if (nHeight <= gv.Height)
                    {
                        gv.FirstDisplayedScrollingRowIndex = nFirstIndex;
                    }
                    else
                    {
                        // Otherwise the loop walks up from the updated row, adding row heights
                        // until they exceed the grid height, and starts the view a little below
                        // that point. For example, with a 500-pixel grid, 23-pixel rows and row 40
                        // updated, 22 rows give 506 pixels, so i becomes 18, nCount is 22, and the
                        // view starts at row 21.
                        nSumHeight = 0;
                        int nCount = 0;
                        while (i >= 0)
                        {
                            nSumHeight += gv.Rows[i].Height;
                            i--;
                            nCount++;
                            if (nSumHeight > gv.Height)
                            {
                                // Near the last rows, the view starts at i itself, so the top row
                                // index stays within the row count.
                                if (i + 3 >= gv.Rows.Count)
                                    gv.FirstDisplayedScrollingRowIndex = i;
                                else if (nCount <= 3)
                                    gv.FirstDisplayedScrollingRowIndex = i + 2;
                                else
                                    gv.FirstDisplayedScrollingRowIndex = i + 3;
                                return;
                            }
                        }
                    }
                    return;
                }
            }
        }

        #region Method SendControl


        /// <summary>
        /// 添加操作表示，哪些是需要操作的数据项
        /// </summary>
        public override void GetReadFrame()
        {
            // Rebuilds the queue for a read. The optional baud entry goes first, followed by one
            // item per queued grid row, in grid order.
            bool bInit = true;
            OrderList.Clear();
            #region 

            // Rate codes in the same order as the cbBaudRate entries; index 2 (2400) gives 8, sent
            // as "08".
            int[] tblBaud = new int[] { 2, 4, 8, 16, 32, 64 };
            if (cbChangeBaud.Checked)
            {
                DataItemClass di_baud1 = new DataItemClass();
                di_baud1.DataID = "-1";
                di_baud1.SetValue = tblBaud[cbBaudRate.SelectedIndex].ToString("X2");
                OrderList.Add(di_baud1);
            }
            else
            {
                // Without a baud change, the port is reopened at the configured rate before
                // reading.
                Com.Close();
                Com.ChangeBaudRate(ComPortConfig.BaudRate);
            }
            
            #endregion old
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                // With 操作选中 ticked, only selected rows are queued; otherwise every row is.
                if (chkOperType.Checked && !dgList.Rows[i].Selected) continue;
                DataItemClass di = new DataItemClass();
                di.DataID = dgList.Rows[i].Cells[0].Value.ToString();
                // Old read values and results are blanked, and the result cell reset to white, so
                // that only this batch's results show.
                dgList.Rows[i].Cells[2].Value = "";
                dgList.Rows[i].Cells[3].Value = "";
                dgList.Rows[i].Cells[3].Style.BackColor = Color.White;
                OrderList.Add(di);
                // Only the first queued row counts. If it lies above nFirstIndex, the scroll
                // origin moves two rows above it, but not below 0: a first queued row of 5 with
                // nFirstIndex 10 gives 3.
                if (bInit)
                {
                    bInit = false;
                    if (i < nFirstIndex)
                    {//双击的节点所对应的数据项
                        nFirstIndex = i - 2;
                        if (nFirstIndex < 0) nFirstIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the queue for a write. Rows with a blank set value are skipped, no baud entry
        /// is added, and only the set-result cells are cleared.
        /// </summary>
        public override void GetWriteFrame()
        {
            bool bInit = true;
            OrderList.Clear();
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                if (chkOperType.Checked && !dgList.Rows[i].Selected) continue;
                DataItemClass di = new DataItemClass();
                di.DataID = dgList.Rows[i].Cells[0].Value.ToString();
                di.DataValue = dgList.Rows[i].Cells[4].Value.ToString();
                if (di.DataValue.Trim() == "") continue;
                dgList.Rows[i].Cells[6].Value = "";
                dgList.Rows[i].Cells[6].Style.BackColor = Color.White;
                OrderList.Add(di);
                if (bInit)
                {
                    bInit = false;
                    if (i < nFirstIndex)
                    {//双击的节点所对应的数据项
                        nFirstIndex = i - 2;
                        if (nFirstIndex < 0) nFirstIndex = 0;
                    }
                }
            }
        }
        /// <summary>
        /// 发送操作
        /// </summary>
        public override void SendControl()
        {
            // ComInit runs once, when ComPortConfig.IsInit is false; the flag is set right after.
            if (!ComPortConfig.IsInit)
            {
                ComInit();
                ComPortConfig.IsInit = true;
            }
            if (OrderList.Count > 0)
            {
                byte[] SendData = null;
                DataItemClass dataId = (DataItemClass)OrderList[0];
                // The baud entry is always built as a write frame, carrying its rate code in
                // SetValue, even during a read batch.
                if (dataId.DataID == "-1")
                {
                    SendData = base.iProtocol.WriteFrame(new DataItemClass[1] { dataId }, MeterPara.MeterAddress, MeterPara.PWD, MeterPara.PWDType, MeterPara.OperCode);
                }
                else
                {
                    if (bReadFlag)
                    {
                        SendData = base.iProtocol.ReadFrame(new DataItemClass[1] { dataId }, MeterPara.MeterAddress);
                    }
                    else
                    {
                        SendData = base.iProtocol.WriteFrame(new DataItemClass[1] { dataId }, MeterPara.MeterAddress, MeterPara.PWD, MeterPara.PWDType, MeterPara.OperCode);
                    }
                }
                // The timer is armed before the frame goes out, so that a reply handled at once
                // stops it. Choice 1 means the serial port; any other value sends over TCP.
                timer_OverTime.Enabled = true;
                // Choice 1 sends over the serial port; any other value sends over TCP.
                if (ComPortConfig.Choice == 1)
                    Com.Send(SendData);
                else
                    Tcp.Send(SendData);
            }
            else
            {
                // An empty queue ends the batch: the port is reopened at ComPortConfig.BaudRate,
                // which a successful baud change has already updated.
                Com.Close();
                Com.ChangeBaudRate(ComPortConfig.BaudRate);
                SetEnable(true);
            }
        }


        #endregion Method SendControl

        #region Comm
        /// <summary>
        /// Adds the single root node "FE" and loads its children through LoadNode. Selecting the
        /// root fires AfterSelect, which ignores "FE".
        /// </summary>
        public void CreateTree()
        {
            TreeNode tn = new TreeNode();

            tn = new TreeNode();
            tn.Text = "样例电表";
            NodeClass nc = new NodeClass();
            nc.NodeName = "645样例电表";
            nc.NodeID = "FE";
            nc.NodeType = 0;
            tn.Tag = nc;
            tn.ImageIndex = 0;
            tvDataID.Nodes.Add(tn);
            LoadNode.GetNodeByParentID(tn);
            tn.Expand();
            tvDataID.SelectedNode = tn;
        }

        /// <summary>
        /// When a node expands, each of its children reloads its own children, so that expand
        /// markers appear one level ahead of what is visible.
        /// </summary>
        private void tvDataID_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // Mono reports every expansion with TreeViewAction.Unknown, Windows with Expand.
            if (e.Action == TreeViewAction.Expand || e.Action == TreeViewAction.Unknown)
            {
                foreach (TreeNode item in e.Node.Nodes)
                {
                    item.Nodes.Clear();
                    LoadNode.GetNodeByParentID(item);
                    // Mono keeps a child marked expanded through the reload, so its own
                    // AfterExpand would not run again: it is run here.
                    if (item.IsExpanded) { item.Collapse(); item.Expand(); }
                }
            }
        }

        /// <summary>
        /// Highlights the selected node, then rebuilds the grid with that node's data items.
        /// </summary>
        private void tvDataID_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (e.Node.Tag == null) return;            
            SetNodeColor(PreNode, e.Node);
            PreNode = e.Node;
            CurrentNode = e.Node;

            // Nothing is listed for two-character group IDs, "XXYYZZ" wildcard groups, 101FYYZZ,
            // the root IDs, or nodes without children.
            string id = ((NodeClass)(e.Node.Tag)).NodeID;
            //如果节点是数据项或者是大的数据标识，则不操作
            if (id.Length == 2) return;
            if (id.Substring(2, 6) == "XXYYZZ") return;
            if (id == "101FYYZZ") return;
            if (id == "FE" || id == "FF") return;
            if (e.Node.Nodes.Count == 0) return;  
            dtList = GetData.GetNodeListDetailsByID(((NodeClass)(e.Node.Tag)).NodeID);
            // Groups "01" and "03" get a 250-pixel name column, and the others 200.
            if (id.Substring(0, 2) == "01" || id.Substring(0, 2) == "03")
            {
                dgList.Columns[1].MinimumWidth = 200;//每次进行填充的列修正
                dgList.Columns[1].Width = 250;
            }
            else
            {
                dgList.Columns[1].MinimumWidth = 200;//每次进行填充的列修正
                dgList.Columns[1].Width = 200;
            }
            // DataFilter reads CurrentNode, which must already be set to this node, as it is
            // above.
            DataFilter(dtList);
            // An eight-character ID with none of the wildcard letters names one item, so only that
            // row is kept.
            if (id.IndexOf("XX") == -1 && id.IndexOf("YY") == -1 && id.IndexOf("ZZ") == -1 && id.IndexOf("MM") == -1 && id.IndexOf("NN") == -1 && id.IndexOf("KK") == -1 && id.Length == 8)
            {//是数据项
                for (int i = dtList.Rows.Count - 1; i >= 0; i--)
                {
                    if (dtList.Rows[i][0].ToString().Trim() != id)
                        dtList.Rows.RemoveAt(i);
                }
            }
            // A binder that is still running is aborted. The grid is then cleared, so the new
            // node's rows replace the old list rather than adding to it.
            if (threadBingGrid != null && threadBingGrid.ThreadState == ThreadState.Running)
            {
                threadBingGrid.Abort();
                threadBingGrid = null;
            }
            if (threadBingGrid == null || threadBingGrid.ThreadState == ThreadState.Stopped)
            {//DataGridView - 节点所对应的数据项
                if (dgList.RowCount > 0) dgList.Rows.Clear();
                threadBingGrid = new Thread(ReadDataThread);
                threadBingGrid.Start();
            }
        }

        private void tvDataID_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
        }

        /// <summary>
        /// 数据过滤
        /// </summary>
        /// <param name="dtFilter"></param>
        private void DataFilter(DataTable dtFilter)
        {
            // Keeps only the rows of dtFilter whose ID appears in the catalog picked by the node's
            // first two characters. "FE" uses GlobelPara.DataItemConfig, and any prefix not listed
            // uses dtKZSX.
            if (CurrentNode == null) return;
            string id = ((NodeClass)(CurrentNode.Tag)).NodeID;

            DataTable dt = null;
            // Copies are taken, so removing matched rows does not change LoadNode's tables.
            if (id.Substring(0, 2) == "00") dt = LoadNode.dtEnergy.Copy();
            else if (id.Substring(0, 2) == "01") dt = LoadNode.dtDemand.Copy();
            else if (id.Substring(0, 2) == "02") dt = LoadNode.dtInstant.Copy();
            else if (id.Substring(0, 2) == "03") dt = LoadNode.dtEvent.Copy();
            else if (id.Substring(0, 2) == "04") dt = LoadNode.dtPara.Copy();
            else if (id.Substring(0, 2) == "05") dt = LoadNode.dtFroze.Copy();
            else if (id == "FE") dt = GlobelPara.DataItemConfig.Copy();
            else dt = LoadNode.dtKZSX.Copy();

            // Each catalog row can match once. For example, with dtFilter A, B, A and catalog A,
            // C: the last A matches and removes catalog A, B is dropped, and the first A is
            // dropped, leaving one A.
            for (int i = dtFilter.Rows.Count - 1; i >= 0; i--)
            {
                bool bFind = false;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dtFilter.Rows[i][0].ToString().Trim() == dt.Rows[j][0].ToString().Trim())
                    {
                        bFind = true;
                        dt.Rows.RemoveAt(j);//移除行避免在移除列时循环两次
                        break;
                    }
                }
                if (!bFind)
                    dtFilter.Rows.RemoveAt(i);
            }
        }


        /// <summary>
        /// Same filtering as DataFilter, but keyed on the dragged node instead of the selected one.
        /// </summary>
        private void DataFilter_Drag(DataTable dtFilter)
        {
            if (dragTN == null) return;
            string id = ((NodeClass)(dragTN.Tag)).NodeID;

            DataTable dt = null;
            if (id.Substring(0, 2) == "00") dt = LoadNode.dtEnergy.Copy();
            else if (id.Substring(0, 2) == "01") dt = LoadNode.dtDemand.Copy();
            else if (id.Substring(0, 2) == "02") dt = LoadNode.dtInstant.Copy();
            else if (id.Substring(0, 2) == "03") dt = LoadNode.dtEvent.Copy();
            else if (id.Substring(0, 2) == "04") dt = LoadNode.dtPara.Copy();
            else if (id.Substring(0, 2) == "05") dt = LoadNode.dtFroze.Copy();
            else if (id == "FE") dt = GlobelPara.DataItemConfig.Copy();
            else dt = LoadNode.dtKZSX.Copy();

            for (int i = dtFilter.Rows.Count - 1; i >= 0; i--)
            {
                bool bFind = false;
                for (int j = 0; j < dt.Rows.Count; j++)
                {
                    if (dtFilter.Rows[i][0].ToString().Trim() == dt.Rows[j][0].ToString().Trim())
                    {
                        bFind = true;
                        dt.Rows.RemoveAt(j);//移除行避免在移除列时循环两次
                        break;
                    }
                }
                if (!bFind)
                    dtFilter.Rows.RemoveAt(i);
            }
        }

        /// <summary>
        /// The thread does no binding itself: it marshals BindDataToGrid onto the UI thread with
        /// Invoke and waits for it. It binds whatever dtList holds when it runs.
        /// </summary>
        private void ReadDataThread()
        {
            if (dgList.InvokeRequired)
            {
                Object[] Objs = new Object[] { dgList,dtList};
                this.Invoke(new FillDataToDataGrid(BindDataToGrid), Objs);
            }
            else BindDataToGrid(dgList,dtList);
            Thread.Sleep(1);
        }

        /// <summary>
        /// Appends one row per table row, with ID, name and unit from the catalog and empty value
        /// cells. It then restores saved values for every grid row, including rows that were
        /// already there before a drop.
        /// </summary>
        private void BindDataToGrid(DataGridView dglist,DataTable dt)
        {
            if (dglist == null) return;
  
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                DataRow dr = dt.Rows[i];
                DataGridViewRow dgr = new DataGridViewRow();
                // CreateCells gives the row the same seven cells as dgList's columns, so indexes 0
                // to 6 are valid.
                dgr.CreateCells(dglist);
                dgr.Cells[0].Value = dr["ID"].ToString().Trim();
                dgr.Cells[1].Value = dr["name_cn"].ToString().Trim();
                dgr.Cells[2].Value = "";
                dgr.Cells[3].Value = "";
                dgr.Cells[4].Value = "";
                dgr.Cells[5].Value = dr["unit"].ToString().Trim();
                dgr.Cells[6].Value = "";
                dglist.Rows.Add(dgr);
                // Repaints every 200 rows during long lists; row index 199 is the first repaint
                // point.
                if ((i + 1) % 200 == 0) dgList.Refresh();
            }
            dgList.Refresh();
            //填充数据
            DataTable dt1 = dtSaveReadedNode;

            // Results saved earlier for the same data IDs are restored, so reselecting a node
            // keeps what was read or set before. The lock keeps the reply handler from adding
            // rows meanwhile.
            lock (Lock_SaveOperData)
            if (dt1.Rows.Count > 0)
            {
                // The first saved row with a matching trimmed ID fills the read, read-result, set
                // and set-result cells.
                for (int j = 0; j < dgList.Rows.Count; j++)
                {
                    for (int i = 0; i < dt1.Rows.Count; i++)
                    {
                        if (dgList.Rows[j].Cells[0].Value.ToString().Trim() == dt1.Rows[i]["ID"].ToString().Trim())
                        {
                            dgList.Rows[j].Cells[2].Value = dt1.Rows[i]["ReadData"].ToString();
                            dgList.Rows[j].Cells[3].Value = dt1.Rows[i]["ReadResult"].ToString();
                            dgList.Rows[j].Cells[4].Value = dt1.Rows[i]["SetData"].ToString();
                            dgList.Rows[j].Cells[6].Value = dt1.Rows[i]["SetResult"].ToString();
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Flattens the subtree under tn into dt, one row per node, with the node ID, node name and
        /// parent ID in columns 0 to 2. Expanding and collapsing each child runs AfterExpand, which
        /// loads the next level, so the recursion reaches every level.
        /// </summary>
        public void GetNode(TreeNode tn, DataTable dt)
        {
            DataRow dataRow;
            foreach (TreeNode item in tn.Nodes)
            {
                dataRow = dt.NewRow();
                dataRow[0] = ((NodeClass)item.Tag).NodeID;
                dataRow[1] = ((NodeClass)item.Tag).NodeName;
                dataRow[2] = ((NodeClass)tn.Tag).NodeID;
                dt.Rows.Add(dataRow);
                item.Expand();
                item.Collapse();
                if (item.Nodes.Count > 0)
                    GetNode(item, dt);
            }
        }
        #endregion
        /// <summary>
        /// Gives back the previous node's default colors (Pre is null on the first selection) and
        /// marks the current node navy on white.
        /// </summary>
        public void SetNodeColor(TreeNode Pre, TreeNode Cur)
        {
            if (Pre != null)
            {
                Pre.BackColor = Color.Empty;
                Pre.ForeColor = Color.Black;
            }
            Cur.BackColor = Color.Navy;
            Cur.ForeColor = Color.White;
        }

        /// <summary>
        /// For each selected row, copies the read value into the set-value column so it can be
        /// written back. Item 04000101 is the exception.
        /// </summary>
        private void btnCopy_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < dgList.Rows.Count; i++)
            {
                if (dgList.Rows[i].Selected)
                {
                    if (dgList.Rows[i].Cells[0].Value.ToString() == "04000101")
                    {
                        // For 04000101, the read text is split on spaces. A weekday name in the
                        // second part becomes its two-digit index appended to the first part: "abc
                        // 星期三" becomes "abc03". With any other shape, only the first part is kept.
                        string old = dgList.Rows[i].Cells[2].Value.ToString();
                        string[] strArray = old.Split(' ');
                        string[] week = new string[] { "星期日", "星期一", "星期二", "星期三", "星期四", "星期五", "星期六" };

                        if (strArray.Length >= 1)
                            dgList.Rows[i].Cells[4].Value = strArray[0];
                        if (strArray.Length == 2)
                        {
                            for (int j = 0; j < week.Length; j++)
                                if (strArray[1] == week[j])
                                {
                                    dgList.Rows[i].Cells[4].Value = strArray[0] + j.ToString("d2");
                                    break;
                                }
                        }
                    }
                    else
                    {
                        dgList.Rows[i].Cells[4].Value = dgList.Rows[i].Cells[2].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Pads the address on the left with 'A' to 12 characters ("1234" becomes "AAAAAAAA1234")
        /// and shows the padded form.
        /// </summary>
        private void comboBox_Meter_No_MouseLeave(object sender, EventArgs e)
        {
            comboBox_Meter_No.Focus();
            MeterPara.MeterAddress = comboBox_Meter_No.Text.PadLeft(12, 'A');
            comboBox_Meter_No.Text = MeterPara.MeterAddress;
        }

        /// <summary>
        /// Pads the password on the left with '0' to 6 characters ("12" becomes "000012").
        /// </summary>
        private void comboBox_Password_MouseLeave(object sender, EventArgs e)
        {
            comboBox_Password.Focus();
            MeterPara.PWD = comboBox_Password.Text.PadLeft(6, '0');
            comboBox_Password.Text = MeterPara.PWD;
        }

      
        /// <summary>
        /// Opens the monitoring form, modeless, and hands it dtSaveReadedNode.
        /// </summary>
        private void button1_Click_1(object sender, EventArgs e)
        {
            fmWatch fmw = new fmWatch();
            fmw.dt = dtSaveReadedNode;
            fmw.Show();
        }

        /// <summary>
        /// Reads all three meter fields into MeterPara. The level text ("00" to "17") is parsed
        /// with int.Parse.
        /// </summary>
        public void GetMeterInfo()
        {            
            comboBox_Meter_No.Focus();
            MeterPara.MeterAddress =comboBox_Meter_No.Text.PadLeft(12, 'A');
            comboBox_Meter_No.Text = MeterPara.MeterAddress;

            comboBox_Priority.Focus();
            MeterPara.PWDType=int.Parse(comboBox_Priority.Text);

            comboBox_Password.Focus();
            MeterPara.PWD=comboBox_Password.Text.PadLeft(6, '0');
            comboBox_Password.Text = MeterPara.PWD;
            // The base-class MeterAddress is used by ReadFrameNext for follow-up frames, so it must
            // be kept equal to MeterPara.MeterAddress.
            MeterAddress=MeterPara.MeterAddress;
        }
        

        /// <summary>
        /// The rate list can be used only while the box is ticked; GetReadFrame reads its
        /// SelectedIndex only in that case.
        /// </summary>
        private void cbChangeBaud_CheckedChanged(object sender, EventArgs e)
        {
            cbBaudRate.Enabled = cbChangeBaud.Checked;
        }

        #region Windows Form Designer
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView tvDataID;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.ImageList ImgListTv;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnScheme;
        private System.Windows.Forms.Button btnLoadValue;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblMeter_No;
        private System.Windows.Forms.ComboBox comboBox_Meter_No;
        private System.Windows.Forms.ComboBox comboBox_Password;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ComboBox comboBox_Priority;
        private System.Windows.Forms.Button btnLogon;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.CheckBox chkOperType;
        private System.Windows.Forms.Button btnStop;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.CheckBox chkReadData;
        private System.Windows.Forms.CheckBox chkSetData;
        private System.Windows.Forms.CheckBox chkReadResult;
        private System.Windows.Forms.CheckBox chkSetResult;
        private System.Windows.Forms.Button btnIn;
        private System.Windows.Forms.Button btnOut;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button btnDel;
        /// <summary>
        /// Its seven columns, in order ItemID, ItemName, Read, ReadSResult, Write, Unit and
        /// SetResult, are indexes 0 to 6 throughout this class.
        /// </summary>
        private System.Windows.Forms.DataGridView dgList;
        private System.Windows.Forms.Button btnCopy;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemID;
        private System.Windows.Forms.DataGridViewTextBoxColumn ItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Read;
        private System.Windows.Forms.DataGridViewTextBoxColumn ReadSResult;
        private System.Windows.Forms.DataGridViewTextBoxColumn Write;
        private System.Windows.Forms.DataGridViewTextBoxColumn Unit;
        private System.Windows.Forms.DataGridViewTextBoxColumn SetResult;
        private System.Windows.Forms.CheckBox cbChangeBaud;
        private System.Windows.Forms.ComboBox cbBaudRate;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the tree on the left, the grid above and the buttons below. All grid
        /// columns are read-only, so set values change only through code such as the detail editor,
        /// copy and load. Rows auto-size to all cells.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmDataRead));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tvDataID = new System.Windows.Forms.TreeView();
            this.ImgListTv = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.dgList = new System.Windows.Forms.DataGridView();
            this.ItemID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Read = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ReadSResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Write = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Unit = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SetResult = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cbBaudRate = new System.Windows.Forms.ComboBox();
            this.cbChangeBaud = new System.Windows.Forms.CheckBox();
            this.btnOut = new System.Windows.Forms.Button();
            this.btnIn = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.chkOperType = new System.Windows.Forms.CheckBox();
            this.btnStop = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.chkSetResult = new System.Windows.Forms.CheckBox();
            this.btnExport = new System.Windows.Forms.Button();
            this.chkReadResult = new System.Windows.Forms.CheckBox();
            this.chkSetData = new System.Windows.Forms.CheckBox();
            this.chkReadData = new System.Windows.Forms.CheckBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnCopy = new System.Windows.Forms.Button();
            this.btnScheme = new System.Windows.Forms.Button();
            this.btnLoadValue = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnLogon = new System.Windows.Forms.Button();
            this.comboBox_Priority = new System.Windows.Forms.ComboBox();
            this.lblMeter_No = new System.Windows.Forms.Label();
            this.comboBox_Password = new System.Windows.Forms.ComboBox();
            this.comboBox_Meter_No = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.tvDataID);
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1195, 699);
            this.splitContainer1.SplitterDistance = 219;
            this.splitContainer1.TabIndex = 0;
            // 
            // tvDataID
            // 
            this.tvDataID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDataID.ImageIndex = 0;
            this.tvDataID.ImageList = this.ImgListTv;
            this.tvDataID.Indent = 14;
            this.tvDataID.ItemHeight = 18;
            this.tvDataID.Location = new System.Drawing.Point(0, 0);
            this.tvDataID.Name = "tvDataID";
            this.tvDataID.SelectedImageIndex = 0;
            this.tvDataID.Size = new System.Drawing.Size(219, 699);
            this.tvDataID.TabIndex = 0;
            this.tvDataID.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDataID_AfterSelect);
            this.tvDataID.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDataID_BeforeSelect);
            this.tvDataID.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvDataID_AfterExpand);
            this.tvDataID.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvDataID_ItemDrag);
            // 
            // ImgListTv
            // 
            this.ImgListTv.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListTv.ImageStream")));
            this.ImgListTv.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListTv.Images.SetKeyName(0, "orange.ico");
            this.ImgListTv.Images.SetKeyName(1, "grid.gif");
            this.ImgListTv.Images.SetKeyName(2, "areagrid.GIF");
            this.ImgListTv.Images.SetKeyName(3, "FreedLine.gif");
            this.ImgListTv.Images.SetKeyName(4, "group.ico");
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.dgList);
            this.splitContainer2.Panel2.Controls.Add(this.cbBaudRate);
            this.splitContainer2.Panel2.Controls.Add(this.cbChangeBaud);
            this.splitContainer2.Panel2.Controls.Add(this.btnOut);
            this.splitContainer2.Panel2.Controls.Add(this.btnIn);
            this.splitContainer2.Panel2.Controls.Add(this.button1);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox4);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox3);
            this.splitContainer2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainer2.Size = new System.Drawing.Size(972, 699);
            this.splitContainer2.SplitterDistance = 556;
            this.splitContainer2.TabIndex = 0;
            // 
            // dgList
            // 
            this.dgList.AllowUserToAddRows = false;
            this.dgList.AllowUserToDeleteRows = false;
            this.dgList.AllowUserToOrderColumns = true;
            this.dgList.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dgList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ItemID,
            this.ItemName,
            this.Read,
            this.ReadSResult,
            this.Write,
            this.Unit,
            this.SetResult});
            this.dgList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgList.Location = new System.Drawing.Point(0, 0);
            this.dgList.Name = "dgList";
            this.dgList.RowHeadersVisible = false;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgList.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgList.RowTemplate.Height = 23;
            this.dgList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgList.Size = new System.Drawing.Size(972, 556);
            this.dgList.TabIndex = 0;
            this.dgList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgList_CellDoubleClick);
            this.dgList.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dgList_MouseUp);
            // 
            // ItemID
            // 
            this.ItemID.DataPropertyName = "ID";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ItemID.DefaultCellStyle = dataGridViewCellStyle2;
            this.ItemID.HeaderText = "数据标识";
            this.ItemID.Name = "ItemID";
            this.ItemID.ReadOnly = true;
            this.ItemID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemID.Width = 59;
            // 
            // ItemName
            // 
            this.ItemName.DataPropertyName = "Name_CN";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ItemName.DefaultCellStyle = dataGridViewCellStyle3;
            this.ItemName.HeaderText = "含义";
            this.ItemName.MaxInputLength = 62767;
            this.ItemName.MinimumWidth = 220;
            this.ItemName.Name = "ItemName";
            this.ItemName.ReadOnly = true;
            this.ItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ItemName.Width = 300;
            // 
            // Read
            // 
            this.Read.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.Read.DataPropertyName = "ReadValue";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Read.DefaultCellStyle = dataGridViewCellStyle4;
            this.Read.HeaderText = "读取数据";
            this.Read.MinimumWidth = 100;
            this.Read.Name = "Read";
            this.Read.ReadOnly = true;
            this.Read.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Read.Width = 250;
            // 
            // ReadSResult
            // 
            this.ReadSResult.DataPropertyName = "ReadResult";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.ReadSResult.DefaultCellStyle = dataGridViewCellStyle5;
            this.ReadSResult.HeaderText = "读取结果";
            this.ReadSResult.MinimumWidth = 100;
            this.ReadSResult.Name = "ReadSResult";
            this.ReadSResult.ReadOnly = true;
            this.ReadSResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Write
            // 
            this.Write.DataPropertyName = "SetValue";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Write.DefaultCellStyle = dataGridViewCellStyle6;
            this.Write.HeaderText = "设置数据";
            this.Write.MinimumWidth = 100;
            this.Write.Name = "Write";
            this.Write.ReadOnly = true;
            this.Write.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // Unit
            // 
            this.Unit.DataPropertyName = "Unit";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Unit.DefaultCellStyle = dataGridViewCellStyle7;
            this.Unit.HeaderText = "单位";
            this.Unit.MinimumWidth = 100;
            this.Unit.Name = "Unit";
            this.Unit.ReadOnly = true;
            this.Unit.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // SetResult
            // 
            this.SetResult.DataPropertyName = "SetResult";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.SetResult.DefaultCellStyle = dataGridViewCellStyle8;
            this.SetResult.HeaderText = "设置结果";
            this.SetResult.MinimumWidth = 100;
            this.SetResult.Name = "SetResult";
            this.SetResult.ReadOnly = true;
            this.SetResult.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // cbBaudRate
            // 
            this.cbBaudRate.Enabled = false;
            this.cbBaudRate.FormattingEnabled = true;
            this.cbBaudRate.Location = new System.Drawing.Point(873, 61);
            this.cbBaudRate.Name = "cbBaudRate";
            this.cbBaudRate.Size = new System.Drawing.Size(96, 20);
            this.cbBaudRate.TabIndex = 23;
            // 
            // cbChangeBaud
            // 
            this.cbChangeBaud.AutoSize = true;
            this.cbChangeBaud.Location = new System.Drawing.Point(876, 33);
            this.cbChangeBaud.Name = "cbChangeBaud";
            this.cbChangeBaud.Size = new System.Drawing.Size(84, 16);
            this.cbChangeBaud.TabIndex = 22;
            this.cbChangeBaud.Text = "修改波特率";
            this.cbChangeBaud.UseVisualStyleBackColor = true;
            this.cbChangeBaud.CheckedChanged += new System.EventHandler(this.cbChangeBaud_CheckedChanged);
            // 
            // btnOut
            // 
            this.btnOut.Image = ((System.Drawing.Image)(resources.GetObject("btnOut.Image")));
            this.btnOut.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOut.Location = new System.Drawing.Point(743, 64);
            this.btnOut.Name = "btnOut";
            this.btnOut.Size = new System.Drawing.Size(107, 23);
            this.btnOut.TabIndex = 21;
            this.btnOut.Text = "退出生产模式";
            this.btnOut.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnOut.UseVisualStyleBackColor = true;
            this.btnOut.Click += new System.EventHandler(this.btnOut_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(743, 93);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(107, 23);
            this.button1.TabIndex = 24;
            this.button1.Text = "数据监视";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click_1);
            // 
            // btnIn
            // 
            this.btnIn.Image = ((System.Drawing.Image)(resources.GetObject("btnIn.Image")));
            this.btnIn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnIn.Location = new System.Drawing.Point(743, 30);
            this.btnIn.Name = "btnIn";
            this.btnIn.Size = new System.Drawing.Size(107, 23);
            this.btnIn.TabIndex = 20;
            this.btnIn.Text = "进入生产模式";
            this.btnIn.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnIn.UseVisualStyleBackColor = true;
            this.btnIn.Click += new System.EventHandler(this.btnIn_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnDel);
            this.groupBox2.Controls.Add(this.btnSetting);
            this.groupBox2.Controls.Add(this.btnRead);
            this.groupBox2.Controls.Add(this.chkOperType);
            this.groupBox2.Controls.Add(this.btnStop);
            this.groupBox2.ForeColor = System.Drawing.Color.Black;
            this.groupBox2.Location = new System.Drawing.Point(206, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(183, 111);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "操作选项";
            // 
            // btnDel
            // 
            this.btnDel.BackColor = System.Drawing.SystemColors.ControlLight;
            this.btnDel.Image = global::Win645_2007.Properties.Resources.delete;
            this.btnDel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDel.Location = new System.Drawing.Point(9, 76);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(59, 23);
            this.btnDel.TabIndex = 18;
            this.btnDel.Text = "删除";
            this.btnDel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnDel.UseVisualStyleBackColor = false;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnSetting
            // 
            this.btnSetting.Image = ((System.Drawing.Image)(resources.GetObject("btnSetting.Image")));
            this.btnSetting.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSetting.Location = new System.Drawing.Point(102, 40);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(54, 23);
            this.btnSetting.TabIndex = 15;
            this.btnSetting.Text = "设置";
            this.btnSetting.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSetting.UseVisualStyleBackColor = true;
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // btnRead
            // 
            this.btnRead.Image = ((System.Drawing.Image)(resources.GetObject("btnRead.Image")));
            this.btnRead.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRead.Location = new System.Drawing.Point(10, 40);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(54, 23);
            this.btnRead.TabIndex = 1;
            this.btnRead.Text = "召读";
            this.btnRead.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // chkOperType
            // 
            this.chkOperType.AutoSize = true;
            this.chkOperType.Checked = true;
            this.chkOperType.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkOperType.Location = new System.Drawing.Point(6, 18);
            this.chkOperType.Name = "chkOperType";
            this.chkOperType.Size = new System.Drawing.Size(72, 16);
            this.chkOperType.TabIndex = 14;
            this.chkOperType.Text = "操作选中";
            this.chkOperType.UseVisualStyleBackColor = true;
            // 
            // btnStop
            // 
            this.btnStop.Image = ((System.Drawing.Image)(resources.GetObject("btnStop.Image")));
            this.btnStop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStop.Location = new System.Drawing.Point(102, 76);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(54, 23);
            this.btnStop.TabIndex = 2;
            this.btnStop.Text = "停止";
            this.btnStop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.chkSetResult);
            this.groupBox4.Controls.Add(this.btnExport);
            this.groupBox4.Controls.Add(this.chkReadResult);
            this.groupBox4.Controls.Add(this.chkSetData);
            this.groupBox4.Controls.Add(this.chkReadData);
            this.groupBox4.Controls.Add(this.btnClear);
            this.groupBox4.ForeColor = System.Drawing.Color.Black;
            this.groupBox4.Location = new System.Drawing.Point(530, 9);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(190, 111);
            this.groupBox4.TabIndex = 18;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "清空数据";
            // 
            // chkSetResult
            // 
            this.chkSetResult.AutoSize = true;
            this.chkSetResult.Checked = true;
            this.chkSetResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSetResult.Location = new System.Drawing.Point(115, 48);
            this.chkSetResult.Name = "chkSetResult";
            this.chkSetResult.Size = new System.Drawing.Size(72, 16);
            this.chkSetResult.TabIndex = 17;
            this.chkSetResult.Text = "设置结果";
            this.chkSetResult.UseVisualStyleBackColor = true;
            // 
            // btnExport
            // 
            this.btnExport.Image = ((System.Drawing.Image)(resources.GetObject("btnExport.Image")));
            this.btnExport.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnExport.Location = new System.Drawing.Point(-7, 77);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(59, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "导出";
            this.btnExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Visible = false;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // chkReadResult
            // 
            this.chkReadResult.AutoSize = true;
            this.chkReadResult.Checked = true;
            this.chkReadResult.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReadResult.Location = new System.Drawing.Point(19, 48);
            this.chkReadResult.Name = "chkReadResult";
            this.chkReadResult.Size = new System.Drawing.Size(72, 16);
            this.chkReadResult.TabIndex = 16;
            this.chkReadResult.Text = "读取结果";
            this.chkReadResult.UseVisualStyleBackColor = true;
            // 
            // chkSetData
            // 
            this.chkSetData.AutoSize = true;
            this.chkSetData.Checked = true;
            this.chkSetData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkSetData.Location = new System.Drawing.Point(115, 15);
            this.chkSetData.Name = "chkSetData";
            this.chkSetData.Size = new System.Drawing.Size(72, 16);
            this.chkSetData.TabIndex = 15;
            this.chkSetData.Text = "设置数据";
            this.chkSetData.UseVisualStyleBackColor = true;
            // 
            // chkReadData
            // 
            this.chkReadData.AutoSize = true;
            this.chkReadData.Checked = true;
            this.chkReadData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReadData.Location = new System.Drawing.Point(19, 20);
            this.chkReadData.Name = "chkReadData";
            this.chkReadData.Size = new System.Drawing.Size(72, 16);
            this.chkReadData.TabIndex = 14;
            this.chkReadData.Text = "读取数据";
            this.chkReadData.UseVisualStyleBackColor = true;
            // 
            // btnClear
            // 
            this.btnClear.BackColor = System.Drawing.SystemColors.Control;
            this.btnClear.Image = global::Win645_2007.Properties.Resources.delete;
            this.btnClear.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClear.Location = new System.Drawing.Point(58, 73);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(78, 23);
            this.btnClear.TabIndex = 13;
            this.btnClear.Text = "清空数据";
            this.btnClear.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClear.UseVisualStyleBackColor = false;
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCopy);
            this.groupBox3.Controls.Add(this.btnScheme);
            this.groupBox3.Controls.Add(this.btnLoadValue);
            this.groupBox3.ForeColor = System.Drawing.Color.Black;
            this.groupBox3.Location = new System.Drawing.Point(407, 10);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(105, 111);
            this.groupBox3.TabIndex = 17;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据操作";
            // 
            // btnCopy
            // 
            this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
            this.btnCopy.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCopy.Location = new System.Drawing.Point(19, 18);
            this.btnCopy.Name = "btnCopy";
            this.btnCopy.Size = new System.Drawing.Size(57, 23);
            this.btnCopy.TabIndex = 8;
            this.btnCopy.Text = "复制";
            this.btnCopy.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCopy.UseVisualStyleBackColor = true;
            this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
            // 
            // btnScheme
            // 
            this.btnScheme.Image = ((System.Drawing.Image)(resources.GetObject("btnScheme.Image")));
            this.btnScheme.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnScheme.Location = new System.Drawing.Point(18, 49);
            this.btnScheme.Name = "btnScheme";
            this.btnScheme.Size = new System.Drawing.Size(57, 23);
            this.btnScheme.TabIndex = 6;
            this.btnScheme.Text = "保存";
            this.btnScheme.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnScheme.UseVisualStyleBackColor = true;
            this.btnScheme.Click += new System.EventHandler(this.btnScheme_Click);
            // 
            // btnLoadValue
            // 
            this.btnLoadValue.Image = ((System.Drawing.Image)(resources.GetObject("btnLoadValue.Image")));
            this.btnLoadValue.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLoadValue.Location = new System.Drawing.Point(17, 80);
            this.btnLoadValue.Name = "btnLoadValue";
            this.btnLoadValue.Size = new System.Drawing.Size(57, 23);
            this.btnLoadValue.TabIndex = 7;
            this.btnLoadValue.Text = "载入";
            this.btnLoadValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLoadValue.UseVisualStyleBackColor = true;
            this.btnLoadValue.Click += new System.EventHandler(this.btnLoadValue_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnLogon);
            this.groupBox1.Controls.Add(this.comboBox_Priority);
            this.groupBox1.Controls.Add(this.lblMeter_No);
            this.groupBox1.Controls.Add(this.comboBox_Password);
            this.groupBox1.Controls.Add(this.comboBox_Meter_No);
            this.groupBox1.Controls.Add(this.lblPassword);
            this.groupBox1.ForeColor = System.Drawing.Color.Black;
            this.groupBox1.Location = new System.Drawing.Point(11, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(181, 111);
            this.groupBox1.TabIndex = 13;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "表信息";
            // 
            // btnLogon
            // 
            this.btnLogon.Image = global::Win645_2007.Properties.Resources.Sure;
            this.btnLogon.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnLogon.Location = new System.Drawing.Point(63, 82);
            this.btnLogon.Name = "btnLogon";
            this.btnLogon.Size = new System.Drawing.Size(56, 23);
            this.btnLogon.TabIndex = 14;
            this.btnLogon.Text = "确定";
            this.btnLogon.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnLogon.UseVisualStyleBackColor = true;
            this.btnLogon.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // comboBox_Priority
            // 
            this.comboBox_Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Priority.FormattingEnabled = true;
            this.comboBox_Priority.Location = new System.Drawing.Point(40, 51);
            this.comboBox_Priority.Name = "comboBox_Priority";
            this.comboBox_Priority.Size = new System.Drawing.Size(45, 20);
            this.comboBox_Priority.TabIndex = 13;
            // 
            // lblMeter_No
            // 
            this.lblMeter_No.AutoSize = true;
            this.lblMeter_No.Location = new System.Drawing.Point(11, 25);
            this.lblMeter_No.Name = "lblMeter_No";
            this.lblMeter_No.Size = new System.Drawing.Size(29, 12);
            this.lblMeter_No.TabIndex = 10;
            this.lblMeter_No.Text = "表号";
            // 
            // comboBox_Password
            // 
            this.comboBox_Password.FormattingEnabled = true;
            this.comboBox_Password.Location = new System.Drawing.Point(89, 51);
            this.comboBox_Password.MaxLength = 6;
            this.comboBox_Password.Name = "comboBox_Password";
            this.comboBox_Password.Size = new System.Drawing.Size(79, 20);
            this.comboBox_Password.TabIndex = 12;
            // 
            // comboBox_Meter_No
            // 
            this.comboBox_Meter_No.FormattingEnabled = true;
            this.comboBox_Meter_No.Location = new System.Drawing.Point(40, 19);
            this.comboBox_Meter_No.MaxLength = 12;
            this.comboBox_Meter_No.Name = "comboBox_Meter_No";
            this.comboBox_Meter_No.Size = new System.Drawing.Size(131, 20);
            this.comboBox_Meter_No.TabIndex = 9;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 54);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(29, 12);
            this.lblPassword.TabIndex = 11;
            this.lblPassword.Text = "密码";
            // 
            // fmDataRead
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1195, 699);
            this.Controls.Add(this.splitContainer1);
            this.Name = "fmDataRead";
            this.Text = "DataRead";
            this.Load += new System.EventHandler(this.DataRead_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgList)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
