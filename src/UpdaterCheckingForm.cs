/*
 * Runs UpdaterChecker.Check on a worker form with cancel turned off and turns a false result into
 * an exception carrying the checker's message. On success the caller reads the checker's Updater,
 * which is null when no newer version exists.
 */
using System;
using System.ComponentModel;

namespace BizCardSecretary
{
    /// <summary>
    /// 更新版を確認する間のダイアログ（失敗の理由は UpdaterChecker.ErrorMessage）
    /// </summary>
    public class UpdaterCheckingForm : WorkerForm
    {
        private UpdaterChecker _checker;

        public UpdaterCheckingForm(UpdaterChecker checker)
        {
            _checker = checker;
            Text = "更新の確認";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            backgroundWorker.ReportProgress(STEP_ENABLE_CANCEL, false);
            backgroundWorker.ReportProgress(STEP_MESSAGE, Resource.MSG_UPDATE_CHECKING);
            if (!_checker.Check())
            {
                throw new Exception(_checker.ErrorMessage);
            }
        }
    }
}
