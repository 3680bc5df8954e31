using System;
using System.Windows.Forms;

namespace Win645_2007
{
    public partial class fmMain : Form
    {
        public fmMain()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Static so that child pages can reach the shared port and channel through fmMain.
        /// </summary>
        public static ComSvr.ComPort Com = null;//创建串口类对象
        public static ComSvr.TcpChannel Tcp = null;//创建通道类对象
        Form fm = null, fmWindow = null, fmDataList = null, fmProgram=null,fmConfig=null;
        Form fmLoad = null;
        private void fmMain_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized; 
            //打开串口
            Com = new ComSvr.ComPort(ComPortConfig.ComPortName,
                ComPortConfig.CDataBis, ComPortConfig.CStopBits,
                ComPortConfig.BaudRate, ComPortConfig.CParity);
            Com.WaitCLoseTime = ComPortConfig.WaitCloseTime;
            // The TCP channel is created and connected at startup whatever Choice holds.
            Tcp = new ComSvr.TcpChannel(ComPortConfig.IP, (uint)ComPortConfig.IPPort);
            Tcp.Connect();
            // Choice 1 selects the serial port. Any other value shows the TCP address, and the
            // baud-rate labels are blanked.
            if (ComPortConfig.Choice == 1)
            {
                tssComport.Text = "当前串口:";
                tssPortName.Text = ComPortConfig.ComPortName;
                tssBaurdRate.Text = "波特率:";
                tssBaurdRateValue.Text = ComPortConfig.BaudRate.ToString();
            }
            else
            {
                tssComport.Text = "当前通道:";
                tssPortName.Text = ComPortConfig.IP+":"+ComPortConfig.IPPort.ToString();
                tssBaurdRate.Text = "";
                tssBaurdRateValue.Text = "";
            }
            // The read page is shown on startup. It is stored in fmDataList so later read clicks
            // reuse it.
            fm = new fmDataRead();
            fm.TopLevel = false;
            fm.Parent = panelContent;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Show();
            fmDataList = fm;
        }

        private void Com_RecvData(object sender,
            ComSvr.ListenEventArgs e)
        {
        }
        private void tsProgram_Click(object sender, EventArgs e)//编程
        {
            // The port is released and its pending messages and event hookups are dropped before
            // switching, so the previous page's handlers never receive replies meant for this
            // page. ComInit then hooks up this page.
            ComSet();
            // Every page is embedded in the same panelContent, so the current page must be hidden
            // before another is shown, or the pages overlap.
            if (fm != null) fm.Visible = false;//不能去掉，保证页面的正常显示
            if (fmProgram != null)
            {
                fmProgram.Show();
                fm = fmProgram;
                ((fmProgram)fmProgram).ComInit();
            }
            else{
                fmProgram = new fmProgram();
                this.ShowForm(fmProgram);
                fm = fmProgram;
                ((fmProgram)fmProgram).ComInit();
            }
        }
        /// <summary>
        /// Embeds a form as a borderless child of panelContent. TopLevel must be false before
        /// Parent is set.
        /// </summary>
        public void ShowForm(Form fmshow)//新增窗体的显示
        {
            fmshow.TopLevel = false;
            fmshow.Parent = panelContent;
            fmshow.FormBorderStyle = FormBorderStyle.None;
            fmshow.Show();            
        }
        private void tsRead_Click(object sender, EventArgs e)//抄表
        {
            ComSet();
            // Every page is embedded in the same panelContent, so the current page must be hidden
            // before another is shown, or the pages overlap.
            if (fm != null) fm.Visible = false;//不能去掉，保证页面的正常显示
            if (fmDataList != null)
            {
                // When IsReload is set, the read page is rebuilt from scratch rather than reused,
                // and the flag is cleared so this happens only once per request.
                if (GlobelPara.IsReload)
                {
                    fmDataList.Dispose();
                    fmDataList = new fmDataRead(); 
                    ShowForm(fmDataList);
                    GlobelPara.IsReload = false;
                }
                else fmDataList.Show();
                fm = fmDataList; 
                ((fmDataRead)fmDataList).ComInit();
            }
            else
            {
                fmDataList = new fmDataRead();
                ShowForm(fmDataList);
                fm = fmDataList;
                ((fmDataRead)fmDataList).ComInit();
            }
        }
        /// <summary>
        /// Called before the read, program and load pages are shown, so that each page starts from
        /// a closed port with no queued messages.
        /// </summary>
        public void ComSet()//串口设置信息，抄表、编程、负荷窗口调出时，使用
        {
            Com.Close();
            Com.ClearMsg();
            Com.CancelEvent();
        }
        private void tsConfig_Click(object sender, EventArgs e)
        {
            // The config page does not use the port, so ComSet is not called here.
            if (fm != null) fm.Visible = false;//不能去掉，保证页面的正常显示
            if (fmConfig != null)
            {
                fmConfig.Show();
                fm = fmConfig;
            }
            else
            {
                fmConfig = new fmConfigDataItem();
                ShowForm(fmConfig);
                fm = fmConfig;
            }
        }

