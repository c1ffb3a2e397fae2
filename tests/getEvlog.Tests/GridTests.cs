/*
 * Each test writes settings and an event log through Harness and opens MainForm on the UI thread.
 * It then drives the grid directly, through menu items, or with real mouse and key events sent by
 * xdotool. Results are checked both in the cells and in the saved settings file, which Day reads
 * back. Closing and reopening the form acts as a restart, so a value that survives it was saved.
 * Each test closes its form in finally, so a failed assertion leaves no window for the next test.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace getEvlog.Tests
{
    // The grid's own jobs: periods, editing, the context menu, the status bar sum, the settings menu.
    public class GridTests
    {
        /// <summary>
        /// Finds the saved Day element with this day number in any month of the settings file, or
        /// null if there is none. SingleOrDefault throws on two matches, so the tests keep only one
        /// month saved.
        /// </summary>
        private static XElement Day(int day) =>
            XDocument.Load(Harness.SettingFile).Descendants("Day").SingleOrDefault(x => (int)x.Attribute("value") == day);

        [Fact]
        public void PickersReloadTheStartDaySpansTwoMonthsAndOlderMonthsAreLocked()
        {
            DateTime month = Harness.ThisMonth, last = month.AddMonths(-1);
            Harness.Settings(start: 16);
            // The log's only day is the 20th of last month, which lies inside this month's period.
            Harness.Log("localhost", last, (20, "08:00:00"), (20, "17:30:00"));
            List<string> messages = new List<string>();

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                DateTimePicker year = Harness.Get<DateTimePicker>(form, "dateTimePicker1");
                DateTimePicker months = Harness.Get<DateTimePicker>(form, "dateTimePicker2");
                // As a user: the month first, then the year (the month picker turns the year at December and January).
                Action<DateTime> show = m =>
                {
                    months.Value = m;
                    year.Value = m;
                };
                try
                {
                    show(month);
                    // With 16 as the start day, this month's period runs from last month's 16th to
                    // this month's 15th. Row 0 is therefore last month's 16th, and there is one
                    // row for each day of last month.
                    Assert.Equal(last.ToString("MM/16"), form.dataGridView1[1, 0].Value);
                    Assert.Equal(DateTime.DaysInMonth(last.Year, last.Month), form.dataGridView1.RowCount);
                    // Row 5 is the fifth day of the period (16, 17, 18, 19, 20), so it holds the
                    // logged 8:00 and 17:30.
                    Assert.Equal(new[] { "8:00", "17:30" }, Harness.Row(form, 5).Take(2));

                    // The period shown for last month is still open to editing.
                    show(last);
                    Assert.True(form.dataGridView1.Enabled);
                    // One click on the month's down button: locked with one message, and no more months go by.
                    using (Harness.WatchMessages(messages))
                    {
                        // The first click, 8 pixels in, lands on the month part of the picker, and
                        // the second, near the lower right corner, presses its down arrow. The
                        // two-second wait gives any repeated step time to happen before the
                        // assertions count months and messages.
                        Point p = months.PointToScreen(Point.Empty);
                        Harness.Xdotool("mousemove " + (p.X + 8) + " " + (p.Y + months.Height / 2) + " click 1 sleep 0.3 mousemove " +
                            (p.X + months.Width - 6) + " " + (p.Y + months.Height - 4) + " click 1");
                        Stopwatch wait = Stopwatch.StartNew();
                        Harness.Until(() => wait.ElapsedMilliseconds > 2000);
                    }
                    // Exactly one month went by, to two months back; the lock stopped the picker
                    // from moving any further.
                    Assert.Equal(month.AddMonths(-2).Month, months.Value.Month);
                    Assert.Single(messages);
                    Assert.StartsWith("ライセンス未登録のため、機能制限中です。", messages[0]);
                    Assert.False(form.dataGridView1.Enabled);

                    using (Harness.WatchMessages(messages))
                    {
                        // From December of last year, setting January counts as a step forward:
                        // the year picker moves on to this year rather than staying in December's
                        // year.
                        show(new DateTime(month.Year - 1, 12, 1));
                        months.Value = new DateTime(month.Year - 1, 1, 1);
                        Assert.Equal(new DateTime(month.Year, 1, 1), year.Value);

                        show(month);
                        // Back on this month the lock lifts and the grid takes edits again.
                        Assert.True(form.dataGridView1.Enabled);
                    }
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void EditsAreSavedAndShownRedAfterARestartAMalformedTimeIsClearedAndDeleteClears()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            Harness.Settings();
            // Two weekdays are logged, 8:47 to 18:31 and 9:00 to 18:00.
            Harness.Log("localhost", month, (d[0], "08:47:00"), (d[0], "18:31:00"), (d[1], "09:00:00"), (d[1], "18:00:00"));

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                DataGridView grid = form.dataGridView1;
                // Column 0 takes a bool, 3 the start, 4 the end and 7 a memo; 25:99 is not a valid
                // time.
                grid[3, d[0] - 1].Value = "9:05";
                grid[7, d[0] - 1].Value = "memo";
                grid[4, d[1] - 1].Value = "25:99";
                grid[0, d[1] - 1].Value = true;
                // An edit ended with nothing changed is no edit (Mono reports it as a change).
                grid.CurrentCell = grid[5, d[0] - 1];
                grid.BeginEdit(true);
                grid.EndEdit();
                // Closing saves the edits and opening again reads them back, so what shows next
                // came from the settings file.
                Harness.Close(form);

                form = Harness.Open();
                grid = form.dataGridView1;
                try
                {
                    // The derived cells follow the edited start: 18:31 - 9:05 = 9:26 worked, and
                    // 9:26 - 8:00 = 1:26 overtime.
                    Assert.Equal(new[] { "9:05", "18:31", "9:26", "1:26" }, Harness.Row(form, d[0]));
                    // Only the cell typed into turns red. The worked cell, which went through an
                    // edit with no change, keeps its colour.
                    Assert.Equal(Color.Red, grid[3, d[0] - 1].Style.ForeColor);
                    Assert.NotEqual(Color.Red, grid[5, d[0] - 1].Style.ForeColor);
                    Assert.Equal("memo", grid[7, d[0] - 1].Value);
                    // The malformed end is cleared instead of showing the log's 18:00, and with no
                    // end there is no worked or overtime value.
                    Assert.Equal(new[] { "9:00", "", "", "" }, Harness.Row(form, d[1]));
                    Assert.Equal(true, grid[0, d[1] - 1].Value);
                    // The untouched worked time is not saved as an edit.
                    Assert.Null(Day(d[0]).Attribute("jitudo"));

                    grid.ClearSelection();
                    grid[3, d[0] - 1].Selected = true;
                    grid[4, d[0] - 1].Selected = true;
                    // Delete on the selected start and end empties both cells and the times
                    // derived from them. The end is stored as an empty attribute rather than
                    // removed.
                    Harness.Key(grid, Keys.Delete);
                    Assert.Equal(new[] { "", "", "", "" }, Harness.Row(form, d[0]));
                    Assert.Equal("", (string)Day(d[0]).Attribute("end"));
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void CopyPasteAndTheRightClickClearOfTheSelectedDaysEdits()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            Harness.Settings();
            Harness.Log("localhost", month, (d[0], "08:47:00"), (d[0], "18:31:00"), (d[1], "09:00:00"), (d[1], "18:00:00"));

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                DataGridView grid = form.dataGridView1;
                ContextMenuStrip menu = Harness.Get<ContextMenuStrip>(form, "contextMenuStrip1");
                try
                {
                    // Copy takes the current cell, which is the first day's 8:47 start.
                    grid.CurrentCell = grid[3, d[0] - 1];
                    Harness.Click(form, "CopyCToolStripMenuItem");
                    // Mono starts editing the current cell on a right click; the pasted value must stay.
                    grid.CurrentCell = grid[3, d[1] - 1];
                    grid.BeginEdit(true);
                    menu.Show(grid, Point.Empty);
                    Harness.Click(form, "貼り付けVToolStripMenuItem");
                    menu.Close();
                    // Moving to the memo cell ends the edit begun before pasting, so the check
                    // sees what that edit left behind.
                    grid.CurrentCell = grid[7, d[1] - 1];
                    // The pasted start drives the derived cells: 18:00 - 8:47 = 9:13 worked and
                    // 1:13 beyond eight hours. The start is also saved as that day's value.
                    Assert.Equal(new[] { "8:47", "18:00", "9:13", "1:13" }, Harness.Row(form, d[1]));
                    Assert.Equal("8:47", (string)Day(d[1]).Attribute("start"));

                    grid[7, d[0] - 1].Value = "memo";
                    grid.ClearSelection();
                    grid[3, d[0] - 1].Selected = true;
                    grid[4, d[1] - 1].Selected = true;
                    menu.Show(grid, Point.Empty);
                    // With cells of two days selected, the item's text names both days as
                    // month/day, joined by 、.
                    Assert.Equal(string.Format("{0}/{1}、{0}/{2}の編集データをクリア(&D)", month.Month, d[0], d[1]),
                        Harness.Text(form, "mm月dd日の編集データをクリアDToolStripMenuItem"));
                    Harness.Click(form, "mm月dd日の編集データをクリアDToolStripMenuItem");
                    menu.Close();

                    // Clearing drops every edit of both days, memo included. The second day is
                    // back to the log's 9:00 to 18:00, and neither day keeps a Day element.
                    Assert.Equal(new[] { "9:00", "18:00", "9:00", "1:00" }, Harness.Row(form, d[1]));
                    Assert.Equal("", Convert.ToString(grid[7, d[0] - 1].Value));
                    Assert.Null(Day(d[0]));
                    Assert.Null(Day(d[1]));
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void F5AndRedisplayReadTheLogAgain()
        {
            DateTime month = Harness.ThisMonth;
            int d = Harness.Weekdays(month)[0];
            Harness.Settings();
            Harness.Log("localhost", month, (d, "08:00:00"), (d, "17:00:00"));

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                try
                {
                    // The log is rewritten while the form is open, so only a reload can show 7:00.
                    Harness.Log("localhost", month, (d, "07:00:00"), (d, "17:00:00"));
                    Harness.Key(form.dataGridView1, Keys.F5);
                    // The reload must finish before the row is read.
                    Harness.WaitLoaded(form);
                    Assert.Equal("7:00", Harness.Row(form, d)[0]);

                    Harness.Log("localhost", month, (d, "06:00:00"), (d, "17:00:00"));
                    Harness.Click(form, "再表示ToolStripMenuItem");
                    Harness.WaitLoaded(form);
                    Assert.Equal("6:00", Harness.Row(form, d)[0]);
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void SelectedWorkCellsAreSummedCtrlWheelSetsTheFontAndSizeFontAndWidthsComeBack()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            Harness.Settings();
            // The worked times are 9:10 and 9:00, which sum to 18:10.
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:10:00"), (d[1], "09:00:00"), (d[1], "18:00:00"));
            MainForm.dgvFontSize = 9;   // as in a new process

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                DataGridView grid = form.dataGridView1;
                Func<int, int, string> cell = (c, day) =>
                {
                    Point p = grid.PointToScreen(grid.GetCellDisplayRectangle(c, day - 1, true).Location);
                    return "mousemove " + (p.X + 5) + " " + (p.Y + 5);
                };
                try
                {
                    // Mono's grid tells of a selection made by the mouse only; each step waits for the program to take it.
                    Harness.Xdotool(cell(5, d[0]) + " click 1");
                    Harness.Until(() => grid.CurrentCellAddress.Y == d[0] - 1);
                    Harness.Xdotool("keydown shift");
                    // Shift must be down as the program sees it before the second click; otherwise
                    // that click replaces the selection instead of extending it.
                    Harness.Until(() => Control.ModifierKeys == Keys.Shift);
                    Harness.Xdotool(cell(5, d[1]) + " click 1");
                    // Column 5 on both days gives 9:10 + 9:00 = 18:10.
                    Harness.Until(() => Harness.Text(form, "toolStripStatusLabelSelectTime") == "18:10");
                    Harness.Xdotool("keyup shift keydown ctrl");
                    Harness.Until(() => Control.ModifierKeys == Keys.Control);
                    // Adding an end-time cell with ctrl makes three selected cells. With a
                    // non-worked cell in the selection, the label is emptied.
                    Harness.Xdotool(cell(4, d[1]) + " click 1");
                    Harness.Until(() => grid.SelectedCells.Count == 3);
                    Assert.Equal("", Harness.Text(form, "toolStripStatusLabelSelectTime"));

                    // Button 4 is the wheel turned up. With ctrl still held, each notch raises the
                    // font by 2, from 9 to 11 and then to 13.
                    Harness.Xdotool(cell(7, 10) + " click 4");
                    Harness.Until(() => MainForm.dgvFontSize == 11);
                    Harness.Xdotool("click 4");
                    Harness.Until(() => MainForm.dgvFontSize == 13);
                }
                finally
                {
                    Harness.Xdotool("keyup shift keyup ctrl");
                }
                // The rows grew with the font, each at least 5 pixels taller than the new font's
                // height.
                Assert.InRange(grid.Rows[0].Height, grid.Columns[3].DefaultCellStyle.Font.Height + 5, 99);

                // A size and a column width set in code are saved on close, just as a user's
                // changes are.
                form.Size = new Size(700, 560);
                grid.Columns[3].Width = 80;
                Harness.Close(form);

                // Resetting the static size means the next assertions prove that 13 was read back
                // from the settings, not kept in memory.
                MainForm.dgvFontSize = 9;
                form = Harness.Open();
                try
                {
                    Assert.Equal(13, MainForm.dgvFontSize);
                    Assert.Equal(13f, form.dataGridView1.Columns[3].DefaultCellStyle.Font.Size);
                    Assert.Equal(new Size(700, 560), form.Size);
                    Assert.Equal(80, form.dataGridView1.Columns[3].Width);
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void SettingsMenuClearsTheTimesOpensTheFolderAndResetRestarts()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            // The first day is saved with a 7:00 start, a worked time of 7:30 and the text memo.
            Harness.Settings(data: string.Format("<Data><Year value=\"{0}\"><Month value=\"{1}\"><Day value=\"{2}\" start=\"7:00\" jitudo=\"7:30\">memo</Day>" +
                "</Month></Year></Data>", month.Year, month.Month, d[0]));
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:00:00"), (d[1], "08:00:00"), (d[1], "17:00:00"));
            List<string> messages = new List<string>();

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                // The saved start takes the place of the log's 8:00.
                Assert.Equal("7:00", Harness.Row(form, d[0])[0]);
                using (Harness.WatchMessages(messages, "Yes"))
                {
                    // The clear asks first and WatchMessages answers Yes; that question is the
                    // first message recorded.
                    Harness.Click(form, "全ての出退勤時間をクリアCToolStripMenuItem");
                    // Only the saved start and end go. The first day's start falls back to the
                    // log's 8:00, while its saved 7:30 worked time stays and shows red. The memo
                    // and jitudo remain but the start attribute is removed, and the second day,
                    // which had nothing saved, still has no Day element.
                    Assert.Equal(new[] { "8:00", "17:00", "7:30" }, Harness.Row(form, d[0]).Take(3));
                    Assert.Equal(Color.Red, form.dataGridView1[5, d[0] - 1].Style.ForeColor);
                    Assert.NotEqual(Color.Red, form.dataGridView1[5, d[1] - 1].Style.ForeColor);
                    Assert.Equal(new[] { "memo", "7:30", null }, new[] { Day(d[0]).Value, (string)Day(d[0]).Attribute("jitudo"), (string)Day(d[0]).Attribute("start") });
                    Assert.Null(Day(d[1]));

                    // The folder is handed to the shell (no file manager here: Mono throws from Process.Start).
                    Exception shell = Record.Exception(() => Harness.Click(form, "設定ファイル保存先を開くFToolStripMenuItem"));
                    Assert.True(shell == null || shell is Win32Exception && shell.StackTrace.Contains("Process.Start"));
                    string folder = MainForm.localAppFolder;
                    // Pointing the static folder at one that does not exist makes the item report
                    // an error in a message. The real folder is put back at once so that later
                    // steps are unaffected.
                    MainForm.localAppFolder = Path.Combine(Harness.Temp, "none") + "/";
                    Harness.Click(form, "設定ファイル保存先を開くFToolStripMenuItem");
                    MainForm.localAppFolder = folder;
                    // The second message, after the clear's question, is the folder error.
                    Harness.Until(() => messages.Count == 2);
                    Assert.StartsWith("フォルダを開けませんでした。", messages[1]);

                    // Reset: the settings go, the window closes without saving them, and the program starts again.
                    Harness.Click(form, "設定をリセットRToolStripMenuItem");
                }
                // Reset closes and disposes the form and leaves no saved <Data> behind, or no
                // settings file at all.
                Assert.True(form.IsDisposed);
                Assert.False(File.Exists(Harness.SettingFile) && File.ReadAllText(Harness.SettingFile).Contains("<Data>"));
                Process restarted = null;
                // The new process is found by the exe path in its /proc command line, leaving out
                // this test process. It is then killed so that it does not run on after the test.
                Harness.Until(() => (restarted = Process.GetProcesses().FirstOrDefault(p => p.Id != Process.GetCurrentProcess().Id &&
                    File.Exists("/proc/" + p.Id + "/cmdline") && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(Harness.ExePath))) != null);
                restarted.Kill();
            });
        }

        [Fact]
        public void SavingOldTimesKeepsTheLogsTimesAndShowsThemBlueOnceTheLogLosesThem()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            // With saveOld, opening and closing once stores the first day's logged 8:00 and 17:00
            // in its Day element.
            Harness.Settings(saveOld: true);
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:00:00"), (d[1], "09:00:00"), (d[1], "18:00:00"));

            Harness.Ui(() =>
            {
                Harness.Close(Harness.Open());
                Assert.Equal(new[] { "8:00", "17:00" }, new[] { (string)Day(d[0]).Attribute("start"), (string)Day(d[0]).Attribute("end") });

                // The log now begins on the second day.
                File.WriteAllLines(Path.Combine(Harness.EventLogDir, "localhost", "System.csv"), new[] { d[1] + " 09:00:00", d[1] + " 18:00:00", "28 09:00:00" }
                    .Select(l => month.AddDays(int.Parse(l.Split(' ')[0]) - 1).ToString("yyyy-MM-dd ") + l.Split(' ')[1] + ",6005"));
                MainForm form = Harness.Open();
                DataGridView grid = form.dataGridView1;
                try
                {
                    // The first day now comes only from the saved times. It still gives 9:00
                    // worked and 1:00 over, and its start, end and worked cells are blue.
                    Assert.Equal(new[] { "8:00", "17:00", "9:00", "1:00" }, Harness.Row(form, d[0]));
                    Assert.Equal(new[] { Color.Blue, Color.Blue, Color.Blue }, new[] { 3, 4, 5 }.Select(c => grid[c, d[0] - 1].Style.ForeColor));

                    // Clearing another day's edits leaves them blue, not edits.
                    grid.ClearSelection();
                    // Only the second day's memo cell is selected, so the clear applies to that
                    // day alone.
                    grid[7, d[1] - 1].Selected = true;
                    Harness.Click(form, "mm月dd日の編集データをクリアDToolStripMenuItem");
                    Assert.Equal(Color.Blue, grid[3, d[0] - 1].Style.ForeColor);
                    Assert.NotEqual(Color.FromArgb(255, 192, 192), grid[3, d[0] - 1].Style.BackColor);
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }
    }
}
