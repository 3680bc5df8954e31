/*
 * Monitoring window that streams a channel's message log into a text box and re-encodes selected
 * hex bytes. On load it takes Com and Tcp from fmMain and starts a background thread that every
 * 500 ms fetches messages from Com when ComPortConfig.Choice is 1, and from Tcp otherwise,
 * appending them through Invoke. nIndex counts lines shown, nState pauses polling while the buffer
 * is cleared, and bRun ends the loop when the form closes.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using System.Drawing;

namespace Win645_2007
{
    /////窗口类/////
    public class fmWindow : FormClass
    {
        private TextBox txtReport;
        private Button btnClearReport;
        private Button btnClearBuffer;
        private TextBox txtOld;
        private Label label2;
        private Button btn33;
        private Button btnAscii;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem toolStrip33;
        private ToolStripMenuItem toolStripAscii;
        private ToolStripMenuItem toolStrip33Ascii;
        private Label label1;
        private TextBox txtResult;
        private System.ComponentModel.IContainer components = null;

        public System.Threading.Thread thread = null;
        public delegate void delSetTextBoxValue(TextBox txt, string strText);//声明代理
        delSetTextBoxValue SetTextBoxValue = null;                   //声明代理的实例
        /// <summary>
        /// Count of messages already appended to txtReport; passed to GetMsg on each poll and
        /// advanced by the number returned.
        /// </summary>
        int nIndex = 0;
        /// <summary>
        /// 0 lets DoShow poll; any other value makes it skip polls while still sleeping.
        /// </summary>
        int nState = 0;
        public bool bRun = true;

        public fmWindow()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The context menu on txtReport runs the byte conversions on the selection; the
        /// initial-value and result boxes and their two buttons start hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmWindow));
            this.txtReport = new TextBox();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.toolStrip33 = new ToolStripMenuItem();
            this.toolStripAscii = new ToolStripMenuItem();
            this.toolStrip33Ascii = new ToolStripMenuItem();
            this.btnClearReport = new Button();
            this.btnClearBuffer = new Button();
            this.txtOld = new TextBox();
            this.label2 = new Label();
            this.btn33 = new Button();
            this.btnAscii = new Button();
            this.label1 = new Label();
            this.txtResult = new TextBox();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtReport
            // 
            this.txtReport.ContextMenuStrip = this.contextMenuStrip1;
            this.txtReport.Location = new Point(0, 0);
            this.txtReport.Multiline = true;
            this.txtReport.Name = "txtReport";
            this.txtReport.ScrollBars = ScrollBars.Both;
            this.txtReport.Size = new Size(711, 538);
            this.txtReport.TabIndex = 0;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStrip33,
                this.toolStripAscii,
                this.toolStrip33Ascii});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(125, 70);
            // 
            // toolStrip33
            // 
            this.toolStrip33.Name = "toolStrip33";
            this.toolStrip33.Size = new Size(124, 22);
            this.toolStrip33.Text = "-33";
            this.toolStrip33.Click += new EventHandler(this.toolStrip33_Click);
            // 
            // toolStripAscii
            // 
            this.toolStripAscii.Name = "toolStripAscii";
            this.toolStripAscii.Size = new Size(124, 22);
            this.toolStripAscii.Text = "Asicc";
            this.toolStripAscii.Click += new EventHandler(this.toolStripAscii_Click);
            // 
            // toolStrip33Ascii
            // 
            this.toolStrip33Ascii.Name = "toolStrip33Ascii";
            this.toolStrip33Ascii.Size = new Size(124, 22);
            this.toolStrip33Ascii.Text = "-33_Assic";
            this.toolStrip33Ascii.Click += new EventHandler(this.toolStrip33Ascii_Click);
            // 
            // btnClearReport
            // 
            this.btnClearReport.Location = new Point(155, 593);
            this.btnClearReport.Name = "btnClearReport";
            this.btnClearReport.Size = new Size(75, 23);
            this.btnClearReport.TabIndex = 1;
            this.btnClearReport.Text = "清空数据";
            this.btnClearReport.UseVisualStyleBackColor = true;
            this.btnClearReport.Click += new EventHandler(this.btnClearReport_Click);
            // 
            // btnClearBuffer
            // 
            this.btnClearBuffer.Location = new Point(319, 591);
            this.btnClearBuffer.Name = "btnClearBuffer";
            this.btnClearBuffer.Size = new Size(75, 23);
            this.btnClearBuffer.TabIndex = 2;
            this.btnClearBuffer.Text = "清楚缓存";
            this.btnClearBuffer.UseVisualStyleBackColor = true;
            this.btnClearBuffer.Click += new EventHandler(this.btnClearBuffer_Click);
            // 
            // txtOld
            // 
            this.txtOld.Location = new Point(82, 544);
            this.txtOld.Name = "txtOld";
            this.txtOld.Size = new Size(614, 21);
            this.txtOld.TabIndex = 3;
            this.txtOld.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(18, 573);
            this.label2.Name = "label2";
            this.label2.Size = new Size(53, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "转换结果";
            this.label2.Visible = false;
            // 
            // btn33
            // 
            this.btn33.Location = new Point(431, 590);
            this.btn33.Name = "btn33";
            this.btn33.Size = new Size(75, 23);
            this.btn33.TabIndex = 8;
            this.btn33.Text = "-33";
            this.btn33.UseVisualStyleBackColor = true;
            this.btn33.Visible = false;
            this.btn33.Click += new EventHandler(this.btn33_Click);
            // 
            // btnAscii
            // 
            this.btnAscii.Location = new Point(540, 591);
            this.btnAscii.Name = "btnAscii";
            this.btnAscii.Size = new Size(75, 23);
            this.btnAscii.TabIndex = 9;
            this.btnAscii.Text = "对应Asicc码";
            this.btnAscii.UseVisualStyleBackColor = true;
            this.btnAscii.Visible = false;
            this.btnAscii.Click += new EventHandler(this.btnAscii_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(40, 549);
            this.label1.Name = "label1";
            this.label1.Size = new Size(29, 12);
            this.label1.TabIndex = 4;
            this.label1.Text = "初值";
            this.label1.Visible = false;
            // 
            // txtResult
            // 
            this.txtResult.Location = new Point(82, 568);
            this.txtResult.Name = "txtResult";
            this.txtResult.Size = new Size(614, 21);
            this.txtResult.TabIndex = 6;
            this.txtResult.Visible = false;
            // 
            // fmWindow
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(724, 623);
            this.Controls.Add(this.btnAscii);
            this.Controls.Add(this.btn33);
            this.Controls.Add(this.txtResult);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtOld);
            this.Controls.Add(this.btnClearBuffer);
            this.Controls.Add(this.btnClearReport);
            this.Controls.Add(this.txtReport);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "fmWindow";
            this.Text = "数据监视";
            this.FormClosed += new FormClosedEventHandler(this.fmWindow_FormClosed);
            this.Load += new EventHandler(this.fmWindow_Load);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void fmWindow_Load(object sender, EventArgs e)
        {
            // Set before the thread starts, since DoShow reads Com or Tcp on its first pass.
            Com = fmMain.Com;
            Tcp = fmMain.Tcp;
            SetTextBoxValue = new delSetTextBoxValue(this.SetValue); //初始化代理实例
            // The delegate must exist before this runs, because DoShow hands it to Invoke; as a
            // background thread it does not keep the process alive.
            thread = new System.Threading.Thread(new System.Threading.ThreadStart(this.DoShow));
            thread.IsBackground = true;
            thread.Start();
        }

        public void DoShow()
        {
            while (bRun)
            {
                if (nState == 0)
                {
                    // The channel's list may have been cleared elsewhere (a page switch): start
                    // again from its beginning.
                    if ((ComPortConfig.Choice == 1 ? Com.MsgList.Count : Tcp.MsgList.Count) < nIndex) nIndex = 0;
                    ArrayList arr = new ArrayList();
                    if (ComPortConfig.Choice == 1) arr = Com.GetMsg(nIndex);
                    else arr = Tcp.GetMsg(nIndex);
                    string strformat = "";
                    // A batch over 3000 messages is dropped undisplayed, and both the counter and
                    // the channel's list are reset.
                    if (arr.Count > 3000)
                    {
                        arr.Clear();
                        nIndex = 0;
                        if (ComPortConfig.Choice == 1) Com.ClearMsg();
                        else Tcp.ClearMsg();
                    }
                    if (arr.Count > 0)
                    {
                        for (int i = 0; i < arr.Count; i++)
                        {
                            strformat = strformat + arr[i].ToString() + "\r\n";
                            nIndex++;
                        }
                        // The loop runs off the UI thread, so writes to txtReport are marshalled
                        // onto it.
                        if (txtReport.InvokeRequired)
                        {
                            txtReport.Invoke(SetTextBoxValue, new object[] { txtReport, strformat });
                        }
                        else SetValue(txtReport, strformat);
                    }
                }
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Runs on the UI thread when reached through DoShow's Invoke.
        /// </summary>
        public void SetValue(TextBox txt, string strText)
        {
            txt.Text = txt.Text + strText;//将串口信息添加在上面一次串口消息的后面。
            txt.Focus();//获取焦点。
            txt.Select(txt.TextLength, 0);//光标定位到文本最后。
            txt.ScrollToCaret();//滚动到光标处。
        }

        private void fmWindow_FormClosed(object sender, FormClosedEventArgs e)
        {
            // 600 ms is longer than DoShow's 500 ms sleep, giving the loop a pass to see bRun
            // false and exit before Abort is tried.
            bRun = false;
            Thread.Sleep(600);
            if (thread != null)
            {
                try
                {
                    if (thread.ThreadState == System.Threading.ThreadState.Running || thread.ThreadState == System.Threading.ThreadState.Background) thread.Abort();
                }
                catch (Exception) { }
                thread = null;
            }
            base.Dispose();
        }

        private void btnClearReport_Click(object sender, EventArgs e)
        {
            txtReport.Text = "";
        }

        /// <summary>
        /// nState pauses DoShow, the 1 s wait lets a poll already under way finish, then the list
        /// and counter are cleared and polling resumes.
        /// </summary>
        private void btnClearBuffer_Click(object sender, EventArgs e)
        {
            nState = 1;
            System.Threading.Thread.Sleep(1000);
            if (ComPortConfig.Choice == 1) Com.ClearMsg();
            else Tcp.ClearMsg();
            nIndex = 0;
            txtReport.Text = "";
            nState = 0;
        }

        /// <summary>
        /// nType 1 reads txtOld, other values read the selection in txtReport; output goes to
        /// txtResult. Space-separated tokens that parse as a hex byte are converted by OperType: 1
        /// subtracts 0x33 and prints hex, 0 prints the byte as a character, others subtract 0x33
        /// and print the character. Other tokens are copied unchanged.
        /// </summary>
        public void Oper(int nType, int OperType)
        {
            string str = "";
            if (nType == 1)    //旧数据
                str = txtOld.Text;
            else              //新数据
                str = txtReport.SelectedText;
            string strRet = "";
            string[] strList = str.Split(new Char[] { ' ' });
            foreach (string s in strList)
            {
                byte x = 0;
                if (byte.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out x))
                {
                    // Subtraction wraps within a byte: "35" gives "02", and "32" gives "FF".
                    if (OperType == 1)
                        strRet += ((byte)(x - 0x33)).ToString("X2") + " ";
                    else if (OperType == 0)
                        strRet += (char)x + " ";
                    else
                    {
                        x = (byte)(x - 0x33);
                        strRet += (char)x + " ";
                    }
                }
                else
                    strRet += s + " ";
            }

            txtResult.Text = strRet;
        }

        private void btnAscii_Click(object sender, EventArgs e)
        {
            Oper(1, 0);
        }

        private void btn33_Click(object sender, EventArgs e)
        {
            Oper(1, 1);
        }

        private void toolStrip33_Click(object sender, EventArgs e)
        {
            OperReport(0, 1);
        }

        private void toolStripAscii_Click(object sender, EventArgs e)
        {
            OperReport(0, 0);
        }

        private void toolStrip33Ascii_Click(object sender, EventArgs e)
        {
            OperReport(0, 2);
        }

        /// <summary>
        /// Same conversion as Oper on txtReport's selection, but the result replaces the selection
        /// in place, with a trailing space after every token.
        /// </summary>
        public void OperReport(int nType, int OperType)
        {
            string str = "";
            str = txtReport.SelectedText;
            string strRet = "";
            string[] strList = str.Split(new Char[] { ' ' });
            foreach (string s in strList)
            {
                byte x = 0;
                if (byte.TryParse(s, System.Globalization.NumberStyles.HexNumber, null, out x))
                {
                    if (OperType == 1)
                        strRet += ((byte)(x - 0x33)).ToString("X2") + " ";
                    else if (OperType == 0)
                        strRet += (char)x + " ";
                    else
                    {
                        x = (byte)(x - 0x33);
                        strRet += (char)x + " ";
                    }
                }
                else
                    strRet += s + " ";
            }
            txtReport.SelectedText = strRet;
        }
    }
}
