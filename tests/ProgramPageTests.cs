using System;
using System.Linq;
using System.Windows.Forms;
using Win645_2007;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The 编程 page (fmProgram) as fmMain opens it, against the meter stand-in over TCP: the frame
    /// that goes out, what the meter does with it, and what the page shows.
    /// </summary>
    public class ProgramPageTests
    {
        /// <summary>
        /// Open sets this field, so Register reads the meter opened last.
        /// </summary>
        static MeterStub.Server meter;

        /// <summary>
        /// Starts a meter and the main window, opens 编程, then fills in the address, level and
        /// password.
        /// </summary>
        static fmProgram Open(string address, string level, string password)
        {
            meter = App.StartMeter();
            fmMain main = App.Start(meter.Port);
            // The level taken on another page is the one the page opens with.
            MeterPara.PWDType = 2;
            App.Call(main, "tsProgram_Click");
            fmProgram page = App.Page<fmProgram>(main);
            Assert.Equal("02", App.Field<ComboBox>(page, "comboBox_Priority").Text);
            App.Field<ComboBox>(page, "comboBox_Meter_No").Text = address;
            App.Field<ComboBox>(page, "comboBox_Priority").Text = level;
            App.Field<ComboBox>(page, "comboBox_Password").Text = password;
            return page;
        }

        /// <summary>
        /// Clicks a button of the page; answer fills its dialog. Returns the frames sent and the
        /// messages shown once the meter has answered (or, for a broadcast, a moment later).
        /// </summary>
        static string Click(fmProgram page, string handler, Action<Form> answer, int wait = 6000)
        {
            App.Shown.Clear();
            fmMain.Tcp.ClearMsg();
            App.Answer = answer;
            App.Call(page, handler);
            // The command timer stops on an answer or on a timeout. wait is only a ceiling;
            // broadcasts get no answer and pass a short wait or 0.
            App.WaitFor(() => !page.timer_OverTime.Enabled, wait);
            App.Pump(300);
            // Returns the frames sent, then the shown messages joined by |. A single check for 失败
            // or 超时 covers both.
            return string.Join("", fmMain.Tcp.GetMsg(0).ToArray()) + string.Join("|", App.Shown);
        }

        static void Set(Form f, string name, string text)
        {
            // Controls[name] looks only at the form's direct children, so these fields must sit on
            // the form itself.
            f.Controls[name].Text = text;
        }

        static void Ok(Form f, string button)
        {
            ((Button)f.Controls[button]).PerformClick();
        }

        static string Register(string id)
        {
            // Stored bytes print hyphenated, in the order they are stored.
            return BitConverter.ToString(meter.Meter.Registers[id]);
        }

        [Fact]
        public void NewAddress() { Child.Run(NewAddressScenario); }

        static void NewAddressScenario()
        {
            fmProgram page = Open("AAAAAAAAAAAA", "02", "000000");
            string log = Click(page, "btnAddress_Click", f => { Set(f, "txtAddress", "123456789012"); Ok(f, "btnAddress"); });
            // 123456789012 is sent reversed, each byte +33H: 12 90 78 56 34 12 becomes 45 C3 AB 89
            // 67 45.
            Assert.Contains("68 AA AA AA AA AA AA 68 15 06 45 C3 AB 89 67 45", log);
            Assert.Equal("123456789012", meter.Meter.Address);
            Assert.DoesNotContain("失败", log);
            log = Click(page, "btnAddress_Click", f => { Set(f, "txtAddress", "1234"); Ok(f, "btnAddress"); });
            // A short address is padded with zeros to 12 digits: 1234 becomes 000000001234, sent
            // as 67 45 33 33 33 33.
            Assert.Contains("68 15 06 67 45 33 33 33 33", log);
            Assert.Equal("000000001234", meter.Meter.Address);
            // The mouse leaves the address box with nothing highlighted: the typed address counts.
            Assert.Equal("AAAAAAAA1234", App.TypeAndLeave(page, "comboBox_Meter_No", "1234").Text);
            Assert.Equal("AAAAAAAA1234", MeterPara.MeterAddress);
        }

        [Fact]
        public void BaudRate() { Child.Run(BaudRateScenario); }

        static void BaudRateScenario()
        {
            fmProgram page = Open("112233445566", "02", "000000");
            // Index 4 is sent as 53, which is 20H plus 33H, and the meter stores 20H.
            string log = Click(page, "btnComm_Rate_Click", f => { ((ComboBox)f.Controls["CbbComm_Rate"]).SelectedIndex = 4; Ok(f, "btnComm_Rate"); });
            Assert.Contains("68 66 55 44 33 22 11 68 17 01 53", log);
            Assert.Equal(0x20, meter.Meter.Baud);
            Assert.DoesNotContain("失败", log);
        }

        /// <summary>
        /// Index 2 picks level 02 in all three lists, so the change applies to Passwords[2].
        /// </summary>
        static void Password(Form f, string oldPassword, string newPassword)
        {
            ((ComboBox)f.Controls["cbbDataLabel"]).SelectedIndex = 2;
            ((ComboBox)f.Controls["CbbOldPassword"]).SelectedIndex = 2;
            ((ComboBox)f.Controls["CbbPassword"]).SelectedIndex = 2;
            Set(f, "txtOldPassword", oldPassword);
            Set(f, "txtPassword", newPassword);
            Ok(f, "btnPassword");
        }

        [Fact]
        public void PasswordChangeAndClearDemand() { Child.Run(PasswordScenario); }

        static void PasswordScenario()
        {
            fmProgram page = Open("112233445566", "02", "000000");
            // A wrong old password fails and leaves the stored password unchanged.
            Assert.Contains("本次操作失败!", Click(page, "btnPassword_Click", f => Password(f, "111111", "123456")));
            Assert.Equal("000000", meter.Meter.Passwords[2]);
            string log = Click(page, "btnPassword_Click", f => Password(f, "000000", "123456"));
            // After the DI come level 02 with the old password (35 33 33 33), then level 02 with
            // 123456 low byte first (35 89 67 45).
            Assert.Contains("68 18 0C 36 3F 33 37 35 33 33 33 35 89 67 45", log);
            Assert.DoesNotContain("失败", log);
            Assert.Equal("123456", meter.Meter.Passwords[2]);

            // 最大需量清零 then takes only the new password.
            Assert.Contains("本次操作失败!", Click(page, "btnClearDemand_Click", null));
            // A failed clear leaves the demand value nonzero.
            Assert.NotEqual("00-00-00-00-00-00-00-00", Register("01010000"));
            App.Field<ComboBox>(page, "comboBox_Password").Text = "123456";
            log = Click(page, "btnClearDemand_Click", null);
            // Level 02 and 123456 are followed by four zero bytes.
            Assert.Contains("68 19 08 35 89 67 45 33 33 33 33", log);
            Assert.DoesNotContain("失败", log);
            Assert.Equal("00-00-00-00-00-00-00-00", Register("01010000"));
        }

        [Fact]
        public void ClearMeterAndEvents() { Child.Run(ClearScenario); }

        static void ClearScenario()
        {
            App.OneCpu();
            fmProgram page = Open("112233445566", "02", "000000");
            string log = Click(page, "btnClearMeter_Click", null);
            Assert.Contains("68 1A 08 35 33 33 33 33 33 33 33", log);
            Assert.DoesNotContain("失败", log);
            Assert.Equal("00-00-00-00", Register("00010000"));
            // However fast the meter answers, no timeout comes after an answered command: a timer
            // left running would be waited for here and show 本次操作超时!.
            for (int i = 0; i < 10; i++)
                Assert.DoesNotContain("超时", Click(page, "btnClearMeter_Click", null));

            log = Click(page, "btnClearEvent_Click", f => { ((ComboBox)f.Controls["cbbClearEvent"]).SelectedIndex = 1; Set(f, "txtClearEvent", "033000"); Ok(f, "btnClearEvent"); });
            // Clearing one event kind keeps the others: 03300100 still reads 01.
            Assert.Contains("68 1B 0C 35 33 33 33 33 33 33 33 32 33 63 36", log);
            Assert.Equal("00-00-00", Register("03300000"));
            Assert.Equal("01-00-00", Register("03300100"));

            log = Click(page, "btnClearEvent_Click", f => Ok(f, "btnClearEvent"));
            // Left at its default, the DI goes as 32 32 32 32, which is FFFFFFFF after +33H, and
            // clears every event.
            Assert.Contains("68 1B 0C 35 33 33 33 33 33 33 33 32 32 32 32", log);
            Assert.DoesNotContain("失败", log);
            Assert.Equal("00-00-00", Register("03300100"));

            // Cancelling the dialog afterwards sends nothing: the meter is not cleared again.
            meter.Meter.Registers["00010000"] = new byte[] { 1, 0, 0, 0 };
            log = Click(page, "btnClearEvent_Click", f => f.Close(), 500);
            Assert.DoesNotContain("发送", log);
            Assert.Equal("01-00-00-00", Register("00010000"));
        }

        [Fact]
        public void TimeSetting() { Child.Run(TimeScenario); }

        static void TimeScenario()
        {
            // A meter that does not answer: the timeout is reported once, and the timer stops.
            fmProgram page = Open("123456789012", "02", "000000");
            Click(page, "btnCommonTiming_Click", null);
            Assert.Equal(new[] { "本次操作超时!" }, App.Shown.ToArray());
            // The timer must be off after the one report.
            Assert.False(page.timer_OverTime.Enabled);

            App.Field<ComboBox>(page, "comboBox_Meter_No").Text = "112233445566";
            // The clock is set three days off so that a successful setting is visible.
            meter.Meter.ClockOffset = TimeSpan.FromDays(-3);
            string log = Click(page, "btnBroadTiming_Click", null, 5600);
            Assert.Contains("68 99 99 99 99 99 99 68 08 06", log);
            Assert.DoesNotContain("超时", log);
            Assert.True(Math.Abs((meter.Meter.Now - DateTime.Now).TotalSeconds) < 3);

            meter.Meter.ClockOffset = TimeSpan.FromDays(-3);
            log = Click(page, "btnCommonTiming_Click", null);
            // The success message can arrive after the frames are logged.
            App.WaitFor(() => App.Shown.Count > 0, 5000);
            Assert.Equal(new[] { "普通校时成功!" }, App.Shown.ToArray());
            Assert.Contains("68 66 55 44 33 22 11 68 14 10 34 34 33 37", log);
            Assert.True(Math.Abs((meter.Meter.Now - DateTime.Now).TotalSeconds) < 3);
        }

        static Action<Form> Freeze(int period)
        {
            return f =>
            {
                ((ComboBox)f.Controls["cbbFreeze"]).SelectedIndex = period;
                // Day 05, hour 08, minute 30.
                f.Controls["cbbDay"].Text = "05";
                f.Controls["cbbHour"].Text = "08";
                f.Controls["cbbMinute"].Text = "30";
                Ok(f, "button1");
            };
        }

        [Fact]
        public void FreezeAndFullScreen() { Child.Run(FreezeScenario); }

        static void FreezeScenario()
        {
            fmProgram page = Open("112233445566", "02", "000000");
            string log = Click(page, "btnBroadFreeze_Click", Freeze(3), 5600);
            Assert.Contains("68 99 99 99 99 99 99 68 16 04 CC CC CC CC", log);
            Assert.DoesNotContain("超时", log);
            Assert.NotEqual(default(DateTime), meter.Meter.LastFreeze);

            // Each higher period fixes one field fewer. A free field goes as CC (99H + 33H), and
            // 63 3B 38 are 30, 08, 05 + 33H.
            string[] data = { "63 3B 38 CC", "63 3B CC CC", "63 CC CC CC", "CC CC CC CC" };
            for (int period = 0; period < 4; period++)
            {
                log = Click(page, "btnCommonFreeze_Click", Freeze(period));
                Assert.Contains("68 66 55 44 33 22 11 68 16 04 " + data[period], log);
                Assert.DoesNotContain("失败", log);
                Assert.DoesNotContain("超时", log);
            }

            // The broadcast gets no answer, so no wait is needed. FE bytes come before the frame.
            log = Click(page, "btnScreen_Click", null, 0);
            Assert.Contains("FE FE FE 68 99 99 99 99 99 99 68 14 0C", log);
        }

        [Fact]
        public void DialogsRefuseWrongInput() { Child.Run(DialogScenario); }

        static void DialogScenario()
        {
            fmProgram page = Open("112233445566", "02", "000000");
            // Thirteen digits are refused.
            string log = Click(page, "btnAddress_Click", f => { Set(f, "txtAddress", "1234567890123"); Ok(f, "btnAddress"); f.Close(); }, 500);
            Assert.Contains("表新通信地址长度不能大于12位，且范围为[000000000000,999999999999]", log);
            log += Click(page, "btnCommonFreeze_Click", f => { f.Controls["cbbDay"].Text = "29"; Ok(f, "button1"); f.Close(); }, 500);
            // Day 29 lies outside 1..28.
            Assert.Contains("日：输入错误；\r\n输入范围[1,28]", log);
            log += Click(page, "btnPassword_Click", f => { Password(f, "000000", "12345"); f.Close(); }, 500);
            // A 5-digit new password is refused.
            Assert.Contains("原密码和新密码须为6位数字", log);
            // None of the refused dialogs sent a frame or changed the meter.
            Assert.DoesNotContain("发送", log);
            Assert.Equal("112233445566", meter.Meter.Address);
            Assert.Equal("000000", meter.Meter.Passwords[2]);
        }
    }
}
