using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace EntrustStamp.Tests
{
    /// <summary>
    /// Runs the program's classes with their data under a folder of the test's own, and starts
    /// the built program as a user does.
    /// </summary>
    public static class ProgramHost
    {
        /// <summary>Where this run keeps registered seals (the user's local application data).</summary>
        public static readonly string DataHome = Path.Combine(Path.GetTempPath(), "entruststamp-tests-" + Process.GetCurrentProcess().Id);

        static ProgramHost()
        {
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", DataHome);
        }

        public static string StampFolder => Path.Combine(DataHome, "EntrustStamp", "Stamps");

        /// <summary>A shown main window over no registered seals, or over those in the folder.</summary>
        public static MainForm NewMainForm(bool keepSeals = false)
        {
            if (!keepSeals && Directory.Exists(StampFolder)) Directory.Delete(StampFolder, true);
            var form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Handles window events until done, for at most three seconds.</summary>
        public static void Pump(Func<bool> done)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < 3000)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static T Field<T>(object owner, string name)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static object Call(object owner, string name, params object[] args) =>
            owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);

        /// <summary>
        /// Runs action, on the window thread, on the first form of type T that shows after this
        /// call (a modal dialog that the caller opens next).
        /// </summary>
        public static void WhenShown<T>(Action<T> action) where T : Form
        {
            var before = Application.OpenForms.Cast<Form>().ToList();
            new System.Threading.Thread(() =>
            {
                var watch = Stopwatch.StartNew();
                while (watch.ElapsedMilliseconds < 20000)
                {
                    System.Threading.Thread.Sleep(200);
                    T form;
                    try
                    {
                        form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
                    }
                    catch (InvalidOperationException)
                    {
                        continue;
                    }
                    if (form == null) continue;
                    form.BeginInvoke(new Action(() => action(form)));
                    return;
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>The built program's folder, with the launcher named after it.</summary>
        public static string ProgramFolder
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                string configuration = dir.FullName.Contains("/Release/") ? "Release" : "Debug";
                while (!File.Exists(Path.Combine(dir.FullName, "EntrustStamp.slnx"))) dir = dir.Parent;
                return Path.Combine(dir.FullName, "src", "EntrustStamp", "bin", configuration, "net48");
            }
        }

        /// <summary>Starts the program the README's way, with this run's data folder.</summary>
        public static Process Start(params string[] args)
        {
            var info = new ProcessStartInfo(Path.Combine(ProgramFolder, "EntrustStamp"), "\"" + Path.Combine(ProgramFolder, "EntrustStamp.exe") + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                WorkingDirectory = ProgramFolder,
            };
            info.EnvironmentVariables["XDG_DATA_HOME"] = DataHome;
            info.EnvironmentVariables["MONO_IOMAP"] = "all";
            return Process.Start(info);
        }
    }
}
