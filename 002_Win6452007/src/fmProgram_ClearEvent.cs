using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Win645_2007
{
    /// <summary>
    /// Dialog for clearing events: all of them, or one event given by the 6 hex digits of its data
    /// label (for example 033000).
    /// </summary>
    public class fmProgram_ClearEvent : Form
    {
        private ComboBox cbbClearEvent;
        private Label lblClearEvent;
        private TextBox txtClearEvent;
        private Button btnClearEvent;
        private System.ComponentModel.IContainer components = null;

        public fmProgram_ClearEvent()
        {
            InitializeComponent();
            cbbClearEvent.Items.Add("全部事件清零");
            cbbClearEvent.Items.Add("单项事件清零");
            // This preselects clearing all events. It must follow the Adds, because index 0 is out
            // of range on an empty list.
            cbbClearEvent.SelectedIndex = 0;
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
            this.cbbClearEvent = new System.Windows.Forms.ComboBox();
            this.lblClearEvent = new System.Windows.Forms.Label();
            this.txtClearEvent = new System.Windows.Forms.TextBox();
            this.btnClearEvent = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbbClearEvent
            // 
            this.cbbClearEvent.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbbClearEvent.Location = new System.Drawing.Point(110, 30);
            this.cbbClearEvent.Name = "cbbClearEvent";
            this.cbbClearEvent.Size = new System.Drawing.Size(166, 20);
            this.cbbClearEvent.TabIndex = 0;
            // 
            // lblClearEvent
            // 
            this.lblClearEvent.AutoSize = true;
            this.lblClearEvent.Location = new System.Drawing.Point(29, 73);
            this.lblClearEvent.Name = "lblClearEvent";
            this.lblClearEvent.Size = new System.Drawing.Size(53, 12);
            this.lblClearEvent.TabIndex = 1;
            this.lblClearEvent.Text = "事件标识";
            // 
            // txtClearEvent
            // 
            this.txtClearEvent.Location = new System.Drawing.Point(110, 70);
            this.txtClearEvent.MaxLength = 6;
            this.txtClearEvent.Name = "txtClearEvent";
            this.txtClearEvent.Size = new System.Drawing.Size(166, 21);
            this.txtClearEvent.TabIndex = 2;
            // 
            // btnClearEvent
            // 
            this.btnClearEvent.Image = global::Win645_2007.Properties.Resources.Sure;
            this.btnClearEvent.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnClearEvent.Location = new System.Drawing.Point(123, 120);
            this.btnClearEvent.Name = "btnClearEvent";
            this.btnClearEvent.Size = new System.Drawing.Size(75, 23);
            this.btnClearEvent.TabIndex = 3;
            this.btnClearEvent.Text = "确定";
            this.btnClearEvent.UseVisualStyleBackColor = true;
            this.btnClearEvent.Click += new System.EventHandler(this.btnClearEvent_Click);
            // 
            // fmProgram_ClearEvent
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 170);
            this.Controls.Add(this.cbbClearEvent);
            this.Controls.Add(this.lblClearEvent);
            this.Controls.Add(this.txtClearEvent);
            this.Controls.Add(this.btnClearEvent);
            this.Name = "fmProgram_ClearEvent";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "事件清零";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private void btnClearEvent_Click(object sender, EventArgs e)
        {
            // For index 0, clearing all, the text box is not checked and may be empty. Otherwise
            // exactly 6 hex digits are needed after trimming.
            if (cbbClearEvent.SelectedIndex != 0 && !Regex.IsMatch(txtClearEvent.Text.Trim(), "^[0-9A-Fa-f]{6}$"))
            {
                MessageBox.Show("事件标识须为6位十六进制数，如033000");
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
    }
}
