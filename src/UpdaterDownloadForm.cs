/*
 * Runs Updater.Download on a worker form, passing the worker and its event args so the download
 * can see cancel requests and mark the work as cancelled.
 */
using System;
using System.ComponentModel;

namespace BizCardSecretary
{
    /// <summary>
    /// 更新版をダウンロードする間のダイアログ（失敗の理由は Updater.ErrorMessage）
    /// </summary>
    public class UpdaterDownloadForm : WorkerForm
    {
        private Updater _updater;

        public UpdaterDownloadForm(Updater updater)
        {
            _updater = updater;
            Text = "更新版のダウンロード";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            backgroundWorker.ReportProgress(STEP_MESSAGE, "更新版をダウンロードしています…");
            // Throws only when the download failed without being cancelled; a cancel ends with
            // e.Cancel set and no exception.
            if (!_updater.Download(backgroundWorker, e) && !e.Cancel)
            {
                throw new Exception(_updater.ErrorMessage);
            }
        }
    }
}
