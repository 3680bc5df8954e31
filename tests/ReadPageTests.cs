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
        static DataGridView Grid(fmDataRead page)
        {
            return App.Field<DataGridView>(page, "dgList");
        }

        /// <summary>
        /// Drags a node of the item tree onto the grid, as the user does.
        /// </summary>
        static void Drag(fmDataRead page, string id)
        {
            TreeNode node = new TreeNode(id);
            node.Tag = new NodeClass { NodeID = id };
            typeof(fmDataRead).GetField("dragTN", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(page, node);
            int before = Grid(page).Rows.Count;
            App.Call(page, "dgList_MouseUp", null, null);
            Assert.True(App.WaitFor(() => Grid(page).Rows.Count > before, 5000), "no row for " + id);
        }

        static DataGridViewRow Row(fmDataRead page, string id)
        {
            foreach (DataGridViewRow r in Grid(page).Rows)
                if (r.Cells[0].Value.ToString() == id)
                    return r;
            throw new Xunit.Sdk.XunitException("no row " + id);
        }

        [Fact]
        public void ReadShowsTheMetersValues()
        {
            Child.Run(Read);
        }

        static void Read()
        {
            MeterStub.Server meter = App.StartMeter();
            App.WriteNodes("00010000", "02010100", "04000101", "00150000");
            fmMain main = App.Start(meter.Port);
            fmDataRead page = App.Page<fmDataRead>(main);
            foreach (string id in new[] { "00010000", "02010100", "04000101", "00150000" })
                Drag(page, id);
            App.Field<CheckBox>(page, "chkOperType").Checked = false;
            App.Call(page, "btnRead_Click");
            Assert.True(App.WaitFor(() => App.Field<Button>(page, "btnRead").Enabled, 10000));
            Assert.Equal("000034.56", Row(page, "00010000").Cells[2].Value);
            Assert.Equal("读取成功", Row(page, "00010000").Cells[3].Value);
            Assert.Equal(Color.Green, Row(page, "00010000").Cells[3].Style.BackColor);
            Assert.Equal("220.1", Row(page, "02010100").Cells[2].Value);
            Assert.Equal("没有该项数据", Row(page, "00150000").Cells[3].Value);
            main.Close();
        }
    }
}
