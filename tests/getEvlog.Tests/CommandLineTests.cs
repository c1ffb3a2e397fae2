/*
 * Launches the program under mono with a file, a year and a month, then checks its exit code, the
 * file it writes and whether it showed a message. The child reads the settings file and event log
 * the test wrote through Harness. Run polls it every 200 ms and clicks each visible OK window, so
 * no dialog blocks the run.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using Xunit;

namespace getEvlog.Tests
{
    // Runs getEvlog.exe as a user does from a shell; the harness's settings file and event log are inherited.
    public class CommandLineTests
    {
        // Presses OK on each dialog the exe shows (the unlicensed copy's LicenseForm, the program's messages);
        // returns the exit code and whether a message titled with the product name was seen.
        private static (int exitCode, bool message) Run(params object[] args)
        {
            // Each argument is wrapped in quotes so that a path with spaces stays one argument.
            string arguments = "\"" + Harness.ExePath + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\""));
            bool message = false;
            using (Process p = Process.Start(new ProcessStartInfo("mono", arguments) { UseShellExecute = false }))
            {
                Stopwatch sw = Stopwatch.StartNew();
                while (!p.WaitForExit(200))
                {
                    foreach (string ok in Harness.Xdotool("search --onlyvisible --name ^OK$"))
                    {
                        // This is looked for before the click, while the dialog is still up; |=
                        // keeps the flag once any window has borne the product's title.
                        message |= Harness.Xdotool("search --onlyvisible --name .").Any(w => Harness.Xdotool("getwindowname " + w).FirstOrDefault() == "勤務時間取得ツール");
                        Harness.Xdotool("mousemove --window " + ok + " 5 5 click 1");
                    }
                    // After a minute the child is killed and the test fails instead of hanging.
                    if (sw.ElapsedMilliseconds > 60000)
                    {
                        p.Kill();
                        throw new TimeoutException();
                    }
                }
                return (p.ExitCode, message);
            }
        }

        [Fact]
        public void FileYearMonthWritesLastMonthsCsv()
        {
            DateTime last = Harness.ThisMonth.AddMonths(-1);
            int day = Harness.Weekdays(last)[0];
            Harness.Settings();
            Harness.Log("localhost", last, (day, "08:00:00"), (day, "17:30:00"));
            string file = Path.Combine(Harness.Temp, "cmd.csv");
            File.Delete(file);

            Assert.Equal(0, Run(file, last.Year, last.Month).exitCode);

            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
            Assert.Equal("日付,出勤時間,退勤時間", lines[0]);
            // The lines between the header and the first empty line are one per day of the month.
            Assert.Equal(DateTime.DaysInMonth(last.Year, last.Month), lines.Skip(1).TakeWhile(l => l != "").Count());
            Assert.Contains(last.AddDays(day - 1).ToString("yyyy/MM/dd") + ",8:00,17:30,", lines);
        }

        [Fact]
        public void AnOutOfRangeYearShowsTheProgramsMessageAndWritesNothing()
        {
            Harness.Settings();
            string file = Path.Combine(Harness.Temp, "wrong.csv");
            File.Delete(file);

            (int exitCode, bool message) = Run(file, 1999, 1);

            // The refusal still exits with 0; only the message and the missing file show it.
            Assert.Equal(0, exitCode);
            Assert.True(message);
            Assert.False(File.Exists(file));
        }
    }
}
