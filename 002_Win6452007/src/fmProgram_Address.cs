using System;
using System.Windows.Forms;
namespace Win645_2007
{
    /// <summary>
    /// Dialog for entering a new meter address as up to 12 decimal digits.
    /// </summary>
    public class fmProgram_Address : Form
    {
        private TextBox txtAddress;
        private Button btnAddress;
        private Label lblAddress;
        private System.Diagnostics.EventLog eventLog1;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmProgram_Address));
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.btnAddress = new System.Windows.Forms.Button();
            this.lblAddress = new System.Windows.Forms.Label();
            this.eventLog1 = new System.Diagnostics.EventLog();
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).BeginInit();
            this.SuspendLayout();
            // 
            // txtAddress
            // 
            this.txtAddress.Location = new System.Drawing.Point(123, 68);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(166, 21);
            this.txtAddress.TabIndex = 0;
            // 
            // btnAddress
            // 
            this.btnAddress.Image = global::Win645_2007.Properties.Resources.Sure;
            this.btnAddress.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAddress.Location = new System.Drawing.Point(123, 138);
            this.btnAddress.Name = "btnAddress";
            this.btnAddress.Size = new System.Drawing.Size(75, 23);
            this.btnAddress.TabIndex = 1;
            this.btnAddress.Text = "确定";
            this.btnAddress.UseVisualStyleBackColor = true;
            this.btnAddress.Click += new System.EventHandler(this.btnAddress_Click);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(29, 71);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(77, 12);
            this.lblAddress.TabIndex = 2;
            this.lblAddress.Text = "表新通信地址";
            // 
            // eventLog1
            // 
            this.eventLog1.SynchronizingObject = this;
            // 
            // fmProgram_Address
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 240);
            this.Controls.Add(this.lblAddress);
            this.Controls.Add(this.btnAddress);
            this.Controls.Add(this.txtAddress);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "fmProgram_Address";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改表地址";
            ((System.ComponentModel.ISupportInitialize)(this.eventLog1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.ComponentModel.IContainer components = null;

        public fmProgram_Address()
        {
            InitializeComponent();
        }

        private void btnAddress_Click(object sender, EventArgs e)
        {
            // An empty or non-numeric box fails TryParse and gets the same message as an
            // out-of-range value.
            long lReer = 0;
            // The value range and the trimmed text length are both checked. A 12-digit entry with
            // leading zeros such as 000000000001 passes, and 13 characters fail even when the
            // value is small.
            if (!(long.TryParse(txtAddress.Text.Trim(), out lReer) && lReer >= 0 && lReer <= 999999999999 && txtAddress.Text.Trim().Length <= 12))
            {
                // The check trims the text first, so spaces around the entry never count toward
                // the 12 characters.
                MessageBox.Show("表新通信地址长度不能大于12位，且范围为[000000000000,999999999999]");
            }
            else
            {
                // Setting DialogResult closes a modal form. After invalid input the form stays
                // open for correction.
                DialogResult = DialogResult.OK;
            }
        }

    }
}
