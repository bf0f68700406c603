/*
 * Download job that feeds BcsData from the Downloader. DoWork hands the worker to
 * Downloader.Download, and OnStep turns each reported step into a create or replace on BcsData
 * with the matching status flags. When Gmail sync is on, each downloaded card is also sent through
 * one GmailExporter kept for the form's lifetime, and its exported flag comes back into OnStep.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// テキスト化済みの名刺をダウンロードする（MainForm の自動ダウンロードと同じ反映をする）
    /// </summary>
    public class DownloadingForm : WorkerForm
    {
        private Downloader _downloader;
        private GmailExporter _gmailExporter;

        public Downloader Downloader
        {
            get { return _downloader; }
        }

        public DownloadingForm()
        {
            _downloader = new Downloader();
            Text = "ダウンロード";
        }

        protected override void DoWork(DoWorkEventArgs e)
        {
            // 失敗すると Downloader が e.Result に理由を入れる
            _downloader.Download(backgroundWorker, e);
        }

        protected override void OnStep(int step, object state)
        {
            switch (step)
            {
                case BackgroundWorkerCommands.SetRejectedFlag: // 却下されたデータの置き換え
                    // Rejected data gets both the Downloaded and the Rejected bits in one status
                    // value.
                    BcsData.Instance.ReplaceData((Dictionary<string, object>)state, BcsData.Status.Downloaded | BcsData.Status.Rejected);
                    break;

                case BackgroundWorkerCommands.CreateNewData: // データの作成
                    BcsData.Instance.CreateData((Dictionary<string, object>)state, BcsData.Status.Downloaded);
                    break;

                case BackgroundWorkerCommands.ReplaceDataByDownload: // データの置き換え
                    BcsData.Instance.ReplaceData((Dictionary<string, object>)state, BcsData.Status.Downloaded);
                    break;

                case BackgroundWorkerCommands.DownloadedOneData: // Gmail直送
                    // For this step, state is the card's ID string, which is looked up again in
                    // BcsData.
                    if (Settings.Default.GmailSync)
                    {
                        // The exporter is created on first use and reused for later cards.
                        // OpenStream is still called for each card, and a false result skips that
                        // card.
                        if (_gmailExporter == null)
                        {
                            _gmailExporter = new GmailExporter();
                        }
                        if (_gmailExporter.OpenStream())
                        {
                            DataRow row = BcsData.Instance.GetRowById((string)state);
                            // 終わったワーカーには報告できないので、印（10）は待機中のワーカーから直接受ける
                            BackgroundWorker flagReporter = new BackgroundWorker();
                            flagReporter.WorkerReportsProgress = true;
                            // This worker is never started. It only serves as a progress channel,
                            // so the exporter's AddFlag report lands in the AddFlag case of OnStep
                            // below.
                            flagReporter.ProgressChanged += (sender, e) => OnStep(e.ProgressPercentage, e.UserState);
                            _gmailExporter.ExportOneLine(flagReporter, row);
                        }
                    }
                    break;

                case BackgroundWorkerCommands.AddFlag: // Gmail直送済みの印
                    Dictionary<string, object> flag = (Dictionary<string, object>)state;
                    // The exporter chooses the flag, which travels in the dictionary under
                    // InternalStatus together with the row ID.
                    BcsData.Instance.ReplaceData(flag, (BcsData.Status)flag["InternalStatus"]);
                    break;
            }
        }
    }
}
