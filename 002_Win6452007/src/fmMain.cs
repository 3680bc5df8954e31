/*
 * Main window that shows one working page at a time inside panelContent and opens the report
 * window and About window as separate top-level windows. Page handlers hide the current page,
 * reuse a cached instance or create and embed a new one, then record it as the current page. At
 * load it builds the shared serial and TCP channels from ComPortConfig and fills the status bar.
 * Pages that talk to the meter first release the serial port through ComSet, then call their own
 * ComInit. Load must run first, because every handler that calls ComSet uses Com.
 */
using System;
using System.Windows.Forms;

namespace Win645_2007
{
    public partial class fmMain : Form
    {
        /// <summary>
        /// fm points to whichever embedded page is visible now; the others cache one instance per
        /// page so reopening reuses it and keeps its state.
        /// </summary>
        Form fm = null, fmWindow = null, fmDataList = null, fmProgram = null, fmConfig = null, fmLoad = null;
        /// <summary>
        /// Public static so the whole program can reach one shared serial channel; it stays null
        /// until fmMain_Load runs.
        /// </summary>
        public static ComSvr.ComPort Com = null;
        public static ComSvr.TcpChannel Tcp = null;

        public fmMain()
        {
            InitializeComponent();          
        }

        /// <summary>
        /// Opens maximized, then builds both channels and sets the data-read page as the default
        /// page.
        /// </summary>
        private void fmMain_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;//窗体最大化
            this.Text = String.Format("示例多功能表2007规约上位机软件 Ver{0}", Application.ProductVersion);

            Com = new ComSvr.ComPort(ComPortConfig.ComPortName, ComPortConfig.CDataBits, ComPortConfig.CStopBits, ComPortConfig.BaudRate, ComPortConfig.CParity);
            Com.WaitCloseTime = ComPortConfig.WaitCloseTime;
            // The TCP channel is created and connected whatever Choice says, so both channels
            // exist side by side.
            Tcp = new ComSvr.TcpChannel(ComPortConfig.IP, (uint)ComPortConfig.IPPort);
            Tcp.Connect();
            // Choice 1 shows the serial port name and baud rate; any other value shows the TCP
            // endpoint as IP, a colon and the port number, and blanks both baud labels.
            if (ComPortConfig.Choice == 1)
            {
                tssComport.Text = "当前串口:";
                tssPortName.Text = ComPortConfig.ComPortName;
                tssBaudRate.Text = "波特率:";
                tssBaudRateValue.Text = ComPortConfig.BaudRate.ToString();
            }
            else
            {
                tssComport.Text = "当前通道:";
                tssPortName.Text = ComPortConfig.IP + ":" + ComPortConfig.IPPort.ToString();
                tssBaudRate.Text = "";
                tssBaudRateValue.Text = "";
            }
            // The default page is embedded like ShowForm does and cached as fmDataList, so the
            // first read click reuses it instead of building a second one.
            fm = new fmDataRead();
            fm.TopLevel = false;
            fm.Parent = panelContent;
            fm.FormBorderStyle = FormBorderStyle.None;
            fm.Show();
            fmDataList = fm;
        }

        private void Com_RecvData(object sender, ComSvr.ListenEventArgs e)
        {
        }

        /// <summary>
        /// 编程
        /// </summary>
        private void tsProgram_Click(object sender, EventArgs e)//编程
        {
            // Releases the serial port before the page's ComInit sets it up again.
            ComSet();
            if (fm != null)
                fm.Visible = false;
            // ComInit is called on every switch, both for a reused page and a new one.
            if (fmProgram != null)//如果非第一次打开同一个页面
            {
                fmProgram.Show();
                fm = fmProgram;
                ((fmProgram)fmProgram).ComInit();
            }
            else
            {
                fmProgram = new fmProgram();
                ShowForm(fmProgram);
                fm = fmProgram;
                ((fmProgram)fmProgram).ComInit();
            }
        }

        /// <summary>
        /// TopLevel must be false before a form can take a control as Parent; this is what lets
        /// pages live inside panelContent.
        /// </summary>
        public void ShowForm(Form fmshow)
        {
            fmshow.TopLevel = false;
            fmshow.Parent = panelContent;
            fmshow.FormBorderStyle = FormBorderStyle.None;
            fmshow.Show();
        }

