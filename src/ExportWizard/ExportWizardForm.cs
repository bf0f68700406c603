/*
 * Export wizard that keeps all its pages in one panel, shows one page at a time, and runs the
 * chosen exporter on a BackgroundWorker. buttonNext_Click drives the flow: Welcome creates the
 * exporter, later pages fill in its options, and Confirm collects the rows and starts the worker.
 * The worker exports row by row and reports messages and AddFlag steps, which the UI thread
 * applies to BcsData. The completion handler saves BcsData and shows the Done or Error page.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;

using BizCardSecretary.Properties;

namespace BizCardSecretary.ExportWizard
{
    /// <summary>
    /// エクスポートウィザード（形式の選択 → 条件 → ファイル名 / Google の認証とグループ名 → 確認 → エクスポート → 完了）
    /// </summary>
    public class ExportWizardForm : Form
    {
        /// <summary>
        /// The numeric order of this enum indexes the title and subtitle arrays in ShowPage, so a
        /// new page must be added to both arrays at the same position.
        /// </summary>
        private enum Page { Welcome, Condition, FileName, OAuth, Group, Confirm, Exporting, Done, Error }

        private IContainer components = null;
        private Label labelTitle;
        private Label labelSubtitle;
        private Panel panelPage;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonCancel;
        private BackgroundWorker backgroundWorker;
        private ListBox listBoxFormat;
        private ConditionPane conditionPane;
        private Panel panelFileName;
        private TextBox textBoxFileName;
        private Button buttonBrowse;
        private Button buttonOAuth;
        private TextBox textBoxGroupName;
        private Label labelConfirm;
        private Label labelProgress;
        private Label labelDone;
        private ErrorPane errorPane;

        private DataGridViewSelectedRowCollection _selectedRows;
        /// <summary>
        /// Created on Welcome and replaced if the user goes back and picks another format; later
        /// pages set its options.
        /// </summary>
        private IExporter _exporter;
        private List<DataRow> _rows;
        private Page _page;
        /// <summary>
        /// Holds the pages left by GoTo; Back pops one, and StartExport clears the stack.
        /// </summary>
        private Stack<Page> _history;
        /// <summary>
        /// Maps each page to the one control that stands for it; ShowPage shows that control and
        /// hides all the others.
        /// </summary>
        private Dictionary<Page, Control> _pages;

        public ExportWizardForm(DataGridViewSelectedRowCollection selectedRows)
        {
            _selectedRows = selectedRows;
            _history = new Stack<Page>();
            InitializeComponent();

            // SelectedValue gives the extension string that CreateExporter switches on.
            listBoxFormat.DataSource = SupportedExts.Instance;
            listBoxFormat.DisplayMember = SupportedExts.LABEL;
            listBoxFormat.ValueMember = SupportedExts.EXT;

            _pages = new Dictionary<Page, Control>();
            _pages.Add(Page.Welcome, listBoxFormat);
            _pages.Add(Page.Condition, conditionPane);
            _pages.Add(Page.FileName, panelFileName);
            _pages.Add(Page.OAuth, buttonOAuth);
            _pages.Add(Page.Group, textBoxGroupName);
            _pages.Add(Page.Confirm, labelConfirm);
            _pages.Add(Page.Exporting, labelProgress);
            _pages.Add(Page.Done, labelDone);
            _pages.Add(Page.Error, errorPane);
            ShowPage(Page.Welcome);
        }

        /// <summary>
        /// 形式に応じたエクスポータを作る
        /// </summary>
        private static IExporter CreateExporter(string ext)
        {
            // Any extension other than CSV, VCF and XML yields a GmailExporter.
            switch (ext)
            {
                case SupportedExts.CSV: return new CsvExporter();
                case SupportedExts.VCF: return new VcfExporter();
                case SupportedExts.XML: return new XmlExporter();
                default: return new GmailExporter();
            }
        }

        private void ShowPage(Page page)
        {
            _page = page;
            foreach (KeyValuePair<Page, Control> pair in _pages)
            {
                pair.Value.Visible = pair.Key == page;
            }

            string[] titles = {
                Resource.MSG_EXPORTWIZ_TITLE_WELCOME, Resource.MSG_EXPORTWIZ_TITLE_CONDITION, Resource.MSG_EXPORTWIZ_TITLE_FILENAME,
                Resource.MSG_EXPORTWIZ_TITLE_OAUTH, Resource.MSG_EXPORTWIZ_TITLE_GROUP, Resource.MSG_EXPORTWIZ_TITLE_CONFIRM,
                Resource.MSG_EXPORTWIZ_TITLE_EXPORTING, Resource.MSG_EXPORTWIZ_TITLE_DONE, Resource.MSG_EXPORTWIZ_TITLE_ERROR };
            string[] subtitles = {
                Resource.MSG_EXPORTWIZ_SUBTITLE_WELCOME, Resource.MSG_EXPORTWIZ_SUBTITLE_CONDITION, Resource.MSG_EXPORTWIZ_SUBTITLE_FILENAME,
                Resource.MSG_EXPORTWIZ_SUBTITLE_OAUTH, Resource.MSG_EXPORTWIZ_SUBTITLE_GROUP, Resource.MSG_EXPORTWIZ_SUBTITLE_CONFIRM,
                "", Resource.MSG_EXPORTWIZ_SUBTITLE_DONE, Resource.MSG_EXPORTWIZ_SUBTITLE_ERROR };
            // Example: Page.OAuth has the value 3, so titles[3] and subtitles[3] give the OAuth
            // title and subtitle.
            labelTitle.Text = titles[(int)page];
            labelSubtitle.Text = subtitles[(int)page];

            // Back needs history and is blocked while exporting and on the last pages. Next is
            // blocked only while exporting; on Done or Error it becomes the close button handled
            // by the default case in buttonNext_Click.
            bool finished = page == Page.Done || page == Page.Error;
            buttonBack.Enabled = _history.Count > 0 && page != Page.Exporting && !finished;
            buttonNext.Enabled = page != Page.Exporting;
            buttonNext.Text = finished ? "閉じる" : page == Page.Confirm ? "エクスポート" : "次へ >";
            buttonCancel.Enabled = !finished;
        }

        private void GoTo(Page page)
        {
            // The current page is pushed before switching, so Back returns to it.
            _history.Push(_page);
            ShowPage(page);
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            ShowPage(_history.Pop());
        }

        private void buttonNext_Click(object sender, EventArgs e)
        {
            switch (_page)
            {
                case Page.Welcome:
                    // A new exporter is made on every pass, so going back to Welcome drops any
                    // options set earlier.
                    _exporter = CreateExporter((string)listBoxFormat.SelectedValue);
                    GoTo(Page.Condition);
                    break;

                case Page.Condition:
                    // ConditionPane decides between all rows and selected rows; the option to skip
                    // exported items comes from Settings.
                    _exporter.SelectedOnly = !conditionPane.ExportAll;
                    _exporter.IgnoreExportedItem = Settings.Default.IgnoreExportedItem;
                    if (_exporter.Ext != SupportedExts.GMAIL)
                    {
                        GoTo(Page.FileName);
                    }
                    else
                    {
                        // 使えるリフレッシュトークンが無ければ認証から
                        GoTo(((GmailExporter)_exporter).CheckToken() ? Page.Group : Page.OAuth);
                    }
                    break;

                case Page.FileName:
                    string fileName = textBoxFileName.Text.Trim();
                    // An empty or blank name keeps the wizard on this page and shows no message.
                    if (fileName == "")
                    {
                        return;
                    }
                    // Button2 makes No the default; any answer other than Yes keeps the wizard on
                    // this page.
                    if (File.Exists(fileName) && MsgBox.ShowYesNo(this, string.Format(Resource.MSG_OVERWRITEPROMPT, fileName), MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    {
                        return;
                    }
                    _exporter.FileName = fileName;
                    GoTo(Page.Confirm);
                    break;

                case Page.OAuth:
                    // Next moves on only once Settings holds a refresh token; otherwise the click
                    // does nothing.
                    if (Settings.Default.GoogleRefreshToken != "")
                    {
                        GoTo(Page.Group);
                    }
                    break;

                case Page.Group:
                    GoTo(Page.Confirm);
                    break;

                case Page.Confirm:
                    StartExport();
                    break;

                default:
                    // On Done and Error, Next reads 閉じる and ends the dialog with OK.
                    DialogResult = DialogResult.OK;
                    break;
            }

            // Runs after the switch, so the summary reflects the exporter just configured. The
            // last line shows the Gmail group name or the file name, depending on the format.
            if (_page == Page.Confirm)
            {
                labelConfirm.Text = string.Format("{0}\n\n{1}\n{2}\n\n{3}",
                    SupportedExts.Instance.GetLabel(_exporter.Ext),
                    _exporter.SelectedOnly ? Resource.MSG_EXPORT_SELECTEDONLY : Resource.MSG_EXPORT_ALL,
                    _exporter.IgnoreExportedItem ? Resource.MSG_IGNOREEXPORTEDITEM : Resource.MSG_EXPORTEXPORTEDITEM,
                    _exporter.Ext == SupportedExts.GMAIL ? Settings.Default.GmailGroupName : _exporter.FileName);
            }
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = _exporter.Filter;
            // 上書きの確認は［次へ］で行う
            dialog.OverwritePrompt = false;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                textBoxFileName.Text = dialog.FileName;
            }
        }

        private void buttonOAuth_Click(object sender, EventArgs e)
        {
            GmailSyncStartForm form = new GmailSyncStartForm();
            if (form.ShowDialog(this) == DialogResult.OK)
            {
                GoTo(Page.Group);
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // エクスポート中は終わるまで閉じない
            if (backgroundWorker.IsBusy)
            {
                // buttonCancel carries DialogResult.Cancel, which would close the form. Resetting
                // it to None keeps the form open until RunWorkerCompleted sets Cancel.
                DialogResult = DialogResult.None;
                // Sets both the exporter's CancelFlag and the worker's cancellation; DoWork checks
                // CancellationPending before each row.
                _exporter.CancelFlag = true;
                backgroundWorker.CancelAsync();
                buttonCancel.Enabled = false;
            }
        }

        private void ExportWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing from the title bar during an export is refused but starts cancellation;
            // completion then sets DialogResult.Cancel, which closes the form.
            if (e.CloseReason == CloseReason.UserClosing && backgroundWorker.IsBusy)
            {
                _exporter.CancelFlag = true;
                backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }

        /// <summary>
        /// 一覧に表示中の行か選択行を集めて、エクスポートを始める
        /// </summary>
        private void StartExport()
        {
            _rows = new List<DataRow>();
            if (_exporter.SelectedOnly)
            {
                foreach (DataGridViewRow selected in _selectedRows)
                {
                    // Grid rows are matched to data rows through the ColumnId cell; IDs no longer
                    // found in BcsData are skipped.
                    DataRow row = BcsData.Instance.GetRowById((string)selected.Cells["ColumnId"].Value);
                    if (row != null)
                    {
                        _rows.Add(row);
                    }
                }
            }
            else
            {
                // Uses the rows of DefaultView in its current filter and sort order.
                foreach (DataRowView view in BcsData.Instance.DefaultView)
                {
                    _rows.Add(view.Row);
                }
            }
            // Clearing the history leaves Back with nowhere to return from here on.
            _history.Clear();
            ShowPage(Page.Exporting);
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // null means success; RunWorkerCompleted treats any string here as an error message.
            e.Result = null;
            try
            {
                // Open and export failures become exceptions, so the outer catch stores a single
                // message in e.Result.
                if (!_exporter.OpenStream())
                {
                    throw new Exception(_exporter.ErrorMessage);
                }
                try
                {
                    int count = 1;
                    foreach (DataRow row in _rows)
                    {
                        if (backgroundWorker.CancellationPending)
                        {
                            // Returning inside the try still runs the finally, so the stream is
                            // closed on cancel too.
                            e.Cancel = true;
                            return;
                        }
                        backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, string.Format("{0}/{1}を処理中", count++, _rows.Count));

                        // エクスポート済みの印がある行は飛ばす
                        BcsData.Status status = (BcsData.Status)(uint)row[BcsData.STATUS];
                        // A row is skipped only if every bit of the exporter's Flag is set in its
                        // status. For example, a row carrying CsvExported is skipped by the CSV
                        // exporter but not by an exporter whose flag that row lacks.
                        if (_exporter.IgnoreExportedItem && (status & _exporter.Flag) == _exporter.Flag)
                        {
                            _exporter.IgnoredByStatusCount++;
                            continue;
                        }
                        // ExportOneLine reports AddFlag through this worker, so the flags are
                        // applied on the UI thread as rows are exported.
                        if (!_exporter.ExportOneLine(backgroundWorker, row))
                        {
                            throw new Exception(_exporter.ErrorMessage);
                        }
                        _exporter.ExportedCount++;
                    }
                }
                finally
                {
                    // CloseStream runs on success, failure and cancel alike.
                    _exporter.CloseStream();
                }
            }
            catch (Exception ex)
            {
                e.Result = ex.Message;
            }
        }

        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case BackgroundWorkerCommands.Message:
                    labelProgress.Text = (string)e.UserState;
                    break;

                case BackgroundWorkerCommands.AddFlag:
                    // エクスポート済みの印をつける
                    Dictionary<string, object> flag = (Dictionary<string, object>)e.UserState;
                    // The status comes from the dictionary, so each exporter decides which flag it
                    // adds.
                    BcsData.Instance.ReplaceData(flag, (BcsData.Status)flag["InternalStatus"]);
                    break;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Saved first and on every outcome, so flags added for rows exported before a cancel
            // or an error are kept.
            BcsData.Instance.Save();

            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Result != null)
            {
                errorPane.Description = (string)e.Result;
                ShowPage(Page.Error);
            }
            else
            {
                // DoWork increments these counts for each row it exports or skips.
                labelDone.Text = string.Format("エクスポートした件数：{0}件\nスキップしたエクスポート済みの件数：{1}件", _exporter.ExportedCount, _exporter.IgnoredByStatusCount);
                ShowPage(Page.Done);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: every page control sits inside panelPage at overlapping positions, and
        /// ShowPage picks the visible one. The group name box is bound to
        /// Settings.Default.GmailGroupName with OnPropertyChanged, so typing updates the setting
        /// that the Confirm summary shows.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelTitle = new System.Windows.Forms.Label();
            this.labelSubtitle = new System.Windows.Forms.Label();
            this.panelPage = new System.Windows.Forms.Panel();
            this.listBoxFormat = new System.Windows.Forms.ListBox();
            this.conditionPane = new BizCardSecretary.ExportWizard.ConditionPane();
            this.panelFileName = new System.Windows.Forms.Panel();
            this.textBoxFileName = new System.Windows.Forms.TextBox();
            this.buttonBrowse = new System.Windows.Forms.Button();
            this.buttonOAuth = new System.Windows.Forms.Button();
            this.textBoxGroupName = new System.Windows.Forms.TextBox();
            this.labelConfirm = new System.Windows.Forms.Label();
            this.labelProgress = new System.Windows.Forms.Label();
            this.labelDone = new System.Windows.Forms.Label();
            this.errorPane = new BizCardSecretary.ExportWizard.ErrorPane();
            this.buttonBack = new System.Windows.Forms.Button();
            this.buttonNext = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.panelPage.SuspendLayout();
            this.panelFileName.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelTitle
            // 
            this.labelTitle.AutoSize = true;
            this.labelTitle.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Bold);
            this.labelTitle.Location = new System.Drawing.Point(12, 9);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.TabIndex = 0;
            // 
            // labelSubtitle
            // 
            this.labelSubtitle.Location = new System.Drawing.Point(24, 31);
            this.labelSubtitle.Name = "labelSubtitle";
            this.labelSubtitle.Size = new System.Drawing.Size(462, 36);
            this.labelSubtitle.TabIndex = 1;
            // 
            // panelPage
            // 
            this.panelPage.Controls.Add(this.listBoxFormat);
            this.panelPage.Controls.Add(this.conditionPane);
            this.panelPage.Controls.Add(this.panelFileName);
            this.panelPage.Controls.Add(this.buttonOAuth);
            this.panelPage.Controls.Add(this.textBoxGroupName);
            this.panelPage.Controls.Add(this.labelConfirm);
            this.panelPage.Controls.Add(this.labelProgress);
            this.panelPage.Controls.Add(this.labelDone);
            this.panelPage.Controls.Add(this.errorPane);
            this.panelPage.Location = new System.Drawing.Point(12, 70);
            this.panelPage.Name = "panelPage";
            this.panelPage.Size = new System.Drawing.Size(474, 226);
            this.panelPage.TabIndex = 2;
            // 
            // listBoxFormat
            // 
            this.listBoxFormat.Location = new System.Drawing.Point(15, 15);
            this.listBoxFormat.Name = "listBoxFormat";
            this.listBoxFormat.Size = new System.Drawing.Size(250, 100);
            this.listBoxFormat.TabIndex = 0;
            // 
            // conditionPane
            // 
            this.conditionPane.Location = new System.Drawing.Point(0, 0);
            this.conditionPane.Name = "conditionPane";
            this.conditionPane.TabIndex = 1;
            // 
            // panelFileName
            // 
            this.panelFileName.Controls.Add(this.textBoxFileName);
            this.panelFileName.Controls.Add(this.buttonBrowse);
            this.panelFileName.Location = new System.Drawing.Point(0, 0);
            this.panelFileName.Name = "panelFileName";
            this.panelFileName.Size = new System.Drawing.Size(474, 60);
            this.panelFileName.TabIndex = 2;
            // 
            // textBoxFileName
            // 
            this.textBoxFileName.Location = new System.Drawing.Point(15, 15);
            this.textBoxFileName.Name = "textBoxFileName";
            this.textBoxFileName.Size = new System.Drawing.Size(350, 25);
            this.textBoxFileName.TabIndex = 0;
            // 
            // buttonBrowse
            // 
            this.buttonBrowse.Location = new System.Drawing.Point(371, 15);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(85, 25);
            this.buttonBrowse.TabIndex = 1;
            this.buttonBrowse.Text = "参照...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
            // 
            // buttonOAuth
            // 
            this.buttonOAuth.Location = new System.Drawing.Point(15, 15);
            this.buttonOAuth.Name = "buttonOAuth";
            this.buttonOAuth.Size = new System.Drawing.Size(200, 25);
            this.buttonOAuth.TabIndex = 3;
            this.buttonOAuth.Text = "Googleアカウントを認証...";
            this.buttonOAuth.UseVisualStyleBackColor = true;
            this.buttonOAuth.Click += new System.EventHandler(this.buttonOAuth_Click);
            // 
            // textBoxGroupName
            // 
            this.textBoxGroupName.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "GmailGroupName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxGroupName.Location = new System.Drawing.Point(15, 15);
            this.textBoxGroupName.Name = "textBoxGroupName";
            this.textBoxGroupName.Size = new System.Drawing.Size(300, 25);
            this.textBoxGroupName.TabIndex = 4;
            this.textBoxGroupName.Text = global::BizCardSecretary.Properties.Settings.Default.GmailGroupName;
            // 
            // labelConfirm
            // 
            this.labelConfirm.Location = new System.Drawing.Point(15, 15);
            this.labelConfirm.Name = "labelConfirm";
            this.labelConfirm.Size = new System.Drawing.Size(444, 190);
            this.labelConfirm.TabIndex = 5;
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(15, 15);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(444, 54);
            this.labelProgress.TabIndex = 6;
            // 
            // labelDone
            // 
            this.labelDone.Location = new System.Drawing.Point(15, 15);
            this.labelDone.Name = "labelDone";
            this.labelDone.Size = new System.Drawing.Size(444, 54);
            this.labelDone.TabIndex = 7;
            // 
            // errorPane
            // 
            this.errorPane.Location = new System.Drawing.Point(0, 0);
            this.errorPane.Name = "errorPane";
            this.errorPane.TabIndex = 8;
            // 
            // buttonBack
            // 
            this.buttonBack.Location = new System.Drawing.Point(215, 310);
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.Size = new System.Drawing.Size(85, 25);
            this.buttonBack.TabIndex = 3;
            this.buttonBack.Text = "< 戻る";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // buttonNext
            // 
            this.buttonNext.Location = new System.Drawing.Point(306, 310);
            this.buttonNext.Name = "buttonNext";
            this.buttonNext.Size = new System.Drawing.Size(85, 25);
            this.buttonNext.TabIndex = 4;
            this.buttonNext.UseVisualStyleBackColor = true;
            this.buttonNext.Click += new System.EventHandler(this.buttonNext_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(401, 310);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // ExportWizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(498, 347);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelSubtitle);
            this.Controls.Add(this.panelPage);
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.buttonNext);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ExportWizardForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エクスポート";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ExportWizardForm_FormClosing);
            this.panelPage.ResumeLayout(false);
            this.panelFileName.ResumeLayout(false);
            this.panelFileName.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
