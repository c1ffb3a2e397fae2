/*
 * Drives the remote login and the computer combo over per-computer logs under the event-log
 * folder, then reads the saved login back from the settings file's Data elements. Each test writes
 * its settings and logs first and works on the UI thread. The first test reopens the window to see
 * what a restart keeps, and the second follows the failure path for a computer with no log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Xunit;

namespace getEvlog.Tests
{
    public class RemoteTests
    {
        /// <summary>
        /// Single throws unless exactly one Data element has that computer name, so a missing or
        /// duplicated entry fails the test.
        /// </summary>
        private static XElement Data(string computer) =>
            XDocument.Load(Harness.SettingFile).Descendants("Data").Single(x => (string)x.Attribute("computer") == computer);

        [Fact]
        public void LoginLoadsThatComputerSavesTheLoginAndTheComboLoadsItAgainAfterARestart()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            // PC02 was saved with the program's former fixed key.
            Harness.Settings(data: "<Data computer=\"PC02\" id=\"jiro\" pw=\"" + ClassEncrypt.EncryptString("old", "ge") + "\" />");
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:00:00"));
            Harness.Log("PC01", month, (d[0], "07:30:00"), (d[0], "20:15:00"));
            Harness.Log("PC02", month, (d[0], "09:00:00"), (d[0], "18:00:00"));
            // Expected rows with no breaks and 1-minute interval: 7:30 to 20:15 is 12:45, 4:45
            // over eight hours, and 8:00 to 17:00 is 9:00, 1:00 over.
            string[] pc01 = { "7:30", "20:15", "12:45", "4:45" }, local = { "8:00", "17:00", "9:00", "1:00" };

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                try
                {
                    // Registered before the click, since the handler only runs from a timer tick
                    // once the dialog is visible.
                    Harness.OnDialog<loginForm>(login =>
                    {
                        // Typed in lower case, while the saved entry is then looked up as PC01.
                        login.comboBoxComputer.Text = "pc01";
                        login.textBoxUsername.Text = @"DOM\taro";
                        login.textBoxPassword.Text = "secret";
                        login.checkBoxSave.Checked = true;
                        Harness.Get<Button>(login, "buttonOK").PerformClick();
                    });
                    Harness.Click(form, "toolStripButtonComputer");
                    Harness.WaitLoaded(form);

                    Assert.Equal(pc01, Harness.Row(form, d[0]));
                    Assert.Equal(@"DOM\taro", (string)Data("PC01").Attribute("id"));
                    string pw = (string)Data("PC01").Attribute("pw");
                    Assert.DoesNotContain("secret", pw);
                    // The stored password must not decrypt with the key "ge" that PC02's entry
                    // uses.
                    Assert.ThrowsAny<Exception>(() => ClassEncrypt.DecryptString(pw, "ge"));

                    // As a user: open the combo's list and click ローカル コンピュータ (SelectedItem set in code takes another path under Mono).
                    ComboBox combo = Harness.Get<ToolStripComboBox>(form, "toolStripComboBoxComputer").ComboBox;
                    Point p = combo.PointToScreen(Point.Empty);
                    // Clicks 6 pixels in from the combo's right edge, halfway down, where the
                    // drop-down arrow sits.
                    Harness.Xdotool("mousemove " + (p.X + combo.Width - 6) + " " + (p.Y + combo.Height / 2) + " click 1");
                    Harness.Until(() => combo.DroppedDown);
                    // Clicks the first list row just under the combo, then waits for the list to
                    // close and for the reload it starts.
                    Harness.Xdotool("mousemove " + (p.X + 20) + " " + (p.Y + combo.Height + combo.ItemHeight / 2 + 2) + " click 1");
                    Harness.Until(() => !combo.DroppedDown);
                    Harness.WaitLoaded(form);
                    Assert.Equal("ローカル コンピュータ", combo.Text);
                    Assert.Equal(local, Harness.Row(form, d[0]));
                }
                finally
                {
                    Harness.Close(form);
                }

                // A new window reads the settings file again, so this stands in for a restart, and
                // the local computer chosen last should still be shown.
                form = Harness.Open();
                try
                {
                    Assert.Equal(local, Harness.Row(form, d[0]));
                    Harness.Get<ToolStripComboBox>(form, "toolStripComboBoxComputer").SelectedItem = "PC01";
                    Harness.WaitLoaded(form);

                    Assert.Equal(pc01, Harness.Row(form, d[0]));
                    MainForm.remoteComputer rmt = Harness.Get<MainForm.remoteComputer>(form, "rmt");
                    // The saved DOM\taro comes back split into domain and user, with the password
                    // decrypted.
                    Assert.Equal(new[] { "DOM", "taro", "secret" }, new[] { rmt.domain, rmt.user, rmt.password });

                    Harness.Get<ToolStripComboBox>(form, "toolStripComboBoxComputer").SelectedItem = "PC02";
                    Harness.WaitLoaded(form);
                    rmt = Harness.Get<MainForm.remoteComputer>(form, "rmt");
                    Assert.Equal(new[] { "jiro", "old" }, new[] { rmt.user, rmt.password });
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }

        [Fact]
        public void AComputerWithNoLogFailsWithTheProgramsMessageAndItsSavedLoginIsCleared()
        {
            DateTime month = Harness.ThisMonth;
            int[] d = Harness.Weekdays(month);
            // GONE has a saved login but no log folder, so loading it has to fail.
            Harness.Settings(data: "<Data computer=\"GONE\" id=\"taro\" pw=\"" + ClassEncrypt.EncryptString("pw", "ge") + "\" />");
            Harness.Log("localhost", month, (d[0], "08:00:00"), (d[0], "17:00:00"));

            Harness.Ui(() =>
            {
                MainForm form = Harness.Open();
                var messages = new List<string>();
                try
                {
                    // Disposing the returned timer ends the watch on message boxes.
                    using (Harness.WatchMessages(messages))
                    {
                        Harness.Get<ToolStripComboBox>(form, "toolStripComboBoxComputer").SelectedItem = "GONE";
                        Harness.WaitLoaded(form);
                        Harness.Until(() => messages.Count > 0);
                    }

                    Assert.Contains("「GONE」のログイン情報に誤りがある可能性があります。", Assert.Single(messages));
                    // A missing attribute reads as null and is mapped to "", so a removed or an
                    // emptied login both pass.
                    Assert.Equal("", (string)Data("GONE").Attribute("id") ?? "");
                    Assert.Equal("", (string)Data("GONE").Attribute("pw") ?? "");
                    // The failed load leaves the day's cells empty rather than showing the local
                    // times.
                    Assert.Equal(new[] { "", "", "", "" }, Harness.Row(form, d[0]));
                }
                finally
                {
                    Harness.Close(form);
                }
            });
        }
    }
}
