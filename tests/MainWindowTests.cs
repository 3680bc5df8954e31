using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Win645_2007;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main window's own jobs: 通道设置, 报文, the menus and 关于.
    /// </summary>
    public class MainWindowTests
    {
        /// <summary>
        /// Fills the 通道设置 dialog for TCP and clicks the named button. Refused input leaves the
        /// dialog open for the next try.
        /// </summary>
        static void Channel(Form dialog, string ip, int port, int closeTime, string button)
        {
            App.Field<RadioButton>(dialog, "rbTCP").Checked = true;
            App.Field<TextBox>(dialog, "txtIP").Text = ip;
            App.Field<TextBox>(dialog, "txtIPPort").Text = port.ToString();
            App.Field<NumericUpDown>(dialog, "txtValue").Value = closeTime;
            App.Field<Button>(dialog, button).PerformClick();
        }

        [Fact]
        public void ChannelSettingsTakeEffectAndStay() { Child.Run(ChannelSettings); }

        static void ChannelSettings()
        {
            MeterStub.Server first = App.StartMeter();
            MeterStub.Server second = App.StartMeter();
            // The second meter gets its own energy value, so the read further down shows which
            // meter answered.
            second.Meter.Registers["00010000"] = new byte[] { 0x11, 0x11, 0, 0 };
            App.WriteNodes("00010000");
            fmMain main = App.Start(first.Port);
            string file = Path.Combine(App.Dir, "ComPortDefaultValue.config");
            // The file is kept so the test can show that refused entries and 取消 leave it
            // untouched.
            string before = File.ReadAllText(file);

            // A three-part IP and an empty port are refused; 取消 then changes nothing.
            App.Shown.Clear();
            // This runs once the dialog shows: a bad IP, then an empty port, then 取消.
            App.Answer = f =>
            {
                Channel(f, "127.0.0", second.Port, 5, "btnSubmit");
                App.Field<TextBox>(f, "txtIP").Text = "127.0.0.1";
                App.Field<TextBox>(f, "txtIPPort").Text = "";
                App.Field<Button>(f, "btnSubmit").PerformClick();
                App.Field<Button>(f, "btnCancel").PerformClick();
            };
            App.Call(main, "ComPort_Click");
            Assert.Contains("IP地址格式不对", App.Shown);
            Assert.Contains("端口格式不对", App.Shown);
            Assert.Equal(before, File.ReadAllText(file));
            // The channel still points at the first meter.
            Assert.Equal(first.Port, ComPortConfig.IPPort);

            // TCP to the second meter, with another close time.
            App.Answer = f => Channel(f, "127.0.0.1", second.Port, 5, "btnSubmit");
            App.Call(main, "ComPort_Click");
            // The status bar shows ip:port of the channel in use.
            Assert.Equal("127.0.0.1:" + second.Port, App.Field<ToolStripStatusLabel>(main, "tssPortName").Text);
            Assert.Equal(5, ComPortConfig.WaitCloseTime);
            // The new close time reaches both the stored settings and the open channel.
            Assert.Equal(5, fmMain.Com.WaitCloseTime);
            string saved = File.ReadAllText(file);
            Assert.Contains("<IPPort>" + second.Port + "</IPPort>", saved);
            Assert.Contains("<WaitCloseTime>5</WaitCloseTime>", saved);
            // With TCP chosen, the saved file holds Choice 2.
            Assert.Contains("<Choice>2</Choice>", saved);

            // A read on the 抄表 page goes to the second meter.
            fmDataRead read = App.Page<fmDataRead>(main);
            ReadPageTests.Drag(read, "00010000");
            App.Field<CheckBox>(read, "chkOperType").Checked = false;
            App.Field<ComboBox>(read, "comboBox_Priority").Text = "02";
            App.Call(read, "btnRead_Click");
            App.WaitFor(() => App.Field<Button>(read, "btnRead").Enabled, 10000);
            // The register bytes 11 11 00 00 are read low byte first as XXXXXX.XX, giving
            // 000011.11. Only the second meter holds that value.
            Assert.Equal("000011.11", ReadPageTests.Row(read, "00010000").Cells[2].Value);

            // After a restart the settings are the saved ones.
            ComPortConfig.IPPort = first.Port;
            ComPortConfig.WaitCloseTime = 2;
            App.CallProgram("LoadComPara");
            Assert.Equal(second.Port, ComPortConfig.IPPort);
            Assert.Equal(5, ComPortConfig.WaitCloseTime);
            main.Close();
        }

        static TextBox Report(Form window)
        {
            return App.Field<TextBox>(window, "txtReport");
        }

        [Fact]
        public void MessageWindowShowsClearsAndConverts() { Child.Run(MessageWindow); }

        static void MessageWindow()
        {
            MeterStub.Server meter = App.StartMeter();
            fmMain main = App.Start(meter.Port);
            App.Call(main, "tsWindow_Click");
            Form window = Application.OpenForms.OfType<fmWindow>().Single();
            fmMain.Tcp.Send(ProtocolTests.Frame("AAAAAAAAAAAA", 0x11, "00 00 01 00"));
            Assert.True(App.WaitFor(() => Report(window).Text.Contains("[接收20字节]"), 5000));
            // Each entry begins with hh:mm:ss, a four-digit field, then the byte count. The read
            // request is 16 bytes.
            Assert.Matches("^[0-9]{2}:[0-9]{2}:[0-9]{2} [0-9]{4}\\[发送16字节\\] \\r\\n68 AA AA AA AA AA AA 68 11 04 33 33 34 33", Report(window).Text);

            // -33, Asicc and -33_Assic turn the selected bytes.
            string[] conversions = { "toolStrip33", "toolStripAscii", "toolStrip33Ascii" };
            string[] inputs = { "33 33 34 33", "41 42", "74 75" };
            // -33 takes 33H off each selected byte, Asicc shows bytes as characters, and -33_Assic
            // does both, so 74 75 gives A B. Each result ends in a space.
            string[] results = { "00 00 01 00 ", "A B ", "A B " };
            for (int i = 0; i < 3; i++)
            {
                Report(window).Text = inputs[i];
                Report(window).SelectAll();
                App.Field<ToolStripMenuItem>(window, conversions[i]).PerformClick();
                Assert.Equal(results[i], Report(window).Text);
            }

            // 清空数据 clears the box; 清楚缓存 the channel's list too.
            App.Field<Button>(window, "btnClearReport").PerformClick();
            Assert.Equal("", Report(window).Text);
            App.Field<Button>(window, "btnClearBuffer").PerformClick();
            // 清楚缓存 also empties the channel's message list.
            Assert.Empty(fmMain.Tcp.GetMsg(0));

            // A list cleared elsewhere is read again from its start.
            fmMain.Tcp.Send(ProtocolTests.Frame("AAAAAAAAAAAA", 0x11, "00 00 01 00"));
            Assert.True(App.WaitFor(() => Report(window).Text.Contains("[接收20字节]"), 5000));
            // Once the list is cleared from outside, the window has to start again from the list's
            // first entry. The pump gives it time to see the empty list before the next send.
            fmMain.Tcp.ClearMsg();
            Report(window).Text = "";
            App.Pump(700);
            fmMain.Tcp.Send(ProtocolTests.Frame("AAAAAAAAAAAA", 0x11, "00 00 02 00"));
            Assert.True(App.WaitFor(() => Report(window).Text.Contains("33 33 35 33"), 5000));

            // A second click replaces the window.
            App.Call(main, "tsWindow_Click");
            App.Pump(200);
            // A second click leaves exactly one window open, and it is a new one.
            Assert.NotSame(window, Application.OpenForms.OfType<fmWindow>().Single());
            main.Close();
        }

        [Fact]
        public void MenusDoWhatTheirButtonsDoAndAboutShowsTheVersion() { Child.Run(Menus); }

        static void Menus()
        {
            // No meter is started here. Only windows and pages are checked.
            fmMain main = App.Start(9);
            App.Call(main, "menuProgram_Click");
            App.Page<fmProgram>(main);
            App.Call(main, "menuLoad_Click");
            App.Page<fmLoadData>(main);
            App.Call(main, "menuConfig_Click");
            App.Page<fmConfigDataItem>(main);
            App.Call(main, "menuReadData_Click");
            App.Page<fmDataRead>(main);
            App.Call(main, "menuReport_Click");
            Assert.Single(Application.OpenForms.OfType<fmWindow>());
            App.Shown.Clear();
            // The settings dialog is closed at once, and only its title is recorded.
            App.Answer = f => f.Close();
            App.Call(main, "menuComSet_Click");
            Assert.Equal(new[] { "通信参数设置" }, App.Shown.ToArray());
            App.Call(main, "menuAbout_Click");
            About about = Application.OpenForms.OfType<About>().Single();
            string text = string.Join("|", about.Controls.Cast<Control>().Select(c => c.Text));
            Assert.Contains("示例多功能表2007规约上位机软件", text);
            Assert.Contains(Application.ProductVersion, text);
            // The same ProductVersion appears in both the about box and the main title.
            Assert.Contains(Application.ProductVersion, main.Text);
            main.Close();
        }
    }
}
