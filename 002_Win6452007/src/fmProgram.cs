using System;
using System.Windows.Forms;
using System.Drawing;
using Protocol;

namespace Win645_2007
{
    public class fmProgram : FormClass
    {
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnCommonTiming;
        private System.Windows.Forms.Button btnBroadTiming;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.Button btnClearEvent;
        private System.Windows.Forms.Button btnClearMeter;
        private System.Windows.Forms.Button btnClearDemand;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btnCommonFreeze;
        private System.Windows.Forms.Button btnBroadFreeze;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button btnPassword;
        private System.Windows.Forms.Button btnComm_Rate;
        private System.Windows.Forms.Button btnAddress;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnLogon;
        private System.Windows.Forms.ComboBox comboBox_Priority;
        private System.Windows.Forms.Label lblMeter_No;
        private System.Windows.Forms.ComboBox comboBox_Password;
        private System.Windows.Forms.ComboBox comboBox_Meter_No;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Button btnScreen;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();            
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProgram));
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnScreen = new System.Windows.Forms.Button();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.btnLogon = new System.Windows.Forms.Button();
            this.comboBox_Priority = new System.Windows.Forms.ComboBox();
            this.lblMeter_No = new System.Windows.Forms.Label();
            this.comboBox_Password = new System.Windows.Forms.ComboBox();
            this.comboBox_Meter_No = new System.Windows.Forms.ComboBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnCommonTiming = new System.Windows.Forms.Button();
            this.btnBroadTiming = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.btnCommonFreeze = new System.Windows.Forms.Button();
            this.btnBroadFreeze = new System.Windows.Forms.Button();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnClearEvent = new System.Windows.Forms.Button();
            this.btnClearMeter = new System.Windows.Forms.Button();
            this.btnClearDemand = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnPassword = new System.Windows.Forms.Button();
            this.btnComm_Rate = new System.Windows.Forms.Button();
            this.btnAddress = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panel1.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnScreen);
            this.panel1.Controls.Add(this.groupBox5);
            this.panel1.Controls.Add(this.groupBox3);
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox4);
            this.panel1.Controls.Add(this.groupBox1);
            this.panel1.Location = new System.Drawing.Point(334, 179);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(728, 460);
            this.panel1.TabIndex = 2;
            //
            // btnScreen
            //
            this.btnScreen.Location = new System.Drawing.Point(298, 318);
            this.btnScreen.Name = "btnScreen";
            this.btnScreen.Size = new System.Drawing.Size(75, 23);
            this.btnScreen.TabIndex = 15;
            this.btnScreen.Text = "全屏显示";
            this.btnScreen.UseVisualStyleBackColor = true;
            this.btnScreen.Click += new System.EventHandler(this.btnScreen_Click);
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.btnLogon);
            this.groupBox5.Controls.Add(this.comboBox_Priority);
            this.groupBox5.Controls.Add(this.lblMeter_No);
            this.groupBox5.Controls.Add(this.comboBox_Password);
            this.groupBox5.Controls.Add(this.comboBox_Meter_No);
            this.groupBox5.Controls.Add(this.lblPassword);
            this.groupBox5.ForeColor = System.Drawing.Color.Black;
            this.groupBox5.Location = new System.Drawing.Point(254, 141);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(174, 111);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "表信息";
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
            this.btnLogon.Click += new System.EventHandler(this.btnLogon_Click);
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
            this.comboBox_Meter_No.Size = new System.Drawing.Size(128, 20);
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
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCommonTiming);
            this.groupBox3.Controls.Add(this.btnBroadTiming);
            this.groupBox3.Location = new System.Drawing.Point(11, 234);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(237, 163);
            this.groupBox3.TabIndex = 3;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "校时";
            // 
            // btnCommonTiming
            // 
            this.btnCommonTiming.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCommonTiming.Image = global::Win645_2007.Properties.Resources.Clock01;
            this.btnCommonTiming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCommonTiming.Location = new System.Drawing.Point(54, 84);
            this.btnCommonTiming.Name = "btnCommonTiming";
            this.btnCommonTiming.Size = new System.Drawing.Size(93, 28);
            this.btnCommonTiming.TabIndex = 2;
            this.btnCommonTiming.Text = "普通校时";
            this.btnCommonTiming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCommonTiming.UseVisualStyleBackColor = true;
            this.btnCommonTiming.Click += new System.EventHandler(this.btnCommonTiming_Click);
            // 
            // btnBroadTiming
            // 
            this.btnBroadTiming.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBroadTiming.Image = global::Win645_2007.Properties.Resources.Clock02;
            this.btnBroadTiming.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBroadTiming.Location = new System.Drawing.Point(54, 35);
            this.btnBroadTiming.Name = "btnBroadTiming";
            this.btnBroadTiming.Size = new System.Drawing.Size(93, 28);
            this.btnBroadTiming.TabIndex = 1;
            this.btnBroadTiming.Text = "广播校时";
            this.btnBroadTiming.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBroadTiming.UseVisualStyleBackColor = true;
            this.btnBroadTiming.Click += new System.EventHandler(this.btnBroadTiming_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.btnCommonFreeze);
            this.groupBox2.Controls.Add(this.btnBroadFreeze);
            this.groupBox2.Location = new System.Drawing.Point(437, 234);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(230, 163);
            this.groupBox2.TabIndex = 4;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "冻结电量";
            // 
            // btnCommonFreeze
            // 
            this.btnCommonFreeze.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCommonFreeze.Image = global::Win645_2007.Properties.Resources.Freeze_02;
            this.btnCommonFreeze.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCommonFreeze.Location = new System.Drawing.Point(80, 84);
            this.btnCommonFreeze.Name = "btnCommonFreeze";
            this.btnCommonFreeze.Size = new System.Drawing.Size(106, 28);
            this.btnCommonFreeze.TabIndex = 2;
            this.btnCommonFreeze.Text = "   普通冻结电量";
            this.btnCommonFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCommonFreeze.UseVisualStyleBackColor = true;
            this.btnCommonFreeze.Click += new System.EventHandler(this.btnCommonFreeze_Click);
            // 
            // btnBroadFreeze
            // 
            this.btnBroadFreeze.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBroadFreeze.Image = global::Win645_2007.Properties.Resources.Freeze_01;
            this.btnBroadFreeze.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBroadFreeze.Location = new System.Drawing.Point(80, 35);
            this.btnBroadFreeze.Name = "btnBroadFreeze";
            this.btnBroadFreeze.Size = new System.Drawing.Size(106, 28);
            this.btnBroadFreeze.TabIndex = 1;
            this.btnBroadFreeze.Text = "   广播冻结电量";
            this.btnBroadFreeze.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBroadFreeze.UseVisualStyleBackColor = true;
            this.btnBroadFreeze.Click += new System.EventHandler(this.btnBroadFreeze_Click);
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnClearEvent);
            this.groupBox4.Controls.Add(this.btnClearMeter);
            this.groupBox4.Controls.Add(this.btnClearDemand);
            this.groupBox4.Location = new System.Drawing.Point(434, 31);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(230, 163);
            this.groupBox4.TabIndex = 5;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "清数据";
            // 
            // btnClearEvent
            // 
            this.btnClearEvent.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearEvent.Image = global::Win645_2007.Properties.Resources.Clear03;
            this.btnClearEvent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearEvent.Location = new System.Drawing.Point(80, 118);
            this.btnClearEvent.Name = "btnClearEvent";
            this.btnClearEvent.Size = new System.Drawing.Size(103, 28);
            this.btnClearEvent.TabIndex = 3;
            this.btnClearEvent.Text = "     事件清零";
            this.btnClearEvent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearEvent.UseVisualStyleBackColor = true;
            this.btnClearEvent.Click += new System.EventHandler(this.btnClearEvent_Click);
            // 
            // btnClearMeter
            // 
            this.btnClearMeter.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearMeter.Image = global::Win645_2007.Properties.Resources.Clear02;
            this.btnClearMeter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearMeter.Location = new System.Drawing.Point(80, 74);
            this.btnClearMeter.Name = "btnClearMeter";
            this.btnClearMeter.Size = new System.Drawing.Size(103, 28);
            this.btnClearMeter.TabIndex = 2;
            this.btnClearMeter.Text = "     电表清零";
            this.btnClearMeter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearMeter.UseVisualStyleBackColor = true;
            this.btnClearMeter.Click += new System.EventHandler(this.btnClearMeter_Click);
            // 
            // btnClearDemand
            // 
            this.btnClearDemand.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnClearDemand.Image = global::Win645_2007.Properties.Resources.Clear011;
            this.btnClearDemand.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearDemand.Location = new System.Drawing.Point(80, 31);
            this.btnClearDemand.Name = "btnClearDemand";
            this.btnClearDemand.Size = new System.Drawing.Size(103, 28);
            this.btnClearDemand.TabIndex = 1;
            this.btnClearDemand.Text = "  最大需量清零";
            this.btnClearDemand.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnClearDemand.UseVisualStyleBackColor = true;
            this.btnClearDemand.Click += new System.EventHandler(this.btnClearDemand_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnPassword);
            this.groupBox1.Controls.Add(this.btnComm_Rate);
            this.groupBox1.Controls.Add(this.btnAddress);
            this.groupBox1.Location = new System.Drawing.Point(11, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(237, 163);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "表基本信息";
            // 
            // btnPassword
            // 
            this.btnPassword.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPassword.Image = global::Win645_2007.Properties.Resources.Moddify03;
            this.btnPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPassword.Location = new System.Drawing.Point(57, 118);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(101, 28);
            this.btnPassword.TabIndex = 2;
            this.btnPassword.Text = "    修改密码";
            this.btnPassword.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // btnComm_Rate
            // 
            this.btnComm_Rate.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnComm_Rate.Image = global::Win645_2007.Properties.Resources.Moddify02;
            this.btnComm_Rate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnComm_Rate.Location = new System.Drawing.Point(57, 74);
            this.btnComm_Rate.Name = "btnComm_Rate";
            this.btnComm_Rate.Size = new System.Drawing.Size(101, 28);
            this.btnComm_Rate.TabIndex = 1;
            this.btnComm_Rate.Text = "修改波特率";
            this.btnComm_Rate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnComm_Rate.UseVisualStyleBackColor = true;
            this.btnComm_Rate.Click += new System.EventHandler(this.btnComm_Rate_Click);
            // 
            // btnAddress
            // 
            this.btnAddress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAddress.Image = global::Win645_2007.Properties.Resources.Moddify01;
            this.btnAddress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddress.Location = new System.Drawing.Point(57, 31);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(101, 28);
            this.btnAddress.TabIndex = 0;
            this.btnAddress.Text = "修改表号";
            this.btnAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnAddress.UseVisualStyleBackColor = true;
            this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "delete.ico");
            this.imageList1.Images.SetKeyName(1, "Clear01.gif");
            this.imageList1.Images.SetKeyName(2, "Clear01.gif");
            this.imageList1.Images.SetKeyName(3, "Clear02.gif");
            this.imageList1.Images.SetKeyName(4, "Clear03.gif");
            this.imageList1.Images.SetKeyName(5, "delete.ico");
            this.imageList1.Images.SetKeyName(6, "Freeze01.gif");
            this.imageList1.Images.SetKeyName(7, "Freeze02.gif");
            this.imageList1.Images.SetKeyName(8, "Moddify01.gif");
            this.imageList1.Images.SetKeyName(9, "Moddify02.gif");
            this.imageList1.Images.SetKeyName(10, "Moddify03.gif");
            this.imageList1.Images.SetKeyName(11, "Sure.gif");
            this.imageList1.Images.SetKeyName(12, "Timing01.gif");
            this.imageList1.Images.SetKeyName(13, "Timing02.gif");
            // 
            // fmProgram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(1196, 775);
            this.Controls.Add(this.panel1);
            this.Name = "fmProgram";
            this.Text = "fmProgram";
            this.ClientSizeChanged += new System.EventHandler(this.fmProgram_Resize);
            this.Resize += new System.EventHandler(this.fmProgram_Resize);
            this.Load += new System.EventHandler(this.fmProgram_Load);
            this.panel1.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        //声明程序中要用到的变量
        private System.ComponentModel.IContainer components = null;
        //字节变量
        public byte[] bTemp = new byte[100];
        //协议         
        private Protocol.IProtocol protocol = new Protocol.P645_2007();
        //普通校时标识位
        public bool isOnTime = false;
        public string NewAddress = "";
        public string address = MeterPara.MeterAddress;
        public string strReturn = "";
        //密码权限
        private string Pass_Permission = MeterPara.PWDType.ToString().PadLeft(2, '0');        
        //密码
        private string Pass = MeterPara.PWD;
        //操作者权限
        private string OperatorCode = MeterPara.OperCode;                        
        /// <summary>
        /// 窗体初始化
        /// </summary>
        public fmProgram()
        {
            InitializeComponent();
        }        
        /// <summary>
        /// 窗体重置时刷新参数时间项
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void fmProgram_Resize(object sender, System.EventArgs e)
        {
            int h = this.Size.Height;
            int w = Size.Width;
            int pH = System.Convert.ToInt32(panel1.Height);
            int pW = System.Convert.ToInt32(panel1.Width);
            int L;
            int T;
            // The panel is centred only when the form is larger than it in both directions.
            // Otherwise it is pinned to the top-left corner, which is where AutoScroll applies.
            if ((w > pW) && (h > pH))
            {
                //居中显示
                L = (w - pW) / 2;
                T = (h - pH) / 2;
                panel1.Left = L;
                panel1.Top = T;
            }
            else
            {
                //顶部显示
                panel1.Left = 0;
                panel1.Top = 0;
            }
        }
        //单项数据操作
        /// <summary>
        /// 修改表号
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnAddress_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_Address f = new fmProgram_Address();
            if (f.ShowDialog() == DialogResult.OK)
            {
                // A short address is left-padded with '0' up to 12 characters, so for example
                // "1234" becomes "000000001234" before reversal.
                this.strReturn = WriteFrame("15", address, Reversal(((TextBox)f.Controls["txtAddress"]).Text.Trim().PadLeft(12, '0')));
                SendControl();//发送数据
            }
            f.Dispose();
        }
        /// <summary>
        /// 修改波特率
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnComm_Rate_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_Comm_Rate f = new fmProgram_Comm_Rate();
            if (f.ShowDialog() == DialogResult.OK)
            {
                ItemClass item = (ItemClass)((ComboBox)f.Controls["CbbComm_Rate"]).SelectedItem;
                this.strReturn = WriteFrame("17", address, Reversal(item.value));
                SendControl();//发送数据
            }
            f.Dispose();
        }
        /// <summary>
        /// 修改密码
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnPassword_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_Password f = new fmProgram_Password();
            string sMsg = "";
            if (f.ShowDialog() == DialogResult.OK)
            {
                ItemClass itemOld = (ItemClass)((ComboBox)f.Controls["CbbOldPassword"]).SelectedItem;
                ItemClass itemNew = (ItemClass)((ComboBox)f.Controls["CbbPassword"]).SelectedItem;
                // The data field is the data label, then the old password level, the old password,
                // the new level and the new password. Labels and passwords are byte-reversed,
                // while the one-byte levels are only offset by 0x33.
                sMsg = sMsg + Reversal(((ComboBox)f.Controls["cbbDataLabel"]).SelectedItem.ToString().Trim()) +
                               Add33(itemOld.value) + Reversal(((TextBox)f.Controls["txtOldPassword"]).Text.Trim()) +
                               Add33(itemNew.value) + Reversal(((TextBox)f.Controls["txtPassword"]).Text.Trim());
                this.strReturn = WriteFrame("18", address, sMsg);
                SendControl();//发送数据
            }
            f.Dispose();
        }        
        /// <summary>
        /// 最大需量清零
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnClearDemand_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            this.strReturn = WriteFrame("19", address, Add33(Pass_Permission) + Reversal(Pass) + Reversal(OperatorCode));
            SendControl();//发送数据            
        }
        /// <summary>
        /// 电表清零
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnClearMeter_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            this.strReturn = WriteFrame("1A", address, Add33(Pass_Permission) + Reversal(Pass) + Reversal(OperatorCode));
            SendControl();//发送数据
        }
        /// <summary>
        /// 事件清零
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnClearEvent_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_ClearEvent f = new fmProgram_ClearEvent();
            string sMsg = "";
            if (f.ShowDialog() == DialogResult.OK)
            {
                if (((ComboBox)f.Controls["cbbClearEvent"]).SelectedIndex == 0) //全部事件清零
                    sMsg = Add33(this.Pass_Permission) + Reversal(this.Pass) + Reversal(this.OperatorCode) + Add33("FFFFFFFF");
                else //其中一项事件清零
                    sMsg = Add33(this.Pass_Permission) + Reversal(this.Pass) + Reversal(this.OperatorCode) + Add33("FF") + Reversal(((TextBox)f.Controls["txtClearEvent"]).Text.Trim());
                this.strReturn = WriteFrame("1B", address, sMsg);
                SendControl();//发送数据
            }
            f.Dispose();
        }
        /// <summary>
        /// 广播校时
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnBroadTiming_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            // A broadcast time is sent only when the hour, minute and second are not all zero,
            // that is, not exactly at midnight. Otherwise nothing is sent.
            if (NowDate().Substring(6, 6) != "000000")
            {
                this.strReturn = WriteFrame("08", "999999999999", Reversal(NowDate()));
                SendControl();//发送数据
            }
        }
        /// <summary>
        /// 普通校时
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnCommonTiming_Click(object sender, System.EventArgs e)
        {
            // isOnTime must be set before sending, because SendControl and Com_RecvData switch to
            // the two-step date-then-time sequence when it is true. OrderList is filled in
            // date-first order, and that is the order the meter receives the items.
            isOnTime = true;
            GetMeterInfo();
            OrderList.Clear();
            DataItemClass orderClass = new DataItemClass();
            orderClass.DataID = "04000101";//日期
            // The date value is yyMMdd followed by the weekday as two digits, with 00 for Sunday.
            // For example, a Monday gives "…01".
            orderClass.DataValue = System.DateTime.Now.ToString("yyMMdd") + ((int)System.DateTime.Now.DayOfWeek).ToString("d2");
            OrderList.Add(orderClass);
            orderClass = new DataItemClass();
            orderClass.DataID = "04000102";//时间
            orderClass.DataValue = System.DateTime.Now.ToString("HHmmss");
            OrderList.Add(orderClass);
            SendControl();
        }
        /// <summary>
        /// 广播冻结电量
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnBroadFreeze_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_BroadFreeze f = new fmProgram_BroadFreeze();
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.strReturn = WriteFrame("16", "999999999999", Reversal(f.data));                
                SendControl();//发送数据
            }
            f.Dispose();
        }
        /// <summary>
        /// 普通冻结电量
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void btnCommonFreeze_Click(object sender, System.EventArgs e)
        {
            GetMeterInfo();
            fmProgram_BroadFreeze f = new fmProgram_BroadFreeze();
            if (f.ShowDialog() == DialogResult.OK)
            {
                this.strReturn = WriteFrame("16", address, Reversal(f.data));
                SendControl();//发送数据
            }
            f.Dispose();
        }

        //协议帧操作
        /// <summary>
        /// 获取当前扩展日期
        /// </summary>
        /// <returns>日期</returns>
        public string NowDate()//当前系统时间转化为扩展格式
        {
            System.DateTime dt = System.DateTime.Now;
            //扩展格式 = 年月日时分秒
            string strValue = dt.ToString("yyMMddHHmmss");
            return strValue;
        }
        /// <summary>
        /// 反转字符串
        /// </summary>
        /// <param name="str">需要反转的字符串</param>
        /// <returns>反转后的字符串</returns>
        public string Reversal(string str)
        {
            string sReturn = "";
            // Walks the hex text two digits at a time from the end, so byte order is reversed
            // while 0x33 is added. For example, "123456" gives "896745". An odd-length input
            // leaves its first digit unread.
            for (int i = str.Length - 2; i >= 0; i = i - 2)
                sReturn = sReturn + Convert.ToString((byte)(Convert.ToByte(str.Substring(i, 2), 16) + 0x33), 16);
            return sReturn;
        }
        /// <summary>
        /// 字符串逐字节加0x33
        /// </summary>
        /// <param name="str">需要加的字符串</param>
        /// <returns>加0x33后的字符串</returns>
        public string Add33(string str)
        {
            string sReturn = "";
            // Keeps byte order and only adds 0x33 to each pair. For example, "02" gives "35". An
            // odd final digit is skipped.
            for (int i = 0; i <= str.Length - 2; i = i + 2)
            {
                sReturn = sReturn + Convert.ToString((byte)(Convert.ToByte(str.Substring(i, 2), 16) + 0x33), 16);
            }
            return sReturn;
        }
        /// <summary>
        /// 根据控制码生成协议帧
        /// </summary>
        /// <param name="bControl">控制码</param>
        /// <param name="Comm_Address">通信地址</param>
        /// <param name="Data">数据项</param>
        /// <returns>协议帧</returns>
        public string WriteFrame(string bControl, string Comm_Address, string Data)
        {
            // Every hand-built frame clears isOnTime here, so SendControl sends strReturn and does
            // not go through the protocol encoder. A timing run must not call this between its two
            // steps.
            this.isOnTime = false;
            string sMsg = "";
            string sComm_Address = "";
            string strFrame = "";
            string sLen = "";
            //数据项
            sMsg = Data.Trim();
            //通信地址
            for (int i = Comm_Address.Trim().Length - 2; i >= 0; i = i - 2)
                sComm_Address = sComm_Address + Convert.ToByte(Comm_Address.Trim().Substring(i, 2), 16).ToString("x2");
            //数据域长度
            switch (bControl)
            {
                //修改表号
                case "15":
                    sLen = "06";
                    break;
                //修改密码
                case "18":
                    sLen = "0C";
                    break;
                //修改波特率
                case "17":
                    sLen = "01";
                    break;
                //最大需量清零
                case "19":
                    sLen = "08";
                    break;
                //电表清零
                case "1A":
                    sLen = "08";
                    break;
                //事件清零
                case "1B":
                    sLen = "0C";
                    break;
                //广播校时
                case "08":
                    sLen = "06";
                    break;
                //冻结电量
                case "16":
                    sLen = "04";
                    break;
            }
            // Frame layout: 68, address, 68, control code, length, data, checksum, 16. The
            // checksum covers everything from the first 68 up to the end of the data.
            strFrame = "68" + sComm_Address + "68" + bControl + sLen + sMsg;
            strFrame = strFrame + CS(strFrame) + "16";
            Protocol.DataItemClass DataItem = new Protocol.DataItemClass();
            DataItem.DataID = bControl;
            DataItem.DataValue = strFrame;
            this.OrderList.Clear();
            this.OrderList.Add(DataItem);
            return strFrame;
        }
        /// <summary>
        /// 计算校验和(传入不带空格的字符串)
        /// </summary>
        /// <param name="str">需要计算的字符串</param>
        /// <returns>计算后的校验和</returns>
        private string CS(string str)
        {
            Byte by = 0x00;
            // This sums the hex text two digits at a time, modulo 256, and returns two upper-case
            // digits. The input must not contain spaces, because the loop bound is trimmed but
            // Substring is not.
            for (int i = 0; i < str.Trim().Length; i = i + 2)
                by = (Byte)(by + DataOper.Str2ToHex(str.Substring(i, 2)));
            return by.ToString("X2");
        }
        //通信操作
        private void fmProgram_Load(object sender, EventArgs e)
        {
            comboBox_Meter_No.DataSource = CreateTable_MeterNo();
            comboBox_Meter_No.DisplayMember = "Text";
            comboBox_Meter_No.ValueMember = "Value";

            comboBox_Priority.DataSource = CreateTable_Priority();
            comboBox_Priority.DisplayMember = "Text";
            comboBox_Priority.ValueMember = "Value";
            ItemClass item = new ItemClass();
            item.text = "000000";
            item.value = "000000";
            comboBox_Password.Items.Add(item);
            comboBox_Password.SelectedIndex = 0;

            address = MeterPara.MeterAddress;
            Pass_Permission = MeterPara.PWDType.ToString().PadLeft(2, '0');
            Pass = MeterPara.PWD;
            comboBox_Meter_No.Focus();
            comboBox_Meter_No.SelectedText = MeterPara.MeterAddress;

            comboBox_Password.Focus();
            comboBox_Password.SelectedText = MeterPara.PWD;

            comboBox_Priority.Focus();
            // A drop-down list takes no SelectedText; its Text picks the matching level.
            comboBox_Priority.Text = MeterPara.PWDType.ToString().PadLeft(2, '0');

            Init();
            ComInit();
        }

        public override void ComInit()
        {
            this.Com = fmMain.Com;
            this.Com.CancelEvent();
            // The same handler is attached to both the serial and the TCP channels, so a reply is
            // handled the same way whichever link carries it. The channel is taken anew, as the
            // 通道设置 dialog replaces it, and its earlier handlers are dropped.
            this.Com.RecvData += new ComSvr.ListenEvent(Com_RecvData);
            this.Tcp = fmMain.Tcp;
            this.Tcp.CancelEvent();
            this.Tcp.RecvData += new ComSvr.ListenEvent(Com_RecvData);
        }
        /// <summary>
        /// 表号数据源
        /// </summary>
        /// <returns>包含'Text'和'Value'的两个字段</returns>
        private System.Data.DataTable CreateTable_MeterNo()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");
            System.Data.DataRow dr = dt.NewRow();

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
        /// 权限编码数据源
        /// </summary>
        /// <returns>包含'Text'和'Value'的两个字段</returns>
        private System.Data.DataTable CreateTable_Priority()
        {
            System.Data.DataTable dt = new System.Data.DataTable();
            dt.Columns.Add("Text");
            dt.Columns.Add("Value");

            System.Data.DataRow dr;
            for (int i = 0; i <= 9; i++)
            {
                dr = dt.NewRow();
                dr["Text"] = i.ToString("d2");
                dr["Value"] = i;
                dt.Rows.Add(dr);
            }

            return dt;
        }

        public override void SendControl()
        {
            {
                if (!ComPortConfig.IsInit)
                {
                    this.ComInit();
                    ComPortConfig.IsInit = true;
                }

                // The timeout timer is armed before the frame goes out, so that a reply handled at
                // once stops it; it is armed even when nothing is sent because OrderList is empty.
                timer_OverTime.Enabled = true;
                byte[] buf;
                if (!isOnTime)
                {
                    // strReturn is decoded two hex digits per byte; it holds the frame the click
                    // just built.
                    buf = new byte[this.strReturn.Length / 2];
                    for (int i = 0; i < buf.Length; i++) buf[i] = Convert.ToByte(strReturn.Substring(i * 2, 2), 16);
                    if (ComPortConfig.Choice == 1)
                        Com.Send(buf);
                    else
                        Tcp.Send(buf);
                }
                else
                {
                    if (OrderList.Count > 0)
                    {
                        Protocol.DataItemClass dataItem = (Protocol.DataItemClass)OrderList[0];
                        // A time item waits until the date item is acknowledged, so it is re-read
                        // from the clock just before sending. Otherwise the value captured at the
                        // click would be stale by the time it goes out.
                        if (dataItem.DataID == "04000102")
                            dataItem.DataValue = System.DateTime.Now.ToString("HHmmss");//刷新时间
                        // The timing path builds its frame through the protocol object using the
                        // shared MeterPara values, not this form's fields.
                        buf = protocol.WriteFrame(new DataItemClass[] { dataItem }, MeterPara.MeterAddress, MeterPara.PWD, MeterPara.PWDType, MeterPara.OperCode);
                        if (ComPortConfig.Choice == 1)
                            Com.Send(buf);
                        else
                            Tcp.Send(buf);
                    }
                }
            }
        }
        /// <summary>
        /// 接受数据处理
        /// </summary>
        /// <param name="sender">事件源</param>
        /// <param name="e">事件</param>
        private void Com_RecvData(object sender, ComSvr.ListenEventArgs e)//接收数据
        {
            byte[] RecvData = e.Channel.ByteData;
            if (OrderList.Count == 0)
                return;
            Protocol.DataItemClass dataItem = (Protocol.DataItemClass)OrderList[0];
            // Replies shorter than 10 or longer than 30 bytes are dropped without a message. The
            // timer keeps running, so OverDeal reports the timeout later.
            if (RecvData.Length < 10)
                return;
            if (RecvData.Length > 30)
                return;
            Protocol.Results iResults = Protocol.Results.WriteFail;
            switch (dataItem.DataID)
            {
                case "15"://修改表号
                case "16"://广播冻结电量
                case "19"://清零最大需量
                case "1A"://清电量
                case "1B"://清事件
                    // A normal reply is identified by byte 8 equalling the request control code
                    // plus 0x80, with a zero-length data field in byte 9. This assumes the reply
                    // carries no FE preamble bytes in front of it.
                    if ((RecvData[8] == (Convert.ToByte(dataItem.DataID, 16) + 0x80)) && (RecvData[9] == 0))
                        iResults = Protocol.Results.WriteSuccess;
                    else
                        iResults = Protocol.Results.WriteFail;
                    break;
                case "17"://修改波特率
                    // Characters 20–21 of the sent frame are the single data byte, already offset
                    // by 0x33, that holds the requested rate. The meter must echo that same byte
                    // in RecvData[10].
                    byte bOldType = (Byte)Protocol.DataOper.Str2ToHex(dataItem.DataValue.Substring(20, 2));
                    if ((RecvData[8] == (Convert.ToByte(dataItem.DataID, 16) + 0x80)) && (RecvData[9] == 1) && (RecvData[10] == bOldType))
                        iResults = Protocol.Results.WriteSuccess;
                    else
                        iResults = Protocol.Results.WriteFail;
                    break;
                case "18"://修改密码
                    // The control code and the length of 4 come first; then the reply's level and
                    // password must be the new ones sent.
                    if ((RecvData[8] == (Convert.ToByte(dataItem.DataID, 16) + 0x80)) && (RecvData[9] == 4))
                        iResults = Protocol.Results.WriteSuccess;
                    else
                        iResults = Protocol.Results.WriteFail;
                    for (int i = 0; i < 4 && iResults == Protocol.Results.WriteSuccess; i++)
                    {
                        if (RecvData[10 + i] != Protocol.DataOper.Str2ToHex(dataItem.DataValue.Substring(36 + i * 2, 2)))
                        {
                            iResults = Protocol.Results.WriteFail;
                            break;
                        }
                    }
                    break;
                case "04000101"://日期
                case "04000102"://时间
                    // A reply to a timing step must be exactly 12 bytes with 0x94 in byte 8.
                    // Success removes only the finished item. Any failure clears the whole list,
                    // so the remaining step is abandoned.
                    if (RecvData.Length == 12)
                    {
                        if (RecvData[8] == 0x94)
                        {
                            OrderList.RemoveAt(0);
                            iResults = Protocol.Results.WriteSuccess;
                        }
                        else
                        {
                            iResults = Protocol.Results.WriteFail;
                            OrderList.Clear();
                        }
                    }
                    else
                    {
                        iResults = Protocol.Results.WriteFail;
                        OrderList.Clear();
                    }
                    break;
                default:
                    iResults = Protocol.Results.WriteFail;
                    break;
            }
            // A successful timing step with items still queued stops the timer and sends the next
            // item at once. The success message appears only after the last item is acknowledged.
            if (isOnTime)
            {
                if ((iResults == Protocol.Results.WriteSuccess) && OrderList.Count > 0)
                {
                    timer_OverTime.Enabled = false;
                    this.SendControl();
                }
                else if ((iResults == Protocol.Results.WriteSuccess) && OrderList.Count == 0)
                    MessageBox.Show("普通校时成功!");
                else
                    MessageBox.Show("普通校时失败!");
            }
            else
            {
                if (iResults == Protocol.Results.WriteFail)
                {
                    MessageBox.Show("本次操作失败!");
                }
                timer_OverTime.Enabled = false;
            }
        }
        /// <summary>
        /// 超时处理
        /// </summary>
        public override void OverDeal()
        {
            if (OrderList.Count > 0)
            {
                Protocol.DataItemClass dataItem = (Protocol.DataItemClass)OrderList[0];
                // A broadcast frame (address 999999999999) gets no reply, so its timeout is
                // ignored. The item stays in the list and no message is shown; the timer stops, so
                // that it does not run on into the next command. A 普通校时 item holds a data value,
                // not a frame, and its timeout is reported.
                if (!isOnTime && dataItem.DataValue.Substring(2, 12) == "999999999999")
                {
                    timer_OverTime.Enabled = false;
                    return;
                }
                // Any other pending item is dropped, so a late reply after the timeout finds a
                // different item in the list or finds the list empty.
                OrderList.RemoveAt(0);
                timer_OverTime.Enabled = false;
                System.Windows.Forms.MessageBox.Show("本次操作超时!");
            }
        }

        public byte[] StringToByteArray(string str)
        {
            byte[] buf = new byte[str.Length / 2];
            for (int i = 0; i < buf.Length; i++)
                buf[i] = Protocol.DataOper.Str2ToHex(str.Substring(i * 2, 2));
            return buf;
        }

        private void btnLogon_Click(object sender, EventArgs e)
        {
            GetMeterInfo();
        }
        /// <summary>
        /// 获取表信息
        /// </summary>
        public void GetMeterInfo()
        {
            comboBox_Meter_No.Focus();
            // The meter number is left-padded with 'A' to 12 characters and the password with '0'
            // to 6 characters. The padded values are written back to the boxes and into MeterPara,
            // so they become the address and password for every later frame.
            MeterPara.MeterAddress = comboBox_Meter_No.Text.PadLeft(12, 'A');
            comboBox_Meter_No.Text = MeterPara.MeterAddress;

            comboBox_Priority.Focus();
            // The priority text must parse as an integer. Otherwise int.Parse throws before any
            // frame is built.
            MeterPara.PWDType = int.Parse(comboBox_Priority.Text);            

            comboBox_Password.Focus();
            MeterPara.PWD = comboBox_Password.Text.PadLeft(6, '0');
            comboBox_Password.Text = MeterPara.PWD;

            MeterAddress = MeterPara.MeterAddress;
            address = MeterPara.MeterAddress;
            Pass_Permission = MeterPara.PWDType.ToString().PadLeft(2, '0');
            Pass = MeterPara.PWD;
        }

        private void comboBox_Meter_No_MouseLeave(object sender, EventArgs e)
        {
            comboBox_Meter_No.Focus();
            MeterPara.MeterAddress = comboBox_Meter_No.Text.PadLeft(12, 'A');
            comboBox_Meter_No.Text = MeterPara.MeterAddress;
        }

        private void comboBox_Password_MouseLeave(object sender, EventArgs e)
        {
            comboBox_Password.Focus();
            MeterPara.PWD = comboBox_Password.Text.PadLeft(6, '0');
            comboBox_Password.Text = MeterPara.PWD;
        }

        private void btnScreen_Click(object sender, EventArgs e)
        {
            OrderList.Clear();
            // This is a fixed broadcast frame sent as written, with three FE lead bytes and a
            // precomputed checksum. OrderList is cleared so that any reply is ignored by
            // Com_RecvData.
            string strCmd = "FE FE FE 68 99 99 99 99 99 99 68 14 0C 3A 88 DD 37 33 33 33 33 33 33 33 33 F4 16";//全屏显示
            byte[] buffer = Array.ConvertAll<string, byte>(strCmd.Split(' '), delegate(string s) { return Convert.ToByte(s, 16); }); ;
            if (!ComPortConfig.IsInit)
            {
                this.ComInit();
                ComPortConfig.IsInit = true;
            }
            if (ComPortConfig.Choice == 1)
                Com.Send(buffer);
            else
                Tcp.Send(buffer);
        }
    }
}
