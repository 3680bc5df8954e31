using System.Drawing;
using System.Windows.Forms;
using Win645_2007;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 抄表 page (fmDataRead) as fmMain shows it, against the meter stand-in over TCP.
    /// </summary>
    public class ReadPageTests
    {
        /// <summary>
        /// Column 0 of this grid holds the item id; Row and the tests match on it.
        /// </summary>
        static DataGridView Grid(fmDataRead page)
        {
            return App.Field<DataGridView>(page, "dgList");
        }

        /// <summary>
        /// Drags a node of the item tree onto the grid, as the user does.
        /// </summary>
        internal static void Drag(fmDataRead page, string id)
        {
            TreeNode node = new TreeNode(id);
            node.Tag = new NodeClass { NodeID = id };
            // The page reads the dragged node from its private dragTN field. Setting it and
            // calling the mouse-up handler stands in for a real drag.
            typeof(fmDataRead).GetField("dragTN", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(page, node);
            int before = Grid(page).Rows.Count;
            App.Call(page, "dgList_MouseUp", null, null);
            // A group can add several rows, so this waits for any growth rather than exactly one
            // more row. Rows may appear after the handler returns, hence the wait.
            Assert.True(App.WaitFor(() => Grid(page).Rows.Count > before, 5000), "no row for " + id);
        }

        internal static DataGridViewRow Row(fmDataRead page, string id)
        {
            foreach (DataGridViewRow r in Grid(page).Rows)
                if (r.Cells[0].Value.ToString() == id)
                    return r;
            // A cell with a null value throws before this point; an id missing from the grid ends
            // up here.
            throw new Xunit.Sdk.XunitException("no row " + id);
        }

        [Fact]
        public void ReadShowsTheMetersValues()
        {
            Child.Run(Read);
        }

        static void Read()
        {
            App.OneCpu();
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("00010000", "02010100", "04000101", "00150000", "00160000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            foreach (string id in new[] { "00010000", "02010100", "04000101", "00150000" })
                Drag(page, id);
            // A phase group brings its items, each with its unit.
            Drag(page, "00MM0000");
            // 00160000 was never dragged by itself, so this row exists only because the 00MM0000
            // group added it. Column 5 holds the unit.
            Assert.Equal("kWh", Row(page, "00160000").Cells[5].Value);
            // Only the selected rows are read, which is why 04000101 keeps an empty read value
            // below.
            Grid(page).ClearSelection();
            foreach (string id in new[] { "00010000", "02010100", "00150000" })
                Row(page, id).Selected = true;
            Run(page, "btnRead_Click", "02", "000000");
            Assert.Equal("000034.56", Row(page, "00010000").Cells[2].Value);
            Assert.Equal("读取成功", Row(page, "00010000").Cells[3].Value);
            Assert.Equal(Color.Green, Row(page, "00010000").Cells[3].Style.BackColor);
            Assert.Equal("220.1", Row(page, "02010100").Cells[2].Value);
            // The meter has no data for this item, so the row shows the no-data text, not a
            // timeout.
            Assert.Equal("没有该项数据", Row(page, "00150000").Cells[3].Value);
            Assert.Equal("", Row(page, "04000101").Cells[2].Value);
            // An answered 召读 leaves no timer running that could mark the next one timed out.
            Grid(page).ClearSelection();
            Row(page, "00010000").Selected = true;
            Run(page, "btnRead_Click", "02", "000000");
            Assert.False(page.timer_OverTime.Enabled);
            // The mouse leaves the address box with nothing highlighted: the typed address counts.
            ComboBox number = App.TypeAndLeave(page, "comboBox_Meter_No", "112233445566");
            Assert.Equal("112233445566", MeterPara.MeterAddress);
            Assert.Equal("112233445566", number.Text);
            // A short password is padded with leading zeros to six digits: "1234" becomes
            // "001234".
            Assert.Equal("001234", App.TypeAndLeave(page, "comboBox_Password", "1234").Text);
            main.Close();
        }

        static System.Data.DataRow Leaf(Win645_2007._2007DataItem.IGetChildItemByParentID group, string id)
        {
            // An id with no details throws here instead of returning an empty row.
            return group.GetNodeListDetailsByID(id).Rows[0];
        }

        [Fact]
        public void ItemsAreListedWithTheirOwnNamesAndUnits()
        {
            // A phase item past the first of its list: the unit alone.
            Assert.Equal("kWh", Leaf(new Win645_2007._2007DataItem.DataItem00(), "00160000")["UNIT"]);
            Assert.Equal("kW 年月日时分", Leaf(new Win645_2007._2007DataItem.DataItem01(), "01160000")["UNIT"]);
            // An over-limit record names its demand type.
            Assert.EndsWith("需量超限期间反向有功最大需量及发生时间\r\n", (string)Leaf(new Win645_2007._2007DataItem.DataItem03(), "03120201")["NAME_CN"]);
            // Phase-sequence and imbalance records have no phase level.
            Assert.Equal("14000101", new Win645_2007._2007DataItem.DataItem10_1F().GetChildItemByParentID("14XXYY01").Rows[0]["ID"]);
        }

        [Fact]
        public void ReadWithoutTheMeterTimesOut()
        {
            Child.Run(TimesOut);
        }

        static void TimesOut()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("00010000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            Drag(page, "00010000");
            // Stopping the meter and closing the channel leaves the read with no reply, so only
            // the timeout can end it.
            meter.Stop();
            fmMain.Tcp.Close();
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            Run(page, "btnRead_Click", "02", "000000");
            // The leading space is part of the page's timeout text and must match exactly.
            Assert.Equal(" 读取数据超时", Row(page, "00010000").Cells[3].Value);
            Assert.Equal(Color.Yellow, Row(page, "00010000").Cells[3].Style.BackColor);
            main.Close();
        }

        [Fact]
        public void BaudChangeGoesFirstAndProductionModeIsSentOnTheChannel()
        {
            Child.Run(BaudAndProductionMode);
        }

        static void BaudAndProductionMode()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("00010000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            Drag(page, "00010000");
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            App.Field<CheckBox>(page, "cbChangeBaud").Checked = true;
            // The assertions show that index 4 is 9600. The change is sent to the meter before the
            // read, and the read still succeeds.
            App.Field<ComboBox>(page, "cbBaudRate").SelectedIndex = 4;
            Run(page, "btnRead_Click", "02", "000000");
            Assert.Equal(0x20, meter.Meter.Baud);
            Assert.Equal(9600, ComPortConfig.BaudRate);
            Assert.Equal("读取成功", Row(page, "00010000").Cells[3].Value);
            // The log is cleared so only the frames from 进入 and 退出 are checked.
            fmMain.Tcp.ClearMsg();
            App.Call(page, "btnIn_Click");
            App.Call(page, "btnOut_Click");
            string sent = string.Join("", fmMain.Tcp.GetMsg(0).ToArray());
            Assert.Contains("68 11 04 33 33 43 82", sent);
            // The two frames differ in one byte, 43 against 44.
            Assert.Contains("68 11 04 33 33 44 82", sent);
            main.Close();
        }

        [Fact]
        public void GridOperationsAndSchemes()
        {
            Child.Run(GridOperations);
        }

        static void GridOperations()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("00010000", "04000101", "04010000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            foreach (string id in new[] { "00010000", "04000101", "04010000" })
                Drag(page, id);
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            Run(page, "btnRead_Click", "02", "000000");

            // 复制: the read value becomes the set value; a date gets its weekday number back.
            Grid(page).SelectAll();
            App.Call(page, "btnCopy_Click");
            Assert.Equal("000034.56", Row(page, "00010000").Cells[4].Value);
            // Six date digits, then the weekday as 00 to 06.
            Assert.Matches("^[0-9]{6}0[0-6]$", (string)Row(page, "04000101").Cells[4].Value);

            // 保存 and 载入 a scheme: a value of several rows keeps its line breaks.
            string zones = (string)Row(page, "04010000").Cells[2].Value;
            Assert.Contains("\r\n", zones);
            // The multi-line read value is copied into the set column so the saved scheme carries
            // line breaks.
            Row(page, "04010000").Cells[4].Value = zones;
            // A unique name keeps concurrent runs from sharing a file.
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "scheme" + System.Guid.NewGuid().ToString("N") + ".xml");
            // Each file dialog gets its own answer, set just before the call that opens it.
            App.Answer = f => App.ChooseFile(f, file);
            App.Call(page, "btnScheme_Click");
            Grid(page).Rows.Clear();
            App.Answer = f => App.ChooseFile(f, file);
            App.Call(page, "btnLoadValue_Click");
            System.IO.File.Delete(file);
            Assert.Equal(3, Grid(page).Rows.Count);
            Assert.Equal(zones, Row(page, "04010000").Cells[4].Value);
            Assert.Equal("000034.56", Row(page, "00010000").Cells[2].Value);
            // A list saved from an empty grid loads as an empty grid.
            string empty = file + ".empty.xml";
            // The rows are kept aside so an empty grid can be saved. They are put back afterwards
            // for the steps that follow.
            DataGridViewRow[] rows = new DataGridViewRow[Grid(page).Rows.Count];
            Grid(page).Rows.CopyTo(rows, 0);
            Grid(page).Rows.Clear();
            App.Answer = f => App.ChooseFile(f, empty);
            App.Call(page, "btnScheme_Click");
            Grid(page).Rows.AddRange(rows);
            // Cleared so the message checked below can only come from this load.
            App.Shown.Clear();
            App.Answer = f => App.ChooseFile(f, empty);
            App.Call(page, "btnLoadValue_Click");
            System.IO.File.Delete(empty);
            Assert.Contains("加载完毕", App.Shown);
            Assert.Equal(0, Grid(page).Rows.Count);
            Grid(page).Rows.AddRange(rows);

            // 清空数据 clears the ticked columns only.
            App.Field<CheckBox>(page, "chkReadData").Checked = true;
            App.Field<CheckBox>(page, "chkReadResult").Checked = false;
            App.Field<CheckBox>(page, "chkSetData").Checked = false;
            App.Field<CheckBox>(page, "chkSetResult").Checked = false;
            App.Call(page, "btnClear_Click");
            Assert.Equal("", Row(page, "00010000").Cells[2].Value);
            // The result column and the set column survive because their boxes are unticked.
            Assert.Equal("读取成功", Row(page, "00010000").Cells[3].Value);
            Assert.Equal("000034.56", Row(page, "00010000").Cells[4].Value);

            // 删除 removes the selected rows.
            Grid(page).ClearSelection();
            Row(page, "04000101").Selected = true;
            App.Call(page, "btnDel_Click");
            Assert.Equal(2, Grid(page).Rows.Count);

            // 停止 ends a read that waits for a meter that does not answer.
            meter.Stop();
            fmMain.Tcp.Close();
            App.Field<ComboBox>(page, "comboBox_Priority").Text = "02";
            // This calls the handler directly, not through Run, because Run would wait for btnRead
            // to come back, and that only happens after 停止.
            App.Call(page, "btnRead_Click");
            Assert.False(App.Field<Button>(page, "btnRead").Enabled);
            App.Call(page, "btnStop_Click");
            Assert.True(App.Field<Button>(page, "btnRead").Enabled);
            // Stopping also drops the queued orders.
            Assert.Empty(page.OrderList);
            main.Close();
        }

        /// <summary>
        /// 表信息 as the user types it, then 召读 or 设置 with the page's own handler; waits until
        /// the page takes its buttons back.
        /// </summary>
        static void Run(fmDataRead page, string handler, string level, string password)
        {
            App.Field<ComboBox>(page, "comboBox_Priority").Text = level;
            App.Field<ComboBox>(page, "comboBox_Password").Text = password;
            App.Call(page, handler);
            // The timeout case has to finish within this 15 s budget.
            Assert.True(App.WaitFor(() => App.Field<Button>(page, "btnRead").Enabled, 15000), handler + " did not end");
        }

        [Fact]
        public void SetWritesParametersAndReadsThemBack()
        {
            Child.Run(Set);
        }

        static void Set()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("04000101", "04000103");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            Drag(page, "04000101");
            Drag(page, "04000103");
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            Row(page, "04000101").Cells[4].Value = "20010103";
            Row(page, "04000103").Cells[4].Value = "30";
            // A wrong password makes the set fail. Only 04000103's result is checked here.
            Run(page, "btnSetting_Click", "02", "123456");
            Assert.Equal("设置失败", Row(page, "04000103").Cells[6].Value);
            Run(page, "btnSetting_Click", "02", "000000");
            Assert.Equal("设置成功", Row(page, "04000101").Cells[6].Value);
            Assert.Equal("设置成功", Row(page, "04000103").Cells[6].Value);
            // "20010103" set 2020-01-01 with weekday 03, and a read shows it as "200101 星期三".
            Assert.Equal(new System.DateTime(2020, 1, 1), meter.Meter.Now.Date);
            Run(page, "btnRead_Click", "02", "000000");
            Assert.Equal("200101 星期三", Row(page, "04000101").Cells[2].Value);
            Assert.Equal("30", Row(page, "04000103").Cells[2].Value);
            main.Close();
        }

        [Fact]
        public void LongRepliesComeInSeveralFrames() { Child.Run(SeveralFrames); }

        static void SeveralFrames()
        {
            MeterStub.Server meter = App.StartMeter(12);
            App.WriteNodes("04010000", "00010000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            Drag(page, "04010000");
            Drag(page, "00010000");
            fmMain.Tcp.ClearMsg();
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            Run(page, "btnRead_Click", "02", "000000");
            string sent = string.Join("", fmMain.Tcp.GetMsg(0).ToArray());
            // The sequence byte carries the 0x33 offset: seq 1 is sent as 34, and seq 5 as 38.
            for (int seq = 1; seq <= 5; seq++)
                Assert.Contains("68 12 05 33 33 34 37 " + (seq + 0x33).ToString("X2"), sent);
            Assert.Equal("读取成功", Row(page, "04010000").Cells[3].Value);
            // The multi-line value starts with a line break.
            Assert.StartsWith("\r\n010101\r\n020401\r\n010701\r\n021001", (string)Row(page, "04010000").Cells[2].Value);
            // The row grows to show the value's 15 lines.
            Assert.True(Row(page, "04010000").Height >= 15 * Grid(page).Font.Height, "row height " + Row(page, "04010000").Height);
            Assert.Equal("000034.56", Row(page, "00010000").Cells[2].Value);
            main.Close();
        }
    }
}
