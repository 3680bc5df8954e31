/*
 * Shows a dialog where the user picks a freeze period (monthly, daily, hourly or instant) with
 * day, hour and minute, and builds an eight-character code from the choice in the public field
 * data. Load fills the combo boxes and selects the first entries. Changing the period enables only
 * the fields that period uses. The confirm button range-checks all three fields, then calls
 * GetData and sets DialogResult to OK, so data holds the code once the dialog closes with OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.SqlClient;
using Protocol;
namespace Win645_2007
{
    public class fmProgram_BroadFreeze : Form
    {
        private System.Windows.Forms.ComboBox cbbFreeze;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbbDay;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbbHour;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbbMinute;
        /// <summary>
        /// Empty until GetData runs. GetData clears it first, so it stays empty if parsing fails.
        /// </summary>
        public string data = "";
        private System.ComponentModel.IContainer components = null;
        public fmProgram_BroadFreeze()
        {
            InitializeComponent();
        }
        private void fmProgram_BroadFreeze_Load(System.Object sender, System.EventArgs e)
        {
            // The code branches on SelectedIndex 0 to 3, not on the second values here, so the
            // order of these four entries decides which branch each one reaches.
            cbbFreeze.Items.Add(new ItemClass("以月为周期定时冻结", "99DDhhmm"));
            cbbFreeze.Items.Add(new ItemClass("以日为周期定时冻结", "9999hhmm"));
            cbbFreeze.Items.Add(new ItemClass("以小时为周期定时冻结", "999999mm"));
            cbbFreeze.Items.Add(new ItemClass("瞬时冻结", "99999999"));

            // Day runs 1 to 28, the same range button1_Click accepts.
            for (int i = 1; i < 29; i++)
            {
                cbbDay.Items.Add(new ItemClass(i.ToString().PadLeft(2, '0'), i.ToString()));
            }
            for (int i = 0; i < 24; i++)
            {
                cbbHour.Items.Add(new ItemClass(i.ToString().PadLeft(2, '0'), i.ToString()));
            }
            for (int i = 0; i < 60; i++)
            {
                cbbMinute.Items.Add(new ItemClass(i.ToString().PadLeft(2, '0'), i.ToString()));
            }
            // Moving SelectedIndex from -1 to 0 raises SelectedIndexChanged, so the monthly
            // layout, with all fields enabled, is applied at load.
            cbbFreeze.SelectedIndex = 0;
            cbbDay.SelectedIndex = 0;
            cbbHour.SelectedIndex = 0;
            cbbMinute.SelectedIndex = 0;
        }

        /// <summary>
        /// Disables the inputs the chosen period leaves out. For example, index 1 (daily) disables
        /// only day, and index 3 (instant) disables everything.
        /// </summary>
        private void cbbFreeze_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbbFreeze.SelectedIndex == 0)
            {
                label2.Enabled = true;
                label3.Enabled = true;
                label4.Enabled = true;
                cbbDay.Enabled = true;
                cbbHour.Enabled = true;
                cbbMinute.Enabled = true;
            }
            if (cbbFreeze.SelectedIndex == 1)
            {
                label2.Enabled = false;
                label3.Enabled = true;
                label4.Enabled = true;
                cbbDay.Enabled = false;
                cbbHour.Enabled = true;
                cbbMinute.Enabled = true;
            }
            if (cbbFreeze.SelectedIndex == 2)
            {
                label2.Enabled = false;
                label3.Enabled = false;
                label4.Enabled = true;
                cbbDay.Enabled = false;
                cbbHour.Enabled = false;
                cbbMinute.Enabled = true;
            }
            if (cbbFreeze.SelectedIndex == 3)
            {
                label2.Enabled = false;
                label3.Enabled = false;
                label4.Enabled = false;
                cbbDay.Enabled = false;
                cbbHour.Enabled = false;
                cbbMinute.Enabled = false;
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            int value = 0;
            // Day is checked even when the period does not use it. The first failing field shows
            // its message and the dialog stays open.
            if (int.TryParse(cbbDay.Text.Trim(), out value) == false || value > 28 || value < 1)
            {
                MessageBox.Show("日：输入错误；\r\n输入范围[1,28]");
            }
            else if (int.TryParse(cbbHour.Text.Trim(), out value) == false || value > 23 || value < 0)
            {
                MessageBox.Show("时：输入错误；\r\n输入范围[0,23]");
            }
            else if (int.TryParse(cbbMinute.Text.Trim(), out value) == false || value > 59 || value < 0)
            {
                MessageBox.Show("分：输入错误；\r\n输入范围[0,59]");
            }
            else
            {
                GetData();
                // Setting DialogResult on a modal form closes it.
                DialogResult = DialogResult.OK;
            }
        }


        /// <summary>
        /// Parsing and re-padding normalises typed text, so "5" becomes "05". For example, monthly
        /// with day 5, hour 8 and minute 30 gives "99"+"05"+"08"+"30" = "99050830". Daily at 8:30
        /// gives "99990830", and hourly at minute 30 gives "99999930".
        /// </summary>
        public void GetData()
        {
            try
            {

                data = "";
                if (cbbFreeze.SelectedIndex == 0)
                {   //以月为周期定时冻结
                    data = "99" + int.Parse(cbbDay.Text.Trim()).ToString().PadLeft(2, '0') + int.Parse(cbbHour.Text.Trim()).ToString().PadLeft(2, '0') + int.Parse(cbbMinute.Text.Trim()).ToString().PadLeft(2, '0');
                }
                if (cbbFreeze.SelectedIndex == 1)
                {   //以日为周期定时冻结
                    data = "9999" + int.Parse(cbbHour.Text.Trim()).ToString().PadLeft(2, '0') + int.Parse(cbbMinute.Text.Trim()).ToString().PadLeft(2, '0');
                }
                if (cbbFreeze.SelectedIndex == 2)
                {   //以小时为周期定时冻结
                    data = "999999" + int.Parse(cbbMinute.Text.Trim()).ToString().PadLeft(2, '0');
                }
                if (cbbFreeze.SelectedIndex == 3)
                {   //瞬时冻结
                    data = "99999999";
                }
            }
            catch
            {
                // Any int.Parse failure lands here, and data keeps the empty string set above.
                MessageBox.Show("输入格式不正确");
            }
            return;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only cbbFreeze is a DropDownList. Day, hour and minute also accept typed text, which is
        /// why button1_Click parses and range-checks them.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProgram_BroadFreeze));
            cbbFreeze = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            cbbDay = new System.Windows.Forms.ComboBox();
            label3 = new System.Windows.Forms.Label();
            cbbHour = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            cbbMinute = new System.Windows.Forms.ComboBox();
            button1 = new System.Windows.Forms.Button();
            SuspendLayout();
            // 
            // cbbFreeze
            // 
            cbbFreeze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbbFreeze.FormattingEnabled = true;
            cbbFreeze.Location = new System.Drawing.Point(121, 32);
            cbbFreeze.Name = "cbbFreeze";
            cbbFreeze.Size = new System.Drawing.Size(152, 20);
            cbbFreeze.TabIndex = 0;
            cbbFreeze.SelectedIndexChanged += new System.EventHandler(cbbFreeze_SelectedIndexChanged);
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(46, 35);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(53, 12);
            label1.TabIndex = 1;
            label1.Text = "冻结周期";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(141, 77);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(17, 12);
            label2.TabIndex = 4;
            label2.Text = "日";
            // 
            // cbbDay
            // 
            cbbDay.FormattingEnabled = true;
            cbbDay.Location = new System.Drawing.Point(178, 74);
            cbbDay.Name = "cbbDay";
            cbbDay.Size = new System.Drawing.Size(95, 20);
            cbbDay.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(141, 114);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(17, 12);
            label3.TabIndex = 6;
            label3.Text = "时";
            // 
            // cbbHour
            // 
            cbbHour.FormattingEnabled = true;
            cbbHour.Location = new System.Drawing.Point(178, 111);
            cbbHour.Name = "cbbHour";
            cbbHour.Size = new System.Drawing.Size(95, 20);
            cbbHour.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(141, 153);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(17, 12);
            label4.TabIndex = 8;
            label4.Text = "分";
            // 
            // cbbMinute
            // 
            cbbMinute.FormattingEnabled = true;
            cbbMinute.Location = new System.Drawing.Point(178, 150);
            cbbMinute.Name = "cbbMinute";
            cbbMinute.Size = new System.Drawing.Size(95, 20);
            cbbMinute.TabIndex = 7;
            // 
            // button1
            // 
            button1.Image = Win645_2007.Properties.Resources.Sure;
            button1.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            button1.Location = new System.Drawing.Point(143, 204);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(75, 23);
            button1.TabIndex = 2;
            button1.Text = "确定";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new System.EventHandler(button1_Click);
            // 
            // fmProgram_BroadFreeze
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(360, 266);
            Controls.Add(label4);
            Controls.Add(cbbMinute);
            Controls.Add(label3);
            Controls.Add(cbbHour);
            Controls.Add(label2);
            Controls.Add(cbbDay);
            Controls.Add(button1);
            Controls.Add(label1);
            Controls.Add(cbbFreeze);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "fmProgram_BroadFreeze";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "冻结电量";
            Load += new System.EventHandler(fmProgram_BroadFreeze_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
