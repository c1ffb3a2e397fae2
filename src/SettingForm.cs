/*
 * Settings dialog that copies MainForm's static settings into its controls when it is built. It
 * writes them back only in the OK handler; the Cancel button has no handler. Times are shown as
 * H:MM text and parsed back to minutes. Blank or malformed grid rows are dropped, and the
 * remaining rows are packed to the front of MainForm's arrays, with the counts updated.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace getEvlog
{
    // 設定ダイアログ
    public partial class SettingForm : Form
    {
        // CSV の列（出力される順）
        private static readonly string[] csvColumns = { "休日フラグ", "日付", "出勤時間", "退勤時間", "実働時間", "残業時間", "備考" };

        public SettingForm()
        {
            InitializeComponent();

            // 休憩時間
            dataGridViewKyukei.Rows.Add(MainForm.maxKyukeiTime);
            // Only the first numOfKyukei rows are filled. The other blank rows let the user add
            // periods, and blank rows are skipped on OK.
            for (int i = 0; i < MainForm.numOfKyukei; i++)
            {
                MainForm.kyukeiStruct k = MainForm.kyukeiTime[i];
                dataGridViewKyukei[0, i].Value = string.Format("{0}:{1:00}", k.startHour, k.startMinute);
                dataGridViewKyukei[1, i].Value = string.Format("{0}:{1:00}", k.endHour, k.endMinute);
            }

            textBoxSyotei.Text = string.Format("{0}:{1:00}", MainForm.syoteiTime.hour, MainForm.syoteiTime.minute);
            setValue(numericUpDownInterval, MainForm.intervalTime);
            setValue(numericUpDownKyokai, MainForm.kyokaijikan);
            setValue(numericUpDownKaisibi, MainForm.kaisibi);
            checkBoxEventId.Checked = MainForm.EventIdFlg;
            textBoxEventIds.Text = MainForm.EventIds;

            // Excel 出力項目
            dataGridViewExcel.Rows.Add(MainForm.maxExcelItem);
            for (int i = 0; i < MainForm.numOfExcelItems; i++)
            {
                dataGridViewExcel[0, i].Value = MainForm.excelItem[i].itemName;
                dataGridViewExcel[1, i].Value = MainForm.excelItem[i].value;
            }

            // CSV の列
            string[] selected = (MainForm.csvColumn ?? "").Split(',');
            foreach (string column in csvColumns)
            {
                // Items appear in csvColumns order and are checked when their name is in the
                // comma-separated setting. Unknown names in that setting are ignored.
                checkedListBoxCsv.Items.Add(column, selected.Contains(column));
            }

            checkBoxBkColor.Checked = MainForm.gridBkColorFlg;
            checkBoxSaveOld.Checked = MainForm.saveOldEventlogFlg;
        }

        private static void setValue(NumericUpDown control, int value)
        {
            // The value is clamped first, because setting Value outside Minimum..Maximum throws.
            // For example, a stored interval of 0 shows as 1.
            control.Value = Math.Min(Math.Max(value, control.Minimum), control.Maximum);
        }

        // 「H:MM」を分に変換（誤りは -1）
        private static int parseTime(object value)
        {
            // Accepts one or two hour digits and minutes 00-59. For example, "9:30" gives 570,
            // "24:00" gives 1440 because hours are not capped, and "9:5" gives -1. A null cell
            // becomes an empty string and also gives -1.
            Match m = Regex.Match(Convert.ToString(value).Trim(), @"^(\d{1,2}):([0-5][0-9])$");
            if (!m.Success)
            {
                return -1;
            }
            return Convert.ToInt32(m.Groups[1].Value) * 60 + Convert.ToInt32(m.Groups[2].Value);
        }

        // OK: 設定を書き戻す
        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited, so its text is in Value before the rows are
            // read.
            dataGridViewKyukei.EndEdit();
            dataGridViewExcel.EndEdit();

            int cnt = 0;
            for (int i = 0; i < dataGridViewKyukei.RowCount; i++)
            {
                int start = parseTime(dataGridViewKyukei[0, i].Value);
                int end = parseTime(dataGridViewKyukei[1, i].Value);
                if (start < 0 || end < 0)
                {
                    // 空白や誤りのある行は使わない
                    continue;
                }
                // cnt grows only for valid rows, so valid periods are stored from index 0 with no
                // gaps.
                MainForm.kyukeiTime[cnt].startHour = start / 60;
                MainForm.kyukeiTime[cnt].startMinute = start % 60;
                MainForm.kyukeiTime[cnt].endHour = end / 60;
                MainForm.kyukeiTime[cnt].endMinute = end % 60;
                cnt++;
            }
            MainForm.numOfKyukei = cnt;

            int syotei = parseTime(textBoxSyotei.Text);
            // An invalid entry keeps the previous required time instead of clearing it.
            if (syotei >= 0)
            {
                MainForm.syoteiTime.hour = syotei / 60;
                MainForm.syoteiTime.minute = syotei % 60;
            }

            MainForm.intervalTime = (int)numericUpDownInterval.Value;
            MainForm.kyokaijikan = (int)numericUpDownKyokai.Value;
            MainForm.kaisibi = (int)numericUpDownKaisibi.Value;
            MainForm.EventIdFlg = checkBoxEventId.Checked;
            MainForm.EventIds = textBoxEventIds.Text.Trim();

            cnt = 0;
            for (int i = 0; i < dataGridViewExcel.RowCount; i++)
            {
                // Rows are kept by name alone, so a named row with a blank value is saved with an
                // empty value.
                string name = Convert.ToString(dataGridViewExcel[0, i].Value).Trim();
                if (name != "")
                {
                    MainForm.excelItem[cnt].itemName = name;
                    MainForm.excelItem[cnt].value = Convert.ToString(dataGridViewExcel[1, i].Value);
                    cnt++;
                }
            }
            MainForm.numOfExcelItems = cnt;

            // The string is joined in csvColumns order, not in the order items were checked.
            // Checking 備考 and then 日付 stores "日付,備考", and nothing checked stores an empty string.
            MainForm.csvColumn = string.Join(",", csvColumns.Where(c => checkedListBoxCsv.CheckedItems.Contains(c)));
            MainForm.gridBkColorFlg = checkBoxBkColor.Checked;
            MainForm.saveOldEventlogFlg = checkBoxSaveOld.Checked;
        }
    }
}
