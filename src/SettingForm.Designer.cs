namespace getEvlog
{
    partial class SettingForm
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label labelKyukei;
        private System.Windows.Forms.DataGridView dataGridViewKyukei;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnStart;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnEnd;
        private System.Windows.Forms.Label labelExcel;
        private System.Windows.Forms.DataGridView dataGridViewExcel;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnItemName;
        private System.Windows.Forms.DataGridViewTextBoxColumn columnValue;
        private System.Windows.Forms.Label labelSyotei;
        private System.Windows.Forms.TextBox textBoxSyotei;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.NumericUpDown numericUpDownInterval;
        private System.Windows.Forms.Label labelKyokai;
        private System.Windows.Forms.NumericUpDown numericUpDownKyokai;
        private System.Windows.Forms.Label labelKaisibi;
        private System.Windows.Forms.NumericUpDown numericUpDownKaisibi;
        private System.Windows.Forms.CheckBox checkBoxEventId;
        private System.Windows.Forms.TextBox textBoxEventIds;
        private System.Windows.Forms.Label labelCsv;
        private System.Windows.Forms.CheckedListBox checkedListBoxCsv;
        private System.Windows.Forms.CheckBox checkBoxBkColor;
        private System.Windows.Forms.CheckBox checkBoxSaveOld;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;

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
            this.labelKyukei = new System.Windows.Forms.Label();
            this.dataGridViewKyukei = new System.Windows.Forms.DataGridView();
            this.columnStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelExcel = new System.Windows.Forms.Label();
            this.dataGridViewExcel = new System.Windows.Forms.DataGridView();
            this.columnItemName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.columnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.labelSyotei = new System.Windows.Forms.Label();
            this.textBoxSyotei = new System.Windows.Forms.TextBox();
            this.labelInterval = new System.Windows.Forms.Label();
            this.numericUpDownInterval = new System.Windows.Forms.NumericUpDown();
            this.labelKyokai = new System.Windows.Forms.Label();
            this.numericUpDownKyokai = new System.Windows.Forms.NumericUpDown();
            this.labelKaisibi = new System.Windows.Forms.Label();
            this.numericUpDownKaisibi = new System.Windows.Forms.NumericUpDown();
            this.checkBoxEventId = new System.Windows.Forms.CheckBox();
            this.textBoxEventIds = new System.Windows.Forms.TextBox();
            this.labelCsv = new System.Windows.Forms.Label();
            this.checkedListBoxCsv = new System.Windows.Forms.CheckedListBox();
            this.checkBoxBkColor = new System.Windows.Forms.CheckBox();
            this.checkBoxSaveOld = new System.Windows.Forms.CheckBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKyukei)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExcel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKyokai)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKaisibi)).BeginInit();
            this.SuspendLayout();
            // 
            // labelKyukei
            // 
            this.labelKyukei.Location = new System.Drawing.Point(12, 12);
            this.labelKyukei.Name = "labelKyukei";
            this.labelKyukei.Size = new System.Drawing.Size(200, 18);
            this.labelKyukei.TabIndex = 0;
            this.labelKyukei.Text = "休憩時間";
            // 
            // dataGridViewKyukei
            // 
            this.dataGridViewKyukei.AllowUserToAddRows = false;
            this.dataGridViewKyukei.AllowUserToDeleteRows = false;
            this.dataGridViewKyukei.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewKyukei.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnStart,
            this.columnEnd});
            this.dataGridViewKyukei.Location = new System.Drawing.Point(12, 30);
            this.dataGridViewKyukei.Name = "dataGridViewKyukei";
            this.dataGridViewKyukei.RowHeadersVisible = false;
            this.dataGridViewKyukei.RowTemplate.Height = 21;
            this.dataGridViewKyukei.Size = new System.Drawing.Size(220, 250);
            this.dataGridViewKyukei.TabIndex = 1;
            // 
            // columnStart
            // 
            this.columnStart.HeaderText = "開始";
            this.columnStart.Name = "columnStart";
            this.columnStart.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnStart.Width = 100;
            // 
            // columnEnd
            // 
            this.columnEnd.HeaderText = "終了";
            this.columnEnd.Name = "columnEnd";
            this.columnEnd.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnEnd.Width = 100;
            // 
            // labelExcel
            // 
            this.labelExcel.Location = new System.Drawing.Point(12, 292);
            this.labelExcel.Name = "labelExcel";
            this.labelExcel.Size = new System.Drawing.Size(200, 18);
            this.labelExcel.TabIndex = 2;
            this.labelExcel.Text = "Excel 出力項目";
            // 
            // dataGridViewExcel
            // 
            this.dataGridViewExcel.AllowUserToAddRows = false;
            this.dataGridViewExcel.AllowUserToDeleteRows = false;
            this.dataGridViewExcel.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewExcel.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.columnItemName,
            this.columnValue});
            this.dataGridViewExcel.Location = new System.Drawing.Point(12, 310);
            this.dataGridViewExcel.Name = "dataGridViewExcel";
            this.dataGridViewExcel.RowHeadersVisible = false;
            this.dataGridViewExcel.RowTemplate.Height = 21;
            this.dataGridViewExcel.Size = new System.Drawing.Size(220, 196);
            this.dataGridViewExcel.TabIndex = 3;
            // 
            // columnItemName
            // 
            this.columnItemName.HeaderText = "項目名";
            this.columnItemName.Name = "columnItemName";
            this.columnItemName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnItemName.Width = 100;
            // 
            // columnValue
            // 
            this.columnValue.HeaderText = "値";
            this.columnValue.Name = "columnValue";
            this.columnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.columnValue.Width = 100;
            // 
            // labelSyotei
            // 
            this.labelSyotei.Location = new System.Drawing.Point(250, 15);
            this.labelSyotei.Name = "labelSyotei";
            this.labelSyotei.Size = new System.Drawing.Size(125, 18);
            this.labelSyotei.TabIndex = 4;
            this.labelSyotei.Text = "所定労働時間 (H:MM)";
            // 
            // textBoxSyotei
            // 
            this.textBoxSyotei.Location = new System.Drawing.Point(380, 12);
            this.textBoxSyotei.Name = "textBoxSyotei";
            this.textBoxSyotei.Size = new System.Drawing.Size(60, 19);
            this.textBoxSyotei.TabIndex = 5;
            this.textBoxSyotei.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelInterval
            // 
            this.labelInterval.Location = new System.Drawing.Point(250, 43);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(125, 18);
            this.labelInterval.TabIndex = 6;
            this.labelInterval.Text = "丸め時間 (分)";
            // 
            // numericUpDownInterval
            // 
            this.numericUpDownInterval.Location = new System.Drawing.Point(380, 40);
            this.numericUpDownInterval.Maximum = new decimal(new int[] { 60, 0, 0, 0});
            this.numericUpDownInterval.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numericUpDownInterval.Name = "numericUpDownInterval";
            this.numericUpDownInterval.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownInterval.TabIndex = 7;
            // 
            // labelKyokai
            // 
            this.labelKyokai.Location = new System.Drawing.Point(250, 71);
            this.labelKyokai.Name = "labelKyokai";
            this.labelKyokai.Size = new System.Drawing.Size(125, 18);
            this.labelKyokai.TabIndex = 8;
            this.labelKyokai.Text = "境界時間 (時)";
            // 
            // numericUpDownKyokai
            // 
            this.numericUpDownKyokai.Location = new System.Drawing.Point(380, 68);
            this.numericUpDownKyokai.Maximum = new decimal(new int[] { 23, 0, 0, 0});
            this.numericUpDownKyokai.Minimum = new decimal(new int[] { 0, 0, 0, 0});
            this.numericUpDownKyokai.Name = "numericUpDownKyokai";
            this.numericUpDownKyokai.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownKyokai.TabIndex = 9;
            // 
            // labelKaisibi
            // 
            this.labelKaisibi.Location = new System.Drawing.Point(250, 99);
            this.labelKaisibi.Name = "labelKaisibi";
            this.labelKaisibi.Size = new System.Drawing.Size(125, 18);
            this.labelKaisibi.TabIndex = 10;
            this.labelKaisibi.Text = "開始日";
            // 
            // numericUpDownKaisibi
            // 
            this.numericUpDownKaisibi.Location = new System.Drawing.Point(380, 96);
            this.numericUpDownKaisibi.Maximum = new decimal(new int[] { 28, 0, 0, 0});
            this.numericUpDownKaisibi.Minimum = new decimal(new int[] { 1, 0, 0, 0});
            this.numericUpDownKaisibi.Name = "numericUpDownKaisibi";
            this.numericUpDownKaisibi.Size = new System.Drawing.Size(60, 19);
            this.numericUpDownKaisibi.TabIndex = 11;
            // 
            // checkBoxEventId
            // 
            this.checkBoxEventId.Location = new System.Drawing.Point(250, 127);
            this.checkBoxEventId.Name = "checkBoxEventId";
            this.checkBoxEventId.Size = new System.Drawing.Size(250, 18);
            this.checkBoxEventId.TabIndex = 12;
            this.checkBoxEventId.Text = "イベントIDで絞り込む";
            this.checkBoxEventId.UseVisualStyleBackColor = true;
            // 
            // textBoxEventIds
            // 
            this.textBoxEventIds.Location = new System.Drawing.Point(250, 149);
            this.textBoxEventIds.Name = "textBoxEventIds";
            this.textBoxEventIds.Size = new System.Drawing.Size(296, 19);
            this.textBoxEventIds.TabIndex = 13;
            // 
            // labelCsv
            // 
            this.labelCsv.Location = new System.Drawing.Point(250, 181);
            this.labelCsv.Name = "labelCsv";
            this.labelCsv.Size = new System.Drawing.Size(125, 18);
            this.labelCsv.TabIndex = 14;
            this.labelCsv.Text = "CSV の列";
            // 
            // checkedListBoxCsv
            // 
            this.checkedListBoxCsv.CheckOnClick = true;
            this.checkedListBoxCsv.Location = new System.Drawing.Point(250, 199);
            this.checkedListBoxCsv.Name = "checkedListBoxCsv";
            this.checkedListBoxCsv.Size = new System.Drawing.Size(150, 116);
            this.checkedListBoxCsv.TabIndex = 15;
            // 
            // checkBoxBkColor
            // 
            this.checkBoxBkColor.Location = new System.Drawing.Point(250, 327);
            this.checkBoxBkColor.Name = "checkBoxBkColor";
            this.checkBoxBkColor.Size = new System.Drawing.Size(250, 18);
            this.checkBoxBkColor.TabIndex = 16;
            this.checkBoxBkColor.Text = "勤務表の背景色";
            this.checkBoxBkColor.UseVisualStyleBackColor = true;
            // 
            // checkBoxSaveOld
            // 
            this.checkBoxSaveOld.Location = new System.Drawing.Point(250, 351);
            this.checkBoxSaveOld.Name = "checkBoxSaveOld";
            this.checkBoxSaveOld.Size = new System.Drawing.Size(250, 18);
            this.checkBoxSaveOld.TabIndex = 17;
            this.checkBoxSaveOld.Text = "過去の出退勤時間を保存";
            this.checkBoxSaveOld.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(390, 483);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 18;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(471, 483);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 19;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // SettingForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(558, 518);
            this.Controls.Add(this.labelKyukei);
            this.Controls.Add(this.dataGridViewKyukei);
            this.Controls.Add(this.labelExcel);
            this.Controls.Add(this.dataGridViewExcel);
            this.Controls.Add(this.labelSyotei);
            this.Controls.Add(this.textBoxSyotei);
            this.Controls.Add(this.labelInterval);
            this.Controls.Add(this.numericUpDownInterval);
            this.Controls.Add(this.labelKyokai);
            this.Controls.Add(this.numericUpDownKyokai);
            this.Controls.Add(this.labelKaisibi);
            this.Controls.Add(this.numericUpDownKaisibi);
            this.Controls.Add(this.checkBoxEventId);
            this.Controls.Add(this.textBoxEventIds);
            this.Controls.Add(this.labelCsv);
            this.Controls.Add(this.checkedListBoxCsv);
            this.Controls.Add(this.checkBoxBkColor);
            this.Controls.Add(this.checkBoxSaveOld);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "設定";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewKyukei)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewExcel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownInterval)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKyokai)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownKaisibi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
