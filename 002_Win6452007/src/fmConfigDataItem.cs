/*
 * Builds a checkable tree of data identifiers and edits a set of numeric counts held in
 * GlobelPara. On load, CreateTree adds a root, seven fixed first-level nodes from DataArray, and
 * one level of children for each from GetData; deeper levels are added only when nodes are
 * expanded. The check handlers push a tick down to loaded descendants and up through parents. OK
 * walks the checked path into a three-column table, saves it to xmlNode.config and calls
 * LoadNode.InitData. Set parses the counts, saves BasicParameterConfig.config and rebuilds the
 * tree. Each node's Tag holds a NodeClass with its ID, name, level and first-expand flag.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Win645_2007
{
    /// <summary>
    /// Tree loading is split across CreateTree, LoadTreeNode and tvDataID_AfterExpand, all filling
    /// children the same way from GetData. Check cascades are handled by AfterCheck, SetChildCheck,
    /// SetParent and BeforeExpand together.
    /// </summary>
    public class fmConfigDataItem : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TreeView tvDataID;
        private System.Windows.Forms.TextBox txtTraffyCount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TextBox txtDayCount;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.TextBox txtHoliDay;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEventCount;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txtMonth;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSceenShowCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtZoneCount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtSpanCount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtPubHoliDay;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ImageList ImgListTv;
        public TreeNode PreNode;
        public TreeNode CurrentNode;

        /// <summary>
        /// The one source of child rows. Every loader passes a node's NodeID as the parent id, then
        /// reads column 0 of each row as the child ID and column 1 as its name.
        /// </summary>
        private _2007DataItem.GetChildData GetData = new Win645_2007._2007DataItem.GetChildData();

        //第一级数据项，没有存入数据库
        private string[,] DataArray = new string[7, 2]
        {
              {"00XXYYZZ","电量"},
              {"01XXYYZZ","需量"},
	          {"02XXYYZZ","瞬时数据标识"},
              {"03XXYYZZ","事项"},
              {"04XXYYZZ","参变量数据标识"},
              {"05XXYYZZ","冻结数据"},
              {"101FYYZZ","扩展事项"}
         };

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the ImageList created with it in InitializeComponent. It is disposed
            // only on the managed path, before the base form cleans up.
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(fmConfigDataItem));
            this.btnOK = new System.Windows.Forms.Button();
            this.tvDataID = new System.Windows.Forms.TreeView();
            this.ImgListTv = new System.Windows.Forms.ImageList(this.components);
            this.txtTraffyCount = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.txtPubHoliDay = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSceenShowCount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtZoneCount = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txtSpanCount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtHoliDay = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtEventCount = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtMonth = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.btnSet = new System.Windows.Forms.Button();
            this.txtDayCount = new System.Windows.Forms.TextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(152, 345);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tvDataID
            // 
            this.tvDataID.CheckBoxes = true;
            this.tvDataID.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDataID.ImageIndex = 0;
            this.tvDataID.ImageList = this.ImgListTv;
            this.tvDataID.Location = new System.Drawing.Point(0, 0);
            this.tvDataID.Name = "tvDataID";
            this.tvDataID.SelectedImageIndex = 0;
            this.tvDataID.Size = new System.Drawing.Size(229, 451);
            this.tvDataID.TabIndex = 1;
            this.tvDataID.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.tvDataID_AfterCheck);
            this.tvDataID.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvDataID_BeforeExpand);
            this.tvDataID.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvDataID_AfterSelect);
            this.tvDataID.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.tvDataID_AfterExpand);
            // 
            // ImgListTv
            // 
            this.ImgListTv.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ImgListTv.ImageStream")));
            this.ImgListTv.TransparentColor = System.Drawing.Color.Transparent;
            this.ImgListTv.Images.SetKeyName(0, "orange.ico");
            this.ImgListTv.Images.SetKeyName(1, "grid.gif");
            this.ImgListTv.Images.SetKeyName(2, "areagrid.GIF");
            this.ImgListTv.Images.SetKeyName(3, "FreedLine.gif");
            this.ImgListTv.Images.SetKeyName(4, "group.ico");
            // 
            // txtTraffyCount
            // 
            this.txtTraffyCount.Location = new System.Drawing.Point(175, 46);
            this.txtTraffyCount.Name = "txtTraffyCount";
            this.txtTraffyCount.Size = new System.Drawing.Size(100, 21);
            this.txtTraffyCount.TabIndex = 2;
            this.txtTraffyCount.Text = "4";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(50, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "费率";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(44, 77);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "电量记录天数";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tvDataID);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.txtPubHoliDay);
            this.splitContainer1.Panel2.Controls.Add(this.label6);
            this.splitContainer1.Panel2.Controls.Add(this.txtSceenShowCount);
            this.splitContainer1.Panel2.Controls.Add(this.label9);
            this.splitContainer1.Panel2.Controls.Add(this.txtZoneCount);
            this.splitContainer1.Panel2.Controls.Add(this.label8);
            this.splitContainer1.Panel2.Controls.Add(this.txtSpanCount);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.txtHoliDay);
            this.splitContainer1.Panel2.Controls.Add(this.label5);
            this.splitContainer1.Panel2.Controls.Add(this.txtEventCount);
            this.splitContainer1.Panel2.Controls.Add(this.label4);
            this.splitContainer1.Panel2.Controls.Add(this.txtMonth);
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this.btnSet);
            this.splitContainer1.Panel2.Controls.Add(this.txtDayCount);
            this.splitContainer1.Panel2.Controls.Add(this.btnOK);
            this.splitContainer1.Panel2.Controls.Add(this.label2);
            this.splitContainer1.Panel2.Controls.Add(this.txtTraffyCount);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(542, 451);
            this.splitContainer1.SplitterDistance = 229;
            this.splitContainer1.TabIndex = 6;
            // 
            // txtPubHoliDay
            // 
            this.txtPubHoliDay.Location = new System.Drawing.Point(175, 289);
            this.txtPubHoliDay.Name = "txtPubHoliDay";
            this.txtPubHoliDay.Size = new System.Drawing.Size(100, 21);
            this.txtPubHoliDay.TabIndex = 22;
            this.txtPubHoliDay.Text = "6";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(8, 289);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(161, 12);
            this.label6.TabIndex = 21;
            this.label6.Text = "公共假日日期及日时段表号数";
            // 
            // txtSceenShowCount
            // 
            this.txtSceenShowCount.Location = new System.Drawing.Point(173, 257);
            this.txtSceenShowCount.Name = "txtSceenShowCount";
            this.txtSceenShowCount.Size = new System.Drawing.Size(100, 21);
            this.txtSceenShowCount.TabIndex = 20;
            this.txtSceenShowCount.Text = "6";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(73, 257);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(41, 12);
            this.label9.TabIndex = 19;
            this.label9.Text = "屏目数";
            // 
            // txtZoneCount
            // 
            this.txtZoneCount.Location = new System.Drawing.Point(174, 227);
            this.txtZoneCount.Name = "txtZoneCount";
            this.txtZoneCount.Size = new System.Drawing.Size(100, 21);
            this.txtZoneCount.TabIndex = 18;
            this.txtZoneCount.Text = "2";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(50, 230);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(65, 12);
            this.label8.TabIndex = 17;
            this.label8.Text = "时区表数目";
            // 
            // txtSpanCount
            // 
            this.txtSpanCount.Location = new System.Drawing.Point(174, 196);
            this.txtSpanCount.Name = "txtSpanCount";
            this.txtSpanCount.Size = new System.Drawing.Size(100, 21);
            this.txtSpanCount.TabIndex = 16;
            this.txtSpanCount.Text = "8";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(51, 199);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 12);
            this.label7.TabIndex = 15;
            this.label7.Text = "时段表数目";
            // 
            // txtHoliDay
            // 
            this.txtHoliDay.Location = new System.Drawing.Point(175, 161);
            this.txtHoliDay.Name = "txtHoliDay";
            this.txtHoliDay.Size = new System.Drawing.Size(100, 21);
            this.txtHoliDay.TabIndex = 12;
            this.txtHoliDay.Text = "12";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(52, 164);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(65, 12);
            this.label5.TabIndex = 11;
            this.label5.Text = "节假日天数";
            // 
            // txtEventCount
            // 
            this.txtEventCount.Location = new System.Drawing.Point(175, 134);
            this.txtEventCount.Name = "txtEventCount";
            this.txtEventCount.Size = new System.Drawing.Size(100, 21);
            this.txtEventCount.TabIndex = 10;
            this.txtEventCount.Text = "12";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(50, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 9;
            this.label4.Text = "事件记录数";
            // 
            // txtMonth
            // 
            this.txtMonth.Location = new System.Drawing.Point(175, 104);
            this.txtMonth.Name = "txtMonth";
            this.txtMonth.Size = new System.Drawing.Size(100, 21);
            this.txtMonth.TabIndex = 8;
            this.txtMonth.Text = "12";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 107);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(113, 12);
            this.label3.TabIndex = 7;
            this.label3.Text = "电压合格率统计月数";
            // 
            // btnSet
            // 
            this.btnSet.Location = new System.Drawing.Point(54, 345);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(75, 23);
            this.btnSet.TabIndex = 6;
            this.btnSet.Text = "设置";
            this.btnSet.UseVisualStyleBackColor = true;
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // txtDayCount
            // 
            this.txtDayCount.Location = new System.Drawing.Point(175, 77);
            this.txtDayCount.Name = "txtDayCount";
            this.txtDayCount.Size = new System.Drawing.Size(100, 21);
            this.txtDayCount.TabIndex = 5;
            this.txtDayCount.Text = "4";
            // 
            // fmConfigDataItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 451);
            this.Controls.Add(this.splitContainer1);
            this.Name = "fmConfigDataItem";
            this.Text = "fmConfigDataItem";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.fmConfigDataItem_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        public fmConfigDataItem()
        {
            // This wires all the event handlers, including Load, so it must run before the form is
            // shown.
            InitializeComponent();
        }

        /// <summary>
        /// 页面加载处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void fmConfigDataItem_Load(object sender, System.EventArgs e)
        {
            // Builds the tree first, then replaces the designer's default text box values, such as
            // "4" and "12", with the current GlobelPara counts.
            CreateTree();
            LoadBasicParameter();
        }
        /// <summary>
        /// 创建树
        /// </summary>
        public void CreateTree()
        {
            // Clearing makes repeated calls from btnSet_Click rebuild the tree instead of
            // appending a second root. All ticks made before the rebuild are lost.
            tvDataID.Nodes.Clear();
            TreeNode RootNode = new TreeNode();
            // NodeType is used as the node's level: the root is 0, the fixed nodes are 1, and each
            // loaded child is its parent's level plus 1. The level also picks the child's
            // ImageIndex.
            RootNode.Text = "645规约数据标识项[2007]";
            NodeClass RootNodeClass = new NodeClass();
            RootNodeClass.NodeName = "645规约数据标识项[2007]";
            RootNodeClass.NodeID = "FE";
            RootNodeClass.NodeType = 0;////0代表对象
            RootNode.Tag = RootNodeClass;
            RootNode.ImageIndex = 0;
            tvDataID.Nodes.Add(RootNode);


            // Length counts every element of the 7×2 array, so 14 / 2 = 7 rows, one per fixed
            // first-level node.
            for (int i = 0; i < DataArray.Length / 2; i++)
            {
                TreeNode ChildNode = new TreeNode();
                ChildNode.Text = DataArray[i, 1];
                NodeClass ChildNodeClass = new NodeClass();
                ChildNodeClass.NodeID = DataArray[i, 0];
                ChildNodeClass.NodeType = 1;
                ChildNodeClass.NodeName = DataArray[i, 1];
                ChildNode.Tag = ChildNodeClass;
                ChildNode.ImageIndex = 1;
                // Children are loaded before the node is attached, so each first-level node
                // already has an expand glyph. Grandchildren come later through AfterExpand.
                LoadTreeNode(ChildNode);
                RootNode.Nodes.Add(ChildNode);
            }

            // Expanding the root raises AfterExpand for it. That skips every first-level node that
            // already has children and queries again only those left empty.
            RootNode.Expand();
            tvDataID.SelectedNode = RootNode;
        }


        /// <summary>
        /// 树节点展开
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvDataID_AfterExpand(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // When a node opens, this fills the children one level further down. Its own children
            // then show expand glyphs before they are opened themselves.
            foreach (TreeNode tn in e.Node.Nodes)
            {
                // A child that already has nodes is skipped, so reopening a node never loads the
                // same rows twice. A child with no rows is queried again on every expansion.
                if (tn.Nodes.Count > 0)
                {
                    continue;
                }
                DataTable dt = null;
                string TableName = ((NodeClass)tn.Tag).NodeID;
                dt = this.GetData.GetChildItemByParentID(TableName);
                if (dt == null)
                {
                    continue;
                }
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = dt.Rows[i][1].ToString();
                    NodeClass ChildNodeClass = new NodeClass();
                    ChildNodeClass.NodeID = dt.Rows[i][0].ToString();
                    // Level is inherited plus one. For example, a level-2 child produces level-3
                    // grandchildren, and each grandchild's image index is 3.
                    ChildNodeClass.NodeType = ((NodeClass)tn.Tag).NodeType + 1;
                    ChildNodeClass.NodeName = dt.Rows[i][1].ToString();
                    ChildNodeClass.IsFirstExpand = true;
                    ChildNode.Tag = ChildNodeClass;
                    ChildNode.ImageIndex = ChildNodeClass.NodeType;
                    tn.Nodes.Add(ChildNode);
                    // The opened node's tick is copied to the child only when rows were added.
                    // Because the change is made in code, it raises AfterCheck with a non-mouse
                    // action.
                    tn.Checked = e.Node.Checked;
                }
            }
        }

        private void tvDataID_AfterSelect(object sender, TreeViewEventArgs e)
        {
           
        }
        /// <summary>
        /// 设置当前节点的所有子节点为父节点选定状态
        /// </summary>
        /// <param name="tn"></param>
        public void SetChildCheck(TreeNode tn)
        {//子节点为选定状态
            // Recurses only through nodes already loaded. Each assignment raises AfterCheck with a
            // non-mouse action, which may load deeper levels as described in that handler.
            foreach (TreeNode ChildNode in tn.Nodes)
            {
                ChildNode.Checked = tn.Checked;
                SetChildCheck(ChildNode);
            }
        }
        /// <summary>
        /// 设置父节点为选定状态
        /// </summary>
        /// <param name="tn"></param>
        public void SetParent(TreeNode tn)
        {           
            // A checked node marks every ancestor checked up to the root. An unchecked node clears
            // its parent only when none of its siblings is still checked, then repeats the test
            // one level up.
            if (tn.Parent != null)
            {
                if (tn.Checked == true)
                {
                    tn.Parent.Checked = tn.Checked;
                    SetParent(tn.Parent);
                }
                else
                {
                    TreeNode parent = tn.Parent;
                    bool IsHaveClickNode = false;
                    if (parent != null)
                    {
                        for (int i = 0; i < parent.Nodes.Count; i++)
                        {
                            if (parent.Nodes[i].Checked == true)
                            {
                                IsHaveClickNode = true;
                                break;
                            }
                        }
                        if (IsHaveClickNode == false)
                        {
                            tn.Parent.Checked = false;
                            SetParent(tn.Parent);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 树节点选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tvDataID_AfterCheck(object sender, System.Windows.Forms.TreeViewEventArgs e)
        {
            // Checks set from code, such as the cascades below and in BeforeExpand, arrive here
            // with a non-mouse action. Expanding and collapsing the first child runs AfterExpand
            // on it, which loads the grandchildren on demand; a first child without children is
            // left alone, since Mono would keep it marked expanded and never load it later.
            if (e.Action != TreeViewAction.ByMouse)
            {
                if (e.Node.Nodes.Count > 0)
                {
                    if (!e.Node.IsExpanded && e.Node.Nodes[0].Nodes.Count > 0)
                    {
                        e.Node.Nodes[0].Expand();
                        e.Node.Nodes[0].Collapse();
                    }

                    if (e.Node.Nodes[0].Nodes.Count == 0)
                        return;
                }
            }

            // Only a user's click on a box runs the cascade. Changes made by the cascade itself
            // arrive with another action and are not cascaded again.
            if (e.Action == TreeViewAction.ByMouse)//单选状态
            {
                ((NodeClass)e.Node.Tag).nExpandCount++;
                // Each child takes the clicked node's state, and SetChildCheck then carries it
                // through that child's whole loaded subtree.
                foreach (TreeNode tn in e.Node.Nodes)
                {
                    tn.Checked = e.Node.Checked;
                    SetChildCheck(tn); //设置子节点为选定状态
                }
                if (e.Node.Checked)
                    SetParent(e.Node);    //设置父节点为选定状态
                else
                {
                    // For example, if parent P has children A and B, and the user unchecks B while
                    // A is still checked, P stays checked. If A is also unchecked, SetParent
                    // clears P and tests P's own siblings the same way.
                    TreeNode parent = e.Node.Parent;
                    bool IsHaveClickNode = false;
                    if (parent != null)
                    {
                        for (int i = 0; i < parent.Nodes.Count; i++)
                        {
                            if (parent.Nodes[i].Checked == true)
                            {
                                IsHaveClickNode = true;
                                break;
                            }
                        }
                        if (IsHaveClickNode == false)
                            SetParent(e.Node);//没有关联的节点时，该设置父节点的选定状态
                    }
                }
            }
        }

       
        /// <summary>
        /// 加载节点下的字数据项
        /// </summary>
        /// <param name="tn"></param>
        public void LoadTreeNode(TreeNode tn)
        {
            // Loads exactly one level under tn and marks each new child for first-expand handling.
            // If GetData returns null, tn is left without children.
            DataTable dt = null;
            string TableName = ((NodeClass)tn.Tag).NodeID;
            dt = GetData.GetChildItemByParentID(TableName);
            if (dt != null)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TreeNode ChildNode = new TreeNode();
                    ChildNode.Text = dt.Rows[i][1].ToString();
                    NodeClass ChildNodeClass = new NodeClass();
                    ChildNodeClass.NodeID = dt.Rows[i][0].ToString();
                    ChildNodeClass.NodeType = ((NodeClass)tn.Tag).NodeType + 1;
                    ChildNodeClass.NodeName = dt.Rows[i][1].ToString();
                    ChildNodeClass.IsFirstExpand = true;
                    ChildNode.Tag = ChildNodeClass;
                    ChildNode.ImageIndex = ChildNodeClass.NodeType;
                    tn.Nodes.Add(ChildNode);
                }
            }
        }
        /// <summary>
        /// 加载基本设置信息
        /// </summary>
        private void LoadBasicParameter()
        {
            // Nine counts are shown here. These are the same nine that btnSet_Click reads back and
            // that SaveBasicParameter writes.
            txtTraffyCount.Text = GlobelPara.TariffyCount.ToString();
            txtDayCount.Text = GlobelPara.DayCount.ToString();
            txtMonth.Text = GlobelPara.MonthCount.ToString();
            txtEventCount.Text = GlobelPara.RecordCount.ToString();
            txtHoliDay.Text = GlobelPara.HolidayCount.ToString();
            txtSpanCount.Text = GlobelPara.TimeTableCount.ToString();
            txtZoneCount.Text = GlobelPara.TimeZoneTableCount.ToString();
            txtSceenShowCount.Text = GlobelPara.ScreenShowCount.ToString();
            txtPubHoliDay.Text = GlobelPara.PubHoliDayCount.ToString();
            
        }
        /// <summary>
        /// 保存基本参数设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSet_Click(object sender, System.EventArgs e)
        {
            // Every box must hold a whole number before any value is taken.
            int n;
            foreach (TextBox t in new TextBox[] { txtTraffyCount, txtDayCount, txtMonth, txtEventCount, txtHoliDay, txtSpanCount, txtZoneCount, txtSceenShowCount, txtPubHoliDay })
                if (!int.TryParse(t.Text, out n)) { MessageBox.Show("数据格式错误，必须是整数"); return; }
            // These parses cannot fail, because the loop above has already accepted every box with
            // the same integer parse.
            GlobelPara.TariffyCount = int.Parse(txtTraffyCount.Text);
            GlobelPara.DayCount = int.Parse(txtDayCount.Text);
            GlobelPara.MonthCount = int.Parse(txtMonth.Text);
            GlobelPara.RecordCount = int.Parse(txtEventCount.Text);
            GlobelPara.HolidayCount = int.Parse(txtHoliDay.Text);
            GlobelPara.TimeTableCount = int.Parse(txtSpanCount.Text);
            GlobelPara.TimeZoneTableCount = int.Parse(txtZoneCount.Text);
            GlobelPara.ScreenShowCount = int.Parse(txtSceenShowCount.Text); 
            GlobelPara.PubHoliDayCount = int.Parse(txtPubHoliDay.Text);

            // Only the day count and tariff count are passed to Protocol.ConfigPara. The other
            // seven stay in GlobelPara.
            Protocol.ConfigPara.DayCount = GlobelPara.DayCount;
            Protocol.ConfigPara.TariffyCount = GlobelPara.TariffyCount;
            // The file is saved before the tree is rebuilt. Any check marks the user made in the
            // tree are discarded by the CreateTree call.
            SaveBasicParameter();
            GlobelPara.IsReload = true;
            CreateTree();
        }
        /// <summary>
        ///  判断是否有配置文件，有则修改，没有则创建
        /// </summary>
        private void SaveBasicParameter()
        {
            // Beside the exe, where Program.LoadBasicParameter reads it.
            string FileName = Application.StartupPath + "\\BasicParameterConfig.config";
            // An existing file is read as a DataSet. Only the first row of the first table is
            // updated; any other rows and tables are left as read.
            if (File.Exists(FileName))
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                try
                {
                    ds.ReadXml(FileName);
                    dt = ds.Tables[0];
                }
                catch
                {
                    // An unreadable file, or one with no tables, leaves dt null, so the whole file
                    // is written again by CreateBasicParameter.
                    dt = null;
                }
                // A readable table with no rows skips the assignments and is written back as read,
                // so the new values do not reach the file.
                if (dt != null && dt.Rows.Count != 0)
                {
                    // The DataRow indexer throws if the file lacks one of these nine elements, and
                    // nothing here catches it. Other columns, such as IsShowProduceModel, keep
                    // their stored values.
                    dt.Rows[0]["DayCount"] = GlobelPara.DayCount;
                    dt.Rows[0]["HolidayCount"] = GlobelPara.HolidayCount;
                    dt.Rows[0]["MonthCount"] = GlobelPara.MonthCount;
                    dt.Rows[0]["RecordCount"] = GlobelPara.RecordCount;             
                    dt.Rows[0]["ScreenShowCount"] = GlobelPara.ScreenShowCount;
                    dt.Rows[0]["TariffyCount"] = GlobelPara.TariffyCount;
                    dt.Rows[0]["TimeTableCount"] = GlobelPara.TimeTableCount;
                    dt.Rows[0]["TimeZoneTableCount"] = GlobelPara.TimeZoneTableCount;
                    dt.Rows[0]["PubHoliDayCount"] = GlobelPara.PubHoliDayCount;
                }
                if (dt != null)
                    dt.WriteXml(FileName);
                else
                    CreateBasicParameter();
            }
            else
            {
                CreateBasicParameter();
            }
            // The message appears after either branch. It is skipped only if an exception escapes
            // the read or write above.
            MessageBox.Show("保存成功");

        }
        /// <summary>
        /// 创建基本设置文件
        /// </summary>
        private void CreateBasicParameter()
        {
            // Writes all eleven elements, including IsShowProduceModel and ZhengDianFrozenDay,
            // which this form does not edit. Those two are taken from whatever GlobelPara
            // currently holds.
            string BasicDataConfig = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + Environment.NewLine +
                   "<Config><BasicParameter>" + Environment.NewLine +
                    string.Format("<TariffyCount>{0}</TariffyCount>", GlobelPara.TariffyCount) + Environment.NewLine +
                    string.Format("<DayCount>{0}</DayCount>", GlobelPara.DayCount) + Environment.NewLine +
                    string.Format("<HolidayCount>{0}</HolidayCount>", GlobelPara.HolidayCount) + Environment.NewLine +
                    string.Format("<ScreenShowCount>{0}</ScreenShowCount>", GlobelPara.ScreenShowCount) + Environment.NewLine +
                    string.Format("<RecordCount>{0}</RecordCount>", GlobelPara.RecordCount) + Environment.NewLine +
                    string.Format("<MonthCount>{0}</MonthCount>", GlobelPara.MonthCount) + Environment.NewLine +
                    string.Format("<TimeTableCount>{0}</TimeTableCount>", GlobelPara.TimeTableCount) + Environment.NewLine +
                    string.Format("<TimeZoneTableCount>{0}</TimeZoneTableCount>", GlobelPara.TimeZoneTableCount) + Environment.NewLine +
                    string.Format("<PubHoliDayCount>{0}</PubHoliDayCount>", GlobelPara.PubHoliDayCount) + Environment.NewLine + 
                    string.Format("<IsShowProduceModel>{0}</IsShowProduceModel>", GlobelPara.IsShowProduceModel) + Environment.NewLine + 
                    string.Format("<ZhengDianFrozenDay>{0}</ZhengDianFrozenDay>", GlobelPara.ZhengDianFrozenDay) + Environment.NewLine +
                   "</BasicParameter></Config>" + Environment.NewLine;
            // This constructor overwrites any existing file and writes UTF-8. The writer is closed
            // only when Write and Flush succeed.
            StreamWriter sw = new StreamWriter(Application.StartupPath + "\\BasicParameterConfig.config");
            sw.Write(BasicDataConfig);
            sw.Flush();
            sw.Close();

        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            // All three columns are untyped, so each becomes a string column holding the ID, the
            // name and the parent's ID.
            DataTable dt = new DataTable();
            dt.Columns.Add("ID");
            dt.Columns.Add("Name_CN");
            dt.Columns.Add("Parante_ID");
            // The walk starts at the root's children, so no row is written for the root itself.
            // First-level rows carry the root's ID "FE" as their parent.
            GetNode(tvDataID.Nodes[0], dt);

            dt.TableName = "NodeTable";
            // The schema is written with the data so that the columns come back as they were when
            // the file is read again, beside the exe, where LoadNode.InitData reads it.
            dt.WriteXml(Application.StartupPath + "\\xmlNode.config", XmlWriteMode.WriteSchema, true);
            // The flag is set before InitData runs, so the reload sees it.
            GlobelPara.IsReload = true;          
            LoadNode.InitData();           

        }
        /// <summary>
        /// 获取树状树中选中的节点
        /// </summary>
        /// <param name="tn"></param>
        /// <param name="dt"></param>
        public void GetNode(TreeNode tn, DataTable dt)
        {
            // Depth-first walk that descends only into checked nodes. A checked grandchild under
            // an unchecked child is never written. Parents are always added before their children,
            // so each parent ID already appears in the table.
            foreach (TreeNode t in tn.Nodes)
            {
                if (t.Checked)
                {
                    DataRow dr = dt.NewRow();
                    dr[0] = ((NodeClass)t.Tag).NodeID;
                    dr[1] = ((NodeClass)t.Tag).NodeName;
                    dr[2] = ((NodeClass)tn.Tag).NodeID;
                    dt.Rows.Add(dr);

                    // When t's children have no children of their own, expanding and collapsing t
                    // raises BeforeExpand and AfterExpand. On a first expansion, BeforeExpand
                    // copies t's tick to its children; AfterExpand loads the next level, which the
                    // recursion below then walks.
                    if (t.Nodes.Count > 0 && t.Nodes[0].Nodes.Count == 0)
                    {
                        t.Expand();
                        t.Collapse();
                    }
                    if (t.Nodes.Count > 0)
                        GetNode(t, dt);
                }
            }
        }

        private void tvDataID_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Before a node opens the first time, its children take on its check state, so the
            // children shown match the parent; later the user's own ticks are kept.
            if (e.Node.Nodes.Count > 0 && ((NodeClass)e.Node.Tag).IsFirstExpand)
            {
                ((NodeClass)e.Node.Tag).IsFirstExpand = false;
                // Each assignment raises AfterCheck with a non-mouse action. That can expand and
                // collapse the child's first child, loading deeper levels before the node is
                // shown.
                for (int i = 0; i < e.Node.Nodes.Count; i++)
                    e.Node.Nodes[i].Checked = e.Node.Checked;
            }
        }

    }
}
