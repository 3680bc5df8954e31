using System.Linq;
using System.Windows.Forms;
using Win645_2007;
using Xunit;

namespace Tests
{
    public class StartupTests
    {
        [Fact]
        public void ProgramStartsToTheMainWindowWithTheReadPage()
        {
            Child.Run(StartsToTheMainWindow);
        }

        static void StartsToTheMainWindow()
        {
            // Nothing listens on port 9. The window still has to come up and name that channel.
            fmMain main = App.Start(9);
            try
            {
                ToolStrip ts = App.Field<ToolStrip>(main, "ts");
                // The texts are trimmed so padding in the toolbar labels does not matter.
                Assert.Equal(new[] { "通道设置", "配置", "抄表", "编程", "负荷", "报文", "关于" },
                    ts.Items.Cast<ToolStripItem>().Select(i => i.Text.Trim()).ToArray());
                Panel panel = App.Field<Panel>(main, "panelContent");
                // Single fails if more or fewer than one page is visible.
                Assert.IsType<fmDataRead>(panel.Controls.Cast<Control>().Single(c => c.Visible));
                Assert.Equal("当前通道:", App.Field<ToolStripStatusLabel>(main, "tssComport").Text);
                Assert.Equal("127.0.0.1:9", App.Field<ToolStripStatusLabel>(main, "tssPortName").Text);
                Assert.Equal("Admin", App.Field<ToolStripStatusLabel>(main, "tssAdminName").Text);
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void DemandOverLimitRecordsAreTenAsForTheOtherEvents()
        {
            System.Data.DataTable items = new Win645_2007._2007DataItem.GetChildData().GetChildItemByParentID("0312YYZZ");
            Assert.Equal(61, items.Rows.Count);
            // The record number is in hex, so record ten ends in 0A.
            Assert.Contains(items.Rows.Cast<System.Data.DataRow>(), r => (string)r["ID"] == "0312060A");
        }
    }
}
