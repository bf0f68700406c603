/*
 * Modal dialog that scans one business card on a BackgroundWorker and closes with a result code.
 * The worker waits for a card and scans it with the saved settings. It may crop the image, then
 * writes a JPEG. It has the UI thread create the record, and may upload the image and mark the
 * record uploaded. The worker and the UI thread share _id: the worker clears it, asks
 * ProgressChanged to create the record, and polls until the handler stores the new ID.
 * RunWorkerCompleted maps the outcome to Cancel, No (with ErrorMessage) or OK, and setting
 * DialogResult is what closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace BizCardSecretary
{
    public class ScanningForm : Form
    {
        private IContainer components = null;
        private Button buttonCancel;
        private Label labelMessage;
        private BackgroundWorker backgroundWorker;
        private CheckBox checkBoxUploadImmediately;

        /// <summary>
        /// Filled only when the worker ends with an error message; otherwise it stays empty.
        /// </summary>
        private String _errorMessage;
        public String ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Empty means the record is not created yet; the worker thread polls it while the UI
        /// thread sets it.
        /// </summary>
        private String _id;
        public String ID
        {
            get { return _id; }
        }

        public ScanningForm()
        {
            _errorMessage = "";
            _id = "";
            InitializeComponent();
        }

        private void ScanningForm_Load(object sender, EventArgs e)
        {
            // Starting from Load ties the scan to the dialog being shown; the form itself never
            // calls this again.
            backgroundWorker.RunWorkerAsync();
        }

        private void ScanningForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close while the worker runs is turned into a cancellation request and
            // refused; the dialog closes once RunWorkerCompleted sets DialogResult.
            if (e.CloseReason == CloseReason.UserClosing
                && backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // The button's designer DialogResult of Cancel would close the modal dialog on click
            // (and on Esc, via CancelButton); resetting it to None keeps the dialog open until the
            // worker finishes.
            DialogResult = DialogResult.None;
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
            // The button stays disabled, so cancellation is requested at most once from here.
            buttonCancel.Enabled = false;
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A null result means success; RunWorkerCompleted treats any non-null result as an
            // error message.
            e.Result = null;

            BcsImage bcsImage = new BcsImage();
            try
            {
                // Records whether the insert prompt was shown, which happens only if no card was
                // present at the first check.
                bool notified = false;
                // スキャン開始までウエイトする。
                while (!Scanner.IsPaperOn())
                {
                    if (backgroundWorker.CancellationPending)
                    {
                        // ユーザによる中断が行われた場合、処理を中断する。
                        e.Cancel = true;
                        return;
                    }

                    // 名刺置いてね表示
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_INSERT_BUSINESSCARD);
                    notified = true;

                    // Polls every 100 ms and re-sends the prompt on each pass.
                    Thread.Sleep(100);
                }

                if (notified)
                {
                    // A card that was already present scans at once; one inserted after the prompt
                    // waits an extra 800 ms.
                    Thread.Sleep(800);
                }

                backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_SCANNING_BUSINESSCARD);

                // スキャナにより、撮影
                if (!Scanner.Scan(bcsImage,
                    (short)Properties.Settings.Default.ScanSettingResolution,
                    (short)Properties.Settings.Default.ScanSettingLeft,
                    (short)Properties.Settings.Default.ScanSettingTop,
                    (short)Properties.Settings.Default.ScanSettingRight,
                    (short)Properties.Settings.Default.ScanSettingBottom,
                    (short)Properties.Settings.Default.ScanSettingBrightness,
                    (short)Properties.Settings.Default.ScanSettingContrast,
                    (short)Properties.Settings.Default.ScanSettingGamma,
                    (short)Properties.Settings.Default.ScanSettingHighlight,
                    (short)Properties.Settings.Default.ScanSettingShadow))
                {
                    // Turning each failure into an exception routes it to the catch below, which
                    // hands its message back as the result.
                    throw new Exception(Scanner.ErrorMessage);
                }

                // Cancellation is checked again only after the scan returns, so a cancel made
                // during scanning takes effect before any file is written.
                if (backgroundWorker.CancellationPending)
                {
                    // ユーザによる中断が行われた場合、処理を中断する。
                    e.Cancel = true;
                    return;
                }

                if (Properties.Settings.Default.ScanSettingCrop )
                {
                   if( !bcsImage.CropBitmap())
                   {
                       throw new Exception(bcsImage.ErrorMessage);
                   }
                }
                
                string jpgFileFullPath = BcsData.Instance.CreateNewFileFullPath();

                // JPGファイルの作成
                if (!bcsImage.CreateJpgFile(jpgFileFullPath))
                {
                    throw new Exception(bcsImage.ErrorMessage);
                }

                // CreatedTime is stored in UTC; the upload and digitize times start as the null
                // value from DateTimeUtl.
                Dictionary<string, object> data = new Dictionary<string, object>();
                data.Add("FileName", bcsImage.JpegFileName);
                data.Add("CreatedTime", DateTime.UtcNow);
                data.Add("UploadedTime", DateTimeUtl.CreateNullDateTime());
                data.Add("DigitizedTime", DateTimeUtl.CreateNullDateTime());
                data.Add("Rotation", Properties.Settings.Default.ScanSettingRotateFlipType);
                data.Add("OwnerId", BcsData.Instance.OwnerIdMask);

                // Cleared first so that the loop below waits for this record's ID and not a stale
                // one.
                _id = "";
                backgroundWorker.ReportProgress(BackgroundWorkerCommands.CreateNewData, data);

                // This wait does not check for cancellation; it ends only when ProgressChanged
                // stores a non-empty ID.
                while (_id == "")
                {
                    Thread.Sleep(100);
                }

                // アップロードモードが有効？
                if (Properties.Settings.Default.UploadImmediately)
                {
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_UPLOADING);

                    DataRow row = BcsData.Instance.GetRowById(_id);
                    if (!Diesel.Instance.Upload(
                        Properties.Settings.Default.MailAddress,
                        Properties.Settings.Default.Password,
                        (String)row["ID"],
                        (String)row["FileName"]
                        ))
                    {
                        throw new Exception(Diesel.Instance.ErrorMessage);
                    }

                    // データベースにアップロード日時を記録する
                    data.Clear();
                    data.Add("ID", _id);
                    data.Add("UploadedTime", DateTime.UtcNow);
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.SetUploadedFlag, data);
                }
            }
            catch (Exception ex)
            {
                // The message becomes the result, which RunWorkerCompleted reports as
                // DialogResult.No.
                e.Result = ex.Message;
            }
            finally
            {
                // Runs on every exit, including the early cancellation returns.
                bcsImage.Close();
            }
        }

        /// <summary>
        /// Runs on the UI thread; ProgressPercentage carries a command code, not a percentage, and
        /// UserState is either a message string or a field dictionary.
        /// </summary>
        private void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            switch (e.ProgressPercentage)
            {
                case BackgroundWorkerCommands.Message:
                    // メッセージ
                    labelMessage.Text = (String)e.UserState;
                    // Repaints at once rather than waiting for the next paint cycle.
                    labelMessage.Refresh();
                    break;

                case BackgroundWorkerCommands.CreateNewData:
                    // スキャン完了
                    _id = BcsData.Instance.CreateData((Dictionary<String, Object>)e.UserState, BcsData.Status.Scanned);
                    break;

                case BackgroundWorkerCommands.SetUploadedFlag:
                    // アップロード完了
                    BcsData.Instance.ReplaceData((Dictionary<String, Object>)e.UserState, BcsData.Status.Uploaded);
                    break;
            }
        }

        /// <summary>
        /// Cancellation takes precedence; otherwise a non-null result is an error and a null result
        /// is success.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Result != null)
            {
                _errorMessage = (String)e.Result;
                DialogResult = DialogResult.No;
            }
            else
            {
                DialogResult = DialogResult.OK;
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
        /// The upload checkbox is data-bound to the UploadImmediately setting and writes to it on
        /// every change.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.checkBoxUploadImmediately = new System.Windows.Forms.CheckBox();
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
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(12, 45);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(370, 54);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker_ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
            // 
            // checkBoxUploadImmediately
            // 
            this.checkBoxUploadImmediately.AutoSize = true;
            this.checkBoxUploadImmediately.Checked = global::BizCardSecretary.Properties.Settings.Default.UploadImmediately;
            this.checkBoxUploadImmediately.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUploadImmediately.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "UploadImmediately", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUploadImmediately.Location = new System.Drawing.Point(12, 110);
            this.checkBoxUploadImmediately.Name = "checkBoxUploadImmediately";
            this.checkBoxUploadImmediately.Size = new System.Drawing.Size(231, 22);
            this.checkBoxUploadImmediately.TabIndex = 1;
            this.checkBoxUploadImmediately.Text = "スキャン後、直ちにアップロードする";
            this.checkBoxUploadImmediately.UseVisualStyleBackColor = true;
            // 
            // ScanningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 144);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxUploadImmediately);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScanningForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanningForm_FormClosing);
            this.Load += new System.EventHandler(this.ScanningForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

    }

}
