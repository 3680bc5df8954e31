using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Win645_2007
{
    /// <summary>
    /// Dialog for changing a password: the password's data label (04000C01 to 04000C0A), the old
    /// level and password, and the new level and password. Passwords are 6 digits.
    /// </summary>
    public class fmProgram_Password : Form
    {
        private Label lblDataLabel;
        private ComboBox cbbDataLabel;
        private Label lblOldPassword;
        private ComboBox CbbOldPassword;
        private TextBox txtOldPassword;
        private Label lblPassword;
        private ComboBox CbbPassword;
        private TextBox txtPassword;
        private Button btnPassword;
        private System.ComponentModel.IContainer components = null;

        public fmProgram_Password()
        {
            InitializeComponent();
            // Data labels use hex (X2), so i = 10 gives 04000C0A, while the levels use decimal i -
            // 1 from 00 to 09.
            for (int i = 1; i <= 10; i++)
            {
                cbbDataLabel.Items.Add("04000C" + i.ToString("X2"));
                CbbOldPassword.Items.Add(new ItemClass((i - 1).ToString("00") + "级", (i - 1).ToString("00")));
                CbbPassword.Items.Add(new ItemClass((i - 1).ToString("00") + "级", (i - 1).ToString("00")));
            }
            // Index 2 preselects 04000C03 and level 02 in both level boxes. This must follow the
            // loop that fills them.
            cbbDataLabel.SelectedIndex = 2;
            CbbOldPassword.SelectedIndex = 2;
            CbbPassword.SelectedIndex = 2;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.lblDataLabel = new System.Windows.Forms.Label();
            this.cbbDataLabel = new System.Windows.Forms.ComboBox();
            this.lblOldPassword = new System.Windows.Forms.Label();
            this.CbbOldPassword = new System.Windows.Forms.ComboBox();
            this.txtOldPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.CbbPassword = new System.Windows.Forms.ComboBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.btnPassword = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblDataLabel
            // 
            this.lblDataLabel.AutoSize = true;
            this.lblDataLabel.Location = new System.Drawing.Point(29, 33);
            this.lblDataLabel.Name = "lblDataLabel";
            this.lblDataLabel.Size = new System.Drawing.Size(53, 12);
            this.lblDataLabel.TabIndex = 0;
            this.lblDataLabel.Text = "数据标识";
            // 
            // cbbDataLabel
            // 
            this.cbbDataLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbDataLabel.Location = new System.Drawing.Point(110, 30);
            this.cbbDataLabel.Name = "cbbDataLabel";
            this.cbbDataLabel.Size = new System.Drawing.Size(100, 20);
            this.cbbDataLabel.TabIndex = 1;
            // 
            // lblOldPassword
            // 
            this.lblOldPassword.AutoSize = true;
            this.lblOldPassword.Location = new System.Drawing.Point(29, 73);
            this.lblOldPassword.Name = "lblOldPassword";
            this.lblOldPassword.Size = new System.Drawing.Size(53, 12);
            this.lblOldPassword.TabIndex = 2;
            this.lblOldPassword.Text = "原密码";
            // 
            // CbbOldPassword
            // 
            this.CbbOldPassword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbOldPassword.Location = new System.Drawing.Point(110, 70);
            this.CbbOldPassword.Name = "CbbOldPassword";
            this.CbbOldPassword.Size = new System.Drawing.Size(60, 20);
            this.CbbOldPassword.TabIndex = 3;
            // 
            // txtOldPassword
            // 
            this.txtOldPassword.Location = new System.Drawing.Point(180, 70);
            this.txtOldPassword.MaxLength = 6;
            this.txtOldPassword.Name = "txtOldPassword";
            this.txtOldPassword.Size = new System.Drawing.Size(100, 21);
            this.txtOldPassword.TabIndex = 4;
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(29, 113);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(53, 12);
            this.lblPassword.TabIndex = 5;
            this.lblPassword.Text = "新密码";
            // 
            // CbbPassword
            // 
            this.CbbPassword.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CbbPassword.Location = new System.Drawing.Point(110, 110);
            this.CbbPassword.Name = "CbbPassword";
            this.CbbPassword.Size = new System.Drawing.Size(60, 20);
            this.CbbPassword.TabIndex = 6;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(180, 110);
            this.txtPassword.MaxLength = 6;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(100, 21);
            this.txtPassword.TabIndex = 7;
            // 
            // btnPassword
            // 
            this.btnPassword.Image = global::Win645_2007.Properties.Resources.Sure;
            this.btnPassword.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnPassword.Location = new System.Drawing.Point(123, 160);
            this.btnPassword.Name = "btnPassword";
            this.btnPassword.Size = new System.Drawing.Size(75, 23);
            this.btnPassword.TabIndex = 8;
            this.btnPassword.Text = "确定";
            this.btnPassword.UseVisualStyleBackColor = true;
            this.btnPassword.Click += new System.EventHandler(this.btnPassword_Click);
            // 
            // fmProgram_Password
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 210);
            this.Controls.Add(this.lblDataLabel);
            this.Controls.Add(this.cbbDataLabel);
            this.Controls.Add(this.lblOldPassword);
            this.Controls.Add(this.CbbOldPassword);
            this.Controls.Add(this.txtOldPassword);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.CbbPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.btnPassword);
            this.Name = "fmProgram_Password";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void btnPassword_Click(object sender, EventArgs e)
        {
            // Only the two passwords are checked. The levels and the data label come from
            // drop-down lists and need no check.
            if (!Regex.IsMatch(txtOldPassword.Text.Trim(), "^[0-9]{6}$") || !Regex.IsMatch(txtPassword.Text.Trim(), "^[0-9]{6}$"))
            {
                MessageBox.Show("原密码和新密码须为6位数字");
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
