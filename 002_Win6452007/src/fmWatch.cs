using System;
using System.Data;
using System.Windows.Forms;

namespace Win645_2007
{
    /// <summary>
    /// Shows the read and set results of the 抄表 page (the table in dt) in a read-only grid.
    /// </summary>
    public class fmWatch : Form
    {
        public DataTable dt = null;
        private DataGridView dgvWatch;
        private System.ComponentModel.IContainer components = null;

        public fmWatch()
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.dgvWatch = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dgvWatch)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvWatch
            // 
            this.dgvWatch.AllowUserToAddRows = false;
            this.dgvWatch.AllowUserToDeleteRows = false;
            this.dgvWatch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvWatch.Name = "dgvWatch";
            this.dgvWatch.ReadOnly = true;
            this.dgvWatch.TabIndex = 0;
            // 
            // fmWatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.dgvWatch);
            this.Name = "fmWatch";
            this.Text = "数据监视";
            this.Load += new System.EventHandler(this.fmWatch_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvWatch)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private void fmWatch_Load(object sender, EventArgs e)
        {
            // dt is read only here, so set it before Show. Assigning dt later keeps the grid on
            // the old table, and null leaves the grid empty.
            dgvWatch.DataSource = dt;
        }
    }
}
