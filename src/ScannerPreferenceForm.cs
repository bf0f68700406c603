/*
 * Runs the scanner settings dialog. The numeric boxes and the crop check box are bound to
 * Settings.Default with OnPropertyChanged, so each edit goes straight into the stored settings.
 * The rotation choice is copied into the radio buttons on Load and written back only by OK. The
 * test scan and calibrate buttons disable the other buttons and start their own BackgroundWorker,
 * which waits for paper, posts text to labelMessage and then calls Scanner. Its completion handler
 * re-enables the buttons and shows the image or the outcome.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    public partial class ScannerPreferenceForm : System.Windows.Forms.Form
    {
        //-------------- スキャナー読み取りのための変数
        private BcsImage _bcsImage = null;

        //-------------- メソッド

        public ScannerPreferenceForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// スキャナプリファレンスフォーム
        /// 開いたときの処理
        /// </summary>
        private void ScanPreferenceForm_Load(object sender, EventArgs e)
        {
            // The message label covers the picture box area, so it is hidden until a worker starts
            // and shows it.
            labelMessage.Visible = false;
            buttonCancelScan.Visible = false;
			//
			// 設定のロード
            //
            switch (Settings.Default.ScanSettingRotateFlipType) {
            // Only the two 90° values select a side button; Rotate180FlipNone and every other
            // stored value fall to "none", which OK then saves as RotateNoneFlipNone.
            case RotateFlipType.Rotate90FlipNone: radioButtonRight.Checked = true; break;
            case RotateFlipType.Rotate270FlipNone: radioButtonLeft.Checked = true; break;
            case RotateFlipType.Rotate180FlipNone:
            default: radioButtonNone.Checked = true; break;
            }
        }

        /// <summary>
        /// スキャナプリファレンスフォームの閉じられようとしている時の処理
        /// </summary>
        private void ScanPreferenceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // バックグラウンド処理を中断
            if (this.backgroundWorkerScan.IsBusy)
            {
                // CancelAsync only sets CancellationPending. DoWork checks it only while waiting
                // for paper, so a scan or calibration already under way runs to its end before the
                // worker stops.
                this.backgroundWorkerScan.CancelAsync();
                while (this.backgroundWorkerScan.IsBusy) 
                {
                    // BackgroundWorker delivers completion through the UI thread's message queue
                    // and stays busy until then, so pumping messages here is what lets IsBusy turn
                    // false; without it this loop would not end.
                    Application.DoEvents();
                    Thread.Sleep(25);
                }
            }
            // Same cancel-and-wait as above, for the calibration worker, so neither worker's
            // completion handler runs against a closed form.
            if (this.backgroundWorkerCalibrate.IsBusy)
            {
                this.backgroundWorkerCalibrate.CancelAsync();
                while (this.backgroundWorkerCalibrate.IsBusy)
                {
                    Application.DoEvents();
                    Thread.Sleep(25);
                }
            }
        }

        /// <summary>
        /// 左回転
        /// </summary>
        private void buttonRotateLeft_Click(object sender, EventArgs e)
        {
            // This turns only the displayed image, when there is one. The saved rotation setting
            // changes only through the radio buttons and OK.
            if (this.pictureBox.Image == null) return;
            // The image is turned in place and the picture box does not repaint on its own, so
            // Refresh is needed to show the change.
            this.pictureBox.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
            this.pictureBox.Refresh();
        }

        /// <summary>
        /// 右回転
        /// </summary>
        private void buttonRotateRight_Click(object sender, EventArgs e)
        {
            if (this.pictureBox.Image == null) return;
            this.pictureBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
            this.pictureBox.Refresh();
        }

        /// <summary>
        /// 「校正」ボタン
        /// </summary>
        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            // When no scanner is found the button does nothing more; a message box appears only if
            // Scanner left a non-empty error text.
            if (!Scanner.HasScanner())
            {
                if (Scanner.ErrorMessage != "") MsgBox.Show(this, Scanner.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }
            //
            // DIALOGのコントロール
            //
            this.buttonScan.Enabled = false;
            // Both start buttons stay disabled until a completion handler runs, so only one worker
            // runs at a time and RunWorkerAsync is never called on a busy worker. OK and Cancel
            // are disabled too, so the dialog cannot close through them while a worker is active.
            this.buttonCalibrate.Enabled = false;
            // Clearing the image lets labelMessage show in the picture area during the run.
            this.pictureBox.Image = null;
            this.labelMessage.Visible = true;
            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;
            this.buttonCancelScan.Visible = true;
            //
            // バックグラウンドタスクを動かす
            //
            this.backgroundWorkerCalibrate.RunWorkerAsync();
        }

        /// <summary>
        /// スキャンボタン
        /// </summary>
        private void buttonScan_Click(object sender, EventArgs e)
        {
            if (!Scanner.HasScanner())
            {
                if (Scanner.ErrorMessage != "") MsgBox.Show(this, Scanner.ErrorMessage, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                return;
            }

            //
            // DIALOGのコントロール
            //
            this.buttonScan.Enabled = false;
            this.buttonCalibrate.Enabled = false;
            this.pictureBox.Image = null;
            this.labelMessage.Visible = true;
            this.buttonOK.Enabled = false;
            this.buttonCancel.Enabled = false;
            this.buttonCancelScan.Visible = true;
            //
            // バックグラウンドタスクを動かす
            //
            this.backgroundWorkerScan.RunWorkerAsync();
        }

		/// <summary>
		/// 「OK」ボタン
		/// </summary>
		private void buttonOK_Click(object sender, EventArgs e) 
		{
			//
			// 回転設定
			//
			if (this.radioButtonLeft.Checked)
			{
                // Only the rotation is saved here, because the other controls already wrote their
                // values through data binding. The button's DialogResult closes the form after
                // this handler returns.
                Settings.Default.ScanSettingRotateFlipType = System.Drawing.RotateFlipType.Rotate270FlipNone;
            } 
			else if (this.radioButtonRight.Checked)
			{
                Settings.Default.ScanSettingRotateFlipType = System.Drawing.RotateFlipType.Rotate90FlipNone;
            }
            else 
            {
                Settings.Default.ScanSettingRotateFlipType = System.Drawing.RotateFlipType.RotateNoneFlipNone;
            }
        }

        /// <summary>
        /// 「キャンセル」ボタン
        /// </summary>
        private void buttonCancelScan_Click(object sender, EventArgs e)
        {
            // Both workers are checked, since this one button serves whichever of them is running.
            if (this.backgroundWorkerScan.IsBusy)
            {
                this.backgroundWorkerScan.CancelAsync();
            }
            if (this.backgroundWorkerCalibrate.IsBusy)
            {
                this.backgroundWorkerCalibrate.CancelAsync();
            }
        }

        /// <summary>
        /// 初期値に戻す
        /// </summary>
        private void buttonDefault_Click(object sender, EventArgs e)
        {
            // 設定の初期値
            Settings.Default.ScanSettingRight = 217;
            // Assigning to the settings updates the bound controls through the bindings made in
            // InitializeComponent. ScanSettingRight and ScanSettingBottom feed the width and
            // height boxes.
            Settings.Default.ScanSettingBottom = 370;
            Settings.Default.ScanSettingLeft = 0;
            Settings.Default.ScanSettingTop = 0;
            Settings.Default.ScanSettingBrightness = 40;
            Settings.Default.ScanSettingContrast = 75;
            Settings.Default.ScanSettingGamma = 20;
            Settings.Default.ScanSettingHighlight = 255;
            Settings.Default.ScanSettingShadow = 0;
            // The default rotation only changes the radio buttons; the setting itself is written
            // when OK is pressed.
            radioButtonNone.Checked = false;
            radioButtonLeft.Checked = true;
            radioButtonRight.Checked = false;
            Settings.Default.ScanSettingCrop = true;
        }

        /// <summary>
        /// バックグラウンドスキャン
        /// </summary>
        private void backgroundWorkerScan_DoWork(object sender, DoWorkEventArgs e)
        {
            // 名刺が挿入されていなかったら、挿入するのを待つ
            Boolean waiting = false;
            // Polls every 500 ms. The message is posted on each pass, and cancellation is checked
            // only inside this loop. If paper is already present the loop is skipped and the scan
            // starts at once.
            while (!Scanner.IsPaperOn()) 
            {
                this.backgroundWorkerScan.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_INSERT_BUSINESSCARD);
                waiting = true;
                // キャンセル
                if (this.backgroundWorkerScan.CancellationPending) 
                {
                    e.Cancel = true;
                    return;
                }
                Thread.Sleep(500);				// 0.5秒
            }
            // The one-second pause happens only after waiting, so a card inserted during the wait
            // gets time before scanning; a card already in place is scanned with no delay.
            if (waiting)
            {
                Thread.Sleep(1000);             // 挿入してからスキャナーが準備できるまでの待ち時間
            }
            // スキャナー処理
            this.backgroundWorkerScan.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_SCANNING_BUSINESSCARD);
            if (this._bcsImage == null)
            {
                // The BcsImage is created on the first scan and reused by later scans in the same
                // dialog.
                this._bcsImage = new BcsImage();
            }
            // Each setting is cast to Int16 for Scanner.Scan. The designer limits keep the bound
            // values within that range, for example width and height at most 500. The returned
            // Boolean becomes e.Result for the completion handler.
            e.Result = Scanner.Scan(this._bcsImage,
                (Int16)Settings.Default.ScanSettingResolution,
                (Int16)Settings.Default.ScanSettingLeft, 
                (Int16)Settings.Default.ScanSettingTop, 
                (Int16)Settings.Default.ScanSettingRight, 
                (Int16)Settings.Default.ScanSettingBottom, 
                (Int16)Settings.Default.ScanSettingBrightness, 
                (Int16)Settings.Default.ScanSettingContrast, 
                (Int16)Settings.Default.ScanSettingGamma, 
                (Int16)Settings.Default.ScanSettingHighlight, 
                (Int16)Settings.Default.ScanSettingShadow);
        }

        private void backgroundWorkerScan_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Only the Message command is handled; the percentage argument carries a command code,
            // not a progress value.
            switch (e.ProgressPercentage) 
            {
                case BackgroundWorkerCommands.Message:    // 「名刺を台の上にセットするのをお待ちします・・・」
                    this.labelMessage.Text = (String)e.UserState;
                    // Refresh repaints the label at once instead of waiting for the next paint.
                    this.labelMessage.Refresh();
                    break;
            }
        }

        private void backgroundWorkerScan_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The controls are restored before any result check, so every path below, including
            // the early return, leaves the dialog usable.
            this.buttonScan.Enabled = true;
            this.buttonCalibrate.Enabled = true;
            this.labelMessage.Visible = false;
            this.buttonOK.Enabled = true;
            this.buttonCancel.Enabled = true;
            this.buttonCancelScan.Visible = false;
            // e.Result is read only when the run was not cancelled, because reading it on a
            // cancelled run throws.
            if (!e.Cancelled) 
            {
                // A false result means Scanner.Scan failed, and Scanner.ErrorMessage is shown in
                // the else branch.
                if ((Boolean)e.Result)
                {
                    // 正常に終了したら、画像を表示
                    if (File.Exists(this._bcsImage.TempBmpFileName))
                    {
                        // Cropping works on the temp BMP before it is loaded. If it fails, an
                        // error is shown and the picture box stays empty, having been cleared when
                        // the scan started.
                        if (Settings.Default.ScanSettingCrop) 
                        {
                            if (!this._bcsImage.CropBitmap()) {
                                MsgBox.ShowError(this, this._bcsImage.ErrorMessage);
                                return;
                            }
                        }
                        FileStream fileStream = null;
                        try {
                            fileStream = new System.IO.FileStream(this._bcsImage.TempBmpFileName, FileMode.Open, System.IO.FileAccess.Read);
                            // The bitmap is read through a stream opened for reading only, instead
                            // of being loaded straight from the file, and copied into memory, since
                            // an image read from a stream needs that stream for as long as it lives.
                            // This keeps the Image object from holding the temp BMP open.
                            using (System.Drawing.Image image = System.Drawing.Image.FromStream(fileStream)) // BMPはメモリ解放の際に排他問題がおきる
                            {
                                // The copy is taken while the stream is still open; after the
                                // using block only the copy remains.
                                this.pictureBox.Image = new Bitmap(image);
                            }
                            // The rotation comes from the radio buttons currently selected, not
                            // from the saved setting, so an unsaved choice is previewed.
                            if (this.radioButtonLeft.Checked)
                            {
                                this.pictureBox.Image.RotateFlip(RotateFlipType.Rotate270FlipNone);
                            }
                            else if (this.radioButtonRight.Checked)
                            {
                                this.pictureBox.Image.RotateFlip(RotateFlipType.Rotate90FlipNone);
                            }
                        }
                        catch (Exception exception) {
                            // Any failure in opening, decoding or rotating leaves no image
                            // displayed.
                            MsgBox.ShowError(this, exception.Message);
                            this.pictureBox.Image = null;
                        }
                        finally {
                            // The stream is closed on every path, so the temp BMP is not left
                            // open.
                            if (fileStream != null) fileStream.Close();
                        }
                    }
                }
                else
                {
                    MsgBox.ShowError(this, Scanner.ErrorMessage);
                }
            }
        }

        /// <summary>
        /// バックグラウンド校正
        /// </summary>
        private void backgroundWorkerCalibrate_DoWork(object sender, DoWorkEventArgs e)
        {
            // 校正紙が挿入されていなかったら、挿入するのを待つ
            Boolean waiting = false;
            // Same wait-for-paper loop as the scan worker: polls every 500 ms and checks
            // cancellation only while waiting.
            while (!Scanner.IsPaperOn()) 
            {
                this.backgroundWorkerCalibrate.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_INSERT_CALIBRATION_PAPER);
                waiting = true;
                // キャンセル
                if (this.backgroundWorkerCalibrate.CancellationPending) 
                {
                    e.Cancel = true;
                    return;
                }
                Thread.Sleep(500);				// 0.5秒
            }
            if (waiting)
            {
                Thread.Sleep(1000);             // 挿入してからスキャナーが準備できるまでの待ち時間
            }
            // スキャナー校正処理
            this.backgroundWorkerCalibrate.ReportProgress(BackgroundWorkerCommands.Message, Resource.MSG_SCANNER_CALIBRATING);
            // The Boolean from CalibrateScanner becomes e.Result for the completion handler.
            e.Result = Scanner.CalibrateScanner();
        }

        private void backgroundWorkerCalibrate_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Every report is treated as a message, with no command check and no forced repaint,
            // unlike the scan handler.
            this.labelMessage.Text = (String)e.UserState;
        }

        private void backgroundWorkerCalibrate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.buttonScan.Enabled = true;
            this.buttonCalibrate.Enabled = true;
            this.labelMessage.Visible = false;
            this.buttonOK.Enabled = true;
            this.buttonCancel.Enabled = true;
            this.buttonCancelScan.Visible = false;
            if (!e.Cancelled) 
            {
                // Reached only when not cancelled; success shows an info box and failure shows
                // Scanner.ErrorMessage.
                if ((Boolean)e.Result)
                {
                    MsgBox.ShowInfo(this, Resource.MSG_SCANNER_CALIBRATION_DONE);
                }
                else
                {
                    MsgBox.ShowError(this, Scanner.ErrorMessage);
                }
            }
        }

    }
}
