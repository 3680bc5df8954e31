using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Win645_2007;

namespace Tests
{
    /// <summary>
    /// Runs the program's start-up as Program.Main does, against a channel on 127.0.0.1: the
    /// ComPortDefaultValue.config beside the exe is written before anything reads it.
    /// </summary>
    public static class App
    {
        public static string Dir
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        public static void WriteComConfig(int port)
        {
            File.WriteAllText(Path.Combine(Dir, "ComPortDefaultValue.config"),
                "<?xml version=\"1.0\" encoding=\"utf-8\"?><Root><SerialPort><PortName>COM1</PortName><BaudRate>2400</BaudRate>" +
                "<StopBits>1</StopBits><DataBits>8</DataBits><Parity>2</Parity><WaitCloseTime>2</WaitCloseTime></SerialPort>" +
                "<InternetProtocol><IPAddress>127.0.0.1</IPAddress><IPPort>" + port + "</IPPort></InternetProtocol><Choice>2</Choice></Root>");
        }

        /// <summary>
        /// The meter stand-in on a free port of 127.0.0.1.
        /// </summary>
        public static MeterStub.Server StartMeter(int maxData = 200)
        {
            MeterStub.Meter meter = new MeterStub.Meter("112233445566");
            meter.MaxData = maxData;
            meter.Load(Path.Combine(Dir, "registers.txt"));
            MeterStub.Server server = new MeterStub.Server(meter, 0);
            server.Quiet = true;
            server.Start();
            return server;
        }

        /// <summary>
        /// The item tree's configuration (what the 配置 page writes): these IDs under the root.
        /// </summary>
        public static void WriteNodes(params string[] ids)
        {
            System.Data.DataTable dt = new System.Data.DataTable("NodeTable");
            dt.Columns.Add("ID");
            dt.Columns.Add("Name_CN");
            dt.Columns.Add("Parante_ID");
            foreach (string id in ids)
                dt.Rows.Add(id, id, "FE");
            dt.WriteXml(Path.Combine(Dir, "xmlNode.config"), System.Data.XmlWriteMode.WriteSchema);
        }

        public static T Page<T>(fmMain main) where T : Form
        {
            foreach (Control c in Field<Panel>(main, "panelContent").Controls)
                if (c is T && c.Visible)
                    return (T)c;
            throw new InvalidOperationException(typeof(T).Name + " is not shown");
        }

        /// <summary>
        /// Program.Main's steps before Application.Run, then a shown fmMain.
        /// </summary>
        public static fmMain Start(int port)
        {
            WriteComConfig(port);
            File.Delete(Path.Combine(Dir, "BasicParameterConfig.config"));
            LoadNode.InitData();
            CallProgram("LoadComPara");
            CallProgram("LoadBasicParameter");
            System.Windows.Forms.Timer watch = new System.Windows.Forms.Timer();
            watch.Interval = 100;
            watch.Tick += AnswerDialogs;
            watch.Start();
            fmMain main = new fmMain();
            main.Show();
            Pump(100);
            return main;
        }

        /// <summary>
        /// The texts of the message boxes and the titles of the other dialogs shown so far.
        /// </summary>
        public static System.Collections.Generic.List<string> Shown = new System.Collections.Generic.List<string>();

        /// <summary>
        /// Answers the next dialog (a modal form other than a message box) as the user would; a
        /// message box is noted in Shown and closed.
        /// </summary>
        public static Action<Form> Answer;

        private static readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

        private static void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (!f.Modal || !f.Visible || !answered.Add(f))
                    continue;
                FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Shown.Add(text != null ? (string)text.GetValue(f) : f.Text);
                Action<Form> answer = Answer;
                Answer = null;
                if (text != null || answer == null)
                    f.Close();
                else
                    f.BeginInvoke(answer, f);
            }
        }

        /// <summary>
        /// Fills the file name of a file dialog (Mono's own) and presses its Save/Open button.
        /// </summary>
        public static void ChooseFile(Form dialog, string path)
        {
            foreach (Control c in dialog.Controls)
                if (c is ComboBox && c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("*"))
                    c.Text = path;
            foreach (Control c in dialog.Controls)
                if (c is Button && (c.Text == "Save" || c.Text == "Open"))
                    ((Button)c).PerformClick();
        }

        public static void CallProgram(string name)
        {
            typeof(fmMain).Assembly.GetType("Win645_2007.Program").GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        }

        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null)
                    return (T)f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        public static void Call(object o, string name, params object[] args)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                if (m != null)
                {
                    m.Invoke(o, args.Length == 0 && m.GetParameters().Length == 2 ? new object[] { null, EventArgs.Empty } : args);
                    return;
                }
            }
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Types text into a page's box and lets the mouse leave it with nothing highlighted.
        /// </summary>
        public static ComboBox TypeAndLeave(Form page, string box, string text)
        {
            ComboBox combo = Field<ComboBox>(page, box);
            combo.Text = text;
            combo.Focus();
            combo.Select(text.Length, 0);
            Call(page, box + "_MouseLeave", null, null);
            return combo;
        }

        [System.Runtime.InteropServices.DllImport("libc")]
        static extern int sched_setaffinity(int pid, IntPtr size, ref ulong mask);

        /// <summary>
        /// Keeps this thread and the threads it starts later (the meter's, the channel's) to one
        /// CPU, where a meter's answer is often handled before the page has gone on from sending,
        /// as it can be on any machine.
        /// </summary>
        public static void OneCpu()
        {
            ulong cpu = 1;
            sched_setaffinity(0, (IntPtr)8, ref cpu);
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Pumps the message loop until the condition holds or the time is up.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return condition();
        }
    }
}
