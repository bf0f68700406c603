/*
 * Calibration job run inside WorkerForm. It waits for the calibration sheet, reports a message,
 * disables cancel, then calibrates, and turns a failed calibration into an exception that carries
 * Scanner.ErrorMessage.
 */
using System;
using System.ComponentModel;

namespace BizCardSecretary
{
    /// <summary>
    /// スキャナのキャリブレーション（キャリブレーションシートを待って校正する）
    /// </summary>
    public class CalibratingForm : WorkerForm
    {
        public CalibratingForm()
        {
            Text = "キャリブレーション";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            if (!WaitForPaper(e, Resource.MSG_INSERT_CALIBRATION_PAPER))
            {
                // When WaitForPaper returns false, the work ends here without calibrating.
                return;
            }
            backgroundWorker.ReportProgress(STEP_MESSAGE, Resource.MSG_SCANNER_CALIBRATING);
            // 校正を始めたら中断できない
            backgroundWorker.ReportProgress(STEP_ENABLE_CANCEL, false);
            if (!Scanner.CalibrateScanner())
            {
                throw new Exception(Scanner.ErrorMessage);
            }
        }
    }
}
