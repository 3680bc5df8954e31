/*
 * Modal dialog for choosing a communication rate from six fixed entries, each built from a rate
 * label and a two-digit hex code string. The list is filled on Load with a default selection, and
 * the confirm button closes the form with DialogResult.OK.
 */
using System;
using Protocol;
using System.Windows.Forms;
namespace Win645_2007
{
    public class fmProgram_Comm_Rate : Form
    {
        private Button btnComm_Rate;
        private Label label1;
        private ComboBox CbbComm_Rate;

        public fmProgram_Comm_Rate()
        {
            InitializeComponent();
        }

        private void fmProgram_Comm_Rate_Load(object sender, EventArgs e)
        { 
            // Order matters: SelectedIndex 2 below selects the third entry, 2400bps.
            CbbComm_Rate.Items.Add(new ItemClass("600bps", "02"));
            CbbComm_Rate.Items.Add(new ItemClass("1200bps", "04"));
            CbbComm_Rate.Items.Add(new ItemClass("2400bps", "08"));
            CbbComm_Rate.Items.Add(new ItemClass("4800bps", "10"));
            CbbComm_Rate.Items.Add(new ItemClass("9600bps", "20"));
            CbbComm_Rate.Items.Add(new ItemClass("19200bps", "40"));

            CbbComm_Rate.SelectedIndex = 2;
        }

        private void btnComm_Rate_Click(object sender, EventArgs e)
        {
            // Setting DialogResult closes a modally shown form and returns OK from ShowDialog; the
            // DropDownList style plus the default selection means an item is always chosen.
            DialogResult = DialogResult.OK;
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProgram_Comm_Rate));
            this.btnComm_Rate = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.CbbComm_Rate = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // btnComm_Rate
            // 
            this.btnComm_Rate.Image = global::Win645_2007.Properties.Resources.Sure;
            this.btnComm_Rate.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnComm_Rate.Location = new System.Drawing.Point(148, 147);
            this.btnComm_Rate.Name = "btnComm_Rate";
            this.btnComm_Rate.Size = new System.Drawing.Size(75, 23);
            this.btnComm_Rate.TabIndex = 0;
            this.btnComm_Rate.Text = "确定";
            this.btnComm_Rate.UseVisualStyleBackColor = true;
            this.btnComm_Rate.Click += new System.EventHandler(this.btnComm_Rate_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(61, 82);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "通信速率";
            // 
            // CbbComm_Rate
            // 
            this.CbbComm_Rate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbComm_Rate.FormattingEnabled = true;
            this.CbbComm_Rate.Location = new System.Drawing.Point(148, 79);
            this.CbbComm_Rate.Name = "CbbComm_Rate";
            this.CbbComm_Rate.Size = new System.Drawing.Size(149, 20);
            this.CbbComm_Rate.TabIndex = 2;
            // 
            // fmProgram_Comm_Rate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(368, 225);
            this.Controls.Add(this.CbbComm_Rate);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnComm_Rate);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(600, 600);
            this.Name = "fmProgram_Comm_Rate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改通信速率";
            this.Load += new System.EventHandler(this.fmProgram_Comm_Rate_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