        private void tsWindow_Click(object sender, EventArgs e)//报文窗口
        {
            // The message window is a separate top-level window, and a fresh one replaces any
            // earlier one on each click.
            if (fmWindow != null)
            {
                fmWindow.Close();
                fmWindow.Dispose();
            }
            fmWindow = new fmWindow();       
            fmWindow.Show();
        }

        private void ComPort_Click(object sender, EventArgs e)
        {
            Form fmPort = new ComPortSetting();
            // Port and channel settings are applied only when the dialog returns OK. Cancelling
            // leaves the current connection as it is.
            if (fmPort.ShowDialog() == DialogResult.OK)
            {
                fmPort.Dispose();
                Com.Close();
                Com.Port.PortName=ComPortConfig.ComPortName;
                Com.Port.BaudRate =ComPortConfig.BaudRate;
                Com.Port.DataBits =ComPortConfig.CDataBis;
                Com.Port.StopBits =ComPortConfig.CStopBits;
                Com.Port.Parity =ComPortConfig.CParity;
                Com.Port.RtsEnable =ComPortConfig.Rts;
                Com.Port.DtrEnable =ComPortConfig.Dtr;
                Com.WaitCLoseTime =ComPortConfig.WaitCloseTime;
                Com.ClearMsg();
                Com.CancelEvent();
                // After the port settings are reassigned, listening restarts with a cleared queue.
                Com.StartListen();
                // The TCP channel is rebuilt so that a changed IP or port takes effect.
                Tcp = new ComSvr.TcpChannel(ComPortConfig.IP, (uint)ComPortConfig.IPPort);
                Tcp.Connect();
                ComPortConfig.IsInit = false;
                if (ComPortConfig.Choice == 1)
                {
                    tssComport.Text = "当前串口:";
                    tssPortName.Text = ComPortConfig.ComPortName;
                    tssBaurdRate.Text = "波特率:";
                    tssBaurdRateValue.Text = ComPortConfig.BaudRate.ToString();
                }
                else
                {
                    tssComport.Text = "当前通道:";
                    tssPortName.Text = ComPortConfig.IP + ":" + ComPortConfig.IPPort.ToString();
                    tssBaurdRate.Text = "";
                    tssBaurdRateValue.Text = "";
                }
            }
            fmPort.Dispose();
        }

        private void menuAbout_Click(object sender, EventArgs e)//关于
        {
            Form fmAbout = new About();
            fmAbout.Show();
        }

        /// <summary>
        /// Menu items forward to the matching toolbar handlers, so both paths behave the same.
        /// </summary>
        private void menuProgram_Click(object sender, EventArgs e)
        {
            tsProgram_Click(sender, e);
        }

        private void menuLoad_Click(object sender, EventArgs e)
        {
        }

        private void menuReport_Click(object sender, EventArgs e)
        {
            tsWindow_Click(sender, e);
        }

        private void menuReadData_Click(object sender, EventArgs e)
        {
            tsRead_Click(sender, e);
        }

        private void menuComSet_Click(object sender, EventArgs e)
        {
            ComPort_Click(sender, e);
        }

        private void menuConfig_Click(object sender, EventArgs e)
        {
            tsConfig_Click(sender, e);
        }

        private void tsAbout_Click(object sender, EventArgs e)
        {
            menuAbout_Click(sender, e);
        }

        private void fmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void tsLoad_Click(object sender, EventArgs e)//负荷
        {
            ComSet();
            // Every page is embedded in the same panelContent, so the current page must be hidden
            // before another is shown, or the pages overlap.
            if (fm != null) fm.Visible = false;//不能去掉，保证页面的正常显示
            if (fmLoad != null)
            {
                fmLoad.Show();
                fm = fmLoad;
                ((fmLoadData)fmLoad).ComInit();
            }
            else
            {
                fmLoad = new fmLoadData();
                ShowForm(fmLoad);
                fm = fmLoad;
                ((fmLoadData)fmLoad).ComInit();
            }
        }

        private void panelContent_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
