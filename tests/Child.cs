using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program reads and writes its files beside the exe (Application.StartupPath), which
    /// under the test host is the host's folder. So each scenario that starts the program runs in
    /// a process of its own, "mono Tests.exe Type:Method", started from this folder.
    /// </summary>
    public static class Child
    {
        public static int Main(string[] args)
        {
            string[] parts = args[0].Split(':');
            MethodInfo method = typeof(Child).Assembly.GetType(parts[0]).GetMethod(parts[1], BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                method.Invoke(null, null);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
                return 1;
            }
        }

        public static void Run(Action scenario)
        {
            ProcessStartInfo psi = new ProcessStartInfo("mono", "--debug \"" + Path.Combine(App.Dir, "Tests.exe") + "\" " + scenario.Method.DeclaringType.FullName + ":" + scenario.Method.Name);
            psi.UseShellExecute = false;
            psi.RedirectStandardOutput = true;
            psi.RedirectStandardError = true;
            psi.WorkingDirectory = Path.GetTempPath();
            psi.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process p = Process.Start(psi))
            {
                System.Threading.Tasks.Task<string> err = p.StandardError.ReadToEndAsync();
                System.Threading.Tasks.Task<string> output = p.StandardOutput.ReadToEndAsync();
                bool exited = p.WaitForExit(120000);
                if (!exited)
                    p.Kill();
                Assert.True(exited && p.ExitCode == 0, (exited ? "" : "timed out\n") + output.Result + err.Result);
            }
        }
    }
}
