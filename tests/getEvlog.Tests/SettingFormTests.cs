/*
 * Exercises the settings dialog: OK and Cancel, how break rows are read, and how the values reach
 * the grid and the settings file. MainForm keeps these settings in static fields, so the tests
 * reset them to make a new window or dialog read them afresh. Each dialog is answered through
 * Harness.OnDialog, set up before the call that shows it.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace getEvlog.Tests
{
    public class SettingFormTests
    {
        [Fact]
        public void OkRecomputesTheGridAndTheSettingsComeBackAfterARestart()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            Harness.Settings(interval: 1);
            Harness.Log("localhost", month, (d[0], "08:47:12"), (d[0], "18:31:40"));
            // The figures under the 12:00 to 13:00 break and 15-minute rounding the dialog sets
            // below.
            string[] rounded = { "9:00", "18:30", "8:30", "0:30" };

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                // Interval 1 and no breaks: 8:47 to 18:31 is 9:44, 1:44 over eight hours.
                Assert.Equal(new[] { "8:47", "18:31", "9:44", "1:44" }, Harness.Row(form, d[0]));

                Harness.OnDialog<SettingForm>(dialog =>
                {
                    DataGridView breaks = Harness.Get<DataGridView>(dialog, "dataGridViewKyukei");
                    breaks[0, 0].Value = "12:00";
                    breaks[1, 0].Value = "13:00";
                    Harness.Get<NumericUpDown>(dialog, "numericUpDownInterval").Value = 15;
                    Harness.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                // The row is checked straight after the click, so the grid must be recomputed by
                // the time the dialog has closed.
                Harness.Click(form, "設定SToolStripMenuItem");
                Assert.Equal(rounded, Harness.Row(form, d[0]));
                Harness.Close(form);

                // Other values are put back so that the reopened window shows the rounding only if
                // it reads it from the file.
                MainForm.numOfKyukei = 0;
                MainForm.intervalTime = 1;
                form = Harness.Open();
                try
                {
                    Assert.Equal(rounded, Harness.Row(form, d[0]));
                    Assert.Equal(15, MainForm.intervalTime);
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void WithNoSettingsFileTheDialogOpensAfterTheLoad()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            File.Delete(Harness.SettingFile);
            MainForm.numOfKyukei = 0;   // as in a new process
            Harness.Log("localhost", month, (d[0], "08:47:12"), (d[0], "18:31:40"));

            Harness.Ui(() =>
            {
                string[] shown = null;
                // Registered before Open, and the row captured while the dialog shows proves the
                // log was loaded first.
                Harness.OnDialog<SettingForm>(dialog =>
                {
                    shown = Harness.Row(Application.OpenForms.OfType<MainForm>().Single(), d[0]);
                    Harness.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                MainForm form = Harness.Open();

                // 再表示 reads the log again, and the first run's dialog stays shut.
                Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:00:00"));
                bool again = false;
                using (Timer timer = new Timer { Interval = 50 })
                {
                    // Closes any settings dialog that opens during the reload and notes that one
                    // did.
                    timer.Tick += (s, e) => Application.OpenForms.OfType<SettingForm>().ToList().ForEach(f => { again = true; f.Close(); });
                    timer.Start();
                    Harness.Click(form, "再表示ToolStripMenuItem");
                    Harness.WaitLoaded(form);
                }
                string[] reread = Harness.Row(form, d[0]);
                Harness.Close(form);

                Assert.Equal(new[] { "8:47", "18:31", "9:44", "1:44" }, shown);
                // OK on the first-run dialog must have written the settings file.
                Assert.True(File.Exists(Harness.SettingFile));
                Assert.False(again);
                Assert.Equal(new[] { "8:00", "17:00", "9:00", "1:00" }, reread);
            });
        }

        [Fact]
        public void MalformedBreakRowsAreLeftOutAndCancelChangesNothing()
        {
            Harness.Ui(() =>
            {
                // No main window here, as these statics stand in for loaded settings.
                MainForm.numOfKyukei = 0;
                MainForm.intervalTime = 5;

                // ShowDialog blocks, so the handler is queued first and runs from the dialog's own
                // message loop.
                Harness.OnDialog<SettingForm>(dialog =>
                {
                    Harness.Get<NumericUpDown>(dialog, "numericUpDownInterval").Value = 30;
                    Harness.Get<Button>(dialog, "buttonCancel").PerformClick();
                });
                Assert.Equal(DialogResult.Cancel, new SettingForm().ShowDialog());
                // Cancel leaves the 30 typed into the interval unsaved.
                Assert.Equal(5, MainForm.intervalTime);

                Harness.OnDialog<SettingForm>(dialog =>
                {
                    DataGridView breaks = Harness.Get<DataGridView>(dialog, "dataGridViewKyukei");
                    // Rows two and three are malformed, with hour 25 and letters or an empty
                    // start, and should be dropped, leaving two breaks.
                    string[,] rows = { { "12:00", "13:00" }, { "25:xx", "26:00" }, { "", "15:00" }, { "15:00", "15:10" } };
                    for (int i = 0; i < 4; i++)
                    {
                        breaks[0, i].Value = rows[i, 0];
                        breaks[1, i].Value = rows[i, 1];
                    }
                    Harness.Get<Button>(dialog, "buttonOK").PerformClick();
                });
                Assert.Equal(DialogResult.OK, new SettingForm().ShowDialog());

                Assert.Equal(2, MainForm.numOfKyukei);
                // The kept 15:00 to 15:10 row lands in slot 1 right after 12:00 to 13:00, so
                // dropped rows leave no gaps.
                Assert.Equal(new[] { 15, 0, 15, 10 }, new[] { MainForm.kyukeiTime[1].startHour, MainForm.kyukeiTime[1].startMinute,
                    MainForm.kyukeiTime[1].endHour, MainForm.kyukeiTime[1].endMinute });
            });
        }
    }
}