        /// <summary>
        /// 抄表
        /// </summary>
        private void tsRead_Click(object sender, EventArgs e)//抄表
        {
            ComSet();
            if (fm != null)
                fm.Visible = false;                    
            if (fmDataList != null)
            {
                // When GlobelPara.IsReload is set, the cached read page is disposed and rebuilt,
                // and the flag is cleared so later clicks reuse the new page.
                if (GlobelPara.IsReload)
                {
                    fmDataList.Dispose();
                    fmDataList = new fmDataRead();
                    ShowForm(fmDataList);
                    GlobelPara.IsReload = false;
                }
                else
                    fmDataList.Show();
                    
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
        /// Closes the serial channel, clears its pending messages and cancels its event hookup, so
        /// the next page starts from a closed port with an empty queue.
        /// </summary>
        public void ComSet()
        {
            Com.Close();
            Com.ClearMsg();
            Com.CancelEvent();            
        }

        /// <summary>
        /// 配置
        /// </summary>
        private void tsConfig_Click(object sender, EventArgs e)//配置
        {
            // The configuration page does not touch the channel: no ComSet and no ComInit.
            if (fm != null)
                fm.Visible = false;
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

        /// <summary>
        /// 报文
        /// </summary>
        private void tsWindow_Click(object sender, EventArgs e)//报文
        {
            // Any earlier report window is closed and disposed first, so at most one is open. It
            // is a separate window and leaves fm unchanged.
            if (fmWindow != null)
            {
                fmWindow.Close();
                fmWindow.Dispose();
            }
            fmWindow = new fmWindow();
            fmWindow.Show();
        }

        /// <summary>
        /// 端口
        /// </summary>
        private void ComPort_Click(object sender, EventArgs e)   //端口
        {
            // After OK, the new settings are read from ComPortConfig and applied to both channels.
            // Cancel changes nothing.
            Form fmSerial = new ComPortSetting();
            if (fmSerial.ShowDialog() == DialogResult.OK)
            {
                //更改通讯口,先关闭,有ComPort.Port.IsOpen来判断,所以要重新监听
                fmSerial.Dispose();
                // The port is closed before its settings change, since SerialPort rejects a new
                // PortName while it is open.
                Com.Close();
                Com.Port.PortName = ComPortConfig.ComPortName;
                Com.Port.BaudRate = ComPortConfig.BaudRate;
                Com.Port.DataBits = ComPortConfig.CDataBits;
                Com.Port.StopBits = ComPortConfig.CStopBits;
                Com.Port.Parity = ComPortConfig.CParity;
                Com.Port.RtsEnable = ComPortConfig.Rts;
                Com.Port.DtrEnable = ComPortConfig.Dtr;
                Com.WaitCloseTime = ComPortConfig.WaitCloseTime;
                Com.ClearMsg();
                Com.CancelEvent();
                // Listening restarts on the closed port with the new settings, after the queue and
                // event are cleared.
                Com.StartListen();

                // The old TcpChannel is closed and a new one takes the new IP and port.
                Tcp.Close();
                // The old TcpChannel is closed and a new one takes the new IP and port.
                Tcp = new ComSvr.TcpChannel(ComPortConfig.IP, (uint)ComPortConfig.IPPort);
                Tcp.Connect();

                ComPortConfig.IsInit = false;
                // Same status-bar rule as at load, so the labels follow the channel just chosen.
                if (ComPortConfig.Choice == 1)
                {
                    tssComport.Text = "当前串口:";
                    tssPortName.Text = ComPortConfig.ComPortName;
                    tssBaudRate.Text = "波特率:";
                    tssBaudRateValue.Text = ComPortConfig.BaudRate.ToString();
                }
                else
                {
                    tssComport.Text = "当前通道:";
                    tssPortName.Text = ComPortConfig.IP + ":" + ComPortConfig.IPPort.ToString();
                    tssBaudRate.Text = "";
                    tssBaudRateValue.Text = "";
                }
            }
            fmSerial.Dispose();
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {
            Form fmAbout = new About();
            fmAbout.Show();
        }

        /// <summary>
        /// Each menu item forwards to the matching toolbar handler, so menu and toolbar share one
        /// path.
        /// </summary>
        private void menuProgram_Click(object sender, EventArgs e)
        {
            tsProgram_Click(sender, e);
        }

        private void menuLoad_Click(object sender, EventArgs e)
        {
            tsLoad_Click(sender, e);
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

        /// <summary>
        /// 负荷数据
        /// </summary>
        private void tsLoad_Click(object sender, EventArgs e)
        {
            // Load-data page: same pattern as programming, with the port released first and
            // ComInit called on every switch.
            ComSet();
            if (fm != null)
                fm.Visible = false;
            if (fmLoad != null)//如果非第一次打开同一个页面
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
