using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Protocol;
using Win645_2007;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 负荷 page (fmLoadData) as fmMain opens it, against the meter stand-in, and the
    /// explaining of load records.
    /// </summary>
    public class LoadPageTests
    {
        static string[] Query(fmLoadData page, int content, int type, int count, DateTime time)
        {
            DataGridView grid = App.Field<DataGridView>(page, "dgList");
            App.Field<ComboBox>(page, "cmbContentType").SelectedIndex = content;
            App.Field<ComboBox>(page, "cmbType").SelectedIndex = type;
            App.Field<NumericUpDown>(page, "txtNN").Value = count;
            App.Field<DateTimePicker>(page, "dtTime").Value = time;
            App.Call(page, "btnOK_Click");
            App.WaitFor(() => page.OrderList.Count == 0, 10000);
            App.Pump(200);
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[2].Value).ToArray();
        }

        [Fact]
        public void RecordsAreRequestedAnsweredAndListed() { Child.Run(Records); }

        static void Records()
        {
            MeterStub.Server meter = App.StartMeter();
            fmMain main = App.Start(meter.Port);
            App.Call(main, "tsLoad_Click");
            fmLoadData page = App.Page<fmLoadData>(main);
            DateTime first = meter.Meter.Now.Date.AddDays(-1);

            // Earliest 10 voltage records: more than one reply holds, so the page asks again.
            fmMain.Tcp.ClearMsg();
            string[] rows = Query(page, 1, 0, 10, DateTime.Now);
            Assert.Equal(10, rows.Length);
            for (int i = 0; i < 10; i++)
                Assert.StartsWith(first.AddMinutes(15 * i).ToString("yyMMddHHmm") + "     [电压] A相:      220.1", rows[i]);
            string sent = string.Join("", fmMain.Tcp.GetMsg(0).ToArray());
            Assert.Contains("68 11 05 33 33 34 39 43", sent);
            Assert.Contains("68 11 0A 34 33 34 39 36 64 34", sent);

            // Given time: power factor from yesterday 12:00.
            rows = Query(page, 3, 1, 2, first.AddHours(12));
            Assert.Equal(new[] { first.AddHours(12).ToString("yyMMddHHmm") + " [功率因数] 总      0.955,    A相:      0.950,    B相:      0.960,    C相      0.955,    ", first.AddHours(12.25).ToString("yyMMddHHmm") + " [功率因数] 总      0.955,    A相:      0.950,    B相:      0.960,    C相      0.955,    " }, rows);

            // Latest 3 of all contents; the four-quadrant block the meter does not record is left out.
            rows = Query(page, 0, 2, 3, DateTime.Now);
            Assert.Equal(3, rows.Length);
            Assert.Contains("[有功功率]总    03.3000", rows[2]);
            Assert.Contains("[当前需量] 有功需量:    03.2000", rows[2]);
            Assert.DoesNotContain("无功电量", rows[2]);

            // A time with no records gets D1H: nothing is listed and the page goes on working.
            Assert.Empty(Query(page, 1, 1, 5, DateTime.Now.AddDays(2)));
            Assert.Equal(2, Query(page, 2, 0, 2, DateTime.Now).Length);

            // 停止 ends the follow-up requests.
            App.Field<ComboBox>(page, "cmbContentType").SelectedIndex = 0;
            App.Field<ComboBox>(page, "cmbType").SelectedIndex = 0;
            App.Field<NumericUpDown>(page, "txtNN").Value = 20;
            App.Call(page, "btnOK_Click");
            App.Call(page, "btnStop_Click");
            App.WaitFor(() => page.OrderList.Count == 0, 5000);
            App.Pump(500);
            Assert.Equal(2, App.Field<DataGridView>(page, "dgList").Rows.Count);
            main.Close();
        }

        /// <summary>
        /// A 91H reply as the page has it: header, DI, then the records, with the +33H taken off.
        /// </summary>
        static byte[] Reply(params string[] records)
        {
            byte[] data = ProtocolTests.Hex("68 66 55 44 33 22 11 68 91 00 00 00 00 06 " + string.Join(" ", records) + " 00 16");
            return data;
        }

        static string Record(string time, params string[] blocks)
        {
            string body = time + " " + string.Join(" ", blocks.Select(b => b == "" ? "AA" : b + " AA"));
            int length = body.Split(' ').Length;
            return "A0 A0 " + length.ToString("X2") + " " + body + " 00 E5";
        }

        [Fact]
        public void ExplainReadsRecordsBlocksAndGaps()
        {
            string volt = "01 22 98 21 05 22 23 51 00 00 50 00 50 49 00 01 50";
            string factor = "55 09 50 09 60 09 55 09";
            int index = 14;
            Results result = Results.UnKnowError;

            // One record of one content.
            ArrayList one = LoadDataClass.Explain(Reply(Record("00 00 01 12 26", factor)), "06030000", ref index, ref result);
            Assert.Equal("2612010000", ((LoadDataItem)one[0]).strDateTime);
            Assert.Equal("[功率因数] 总      0.955,    A相:      0.950,    B相:      0.960,    C相      0.955,    ", ((LoadDataItem)one[0]).strDataValue);

            // Two records in one reply.
            index = 14;
            ArrayList two = LoadDataClass.Explain(Reply(Record("00 00 01 12 26", volt), Record("15 00 01 12 26", volt)), "06010000", ref index, ref result);
            Assert.Equal(2, two.Count);
            Assert.Equal("2612010015", ((LoadDataItem)two[1]).strDateTime);
            Assert.Contains("A相:      220.1", ((LoadDataItem)two[1]).strDataValue);

            // All contents, with blocks the meter does not record (only their AA).
            index = 14;
            ArrayList gaps = LoadDataClass.Explain(Reply(Record("00 00 01 12 26", volt, "", factor, "", "", "00 20 03 00 40 00"), Record("15 00 01 12 26", "", "", factor, "", "", "")), "06000000", ref index, ref result);
            Assert.Equal(2, gaps.Count);
            string value = ((LoadDataItem)gaps[0]).strDataValue;
            Assert.Contains("[频率] 50.01", value);
            Assert.Contains("C相      0.955", value);
            Assert.Contains("有功需量:    03.2000", value);
            Assert.DoesNotContain("功率]", value);
            Assert.Equal("[功率因数] 总      0.955,    A相:      0.950,    B相:      0.960,    C相      0.955,    \r\n", ((LoadDataItem)gaps[1]).strDataValue);
        }
    }
}
