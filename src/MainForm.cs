/*
 * Builds a monthly attendance sheet from System event log timestamps of this or a remote machine,
 * lets the user correct it, and exports it. changeEventLog starts backgroundWorker1, which groups
 * records into each day's first and last time in kinmu. On completion, getEventLog rebuilds the
 * bound table, overlays edits kept in the XML settings file and rounds times, and getWorkingTime
 * then works out worked and overtime totals. Edits go back to that file through modifySave, beside
 * the settings handled by ReadSettings and SaveSettings. loadFlg and dataChangeFlg mark code
 * writes so they aren't saved as edits. backgroundWorker2 writes xlsx, CSV or XML, also in
 * command-line batch runs.
 */
using System;
using System.IO;
using System.Xml;
using System.Security;
using System.Security.Cryptography;
using System.Threading;
using System.Reflection;
using System.Text;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using System.Diagnostics.Eventing.Reader;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Linq;

using ClosedXML;
using ClosedXML.Excel;

namespace getEvlog
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Per-user local application data folder plus a fixed subfolder; the trailing backslash
        /// lets settingFile append the file name directly.
        /// </summary>
        public static string localAppFolder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\OsadaSoft\勤務時間取得ツール\";
        /// <summary>
        /// One XML file is both the settings store and the edit store. SaveSettings rewrites its
        /// Setting element, while modifySave, modifyIdPw and the old-event saver in
        /// backgroundWorker1 add Data elements. The name follows the executable, so a renamed copy
        /// of the program reads and writes a separate file.
        /// </summary>
        public static string settingFile = localAppFolder + System.IO.Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".xml";

        /// <summary>
        /// Label of the first combo entry and the marker for reading this machine's log. Other code
        /// compares it with the upper-cased, trimmed combo text; its characters have no letter
        /// case, so ToUpper leaves a match intact. Data elements without attributes belong to this
        /// entry.
        /// </summary>
        private static string localComputer = "ローカル コンピュータ";

        /// <summary>
        /// Grid font size in points. The Ctrl+wheel handler keeps it between 7 and 30, it is saved
        /// as the Font element, and changeFontSize applies it.
        /// </summary>
        public static int dgvFontSize = 9;

        /// <summary>
        /// When set, backgroundWorker1 copies each day's log-derived arrival and departure into the
        /// local Data element. viewModifyData then shows such values from days before the current
        /// log in blue.
        /// </summary>
        public static bool saveOldEventlogFlg = false;
        public static bool LogonPcAddFlg = false;
        /// <summary>
        /// Turns the weekday and holiday background tints on; when false, setCellBackColor paints
        /// every cell white.
        /// </summary>
        public static bool gridBkColorFlg = true;

        /// <summary>
        /// Capacity of kyukeiTime. changeTimeInterval sizes its scratch array at twice this,
        /// leaving room for each break plus a copy shifted by 24 hours.
        /// </summary>
        public const int maxKyukeiTime = 10;
        /// <summary>
        /// Upper bound on export items; both ReadSettings and SaveSettings stop at this many.
        /// </summary>
        public const int maxExcelItem = 20;

        /// <summary>
        /// Configured break windows, filled by ReadSettings from the Time elements. MainForm_Load
        /// first sets all four fields of each slot to -1, and numOfKyukei says how many leading
        /// slots are real.
        /// </summary>
        public static kyukeiStruct[] kyukeiTime = new kyukeiStruct[maxKyukeiTime];
        public static int numOfKyukei;

        /// <summary>
        /// One break window as start and end hour and minute. The hours are kept as read from the
        /// settings; changeTimeInterval and getJitsudoTime add 24 to windows that begin before the
        /// border hour.
        /// </summary>
        public struct kyukeiStruct
	    {
            public int startHour;
            public int startMinute;
            public int endHour;
            public int endMinute;
        }

        /// <summary>
        /// An export field: a name looked up in the template's setting sheet, and the text written
        /// into the cell range that the name maps to.
        /// </summary>
        public struct excelItemStruct
        {
            public string itemName;
            public string value;
        }

        public static excelItemStruct[] excelItem = new excelItemStruct[maxExcelItem];
        public static int numOfExcelItems;
        /// <summary>
        /// Comma-separated CSV header line. backgroundWorker2 writes it verbatim as the first line
        /// and includes a column whenever that column's name occurs in it as a substring. Null is
        /// replaced by a date, arrival and departure header when saving or after a read error.
        /// </summary>
        public static string csvColumn = null;
 
        /// <summary>
        /// One day taken from the event log: the date as yyyy/MM/dd, and arrival and departure as
        /// H:mm. Times of events before the border hour carry an hour of 24 or more, because such
        /// events are filed under the previous day.
        /// </summary>
        public struct kinmuStruct
        {
            public string date;
            public string syukkin;
            public string taikin;
        }

        /// <summary>
        /// Per-day results of the last log read. changeEventLog replaces it with a fresh array of
        /// maxArr entries and backgroundWorker1 fills it. Unused entries keep a null date, which
        /// getEventLogSub skips. getEventLog reads the array again on every month change without
        /// touching the log.
        /// </summary>
        public static kinmuStruct[] kinmu;

        /// <summary>
        /// Connection details for a remote log. The password is copied character by character into
        /// a SecureString when the session is opened, and isSave decides whether modifyIdPw stores
        /// the credentials in the settings file.
        /// </summary>
        public struct remoteComputer
        {
            public string computerName;
            public string domain;
            public string user;
            public string password;
            public bool isSave;
            }

        /// <summary>
        /// Current log source; a null computerName means the local machine. showLoginDialog and
        /// changeEventLog set it, and backgroundWorker1 reads it.
        /// </summary>
        public remoteComputer rmt;

        /// <summary>
        /// Scheduled daily working time. Overtime is worked time minus this, so it goes negative on
        /// short days. It defaults to 8:00 when no settings file exists.
        /// </summary>
        public struct syoteiStruct
        {
            public int hour;
            public int minute;
        }

        /// <summary>
        /// Creation time and event id of one record, buffered by backgroundWorker1 before sorting
        /// and grouping.
        /// </summary>
        private struct evLogStruct
        {
            public DateTime dt;
            public int id;
        }

        public static syoteiStruct syoteiTime = new syoteiStruct();

        /// <summary>
        /// Save dialog filter index last used: 1 for xlsx, 2 for CSV, 3 for XML. These match both
        /// the dialog's filter order and the switch in backgroundWorker2_DoWork.
        /// </summary>
        public static int fIdxBk = 1;

        /// <summary>
        /// Id list used on first run and when the Filter element can't be read; getQuery joins the
        /// entries with or.
        /// </summary>
        public static string defaultEvIds = "1,12,13,42,6005,6006,6008,6009,7001,7002";
        /// <summary>
        /// Result of ClassEncrypt.DecryptString on the stored License info attribute, or null when
        /// there is none or reading it fails. checkLicense and the export notes depend on it.
        /// </summary>
        public static string licenseKey = null;
        /// <summary>
        /// Trimmed value of the Custom element; the value ysad switches the CSV export to a fixed
        /// layout.
        /// </summary>
        public static string customType = "";

        /// <summary>
        /// Rounding step in minutes, default 1. changeTimeInterval divides by it, so it must be
        /// positive. getJitsudoTime also treats an arrival exactly one step after the departure as
        /// zero worked time.
        /// </summary>
        public static int intervalTime;
        /// <summary>
        /// Border hour, default 7. backgroundWorker1 files an event earlier than this hour under
        /// the previous day, with 24 added to the hour, so a night that runs past midnight stays
        /// one working day. Break windows before this hour are shifted the same way.
        /// </summary>
        public static int kyokaijikan;
        /// <summary>
        /// First day of the attendance period, default 1. With 1, a period is a calendar month.
        /// From 2 to 14, a period labelled month M runs from this day of M to the day before it in
        /// M+1. From 15 up, it runs from this day of M-1 to the day before it in M.
        /// </summary>
        public static int kaisibi;
        /// <summary>
        /// EventIdFlg turns the id filter on, and EventIds holds its comma-separated list; both
        /// feed getQuery.
        /// </summary>
        public static bool EventIdFlg;
        public static string EventIds;

        /// <summary>
        /// Set by the reset command so SaveSettings doesn't write the file again while the
        /// application restarts.
        /// </summary>
        private bool settingNotSave = false;
        /// <summary>
        /// True when ReadSettings found no settings file; the first completed log read then opens
        /// the settings dialog once.
        /// </summary>
        private bool firstExec;
        private SaveFileDialog saveFileDialog1;
        /// <summary>
        /// Year and month label of the period on screen, taken from the pickers.
        /// checkLicenseAndOperationLock compares them with the current and previous month.
        /// </summary>
        private int viewYear;
        private int viewMonth;
        /// <summary>
        /// Write position in dataGridYYYYMMDD. getEventLog resets it and each row built by
        /// getEventLogSub takes the next slot, so slot i holds the date of grid row i.
        /// </summary>
        private int yyyymmddIdx;
        /// <summary>
        /// True while code writes to the grid. modifySave then returns at once, and
        /// CellValueChanged skips the red edit marking, so rebuilds, rounding and recalculation
        /// aren't saved back as user edits. Callers save the previous value and restore it rather
        /// than forcing false.
        /// </summary>
        private bool dataChangeFlg;
        /// <summary>
        /// Gate for changeEventLog. MainForm_Load clears it before selecting the first combo entry,
        /// whose SelectedIndexChanged would otherwise start a log read before ReadSettings has run.
        /// It is set again once the settings are in place.
        /// </summary>
        private bool loadXmlFlg;
        /// <summary>
        /// Template workbook path from the Excel element's file attribute. SaveSettings keeps it
        /// only while the file exists, and the xlsx export falls back to the embedded template when
        /// it is missing.
        /// </summary>
        private string excelBaseFile;
        /// <summary>
        /// Log name passed to EventLogQuery; getQuery names the same System path inside the query.
        /// </summary>
        private string eventSection = "System";
        /// <summary>
        /// Capacity for buffered records in backgroundWorker1 and for kinmu entries; reading stops
        /// at this many records.
        /// </summary>
        private int maxArr = 100000;

        private string licenseMsg = "【ライセンス未登録】の状態です。\r\n\r\n勤務時間取得ツールを使用し続ける場合、ライセンス登録が必要となります。\r\n\r\n詳細は [ヘルプ] を参照ください。";

        /// <summary>
        /// Number of months the command line exports, counting back from the given month. A value
        /// above 1 also lets the picker handlers rebuild the grid while loadFlg is still true,
        /// which the batch loop relies on.
        /// </summary>
        public int cmdMonths = 1;

        /// <summary>
        /// Builds the designer controls, then adds handlers the designer doesn't attach. It also
        /// creates the settings folder before ReadSettings or SaveSettings can need it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            // Mono runs finalizers at Environment.Exit, and the combo's host then disposes the combo and throws.
            GC.SuppressFinalize(toolStripComboBoxComputer);

            // Ctrl+wheel zoom of the grid font; see dataGridView1_MouseWheel.
            dataGridView1.MouseWheel += new MouseEventHandler(dataGridView1_MouseWheel);
            // Mono: CellValueChanged comes at each EndEdit, also with nothing changed; a right click starts editing
            // the current cell (its old text would come back over a paste, and a reload hangs); CellContextMenuStripNeeded never comes.
            dataGridView1.CellBeginEdit += (s, e) => beginEditValue = dataGridView1[e.ColumnIndex, e.RowIndex].Value;
            // Before the menu opens, this commits any pending edit and rebuilds the menu state by
            // calling the cell handler directly. That handler never reads its event arguments, so
            // null is passed.
            contextMenuStrip1.Opening += (s, e) =>
            {
                dataGridView1.EndEdit();
                dataGridView1_CellContextMenuStripNeeded(dataGridView1, null);
            };

            // 設定保存先フォルダが無ければ作成
            if (File.Exists(localAppFolder) == false)
            {
                // CreateDirectory does nothing when the folder already exists, so this only has an
                // effect on first run.
                Directory.CreateDirectory(localAppFolder);
            }

            // When Program.isStoreAplFlg is set, checkLicense always succeeds, so the license
            // information item is hidden.
            if (Program.isStoreAplFlg)
            {
                ライセンス情報LToolStripMenuItem.Visible = false;
            }
        }

        /// <summary>
        /// Changes the size by two points per wheel event, whatever the Delta magnitude, then
        /// clamps it. From 29, one notch up gives 31, which is stored as 30. changeFontSize applies
        /// the result to every column at once.
        /// </summary>
        private void dataGridView1_MouseWheel(object sender, MouseEventArgs e)
        {
            // Ctrl キー押下でMouseホイール操作されたらフォントの大きさを変更する。
            if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (e.Delta > 0)
                {
                    dgvFontSize += 2;
                }
                else
                {
                    dgvFontSize -= 2;
                }

                if (dgvFontSize < 7)
                {
                    dgvFontSize = 7;
                }
                else if (dgvFontSize > 30)
                {
                    dgvFontSize = 30;
                }
                changeFontSize();
            }
        }

        private void changeFontSize()
        {
            // One Font object is created and shared by all column styles and the header style.
            Font font_size = new Font("MS UI Gothic", dgvFontSize);

            // 列数分フォント変更を繰り返す。
            for (int i = 0; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.Columns[i].DefaultCellStyle.Font = font_size;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = font_size;
            }

            // Mono neither fits the rows to the font nor draws text in a row too low for it.
            dataGridView1.RowTemplate.Height = Math.Max(21, font_size.Height + 5);
            // Existing rows keep their old height when only RowTemplate changes, so each row is
            // set explicitly.
            foreach (DataGridViewRow row in dataGridView1.Rows)
            {
                row.Height = dataGridView1.RowTemplate.Height;
            }
        }

        // フォームロード
        private bool formLoadFlg = true;
        /// <summary>
        /// Reads the settings, chooses the period to show and starts the first log read. When
        /// command-line arguments are given, it runs the whole export inside this handler and ends
        /// the process without showing the form. The arguments are the file name or debug, then
        /// optionally year and month, then optionally a month count.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e)
        {
            // Kept true for the whole handler. While it is set, dateTimePicker2 skips its year
            // roll-over check and backgroundWorker2_RunWorkerCompleted skips the open-file prompt.
            formLoadFlg = true;

            loadXmlFlg = false;

            DateTime today = System.DateTime.Now;

            try
            {
                // A single argument debug makes the batch branch wait only for the log read;
                // backgroundWorker1 then writes debug.log in the working directory.
                if (Environment.GetCommandLineArgs().Length == 2
                        && Environment.GetCommandLineArgs()[1].ToLower() == "debug")
                    debugMode = true;

                // コンピュータコンボ初期化
                toolStripComboBoxComputer.Items.Add(localComputer);
                // Selecting index 0 raises SelectedIndexChanged, which reaches changeEventLog and
                // returns there because loadXmlFlg is still false.
                toolStripComboBoxComputer.SelectedIndex = 0;
                
                // チェック
                viewYear = System.DateTime.Now.Year;
                viewMonth = System.DateTime.Now.Month;
                // First day of the current month; the batch branch uses it as the default period
                // and for the unlicensed month checks.
                today = new DateTime(viewYear, viewMonth, 1);

                // Marks every break slot unused before ReadSettings fills the real ones;
                // changeTimeInterval stops scanning at a start hour of -1.
                for (int i = 0; i < maxKyukeiTime; i++)
                {
                    kyukeiTime[i].startHour = -1;
                    kyukeiTime[i].startMinute = -1;
                    kyukeiTime[i].endHour = -1;
                    kyukeiTime[i].endMinute = -1;
                }

                rmt.computerName = null;
                // Must run before the period logic below, which needs kaisibi, and before
                // changeEventLog, which needs the border hour and the filter.
                ReadSettings();

                // Moves to the period that contains today. With a start day below 15, the label is
                // the month the period starts in: start day 10 on day 5 means the period began on
                // the 10th of last month, so the label goes back one. With 15 or more, the label
                // is the month it ends in: start day 20 on day 25 gives next month. Start day 1
                // never changes the month.
                if (kaisibi < 15)
                {
                    if (kaisibi > System.DateTime.Now.Day)
                    {
                        viewMonth -= 1;
                    }
                }
                else
                {
                    if (kaisibi <= System.DateTime.Now.Day)
                    {
                        viewMonth += 1;
                    }
                }
                
                // Wraps the month into the range 1 to 12, carrying into the year; month 13 becomes
                // month 1 of the next year and month 0 becomes month 12 of the year before.
                if (viewMonth > 12)
                {
                    viewYear += 1;
                    viewMonth -= 12;
                }
                else if (viewMonth < 1)
                {
                    viewYear -= 1;
                    viewMonth += 12;
                }

                DateTime today2 = new DateTime(viewYear, viewMonth, 1);
                
                // These assignments raise ValueChanged, but both handlers return while loadFlg is
                // true and cmdMonths is 1.
                dateTimePicker1.Value = today2;
                // The custom formats show only the year in the first picker and only the month in
                // the second. dateTimePicker2_ValueChanged carries a month wrap into the year
                // picker.
                dateTimePicker1.Format = DateTimePickerFormat.Custom;
                dateTimePicker1.CustomFormat = "yyyy年";
                dateTimePicker2.Value = today2;
                dateTimePicker2.Format = DateTimePickerFormat.Custom;
                dateTimePicker2.CustomFormat = "M月度";
            }
            catch (Exception loaderr)
            {
                // An error here is reported and loading continues with whatever state was reached.
                MessageBox.Show("フォーム読み込み処理で失敗しました。\n\n" + loaderr.Message + "\n" + loaderr.StackTrace,
                     ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Settings are in place now, so the first log read may start; it runs on
            // backgroundWorker1 while this handler continues.
            loadXmlFlg = true;
            changeEventLog(toolStripComboBoxComputer.Text);

            // 保存ダイアログの初期化
            saveFileDialog1 = new SaveFileDialog();

            // 実行時引数数チェック
            switch (Environment.GetCommandLineArgs().Length)
            {
                // One argument is the program path alone, meaning interactive use. Two, four or
                // five arguments start a batch export; three, or more than five, are rejected.
                case 1:
                    break;
                case 5:
                case 4:
                case 2:
                    // Shows the expiry warning or, at random, the trial notice before the batch
                    // runs.
                    licenseCheckAndShowDialog();

                    int prmYear = 0;
                    int prmMonth = 0;
                    if (Environment.GetCommandLineArgs().Length == 2)
                    {
                        // With only a file name, the batch exports the current calendar month, not
                        // the period chosen above.
                        prmYear = today.Year;
                        prmMonth = today.Month;
                    }
                    else if (Environment.GetCommandLineArgs().Length == 4 || Environment.GetCommandLineArgs().Length == 5)
                    {
                        try
                        {
                            // Non-numeric text makes Convert throw FormatException, which shares
                            // the handler with the range check below.
                            prmYear = Convert.ToInt32(Environment.GetCommandLineArgs()[2]);
                            prmMonth = Convert.ToInt32(Environment.GetCommandLineArgs()[3]);
                            // 範囲チェック
                            if (prmYear < 2000 || prmYear > 3000 || prmMonth < 1 || prmMonth > 12)
                            {
                                // Thrown deliberately so that out-of-range values take the same
                                // path as unparsable ones. Years outside 2000 to 3000 or months
                                // outside 1 to 12 end the process after the message.
                                throw (new FormatException());
                            }
                        }
                        catch (FormatException)
                        {
                            MessageBox.Show("コマンドラインに指定した引数(年/月)の値に誤りがあります。\n\n" +
                                            "詳細はヘルプを参照してください。", ProductName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Environment.Exit(0);
                        }
                        try
                        {
                            // The month count is optional and stays at 1 with four arguments;
                            // values from 1 to 36 are accepted.
                            if (Environment.GetCommandLineArgs().Length == 5)
                            {
                                cmdMonths = Convert.ToInt32(Environment.GetCommandLineArgs()[4]);
                            }

                            // 範囲チェック
                            if (cmdMonths < 1 || cmdMonths > 36)
                            {
                                throw (new FormatException());
                            }
                        }
                        catch (FormatException)
                        {
                            MessageBox.Show("コマンドラインに指定した引数(期間)の値に誤りがあります。\n\n" +
                                            "詳細はヘルプを参照してください。", ProductName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Environment.Exit(0);
                        }
                    }

                    // ライセンスチェック
                    if (checkLicense() == false)
                    {
                        // ライセンス未登録

                        // 今月の年月月を取得する。
                        int y = today.Year;
                        int m = today.Month;

                        // 先月の年月月を計算する。
                        int ymae = y;
                        // Month 1 has month 12 of the year before as its previous month.
                        int mmae = m - 1;
                        if (mmae == 0)
                        {
                            ymae--;
                            mmae = 12;
                        }
                        
                        // Without a license, the batch may only cover the current or previous
                        // month. Starting from the current month, a count of up to 2 is allowed,
                        // since counting back reaches the previous month. Starting from the
                        // previous month, only 1 is allowed, and any other start month ends the
                        // process.
                        if (prmYear == today.Year && prmMonth == today.Month)
                        {
                            if (Environment.GetCommandLineArgs().Length == 5 && cmdMonths > 2)
                            {
                                MessageBox.Show("コマンドラインに指定した引数(期間)の値に誤りがあります。\n\n" +
                                                "ライセンス未登録の場合、指定できる年月、期間は今月、または先月のみです。\n\n" +
                                                "詳細はヘルプを参照してください。", ProductName,
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Environment.Exit(0);
                            }
                        }
                        else if (prmYear == ymae && prmMonth == mmae)
                        {
                            if (Environment.GetCommandLineArgs().Length == 5 && cmdMonths > 1)
                            {
                                MessageBox.Show("コマンドラインに指定した引数(期間)の値に誤りがあります。\n\n" +
                                                "ライセンス未登録の場合、指定できる年月、期間は今月、または先月のみです。\n\n" +
                                                "詳細はヘルプを参照してください。", ProductName,
                                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                Environment.Exit(0);
                            }
                        }
                        else
                        {
                            MessageBox.Show("コマンドラインに指定した引数(年、月)の値に誤りがあります。\n\n" +
                                            "ライセンス未登録の場合、指定できる年月は今月、または先月のみです。\n\n" +
                                            "詳細はヘルプを参照してください。", ProductName,
                                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Environment.Exit(0);
                        }
                    }

                    try
                    {
                        // In debug mode only the first log read is awaited, and no export file is
                        // written.
                        if (debugMode)
                        {
                            while (backgroundWorker1.IsBusy)
                            {
                                Application.DoEvents();
                            }
                        }
                        else
                        {
                            // ファイル名取得
                            string prmFileName = Environment.GetCommandLineArgs()[1];
                            // A path whose directory part doesn't exist, such as a bare file name,
                            // is taken relative to the current directory.
                            if (System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(prmFileName)) == false)
                            {
                                // ディレクトリが不正な場合は
                                // 今のディレクトリのファイルだと判断する
                                prmFileName = Directory.GetCurrentDirectory() + "\\" + prmFileName;
                            }
                            saveFileDialog1.FileName = prmFileName;
                            // 拡張子取得
                            string keisiki = System.IO.Path.GetExtension(saveFileDialog1.FileName).ToUpper();
                            switch (keisiki)
                            {
                                case ".XLSX":
                                    // Rejects a month count for xlsx output, because each month's
                                    // SaveAs would replace the workbook written before it.
                                    if (Environment.GetCommandLineArgs().Length == 5)
                                    {
                                        MessageBox.Show("コマンドラインに指定した引数に誤りがあります。\n" +
                                                        "Excelファイルの場合、monthsパラメータを指定できません。\n\n" +
                                                        "詳細はヘルプを参照してください。", ProductName,
                                                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        Environment.Exit(0);
                                    }

                                    saveFileDialog1.FilterIndex = 1;
                                    break;
                                case ".CSV":
                                    saveFileDialog1.FilterIndex = 2;
                                    break;
                                case ".XML":
                                    saveFileDialog1.FilterIndex = 3;
                                    break;
                                default:
                                    saveFileDialog1.FilterIndex = 2;
                                    break;
                            }
                            // 対象ファイルが存在していても削除
                            try
                            {
                                // CSV is written in append mode, so an old file is removed once
                                // here and each month of the loop then adds its own block, header
                                // included.
                                if (File.Exists(saveFileDialog1.FileName))
                                    File.Delete(saveFileDialog1.FileName);
                            }
                            catch { }

                            // 期間の分だけ繰り返す
                            for (int i = cmdMonths; i > 0; i--)
                            {
                                // With cmdMonths above 1, these assignments run the picker
                                // handlers, which rebuild the grid. With a count of 1 the handlers
                                // stay gated by loadFlg, so the rebuild is called directly below.
                                DateTime viewDate = new DateTime(prmYear, prmMonth, 1);
                                dateTimePicker1.Value = viewDate;
                                dateTimePicker2.Value = viewDate;
                                if (cmdMonths == 1)
                                {
                                    getEventLog();
                                    getWorkingTime();
                                }

                                // Pumping messages lets the first log read finish and its
                                // RunWorkerCompleted run, which rebuilds the grid again from the
                                // pickers' current month before anything is saved.
                                while (backgroundWorker1.IsBusy)
                                {
                                    Application.DoEvents();
                                }
                                
                                // 保存ＢＧ処理を非同期に実行
                                backgroundWorker2.RunWorkerAsync(saveFileDialog1);
                                // すぐには動かないのでウェイトを入れる
                                while (backgroundWorker2.IsBusy)
                                {
                                    // Waits for the save started just above, which gets the dialog
                                    // object only to carry FileName and FilterIndex and never
                                    // displays it. formLoadFlg is still true, so no open-file
                                    // prompt appears.
                                    Application.DoEvents();
                                }

                                // Steps back one month for the next round: starting at month 2
                                // with a count of 3 exports months 2, 1 and 12 of the year before.
                                prmMonth -= 1;
                                if (prmMonth < 1)
                                {
                                    prmYear -= 1;
                                    prmMonth = 12;
                                }
                            }
                        }
                        // フォーム内のデータ読み込み終了を通知する。
                        loadFlg = false;
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show(ProductName + "の処理に失敗しました。\n\n" + exp.Message + "\n" + exp.StackTrace,
                                        ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    // Ends the process after any batch run, whether or not it succeeded.
                    Environment.Exit(0);
                    break;
                default:
                    // Three arguments, or more than five, end the process here.
                    MessageBox.Show("コマンドラインに指定した引数の数が誤っています。\n\n" +
                                    "詳細はヘルプを参照してください。", ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Environment.Exit(0);
                    break;
            }
            
            dataGridView1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            // Applies the font size read by ReadSettings.
            changeFontSize();

            // From here on, month changes made with the pickers count as user actions for the year
            // roll-over and the save prompt.
            formLoadFlg = false;
        }

        // フォーム終了
        private void MainForm_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            // Asks the log read to stop; the worker checks the request after each record.
            if (backgroundWorker1.IsBusy)
            {
                backgroundWorker1.CancelAsync();
            }

            // Settings are saved only once a log read has completed in interactive mode, since
            // loadFlg stays true until then. Closing during the first read leaves the file as it
            // was.
            if (loadFlg == false)
            {
                SaveSettings();
            }
        }

        // 「コピー」メニュー
        private void CopyCToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Puts the selected cells on the clipboard as returned by GetClipboardContent; the
            // MouseDown handler disables the menu when the grid has no rows.
            Clipboard.SetDataObject(dataGridView1.GetClipboardContent());
        }

        // 「貼り付け」メニュー
        private void 貼り付けVToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Writes the whole clipboard text into every selected writable cell; multi-line text
            // isn't split across rows. Each assignment raises CellValueChanged, so time cells are
            // validated and saved as edits one by one.
            if (dataGridView1.CurrentCell == null)
            {
                // カレントにセル無しの場合は抜ける
                return;
            }

            // クリップ内のデータで文字列のみ可
            string editStr = Clipboard.GetText();
            // Only text is pasted; a clipboard that is empty or holds no text does nothing.
            if (string.IsNullOrEmpty(editStr))
            {
                return;
            }

            // カレントセル以下にデータ貼り付け
            for( int i = 0 ; i < dataGridView1.SelectedCells.Count ; i++)
            {
                if (dataGridView1.SelectedCells[i].ReadOnly == false)
                {
                    dataGridView1.SelectedCells[i].Value = editStr;
                }

            }
        }

        // DataGridView セルデータ編集
        private object beginEditValue;
        /// <summary>
        /// Reacts to both user edits and code writes, and tells them apart by loadFlg and
        /// dataChangeFlg.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Skips a commit that leaves the edited cell at the value captured in CellBeginEdit.
            // Column 0 is excluded from the check because its checkbox is committed at once by
            // CurrentCellDirtyStateChanged and must always count.
            if (e.ColumnIndex > 0 && dataGridView1.IsCurrentCellInEditMode && dataGridView1.CurrentCellAddress == new Point(e.ColumnIndex, e.RowIndex)
                    && Equals(dataGridView1[e.ColumnIndex, e.RowIndex].Value, beginEditValue))
            {
                return;
            }
            // During a log read or a batch run nothing is marked or saved.
            if (loadFlg == false)
            {
                // 時刻編集は3～6列目
                if (e.ColumnIndex == 3
                        || e.ColumnIndex == 4
                        || e.ColumnIndex == 5
                        || e.ColumnIndex == 6)
                {
                    // A user change to arrival, departure, worked or overtime is painted red on
                    // pink. The red text colour is also the marker getWorkingTimeSub uses to keep
                    // a hand-entered worked or overtime value instead of recomputing it. Totals
                    // are recalculated with dataChangeFlg set, so the recalculation's own writes
                    // are neither marked nor saved.
                    if (dataChangeFlg == false)
                    {
                        bool wasDataChangeFlg = dataChangeFlg;
                        dataChangeFlg = true;

                        dataGridView1[e.ColumnIndex, e.RowIndex].Style.ForeColor = System.Drawing.Color.Red;
                        dataGridView1[e.ColumnIndex, e.RowIndex].Style.BackColor = Color.FromArgb(255, 192, 192);

                        getWorkingTime();
                        dataChangeFlg = wasDataChangeFlg;
                    }
                }

                // 編集データを保存しておく。
                if (e.ColumnIndex != 1 && e.ColumnIndex != 2)
                {
                    // 日付と曜日列編集以外
                    modifySave(e.ColumnIndex, e.RowIndex);
                }
                // Columns 1 and 2 hold read-only date and weekday text and are never saved; other
                // columns went to modifySave just above, which does nothing while dataChangeFlg is
                // set. A holiday change also repaints the row and recalculates, because on a
                // holiday all worked time counts as overtime.
                if (e.ColumnIndex == 0)
                {
                    // 休日に変更があった場合は背景をかえる
                    if (gridBkColorFlg)
                    {
                        setCellBackColor(e.RowIndex, Convert.ToBoolean(dataGridView1[e.ColumnIndex, e.RowIndex].Value));
                    }

                    // 休日に変更があった場合は実働算出
                    bool wasDataChangeFlg = dataChangeFlg;
                    dataChangeFlg = true;
                    getWorkingTime();
                    dataChangeFlg = wasDataChangeFlg;
                }
            }
        }

        // DataGridView キー押下データ編集反映処理
        // エンターキー押下時などにセルの値が確定するように実装している。
        private void dataGridView1_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits a checkbox click at once, so CellValueChanged fires on the click rather than
            // when the cell is left.
            if (dataGridView1.CurrentCellAddress.X == 0 && dataGridView1.IsCurrentCellDirty)
            {
                dataGridView1.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        // DataGridView キー押下
        private void dataGridView1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Delete blanks only the arrival and departure cells in the selection. Each blank goes
            // through CellValueChanged and is saved as an empty edit, so the log value stays
            // hidden after a reload. Escape asks the log read to stop, and F5 reads the log again.
            switch (e.KeyCode)
            {
                case Keys.Delete:
                    for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
                    {
                        int idx = dataGridView1.SelectedCells[i].ColumnIndex;
                        if (idx == 3
                                || idx == 4)
                        {
                            // 削除ボタン押下で時刻編集データを削除（クリア）
                            dataGridView1[idx, dataGridView1.SelectedCells[i].RowIndex].Value = "";
                        }
                    }
                    break;

                case Keys.Escape:
                    // ESC
                    backgroundWorker1.CancelAsync();
                    break;

                case Keys.F5:
                    changeEventLog(toolStripComboBoxComputer.Text);
                    break;
            }
        }

        // ソート
        private void dataGridView1_Sorted(object sender, System.EventArgs e)
        {
            // Reapplies the weekday tints after a sort.
            setCellBackColor();
        }

        // 「mm月dd日の編集データを削除」メニュー
        private void dd日の編集データを削除DToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Removes the stored edits for every row that has a selected cell, then rebuilds the
            // grid so the log values come back. Rows map to dates through dataGridYYYYMMDD, and 31
            // flags cover the longest period.
            XmlDocument xmldoc = new XmlDocument();
            if (File.Exists(settingFile) == false)
            {
                MessageBox.Show("編集データがありません", Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            xmldoc.Load(settingFile);
            XmlNodeList xnodelist = xmldoc.GetElementsByTagName("Data");
            if (xnodelist.Count == 0)
            {
                MessageBox.Show("編集データがありません", Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            XmlNode xnode = xnodelist[0];
            bool[] deleteData = new bool[31];
            for (int i = 0; i < 31; i++)
            {
                deleteData[i] = false;
            }
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                deleteData[dataGridView1.SelectedCells[i].RowIndex] = true;
            }
            bool deleteFlg = false;
            for (int i = 0; i < 31; i++)
            {
                if (deleteData[i])
                {
                    if (deleteXmlDataItem(ref xmldoc, dataGridYYYYMMDD[i]))
                    {
                        deleteFlg = true;
                    }
                }
            }

            if (!deleteFlg)
            {
                MessageBox.Show("編集データがありません", Application.ProductName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The file is saved even when nothing was removed.
            xmldoc.Save(settingFile);

            // Rebuilds from kinmu and the remaining edits with dataChangeFlg set, so the rebuild's
            // writes aren't saved back; rounding and recalculation then run on the rebuilt rows.
            dataChangeFlg = true;
            getEventLog();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                changeTimeInterval(3, i);
                changeTimeInterval(4, i);
            }
            getWorkingTime();
            dataChangeFlg = false;
        }

        // 編集データ削除
        private bool deleteXmlDataItem(ref XmlDocument xmldoc, DateTime yyyymmdd)
        {
            // GetElementsByTagName searches the whole document, so the first Year with a matching
            // value is used, whichever Data element, and so whichever computer, holds it. The
            // method returns false when no such Year or no matching Month exists.
            int yyyy = yyyymmdd.Year;
            int mm = yyyymmdd.Month;
            int dd = yyyymmdd.Day;

            XmlNodeList xnodelist = xmldoc.GetElementsByTagName("Year");
            XmlNode xnode = null;

            if (xnodelist.Count == 0)
            {
                // 編集データがない
                return false;
            }
            else
            {
                bool flg = false;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    xnode = xnodelist[i];
                    for (int j = 0; j < xnode.Attributes.Count; j++)
                    {
                        if (xnode.Attributes[j].Name.Equals("value") && xnode.Attributes[j].Value.Equals(yyyy.ToString()))
                        {
                            flg = true;
                            break;
                        }
                    }
                    if (flg)
                    {
                        break;
                    }
                }
                if (!flg)
                {
                    // 編集データがない
                    return false;
                }
            }

            bool flg1 = false;
            XmlNode xnodeMonth = null;
            for (int i = 0; i < xnode.ChildNodes.Count; i++)
            {
                xnodeMonth = xnode.ChildNodes[i];
                if (xnodeMonth.Attributes["value"].Value.Equals(mm.ToString()))
                {
                    flg1 = true;
                    break;
                }
                if (flg1)
                {
                    break;
                }
            }
            if (!flg1)
            {
                // 編集データがない
                return false;
            }


            XmlNode xnodeDay = null;
            // Scans the days from the end and removes the first one whose value matches.
            for (int i = xnodeMonth.ChildNodes.Count - 1; i >= 0; i--)
            {
                xnodeDay = xnodeMonth.ChildNodes[i];
                if (xnodeDay.Attributes["value"].Value.Equals(dd.ToString()))
                {
                    xnodeMonth.RemoveChild(xnodeDay);
                    break;
                }
            }
            return true;
        }

        // 年月選択
        private bool loadFlg = true;
        /// <summary>
        /// Rebuilds the grid for the year in the year picker and the month in the month picker. It
        /// runs only once loading is over, or when a multi-month batch is driving the pickers.
        /// </summary>
        private void dateTimePicker1_ValueChanged(object sender, EventArgs e)
        {
            if (loadFlg == false || cmdMonths > 1)
            {
                dataChangeFlg = true;

                viewYear = dateTimePicker1.Value.Year;
                viewMonth = dateTimePicker2.Value.Month;
                DateTime dateTime = new DateTime(viewYear, viewMonth, 1);
                // Normalises the picker to the first of the month; if that differs from its
                // current value, this handler runs once more before continuing.
                dateTimePicker1.Value = dateTime;

                getEventLog();
                getWorkingTime();
                dataChangeFlg = false;

                // ライセンス未登録＆操作制限機能
                checkLicenseAndOperationLock();
            }
        }

        /// <summary>
        /// Days per month for a non-leap year; getNumOfDays supplies 29 for February in leap years.
        /// </summary>
        private int[] maxDay = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
        /// <summary>
        /// Indexed by DayOfWeek, whose Sunday is 0. setCellBackColor and the holiday default
        /// compare against these exact strings.
        /// </summary>
        private string[] dayOfWeekArr = { "日", "月", "火", "水", "木", "金", "土" };
        /// <summary>
        /// Date of each grid row, written in row order by getEventLogSub; 31 slots cover the
        /// longest period.
        /// </summary>
        private DateTime[] dataGridYYYYMMDD =  new DateTime[31];
        /// <summary>
        /// Month shown by the month picker at the last rebuild, so dateTimePicker2_ValueChanged can
        /// tell a spin from 1 to 12, or from 12 to 1, apart from a direct choice.
        /// </summary>
        private int histMonth;

        // 月度選択
        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {
            if (loadFlg == false || cmdMonths > 1)
            {
                dataChangeFlg = true;

                viewYear = dateTimePicker1.Value.Year;
                viewMonth = dateTimePicker2.Value.Month;
                DateTime dateTime;

                // A spin from month 1 down to 12 moves the year picker back a year, and a spin
                // from 12 up to 1 moves it forward; the year picker's own handler then rebuilds.
                // While formLoadFlg is set, the batch loop sets both pickers itself, so no
                // roll-over is applied.
                if (viewMonth == 12 && histMonth == 1 && !formLoadFlg)
                {
                    dateTime = new DateTime(viewYear - 1, 12, 1);
                    dateTimePicker1.Value = dateTime;
                }
                else if (viewMonth == 1 && histMonth == 12 && !formLoadFlg)
                {
                    dateTime = new DateTime(viewYear + 1, 1, 1);
                    dateTimePicker1.Value = dateTime;
                }
                else
                {
                    // Any other change only rebuilds for the chosen month within the current year.
                    dateTime = new DateTime(viewYear, viewMonth, 1);
                    dateTimePicker2.Value = dateTime;
                    dataChangeFlg = true;
                    getEventLog();
                    getWorkingTime();
                }
                dataChangeFlg = false;

                // ライセンス未登録＆操作制限機能
                checkLicenseAndOperationLock();
            }
        }

        // ライセンスチェック、操作チェック
        private void checkLicenseAndOperationLock()
        {
            // Without a license, only the current and previous months stay usable. For other
            // months, export, computer choice, remote login and the grid are disabled and the
            // totals are hidden. For month 1, the previous month is month 12 of the year before.
            if (checkLicense() == false)
            {
                // ライセンス未登録、操作を制限する。（今月、先月のみ操作可能）

                // 今月の年月月を取得する。
                DateTime nowDateTime = System.DateTime.Now;
                int ky = nowDateTime.Year;
                int km = nowDateTime.Month;

                // 先月の年月月を計算する。
                int sy = ky;
                int sm = km - 1;
                if (sm == 0)
                {
                    sy--;
                    sm = 12;
                }

                // 今月、または先月は操作可にする
                bool operationEnabled = false;
                if ((viewYear == ky && viewMonth == km) ||
                    (viewYear == sy && viewMonth == sm))
                {
                    operationEnabled = true;
                    // Clears any earlier restriction notice once an allowed month is shown.
                    toolStripStatusLabelMessage.Text = null;
                }

                toolStripButtonExport.Enabled = operationEnabled;
                toolStripComboBoxComputer.Enabled = operationEnabled;
                toolStripButtonComputer.Enabled = operationEnabled;
                dataGridView1.Enabled = operationEnabled;

                toolStripStatusLabelTotal.Visible = operationEnabled;
                toolStripStatusLabelJitudo.Visible = operationEnabled;
                toolStripStatusLabelZangyo.Visible = operationEnabled;

                if (operationEnabled == false)
                {
                    // Mono's up-down buttons repeat until their MouseUp, which the message box would take.
                    while (Control.MouseButtons != MouseButtons.None)
                    {
                        Application.DoEvents();
                    }
                    MessageBox.Show("ライセンス未登録のため、機能制限中です。\n\n機能制限解除するためには、ライセンス登録を行ってください。",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    toolStripStatusLabelMessage.Text = "※ライセンス登録が必要です。";
                }
            }
        }

        // 月末日取得
        private int getNumOfDays(int iYear, int iMonth)
        {
            //2月の日数計算
            if (iMonth == 2)
            {
                // Gregorian leap rule: a year divisible by 4 is a leap year unless it is divisible
                // by 100 but not by 400, so a century year not divisible by 400 gives 28.
                if (iYear % 4 == 0)
                {
                    if ((iYear % 100 == 0) && (iYear % 400 != 0))
                    {
                        return 28;
                    }
                    else
                    {
                        return 29;
                    }
                }
                else
                {
                    return 28;
                }
            }
            // Other months come from maxDay; iMonth must be 1 to 12.
            return maxDay[iMonth - 1];
        }

        // 任意の月のイベントビューア取得処理
        public void getEventLog()
        {
            // Rebuilds every row of the bound table from kinmu for the period set in the pickers,
            // then overlays saved edits and rounds times. It also sets yearS, monthS, yearE and
            // monthE, which getWorkingTime and the exports read, so it must run before them.
            dataSet1.Clear();
            // Start day 1 gives a single calendar month. From 2 to 14 the period runs into the
            // following month: start day 10 with month 5 gives days 10 to 31 of month 5 and 1 to 9
            // of month 6. From 15 up it starts in the previous month, so start day 21 with month 5
            // gives 21 to 30 of month 4 and 1 to 20 of month 5.
            if (kaisibi < 15)
            {
                // 開始日が15日未満の場合
                yearS = dateTimePicker1.Value.Year;
                yearE = dateTimePicker1.Value.Year;
                monthS = dateTimePicker2.Value.Month;
                monthE = dateTimePicker2.Value.Month;
                if (kaisibi >= 2)
                {
                    // 翌月表示
                    monthE++;
                    if (monthE > 12)
                    {
                        monthE = 1;
                        yearE++;
                    }
                }
            }
            else
            {
                // 開始日15日以降　or 開始日指定なしの場合
                yearS = dateTimePicker1.Value.Year;
                yearE = dateTimePicker1.Value.Year;
                monthS = dateTimePicker2.Value.Month;
                monthE = dateTimePicker2.Value.Month;
                if (kaisibi >= 2)
                {
                    // 前月表示
                    monthS--;
                    if (monthS < 1)
                    {
                        monthS = 12;
                        yearS--;
                    }
                }
            }
            
            // Days of the start month. The first pass adds rows from the start day to this day and
            // the second from 1 to the day before the start day. For start days that fall within
            // the start month, the two passes together add exactly this many rows.
            int numOfDays = getNumOfDays(yearS, monthS);

            yyyymmddIdx = 0;
            getEventLogSub(yearS, monthS, kaisibi, numOfDays);
            if (kaisibi > 1)
            {
                getEventLogSub(yearE, monthE, 1, kaisibi - 1);
            }
            // Remembered for the month picker's roll-over check.
            histMonth = dateTimePicker2.Value.Month;
            // The base tints go first so that viewModifyData's pink on edited cells isn't painted
            // over. Rounding comes last, so edited times are rounded too.
            setCellBackColor();
            modifyLoad();
            for (int i = 0; i < dataGridView1.RowCount; i++)
            {
                changeTimeInterval(3, i);
                changeTimeInterval(4, i);
            }
        }
        /// <summary>
        /// Appends one row per day from startDay to endDay of the given month. Arrival and
        /// departure come from the kinmu entry with the same date, and both stay blank when there
        /// is none.
        /// </summary>
        private void getEventLogSub(int year, int month, int startDay, int endDay)
        {
            DataRow newRow;

            for (int i = startDay; i <= endDay; i++)
            {
                DateTime currDate = new DateTime(year, month, i);

                // The slot index equals the row index, which modifySave, getWorkingTime and the
                // delete command rely on.
                dataGridYYYYMMDD[yyyymmddIdx++] = currDate;

                // データセットに日付を設定
                newRow = dataSet1.Tables["勤務時間"].NewRow();
                // The format 00/ pads the month and appends the slash, so month 5, day 7 gives
                // 05/07, the same text as characters 5 to 9 of a kinmu date.
                newRow["日"] = currDate.Month.ToString("00/") + currDate.Day.ToString("00");
                newRow["曜日"] = dayOfWeekArr[(Int32)currDate.DayOfWeek];
                // Saturdays and Sundays default to holidays; a saved holiday attribute can
                // override this in viewModifyData.
                if ((dayOfWeekArr[(Int32)currDate.DayOfWeek] == "日")
                        || (dayOfWeekArr[(Int32)currDate.DayOfWeek] == "土"))
                {
                    newRow["休日"] = true;
                }
                else
                {
                    newRow["休日"] = false;
                }

                // 値を設定
                for (int j = 0; j < maxArr; j++)
                {
                    // Walks all maxArr entries. Empty entries are skipped, a mismatch resets the
                    // times to blank, and the first matching date fills them and stops the walk.
                    if (kinmu[j].date != null)
                    {
                        // 年月チェック
                        if (Convert.ToInt32(kinmu[j].date.Substring(0, 4)) != currDate.Year)
                        {
                            newRow["出勤時間"] = "";
                            newRow["退勤時間"] = "";
                            continue;
                        }
                        // Only month and day are compared here; the year was checked just above.
                        if (newRow["日"].ToString() == kinmu[j].date.Substring(5, 5))
                        {
                            if (kinmu[j].syukkin == null)
                            {
                                newRow["出勤時間"] = "";
                            }
                            else
                            {
                                newRow["出勤時間"] = kinmu[j].syukkin;
                            }

                            if (kinmu[j].taikin == null)
                            {
                                newRow["退勤時間"] = "";
                                break;
                            }
                            // 退勤時間が24時を超えていた場合
                            if (getHour(kinmu[j].taikin) >= 24)
                            {
                                // A departure filed past midnight is shown on a 24-hour clock, so
                                // 26:15 becomes 2:15. The kinmu entry itself is rewritten, so
                                // later rebuilds see the folded value.
                                kinmu[j].taikin = (getHour(kinmu[j].taikin) - 24).ToString() + ":" +
                                                    getMinuteStr(kinmu[j].taikin);
                            }
                            newRow["退勤時間"] = kinmu[j].taikin;
                            break;
                        }
                        else
                        {
                            newRow["出勤時間"] = "";
                            newRow["退勤時間"] = "";
                        }
                    }
                }
                // 行を追加する
                dataSet1.Tables["勤務時間"].Rows.Add(newRow);
            }
        }
        
        // 休憩時間含む時刻を丸め込み処理
        private void changeTimeInterval(int x, int y)
        {
            // 休憩時間が0:00またぎの場合考慮
            kyukeiStruct[] tmpKyukeiTime = new kyukeiStruct[maxKyukeiTime * 2];
            // Scratch copy of the breaks. Every break that starts before the border hour is
            // appended a second time with 24 added to both hours, so a time written past midnight,
            // such as 25:10, still falls inside a break set as 1:00 to 2:00.
            Array.Copy(kyukeiTime, tmpKyukeiTime, numOfKyukei);
            int cnt = 0;
            for (int i = 0; i < numOfKyukei; i++)
            {
                if (tmpKyukeiTime[i].startHour < kyokaijikan)
                {
                    tmpKyukeiTime[numOfKyukei + cnt].startHour = kyukeiTime[i].startHour + 24;
                    tmpKyukeiTime[numOfKyukei + cnt].startMinute = kyukeiTime[i].startMinute;
                    tmpKyukeiTime[numOfKyukei + cnt].endHour = kyukeiTime[i].endHour + 24;
                    tmpKyukeiTime[numOfKyukei + cnt].endMinute = kyukeiTime[i].endMinute;
                    cnt++;
                }
            }

            // Blank cells are left alone; getWorkingTimeSub treats them as no attendance.
            string str = dataGridView1[x, y].Value.ToString();
            if (str == "")
            {
                return;
            }

            // Minutes since midnight of the cell's time.
            int jikan = getHour(str) * 60 + getMinute(str);
            int targetT;
            bool kyukeiCalc = false;
            for (int i = 0; i < numOfKyukei + cnt; i++)
            {
                int st = tmpKyukeiTime[i].startHour * 60 + tmpKyukeiTime[i].startMinute;
                int en = tmpKyukeiTime[i].endHour * 60 + tmpKyukeiTime[i].endMinute;

                // A time strictly inside a break is moved out of it: an arrival goes to the
                // break's end and a departure to its start. With a 15-minute step and a 12:00 to
                // 13:00 break, arriving at 12:20 gives 13:00 and leaving at 12:20 gives 12:00.
                if (st < jikan && en > jikan)
                {
                    // 休憩時間変更時は、開始、終了を逆に判定する
                    switch (x)
                    {
                        case 3:
                            jikan = en;
                            // When the break ends off the step grid, one step is added so the
                            // truncation below rounds the arrival up past the break end. A break
                            // ending at 12:50 with a 15-minute step gives 770 plus 15, truncated
                            // to 780, or 13:00.
                            if (tmpKyukeiTime[i].endMinute % intervalTime > 0)
                            {
                                jikan += intervalTime;
                            }
                            break;

                        case 4:
                            jikan = st;
                            break;
                    }
                    kyukeiCalc = true;
                }
                if (kyukeiCalc)
                {
                    break;
                }
            }
            // Outside breaks, an arrival is rounded up and a departure rounded down to the step.
            // With 15 minutes, 8:52 plus 14 is 546 minutes, truncated to 540, or 9:00, while 17:38
            // becomes 17:30.
            if (!kyukeiCalc && x == 3)
            {
                jikan += (intervalTime - 1);
            }
            jikan = jikan / intervalTime * intervalTime;
            // A departure that lands exactly on the end of a break is moved back to that break's
            // start. Leaving at 13:05 with a 15-minute step and a 12:00 to 13:00 break shows
            // 12:00.
            if (x == 4)
            {
                for (int i = 0; i < numOfKyukei + cnt; i++)
                {
                    targetT = tmpKyukeiTime[i].endHour * 60 + tmpKyukeiTime[i].endMinute;

                    if (targetT == jikan)
                    {
                        jikan = tmpKyukeiTime[i].startHour * 60 + tmpKyukeiTime[i].startMinute;
                        break;
                    }
                }
            }

            // 丸め込みをしても編集扱いにしない
            bool datachanged = dataChangeFlg;
            // The rounded value is a code write, so modifySave ignores it and the cell isn't
            // marked as edited.
            dataChangeFlg = true;

            // 時刻分を算出
            string strDt = (jikan / 60).ToString("0") + ":" + (jikan % 60).ToString("00");

            // Written as H:mm, with hours past 23 kept as they are.
            dataGridView1[x, y].Value = strDt;

            // An arrival that rounds exactly onto a break's start becomes that break's end: 11:52
            // with a 15-minute step and a 12:00 to 13:00 break is shown as 13:00. The scan stops
            // at the first unused slot.
            for (int i = 0; i < numOfKyukei + cnt; i++)
            {
                if (tmpKyukeiTime[i].startHour == -1)
                {
                    break;
                }
                if (string.Format("{0}:{1:00}", tmpKyukeiTime[i].startHour, 
                                tmpKyukeiTime[i].startMinute) == dataGridView1[x, y].Value.ToString())
                {
                    if (x == 3)
                    {
                        dataGridView1[x, y].Value = string.Format("{0}:{1:00}", tmpKyukeiTime[i].endHour,
                                    tmpKyukeiTime[i].endMinute);
                        break;
                    }
                }
            }
            dataChangeFlg = datachanged;
        }

        // イベントログ読み込み結果から修正データを反映処理（の下地）
        private void modifyLoad()
        {
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // A missing or malformed settings file just means there are no edits to show.
                xmldoc.Load(settingFile);
            }
            catch (Exception)
            {
                return;
            }

            // Remote computer names are stored upper-cased, so the combo text is normalised the
            // same way before matching.
            string computerName = toolStripComboBoxComputer.Text.ToUpper().Trim();

            XmlNodeList xnodelist = xmldoc.GetElementsByTagName("Data");
            bool localFlg;
            for (int i = 0; i < xnodelist.Count; i++)
            {
                localFlg = false;
                // A Data element without attributes holds local edits, and one with a computer
                // attribute holds that computer's. Every matching element is applied to every row
                // of the grid.
                if (xnodelist[i].Attributes.Count == 0)
                {
                    if (localComputer == computerName)
                    {
                        localFlg = true;
                    }
                }
                else if (xnodelist[i].Attributes["computer"].FirstChild.Value == computerName)
                {
                    localFlg = true;
                }
                if (localFlg)
                {
                    for (int j = 0; j < dataGridView1.RowCount; j++)
                    {
                        viewModifyData(xnodelist[i], dataGridYYYYMMDD[j], j);
                    }
                }
            }
        }

        /// <summary>
        /// Folds a saved time past 24 o'clock back onto the clock when its hour minus 24 is below
        /// the border hour. With border hour 7, 25:30 becomes 1:30 but 31:00 stays. This lets
        /// viewModifyData match a saved 25:30 against the 1:30 shown for the log.
        /// </summary>
        private string getKyokaijikanByTime(string strTime)
        {
            // 境界時間超えかチェック
            string retStr = strTime;
            // Text without a colon is returned unchanged.
            int idx = strTime.IndexOf(":");
            if (idx != -1)
            {
                int h = Convert.ToInt32(strTime.Substring(0, idx));
                int m = Convert.ToInt32(strTime.Substring(idx + 1, strTime.Length - (idx + 1)));
                // 24時を超えていた場合
                if (h >= 24)
                {
                    h = h - 24;
                    if (h < kyokaijikan)
                    {
                        retStr = h.ToString() + ":" + m.ToString("00");
                    }
                }
            }
            return retStr;
        }

        // イベントログ読み込み結果から修正データを反映処理
        private void viewModifyData(XmlNode dataNode, DateTime dt, int idx)
        {
            // Finds the Day under Year and Month in this Data element that matches the row's date,
            // and applies its attributes and remark to row idx. Every caller runs it with loadFlg
            // or dataChangeFlg set, so the writes below aren't saved back.
            bool modifiedFlg = false;
            for (int i = 0; i < dataNode.ChildNodes.Count; i++)
            {
                if (dataNode.ChildNodes[i].Name == "Year")
                {
                    XmlNode YearNode = dataNode.ChildNodes[i];
                    // 年チェック
                    int yearVal = Convert.ToInt32(YearNode.Attributes["value"].Value);
                    if (yearVal == dt.Year)
                    {
                        for (int j = 0; j < YearNode.ChildNodes.Count; j++)
                        {
                            // 月チェック
                            XmlNode monthNode = YearNode.ChildNodes[j];
                            int monthVal = Convert.ToInt32(monthNode.Attributes["value"].Value);
                            if (monthVal == dt.Month)
                            {
                                for (int k = 0; k < monthNode.ChildNodes.Count; k++)
                                {
                                    // 日チェック
                                    XmlNode DayNode = monthNode.ChildNodes[k];
                                    int dayVal = Convert.ToInt32(DayNode.Attributes["value"].Value);
                                    if (dayVal == dt.Day)
                                    {
                                        bool wasDataChangeFlg = dataChangeFlg;
                                        bool modifiedOldRireki = false;
                                        for (int l = 0; l < DayNode.Attributes.Count; l++)
                                        {
                                            switch (DayNode.Attributes[l].Name)
                                            {
                                                // A saved holiday flag overrides the Saturday and
                                                // Sunday default and repaints the row.
                                                case "holiday":
                                                    // 休日
                                                    dataGridView1[0, idx].Value = Convert.ToBoolean(DayNode.Attributes[l].Value);
                                                    setCellBackColor(idx, Convert.ToBoolean(DayNode.Attributes[l].Value));
                                                    break;

                                                // A saved arrival fills an empty cell. For a day
                                                // before the first date read from the log, it is a
                                                // value kept from an older log and is shown in blue;
                                                // otherwise it counts as an edit and is shown in red
                                                // on pink. A differing non-empty cell is overwritten
                                                // as an edit, and an equal one is left plain.
                                                case "start":
                                                    // 出勤時間
                                                    if (dataGridView1[3, idx].Value.ToString() == "")
                                                    {
                                                        // kinmu[0].date is the earliest day the current log
                                                        // covers.
                                                        if(new DateTime(yearVal, monthVal, dayVal) < 
                                                                DateTime.ParseExact(kinmu[0].date, "yyyy/MM/dd", null))
                                                        {
                                                            dataGridView1[3, idx].Value = DayNode.Attributes[l].Value;
                                                            dataGridView1[3, idx].Style.ForeColor = System.Drawing.Color.Blue;
                                                            modifiedOldRireki = true;
                                                        }
                                                        else
                                                        {
                                                            dataGridView1[3, idx].Value = DayNode.Attributes[l].Value;
                                                            dataGridView1[3, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                            dataGridView1[3, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                        }
                                                    }
                                                    else if (dataGridView1[3, idx].Value.ToString() !=
                                                                    DayNode.Attributes[l].Value)
                                                    {
                                                        dataGridView1[3, idx].Value = DayNode.Attributes[l].Value;
                                                        dataGridView1[3, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                        dataGridView1[3, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                    }
                                                    break;

                                                // Same rules as for arrival, except that the saved
                                                // value is folded with getKyokaijikanByTime before
                                                // comparing, since the grid shows log departures
                                                // past midnight on a 24-hour clock.
                                                case "end":
                                                    // 退勤時間
                                                    if (dataGridView1[4, idx].Value.ToString() == "")
                                                    {
                                                        if (new DateTime(yearVal, monthVal, dayVal) < DateTime.ParseExact(kinmu[0].date, "yyyy/MM/dd", null))
                                                        {
                                                            dataGridView1[4, idx].Value = DayNode.Attributes[l].Value;
                                                            dataGridView1[4, idx].Style.ForeColor = System.Drawing.Color.Blue;
                                                            modifiedOldRireki = true;
                                                        }
                                                        else
                                                        {
                                                            dataGridView1[4, idx].Value = DayNode.Attributes[l].Value;
                                                            dataGridView1[4, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                            dataGridView1[4, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                        }
                                                    }
                                                    else if (dataGridView1[4, idx].Value.ToString() !=
                                                                getKyokaijikanByTime(DayNode.Attributes[l].Value))
                                                    {
                                                        dataGridView1[4, idx].Value = DayNode.Attributes[l].Value;
                                                        dataGridView1[4, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                        dataGridView1[4, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                    }
                                                    break;

                                                // Saved worked and overtime values are always
                                                // applied in red, so getWorkingTimeSub keeps them
                                                // instead of recomputing.
                                                case "jitudo":
                                                    dataGridView1[5, idx].Value = DayNode.Attributes[l].Value;
                                                    dataGridView1[5, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                    dataGridView1[5, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                    break;

                                                case "zangyo":
                                                    dataGridView1[6, idx].Value = DayNode.Attributes[l].Value;
                                                    dataGridView1[6, idx].Style.ForeColor = System.Drawing.Color.Red;
                                                    dataGridView1[6, idx].Style.BackColor = Color.FromArgb(255, 192, 192);
                                                    break;
                                            }
                                        }
                                        // Days filled only from an older log get blue worked,
                                        // overtime and remark text, but only while keeping old
                                        // times is turned on.
                                        if (modifiedOldRireki && saveOldEventlogFlg)
                                        {
                                            dataGridView1[5, idx].Style.ForeColor = System.Drawing.Color.Blue;
                                            dataGridView1[6, idx].Style.ForeColor = System.Drawing.Color.Blue;
                                            dataGridView1[7, idx].Style.ForeColor = System.Drawing.Color.Blue;
                                        }
                                        // The remark is the Day element's single text child.
                                        if (DayNode.ChildNodes.Count == 1)
                                        {
                                            // 備考
                                            dataGridView1[7, idx].Value = DayNode.FirstChild.Value;
                                        }
                                        dataChangeFlg = wasDataChangeFlg;

                                        // One matching Day is enough; this flag unwinds the three
                                        // loops.
                                        modifiedFlg = true;
                                        break;
                                    }
                                }
                                if (modifiedFlg)
                                {
                                    break;
                                }
                            }
                        }
                        if (modifiedFlg)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Running totals in minutes, reset by every getWorkingTime call.
        /// </summary>
        private int totalJitsudo;
        private int totalZangyo;

        // 時刻計算処理
        private int yearS;
        /// <summary>
        /// Year and month bounds of the period, set by getEventLog. The exports use yearS and yearE
        /// to put a year in front of each MM/dd date.
        /// </summary>
        private int yearE;
        private int monthS;
        private int monthE;

        /// <summary>
        /// Recomputes worked and overtime for every row and shows the totals. The day ranges passed
        /// to getWorkingTimeSub act as row indices, not dates. With start day 21 and a 30-day start
        /// month, the first call visits rows 20 to 29 and the second rows 0 to 19, so together they
        /// cover each of the 30 rows once. It relies on yearS and monthS from the last getEventLog.
        /// </summary>
        public void getWorkingTime()
        {
            totalJitsudo = 0;
            totalZangyo = 0;

            int numOfDays = getNumOfDays(yearS, monthS);

            getWorkingTimeSub(kaisibi, numOfDays);
            if (kaisibi > 1)
            {
                getWorkingTimeSub(1, kaisibi-1);
            }
            toolStripStatusLabelJitudo.Text = (totalJitsudo / 60).ToString("0") + ":" + (totalJitsudo % 60).ToString("00");
            toolStripStatusLabelZangyo.Text = "";
            // Integer division truncates towards zero, so the sign is written once and stripped
            // from both parts. -75 minutes gives -1 and -15, shown as -1:15, and -30 gives 0 and
            // -30, shown as -0:30.
            if (totalZangyo < 0)
            {
                toolStripStatusLabelZangyo.Text = "-";
            }
            toolStripStatusLabelZangyo.Text += (totalZangyo / 60).ToString("0").Replace("-", "") + ":" +
                    (totalZangyo % 60).ToString("00").Replace("-", "");
        }
        private void getWorkingTimeSub(int startDay, int endDay)
        {
            for (int i = startDay - 1; i < endDay; i++)
            {
                string strS = dataGridView1[3, i].Value.ToString();
                string strE = dataGridView1[4, i].Value.ToString();

                // Only rows whose arrival and departure both look like a time are calculated. The
                // others get blank worked and overtime cells, which lose any pink by copying the
                // remark column's background.
                if (Regex.IsMatch(strS, @"[0-9]+:[0-9]") && Regex.IsMatch(strE, @"[0-9]+:[0-9]"))
                {

                    if (strS.Equals("") || strE.Equals(""))
                    {
                        // 出勤退勤入力なし
                    }
                    else
                    {
                        // 実働
                        string strJitudo;
                        // Red text marks a hand-entered or saved value, which is kept and only
                        // added to the total; otherwise the value is recomputed from arrival and
                        // departure.
                        if (dataGridView1[5, i].Style.ForeColor != Color.Red)
                        {
                            strJitudo = getJitsudoTime(strS, strE);
                        }
                        else
                        {
                            strJitudo = dataGridView1[5, i].Value.ToString();
                        }

                        dataGridView1[5, i].Value = strJitudo;
                        // Parsed with getHour and getMinute, which carry the sign of text such as
                        // -0:30 into the minutes.
                        totalJitsudo += (getHour(strJitudo) * 60 + getMinute(strJitudo));

                        // 残業
                        string strZangyo;
                        if (dataGridView1[6, i].Style.ForeColor != Color.Red)
                        {
                            // On a holiday all worked time is overtime; on other days overtime is
                            // worked time minus the scheduled time.
                            if (dataGridView1[0, i].Value.Equals(true))
                                strZangyo = strJitudo;      // 休日の場合
                            else
                                strZangyo = getZangyoTime(strJitudo);
                        }
                        else
                        {
                            strZangyo = dataGridView1[6, i].Value.ToString();
                        }

                        dataGridView1[6, i].Value = strZangyo;
                        totalZangyo += (getHour(strZangyo) * 60 + getMinute(strZangyo));
                    }
                }
                else
                {
                    dataGridView1[5, i].Value = "";
                    dataGridView1[6, i].Value = "";
                    dataGridView1[5, i].Style.BackColor = dataGridView1[7, i].Style.BackColor;
                    dataGridView1[6, i].Style.BackColor = dataGridView1[7, i].Style.BackColor;
                }
            }
        }

        /// <summary>
        /// Repaints all rows.
        /// </summary>
        private void setCellBackColor()
        {
            // rowIndexが-1の場合、全行分を主計算
            setCellBackColor(-1, false);
        }

        /// <summary>
        /// With rowIndex -1, every row is painted by weekday: Saturday in blue tones and Sunday in
        /// red tones, with the date and weekday columns darker. Monday, Wednesday and Friday are
        /// striped against Tuesday and Thursday, and weekday rows already marked as holidays keep
        /// their colours. For a single row, holidayFlg picks Saturday tones on a Saturday and
        /// Sunday tones on any other day, or the stripe when false.
        /// </summary>
        private void setCellBackColor(int rowIndex, bool holidayFlg)
        {
            if (gridBkColorFlg)
            {
                if (rowIndex == -1)
                {
                    for (int i = 0; i < dataGridView1.RowCount; i++)
                    {
                        for (int j = 0; j < dataGridView1.ColumnCount; j++)
                        {
                            if (dataGridView1[2, i].Value.Equals("土"))
                            {
                                if (j == 1 || j == 2)
                                {
                                    dataGridView1[j, i].Style.BackColor = Color.FromArgb(224, 224, 255);
                                }
                                else
                                {
                                    dataGridView1[j, i].Style.BackColor = Color.FromArgb(248, 248, 255);
                                }
                            }
                            else if (dataGridView1[2, i].Value.Equals("日"))
                            {
                                if (j == 1 || j == 2)
                                {
                                    dataGridView1[j, i].Style.BackColor = Color.FromArgb(255, 224, 224);
                                }
                                else
                                {
                                    dataGridView1[j, i].Style.BackColor = Color.FromArgb(255, 248, 248);
                                }
                            }
                            else if (dataGridView1[0, i].Value.Equals(true))
                            {
                                // 休日セル色付けしない
                            }
                            else if (dataGridView1[2, i].Value.Equals("月") || dataGridView1[2, i].Value.Equals("水") || dataGridView1[2, i].Value.Equals("金"))
                            {
                                dataGridView1[j, i].Style.BackColor = Color.FromArgb(255, 255, 244);
                            }
                            else
                            {
                                dataGridView1[j, i].Style.BackColor = Color.FromArgb(249, 249, 237);
                            }
                        }
                    }
                }
                else
                {
                    for (int j = 0; j < dataGridView1.ColumnCount; j++)
                    {
                        if (holidayFlg)
                        {
                            if (dataGridView1[2, rowIndex].Value.Equals("土"))
                            {
                                if (j == 1 || j == 2)
                                {
                                    dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(224, 224, 255);
                                }
                                else
                                {
                                    dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(248, 248, 255);
                                }
                            }
                            else
                            {
                                if (j == 1 || j == 2)
                                {
                                    dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(255, 224, 224);
                                }
                                else
                                {
                                    dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(255, 248, 248);
                                }
                            }
                        }
                        else
                        {
                            if (dataGridView1[2, rowIndex].Value.Equals("月") || dataGridView1[2, rowIndex].Value.Equals("水") || dataGridView1[2, rowIndex].Value.Equals("金"))
                            {
                                dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(255, 255, 244);
                            }
                            else
                            {
                                dataGridView1[j, rowIndex].Style.BackColor = Color.FromArgb(249, 249, 237);
                            }
                        }
                    }
                }
            }
            else
            {
                // With tints turned off, every cell is painted white, whatever rowIndex asks for.
                for (int i = 0; i < dataGridView1.RowCount; i++)
                {
                    for (int j = 0; j < dataGridView1.ColumnCount; j++)
                    {
                        dataGridView1[j, i].Style.BackColor = Color.FromArgb(255, 255, 255);
                    }
                }
            }
        }

        // 実働時間算出
        private string getJitsudoTime(string startTime, string endTime)
        {
            // 出勤
            int startHH = getHour(startTime);
            // Worked minutes are departure minus arrival minus the overlap with each break,
            // formatted as H:mm with a leading minus when negative. With a 12:00 to 13:00 break,
            // 9:00 to 18:00 gives 540 minus 60, or 8:00.
            int startMM = getMinute(startTime);
            // 退勤
            int endHH = getHour(endTime);
            int endMM = getMinute(endTime);

            // 変換
            int startTimeHH = startHH * 60 + startMM;
            int endTimeHH = endHH * 60 + endMM;

            // A departure earlier than the arrival is taken to fall on the next day, so 1440 is
            // taken off the arrival: 9:00 to 1:30 gives 90 minus -900, which is 990 minutes, or
            // 16:30.
            if (startTimeHH > endTimeHH)
            {
                // 一分単位でない場合は修正
                if (startTimeHH - endTimeHH != intervalTime)
                {
                    startTimeHH -= 1440;
                }
                // 怪しい時間補正   example:20:00-19:45
                for (int i = 0; i < numOfKyukei; i++)
                {
                    int kyukeiStartTime = kyukeiTime[i].startHour * 60 + kyukeiTime[i].startMinute;
                    int kyukeiEndTime = kyukeiTime[i].endHour * 60 + kyukeiTime[i].endMinute;
                    if (startTimeHH == kyukeiEndTime)
                    {
                        startTimeHH = kyukeiStartTime;
                        break;
                    }
                }
            }

            int ret = 0;
            // An arrival exactly one step after the departure, such as 20:00 and 19:45 with a
            // 15-minute step after both ends of a stay at 19:50 were rounded, leaves worked time
            // at 0.
            if (startTimeHH - endTimeHH != intervalTime)
            {
                ret = endTimeHH - startTimeHH;
            }

            // From here on, times are moved onto a day that starts at the border hour. Anything
            // earlier gets 1440 added, so with border hour 7 a departure of 1:30 becomes 1530
            // minutes and lies after an arrival of 9:00.
            int kyokaiTime = kyokaijikan * 60;

            // 境界時間を超えたら
            if (startTimeHH < kyokaiTime)
            {
                startTimeHH += 1440;
            }
            if (endTimeHH < kyokaiTime)
            {
                endTimeHH += 1440;
            }

            // Breaks are shifted the same way, and the overlap of the stay with each break is
            // subtracted, whichever end it sticks out of. Arriving at 12:30 with a 12:00 to 13:00
            // break deducts 30 minutes, and a stay wholly inside the break deducts the whole stay.
            for (int i = 0; i < numOfKyukei; i++)
            {
                int kyukeiStartTime = kyukeiTime[i].startHour * 60 + kyukeiTime[i].startMinute;
                int kyukeiEndTime = kyukeiTime[i].endHour * 60 + kyukeiTime[i].endMinute;

                if (kyukeiStartTime < kyokaiTime)
                {
                    kyukeiStartTime += 1440;
                }

                if (kyukeiEndTime < kyokaiTime)
                {
                    kyukeiEndTime += 1440;
                }

                if (startTimeHH < kyukeiEndTime && endTimeHH > kyukeiStartTime)
                {
                    if (kyukeiStartTime >= startTimeHH)
                    {
                        if (kyukeiEndTime <= endTimeHH)
                        {
                            ret -= (kyukeiEndTime - kyukeiStartTime);
                        }
                        else
                        {
                            ret -= (endTimeHH - kyukeiStartTime);
                        }
                    }
                    else
                    {
                        if (kyukeiEndTime <= endTimeHH)
                        {
                            ret -= (kyukeiEndTime - startTimeHH);
                        }
                        else
                        {
                            ret -= (endTimeHH - startTimeHH);
                        }
                    }
                }
            }

            // 時刻分を算出
            if (ret < 0)
            {
                // Math.Abs on both parts writes -75 as -1:15 rather than -1:-15.
                return string.Format("-{0}:{1:00}", Math.Abs(ret / 60), Math.Abs(ret % 60));
            }
            else
            {
                return string.Format("{0}:{1:00}", ret / 60, ret % 60);
            }
        }
        // 残業時間算出
        private string getZangyoTime(string jitsudoTime)
        {
              
            // Overtime is worked time minus the scheduled time, in minutes.
            int jitu_h = getHour(jitsudoTime);
            int jitu_m = getMinute(jitsudoTime);
            int jitu = jitu_h * 60 + jitu_m;
            int teji = syoteiTime.hour * 60 + syoteiTime.minute;
            int zangyo = jitu - teji;
            int zanHH = zangyo / 60;
            int zanMM = zangyo % 60;
            string retZanStr;

            // Division truncates towards zero, so when overtime is negative but under an hour,
            // only the minutes are negative and the sign is added by hand. Worked 7:30 against
            // 8:00 is -30, shown as -0:30. Worked 6:45 is -75, where the hour already carries the
            // sign, shown as -1:15.
            if (zanHH == 0 && zanMM < 0)
            {
                retZanStr = string.Format("-{0}:{1:00}", zanHH, -zanMM);
            }
            else if (zanHH < 0 && zanMM < 0)
            {
                retZanStr = string.Format("{0}:{1:00}", zanHH, -zanMM);
            }
            else
            {
                retZanStr = string.Format("{0}:{1:00}", zanHH, zanMM);
            }

            return retZanStr;
        }

        // 「時刻 時」文字列取得
        public static string getHourStr(string str)
        {
            // Two-digit hour, or empty text when getHour fails.
            int ret = getHour(str);
            if (ret == -1)
            {
                return "";
            }
            return ret.ToString("00");
        }
        // 「時」取得
        public static int getHour(string str)
        {
            try
            {
                // Everything before the first colon, as an integer. Text without a colon, or
                // without a number before it, returns -1, the same result as for text such as
                // -1:15.
                return Convert.ToInt32(str.Substring(0, str.IndexOf(':')));
            }
            catch (Exception)
            {
                return -1;
            }
        }
        // 「時刻 分」文字列取得
        public static string getMinuteStr(string str)
        {
            int ret = getMinute(str);
            if (ret == -1)
            {
                return "";
            }
            return ret.ToString("00");
        }
        // 「分」取得
        public static int getMinute(string str)
        {
            int inum;
            try
            {
                // Everything after the first colon, as an integer, negated when the text starts
                // with a minus. -1:15 gives -15 and -0:30 gives -30, so hour times 60 plus minutes
                // yields -75 and -30. A failure returns -1.
                inum = Convert.ToInt32(str.Substring(str.IndexOf(':') + 1, str.Length - str.IndexOf(':') - 1));
                if (str[0].Equals('-'))
                {
                    inum *= -1;
                }
            }
            catch (Exception)
            {
                inum = -1;
            }
            return inum;
        }

        // 設定保存
        private void SaveSettings()
        {
            // The reset command sets this flag so the deleted file isn't written again.
            if (settingNotSave)
            {
                return;
            }
            try
            {
                // 設定保存
                XmlDocument xmldoc = new XmlDocument();
                XmlNode xmlnode;
                XmlElement xmlelem;
                // An existing file is loaded so that its Data elements, with edits and
                // credentials, survive; only the Setting element is rebuilt.
                if (File.Exists(settingFile))
                {
                    xmldoc.Load(settingFile);
                    xmlelem = xmldoc.DocumentElement;
                    XmlNodeList settingNodeList = xmldoc.GetElementsByTagName("Setting");
                    if (settingNodeList.Count > 0)
                    {
                        xmlnode = settingNodeList[0];
                    }
                    else
                    {
                        xmlnode = xmldoc.CreateElement("Setting");
                        xmlelem.AppendChild(xmlnode);
                    }
                }
                else
                {
                    // A new file gets a declaration and a SaveData root, the same layout
                    // modifySave creates.
                    XmlDeclaration decl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                    xmldoc.AppendChild(decl);

                    xmlelem = xmldoc.CreateElement("SaveData");
                    xmldoc.AppendChild(xmlelem);
                    xmlnode = xmldoc.CreateElement("Setting");
                    xmlelem.AppendChild(xmlnode);
                }

                // RemoveAll drops both the children and the attributes of Setting, so every value
                // below is written afresh in a fixed order.
                xmlnode.RemoveAll();

                // The Custom element is written only when a type is set.
                if (customType.Trim() != "")
                {
                    XmlElement custom = xmldoc.CreateElement("Custom");
                    XmlAttribute customAttr = xmldoc.CreateAttribute("type");
                    customAttr.Value = customType.Trim();
                    custom.Attributes.Append(customAttr);
                    xmlnode.AppendChild(custom);
                }

                // 休憩時間
                XmlElement kyukei = xmldoc.CreateElement("BreakTime");
                // One Time element per configured break, written as H:mm.
                for (int i = 0; i < numOfKyukei; i++)
                {
                    XmlNode kyukeiParameter = xmldoc.CreateElement("Time");
                    XmlAttribute va0 = xmldoc.CreateAttribute("start");
                    XmlAttribute va1 = xmldoc.CreateAttribute("end");
                    va0.Value = kyukeiTime[i].startHour.ToString() + ":" + kyukeiTime[i].startMinute.ToString("00");
                    va1.Value = kyukeiTime[i].endHour.ToString() + ":" + kyukeiTime[i].endMinute.ToString("00");
                    kyukeiParameter.Attributes.Append(va0);
                    kyukeiParameter.Attributes.Append(va1);
                    kyukei.AppendChild(kyukeiParameter);
                }
                // 定時
                XmlElement jikan = xmldoc.CreateElement("WorkingTime");
                XmlAttribute jikanAttr = xmldoc.CreateAttribute("value");
                jikanAttr.Value = syoteiTime.hour.ToString() + ":" + syoteiTime.minute.ToString("00");
                jikan.Attributes.Append(jikanAttr);

                // ファイル種別
                XmlElement fType = xmldoc.CreateElement("FilterIndex");
                XmlAttribute fTypeAttr = xmldoc.CreateAttribute("value");
                fTypeAttr.Value = fIdxBk.ToString();
                fType.Attributes.Append(fTypeAttr);

                // 丸め時間
                XmlElement maruMe = xmldoc.CreateElement("IntervalTime");
                XmlAttribute maruMeAttr = xmldoc.CreateAttribute("value");
                maruMeAttr.Value = intervalTime.ToString();
                maruMe.Attributes.Append(maruMeAttr);

                // 境界時間
                XmlElement kyokaiTime = xmldoc.CreateElement("BorderTime");
                XmlAttribute kyokaiTimeAttr = xmldoc.CreateAttribute("hour");
                kyokaiTimeAttr.Value = kyokaijikan.ToString();
                kyokaiTime.Attributes.Append(kyokaiTimeAttr);

                // 開始日
                XmlElement kaisibiTime = xmldoc.CreateElement("StartDate");
                XmlAttribute kaisibiTimeAttr = xmldoc.CreateAttribute("value");
                kaisibiTimeAttr.Value = kaisibi.ToString();
                kaisibiTime.Attributes.Append(kaisibiTimeAttr);

                // エクセル様式指定
                XmlElement excel = xmldoc.CreateElement("Excel");
                // The template path is kept only while the file exists; otherwise the Excel
                // element carries just its items.
                if (File.Exists(excelBaseFile))
                {
                    XmlAttribute excelAttr = xmldoc.CreateAttribute("file");
                    excelAttr.Value = excelBaseFile;
                    excel.Attributes.Append(excelAttr);
                }

                for (int i = 0; i < numOfExcelItems; i++)
                {
                    if (i >= maxExcelItem)
                    {
                        break;
                    }
                    XmlNode excelParameter = xmldoc.CreateElement("Item");
                    XmlAttribute itemNameAttr = xmldoc.CreateAttribute("name");
                    XmlAttribute valueAttr = xmldoc.CreateAttribute("value");
                    itemNameAttr.Value = excelItem[i].itemName;
                    valueAttr.Value = excelItem[i].value;
                    excelParameter.Attributes.Append(itemNameAttr);
                    excelParameter.Attributes.Append(valueAttr);
                    excel.AppendChild(excelParameter);
                }

                // CSV様式指定
                XmlElement csv = xmldoc.CreateElement("Csv");
                XmlAttribute csvColumnAttr = xmldoc.CreateAttribute("column");
                // A null column list is replaced by the default before it is written, and the
                // default then stays in memory too.
                if (csvColumn == null)
                {
                    csvColumn = "日付,出勤時間,退勤時間";
                }
                csvColumnAttr.Value = csvColumn;
                csv.Attributes.Append(csvColumnAttr);

                // リモート
                XmlElement LogonPcAdd = xmldoc.CreateElement("RemoteConnection");
                XmlAttribute LogonPcAddAttr = xmldoc.CreateAttribute("logonPcAdd");
                LogonPcAddAttr.Value = LogonPcAddFlg.ToString();
                LogonPcAdd.Attributes.Append(LogonPcAddAttr);

                // 背景色
                XmlElement backColor = xmldoc.CreateElement("DutyRoster");
                XmlAttribute backColorAttr = xmldoc.CreateAttribute("backColor");
                backColorAttr.Value = gridBkColorFlg.ToString();
                backColor.Attributes.Append(backColorAttr);

                // 画面サイズ
                XmlElement scrSize = xmldoc.CreateElement("Window");
                XmlAttribute wAttr = xmldoc.CreateAttribute("width");
                wAttr.Value = this.Width.ToString();
                scrSize.Attributes.Append(wAttr);
                XmlAttribute hAttr = xmldoc.CreateAttribute("height");
                hAttr.Value = this.Height.ToString();
                scrSize.Attributes.Append(hAttr);

                // 画面フォント
                XmlElement fontSize = xmldoc.CreateElement("Font");
                XmlAttribute fontSizeAttr = xmldoc.CreateAttribute("size");
                fontSizeAttr.Value = dgvFontSize.ToString();
                fontSize.Attributes.Append(fontSizeAttr);

                // 画面カラム幅
                XmlElement clmnWidth = xmldoc.CreateElement("Columns");
                XmlAttribute clmnWidthAttr = xmldoc.CreateAttribute("width");
                string allValue = "";
                // Widths of the first seven columns; setBikouColumnWidth derives the remark
                // column's width from the others.
                for (int i = 0; i <= 6; i++)
                {
                    allValue += dataGridView1.Columns[i].Width.ToString() + ",";
                }
                allValue = allValue.Substring(0, allValue.Length - 1);
                clmnWidthAttr.Value = allValue;
                clmnWidth.Attributes.Append(clmnWidthAttr);

                // フィルタ
                XmlElement filter = xmldoc.CreateElement("Filter");
                XmlAttribute filterAttr = xmldoc.CreateAttribute("enabled");
                filterAttr.Value = EventIdFlg.ToString();
                filter.Attributes.Append(filterAttr);
                XmlAttribute idsAttr = xmldoc.CreateAttribute("ids");
                idsAttr.Value = EventIds.Trim();
                filter.Attributes.Append(idsAttr);

                // 過去の出退勤時間保存
                XmlElement saveEvOld = xmldoc.CreateElement("SaveOldEvent");
                XmlAttribute saveEvOldAttr = xmldoc.CreateAttribute("enabled");
                saveEvOldAttr.Value = saveOldEventlogFlg.ToString();
                saveEvOld.Attributes.Append(saveEvOldAttr);

                // ライセンス登録情報
                // ライセンスは、他のパソコンでコピーしても動かないようにしている
                string username = Environment.GetEnvironmentVariable("USERNAME");
                // The license value goes through ClassEncrypt.EncryptString with this machine's
                // COMPUTERNAME as the second argument, and ReadSettings passes COMPUTERNAME to
                // DecryptString when reading it back. USERNAME is written next to it, but
                // ReadSettings ignores it.
                string compname = Environment.GetEnvironmentVariable("COMPUTERNAME");
                XmlElement LicenseInfo = xmldoc.CreateElement("License");
                // With no license key, the License element is written empty.
                if (licenseKey != null)
                {
                    XmlAttribute LicenseInfoAttr1 = xmldoc.CreateAttribute("username");
                    LicenseInfoAttr1.Value = username;
                    LicenseInfo.Attributes.Append(LicenseInfoAttr1);
                    XmlAttribute LicenseInfoAttr2 = xmldoc.CreateAttribute("info");
                    LicenseInfoAttr2.Value = ClassEncrypt.EncryptString(licenseKey,compname);
                    LicenseInfo.Attributes.Append(LicenseInfoAttr2);
                }

                xmlnode.AppendChild(kyukei);
                xmlnode.AppendChild(jikan);
                xmlnode.AppendChild(fType);
                xmlnode.AppendChild(maruMe);
                xmlnode.AppendChild(kyokaiTime);
                xmlnode.AppendChild(kaisibiTime);
                xmlnode.AppendChild(excel);
                xmlnode.AppendChild(csv);
                xmlnode.AppendChild(LogonPcAdd);
                xmlnode.AppendChild(backColor);
                xmlnode.AppendChild(scrSize);
                xmlnode.AppendChild(fontSize);
                xmlnode.AppendChild(clmnWidth);
                xmlnode.AppendChild(filter);
                xmlnode.AppendChild(saveEvOld);
                xmlnode.AppendChild(LicenseInfo);

                // Any failure, from loading a malformed file to writing in a folder without
                // permission, ends in a single message box.
                xmldoc.Save(settingFile);
            }
            catch (Exception se)
            {
                MessageBox.Show("設定の保存処理で失敗しました。\n\n管理者の権限が必要なフォルダで動作していないか、または、" +
                        "ファイル書き込み権限が無いフォルダで動作していないか確認してください。\n\n" + 
                        se.Message + "\n\n" + se.StackTrace, 
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // 設定読込
        private void ReadSettings()
        {
            XmlDocument xmldoc = new XmlDocument();
            try
            {
                // Without a file, defaults are set and SaveSettings creates the file before it is
                // loaded. firstExec makes the first completed log read open the settings dialog.
                if (File.Exists(settingFile) == false)
                {
                    firstExec = true;

                    // 初期設定に必要なindex
                    syoteiTime.hour = 8;
                    syoteiTime.minute = 0;
                    intervalTime = 1;
                    kyokaijikan = 7;
                    EventIdFlg = true;
                    EventIds = defaultEvIds;
                    kaisibi = 1;
                    SaveSettings();
                }
                // If the file can't be loaded, ReadSettings returns here and every setting keeps
                // its initial value.
                xmldoc.Load(settingFile);
            }
            catch (Exception)
            {
                return;
            }

            // Each setting below is read in its own try block, so a missing element or a bad value
            // affects only that setting. A missing element makes the indexer return null and the
            // access throw. Some catch blocks put in a default.
            XmlElement xmlelem = xmldoc.DocumentElement;
            string str;
            // カスタム
            try
            {
                XmlNodeList xnodelist = xmlelem.GetElementsByTagName("Custom");
                if (xnodelist.Count > 0)
                {
                    XmlNode xnode = xnodelist[0];
                    for (int j = 0; j < xnode.Attributes.Count; j++)
                    {
                        if (xnode.Attributes[j].Name == "type")
                        {
                            customType = xnode.Attributes[j].Value;
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Unlike the other sections, an error here ends ReadSettings, so nothing after it
                // is read.
                return;
            }
            // 休憩時間
            try
            {
                int cnt = 0;
                // Each Time element fills the next break slot, and attributes that fail to parse
                // leave -1 in that field through getHour and getMinute. numOfKyukei becomes the
                // number of elements read.
                XmlNodeList xnodelist = xmlelem.GetElementsByTagName("Time");
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xnode = xnodelist[i];
                    for (int j = 0; j < xnode.Attributes.Count; j++)
                    {
                        str = xnode.Attributes[j].Name;
                        switch (str)
                        {
                            case "start":
                                kyukeiTime[cnt].startHour = getHour(xnode.Attributes[j].Value);
                                kyukeiTime[cnt].startMinute = getMinute(xnode.Attributes[j].Value);
                                break;

                            case "end":
                                kyukeiTime[cnt].endHour = getHour(xnode.Attributes[j].Value);
                                kyukeiTime[cnt].endMinute = getMinute(xnode.Attributes[j].Value);
                                break;
                        }
                    }
                    cnt++;
                }
                numOfKyukei = cnt;
            }
            catch (Exception)
            {
            }

            // 定時
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("WorkingTime")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "value")
                    {
                        syoteiTime.hour = getHour(xnode.Attributes[j].Value);
                        syoteiTime.minute = getMinute(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // ファイル種別
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("FilterIndex")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "value")
                    {
                        // A missing element or unparsable value falls back to xlsx.
                        fIdxBk = Convert.ToInt32(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
                // Xml中に値なしは無視する。
                fIdxBk = 1;
            }

            // 丸め時間
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("IntervalTime")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "value")
                    {
                        intervalTime = Convert.ToInt32(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // 境界時間
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("BorderTime")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "hour")
                    {
                        kyokaijikan = Convert.ToInt32(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // 開始日
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("StartDate")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "value")
                    {
                        kaisibi = Convert.ToInt32(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
                // A missing start day falls back to calendar months.
                kaisibi = 1;
            }

            // エクセル様式指定
            try
            {
                // Reset first, so a file attribute removed from the settings doesn't survive a
                // reload.
                excelBaseFile = null;
                XmlNode xnode = xmlelem.GetElementsByTagName("Excel")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "file")
                    {
                        excelBaseFile = xnode.Attributes[j].Value;
                    }
                }
                // Item elements with no name are skipped, and at most maxExcelItem are read.
                XmlNodeList xnodelist = xmlelem.GetElementsByTagName("Item");

                numOfExcelItems = 0;
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    if (i >= maxExcelItem)
                    {
                        break;
                    }
                    xnode = xnodelist[i];
                    string name = null;
                    string val = null;
                    for (int j = 0; j < xnode.Attributes.Count; j++)
                    {
                        str = xnode.Attributes[j].Name;
                        switch (str)
                        {
                            case "name":
                                name = xnode.Attributes[j].Value;
                                break;

                            case "value":
                                val = xnode.Attributes[j].Value;
                                break;
                        }
                    }

                    if (name != null)
                    {
                        excelItem[numOfExcelItems].itemName = name;
                        excelItem[numOfExcelItems].value = val;
                        numOfExcelItems++;
                    }
                }

                // With no Item elements at all, two default items with empty values are set up.
                if (xnodelist.Count == 0)
                {
                    // Excelの出力項目指定が無い場合は、「所属」と「氏名」を設定する。
                    excelItem[0].itemName = "所属";
                    excelItem[0].value = "";
                    excelItem[1].itemName = "氏名";
                    excelItem[1].value = "";
                    numOfExcelItems = 2;
                }
            }
            catch (Exception)
            {
            }

            // CSV様式指定
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("Csv")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "column")
                    {
                        csvColumn = xnode.Attributes[j].Value;
                    }
                }
            }
            catch (Exception)
            {
                // Without a Csv element, the default header is used.
                csvColumn = "日付,出勤時間,退勤時間";
            }

            // リモート
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("RemoteConnection")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "logonPcAdd")
                    {
                        LogonPcAddFlg = Convert.ToBoolean(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // 背景色
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("DutyRoster")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "backColor")
                    {
                        gridBkColorFlg = Convert.ToBoolean(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // 画面サイズ
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("Window")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    switch (xnode.Attributes[j].Name)
                    {
                        case "width":
                            this.Width = Convert.ToInt32(xnode.Attributes[j].Value);
                            break;

                        case "height":
                            this.Height = Convert.ToInt32(xnode.Attributes[j].Value);
                            break;
                    }
                }
            }
            catch (Exception)
            {
            }

            // 画面フォント
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("Font")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "size")
                    {
                        dgvFontSize = Convert.ToInt32(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // 画面カラム幅
            try
            {
                string[] key = xmlelem.GetElementsByTagName("Columns")[0].Attributes["width"].Value.Split(',');
                if (key.Length == 7)
                {
                    for (int i = 0; i <= 7; i++)
                    {
                        dataGridView1.Columns[i].Width = Convert.ToInt32(key[i]);
                    }
                }
            }
            catch (Exception)
            {
            }

            // イベントフィルタ
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("Filter")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    str = xnode.Attributes[j].Name;
                    switch (str)
                    {
                        case "enabled":
                            EventIdFlg = Convert.ToBoolean(xnode.Attributes[j].Value);
                            break;

                        case "ids":
                            EventIds = xnode.Attributes[j].Value;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // An unreadable filter turns filtering off and restores the default id list.
                EventIdFlg = false;
                EventIds = defaultEvIds;
            }

            // 過去の出退勤時間保存
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("SaveOldEvent")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    if (xnode.Attributes[j].Name == "enabled")
                    {
                        saveOldEventlogFlg = Convert.ToBoolean(xnode.Attributes[j].Value);
                    }
                }
            }
            catch (Exception)
            {
            }

            // ライセンス登録情報
            string computerName = Environment.GetEnvironmentVariable("COMPUTERNAME");
            try
            {
                XmlNode xnode = xmlelem.GetElementsByTagName("License")[0];
                for (int j = 0; j < xnode.Attributes.Count; j++)
                {
                    str = xnode.Attributes[j].Name;
                    switch (str)
                    {
                        // The user attribute is ignored; only info is used.
                        case "user":
                            break;
                        case "info":
                            // Passed through ClassEncrypt.DecryptString with this machine's
                            // COMPUTERNAME as the second argument. Any exception leaves licenseKey
                            // null, which checkLicense treats as unlicensed.
                            licenseKey = ClassEncrypt.DecryptString(xnode.Attributes[j].Value,computerName);
                            break;
                    }
                }
            }
            catch (Exception)
            {
                licenseKey = null;
            }
            
            // 最後に「コンピュータ」コンボを設定 （イベント処理を行われないように最後に行う）
            try
            {
                // Every Data element with a computer attribute adds that name to the combo after
                // the local entry; local edits have no attribute and add nothing.
                XmlNodeList xnodelist = xmlelem.GetElementsByTagName("Data");
                for (int i = 0; i < xnodelist.Count; i++)
                {
                    XmlNode xnode = xnodelist[i];
                    for (int j = 0; j < xnode.Attributes.Count; j++)
                    {
                        if (xnode.Attributes[j].Name == "computer")
                        {
                            toolStripComboBoxComputer.Items.Add(xnode.Attributes[j].Value);
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        // イベントフィルタクエリ取得
        private string getQuery()
        {
            // Builds the structured query XML for the System log. With filtering on and a
            // non-empty list, ids 1 and 12 give the selector *[System[(EventID = 1 or EventID =
            // 12)]]; otherwise every record is selected. Entries are inserted as written, so the
            // list must contain only numbers and commas.
            string[] eventId = null;

            if (EventIds != "")
            {
                eventId = EventIds.Split(',');
            }

            string query = "<QueryList><Query Id=\"0\" Path = \"System\">";

            if (EventIdFlg && eventId != null)
            {
                query += "<Select Path=\"System\">*[System[(";
                for (int i = 0; i < eventId.Length; i++)
                {
                    query += "EventID = " + eventId[i];
                    if (i < eventId.Length - 1)
                    {
                        query += " or ";
                    }
                }
                query += ")]]</Select > ";
            }
            else
            {
                query += "<Select Path=\"System\">*</Select>";
            }

            query += "</Query></QueryList>";

            return query;
        }

        // イベントログ読込み処理
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argumentには、非同期メソッドに渡される引数
            int evReadCount = 0;
            // Number of kinmu entries filled so far.
            int kinmuCount = 0;
            string line;
            string wday = null;
            // Runs on the worker thread. It reads all matching records into evRead, sorts them by
            // time, groups them into days that start at the border hour, and writes each day's
            // first and last time into kinmu.
            evLogStruct[] evRead = new evLogStruct[maxArr];

            // Set before reading so that grid changes made while the read is pending aren't saved
            // as edits; RunWorkerCompleted clears it again in interactive runs.
            loadFlg = true;

            try
            {
                EventLogReader reader;
                if (rmt.computerName != null)
                {
                    try
                    {
                        // The session needs the password as a SecureString, so it is copied in
                        // character by character.
                        SecureString spwd = new SecureString();
                        string strPwd = rmt.password; int i = 0;
                        while (strPwd.Length > i)
                        {
                            char c = strPwd[i];
                            spwd.AppendChar(c);
                            i++;
                        }

                        reader = new EventLogReader(new EventLogQuery(eventSection, PathType.LogName, getQuery())
                        {
                            Session = new EventLogSession(
                                rmt.computerName,
                                rmt.domain,
                                rmt.user,
                                spwd, // SecutiryString
                                SessionAuthentication.Default)
                        });

                        // Credentials from the login dialog are stored only when its save box was
                        // checked.
                        if (rmt.isSave)
                        {
                            modifyIdPw(rmt.computerName, rmt.domain, rmt.user, rmt.password);
                        }
                    }
                    catch (Exception ce)
                    {
                        // If the session can't be set up, modifyIdPw is called with a null id and
                        // password for this computer, and the read is cancelled.
                        modifyIdPw(rmt.computerName, null, null, null);
                        e.Cancel = true;
                        MessageBox.Show("イベントログ読み込みに失敗しました。\n" +
                        "「" + rmt.computerName + "」のログイン情報に誤りがある可能性があります。\n" +
                        "再度、ログインし直してください。\n\n" +
                        "(" + ce.Message + ")", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                else
                {
                    reader = new EventLogReader(new EventLogQuery(eventSection, PathType.LogName, getQuery()));
                }

                // ReadEvent returns null at the end of the result set; the do-while loop reads
                // until then, or until maxArr records are buffered.
                EventRecord record = reader.ReadEvent();
                if (record != null)
                {
                    do
                    {
                        evRead[evReadCount].dt = record.TimeCreated.Value;
                        evRead[evReadCount].id = record.Id;
                        evReadCount++;
                        if (evReadCount >= maxArr)
                        {
                            break;
                        }
                        // Cancellation is checked after each record. backgroundWorker1StopFlg
                        // tells RunWorkerCompleted to show the cancel message instead of
                        // rebuilding.
                        if (backgroundWorker1.CancellationPending)
                        {
                            // キャンセル検出
                            e.Cancel = true;
                            backgroundWorker1StopFlg = true;
                            return;
                        }
                    } while ((record = reader.ReadEvent()) != null);
                }

                // With no matching records, the worker ends without filling kinmu.
                if (evReadCount == 0)
                {
                    MessageBox.Show("該当するシステムのイベントログが見つかりませんでした。", Application.ProductName, MessageBoxButtons.OK);
                    return;
                }

                // 時系列で並び替え
                Array.Resize<evLogStruct>(ref evRead, evReadCount);

                // 時系列で早い順に並び替える（降順は (x,y) => y.dt.(秒数).CompareTo(x.dt.(秒数))でできる）
                Array.Sort(evRead, (x, y) => (int)((x.dt - y.dt).TotalSeconds));

                // Fixing the culture to Japanese with the Gregorian calendar keeps the yyyy fields
                // western years; a '/' in these format strings stands for that culture's date
                // separator.
                CultureInfo culture = CultureInfo.CreateSpecificCulture("ja-JP");
                culture.DateTimeFormat.Calendar = new GregorianCalendar();

                int tmpKyokaijikan = kyokaijikan;
                for (int i = 0; i < evReadCount; i++)
                {
                    // Records with a creation year of 1900 or earlier are skipped.
                    if (evRead[i].dt.Year > 1900)
                    {
                        // An event before the border hour belongs to the previous working day:
                        // with border hour 7, an event at 2:15:40 on day 10 becomes day 9 at
                        // 26:15:40. Minutes and seconds come from the last six characters of the
                        // formatted time.
                        if (tmpKyokaijikan > evRead[i].dt.Hour)
                        {
                            string d = string.Format(culture, "{0:yyyy/MM/dd H:mm:ss}", evRead[i].dt);
                            line = string.Format(culture, "{0:yyyy}/{1:MM}/{2:dd} ", evRead[i].dt.AddDays(-1), evRead[i].dt.AddDays(-1), evRead[i].dt.AddDays(-1)) + (evRead[i].dt.Hour + 24).ToString() + d.Substring(d.Length - 6, 6);
                        }
                        else
                        {
                            line = string.Format(culture, "{0:yyyy}/{1:MM}/{2:dd} {3:H:mm:ss}", evRead[i].dt, evRead[i].dt, evRead[i].dt, evRead[i].dt);
                        }
                        // Forces slashes in case the date separator came out as a hyphen, since
                        // later code cuts dates at fixed positions.
                        line = line.Replace("-", "/");

                        if (wday == null)
                        {
                            wday = line;
                        }

                        // Lines are compared on their first ten characters, the date. When the
                        // date changes, the previous line is the last event of the old day and
                        // gives its departure, while this line is the first event of the new day.
                        // Cutting from position 11 to three characters before the end drops the
                        // seconds, so 26:15:40 becomes 26:15.
                        if (wday.Substring(0, 10) != line.Substring(0, 10))
                        {
                            kinmu[kinmuCount].taikin = wday.Substring(11, wday.Length - (11 + 3));
                            // Entry 0 receives only its date here, together with the departure; it
                            // never gets an arrival.
                            if (kinmuCount == 0)
                            {
                                kinmu[kinmuCount].date = wday.Substring(0, 10);
                            }
                            kinmuCount++;

                            // 最大件数を超えた場合
                            if (kinmuCount >= maxArr)
                            {
                                MessageBox.Show("イベントログ読み込みに失敗しました。\nイベントログのサイズが大きすぎるため全てを表示することができません。",
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                break;
                            }

                            // The newest day never receives a departure, because one is written
                            // only when a later date appears.
                            kinmu[kinmuCount].date = line.Substring(0, 10);
                            kinmu[kinmuCount].syukkin = line.Substring(11, line.Length - (11 + 3));
                        }
                        wday = line;
                    }
                }

                // 修正データのWrite先は、bkで読み込んだローカルデータのみを対象にする。
                if (saveOldEventlogFlg && (rmt.computerName == null))
                {
                    // Keeping old times works only for the local log. Each day's log arrival and
                    // departure go into the local Data element, but only where the Day has no
                    // start or end yet, so edits and values kept earlier are never overwritten.
                    if (File.Exists(settingFile) == false)
                    {
                        MessageBox.Show("編集データがありません", Application.ProductName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(settingFile);
                    XmlElement xmlelem = xmldoc.DocumentElement;
                    XmlNodeList xnodelist = xmldoc.GetElementsByTagName("Data");
                    XmlNode xndata = null;
                    // Without any Data element, a new one is made. SelectNodes on itself yields a
                    // one-item list, and because it has no attributes, it is taken as the local
                    // element below.
                    if (xnodelist.Count == 0)
                    {
                        xndata = xmldoc.CreateElement("Data");
                        xnodelist = xndata.SelectNodes(".");
                    }
                    for (int i = 0; i < xnodelist.Count; i++)
                    {
                        if (xnodelist[i].Attributes.Count == 0)
                        {
                            xndata = xnodelist[i];
                            for (int j = 0; j < kinmuCount; j++)
                            {
                                string strDate = kinmu[j].date;

                                int year = Convert.ToInt32(strDate.Substring(0, 4));
                                int month = Convert.ToInt32(strDate.Substring(5, 2));
                                int day = Convert.ToInt32(strDate.Substring(8, 2));

                                // 年チェック
                                bool flg;
                                flg = false;
                                XmlNode xnodeYear = null;
                                // Only this Data element's own Year children are searched here,
                                // not the whole document.
                                for (int k = 0; k < xndata.ChildNodes.Count; k++)
                                {
                                    xnodeYear = xndata.ChildNodes[k];
                                    if (Convert.ToInt32(xnodeYear.Attributes["value"].Value) == year)
                                    {
                                        flg = true;
                                        break;
                                    }
                                }
                                if (!flg)
                                {
                                    xnodeYear = xmldoc.CreateElement("Year");
                                    XmlAttribute xmlYear = xmldoc.CreateAttribute("value");
                                    xmlYear.Value = year.ToString();
                                    xnodeYear.Attributes.Append(xmlYear);
                                }

                                // 月チェック
                                flg = false;
                                XmlNode xnodeMonth = null;
                                for (int k = 0; k < xnodeYear.ChildNodes.Count; k++)
                                {
                                    xnodeMonth = xnodeYear.ChildNodes[k];
                                    if (Convert.ToInt32(xnodeMonth.Attributes["value"].Value) == month)
                                    {
                                        flg = true;
                                        break;
                                    }
                                }
                                if (!flg)
                                {
                                    xnodeMonth = xmldoc.CreateElement("Month");
                                    XmlAttribute xmlMonth = xmldoc.CreateAttribute("value");
                                    xmlMonth.Value = month.ToString();
                                    xnodeMonth.Attributes.Append(xmlMonth);
                                }

                                // 日チェック
                                flg = false;
                                XmlNode xnodeDay = null;
                                for (int k = 0; k < xnodeMonth.ChildNodes.Count; k++)
                                {
                                    xnodeDay = xnodeMonth.ChildNodes[k];
                                    if (Convert.ToInt32(xnodeDay.Attributes["value"].Value) == day)
                                    {
                                        flg = true;
                                        break;
                                    }
                                }
                                if (!flg)
                                {
                                    xnodeDay = xmldoc.CreateElement("Day");
                                    XmlAttribute xmlDay = xmldoc.CreateAttribute("value");
                                    xmlDay.Value = day.ToString();
                                    xnodeDay.Attributes.Append(xmlDay);
                                }

                                if (xnodeDay.Attributes["start"] == null && kinmu[j].syukkin != null)
                                {
                                    XmlAttribute syukkin = xmldoc.CreateAttribute("start");
                                    syukkin.Value = kinmu[j].syukkin;
                                    xnodeDay.Attributes.Append(syukkin);
                                }
                                if (xnodeDay.Attributes["end"] == null && kinmu[j].taikin != null)
                                {
                                    XmlAttribute taikin = xmldoc.CreateAttribute("end");
                                    taikin.Value = kinmu[j].taikin;
                                    xnodeDay.Attributes.Append(taikin);
                                }
                                // AppendChild on a node that already has this parent moves it to
                                // the end instead of copying it, so found nodes are reordered and
                                // new ones inserted. The file is saved after every day.
                                xnodeMonth.AppendChild(xnodeDay);
                                xnodeYear.AppendChild(xnodeMonth);
                                xndata.AppendChild(xnodeYear);
                                xmlelem.AppendChild(xndata);
                                xmldoc.Save(settingFile);
                            }
                        }
                    }
                }

                // デバック
                if (debugMode)
                {
                    // The debug log records the filter, the border hour, the breaks, every record
                    // and the grouped days, in Shift_JIS in the working directory.
                    StreamWriter debugLog = new StreamWriter(".\\debug.log", false, Encoding.GetEncoding("Shift_JIS"));
                    debugLog.WriteLine("イベントID絞り込み=" + EventIdFlg.ToString());
                    if (EventIdFlg)
                    {
                        debugLog.WriteLine("イベントID=" + EventIds);
                    }
                    debugLog.WriteLine("境界時間=" + kyokaijikan.ToString());
                    debugLog.WriteLine("休憩時間=");
                    for (int i = 0; i < numOfKyukei; i++)
                    {
                        debugLog.WriteLine(String.Format("  {0:00}:{1:00} - {2:00}:{3:00}",
                            kyukeiTime[i].startHour, kyukeiTime[i].startMinute, kyukeiTime[i].endHour, kyukeiTime[i].endMinute));
                    }
                    debugLog.WriteLine("--- イベントログ時間,ID ---");
                    foreach (evLogStruct log in evRead)
                    {
                        debugLog.WriteLine(log.dt.ToString() + " ," + log.id.ToString());
                    }
                    debugLog.WriteLine("--- 勤務時間 ---");
                    for (int i = 0; i < kinmuCount; i++)
                    {
                        debugLog.WriteLine(kinmu[i].date + " , " + kinmu[i].syukkin + " , " + kinmu[i].taikin);
                    }
                    debugLog.Close();
                }
            }
            catch (Exception ex)
            {
                // Any other failure is reported here; RunWorkerCompleted still runs and rebuilds
                // from whatever reached kinmu.
                MessageBox.Show("イベントログ読み込みに失敗しました。\n\n" + ex.Message + "\n" + ex.StackTrace,
                                Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Set by a cancelled read and cleared by changeEventLog before each new one.
        /// </summary>
        private static bool backgroundWorker1StopFlg = false;

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            try
            {
                SetProgressBarValue(toolStripProgressBarLoad, e.ProgressPercentage);
            }
            catch (NullReferenceException)
            {
                // なんかエラー出るんだけど動いているので無視する。
            }
        }

        // 勤務データ再読込み非同期処理
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A cancelled read leaves the grid empty, and leaves the pickers and buttons as
            // changeEventLog set them.
            if (backgroundWorker1StopFlg)
            {
                try
                {
                    toolStripStatusLabelMessage.Text = "イベントログ読込みを中止しました。";
                    toolStripProgressBarLoad.Visible = false;
                    toolStripProgressBarLoad.Value = 0;
                }
                catch (NullReferenceException)
                {
                    // なんかエラー出るんだけど動いているので無視する。
                }
                return;
            }
            // Rebuilds the grid from the new kinmu and recalculates; loadFlg is still true from
            // DoWork, which keeps these writes from being saved.
            getEventLog();
            getWorkingTime();

            // 年月月度の選択可能にする
            dateTimePicker1.Enabled = true;
            dateTimePicker2.Enabled = true;
            toolStripButtonExport.Enabled = true;
            toolStripProgressBarLoad.Visible = false;
            toolStripStatusLabelMessage.Text = "";

            Application.DoEvents();
            Thread.Sleep(500);
            Application.DoEvents();

            // On first run, the settings dialog opens once after the first read.
            if (firstExec)
            {
                firstExec = false;
                設定SToolStripMenuItem_Click(null, null);
            }

            // Only interactive runs clear loadFlg; from then on user edits are saved, and closing
            // the form saves the settings. In batch mode it stays true for the picker gating in
            // MainForm_Load.
            if (Environment.GetCommandLineArgs().Length == 1)
            {
                // 起動引数が指定されていない場合は、
                // フォーム内のデータ読み込み終了を通知する。
                loadFlg = false;
            }

            toolStripButtonComputer.Enabled = true;
            toolStripButtonExport.Enabled = true;
            設定SToolStripMenuItem.Enabled = true;
        }

        // 編集データ保存
        private void modifySave(int x, int y)
        {
            // Writes one cell of row y into the Day element for that row's date, under the current
            // computer's Data element, and saves the file. Code writes set dataChangeFlg and end
            // here.
            if (dataChangeFlg)
            {
                // 実行ファイル起動時　or 丸め込み時は何もしない。
                return;
            }
            if (x == 3 || x == 4 || x == 5 || x == 6)
            {
                // 時刻入力チェック
                string tStr = dataGridView1[x, y].Value.ToString();
                // Accepted times are an optional minus, an hour from 0 to 23 with one or two
                // digits, a colon, and minutes from 00 to 59. So 9:05 and -0:30 pass, while 24:00
                // and 9:5 fail. A failing non-empty value is blanked and isn't saved by this call.
                if (!Regex.IsMatch(tStr, @"^(-?[0-1][0-9]|-?[2][0-3]|-?[0-9]):[0-5][0-9]$"))
                {
                    if (tStr != "")
                    {
                        dataGridView1[x, y].Value = "";
                        return;
                    }
                }

                // An emptied worked or overtime cell isn't saved, so the stored value remains;
                // arrival and departure may be saved empty.
                if (x == 5 || x == 6)
                {
                    // 空白以外は有効（23:59以外も半角数チェック）
                    if (tStr.Equals(""))
                    {
                        dataGridView1[x, y].Value = "";
                        return;
                    }
                }
            }

            // 設定保存
            XmlDocument xmldoc = new XmlDocument();
            XmlElement xmlelem;
            if (File.Exists(settingFile))
            {
                xmldoc.Load(settingFile);
                xmlelem = xmldoc.DocumentElement;
            }
            else
            {
                XmlDeclaration decl = xmldoc.CreateXmlDeclaration("1.0", "UTF-8", null);
                xmldoc.AppendChild(decl);
                xmlelem = xmldoc.CreateElement("SaveData");
                xmldoc.AppendChild(xmlelem);
            }

            // Finds the Data element for the current computer: the one without attributes for
            // local, or the one matched on its computer attribute otherwise. The loop doesn't stop
            // early, so the last match is used.
            XmlNodeList xnodelist = xmldoc.GetElementsByTagName("Data");
            XmlNode xndata = null;
            string computer = toolStripComboBoxComputer.Text.ToUpper().Trim();
            for (int i = 0; i < xnodelist.Count; i++)
            {
                if (xnodelist[i].Attributes.Count == 0)
                {
                    if (localComputer == computer)
                    {
                        xndata = xnodelist[i];
                    }
                }
                else if (xnodelist[i].Attributes["computer"].FirstChild.Value == computer)
                {
                    xndata = xnodelist[i];
                }
            }

            // A new Data element gets a computer attribute only for remote machines; it is
            // attached to the root at the end.
            if (xndata == null)
            {
                xndata = xmldoc.CreateElement("Data");
                if (computer != localComputer)
                {
                    XmlAttribute computerNameAttr = xmldoc.CreateAttribute("computer");
                    computerNameAttr.Value = computer;
                    xndata.Attributes.Append(computerNameAttr);
                }
            }

            // Year elements are searched across the whole document and accepted only when their
            // parent Data belongs to the current computer; otherwise a new Year is made.
            XmlNodeList yearNodeList = xmldoc.GetElementsByTagName("Year");
            XmlNode yearNode = null;

            if (yearNodeList.Count == 0)
            {
                yearNode = xmldoc.CreateElement("Year");
                XmlAttribute xmlYear = xmldoc.CreateAttribute("value");
                xmlYear.Value = dataGridYYYYMMDD[y].Year.ToString();
                yearNode.Attributes.Append(xmlYear);
            }
            else
            {
                bool foundYearFlg = false;
                for (int i = 0; i < yearNodeList.Count; i++)
                {
                    yearNode = yearNodeList[i];
                    for (int j = 0; j < yearNode.Attributes.Count; j++)
                    {
                        if (yearNode.Attributes[j].Name.Equals("value"))
                        {
                            if (yearNode.Attributes[j].Value.Equals(dataGridYYYYMMDD[y].Year.ToString()))
                            {
                                XmlNode parentNode = yearNode.ParentNode;
                                if (parentNode.Attributes.Count == 0)
                                {
                                    if (computer == localComputer)
                                    {
                                        foundYearFlg = true;
                                        break;
                                    }
                                }

                                for (int k = 0; k < parentNode.Attributes.Count; k++)
                                {
                                    if (parentNode.Attributes[k].Name == "computer" && parentNode.Attributes[k].Value == computer)
                                    {
                                        foundYearFlg = true;
                                    }
                                }
                                break;
                            }
                        }
                    }
                    if (foundYearFlg)
                    {
                        break;
                    }
                }
                if (!foundYearFlg)
                {
                    yearNode = xmldoc.CreateElement("Year");
                    XmlAttribute xmlYear = xmldoc.CreateAttribute("value");
                    xmlYear.Value = dataGridYYYYMMDD[y].Year.ToString();
                    yearNode.Attributes.Append(xmlYear);
                }
            }

            XmlNode monthNode = null;
            bool flg = false;
            // Month and Day are looked up among the chosen parent's children, and created when
            // missing.
            for (int i = 0; i < yearNode.ChildNodes.Count; i++)
            {
                monthNode = yearNode.ChildNodes[i];
                if (monthNode.Attributes["value"].Value.Equals(dataGridYYYYMMDD[y].Month.ToString()))
                {
                    flg = true;
                    break;
                }
            }
            if (!flg)
            {
                monthNode = xmldoc.CreateNode(XmlNodeType.Element, "Month", null);
                XmlAttribute xmlMonth = xmldoc.CreateAttribute("value");
                xmlMonth.Value = dataGridYYYYMMDD[y].Month.ToString();
                monthNode.Attributes.Append(xmlMonth);
            }
            // AppendChild also moves an existing Month to the end of its Year, so months aren't
            // duplicated.
            yearNode.AppendChild(monthNode);
            
            XmlNode dayNode = null;
            flg = false;
            // The day number comes from characters 3 and 4 of the MM/dd date text, so 05/07 gives
            // 7.
            int day = Convert.ToInt32(dataGridView1[1, y].Value.ToString().Substring(3, 2));
            for (int i = 0; i < monthNode.ChildNodes.Count; i++)
            {
                dayNode = monthNode.ChildNodes[i];
                if (dayNode.Attributes["value"].Value.Equals(day.ToString()))
                {
                    flg = true;
                    break;
                }
            }
            if (!flg)
            {
                dayNode = xmldoc.CreateNode(XmlNodeType.Element, "Day", null);
            }
            // Appending an attribute whose name is already present replaces the old one. So the
            // value attribute and the field attributes below overwrite earlier values rather than
            // piling up.
            XmlAttribute xmlDay = xmldoc.CreateAttribute("value");
            xmlDay.Value = day.ToString();
            dayNode.Attributes.Append(xmlDay);

            // Column 0 is stored as holiday, 3 as start, 4 as end, 5 as jitudo and 6 as zangyo,
            // while column 7 becomes the Day's text.
            switch(x)
            {
                case 0:
                    // 休日
                    XmlAttribute kyuujitsu = xmldoc.CreateAttribute("holiday");
                    kyuujitsu.Value = dataGridView1[x, y].Value.ToString();
                    dayNode.Attributes.Append(kyuujitsu);
                    break;

                case 3:
                    // 出勤
                    XmlAttribute syukkin = xmldoc.CreateAttribute("start");
                    syukkin.Value = dataGridView1[x, y].Value.ToString();
                    dayNode.Attributes.Append(syukkin);
                    break;

                case 4:
                    // 退勤
                    XmlAttribute taikin = xmldoc.CreateAttribute("end");
                    taikin.Value = dataGridView1[x, y].Value.ToString();
                    dayNode.Attributes.Append(taikin);
                    break;

                case 5:
                    // 実働
                    XmlAttribute jitudo = xmldoc.CreateAttribute("jitudo");
                    jitudo.Value = dataGridView1[x, y].Value.ToString();
                    dayNode.Attributes.Append(jitudo);
                    break;

                case 6:
                    // 残業
                    XmlAttribute zangyo = xmldoc.CreateAttribute("zangyo");
                    zangyo.Value = dataGridView1[x, y].Value.ToString();
                    dayNode.Attributes.Append(zangyo);
                    break;

                case 7:
                    // 備考
                    if (dayNode.ChildNodes.Count > 0)
                    {
                        // Only one text child is kept, matching viewModifyData's check for a
                        // single child.
                        dayNode.RemoveChild(dayNode.FirstChild);
                    }
                    XmlText bikou = xmldoc.CreateTextNode(dataGridView1[x, y].Value.ToString());
                    dayNode.AppendChild(bikou);
                    break;
            }

            // value以外の属性か備考がある場合のみDayノードを追加する。
            if (dayNode.Attributes.Count > 1 || dayNode.ChildNodes.Count > 0)
            {
                // A Day with only its value attribute and no remark isn't attached, so a new one
                // is dropped; a Day that was already in the file stays.
                monthNode.AppendChild(dayNode);
            }
            
            // Year is appended under Data and Data under the root again, which attaches new nodes
            // and moves existing ones to the end.
            xndata.AppendChild(yearNode);
            xmlelem.AppendChild(xndata);
            xmldoc.Save(settingFile);
        }

        private void setBikouColumnWidth()
        {
            // The remark column takes the grid width left after columns 0 to 6 and a fixed 65
            // pixels, but never less than its MinimumWidth. With the designer widths of 30, 50, 30
            // and four times 55, the fixed part is 395, so a 572-pixel grid gives 177.
            int tmpW = 65;
            for (int i = 0; i <= 6; i++)
            {
                tmpW += dataGridView1.Columns[i].Width;
            }
            dataGridView1.Columns[7].Width = Math.Max(dataGridView1.Columns[7].MinimumWidth, dataGridView1.Width - tmpW);
        }

        // 画面サイズ変更
        private void MainForm_SizeChanged(object sender, System.EventArgs e)
        {
            // Resizing the window resizes only the remark column; the other widths stay as the
            // user set them.
            setBikouColumnWidth();
        }

        // カラム幅サイズ変更
        private void dataGridView1_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // Lines the status labels up under the grid. The message label spans columns 0 to 3
            // plus 19 pixels, and the total, worked and overtime labels take the widths of columns
            // 4, 5 and 6.
            int tmpW = 19;
            for (int i = 0; i <= 3; i++)
            {
                tmpW += dataGridView1.Columns[i].Width;
            }

            toolStripStatusLabelMessage.Width = tmpW;
            toolStripStatusLabelTotal.Width = dataGridView1.Columns[4].Width;
            toolStripStatusLabelJitudo.Width = dataGridView1.Columns[5].Width;
            toolStripStatusLabelZangyo.Width = dataGridView1.Columns[6].Width;

            setBikouColumnWidth();
        }

        // セル右クリック時のイベントを登録
        private void dataGridView1_CellContextMenuStripNeeded(object sender,
                                                              DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            // Builds the clear item's caption from the dates of all rows that have a selected
            // cell, and disables the menu when nothing is selected.
            bool[] deleteData = new bool[31];
            string delMsg;

            if (dataGridView1.SelectedCells.Count <= 0)
            {
                // 何も選択していない場合はメニューを表示させない。
                contextMenuStrip1.Enabled = false;
                return;
            }

            contextMenuStrip1.Enabled = true;

            for (int i = 0; i < 31; i++)
            {
                deleteData[i] = false;
            }

            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                deleteData[dataGridView1.SelectedCells[i].RowIndex] = true;
            }

            delMsg = null;

            for (int i = 0; i < 31; i++)
            {
                if (deleteData[i])
                {
                    // Convert.ToInt32 drops leading zeros, so rows 05/07 and 05/08 read 5/7、5/8 in
                    // the caption.
                    string[] strArr = dataGridView1[1, i].Value.ToString().Split('/');
                    if (strArr.Length == 2)
                    {
                        int mm = Convert.ToInt32(strArr[0]);
                        int dd = Convert.ToInt32(strArr[1]);

                        delMsg += string.Format("{0}/{1}、", mm, dd);
                    }
                }
            }

            if (dataGridView1.SelectedCells.Count <= 0)
            {
                mm月dd日の編集データをクリアDToolStripMenuItem.Text =
                                                        "編集データをクリア(&D)";
                contextMenuStrip1.Enabled = false;
            }
            else
            {
                // Removes the separator left after the last date.
                if (delMsg[delMsg.Length - 1]=='、')
                {
                    delMsg = delMsg.Substring(0, delMsg.Length - 1);
                }
                mm月dd日の編集データをクリアDToolStripMenuItem.Text = delMsg + "の編集データをクリア(&D)";
                contextMenuStrip1.Enabled = true;
            }

        }

        // MouseDown
        private void dataGridView1_MouseDown(object sender, MouseEventArgs e)
        {
            bool flg;
            if (dataGridView1.RowCount > 0)
            {
                flg = true;
            }
            else
            {
                flg = false;
            }

            // DataGridViewセル右クリック行に該当するコピーを処理を行うように実装しているので
            // 行が１行も無い場合（DataGridViewオブジェクトのGetClipboardContentでデバッグエラー
            // が発生する）ので、メニューを使用不可にする。
            for (int i = 0; i < contextMenuStrip1.Items.Count; i++)
            {
                // The flag is applied to every item, separators included; MouseUp then adjusts the
                // paste item.
                contextMenuStrip1.Items[i].Enabled = flg;
            }
        }

        // MouseUp
        private void dataGridView1_MouseUp(object sender, MouseEventArgs e)
        {
            // Paste is offered only when no selected cell is the holiday checkbox or read-only,
            // since paste writes the same text into every selected cell.
            貼り付けVToolStripMenuItem.Enabled = true;
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                if (dataGridView1.SelectedCells[i].ColumnIndex == 0)
                {
                    // 休日列を含む場合
                    貼り付けVToolStripMenuItem.Enabled = false;
                    break;
                }
                else if (dataGridView1.SelectedCells[i].ReadOnly)
                {
                    // 編集不可のセルを含む場合
                    貼り付けVToolStripMenuItem.Enabled = false;
                    break;
                }
            }
        }

        // プログレスバーを進めるための処理
        public static void SetProgressBarValue(System.Windows.Forms.ToolStripProgressBar pb, int val)
        {
            // When moving forward, the bar is set one past the target and then back. If the target
            // equals Maximum, Maximum is raised by one for a moment so the one-past value is
            // legal. When moving backward, the value is set directly.
            if (pb.Value < val)
            {
                if (val < pb.Maximum)
                {
                    pb.Value = val + 1;
                    pb.Value = val;
                }
                else
                {
                    pb.Maximum++;
                    pb.Value = val + 1;
                    pb.Value = val;
                    pb.Maximum--;
                }
            }
            else
            {
                pb.Value = val;
            }
        }

        private void dataGridView1_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // 右クリックされたセルを選択して右クリックメニュー制御処理を行う。
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Excelのごとく右クリックした場合に、選択したセル範囲から外れずコピーが行われるように制御する。
                bool wasSelectedFlg = false;
                // A right click inside the current selection keeps it, so the menu works on the
                // whole range, while a click outside replaces the selection with the clicked cell.
                // Header clicks, with index -1, clear the selection without selecting anything.
                for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
                {
                    if (dataGridView1.SelectedCells[i].ColumnIndex == e.ColumnIndex &&
                           dataGridView1.SelectedCells[i].RowIndex == e.RowIndex)
                    {
                        wasSelectedFlg = true;
                        break;
                    }
                }
                if (!wasSelectedFlg)
                {
                    dataGridView1.ClearSelection();
                }

                if (e.ColumnIndex >= 0 && e.RowIndex >= 0)
                {
                    dataGridView1[e.ColumnIndex, e.RowIndex].Selected = true;
                }
            }
        }

        // イベントログ再読込
        private void changeEventLog(string targetPC)
        {
            
            // Returns until MainForm_Load has read the settings.
            if (!loadXmlFlg)
            {
                return;
            }

            // Cleared so that an earlier cancelled read doesn't suppress this read's rebuild.
            backgroundWorker1StopFlg = false;

            // Another read can't start while one is running: the combo text is put back to the
            // computer being read, and the request is dropped.
            if (backgroundWorker1.IsBusy)
            {
                string computerName = rmt.computerName;
                if (computerName == null)
                {
                    computerName = localComputer;
                }
                toolStripComboBoxComputer.Text = computerName;
                return;
            }

            // The grid and totals are cleared before the new read so no stale rows remain.
            clearKinmuList();

            // コンピュータコンボ設定が変更された場合
            if (targetPC == localComputer)
            {
                // Null selects the local log in backgroundWorker1.
                rmt.computerName = null;
            }
            else
            {
                // ドロップダウンからコンピュータが選択された場合は
                // XmlからコンピュータIDとパスワードを取得する
                rmt.computerName = targetPC;
                // Looks up stored credentials for the computer in the settings file. If none are
                // found, or anything fails, rmt keeps the domain, user and password it already
                // had, which is how values just entered in the login dialog reach the read.
                try
                {
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(settingFile);
                    XmlNodeList xndata = xmldoc.GetElementsByTagName("Data");
                    for (int i = 0; i < xndata.Count; i++)
                    {
                        XmlNode xnode = xndata[i];
                        if (xnode.Attributes.Count > 0)
                        {
                            if (xnode.Attributes["computer"].Value == rmt.computerName)
                            {
                                XmlAttribute xat = xnode.Attributes["id"];
                                string str = xat.Value;
                                if (str.IndexOf("\\") == -1)
                                {
                                    rmt.domain = "";
                                    rmt.user = xat.Value;
                                }
                                else
                                {
                                    int p = str.IndexOf("\\");
                                    rmt.domain = str.Substring(0, p);
                                    rmt.user = str.Substring(p + 1, str.Length - p - 1);
                                }
                                xat = xnode.Attributes["pw"];
                                if (xat.Value != null)
                                {
                                    string Pw;
                                    try
                                    {
                                        // Passwords are stored as Base64 of DPAPI output protected
                                        // for the current Windows user; values that DPAPI rejects
                                        // are passed to ClassEncrypt.DecryptString instead.
                                        Pw = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(xat.Value), null, DataProtectionScope.CurrentUser));
                                    }
                                    catch (CryptographicException)
                                    {
                                        // 利用者ごとの鍵で保存する前の形式
                                        Pw = ClassEncrypt.DecryptString(xat.Value, "ge");
                                    }
                                    rmt.password = Pw;
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {

                }
            }

            // 対象データを時系列で取得
            kinmu = new kinmuStruct[maxArr];

            // プログレスバー等表示設定
            toolStripStatusLabelMessage.Text = "イベントログ読み込み中...";
            // Shows progress, and disables login, export and settings until RunWorkerCompleted
            // enables them again.
            toolStripProgressBarLoad.Visible = true;
            toolStripButtonComputer.Enabled = false;
            toolStripButtonExport.Enabled = false;
            設定SToolStripMenuItem.Enabled = false;
            if (backgroundWorker1.IsBusy)
            {
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            // バックグラウンドで処理を非同期に行う
            backgroundWorker1.RunWorkerAsync();
        }

        private void clearKinmuList()
        {
            // Clearing the DataSet removes the grid rows through the binding.
            dataSet1.Clear();
            toolStripStatusLabelJitudo.Text = "";
            toolStripStatusLabelZangyo.Text = "";
        }

        // ログインダイアログ表示
        private bool showLoginDialog(string targetPC)
        {
            // Offers every remembered remote computer in the dialog, skipping the local entry at
            // index 0 and any names the dialog already lists. On OK, the name, split user name,
            // password and save choice go into rmt before the reload starts. Cancel returns false,
            // and any other result returns true.
            loginForm frm = new loginForm(targetPC);

            // リストにあるコンピュータをダイアログに追加する
            for (int i = 1; i < toolStripComboBoxComputer.Items.Count; i++)
            {
                bool flg = false;
                for (int j = 0; j < frm.comboBoxComputer.Items.Count; j++)
                {
                    if (toolStripComboBoxComputer.Items[i].ToString() == frm.comboBoxComputer.Items[j].ToString())
                    {
                        flg = true;
                    }
                }
                if (!flg)
                {
                    frm.comboBoxComputer.Items.Add(toolStripComboBoxComputer.Items[i].ToString());
                }
            }
            DialogResult dlgRtn = frm.ShowDialog();
            if (dlgRtn == DialogResult.OK)
            {
                this.Cursor = Cursors.WaitCursor;

                // Names are upper-cased and trimmed so they match the keys used by modifyLoad,
                // modifySave and the stored credentials.
                string computerName = frm.comboBoxComputer.Text.ToUpper().Trim();

                rmt.computerName = frm.comboBoxComputer.Text.ToUpper().Trim();
                string str = frm.textBoxUsername.Text;
                if (str.IndexOf("\\") == -1)
                {
                    rmt.domain = "";
                    rmt.user = frm.textBoxUsername.Text;
                }
                else
                {
                    int p = str.IndexOf("\\");
                    rmt.domain = str.Substring(0, p);
                    rmt.user = str.Substring(p + 1, str.Length - p - 1);
                }
                rmt.password = frm.textBoxPassword.Text;
                rmt.isSave = frm.checkBoxSave.Checked;

                toolStripComboBoxComputer.Text = computerName;
                // changeEventLog finds no stored credentials for a new name, so the values just
                // put into rmt are the ones used.
                changeEventLog(toolStripComboBoxComputer.Text);

                this.Cursor = Cursors.Default;
            }
            else if (dlgRtn == DialogResult.Cancel)
            {
                return false;
            }

            return true;
        }

        // 何かリモート操作した場合は記憶しておく
        private void modifyIdPw(string computer, string domain, string userId, string password)
        {
            // Stores the id and password for a computer in the attributes of its Data element. The
            // password is protected with DPAPI for the current user and Base64-encoded, and a null
            // password stays null.
            string encPw = password;
            if (password != null)
            {
                // 利用者ごとの鍵（DPAPI）で暗号化する
                encPw = Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(password), null, DataProtectionScope.CurrentUser));
            }
            if (domain != null)
            {
                userId = domain + "\\" + userId;
            }

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(settingFile);
            XmlElement element = xmldoc.DocumentElement;
            XmlNodeList xndata = xmldoc.GetElementsByTagName("Data");
            // With no Data element at all, a new one is written only when both id and password are
            // present; a call with nulls then changes nothing.
            if (xndata.Count == 0)
            {
                if ((userId != null) && (encPw != null))
                {
                    XmlNode node = xmldoc.CreateElement("Data");
                    XmlAttribute xa;

                    xa = xmldoc.CreateAttribute("computer");
                    xa.Value = computer;
                    node.Attributes.Append(xa);

                    xa = xmldoc.CreateAttribute("id");
                    xa.Value = userId;
                    node.Attributes.Append(xa);

                    xa = xmldoc.CreateAttribute("pw");
                    xa.Value = encPw;
                    node.Attributes.Append(xa);

                    element.AppendChild(node);
                }
            }
            else
            {
                bool flg = false;
                for (int i = 0; i < xndata.Count; i++)
                {
                    XmlNode node = xndata[i];
                    for (int j = 0; j < node.Attributes.Count; j++)
                    {
                        // For an existing element, a missing id or pw is added, a blank one is
                        // removed, and any other value is replaced, since Append swaps out an
                        // attribute of the same name.
                        if (node.Attributes[j].Name == "computer" && node.Attributes[j].Value == computer)
                        {
                            XmlAttribute xa;

                            if (node.Attributes["id"] == null)
                            {
                                xa = xmldoc.CreateAttribute("id");
                                xa.Value = userId;
                                node.Attributes.Append(xa);
                            }
                            else
                            {
                                if (node.Attributes["id"].Value.Trim() == "")
                                {
                                    node.Attributes.Remove(node.Attributes["id"]);
                                }
                                else
                                {
                                    xa = xmldoc.CreateAttribute("id");
                                    xa.Value = userId;
                                    node.Attributes.Append(xa);
                                }
                            }

                            if (node.Attributes["pw"] == null)
                            {
                                xa = xmldoc.CreateAttribute("pw");
                                xa.Value = encPw;
                                node.Attributes.Append(xa);
                            }
                            else
                            {
                                if (node.Attributes["pw"].Value.Trim() == "")
                                {
                                    node.Attributes.Remove(node.Attributes["pw"]);
                                }
                                else
                                {
                                    xa = xmldoc.CreateAttribute("pw");
                                    xa.Value = encPw;
                                    node.Attributes.Append(xa);
                                }
                            }
                            flg = true;
                            break;
                        }
                    }
                    if (flg)
                    {
                        break;
                    }
                }
                // A computer without its own element gets a new one with all three attributes.
                if (!flg)
                {
                    XmlNode node = xmldoc.CreateElement("Data");
                    XmlAttribute xa;

                    xa = xmldoc.CreateAttribute("computer");
                    xa.Value = computer;
                    node.Attributes.Append(xa);

                    xa = xmldoc.CreateAttribute("id");
                    xa.Value = userId;
                    node.Attributes.Append(xa);

                    xa = xmldoc.CreateAttribute("pw");
                    xa.Value = encPw;
                    node.Attributes.Append(xa);

                    element.AppendChild(node);
                }
            }
            xmldoc.Save(settingFile);
        }

        // イベントビューアーを開く
        private void イベントビューアを開くIToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();

                // Started through the shell; if it can't be launched, the exception is swallowed.
                psi.FileName = "eventvwr.exe";
                psi.UseShellExecute = true;
                psi.Verb = "open";
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        // ヘルプを開く
        private void showHelp()
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.UseShellExecute = true;
            // Opens the help page with the shell's default handler for web addresses.
            psi.FileName = "https://www.lormeria.example/help/getevlog/";

            Process.Start(psi);
        }

        // 「コンピュータ」コンボで再表示メニュー選択押下
        private void 再表示ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Reads the log again for the computer named in the combo.
            changeEventLog(toolStripComboBoxComputer.Text);
        }

        // セル範囲選択変更
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            int tmpjikan = 0;
            bool flg = true;
            toolStripStatusLabelSelectTime.Text = "";

            // Sums a multi-cell selection when every selected cell is in the same column and that
            // column is worked or overtime; blanks are skipped. Cells holding 1:30 and -0:45 add
            // up to 90 minus 45, shown as 0:45, and a zero sum shows nothing.
            if (dataGridView1.SelectedCells.Count < 2)
            {
                // 選択セルが0と1場合は、なにもしない。
                return;
            }

            int sel0ColumnIndex = dataGridView1.SelectedCells[0].ColumnIndex;
            for (int i = 0; i < dataGridView1.SelectedCells.Count; i++)
            {
                int tmpidx = dataGridView1.SelectedCells[i].ColumnIndex;

                // 時刻計算は実働と残業のみ対象
                if (tmpidx == 5 || tmpidx == 6)
                {
                    if (sel0ColumnIndex != tmpidx)
                    {
                        // 時刻計算は同じ列を選択していない場合
                        flg = false;
                        break;
                    }
                    else
                    {
                        if (dataGridView1.SelectedCells[i].Value.ToString() == "")
                        {
                            continue;
                        }

                        string str = dataGridView1.SelectedCells[i].Value.ToString();
                        tmpjikan = tmpjikan + getHour(str) * 60 + getMinute(str);
                    }

                }
                else
                {
                    flg = false;
                    break;
                }
            }

            if (flg)
            {
                if (tmpjikan == 0)
                {
                    toolStripStatusLabelSelectTime.Text = "";
                    return;
                }

                // The sign is written once and both parts use the absolute value, so -75 shows as
                // -1:15.
                toolStripStatusLabelSelectTime.Text = (tmpjikan < 0 ? "-" : "") + (Math.Abs(tmpjikan) / 60).ToString("0") + ":" + (Math.Abs(tmpjikan) % 60).ToString("00");
            }
            else
            {
                toolStripStatusLabelSelectTime.Text = "";
            }
        }

        // 保存処理
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // e.Argument には非同期メソッドに渡される引数
            SaveFileDialog sfd = (SaveFileDialog)e.Argument;

            // ファイルの保存
            string fileName = sfd.FileName;

            // Writes the grid's current period to the file named in the dialog object, in the
            // format given by its FilterIndex. endYearFlg switches the year prefix for MM/dd dates
            // from yearS to yearE at the first row dated 01. So a period starting on day 21 of
            // month 12 writes the earlier year up to 12/31 and the later one from 01/01.
            string dekita = null;
            bool endYearFlg = false;

            // 保存フォルダが無ければ保存処理をしない。
            string folder = Path.GetDirectoryName(fileName);
            // No file is written when the target folder is missing.
            if (Directory.Exists(folder) == false)
            {
                MessageBox.Show("ファイルの保存に失敗しました。\n\n出力先フォルダが存在しません。\n" + folder,
                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            switch (sfd.FilterIndex)
            {
                case 1:
                    backgroundWorker2.ReportProgress(0);
                    // For xlsx, a working copy of the template goes to the temp folder, taken from
                    // the configured file when it exists and from the embedded resource otherwise.
                    string tempBaseFile = Path.GetTempPath() + "base.xlsx";
                    if (File.Exists(excelBaseFile))
                    {
                        File.Copy(excelBaseFile, tempBaseFile);
                    }
                    else
                    {
                        try
                        {
                            Stream strStm =
                                Assembly.GetExecutingAssembly().
                                    GetManifestResourceStream("getEvlog.IncludeFiles.base.xlsx");
                            FileStream fs =
                                new FileStream(tempBaseFile, FileMode.CreateNew);
                            byte[] buf = new byte[(int)strStm.Length];
                            strStm.Read(buf, 0, (int)strStm.Length);
                            fs.Write(buf, 0, (int)strStm.Length);
                            strStm.Close();
                            fs.Close();
                            backgroundWorker2.ReportProgress(10);
                        }
                        catch (Exception fe)
                        {
                            try
                            {
                                if (File.Exists(tempBaseFile))
                                {
                                    File.Delete(tempBaseFile);
                                }
                                MessageBox.Show("雛形Excelファイルの準備に失敗しました。\n" + fe.Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            catch (IOException ioe)
                            {
                                MessageBox.Show("雛形Excelファイルの準備に失敗しました。\n" + ioe.Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                    }
                    if (File.Exists(tempBaseFile))
                    {
                        XLWorkbook book = new XLWorkbook(tempBaseFile);
                        try
                        {
                            backgroundWorker2.ReportProgress(20);
                            IXLRange xlrange;

                            // The template needs a sheet named setting, which maps item names in
                            // column A to range addresses in column B, and the sheet that receives
                            // the data.
                            IXLWorksheet settingSheet = book.Worksheets.FirstOrDefault(s => s.Name == "setting");
                            IXLWorksheet inputSheet = book.Worksheets.FirstOrDefault(s => s.Name == "勤務表");

                            int i = 1;
                            // Counts the mapping rows up to the first empty name, at most 49.
                            for (; i < 50; i++)
                            {
                                if (settingSheet.Cell(i, 1).Value.ToString().Trim().Length == 0)
                                {
                                    break;
                                }
                            }

                            for (int row = 1; row < i; row++)
                            {
                                string item = settingSheet.Cell(row, 1).Value.ToString();
                                if (item.Trim().Length == 0)
                                {
                                    break;
                                }

                                string refName = settingSheet.Cell(row, 2).Value.ToString();
                                xlrange = inputSheet.Range(refName);
                                // Column items are written downwards from the mapped range, one
                                // grid row per sheet row, through GetOffsetRange. Totals, year and
                                // month go into the range itself, and the holiday item writes a
                                // mark only for checked rows.
                                switch (item)
                                {
                                    case "曜日":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[2, j].Value.ToString();
                                        }
                                        break;

                                    case "出勤":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[3, j].Value.ToString();
                                        }
                                        break;

                                    case "退勤":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[4, j].Value.ToString();
                                        }
                                        break;

                                    case "実働":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[5, j].Value.ToString();
                                        }
                                        break;

                                    case "残業":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[6, j].Value.ToString();
                                        }
                                        break;

                                    case "備考":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[7, j].Value.ToString();
                                        }
                                        break;

                                    case "実働合計":
                                        xlrange.Value = toolStripStatusLabelJitudo.Text;
                                        break;

                                    case "残業合計":
                                        xlrange.Value = toolStripStatusLabelZangyo.Text;
                                        break;

                                    case "年":
                                        xlrange.Value = dateTimePicker1.Value.Year.ToString() + "年";
                                        break;

                                    case "月":
                                        xlrange.Value = dateTimePicker2.Value.Month.ToString() + "月度";
                                        break;

                                    case "休":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            if (dataGridView1[0, j].Value.ToString() == "True")
                                            {
                                                GetOffsetRange(xlrange, j, 0).Value = "■";
                                            }
                                        }
                                        break;

                                    case "日":
                                        for (int j = 0; j < dataGridView1.Rows.Count; j++)
                                        {
                                            GetOffsetRange(xlrange, j, 0).Value = dataGridView1[1, j].Value.ToString();
                                        }

                                        break;

                                    // Any other name takes the value of the export item with that
                                    // name; a name with no item leaves the range untouched.
                                    default:
                                        // Excel出力項目指定
                                        for (int j = 0; j < numOfExcelItems; j++)
                                        {
                                            if (excelItem[j].itemName == item)
                                            {
                                                xlrange.Value = excelItem[j].value;
                                                break;
                                            }
                                        }
                                        break;
                                }
                                // Progress runs from 20 towards 100 over the mapping rows in
                                // integer steps. With 10 rows, i is 11, so the step is 80 / 11 = 7
                                // and row 10 reports 90.
                                backgroundWorker2.ReportProgress((100 - 20) / i * row + 20);
                            }
                            backgroundWorker2.ReportProgress(100);

                            // Column A of the data sheet is hidden, and the mapping sheet deleted,
                            // before saving.
                            inputSheet.Columns("A").Hide();

                            settingSheet.Delete();

                            // ライセンスを登録する。
                            if (checkLicense() == false)
                            {
                                // ライセンス未登録
                                int rndTmp = new Random().Next(3);
                                // Without a license, about one export in three gets a trial note
                                // in B1. Every such export gets a note in B40 and a sheet
                                // protection whose password is built from the current time.
                                if (rndTmp == 0)
                                {
                                    var range = inputSheet.Cell("B1");
                                    range.Value = "試用期間中";
                                    range.Style.Font.FontSize = 9;
                                    range.Style.Font.FontColor = XLColor.Red;
                                    range.Style.Font.Bold = true;
                                }

                                var range1 = inputSheet.Cell("B40");
                                range1.Value = "※ライセンス未登録";
                                string pw = DateTime.Now.ToString("yyyyMMddHHmm");
                                inputSheet.Protect(pw, XLProtectionAlgorithm.Algorithm.SimpleHash);
                            }

                            // 名前を付けて保存する
                            book.SaveAs(sfd.FileName);
                        }
                        catch (Exception exp)
                        {
                            try
                            {
                                // A failed save removes a partly written output file.
                                if (File.Exists(sfd.FileName))
                                {
                                    File.Delete(sfd.FileName);
                                }
                                MessageBox.Show("Excelファイルの保存に失敗しました。\n" + exp.Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                            catch (IOException ioe)
                            {
                                MessageBox.Show("Excelファイルの保存に失敗しました。\n" + ioe.Message,
                                    Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }
                        }
                        // The temp copy is removed whether or not the save worked, so the next
                        // export can create it again.
                        if (File.Exists(tempBaseFile))
                        {
                            try
                            {
                                File.Delete(tempBaseFile);
                            }
                            catch (IOException)
                            {
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show("Excelの雛形ファイル準備に失敗しました。",
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    break;

                case 2:
                    // CSV with custom type ysad uses a fixed header, the Windows user name as a
                    // column, and a final total line with the sum of worked time.
                    if (customType == "ysad")
                    {
                        string tantoshaNo = System.Environment.GetEnvironmentVariable("USERNAME");
                        dekita = "日付,社員番号,曜日,起動時間,停止時間,稼働時間\r\n";
                        for (int i = 1; i <= dataSet1.Tables["勤務時間"].Rows.Count; i++)
                        {
                            DataRow dataRow = dataSet1.Tables["勤務時間"].Rows[i - 1];
                            if (dataRow["日"].ToString().Substring(3,2) == "01")
                            {
                                endYearFlg = true;
                            }
                            if (endYearFlg)
                            {
                                dekita += yearE.ToString("0000/") + dataRow["日"]?.ToString() + ",";
                            }
                            else
                            {
                                dekita += yearS.ToString("0000/") + dataRow["日"]?.ToString() + ",";
                            }

                            dekita += tantoshaNo + "," +
                                    dataRow["曜日"]?.ToString() + "," +
                                    dataRow["出勤時間"]?.ToString() + "," +
                                    dataRow["退勤時間"]?.ToString() + "," +
                                    dataRow["実働時間"]?.ToString() + "\r\n";
                        }
                        dekita += "合計,,,,," + toolStripStatusLabelJitudo.Text + "\r\n";
                    }
                    else
                    {
                        // Default CSV writes the configured header as is, then each row's fields
                        // in a fixed order: holiday, date, arrival, departure, worked, overtime,
                        // remark. Each field is included when its name occurs anywhere in the
                        // header. With the header 日付,出勤時間 a row reads yyyy/MM/dd,H:mm followed by
                        // a trailing comma.
                        dekita = csvColumn + "\r\n";
                        for (int i = 1; i <= dataSet1.Tables["勤務時間"].Rows.Count; i++)
                        {
                            DataRow dataRow = dataSet1.Tables["勤務時間"].Rows[i - 1];
                            if (csvColumn.IndexOf("休日フラグ") >= 0)
                            {
                                dekita += dataRow["休日"]?.ToString() + ",";
                            }
                            if (csvColumn.IndexOf("日付") >= 0)
                            {
                                if (dataRow["日"].ToString().Substring(3, 2) == "01")
                                {
                                    endYearFlg = true;
                                }
                                if (endYearFlg)
                                {
                                    dekita += yearE.ToString("0000/") + dataRow["日"]?.ToString() + ",";
                                }
                                else
                                {
                                    dekita += yearS.ToString("0000/") + dataRow["日"]?.ToString() + ",";
                                }
                            }
                            if (csvColumn.IndexOf("出勤時間") >= 0)
                            {
                                dekita += dataRow["出勤時間"]?.ToString() + ",";
                            }
                            if (csvColumn.IndexOf("退勤時間") >= 0)
                            {
                                dekita += dataRow["退勤時間"]?.ToString() + ",";
                            }
                            if (csvColumn.IndexOf("実働時間") >= 0)
                            {
                                dekita += dataRow["実働時間"]?.ToString() + ",";
                            }
                            if (csvColumn.IndexOf("残業時間") >= 0)
                            {
                                dekita += dataRow["残業時間"]?.ToString() + ",";
                            }
                            if (csvColumn.IndexOf("備考") >= 0)
                            {
                                // ダブルクォーテーションで囲むと備考の中に改行を含んでもCSVとして処理が可能。
                                if (dataRow["備考"].ToString() != "")
                                {
                                    // Inner quotes are doubled, the usual escape inside a quoted
                                    // CSV field.
                                    dekita += "\"" + dataRow["備考"]?.ToString().Replace("\"", "\"\"") + "\"";
                                }
                                else
                                {
                                    dekita += dataRow["備考"]?.ToString();
                                }
                            }
                            dekita += "\r\n";
                        }

                        // ライセンスを登録しない場合はCSVに未登録を表示する。
                        if (checkLicense() == false)
                        {
                            // Unlicensed CSV exports get a note line in about one run out of
                            // three.
                            int rndTmp = new Random().Next(3);
                            if (rndTmp == 0)
                            {
                                dekita += "\r\n※ライセンス未登録\r\n";
                            }
                        }
                    }
                    try
                    {
                        // Registers the code page provider so that Shift_JIS can be obtained on
                        // .NET Core and later.
                        Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);
                        // Opened in append mode: the interactive export deletes the file first,
                        // and the command-line batch deletes it once and then appends each month.
                        // WriteLine adds one more line break after the text's own, which leaves a
                        // blank line after each block.
                        StreamWriter sw = new StreamWriter(fileName, true, Encoding.GetEncoding("Shift_JIS"));
                        sw.WriteLine(dekita);
                        sw.Close();
                    }
                    catch (UnauthorizedAccessException ue)
                    {
                        MessageBox.Show("CSVファイルの保存に失敗しました。\n" + ue.Message,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (IOException ioe)
                    {
                        MessageBox.Show("CSVファイルの保存に失敗しました。\n" + ioe.Message,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show("CSVファイルの保存に失敗しました。\n" + exp.Message,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    break;

                case 3:
                    // For XML, the DataSet's XML is written behind a declaration and a stylesheet
                    // instruction pointing at getEvlog.xsl. The file is then reloaded to put a
                    // year in front of every 日 element's MM/dd text.
                    StreamWriter sw1 = new StreamWriter(fileName, false, Encoding.UTF8);
                    dekita = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n";
                    dekita += "<?xml-stylesheet type=\"text/xsl\" href=\"getEvlog.xsl\"?>\r\n";
                    dekita += dataSet1.GetXml();
                    sw1.WriteLine(dekita);
                    sw1.Close();
                    XmlDocument xmldoc = new XmlDocument();
                    xmldoc.Load(fileName);
                    XmlNodeList list = xmldoc.GetElementsByTagName("日");
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (list[i].InnerText.Substring(3, 2) == "01")
                        {
                            endYearFlg = true;
                        }
                        if (endYearFlg)
                        {
                            list[i].InnerText = yearE.ToString("0000/") + list[i].InnerText;
                        }
                        else
                        {
                            list[i].InnerText = yearS.ToString("0000/") + list[i].InnerText;
                        }
                    }
                    xmldoc.Save(fileName);

                    try
                    {
                        // The stylesheet is copied from the embedded resource next to the output,
                        // under the name the instruction refers to; a failure here leaves the XML
                        // in place.
                        StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().
                                                GetManifestResourceStream("getEvlog.IncludeFiles.sample.xsl"),
                                                Encoding.GetEncoding("utf-8"));
                        string line = sr.ReadToEnd();
                        sr.Close();
                        StreamWriter sw2 = new StreamWriter(Path.GetDirectoryName(fileName) +
                                                            "\\getEvlog.xsl", false, Encoding.UTF8);
                        sw2.WriteLine(line);
                        sw2.Close();
                    }
                    catch (Exception exp)
                    {
                        MessageBox.Show("XSLファイルの保存に失敗しました。\n\n" + exp.Message + "\n\n" + exp.StackTrace,
                            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }

                    break;
            }
        }

        /// <summary>
        /// 指定した行数、列数だけずらしたレンジを取得
        /// </summary>
        /// <param name="range">基準のレンジ</param>
        /// <returns>ターゲットレンジの指定位置に移動したレンジ</returns>
        private static IXLRange GetOffsetRange(IXLRange range, int offsetRows, int offsetColumns)
        {
            // Both corners move by the same offsets, so the range keeps its size: B5 moved three
            // rows becomes B8.
            int firstRow = range.RangeAddress.FirstAddress.RowNumber + offsetRows;
            int firstColumn = range.RangeAddress.FirstAddress.ColumnNumber + offsetColumns;
            int lastRow = range.RangeAddress.LastAddress.RowNumber + offsetRows;
            int lastColumn = range.RangeAddress.LastAddress.ColumnNumber + offsetColumns;
            return range.Worksheet.Range(firstRow, firstColumn, lastRow, lastColumn);
        }

        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // The bar and message are updated only while no cancel is pending.
            if (!backgroundWorker2.CancellationPending)
            {
                SetProgressBarValue(toolStripProgressBarLoad, e.ProgressPercentage);
                toolStripStatusLabelMessage.Text = "保存処理中...";
            }
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            toolStripStatusLabelMessage.Text = "";
            toolStripProgressBarLoad.Visible = false;
            toolStripProgressBarLoad.Value = 0;
            // Offers to open the file only after MainForm_Load has finished, so batch runs end
            // without a prompt; the file opens with its shell association.
            if (!formLoadFlg && System.IO.File.Exists(saveFileDialog1.FileName) )
            {
                // コマンドラインから起動時はメッセージ表示無し

                if (MessageBox.Show("保存したファイルを開きますか？\n\n" + saveFileDialog1.FileName, "エクスポート",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ProcessStartInfo psi = new ProcessStartInfo();

                    psi.FileName = saveFileDialog1.FileName;
                    psi.UseShellExecute = true;

                    Process.Start(psi);
                }
            }
        }

        private void toolStripButtonExport_Click(object sender, System.EventArgs e)
        {
            licenseCheckAndShowDialog();

            // エクスポートメニュー

            saveFileDialog1.Title = "勤務データのエクスポート";
            // The default file name is the year followed by the two-digit month of the period
            // label, so month 5 ends in 05.
            saveFileDialog1.FileName = dateTimePicker1.Value.Year.ToString() +
                dateTimePicker2.Value.Month.ToString("00");
            // The filter order must match the FilterIndex cases in backgroundWorker2_DoWork: 1 for
            // xlsx, 2 for CSV, 3 for XML.
            saveFileDialog1.Filter = "Excelブック(*.xlsx)|*.xlsx|" +
                    "CSVファイル (*.csv)|*.csv|" +
                    "XML,XSLファイル (*.xml,getEvlog.xsl)|*.xml";
            saveFileDialog1.FilterIndex = fIdxBk;
            saveFileDialog1.RestoreDirectory = true;
            saveFileDialog1.OverwritePrompt = true;

            if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Before an xlsx export, warns when any process named excel is running and lets
                // the user cancel.
                if (saveFileDialog1.FilterIndex == 1)
                {
                    // Excel出力の場合は他データーが開いていないかチェック
                    if (Process.GetProcessesByName("excel").Length != 0)
                    {
                        if (MessageBox.Show("Excelが起動中のため、エクスポートに失敗する可能性があります。\n" +
                                "処理を続行しますか？\n\n" +
                                "ヒント：\n他のExcelを終了してください。\n" +
                                "他のExcelが見つからない場合、タスクマネージャからEXCEL.EXEを\n" +
                                "停止するか、または、Windowsを再起動してください。",
                                "エクスポート",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Other formats delete the old file first because the CSV writer appends; the
                    // dialog has already asked before overwriting.
                    try
                    {
                        if (File.Exists(saveFileDialog1.FileName))
                            File.Delete(saveFileDialog1.FileName);
                    }
                    catch { }
                }

                toolStripProgressBarLoad.Value = 0;
                toolStripProgressBarLoad.Visible = true;

                // Remembered as the next default, and saved with the settings.
                fIdxBk = saveFileDialog1.FilterIndex;
                // 保存ＢＧ処理を非同期に実行
                backgroundWorker2.RunWorkerAsync(saveFileDialog1);
            }
        }

        private void toolStripComboBoxComputer_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter reads the log of the name typed into the combo.
            if (e.KeyCode == Keys.Enter)
            {
                changeEventLog(toolStripComboBoxComputer.Text);
            }
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape on the form asks a running log read to stop.
            if (e.KeyCode == Keys.Escape)
            {
                // ESC
                backgroundWorker1.CancelAsync();
            }
        }

        private void toolStripSplitButton1_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens its menu as well, so it behaves like a plain
            // drop-down.
            toolStripSplitButton1.ShowDropDown();
        }

        // バージョン情報
        private void バージョン情報VToolStripMenuItem_Click(object sender, EventArgs e)
        {
            VersionForm frm = new VersionForm();
            frm.ShowDialog();
        }

        // ライセンスチェック
        public static bool checkLicense()
        {
            // Builds with Program.isStoreAplFlg set count as licensed without a key.
            if (Program.isStoreAplFlg)
            {
                // ストアアプリはライセンスチェックを行わない
                return true;
            }

            bool result = false;

            try
            {
                // A present key is valid until the expiry from getLicenseKigen, which is 23:59:59
                // of its date or the far-future default. A null key, or any exception, counts as
                // unlicensed.
                if (licenseKey != null)
                {
                    DateTime timit = getLicenseKigen(ClassEncrypt.DecryptString(licenseKey,""));
                    DateTime nw = DateTime.Now;
                    if (nw > timit)
                    {
                        // 利用期間切れ
                        result = false;
                    }
                    else
                    {
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        // ライセンスチェックしつつダイアログ表示
        private void licenseCheckAndShowDialog()
        {
            // Microsoftストア版はライセンス未チェック
            if (Program.isStoreAplFlg)
            {
                return;
            }

            try
            {
                // An expired key only shows a warning. Any exception during the check shows the
                // license notice in about one call out of three. In every case the caller carries
                // on.
                DateTime timit = getLicenseKigen(ClassEncrypt.DecryptString(licenseKey, ""));
                DateTime nw = DateTime.Now;
                if (nw > timit)
                {
                    // 利用期間切れ
                    MessageBox.Show("ライセンスの有効期限が切れています。\n\n有効期限：" + timit.Year.ToString() + "年"
                        + timit.Month.ToString() + "月" + timit.Day.ToString() + "日", ProductName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception)
            {
                // 乱数により試用期間中である事を表示する
                int rndTmp = new Random().Next(3);
                if (rndTmp == 0)
                {
                    LicenseForm licenseForm = new LicenseForm(licenseMsg);
                    licenseForm.ShowDialog();
                }

                return;
            }
        }

        //　ライセンス期限を取得
        public static DateTime getLicenseKigen(string license)
        {
            // Defaults to the far-future value, which the license information dialog reads as no
            // expiry.
            DateTime dt = new DateTime(9999, 12, 31);
            try
            {
                // A string longer than nine characters that contains eight digits followed by an
                // underscore uses its first eight characters as yyyyMMdd, valid through 23:59:59
                // of that day. If those characters don't make a valid date, the default is kept.
                if (license.Length > 9)
                {
                    if (Regex.IsMatch(license, @"\d\d\d\d\d\d\d\d_"))
                    {
                        int year = Convert.ToInt32(license.Substring(0, 4));
                        int month = Convert.ToInt32(license.Substring(4, 2));
                        int day = Convert.ToInt32(license.Substring(6, 2));

                        dt = new DateTime(year, month, day, 23, 59, 59);
                    }
                }
            }
            catch (Exception)
            {
            }
            return dt;
        }

        // ライセンス情報
        private void ライセンス情報LToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string st = null;
            try
            {
                // Starts from the registered text and adds the expiry when one is set; any
                // exception replaces it with the unregistered notice.
                st = "ライセンス登録済み。";
                DateTime timit = getLicenseKigen(ClassEncrypt.DecryptString(licenseKey, ""));
                if (timit != new DateTime(9999, 12, 31))
                {
                    st += "\r\n" + "有効期限：" + timit.Year.ToString() + "年" + timit.Month.ToString() + "月" + timit.Day.ToString() + "日";
                }
            }
            catch (Exception)
            {
                st = licenseMsg;
            }

            LicenseForm licenseForm = new LicenseForm(st);
            licenseForm.ShowDialog();
        }

        // リセット
        private void 設定をリセットRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("勤務時間取得ツールの設定を全てリセットします。\r\n" +
                    "リセットすると設定を元に戻せません。\r\n" +
                    "[はい]をクリックすると設定を全て消去しツールを再起動します。\r\n\r\n" +
                    "本当によろしいですか？",
                    Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                            DialogResult.Yes)
            {
                // The file holds settings, edits and stored credentials, so all of them go.
                // settingNotSave keeps FormClosed from writing the file again while
                // Application.Restart closes the form.
                if (File.Exists(MainForm.settingFile))
                {
                    File.Delete(MainForm.settingFile);
                }

                settingNotSave = true;

                // ツール再起動
                Application.Restart();
            }
        }

        // 設定ボタン
        private void ToolStripSplitButton2_ButtonClick(object sender, EventArgs e)
        {
            // The button part opens the settings dialog, like the menu item.
            設定SToolStripMenuItem_Click(null, null);
        }

        // 設定
        private void 設定SToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The border hour and the filter switch change how the log is read and grouped, so a
            // change to either reads the log again. Any other confirmed change only rebuilds the
            // grid from the kinmu already read.
            int backupKyokaijikan = kyokaijikan;
            bool backupEventIdFlg = EventIdFlg;
            SettingForm frm = new SettingForm();

            if (frm.ShowDialog() == DialogResult.OK)
            {
                if (backupKyokaijikan != kyokaijikan ||
                    backupEventIdFlg != EventIdFlg)
                {
                    changeEventLog(toolStripComboBoxComputer.Text);
                }
                else
                {
                    // The rebuild runs with dataChangeFlg set, so its writes aren't saved as
                    // edits.
                    dataChangeFlg = true;
                    getEventLog();
                    getWorkingTime();
                    dataChangeFlg = false;
                }
            }
        }

        // 出退勤時間を全てクリアメニュー
        private void 全ての出退勤時間をクリアCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("編集または、「過去の出退勤時間を保存」機能で保存した過去の「出勤」、「退勤」を全て削除します。\n\n" +
                        "本当に削除しますか？\n\n※実働、残業、備考は削除しません。\n※イベントログは削除しません。" +
                        "\n　ツール側の設定ファイル内のデータのみ削除します。",
                    ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Only the arrival and departure of local days are removed from the file; the grid
                // is then rebuilt so the log times show again.
                deleteSyuttaikin();

                dataChangeFlg = true;
                getEventLog();
                getWorkingTime();
                dataChangeFlg = false;
            }
        }

        // オンラインヘルプを開く
        private void オンラインヘルプOToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        // 更新履歴を開く
        private void 更新履歴UToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.UseShellExecute = true;
            // Opens the update history page through the shell.
            psi.FileName = "https://www.lormeria.example/software/geteventlog/update/";

            Process.Start(psi);
        }

        // よくある質問を開く
        private void よくある質問FToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProcessStartInfo psi = new ProcessStartInfo();

            psi.UseShellExecute = true;
            // Opens the frequently asked questions page through the shell.
            psi.FileName = "https://www.lormeria.example/software/geteventlog/faq/";

            Process.Start(psi);
        }

        private void イベントビューアを開くIToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            try
            {
                ProcessStartInfo psi = new ProcessStartInfo();

                psi.FileName = "eventvwr.exe";
                psi.UseShellExecute = true;
                psi.Verb = "open";
                Process.Start(psi);
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        private void toolStripButton1_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the button part opens its menu as well.
            toolStripButton1.ShowDropDown();
        }

        // 設定ファイル保存先を開く
        private void 設定ファイル保存先を開くFToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the settings folder in the shell when it exists; otherwise shows its path in a
            // warning.
            if (Directory.Exists(localAppFolder))
            {
                ProcessStartInfo psi = new ProcessStartInfo();

                psi.FileName = localAppFolder;
                psi.UseShellExecute = true;
                psi.Verb = "open";

                Process.Start(psi);
            }
            else
            {
                MessageBox.Show("フォルダを開けませんでした。\n\n" + localAppFolder, ProductName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // ヘルプ
        private void ヘルプHToolStripMenuItem_Click(object sender, EventArgs e)
        {
            showHelp();
        }

        // コンピュータコンボ選択変更
        private void toolStripComboBoxComputer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Mono keeps SelectedIndex when Text is set to a name not in the list, and raises this with that old Text.
            if (toolStripComboBoxComputer.SelectedItem != null)
            {
                toolStripComboBoxComputer.Text = toolStripComboBoxComputer.SelectedItem.ToString();
            }
            // Every selection change reads the log again, unless loading is still under way or
            // another read is running, both of which changeEventLog checks.
            changeEventLog(toolStripComboBoxComputer.Text);
        }

        // リモート接続
        private void toolStripButtonComputer_Click(object sender, EventArgs e)
        {
            // Shows the license check, then the login dialog, which starts the read itself on OK;
            // Cancel stops here.
            licenseCheckAndShowDialog();

            if (showLoginDialog(null) == false)
            {
                return;
            }

            // プログレスバー等表示設定
            toolStripStatusLabelMessage.Text = "イベントログ読み込み中...";
            toolStripProgressBarLoad.Visible = true;
            toolStripButtonComputer.Enabled = false;
            toolStripButtonExport.Enabled = false;
            設定SToolStripMenuItem.Enabled = false;
            if (backgroundWorker1.IsBusy)
            {
                while (backgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
            }
        }

        // 出退勤の時刻を設定ファイルから消す
        public static void deleteSyuttaikin()
        {
            // Removes the start and end attributes from every Day of the attribute-less local Data
            // element and saves. Holiday, worked, overtime, remarks and remote data stay, and Day
            // elements emptied this way remain in the file.
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(settingFile);
            XmlElement xmlelem = xmldoc.DocumentElement;

            for (int i = 0; i < xmlelem.ChildNodes.Count; i++)
            {
                XmlNode element = xmlelem.ChildNodes[i];
                if (element.Name == "Data")
                {
                    XmlNode xndata = element;
                    if (xndata.Attributes.Count == 0)
                    {
                        XmlNode xnodeYear = null;
                        for (int j = 0; j < xndata.ChildNodes.Count; j++)
                        {
                            xnodeYear = xndata.ChildNodes[j];
                            XmlNode xnodeMonth = null;
                            for (int k = 0; k < xnodeYear.ChildNodes.Count; k++)
                            {
                                xnodeMonth = xnodeYear.ChildNodes[k];
                                XmlNode xnodeDay = null;
                                for (int m = 0; m < xnodeMonth.ChildNodes.Count; m++)
                                {
                                    xnodeDay = xnodeMonth.ChildNodes[m];
                                    if (xnodeDay.Attributes["start"] != null)
                                    {
                                        xnodeDay.Attributes.Remove(xnodeDay.Attributes["start"]);
                                    }
                                    if (xnodeDay.Attributes["end"] != null)
                                    {
                                        xnodeDay.Attributes.Remove(xnodeDay.Attributes["end"]);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            xmldoc.Save(settingFile);
        }
    }
}
