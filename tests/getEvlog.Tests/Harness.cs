using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace getEvlog.Tests
{
    // Runs the program's forms on one UI thread, with the event-log stand-in and the settings
    // file in a temp folder, and the process's command line made the program's own.
    static class Harness
    {
        public static readonly string ExePath = new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath;
        public static readonly string EventLogDir = Environment.GetEnvironmentVariable("EVENTLOG_DIR")
            ?? Path.Combine(Path.GetTempPath(), "getEvlog-tests-" + Process.GetCurrentProcess().Id, "eventlog");
        public static readonly string Temp = Path.GetDirectoryName(EventLogDir);

        private static readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        [DllImport("__Internal")]
        private static extern int mono_runtime_set_main_args(int argc, string[] argv);

        static Harness()
        {
            // MainForm reads Environment.GetCommandLineArgs(): make it "getEvlog.exe" alone, as a user starts it.
            mono_runtime_set_main_args(1, new[] { ExePath });
            // The test command points XDG_DATA_HOME (the settings file) and EVENTLOG_DIR at a temp folder;
            // setting them here, with the runner's threads about, is only the fallback.
            if (Environment.GetEnvironmentVariable("EVENTLOG_DIR") == null)
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Temp, "data"));
                Environment.SetEnvironmentVariable("EVENTLOG_DIR", EventLogDir);
            }

            Thread ui = new Thread(() =>
            {
                foreach (Action a in queue.GetConsumingEnumerable())
                {
                    a();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
        }

        // Runs the action on the UI thread and rethrows what it throws.
        public static void Ui(Action action)
        {
            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                queue.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = ExceptionDispatchInfo.Capture(e); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            error?.Throw();
        }

        public static void Until(Func<bool> condition, int ms = 30000)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > ms)
                {
                    throw new TimeoutException();
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // One event a line for a day of this month: (day, "HH:mm:ss"), plus a day before and after
        // so that the days under test are neither the log's first nor its last.
        public static void Log(string computer, DateTime month, params (int day, string time)[] events)
        {
            string dir = Path.Combine(EventLogDir, computer);
            Directory.CreateDirectory(dir);
            var lines = new[] { (month.AddDays(-2), "10:00:00"), (month.AddDays(-2), "17:00:00") }
                .Concat(events.Select(e => (month.AddDays(e.day - 1), e.time)))
                .Concat(new[] { (month.AddDays(27), "09:00:00"), (month.AddDays(27), "18:00:00") })
                .Select(e => e.Item1.ToString("yyyy-MM-dd ") + e.Item2 + ",6005");
            File.WriteAllLines(Path.Combine(dir, "System.csv"), lines);
        }

        public static DateTime ThisMonth => new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);

        // The first two weekdays from the 2nd of this month.
        public static int[] Weekdays(DateTime month) => Enumerable.Range(2, 20)
            .Where(d => month.AddDays(d - 1).DayOfWeek != DayOfWeek.Saturday && month.AddDays(d - 1).DayOfWeek != DayOfWeek.Sunday)
            .Take(2).ToArray();

        public static string SettingFile => MainForm.settingFile;

        // A settings file as MainForm.SaveSettings writes it, so that the first-run dialog stays shut.
        public static void Settings(string breaks = "", int interval = 1, int border = 5, string csv = "日付,出勤時間,退勤時間", string data = "",
            int start = 1, bool saveOld = false)
        {
            string times = string.Concat(breaks.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(b => string.Format("<Time start=\"{0}\" end=\"{1}\" />", b.Split('-')[0], b.Split('-')[1])));
            Directory.CreateDirectory(Path.GetDirectoryName(SettingFile));
            File.WriteAllText(SettingFile, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><SaveData><Setting>" +
                "<BreakTime>" + times + "</BreakTime><WorkingTime value=\"8:00\" /><FilterIndex value=\"1\" />" +
                "<IntervalTime value=\"" + interval + "\" /><BorderTime hour=\"" + border + "\" /><StartDate value=\"" + start + "\" />" +
                "<Excel /><Csv column=\"" + csv + "\" /><DutyRoster backColor=\"True\" />" +
                "<Filter enabled=\"True\" ids=\"6005,6006\" /><SaveOldEvent enabled=\"" + saveOld + "\" /></Setting>" + data + "</SaveData>");
        }

        // Creates and shows the main window as Program does, and waits for the load to finish.
        public static MainForm Open()
        {
            MainForm form = new MainForm();
            form.Show();
            WaitLoaded(form);
            return form;
        }

        public static void WaitLoaded(MainForm form)
        {
            Until(() => !Get<bool>(form, "loadFlg") && !Get<BackgroundWorker>(form, "backgroundWorker1").IsBusy);
        }

        public static string[] Row(MainForm form, int day)
        {
            DataGridViewRow row = form.dataGridView1.Rows[day - 1];
            return Enumerable.Range(3, 4).Select(i => Convert.ToString(row.Cells[i].Value)).ToArray();
        }

        public static string Text(MainForm form, string label) => Get<ToolStripItem>(form, label).Text;

        // A field of a form, private ones included.
        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static void Click(object target, string item) => Get<ToolStripItem>(target, item).PerformClick();

        // Runs xdotool (the user's mouse and keyboard on the X display) and returns its output lines.
        public static string[] Xdotool(string args)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        // A key released on a control, as the grid's KeyUp handler gets it.
        public static void Key(Control control, Keys key) =>
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });

        // Acts on the next dialog of type T when it shows; closes the unlicensed copy's LicenseForm on the way.
        public static void OnDialog<T>(Action<T> act) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            Stopwatch sw = Stopwatch.StartNew();
            timer.Tick += (s, e) =>
            {
                Form licence = Application.OpenForms.OfType<LicenseForm>().FirstOrDefault(f => f.Visible);
                licence?.Close();
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog != null || sw.ElapsedMilliseconds > 30000)
                {
                    timer.Stop();
                    timer.Dispose();
                    if (dialog != null)
                    {
                        act(dialog);
                    }
                }
            };
            timer.Start();
        }

        // Records and closes each message box the program shows (from any thread) until disposed; with press,
        // answers it with that button ("Yes", "No").
        public static IDisposable WatchMessages(List<string> messages, string press = null)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
            HashSet<Form> seen = new HashSet<Form>();
            timer.Tick += (s, e) =>
            {
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
                {
                    if (seen.Add(box))
                    {
                        messages.Add(Get<string>(box, "msgbox_text"));
                        Button button = box.Controls.OfType<Button>().FirstOrDefault(c => c.Text == press);
                        box.BeginInvoke(new Action(button == null ? (Action)box.Close : button.PerformClick));
                    }
                }
            };
            timer.Start();
            return timer;
        }

        public static void Close(MainForm form)
        {
            form.Close();
            form.Dispose();
        }
    }
}
