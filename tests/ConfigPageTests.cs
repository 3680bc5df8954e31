using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Win645_2007;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 配置 page, the parameter details editor (fmDetails, fmSpecialWord) opened from the 抄表
    /// page, the default values and the watch window.
    /// </summary>
    public class ConfigPageTests
    {
        static TreeNode Find(TreeNodeCollection nodes, string id)
        {
            foreach (TreeNode n in nodes)
                if (((NodeClass)n.Tag).NodeID == id)
                    return n;
            throw new Xunit.Sdk.XunitException("no node " + id);
        }

        /// <summary>
        /// A click on a node's check box.
        /// </summary>
        static void Tick(fmConfigDataItem page, TreeNode node)
        {
            node.Checked = true;
            // Setting Checked alone reports TreeViewAction.Unknown; the handler is called again
            // with ByMouse, as a click reports.
            App.Call(page, "tvDataID_AfterCheck", null, new TreeViewEventArgs(node, TreeViewAction.ByMouse));
        }

        static string[] Ids(TreeNodeCollection nodes)
        {
            return nodes.Cast<TreeNode>().Select(n => ((NodeClass)n.Tag).NodeID).ToArray();
        }

        [Fact]
        public void ConfigChoosesTheItemsAndCounts() { Child.Run(Config); }

        static void Config()
        {
            // Deleted so the tree starts with nothing chosen.
            File.Delete(Path.Combine(App.Dir, "xmlNode.config"));
            MeterStub.Server meter = App.StartMeter();
            fmMain main = App.Start(meter.Port);
            // The file written at start must hold "<PubHoliDayCount>6<" exactly, or nothing
            // changes and the check for 9 below fails.
            File.WriteAllText(Path.Combine(App.Dir, "BasicParameterConfig.config"), File.ReadAllText(Path.Combine(App.Dir, "BasicParameterConfig.config")).Replace("<PubHoliDayCount>6<", "<PubHoliDayCount>9<"));
            App.CallProgram("LoadBasicParameter");
            App.Call(main, "tsConfig_Click");
            fmConfigDataItem page = App.Page<fmConfigDataItem>(main);
            TreeNode root = App.Field<TreeView>(page, "tvDataID").Nodes[0];

            // Whole groups and one item deep in another.
            Tick(page, Find(root.Nodes, "01XXYYZZ"));
            TreeNode energy = Find(root.Nodes, "00XXYYZZ");
            energy.Expand();
            TreeNode current = Find(energy.Nodes, "00XXYY00");
            current.Expand();
            Tick(page, Find(current.Nodes, "0001YY00"));
            TreeNode reverse = Find(current.Nodes, "0002YY00");
            reverse.Expand();
            Tick(page, Find(reverse.Nodes, "00020000"));
            App.Call(page, "btnOK_Click");
            Assert.True(File.Exists(Path.Combine(App.Dir, "xmlNode.config")));

            App.Call(main, "tsRead_Click");
            fmDataRead read = App.Page<fmDataRead>(main);
            TreeNode readRoot = App.Field<TreeView>(read, "tvDataID").Nodes[0];
            // Only the ticked groups are shown on the 抄表 page; 00XXYYZZ keeps just the path to its
            // ticked items.
            Assert.Equal(new[] { "00XXYYZZ", "01XXYYZZ" }, Ids(readRoot.Nodes));
            Assert.Equal(new[] { "00XXYY00" }, Ids(Find(readRoot.Nodes, "00XXYYZZ").Nodes));
            Find(readRoot.Nodes, "00XXYYZZ").Expand();
            Assert.Equal(new[] { "0001YY00", "0002YY00" }, Ids(Find(Find(readRoot.Nodes, "00XXYYZZ").Nodes, "00XXYY00").Nodes));
            // A group collapsed and expanded again still loads a child two levels down, whose
            // rows come when it is clicked.
            TreeNode readEnergy = Find(readRoot.Nodes, "00XXYYZZ");
            TreeNode readCurrent = Find(readEnergy.Nodes, "00XXYY00");
            readCurrent.Expand();
            readEnergy.Collapse();
            readEnergy.Expand();
            App.Field<TreeView>(read, "tvDataID").SelectedNode = Find(readCurrent.Nodes, "0002YY00");
            // One row, since 00020000 is the only ticked item under 0002YY00.
            Assert.True(App.WaitFor(() => App.Field<DataGridView>(read, "dgList").Rows.Count == 1, 5000));
            Assert.Equal(new[] { "00020000" }, LoadNode.dtEnergy.Select("Parante_ID = '0002YY00'").Select(r => (string)r[0]).ToArray());

            // 设置 with other counts; a file this page writes anew is read at the next start.
            App.Call(main, "tsConfig_Click");
            // page is still the form found earlier; this holds only if the same page is shown
            // again with the reloaded count.
            Assert.Equal("9", App.Field<TextBox>(page, "txtPubHoliDay").Text);
            // A box left empty: nothing is taken.
            App.Field<TextBox>(page, "txtTraffyCount").Text = "2";
            // With this box empty the integer error is shown and no count is taken, so
            // TariffyCount stays 4 although txtTraffyCount says 2.
            App.Field<TextBox>(page, "txtDayCount").Text = "";
            App.Shown.Clear();
            App.Call(page, "btnSet_Click");
            App.Pump(300);
            Assert.Contains("数据格式错误，必须是整数", App.Shown);
            Assert.Equal(4, GlobelPara.TariffyCount);
            App.Field<TextBox>(page, "txtDayCount").Text = "3";
            // Deleted so the load below can only succeed if btnSet writes the file anew.
            File.Delete(Path.Combine(App.Dir, "BasicParameterConfig.config"));
            App.Call(page, "btnSet_Click");
            App.Pump(300);
            Assert.Contains("保存成功", App.Shown);
            // Globals set to other values, so the values checked after the reload can only come
            // from the file.
            GlobelPara.TariffyCount = 4;
            GlobelPara.PubHoliDayCount = 10;
            App.CallProgram("LoadBasicParameter");
            Assert.Equal(2, GlobelPara.TariffyCount);
            Assert.Equal(3, GlobelPara.DayCount);
            Assert.Equal(9, GlobelPara.PubHoliDayCount);
            Assert.Equal(2, Protocol.ConfigPara.TariffyCount);

            // The 抄表 page's items and the explained block follow the counts.
            App.Call(main, "tsRead_Click");
            read = App.Page<fmDataRead>(main);
            TreeNode node = new TreeNode();
            node.Tag = new NodeClass { NodeID = "0001YY00" };
            // dragTN stands in for a node dragged from the tree; the mouse-up drops it on the
            // grid.
            typeof(fmDataRead).GetField("dragTN", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(read, node);
            App.Call(read, "dgList_MouseUp", null, null);
            DataGridView grid = App.Field<DataGridView>(read, "dgList");
            App.WaitFor(() => grid.Rows.Count > 0, 5000);
            App.Pump(200);
            // With TariffyCount 2: the total 00010000, tariffs 1 and 2 (00010100, 00010200) and
            // the block 0001FF00, four rows.
            Assert.Equal(new[] { "00010000", "00010100", "00010200", "0001FF00" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray());
            App.Field<CheckBox>(read, "chkOperType").Checked = false;
            App.Field<ComboBox>(read, "comboBox_Priority").Text = "02";
            App.Call(read, "btnRead_Click");
            App.WaitFor(() => App.Field<Button>(read, "btnRead").Enabled, 10000);
            // Row 3 is the block 0001FF00; its explained value has 3 lines, the total plus 2
            // tariffs.
            Assert.Equal(3, ((string)grid.Rows[3].Cells[2].Value).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries).Length);
            // A group ticked and one of its items unticked: closing and opening the group, and
            // 确定, keep the item unticked.
            App.Call(main, "tsConfig_Click");
            TreeNode energyAgain = Find(App.Field<TreeView>(page, "tvDataID").Nodes[0].Nodes, "00XXYYZZ");
            energyAgain.Expand();
            TreeNode currentAgain = Find(energyAgain.Nodes, "00XXYY00");
            currentAgain.Expand();
            TreeNode forward = Find(currentAgain.Nodes, "0001YY00");
            Tick(page, forward);
            forward.Expand();
            TreeNode tariff1 = Find(forward.Nodes, "00010100");
            tariff1.Checked = false;
            App.Call(page, "tvDataID_AfterCheck", null, new TreeViewEventArgs(tariff1, TreeViewAction.ByMouse));
            forward.Collapse();
            forward.Expand();
            Assert.False(tariff1.Checked);
            forward.Collapse();
            App.Call(page, "btnOK_Click");
            string saved = File.ReadAllText(Path.Combine(App.Dir, "xmlNode.config"));
            // The tariff-2 item is saved and the unticked tariff-1 item is not.
            Assert.Contains("<ID>00010200</ID>", saved);
            Assert.DoesNotContain("<ID>00010100</ID>", saved);
            // The root ticked: every group is written with all its levels.
            Tick(page, App.Field<TreeView>(page, "tvDataID").Nodes[0]);
            App.Call(page, "btnOK_Click");
            // 00000000 sits at the deepest level, so it appears only if every level of the group
            // was written.
            Assert.Contains("<ID>00000000</ID>", File.ReadAllText(Path.Combine(App.Dir, "xmlNode.config")));
            main.Close();
        }

        static DataGridView Grid(Form details)
        {
            return App.Field<DataGridView>(details, "dgv");
        }

        static void Press(Form f, string button)
        {
            App.Field<Button>(f, button).PerformClick();
        }

        /// <summary>
        /// Double-clicks the set-value cell of a row of the 抄表 grid; work does what the user does
        /// in the editor that opens, and returns what it saw.
        /// </summary>
        static string Edit(fmDataRead read, string id, Func<fmDetails, string> work)
        {
            string seen = null;
            App.Answer = f => seen = work((fmDetails)f);
            // Column 4 is the set-value cell; Answer is set first because the editor opens modally
            // and is handed to work by the timer.
            App.Call(read, "dgList_CellDoubleClick", null, new DataGridViewCellEventArgs(4, ReadPageTests.Row(read, id).Index));
            return seen;
        }

        /// <summary>
        /// Double-clicks a set-value cell of the editor, whose clicks begin its edit; in
        /// fmSpecialWord picks the second choice of bit's drop-down and submits. The edits end as
        /// when the user moves on.
        /// </summary>
        static void Word(fmDetails details, int row, int bit)
        {
            // fmSpecialWord opens modally from the editor's double-click, so its answer is set
            // before the click; row bit of its grid takes the second choice.
            App.Answer = f =>
            {
                DataGridView g = (DataGridView)f.Controls["dataGridView1"];
                g.CurrentCell = g.Rows[bit].Cells[1];
                g.BeginEdit(false);
                ((ComboBox)g.EditingControl).SelectedIndex = 1;
                g.EndEdit();
                ((Button)f.Controls["btnSubmit"]).PerformClick();
            };
            // The edit is begun before the handler and ended after, as when the user clicks the
            // cell and then moves on.
            Grid(details).CurrentCell = Grid(details).Rows[row].Cells[4];
            Grid(details).BeginEdit(false);
            App.Call(details, "dgv_CellDoubleClick", null, new DataGridViewCellEventArgs(4, row));
            Grid(details).EndEdit();
        }

        [Fact]
        public void DetailsEditorDefaultsChecksAndReturnsValues() { Child.Run(Details); }

        static void Details()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("04000101", "04010000", "04000801");
            fmMain main = App.Start(meter.Port);
            fmDataRead read = App.Page<fmDataRead>(main);
            foreach (string id in new[] { "04000101", "04010000", "04000801" })
                ReadPageTests.Drag(read, id);
            // The status word block is no node of the tree; it comes with a scheme (载入).
            App.Field<DataGridView>(read, "dgList").Rows.Add("040005FF", "电表运行状态字数据块", "", "", "", "", "");
            App.Field<CheckBox>(read, "chkOperType").Checked = false;
            App.Field<ComboBox>(read, "comboBox_Priority").Text = "02";
            App.Call(read, "btnRead_Click");
            // The read counts as done once btnRead is enabled, within 10 s.
            App.WaitFor(() => App.Field<Button>(read, "btnRead").Enabled, 10000);

            // A date: its name once, the default, a month of 13 refused, a valid date returned.
            App.Shown.Clear();
            string seen = Edit(read, "04000101", d =>
            {
                // Emptied so 设置默认值 fills it; the default expected is 10010105.
                Grid(d).Rows[0].Cells[4].Value = "";
                Press(d, "btnSetDefault");
                string defaulted = (string)Grid(d).Rows[0].Cells[4].Value;
                Grid(d).Rows[0].Cells[4].Value = "20130103";
                Press(d, "btnSave");
                Grid(d).Rows[0].Cells[4].Value = "20120103";
                Press(d, "btnSave");
                return App.Field<Label>(d, "lblName").Text + "|" + Grid(d).Rows.Count + "|" + defaulted;
            });
            Assert.Equal("数据项名称：日期及星期(其中0代表星期天)|1|10010105", seen);
            // The editor's own title is recorded first, then the refusal of month 13.
            Assert.Equal(new[] { "设置数据项信息", "月份必须在1到12之间" }, App.Shown.ToArray());
            Assert.Equal("20120103", ReadPageTests.Row(read, "04000101").Cells[4].Value);

            // A zone table: 14 rows, defaults in the empty ones, a full cell moves to the next row.
            seen = Edit(read, "04010000", d =>
            {
                DataGridView g = Grid(d);
                foreach (DataGridViewRow r in g.Rows)
                    r.Cells[4].Value = "";
                g.CurrentCell = g.Rows[0].Cells[4];
                g.BeginEdit(true);
                TextBox tb = (TextBox)g.EditingControl;
                tb.Text = "020202";
                // KeyUp on a cell already at MaxLength 6 moves the current cell to the next row,
                // so row becomes 1.
                typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tb, new object[] { new KeyEventArgs(Keys.D2) });
                int row = g.CurrentCell.RowIndex;
                g.EndEdit();
                Press(d, "btnSetDefault");
                Press(d, "btnSave");
                return g.Rows.Count + "|" + tb.MaxLength + "|" + row;
            });
            Assert.Equal("14|6|1", seen);
            // 14 rows: the typed 020202, then 13 defaults of 010101, each value preceded by
            // "\r\n".
            Assert.Equal("\r\n020202" + string.Concat(Enumerable.Repeat("\r\n010101", 13)), ReadPageTests.Row(read, "04010000").Cells[4].Value);

            // Status words and a feature word come back from fmSpecialWord as hex.
            seen = Edit(read, "040005FF", d =>
            {
                Word(d, 0, 1);
                foreach (DataGridViewRow r in Grid(d).Rows.Cast<DataGridViewRow>().Skip(1))
                    r.Cells[4].Value = "";
                Press(d, "btnSetDefault");
                Press(d, "btnSave");
                return Grid(d).Rows.Count.ToString();
            });
            Assert.Equal("7", seen);
            // Bit 1 with its second choice gives 0x0002 in row 0; the 6 other rows take the
            // default 0000.
            Assert.Equal("\r\n0002" + string.Concat(Enumerable.Repeat("\r\n0000", 6)), ReadPageTests.Row(read, "040005FF").Cells[4].Value);
            Edit(read, "04000801", d =>
            {
                Word(d, 0, 2);
                Press(d, "btnSave");
                return "";
            });
            // Bit 2 with its second choice gives 0x04.
            Assert.Equal("04", ReadPageTests.Row(read, "04000801").Cells[4].Value);

            // 数据监视 shows what was read.
            App.Field<Button>(read, "button1").PerformClick();
            fmWatch watch = Application.OpenForms.OfType<fmWatch>().Single();
            DataGridView watched = App.Field<DataGridView>(watch, "dgvWatch");
            Assert.Contains(watched.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["ID"].Value == "04000101" && (string)r.Cells["ReadResult"].Value == "读取成功");
            main.Close();
        }

        [Fact]
        public void ValidationRules() { Child.Run(Validation); }

        static void Validation()
        {
            // No meter is started; only the editor's checks run.
            fmMain main = App.Start(9);
            string[][] cases =
            {
                new[] { "04000101", "20120103", null },
                new[] { "04000101", "20130103", "月份必须在1到12之间" },
                new[] { "04000101", "20120107", "星期设置不对,值在0-6之间，其中0表示星期天" },
                new[] { "04000106", "2612150000", null },
                new[] { "04000102", "256000", "小时必须在0-24之间" },
                new[] { "04000204", "64", "值必须在0-63之间" },
                new[] { "04000A02", "abc", "数据格式错误，必须是整数" },
                new[] { "04000C03", "1234", "数据格式错误，密码必须8位" },
                new[] { "04000E03", "1000", "值最大不能超过1000" },
                new[] { "04010001", "2330", "数据格式错误，必须为6位长度,比如233001表示23:30 01表计" },
                new[] { "04030001", "26123201", "天数格式错误，最多为31天" },
                new[] { "04000206", "0", null },
                new[] { "04030003", "26133001", "月份格式错误，最大是12月份", "设置默认值 first" },
                new[] { "04030001", "2612ab01", "数据格式错误，必须为8位长度,比如09030101表示2009-03-01 01表计" },
                new[] { "04010000", "130101", "月份格式错误，最大是12月份" },
                new[] { "04010000", "0a0101", "数据格式错误，必须为6位长度比如030101表示03-01 01表计" },
            };
            foreach (string[] c in cases)
            {
                fmDetails details = new fmDetails();
                details.ID = c[0];
                details.InitialValue = "";
                details.Show();
                foreach (DataGridViewRow r in Grid(details).Rows)
                    r.Cells[4].Value = "233001";
                Grid(details).Rows[0].Cells[4].Value = c[1];
                App.Shown.Clear();
                // A fourth element asks for 设置默认值 before the check; its text is only a label.
                if (c.Length > 3)
                    App.Call(details, "btnSetDefault_Click");
                bool valid = (bool)typeof(fmDetails).GetMethod("IsValid", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(details, null);
                // Pumped so that a message box shown by IsValid is recorded before the checks.
                App.Pump(200);
                Assert.Equal(c[2] == null, valid);
                // A refused value shows exactly its one message; a valid one shows none.
                Assert.Equal(c[2] == null ? new string[0] : new[] { c[2] }, App.Shown.ToArray());
                details.Close();
            }
            main.Close();
        }
    }
}
