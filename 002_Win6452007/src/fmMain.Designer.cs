namespace Win645_2007
{
    partial class fmMain
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmMain));
            this.mainMenu = new System.Windows.Forms.MainMenu(this.components);
            this.menuSys = new System.Windows.Forms.MenuItem();
            this.menuComSet = new System.Windows.Forms.MenuItem();
            this.menuConfig = new System.Windows.Forms.MenuItem();
            this.menuOper = new System.Windows.Forms.MenuItem();
            this.menuReadData = new System.Windows.Forms.MenuItem();
            this.menuProgram = new System.Windows.Forms.MenuItem();
            this.menuLoad = new System.Windows.Forms.MenuItem();
            this.menuReport = new System.Windows.Forms.MenuItem();
            this.menuHelp = new System.Windows.Forms.MenuItem();
            this.menuAbout = new System.Windows.Forms.MenuItem();
            this.panelContent = new System.Windows.Forms.Panel();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tssComport = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssPortName = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssBaudRate = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssBaudRateValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssAdmin = new System.Windows.Forms.ToolStripStatusLabel();
            this.tssAdminName = new System.Windows.Forms.ToolStripStatusLabel();
            this.ts = new System.Windows.Forms.ToolStrip();
            this.ComPort = new System.Windows.Forms.ToolStripButton();
            this.tsConfig = new System.Windows.Forms.ToolStripButton();
            this.tsRead = new System.Windows.Forms.ToolStripButton();
            this.tsProgram = new System.Windows.Forms.ToolStripButton();
            this.tsLoad = new System.Windows.Forms.ToolStripButton();
            this.tsWindow = new System.Windows.Forms.ToolStripButton();
            this.tsAbout = new System.Windows.Forms.ToolStripButton();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
            this.statusStrip1.SuspendLayout();
            this.ts.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuSys,
            this.menuOper,
            this.menuHelp});
            // 
            // menuSys
            // 
            this.menuSys.Index = 0;
            this.menuSys.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuComSet,
            this.menuConfig});
            this.menuSys.Text = "系统";
            // 
            // menuComSet
            // 
            this.menuComSet.Index = 0;
            this.menuComSet.Text = "Com设置";
            this.menuComSet.Click += new System.EventHandler(this.menuComSet_Click);
            // 
            // menuConfig
            // 
            this.menuConfig.Index = 1;
            this.menuConfig.Text = "配置";
            this.menuConfig.Click += new System.EventHandler(this.menuConfig_Click);
            // 
            // menuOper
            // 
            this.menuOper.Index = 1;
            this.menuOper.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuReadData,
            this.menuProgram,
            this.menuLoad,
            this.menuReport});
            this.menuOper.Text = "操作";
            // 
            // menuReadData
            // 
            this.menuReadData.Index = 0;
            this.menuReadData.Text = "抄表";
            this.menuReadData.Click += new System.EventHandler(this.menuReadData_Click);
            // 
            // menuProgram
            // 
            this.menuProgram.Index = 1;
            this.menuProgram.Text = "编程";
            this.menuProgram.Click += new System.EventHandler(this.menuProgram_Click);
            // 
            // menuLoad
            // 
            this.menuLoad.Index = 2;
            this.menuLoad.Text = "负荷";
            this.menuLoad.Click += new System.EventHandler(this.menuLoad_Click);
            // 
            // menuReport
            // 
            this.menuReport.Index = 3;
            this.menuReport.Text = "报文";
            this.menuReport.Click += new System.EventHandler(this.menuReport_Click);
            // 
            // menuHelp
            // 
            this.menuHelp.Index = 2;
            this.menuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.menuAbout});
            this.menuHelp.Text = "帮助";
            // 
            // menuAbout
            // 
            this.menuAbout.Index = 0;
            this.menuAbout.Text = "关于";
            this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
            // 
            // panelContent
            // 
            this.panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelContent.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panelContent.Location = new System.Drawing.Point(0, 0);
            this.panelContent.Name = "panelContent";
            this.panelContent.Size = new System.Drawing.Size(638, 387);
            this.panelContent.TabIndex = 1;
            this.panelContent.Paint += new System.Windows.Forms.PaintEventHandler(this.panelContent_Paint);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tssComport,
            this.tssPortName,
            this.toolStripStatusLabel2,
            this.tssBaudRate,
            this.tssBaudRateValue,
            this.tssAdmin,
            this.tssAdminName});
            this.statusStrip1.Location = new System.Drawing.Point(0, 390);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(638, 22);
            this.statusStrip1.TabIndex = 0;
            // 
            // tssComport
            // 
            this.tssComport.Name = "tssComport";
            this.tssComport.Size = new System.Drawing.Size(65, 17);
            this.tssComport.Text = "当前串口: ";
            // 
            // tssPortName
            // 
            this.tssPortName.Name = "tssPortName";
            this.tssPortName.Size = new System.Drawing.Size(29, 17);
            this.tssPortName.Text = "Com1";
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(11, 17);
            this.toolStripStatusLabel2.Text = " ";
            // 
            // tssBaudRate
            // 
            this.tssBaudRate.Name = "tssBaudRate";
            this.tssBaudRate.Size = new System.Drawing.Size(83, 17);
            this.tssBaudRate.Text = "      波特率:";
            // 
            // tssBaudRateValue
            // 
            this.tssBaudRateValue.Name = "tssBaudRateValue";
            this.tssBaudRateValue.Size = new System.Drawing.Size(29, 17);
            this.tssBaudRateValue.Text = "2400";
            // 
            // tssAdmin
            // 
            this.tssAdmin.Name = "tssAdmin";
            this.tssAdmin.Size = new System.Drawing.Size(77, 17);
            this.tssAdmin.Text = "     操作员:";
            // 
            // tssAdminName
            // 
            this.tssAdminName.Name = "tssAdminName";
            this.tssAdminName.Size = new System.Drawing.Size(35, 17);
            this.tssAdminName.Text = "Admin";
            // 
            // ts
            // 
            this.ts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ComPort,
            this.tsConfig,
            this.tsRead,
            this.tsProgram,
            this.tsLoad,
            this.tsWindow,
            this.tsAbout});
            this.ts.Location = new System.Drawing.Point(0, 0);
            this.ts.Name = "ts";
            this.ts.Size = new System.Drawing.Size(638, 35);
            this.ts.TabIndex = 2;
            this.ts.Text = "工具条";
            // 
            // ComPort
            // 
            this.ComPort.Image = ((System.Drawing.Image)(resources.GetObject("ComPort.Image")));
            this.ComPort.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ComPort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ComPort.Name = "ComPort";
            this.ComPort.Size = new System.Drawing.Size(73, 32);
            this.ComPort.Text = "通道设置";
            this.ComPort.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ComPort.Click += new System.EventHandler(this.ComPort_Click);
            // 
            // tsConfig
            // 
            this.tsConfig.Image = ((System.Drawing.Image)(resources.GetObject("tsConfig.Image")));
            this.tsConfig.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsConfig.Name = "tsConfig";
            this.tsConfig.Size = new System.Drawing.Size(49, 32);
            this.tsConfig.Text = "配置";
            this.tsConfig.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsConfig.Click += new System.EventHandler(this.tsConfig_Click);
            // 
            // tsRead
            // 
            this.tsRead.Image = ((System.Drawing.Image)(resources.GetObject("tsRead.Image")));
            this.tsRead.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsRead.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsRead.Name = "tsRead";
            this.tsRead.Size = new System.Drawing.Size(49, 32);
            this.tsRead.Text = "抄表";
            this.tsRead.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsRead.Click += new System.EventHandler(this.tsRead_Click);
            // 
            // tsProgram
            // 
            this.tsProgram.Image = ((System.Drawing.Image)(resources.GetObject("tsProgram.Image")));
            this.tsProgram.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsProgram.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsProgram.Name = "tsProgram";
            this.tsProgram.Size = new System.Drawing.Size(49, 32);
            this.tsProgram.Text = "编程";
            this.tsProgram.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsProgram.Click += new System.EventHandler(this.tsProgram_Click);
            // 
            // tsLoad
            // 
            this.tsLoad.Image = ((System.Drawing.Image)(resources.GetObject("tsLoad.Image")));
            this.tsLoad.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsLoad.Name = "tsLoad";
            this.tsLoad.Size = new System.Drawing.Size(49, 32);
            this.tsLoad.Text = "负荷";
            this.tsLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsLoad.Click += new System.EventHandler(this.tsLoad_Click);
            // 
            // tsWindow
            // 
            this.tsWindow.Image = ((System.Drawing.Image)(resources.GetObject("tsWindow.Image")));
            this.tsWindow.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsWindow.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsWindow.Name = "tsWindow";
            this.tsWindow.Size = new System.Drawing.Size(49, 32);
            this.tsWindow.Text = "报文";
            this.tsWindow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsWindow.Click += new System.EventHandler(this.tsWindow_Click);
            // 
            // tsAbout
            // 
            this.tsAbout.Image = ((System.Drawing.Image)(resources.GetObject("tsAbout.Image")));
            this.tsAbout.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsAbout.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsAbout.Name = "tsAbout";
            this.tsAbout.Size = new System.Drawing.Size(49, 32);
            this.tsAbout.Text = "关于";
            this.tsAbout.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tsAbout.Click += new System.EventHandler(this.tsAbout_Click);
            // 
            // imgList
            // 
            this.imgList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imgList.ImageSize = new System.Drawing.Size(16, 16);
            this.imgList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ts);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.statusStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.panelContent);
            this.splitContainer1.Size = new System.Drawing.Size(638, 451);
            this.splitContainer1.SplitterDistance = 35;
            this.splitContainer1.TabIndex = 3;
            // 
            // fmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(638, 451);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Menu = this.mainMenu;
            this.Name = "fmMain";
            this.Text = "示例多功能表上位机软件";
            this.Load += new System.EventHandler(this.fmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fmMain_FormClosing);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ts.ResumeLayout(false);
            this.ts.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuSys;
        private System.Windows.Forms.MenuItem menuComSet;
        private System.Windows.Forms.MenuItem menuOper;
        private System.Windows.Forms.MenuItem menuReadData;
        private System.Windows.Forms.MenuItem menuProgram;
        private System.Windows.Forms.MenuItem menuHelp;
        private System.Windows.Forms.MenuItem menuAbout;
        private System.Windows.Forms.Panel panelContent;
        private System.Windows.Forms.BindingSource bindingSource1;
        private System.Windows.Forms.ToolStrip ts;
        private System.Windows.Forms.ToolStripButton ComPort;
        private System.Windows.Forms.ImageList imgList;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStripButton tsConfig;
        private System.Windows.Forms.ToolStripButton tsRead;
        private System.Windows.Forms.ToolStripButton tsProgram;
        private System.Windows.Forms.ToolStripButton tsLoad;
        private System.Windows.Forms.ToolStripButton tsWindow;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tssComport;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.Windows.Forms.ToolStripStatusLabel tssBaudRate;
        private System.Windows.Forms.ToolStripStatusLabel tssAdmin;
        private System.Windows.Forms.ToolStripStatusLabel tssBaudRateValue;
        private System.Windows.Forms.ToolStripStatusLabel tssPortName;
        private System.Windows.Forms.ToolStripStatusLabel tssAdminName;
        private System.Windows.Forms.MenuItem menuLoad;
        private System.Windows.Forms.MenuItem menuReport;
        private System.Windows.Forms.MenuItem menuConfig;
        private System.Windows.Forms.ToolStripButton tsAbout;
    }
}
