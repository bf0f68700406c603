/*
 * Runs an upload of the records behind a set of selected grid rows, one row at a time, on a
 * BackgroundWorker started when the form loads. For each row the worker looks up the record in
 * BcsData, checks that its file exists and calls Diesel.Instance.Upload. It reports back through
 * ReportProgress, using the percentage slot as a command code, so the UI thread updates the label
 * and marks the record Uploading, then Uploaded. When the worker ends, the completion handler sets
 * DialogResult to OK, No or Cancel, and the caller then reads ErrorMessage and UploadedCount.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace BizCardSecretary
{
    /// <summary>
    /// Dieselアップロード用フォーム
    /// </summary>
    public class UploadingForm : Form
    {
        #region プロパティ
        //エラーメッセージを取得する
        private string _errorMessage;
        /// <summary>
        /// Stays empty unless the worker ended with an error, in which case it is filled when
        /// DialogResult becomes No.
        /// </summary>
        public string ErrorMessage { get { return _errorMessage;} }

        //アップロードをした件数
        private int _uploadedCount;
        public int UploadedCount { get { return _uploadedCount; } }

        //アップロードをするカードの行集合
        private DataGridViewSelectedRowCollection _selectedRows;
        #endregion
        #region コンストラクタとデストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UploadingForm(DataGridViewSelectedRowCollection selectedRows)
        {
            _errorMessage = "";
            _selectedRows = selectedRows;
            _uploadedCount = 0;
            // The fields are set before InitializeComponent, so _selectedRows is already in place
            // when the Load handler starts the worker.
            InitializeComponent();
        }

        /// <summary>
        /// デストラクタ
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
#endregion
        #region フォームのイベントハンドラ
        /// <summary>
        /// ロード時
        /// </summary>
        private void UploadingForm_Load(object sender, EventArgs e)
        {
            // Starts the worker; RunWorkerAsync throws if the worker is already busy, so it relies
            // on Load running once.
            backgroundWorker.RunWorkerAsync();
        }
        /// <summary>
        /// クローズ時
        /// </summary>
        private void UploadingForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keeps the form open while the worker still runs. The worker is asked to stop, and
            // the form closes later when the completion handler sets DialogResult. Closing for
            // other reasons is not held back.
            if ( e.CloseReason==CloseReason.UserClosing && 
                backgroundWorker.IsBusy )
            {
                backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }
        #endregion
        #region コントロールのイベントハンドラ
        /// <summary>
        /// キャンセルボタン
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The designer gives buttonCancel DialogResult.Cancel, which would close the dialog at
            // once. Resetting to None keeps it open until the worker finishes, and disabling the
            // button stops repeated requests.
            DialogResult = DialogResult.None;
            if ( backgroundWorker.IsBusy )
            {
                backgroundWorker.CancelAsync();
            }
            buttonCancel.Enabled = false;
        }
        #endregion
        #region バックグランドワーカーのイベントハンドラ
        /// <summary>
        /// 本体部分を処理する非同期関数
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A null Result means success; a string means the error message shown later.
            e.Result = null;
            try{
                _uploadedCount = 0;
                // With 3 selected rows, the label shows "1/3を処理中", then "2/3", then "3/3".
                int total = _selectedRows.Count;
                int i = 1;
                foreach (DataGridViewRow row in _selectedRows)
                {
                    // Cancellation is checked only between rows, so an upload already in progress
                    // finishes first.
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    //フォームに経過通知
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, string.Format("{0}/{1}を処理中", i++, total));
                    string id = (string)row.Cells["ColumnId"].Value;

                    System.Data.DataRow bcsDataRow = BcsData.Instance.GetRowById(id);
                    if ( bcsDataRow==null )
                    {
                        // Throwing ends the loop; rows already uploaded stay uploaded and are
                        // counted in _uploadedCount.
                        throw new Exception("アップロード対象データが見つかりません。");
                    }
                    Dictionary<string, object> args = new Dictionary<string, object>();
                    args.Add("ID", id);

                    //アップロード中ステータスに変更
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.SetUploadingFlag, args);

                    //アップロードの実行
                    string fileName = (string)bcsDataRow["FileName"];
                    if (!System.IO.File.Exists(fileName))
                    {
                        throw new System.Exception(string.Format(Resource.ERR_UPLOAD_FILENOTFOUND, System.IO.Path.GetFileName(fileName)));
                    }
                    // On failure, Diesel's own ErrorMessage becomes the exception text and ends up
                    // in Result.
                    if (!Diesel.Instance.Upload(Properties.Settings.Default.MailAddress, Properties.Settings.Default.Password, id, fileName))
                    {
                        throw new System.Exception(Diesel.Instance.ErrorMessage);
                    }

                    //アップロード完了のステータスに変更（12 に渡した辞書は UI スレッドが読むので別にする）
                    args = new Dictionary<string, object>(args);
                    args.Add("UploadedTime", DateTime.UtcNow);
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.SetUploadedFlag, args);
                    _uploadedCount++;
                }
            }
            catch (System.Exception ex)
            {
                // Only the message is kept; the exception type and stack are dropped.
                e.Result = ex.Message;
            }
            finally
            {
                // Runs after success, error or cancellation alike, refreshing the account
                // counters. If CheckAccount returns false, the stored settings keep their earlier
                // values.
                int payed, uploaded;
                DateTime expirationDate;
                if (Diesel.Instance.CheckAccount(Properties.Settings.Default.MailAddress, Properties.Settings.Default.Password, out payed, out uploaded, out expirationDate))
                {
                    Properties.Settings.Default.DieselPayed = payed;
                    Properties.Settings.Default.DieselUploaded = uploaded;
                    Properties.Settings.Default.DieselExpirationDate = expirationDate;
                }
            }
        }
        /// <summary>
        /// 本体部分を処理する非同期関数（経過通知に対するコールバック）
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressPercentage carries a BackgroundWorkerCommands code, not a percentage; codes
            // with no case are ignored.
            switch (e.ProgressPercentage)
            {
                //フォームの経過表示ラベルを変更
                case BackgroundWorkerCommands.Message:
                    labelProgress.Text = (string)e.UserState;
                    // Refresh repaints at once, so the label updates even while other messages are
                    // still queued.
                    labelProgress.Refresh();
                    break;

                //アップロード中
                case BackgroundWorkerCommands.SetUploadingFlag:
                    BcsData.Instance.ReplaceData((Dictionary<string, object>)e.UserState, BcsData.Status.Uploading);
                    break;

                //アップロード完了
                case BackgroundWorkerCommands.SetUploadedFlag:
                    BcsData.Instance.ReplaceData((Dictionary<string, object>)e.UserState, BcsData.Status.Uploaded);
                    break;
            }
        }
        /// <summary>
        /// 非同期関数終了時の通知コールバック
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The order matters: cancellation wins over an error. With 2 rows uploaded before a
            // failure, the message starts "2件の…", and DialogResult becomes No.
            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if ( e.Result != null )
            {
                if (_uploadedCount != 0)
                {
                    _errorMessage = string.Format("{0}件のアップロードが完了しましたがエラーが発生したため処理を中断しました。\nエラー：{1}", _uploadedCount, (string)e.Result);
                }
                else
                {
                    _errorMessage = (string)e.Result;
                }
                DialogResult = DialogResult.No;
                return;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }
        }
        #endregion
        #region Windowsフォームデザイナで自動生成されるコード
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private System.Windows.Forms.Label labelProgress;
        
        /// <summary>
        /// WorkerReportsProgress and WorkerSupportsCancellation must stay true, or ReportProgress
        /// and CancelAsync throw. ControlBox is false, so closing goes through buttonCancel, which
        /// CancelButton also binds to Esc.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.labelProgress = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 107);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(236, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "スキャン画像をアップロードしています…";
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // labelProgress
            // 
            this.labelProgress.Location = new System.Drawing.Point(12, 63);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(370, 18);
            this.labelProgress.TabIndex = 1;
            this.labelProgress.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UploadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 144);
            this.ControlBox = false;
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UploadingForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.UploadingForm_FormClosing);
            this.Load += new System.EventHandler(this.UploadingForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
