using System.Windows.Forms;

namespace getEvlog
{
    partial class MainForm
    {
        private bool debugMode = false;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelTotal;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelJitudo;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelZangyo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem CopyCToolStripMenuItem;
        private System.Data.DataTable dataTable1;
        private System.Data.DataColumn dataColumn1;
        private System.Data.DataColumn dataColumn2;
        private System.Data.DataColumn dataColumn3;
        private System.Data.DataColumn dataColumn4;
        private System.Data.DataColumn dataColumn5;
        private System.Data.DataColumn dataColumn6;
        private System.Data.DataColumn dataColumn7;
        private System.Data.DataColumn dataColumn8;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Data.DataColumn dataColumn9;
        private System.Windows.Forms.ToolStripProgressBar toolStripProgressBarLoad;
        internal System.Data.DataSet dataSet1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelMessage;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolTip toolTip1;
        private ToolStripMenuItem mm月dd日の編集データをクリアDToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem イベントビューアを開くIToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripMenuItem 再表示ToolStripMenuItem;
        private ToolStripStatusLabel toolStripStatusLabelSelectTime;
        private ToolStripMenuItem 貼り付けVToolStripMenuItem;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripButtonExport;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripComboBox toolStripComboBoxComputer;
        private ToolStripButton toolStripButtonComputer;
        private ToolStripSeparator toolStripSeparator5;
        public DataGridView dataGridView1;
        internal DateTimePicker dateTimePicker2;
        internal DateTimePicker dateTimePicker1;
        private ToolStripSplitButton toolStripSplitButton1;
        private ToolStripMenuItem ヘルプHToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripMenuItem バージョン情報VToolStripMenuItem;
        private ToolStripMenuItem ライセンス情報LToolStripMenuItem;
        private DataGridViewCheckBoxColumn 休日DataGridViewCheckBoxColumn;
        private DataGridViewTextBoxColumn 日DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 曜日DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 出勤時間DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 退勤時間DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 実働時間DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 残業時間DataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn 備考DataGridViewTextBoxColumn;
        private ToolStripSplitButton toolStripSplitButton2;
        private ToolStripMenuItem 設定SToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator7;
        private ToolStripMenuItem 設定をリセットRToolStripMenuItem;
        private ToolStripMenuItem 全ての出退勤時間をクリアCToolStripMenuItem;
        private ToolStripMenuItem 更新履歴UToolStripMenuItem;
        private ToolStripMenuItem よくある質問FToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator8;
        private ToolStripSplitButton toolStripButton1;
        private ToolStripMenuItem イベントビューアを開くIToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator9;
        private ToolStripMenuItem 設定ファイル保存先を開くFToolStripMenuItem;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabelMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelTotal = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelJitudo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelZangyo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBarLoad = new System.Windows.Forms.ToolStripProgressBar();
            this.toolStripStatusLabelSelectTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.休日DataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.日DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.曜日DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.出勤時間DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.退勤時間DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.実働時間DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.残業時間DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.備考DataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.CopyCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.貼り付けVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mm月dd日の編集データをクリアDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.イベントビューアを開くIToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.再表示ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSet1 = new System.Data.DataSet();
            this.dataTable1 = new System.Data.DataTable();
            this.dataColumn1 = new System.Data.DataColumn();
            this.dataColumn2 = new System.Data.DataColumn();
            this.dataColumn3 = new System.Data.DataColumn();
            this.dataColumn4 = new System.Data.DataColumn();
            this.dataColumn5 = new System.Data.DataColumn();
            this.dataColumn6 = new System.Data.DataColumn();
            this.dataColumn7 = new System.Data.DataColumn();
            this.dataColumn8 = new System.Data.DataColumn();
            this.dataColumn9 = new System.Data.DataColumn();
            this.dateTimePicker2 = new System.Windows.Forms.DateTimePicker();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripButtonExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripComboBoxComputer = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripButtonComputer = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSplitButton2 = new System.Windows.Forms.ToolStripSplitButton();
            this.設定SToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.設定をリセットRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.全ての出退勤時間をクリアCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.イベントビューアを開くIToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.ヘルプHToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.よくある質問FToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.更新履歴UToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.バージョン情報VToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ライセンス情報LToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.設定ファイル保存先を開くFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripContainer1.BottomToolStripPanel.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStripContainer1
            // 
            // 
            // toolStripContainer1.BottomToolStripPanel
            // 
            this.toolStripContainer1.BottomToolStripPanel.Controls.Add(this.statusStrip1);
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dataGridView1);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dateTimePicker2);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.dateTimePicker1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(578, 594);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(578, 642);
            this.toolStripContainer1.TabIndex = 0;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabelMessage,
            this.toolStripStatusLabelTotal,
            this.toolStripStatusLabelJitudo,
            this.toolStripStatusLabelZangyo,
            this.toolStripProgressBarLoad,
            this.toolStripStatusLabelSelectTime});
            this.statusStrip1.Location = new System.Drawing.Point(0, 0);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.statusStrip1.Size = new System.Drawing.Size(578, 23);
            this.statusStrip1.TabIndex = 0;
            // 
            // toolStripStatusLabelMessage
            // 
            this.toolStripStatusLabelMessage.AutoSize = false;
            this.toolStripStatusLabelMessage.AutoToolTip = true;
            this.toolStripStatusLabelMessage.Name = "toolStripStatusLabelMessage";
            this.toolStripStatusLabelMessage.Size = new System.Drawing.Size(150, 18);
            this.toolStripStatusLabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabelTotal
            // 
            this.toolStripStatusLabelTotal.AutoSize = false;
            this.toolStripStatusLabelTotal.Margin = new System.Windows.Forms.Padding(25, 3, 0, 2);
            this.toolStripStatusLabelTotal.Name = "toolStripStatusLabelTotal";
            this.toolStripStatusLabelTotal.Size = new System.Drawing.Size(40, 18);
            this.toolStripStatusLabelTotal.Text = "合計:";
            this.toolStripStatusLabelTotal.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelJitudo
            // 
            this.toolStripStatusLabelJitudo.AutoSize = false;
            this.toolStripStatusLabelJitudo.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabelJitudo.Name = "toolStripStatusLabelJitudo";
            this.toolStripStatusLabelJitudo.Size = new System.Drawing.Size(55, 18);
            this.toolStripStatusLabelJitudo.ToolTipText = "実働時間合計";
            // 
            // toolStripStatusLabelZangyo
            // 
            this.toolStripStatusLabelZangyo.AutoSize = false;
            this.toolStripStatusLabelZangyo.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Top) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right) 
            | System.Windows.Forms.ToolStripStatusLabelBorderSides.Bottom)));
            this.toolStripStatusLabelZangyo.Name = "toolStripStatusLabelZangyo";
            this.toolStripStatusLabelZangyo.Size = new System.Drawing.Size(55, 18);
            this.toolStripStatusLabelZangyo.ToolTipText = "残業時間合計";
            // 
            // toolStripProgressBarLoad
            // 
            this.toolStripProgressBarLoad.AutoSize = false;
            this.toolStripProgressBarLoad.Name = "toolStripProgressBarLoad";
            this.toolStripProgressBarLoad.Padding = new System.Windows.Forms.Padding(10, 0, 10, 0);
            this.toolStripProgressBarLoad.Size = new System.Drawing.Size(120, 17);
            // 
            // toolStripStatusLabelSelectTime
            // 
            this.toolStripStatusLabelSelectTime.AutoSize = false;
            this.toolStripStatusLabelSelectTime.Name = "toolStripStatusLabelSelectTime";
            this.toolStripStatusLabelSelectTime.Size = new System.Drawing.Size(60, 18);
            this.toolStripStatusLabelSelectTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.休日DataGridViewCheckBoxColumn,
            this.日DataGridViewTextBoxColumn,
            this.曜日DataGridViewTextBoxColumn,
            this.出勤時間DataGridViewTextBoxColumn,
            this.退勤時間DataGridViewTextBoxColumn,
            this.実働時間DataGridViewTextBoxColumn,
            this.残業時間DataGridViewTextBoxColumn,
            this.備考DataGridViewTextBoxColumn});
            this.dataGridView1.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridView1.Location = new System.Drawing.Point(3, 28);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 21;
            this.dataGridView1.Size = new System.Drawing.Size(572, 563);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridView1_CellContextMenuStripNeeded);
            this.dataGridView1.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView1_ColumnWidthChanged);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            this.dataGridView1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyUp);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            // 
            // 休日DataGridViewCheckBoxColumn
            // 
            this.休日DataGridViewCheckBoxColumn.DataPropertyName = "休日";
            this.休日DataGridViewCheckBoxColumn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.休日DataGridViewCheckBoxColumn.Frozen = true;
            this.休日DataGridViewCheckBoxColumn.HeaderText = "休";
            this.休日DataGridViewCheckBoxColumn.Name = "休日DataGridViewCheckBoxColumn";
            this.休日DataGridViewCheckBoxColumn.ToolTipText = "休日";
            this.休日DataGridViewCheckBoxColumn.Width = 30;
            // 
            // 日DataGridViewTextBoxColumn
            // 
            this.日DataGridViewTextBoxColumn.DataPropertyName = "日";
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.日DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.日DataGridViewTextBoxColumn.HeaderText = "日";
            this.日DataGridViewTextBoxColumn.Name = "日DataGridViewTextBoxColumn";
            this.日DataGridViewTextBoxColumn.ReadOnly = true;
            this.日DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.日DataGridViewTextBoxColumn.ToolTipText = "日にち";
            this.日DataGridViewTextBoxColumn.Width = 50;
            // 
            // 曜日DataGridViewTextBoxColumn
            // 
            this.曜日DataGridViewTextBoxColumn.DataPropertyName = "曜日";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.曜日DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.曜日DataGridViewTextBoxColumn.HeaderText = "曜";
            this.曜日DataGridViewTextBoxColumn.Name = "曜日DataGridViewTextBoxColumn";
            this.曜日DataGridViewTextBoxColumn.ReadOnly = true;
            this.曜日DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.曜日DataGridViewTextBoxColumn.ToolTipText = "曜日";
            this.曜日DataGridViewTextBoxColumn.Width = 30;
            // 
            // 出勤時間DataGridViewTextBoxColumn
            // 
            this.出勤時間DataGridViewTextBoxColumn.DataPropertyName = "出勤時間";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.出勤時間DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle3;
            this.出勤時間DataGridViewTextBoxColumn.HeaderText = "出勤";
            this.出勤時間DataGridViewTextBoxColumn.Name = "出勤時間DataGridViewTextBoxColumn";
            this.出勤時間DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.出勤時間DataGridViewTextBoxColumn.ToolTipText = "出勤時間";
            this.出勤時間DataGridViewTextBoxColumn.Width = 55;
            // 
            // 退勤時間DataGridViewTextBoxColumn
            // 
            this.退勤時間DataGridViewTextBoxColumn.DataPropertyName = "退勤時間";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.退勤時間DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle4;
            this.退勤時間DataGridViewTextBoxColumn.HeaderText = "退勤";
            this.退勤時間DataGridViewTextBoxColumn.Name = "退勤時間DataGridViewTextBoxColumn";
            this.退勤時間DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.退勤時間DataGridViewTextBoxColumn.ToolTipText = "退勤時間";
            this.退勤時間DataGridViewTextBoxColumn.Width = 55;
            // 
            // 実働時間DataGridViewTextBoxColumn
            // 
            this.実働時間DataGridViewTextBoxColumn.DataPropertyName = "実働時間";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.実働時間DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle5;
            this.実働時間DataGridViewTextBoxColumn.HeaderText = "実働";
            this.実働時間DataGridViewTextBoxColumn.Name = "実働時間DataGridViewTextBoxColumn";
            this.実働時間DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.実働時間DataGridViewTextBoxColumn.ToolTipText = "実働時間";
            this.実働時間DataGridViewTextBoxColumn.Width = 55;
            // 
            // 残業時間DataGridViewTextBoxColumn
            // 
            this.残業時間DataGridViewTextBoxColumn.DataPropertyName = "残業時間";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            this.残業時間DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle6;
            this.残業時間DataGridViewTextBoxColumn.HeaderText = "残業";
            this.残業時間DataGridViewTextBoxColumn.Name = "残業時間DataGridViewTextBoxColumn";
            this.残業時間DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.残業時間DataGridViewTextBoxColumn.ToolTipText = "残業時間";
            this.残業時間DataGridViewTextBoxColumn.Width = 55;
            // 
            // 備考DataGridViewTextBoxColumn
            // 
            this.備考DataGridViewTextBoxColumn.DataPropertyName = "備考";
            dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.備考DataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle7;
            this.備考DataGridViewTextBoxColumn.HeaderText = "備考";
            this.備考DataGridViewTextBoxColumn.Name = "備考DataGridViewTextBoxColumn";
            this.備考DataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.備考DataGridViewTextBoxColumn.ToolTipText = "備考（[Shift]+[Enter]で改行）";
            this.備考DataGridViewTextBoxColumn.Width = 200;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopyCToolStripMenuItem,
            this.貼り付けVToolStripMenuItem,
            this.toolStripSeparator1,
            this.mm月dd日の編集データをクリアDToolStripMenuItem,
            this.toolStripSeparator2,
            this.イベントビューアを開くIToolStripMenuItem,
            this.toolStripSeparator3,
            this.再表示ToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(225, 132);
            // 
            // CopyCToolStripMenuItem
            // 
            this.CopyCToolStripMenuItem.Name = "CopyCToolStripMenuItem";
            this.CopyCToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.CopyCToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.CopyCToolStripMenuItem.Text = "コピー(&C)";
            this.CopyCToolStripMenuItem.Click += new System.EventHandler(this.CopyCToolStripMenuItem_Click);
            // 
            // 貼り付けVToolStripMenuItem
            // 
            this.貼り付けVToolStripMenuItem.Name = "貼り付けVToolStripMenuItem";
            this.貼り付けVToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
            this.貼り付けVToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.貼り付けVToolStripMenuItem.Text = "貼り付け(&V)";
            this.貼り付けVToolStripMenuItem.Click += new System.EventHandler(this.貼り付けVToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(221, 6);
            // 
            // mm月dd日の編集データをクリアDToolStripMenuItem
            // 
            this.mm月dd日の編集データをクリアDToolStripMenuItem.Name = "mm月dd日の編集データをクリアDToolStripMenuItem";
            this.mm月dd日の編集データをクリアDToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.mm月dd日の編集データをクリアDToolStripMenuItem.Text = "mm/ddの編集データをクリア(&D)";
            this.mm月dd日の編集データをクリアDToolStripMenuItem.Click += new System.EventHandler(this.dd日の編集データを削除DToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(221, 6);
            // 
            // イベントビューアを開くIToolStripMenuItem
            // 
            this.イベントビューアを開くIToolStripMenuItem.Name = "イベントビューアを開くIToolStripMenuItem";
            this.イベントビューアを開くIToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.イベントビューアを開くIToolStripMenuItem.Text = "イベント ビューアーを開く(&I)...";
            this.イベントビューアを開くIToolStripMenuItem.Click += new System.EventHandler(this.イベントビューアを開くIToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(221, 6);
            // 
            // 再表示ToolStripMenuItem
            // 
            this.再表示ToolStripMenuItem.Name = "再表示ToolStripMenuItem";
            this.再表示ToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.再表示ToolStripMenuItem.Size = new System.Drawing.Size(224, 22);
            this.再表示ToolStripMenuItem.Text = "再表示(&R)";
            this.再表示ToolStripMenuItem.Click += new System.EventHandler(this.再表示ToolStripMenuItem_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "勤務表";
            this.dataSet1.Tables.AddRange(new System.Data.DataTable[] {
            this.dataTable1});
            // 
            // dataTable1
            // 
            this.dataTable1.Columns.AddRange(new System.Data.DataColumn[] {
            this.dataColumn1,
            this.dataColumn2,
            this.dataColumn3,
            this.dataColumn4,
            this.dataColumn5,
            this.dataColumn6,
            this.dataColumn7,
            this.dataColumn8,
            this.dataColumn9});
            this.dataTable1.TableName = "勤務時間";
            // 
            // dataColumn1
            // 
            this.dataColumn1.ColumnName = "休日";
            this.dataColumn1.DataType = typeof(bool);
            // 
            // dataColumn2
            // 
            this.dataColumn2.ColumnName = "日";
            // 
            // dataColumn3
            // 
            this.dataColumn3.ColumnName = "曜日";
            // 
            // dataColumn4
            // 
            this.dataColumn4.ColumnName = "出勤時間";
            // 
            // dataColumn5
            // 
            this.dataColumn5.ColumnName = "退勤時間";
            // 
            // dataColumn6
            // 
            this.dataColumn6.ColumnName = "実働時間";
            // 
            // dataColumn7
            // 
            this.dataColumn7.ColumnName = "残業時間";
            // 
            // dataColumn8
            // 
            this.dataColumn8.ColumnName = "備考";
            // 
            // dataColumn9
            // 
            this.dataColumn9.Caption = "勤務";
            this.dataColumn9.ColumnName = "勤務";
            // 
            // dateTimePicker2
            // 
            this.dateTimePicker2.Enabled = false;
            this.dateTimePicker2.Location = new System.Drawing.Point(69, 3);
            this.dateTimePicker2.Name = "dateTimePicker2";
            this.dateTimePicker2.ShowUpDown = true;
            this.dateTimePicker2.Size = new System.Drawing.Size(66, 19);
            this.dateTimePicker2.TabIndex = 4;
            this.dateTimePicker2.ValueChanged += new System.EventHandler(this.dateTimePicker2_ValueChanged);
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.Enabled = false;
            this.dateTimePicker1.Location = new System.Drawing.Point(3, 3);
            this.dateTimePicker1.Name = "dateTimePicker1";
            this.dateTimePicker1.ShowUpDown = true;
            this.dateTimePicker1.Size = new System.Drawing.Size(60, 19);
            this.dateTimePicker1.TabIndex = 3;
            this.dateTimePicker1.ValueChanged += new System.EventHandler(this.dateTimePicker1_ValueChanged);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButtonExport,
            this.toolStripSeparator4,
            this.toolStripComboBoxComputer,
            this.toolStripButtonComputer,
            this.toolStripSeparator5,
            this.toolStripSplitButton2,
            this.toolStripButton1,
            this.toolStripSplitButton1});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(320, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolStripButtonExport
            // 
            this.toolStripButtonExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonExport.Image = global::getEvlog.Properties.Resources.export;
            this.toolStripButtonExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonExport.Name = "toolStripButtonExport";
            this.toolStripButtonExport.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonExport.Text = "エクスポート";
            this.toolStripButtonExport.Click += new System.EventHandler(this.toolStripButtonExport_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripComboBoxComputer
            // 
            this.toolStripComboBoxComputer.Name = "toolStripComboBoxComputer";
            this.toolStripComboBoxComputer.Size = new System.Drawing.Size(121, 25);
            this.toolStripComboBoxComputer.SelectedIndexChanged += new System.EventHandler(this.toolStripComboBoxComputer_SelectedIndexChanged);
            this.toolStripComboBoxComputer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripComboBoxComputer_KeyDown);
            // 
            // toolStripButtonComputer
            // 
            this.toolStripButtonComputer.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButtonComputer.Image = global::getEvlog.Properties.Resources.add_computer;
            this.toolStripButtonComputer.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButtonComputer.Name = "toolStripButtonComputer";
            this.toolStripButtonComputer.Size = new System.Drawing.Size(23, 22);
            this.toolStripButtonComputer.Text = "リモート接続";
            this.toolStripButtonComputer.Click += new System.EventHandler(this.toolStripButtonComputer_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSplitButton2
            // 
            this.toolStripSplitButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.設定SToolStripMenuItem,
            this.toolStripSeparator7,
            this.設定をリセットRToolStripMenuItem,
            this.全ての出退勤時間をクリアCToolStripMenuItem,
            this.toolStripSeparator9,
            this.設定ファイル保存先を開くFToolStripMenuItem});
            this.toolStripSplitButton2.Image = global::getEvlog.Properties.Resources.setting;
            this.toolStripSplitButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton2.Name = "toolStripSplitButton2";
            this.toolStripSplitButton2.Size = new System.Drawing.Size(32, 22);
            this.toolStripSplitButton2.Text = "設定";
            this.toolStripSplitButton2.ButtonClick += new System.EventHandler(this.ToolStripSplitButton2_ButtonClick);
            // 
            // 設定SToolStripMenuItem
            // 
            this.設定SToolStripMenuItem.Image = global::getEvlog.Properties.Resources.setting;
            this.設定SToolStripMenuItem.Name = "設定SToolStripMenuItem";
            this.設定SToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.設定SToolStripMenuItem.Text = "設定(&S)...";
            this.設定SToolStripMenuItem.Click += new System.EventHandler(this.設定SToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(212, 6);
            // 
            // 設定をリセットRToolStripMenuItem
            // 
            this.設定をリセットRToolStripMenuItem.Image = global::getEvlog.Properties.Resources.Delete;
            this.設定をリセットRToolStripMenuItem.Name = "設定をリセットRToolStripMenuItem";
            this.設定をリセットRToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.設定をリセットRToolStripMenuItem.Text = "設定をリセット(R)";
            this.設定をリセットRToolStripMenuItem.Click += new System.EventHandler(this.設定をリセットRToolStripMenuItem_Click);
            // 
            // 全ての出退勤時間をクリアCToolStripMenuItem
            // 
            this.全ての出退勤時間をクリアCToolStripMenuItem.Name = "全ての出退勤時間をクリアCToolStripMenuItem";
            this.全ての出退勤時間をクリアCToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.全ての出退勤時間をクリアCToolStripMenuItem.Text = "全ての出退勤時間をクリア(&C)";
            this.全ての出退勤時間をクリアCToolStripMenuItem.Click += new System.EventHandler(this.全ての出退勤時間をクリアCToolStripMenuItem_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.イベントビューアを開くIToolStripMenuItem1});
            this.toolStripButton1.Image = global::getEvlog.Properties.Resources.info;
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(32, 22);
            this.toolStripButton1.Text = "情報";
            this.toolStripButton1.ButtonClick += new System.EventHandler(this.toolStripButton1_ButtonClick);
            // 
            // イベントビューアを開くIToolStripMenuItem1
            // 
            this.イベントビューアを開くIToolStripMenuItem1.Name = "イベントビューアを開くIToolStripMenuItem1";
            this.イベントビューアを開くIToolStripMenuItem1.Size = new System.Drawing.Size(198, 22);
            this.イベントビューアを開くIToolStripMenuItem1.Text = "イベントビューアーを開く(&I)...";
            this.イベントビューアを開くIToolStripMenuItem1.Click += new System.EventHandler(this.イベントビューアを開くIToolStripMenuItem1_Click);
            // 
            // toolStripSplitButton1
            // 
            this.toolStripSplitButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripSplitButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ヘルプHToolStripMenuItem,
            this.toolStripSeparator6,
            this.よくある質問FToolStripMenuItem,
            this.更新履歴UToolStripMenuItem,
            this.toolStripSeparator8,
            this.バージョン情報VToolStripMenuItem,
            this.ライセンス情報LToolStripMenuItem});
            this.toolStripSplitButton1.Image = global::getEvlog.Properties.Resources.help;
            this.toolStripSplitButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripSplitButton1.Name = "toolStripSplitButton1";
            this.toolStripSplitButton1.Size = new System.Drawing.Size(32, 22);
            this.toolStripSplitButton1.Text = "ヘルプ";
            this.toolStripSplitButton1.ButtonClick += new System.EventHandler(this.toolStripSplitButton1_ButtonClick);
            // 
            // ヘルプHToolStripMenuItem
            // 
            this.ヘルプHToolStripMenuItem.Name = "ヘルプHToolStripMenuItem";
            this.ヘルプHToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.ヘルプHToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ヘルプHToolStripMenuItem.Text = "ヘルプ(&H)...";
            this.ヘルプHToolStripMenuItem.Click += new System.EventHandler(this.ヘルプHToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(163, 6);
            // 
            // よくある質問FToolStripMenuItem
            // 
            this.よくある質問FToolStripMenuItem.Name = "よくある質問FToolStripMenuItem";
            this.よくある質問FToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.よくある質問FToolStripMenuItem.Text = "よくある質問(&F)...";
            this.よくある質問FToolStripMenuItem.Click += new System.EventHandler(this.よくある質問FToolStripMenuItem_Click);
            // 
            // 更新履歴UToolStripMenuItem
            // 
            this.更新履歴UToolStripMenuItem.Name = "更新履歴UToolStripMenuItem";
            this.更新履歴UToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.更新履歴UToolStripMenuItem.Text = "更新履歴(&U)...";
            this.更新履歴UToolStripMenuItem.Click += new System.EventHandler(this.更新履歴UToolStripMenuItem_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(163, 6);
            // 
            // バージョン情報VToolStripMenuItem
            // 
            this.バージョン情報VToolStripMenuItem.Name = "バージョン情報VToolStripMenuItem";
            this.バージョン情報VToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.バージョン情報VToolStripMenuItem.Text = "バージョン情報(&V)...";
            this.バージョン情報VToolStripMenuItem.Click += new System.EventHandler(this.バージョン情報VToolStripMenuItem_Click);
            // 
            // ライセンス情報LToolStripMenuItem
            // 
            this.ライセンス情報LToolStripMenuItem.Name = "ライセンス情報LToolStripMenuItem";
            this.ライセンス情報LToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.ライセンス情報LToolStripMenuItem.Text = "ライセンス情報(&L)...";
            this.ライセンス情報LToolStripMenuItem.Click += new System.EventHandler(this.ライセンス情報LToolStripMenuItem_Click);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(212, 6);
            // 
            // 設定ファイル保存先を開くFToolStripMenuItem
            // 
            this.設定ファイル保存先を開くFToolStripMenuItem.Name = "設定ファイル保存先を開くFToolStripMenuItem";
            this.設定ファイル保存先を開くFToolStripMenuItem.Size = new System.Drawing.Size(215, 22);
            this.設定ファイル保存先を開くFToolStripMenuItem.Text = "設定ファイル保存先を開く(&F)";
            this.設定ファイル保存先を開くFToolStripMenuItem.Click += new System.EventHandler(this.設定ファイル保存先を開くFToolStripMenuItem_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(578, 642);
            this.Controls.Add(this.toolStripContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "勤務時間取得ツール";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.toolStripContainer1.BottomToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.BottomToolStripPanel.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataTable1)).EndInit();
            this.dataGridView1.DataMember = "勤務時間";
            this.dataGridView1.DataSource = this.dataSet1;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

        }

 #endregion
    }
}
