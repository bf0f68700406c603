/*
 * A base class for modal dialogs. A subclass supplies DoWork, and the BackgroundWorker is started
 * from the Load handler. The worker thread reaches the UI only through ReportProgress: step 0 sets
 * the label, step 4 enables or disables the cancel button, and any other step goes to OnStep on
 * the UI thread. Exceptions from DoWork become a string Result. RunWorkerCompleted maps the
 * outcome to DialogResult, and setting DialogResult is what finally closes the dialog. While the
 * worker runs, both the cancel button and a user close only request cancellation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// バックグラウンド処理の間メッセージを表示するダイアログの基底（CleaningForm と同じ動き）。
    /// 処理が例外で終われば No（ErrorMessage に理由）、キャンセルされれば Cancel、それ以外は OK で閉じる。
    /// </summary>
    public class WorkerForm : Form
    {
        /// <summary>
        /// ReportProgress のステップコード。STEP_MESSAGE は表示文字列、STEP_ENABLE_CANCEL は bool を伴う。
        /// それ以外のコードは OnStep に渡す。
        /// </summary>
        protected const int STEP_MESSAGE = 0;
        protected const int STEP_ENABLE_CANCEL = 4;

        private IContainer components = null;
        private Label labelMessage;
        private Button buttonCancel;
        protected BackgroundWorker backgroundWorker;

        protected String _errorMessage;
        public String ErrorMessage
        {
            get { return _errorMessage; }
        }

        public WorkerForm()
        {
            _errorMessage = "";
            InitializeComponent();
        }

        /// <summary>
        /// ワーカースレッドで行う処理
        /// </summary>
        protected virtual void DoWork(DoWorkEventArgs e)
        {
        }

        /// <summary>
        /// STEP_MESSAGE と STEP_ENABLE_CANCEL 以外のステップ（UIスレッド）
        /// </summary>
        protected virtual void OnStep(int step, object state)
        {
        }

        /// <summary>
        /// 紙がセットされるまで message を表示して待つ。キャンセルされたら false
        /// </summary>
        protected bool WaitForPaper(DoWorkEventArgs e, string message)
        {
            // Records whether the loop waited at all. The extra 800 ms pause after the paper
            // appears runs only in that case, so if paper is already in place the method returns
            // at once.
            bool inserted = false;
            while (!Scanner.IsPaperOn())
            {
                // This is checked on each 100 ms poll. Setting e.Cancel makes RunWorkerCompleted
                // see Cancelled, and a false return tells the caller to stop its work.
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                    return false;
                }
                backgroundWorker.ReportProgress(STEP_MESSAGE, message);
                inserted = true;
                System.Threading.Thread.Sleep(100);
            }
            if (inserted)
            {
                System.Threading.Thread.Sleep(800);
            }
            return true;
        }

        private void WorkerForm_Load(object sender, EventArgs e)
        {
            backgroundWorker.RunWorkerAsync();
        }

        private void WorkerForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // 処理中はキャンセル要求に変え、終了後に閉じる
            if (e.CloseReason == CloseReason.UserClosing && backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
                e.Cancel = true;
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // buttonCancel.DialogResult is Cancel, so the click has already set the form's
            // DialogResult, which would close the modal dialog. Resetting it to None keeps the
            // dialog open until RunWorkerCompleted sets the real result.
            DialogResult = DialogResult.None;
            if (backgroundWorker.IsBusy)
            {
                backgroundWorker.CancelAsync();
            }
            buttonCancel.Enabled = false;
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A null Result means success. Any non-null Result is read as the error message, so
            // DoWork must not store other values in it.
            e.Result = null;
            try
            {
                DoWork(e);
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
                case STEP_MESSAGE:
                    labelMessage.Text = (String)e.UserState;
                    labelMessage.Refresh();
                    break;

                case STEP_ENABLE_CANCEL:
                    buttonCancel.Enabled = (bool)e.UserState;
                    break;

                default:
                    OnStep(e.ProgressPercentage, e.UserState);
                    break;
            }
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Cancelled must be tested first, because reading e.Result on a cancelled run throws
            // InvalidOperationException.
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

        private void InitializeComponent()
        {
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 107);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 1;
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
            // WorkerForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 144);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonCancel);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WorkerForm_FormClosing);
            this.Load += new System.EventHandler(this.WorkerForm_Load);
            this.ResumeLayout(false);
        }
    }
}
