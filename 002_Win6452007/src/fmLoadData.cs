/*
 * Reads load-curve records from a meter over the serial or TCP channel from fmMain and lists them
 * in a grid. btnOK_Click puts one request in OrderList, and SendControl sends the head of that
 * list while the overtime timer runs. Com_RecvData stops the timer, checks and unmasks the reply,
 * decodes the records and adds them to the grid on the UI thread. If fewer records came back than
 * TotalNo still owes, it rewrites the request to continue after the last record and sends again.
 * Otherwise it drops the request. btnStop_Click ends that cycle through TotalNo.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections;
using Protocol;


namespace Win645_2007
{
    public partial class fmLoadData : FormClass
    {
        public fmLoadData()
        {
            InitializeComponent();
        }
        private IContainer components = null;
        public delegate void delSetGridValue(DataGridView gv, ArrayList array);
        public delSetGridValue SetGridValue = null;
        private byte[] BufferData = null;
        private int nFrameNo = 1; //当日返回数据记录块号
        private int currentNo = 0;
        private int TotalNo = 1;//总共要查询的负荷曲线记录块数

        /// <summary>
        /// Setting cmbType to index 0 fires cmbType_SelectedIndexChanged, which hides the time
        /// picker. SetGridValue must be wired before the first reply arrives.
        /// </summary>
        private void fmLoadData_Load(object sender, EventArgs e)
        {
            cmbContentType.SelectedIndex = 0;
            cmbType.SelectedIndex = 0;
            Com = fmMain.Com;
            Tcp = fmMain.Tcp;
            ComInit();
            Init();
            SetGridValue += new delSetGridValue(SetValue);
            dgList.RowHeadersVisible = false;
        }

        public override void ComInit()
        {
            Com.CancelEvent();
            Com.RecvData += new ComSvr.ListenEvent(Com_RecvData);           
            Tcp = fmMain.Tcp;
            Tcp.CancelEvent();
            Tcp.RecvData += new ComSvr.ListenEvent(Com_RecvData);
        }

        /// <summary>
        /// Only the head of OrderList is sent, as a one-element array. Choice 1 selects serial and
        /// anything else TCP. An empty list just stops the timer.
        /// </summary>
        public override void SendControl()
        {
            if (!ComPortConfig.IsInit) { ComInit(); ComPortConfig.IsInit = true; }
            if (OrderList.Count > 0)
            {
                byte[] buffer = null;

                Protocol.DataItemClass aItem = (Protocol.DataItemClass)OrderList[0];
                Protocol.DataItemClass[] aNewItem = new DataItemClass[1];
                aNewItem[0]= aItem ;
                buffer = p645.ReadFrame(aNewItem, MeterPara.MeterAddress);
               
                timer_OverTime.Enabled = true;

                if (ComPortConfig.Choice == 1)
                    Com.Send(buffer);
                else
                    Tcp.Send(buffer);
            }
            else
                timer_OverTime.Enabled = false;
        }

        private void Com_RecvData(object sender, ComSvr.ListenEventArgs e)
        {
            timer_OverTime.Stop();
            byte[] buffer = e.Channel.ByteData;
            if (OrderList.Count < 1) return;
            Protocol.DataItemClass item = (Protocol.DataItemClass)OrderList[0];

            // A reply that fails CheckFrame is ignored: the request stays queued and the timer
            // stays stopped.
            if (iProtocol.CheckFrame(buffer))
            {
                //判断返回帧结构
                if ((buffer[8] != 0x91) && (buffer[8] != 0xB1) && (buffer[8] != 0x92))
                {
                    // Reached when byte 8 is none of the three accepted values. The request is
                    // dropped without updating the grid.
                    OrderList.RemoveAt(0);
                    return;
                }
                int i = 0;
                // Only the bytes from index 14 up to the last two change; in a 20-byte frame, that
                // is bytes 14 to 17.
                for (i = 14; i < buffer.Length - 2; i++) buffer[i] -= 0x33;
                int iIndex = 14;
                ArrayList aDateTime = LoadDataClass.Explain(buffer, item.DataID, ref iIndex,ref item.Result);
                // Grid rows must be added on the UI thread, so the call goes through Invoke when
                // the reply comes in on another thread.
                if (this.InvokeRequired)
                    this.Invoke(SetGridValue, dgList, aDateTime);
                else
                    SetValue(dgList, aDateTime);


                string strTime = "";
                //每次只能召唤10组数据，所以从最后一块数据处开始继续召唤
                if (aDateTime != null && aDateTime.Count > 0 && aDateTime.Count < TotalNo)
                {
                    // The next request starts just after the last record's time and asks for the
                    // remainder. The ID switches to given-time mode, type 01.
                    strTime = DateTime.ParseExact(((LoadDataItem)aDateTime[aDateTime.Count - 1]).strDateTime, "yyMMddHHmm", null).AddMinutes(1).ToString("yyMMddHHmm");
                    // With TotalNo 10 and 4 records returned, 6 remain. The value becomes "06"
                    // followed by a time one minute after the last record.
                    TotalNo = TotalNo - aDateTime.Count;
                    item.DataID = "06" + item.DataID.Substring(2, 2) + "0001";
                    item.DataValue = TotalNo.ToString("D2") + strTime;
                    SendControl();
                }
                else 
                {
                    // Reached when every owed record has arrived, when none came back, or after
                    // btnStop_Click set TotalNo to 0.
                    OrderList.RemoveAt(0);
                }
                
            }
        }

        public override void OverDeal()
        {
        }

        /// <summary>
        /// Row numbers start from the grid's current row count, so numbering continues across
        /// follow-up replies. Ctrl+End then Home moves the view to the newest row.
        /// </summary>
        public void SetValue(DataGridView dgv, ArrayList array)
        {
            if (array == null || array.Count == 0)
                return;
            for (int i = 0; i < array.Count; i++)
            {
                Protocol.LoadDataItem aCode = (Protocol.LoadDataItem)array[i];
                if (aCode == null) continue;
                DataGridViewRow dr = new DataGridViewRow();
                dr.CreateCells(dgv);
                dr.Cells[0].Value = (dgv.Rows.Count + 1).ToString();//序号
                dr.Cells[1].Value = aCode.strDateTime;
                dr.Cells[2].Value = aCode.strDataValue;
                dgv.Rows.Add(dr);
            }
            dgv.Focus();
            System.Windows.Forms.SendKeys.Send("^{End}{Home}");
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int nn;
            if (!int.TryParse(txtNN.Text, out nn))
            {
                MessageBox.Show("数据格式错误，必须是整数");
                return;
            }
            OrderList.Clear();
            nFrameNo = 1; //当日返回数据记录块号
            Protocol.DataItemClass item = new Protocol.DataItemClass();
            // Content index 3 with type 1 gives "06030001". A count of 5 is sent as "05" followed
            // by the picker time.
            item.DataID = "06" + cmbContentType.SelectedIndex.ToString("D2") + "00" + cmbType.SelectedIndex.ToString("D2");
            item.DataValue = txtNN.Text.PadLeft(2,'0') + dtTime.Value.ToString("yyMMddHHmm");
            OrderList.Add(item);

            currentNo = 0;
            TotalNo = nn;
            dgList.Rows.Clear();
            SendControl();
        }

        /// <summary>
        /// Only index 1 shows the time picker. Index 0 does not change the visibility of lblName or
        /// txtNN.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbType.SelectedIndex == 0)
            {
                lblName.Text = "最早记录块";
                lblNameTime.Visible = false;
                dtTime.Visible = false;
            }
            else if (cmbType.SelectedIndex == 1)
            {
                lblName.Text = "记录块号";
                lblName.Visible = true;
                txtNN.Visible = true;
                lblNameTime.Visible = true;
                dtTime.Visible = true;
            }
            else if (cmbType.SelectedIndex == 2)
            {
                lblName.Text = "最近记录块";
                lblName.Visible = true;
                txtNN.Visible = true;
                lblNameTime.Visible = false;
                dtTime.Visible = false;
            }
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            // With nothing left owed, the next reply asks for no follow-up. The head item and the
            // timer are left as they are.
            TotalNo = 0;
        }

    }
}
