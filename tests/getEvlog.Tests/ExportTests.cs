/*
 * Runs each export format through the program's own save path. Export writes settings with a
 * seven-column CSV layout and a log holding one weekday of this month, 8:00 to 17:30. It opens
 * MainForm on the UI thread, starts backgroundWorker2 with a SaveFileDialog carrying the target
 * file and filter index, and lets the check run once the worker is done, with the form still open.
 * FilterIndex 1, 2 and 3 give Excel, CSV and XML here. Each check compares the written file with
 * the grid's row count and with the values of the one logged day.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using ClosedXML.Excel;
using Xunit;

namespace getEvlog.Tests
{
    public class ExportTests
    {
        // Loads this month from the stand-in and writes it with backgroundWorker2, as the export button does.
        private static void Export(string file, int filterIndex, Action<MainForm> check)
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            // The CSV test expects exactly this header as the file's first line, so the layout set
            // here is what the program writes.
            Harness.Settings(csv: "休日フラグ,日付,出勤時間,退勤時間,実働時間,残業時間,備考");
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:30:00"));
            // A file left by an earlier run is deleted, so the checks see only what this export
            // writes.
            if (File.Exists(file))
            {
                File.Delete(file);
            }

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                try
                {
                    BackgroundWorker worker = Harness.Get<BackgroundWorker>(form, "backgroundWorker2");
                    // The dialog is never shown. The worker gets it as its argument and uses only
                    // its FileName and FilterIndex.
                    worker.RunWorkerAsync(new SaveFileDialog { FileName = file, FilterIndex = filterIndex });
                    // Waiting until the worker is no longer busy ensures the file is complete
                    // before check reads it.
                    Harness.Until(() => !worker.IsBusy);
                    check(form);
                }
                finally
                {
                    // Closing in finally keeps a failed check from leaving the form open for later
                    // tests.
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void ExcelFillsTheTemplatesSheetAndDropsTheSettingSheet()
        {
            string file = Path.Combine(Harness.Temp, "month.xlsx");
            int day = Harness.Weekdays(Harness.ThisMonth)[0];
            Export(file, 1, form =>
            {
                using (XLWorkbook book = new XLWorkbook(file))
                {
                    Assert.False(book.Worksheets.Contains("setting"));
                    IXLWorksheet sheet = book.Worksheet("勤務表");
                    // Rows 6 to 36 give 31 slots for days, with the day in column B. The number of
                    // filled ones must equal the grid's rows, so a 30-day month leaves the last
                    // slot empty.
                    Assert.Equal(form.dataGridView1.RowCount, Enumerable.Range(6, 31).Count(r => sheet.Cell(r, 2).GetString() != ""));
                    // Day n sits on row 5 + n, so a logged 3rd is row 8. Columns B, E, F, G and H
                    // hold the date, start, end, worked time and overtime. 9:30 is 17:30 - 8:00,
                    // and 1:30 is the part beyond eight hours.
                    Assert.Equal(new[] { Harness.ThisMonth.AddDays(day - 1).ToString("MM/dd"), "8:00", "17:30", "9:30", "1:30" },
                        new[] { 2, 5, 6, 7, 8 }.Select(c => sheet.Cell(5 + day, c).GetString()));
                    // Row 37 holds the totals; with one logged day they equal that day's 9:30 and
                    // 1:30.
                    Assert.Equal(new[] { "9:30", "1:30" }, new[] { sheet.Cell("G37").GetString(), sheet.Cell("H37").GetString() });
                    // C3 must show the clock's current year followed by 年.
                    Assert.Equal(DateTime.Now.Year + "年", sheet.Cell("C3").GetString());
                }
            });
        }

        [Fact]
        public void CsvHasTheColumnsHeaderAndALineADayInShiftJis()
        {
            string file = Path.Combine(Harness.Temp, "month.csv");
            DateTime date = Harness.ThisMonth.AddDays(Harness.Weekdays(Harness.ThisMonth)[0] - 1);
            Export(file, 2, form =>
            {
                string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("Shift_JIS"));
                Assert.Equal("休日フラグ,日付,出勤時間,退勤時間,実働時間,残業時間,備考", lines[0]);
                Assert.Equal(form.dataGridView1.RowCount, lines.Skip(1).TakeWhile(l => l != "").Count());
                // The leading False is the first column for a weekday. Hours carry no leading
                // zero, as in 8:00.
                Assert.Contains("False," + date.ToString("yyyy/MM/dd") + ",8:00,17:30,9:30,1:30,", lines);
            });
        }

        [Fact]
        public void XmlHasTheRowsAndTheStylesheetBesideIt()
        {
            string file = Path.Combine(Harness.Temp, "month.xml");
            DateTime date = Harness.ThisMonth.AddDays(Harness.Weekdays(Harness.ThisMonth)[0] - 1);
            Export(file, 3, form =>
            {
                XDocument xml = XDocument.Load(file);
                // Each grid row becomes one 勤務時間 element under the root.
                Assert.Equal(form.dataGridView1.RowCount, xml.Root.Elements("勤務時間").Count());
                XElement row = xml.Root.Elements("勤務時間").Single(r => (string)r.Element("日") == date.ToString("yyyy/MM/dd"));
                Assert.Equal(new[] { "8:00", "17:30", "9:30", "1:30" },
                    new[] { "出勤時間", "退勤時間", "実働時間", "残業時間" }.Select(n => (string)row.Element(n)));
                // The XML carries one processing instruction pointing at getEvlog.xsl, and that
                // stylesheet must be written into the same folder.
                Assert.Contains("href=\"getEvlog.xsl\"", xml.Nodes().OfType<XProcessingInstruction>().Single().Data);
                Assert.Contains("xsl:stylesheet", File.ReadAllText(Path.Combine(Harness.Temp, "getEvlog.xsl")));
            });
        }
    }
}
