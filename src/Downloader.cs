/*
 * Fetches committed and rejected business-card records from the Diesel service into the local
 * BcsData table, and is meant to run on a BackgroundWorker thread. Download works through the
 * committed ID list first and then the rejected one. For each ID it either builds a new local row
 * from the server's data or refreshes a row that already exists, and for rejected IDs it also
 * records the rejection reason. Table changes are requested through ReportProgress: the percentage
 * argument carries a BackgroundWorkerCommands code and the user state carries the payload, so the
 * ProgressChanged handler performs the edit. The account and the create and delete options are
 * read from Settings.Default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;

using System.IO;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// Base class that holds a last-error text and a cancel flag, both reset to their defaults on
    /// construction.
    /// </summary>
    public class BcsObject
    {
        /// <summary>
        /// Set by subclasses when an operation fails; stays empty after a success.
        /// </summary>
        protected string _errorMessage;
        /// <summary>
        /// Only the CancelFlag setter and subclasses touch this; nothing here reads it.
        /// </summary>
        protected bool _cancelFlag;

        public BcsObject()
        {
            _errorMessage = "";
            _cancelFlag = false;
        }

        /// <summary>
        /// Empty string rather than null when no error has occurred.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
        }

        /// <summary>
        /// Write-only, so callers can request cancellation but cannot query the flag through this
        /// property.
        /// </summary>
        public bool CancelFlag
        {
            set { _cancelFlag = value; }
        }
    }

    /// <summary>
    /// Runs one download pass per Download call and keeps the number of committed items it handled.
    /// </summary>
    public class Downloader : BcsObject
    {
        /// <summary>
        /// Counts only committed IDs that reached the end of their loop body. Filtered, skipped or
        /// rejected IDs are not included.
        /// </summary>
        private int _downloadedCount;

        public int DownloadedCount
        {
            get { return _downloadedCount; }
        }

        public Downloader()
        {
            _downloadedCount = 0;
        }

        /// <summary>
        /// Returns true when both lists were processed. It returns false after a cancellation
        /// (e.Cancel set, ErrorMessage left empty) or after any exception (message in e.Result and
        /// ErrorMessage).
        /// </summary>
        public bool Download(BackgroundWorker backgroundWorker, DoWorkEventArgs e)
        {
            try
            {
                // Reset on every call so that values from an earlier run do not carry over.
                _cancelFlag = false;
                _errorMessage = "";
                _downloadedCount = 0;

                // コミット済みのIDリストを取得する
                if (!Diesel.Instance.GetFileIDList(
                    Properties.Settings.Default.MailAddress,
                    Properties.Settings.Default.Password,
                    Diesel.StatusFilter.DATAFILESTATUS_STRING_COMMITTED))
                {
                    // Any Diesel failure is turned into an exception so that the single catch
                    // below reports it.
                    throw new Exception(Diesel.Instance.ErrorMessage);
                }

                // コミット済みを処理する
                int all = Diesel.Instance.FileIDList.Count;
                // Starts at 1 and is post-incremented in the message, so with 3 IDs the messages
                // read 1/3, 2/3, 3/3. Filtered IDs still advance it.
                int count = 1;
                foreach (string ID in Diesel.Instance.FileIDList)
                {
                    // Cancellation is checked only before each committed item. The rejected pass
                    // below runs to the end once it has started.
                    if (backgroundWorker.CancellationPending)
                    {
                        e.Cancel = true;
                        return false;
                    }

                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.Message, string.Format("{0}/{1}を処理中", count++, all));

                    //1行ダウンロードする。
                    DataRow row = BcsData.Instance.GetRowById(ID);

                    // フィルターチェック
                    if ((row != null) && (BcsData.Instance.OwnerIdMask != "")) {
                        // The owner filter applies only to rows that already exist and only when a
                        // mask is set. Example: with mask "A", an existing row owned by "B" is
                        // skipped, while an ID with no local row goes on to the create path.
                        string OwnerID = (string)row["OwnerId"];
                        if (OwnerID != BcsData.Instance.OwnerIdMask) {
                            continue;
                        }
                    }

                    // The same dictionary is filled either by the create path or by the refresh
                    // path, never by both, because createFlag decides which one runs.
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    bool createFlag = false;
                    // No local row: a row is created only when CreateDataFromDiesel is on;
                    // otherwise the ID is skipped by the check further down.
                    if (row == null) {
                        if (Properties.Settings.Default.CreateDataFromDiesel) {
                            // Fills dic with the server's fields for this ID, using the flag value
                            // true.
                            if (!Diesel.Instance.GetFileData(
                                Properties.Settings.Default.MailAddress,
                                Properties.Settings.Default.Password,
                                ID,
                                true,
                                dic)) {
                                throw new Exception(Diesel.Instance.ErrorMessage);
                            }

                            // A new row is built only when the server returned image data. Without
                            // it, row stays null and the ID is skipped.
                            if (dic.ContainsKey("binaryData")) {
                                // 画像データ作成
                                string fileName = BcsData.Instance.CreateNewFileFullPath();

                                // Any server-supplied FileName is replaced by the local path where
                                // the image is written.
                                if (dic.ContainsKey("FileName")) {
                                    dic.Remove("FileName");
                                }
                                dic.Add("FileName", fileName);

                                // データ受信
                                if (dic.ContainsKey("binaryData")) {
                                    // Creates the target folder on first use so that opening the
                                    // FileStream does not fail.
                                    if (!Directory.Exists(Path.GetDirectoryName(fileName))) {
                                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                                    }
                                    //Imageを保存ファイルに変換して保存。
                                    byte[] bin = Convert.FromBase64String((string)dic["binaryData"]);
                                    // FileMode.Create overwrites a file that already exists at the
                                    // generated path.
                                    FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                                    try {
                                        //バイナリデータを保存
                                        fs.Write(bin, 0, bin.Length);
                                    } catch (Exception insideE) {
                                        // Only the message is rethrown; the outer catch turns it
                                        // into the method's error result.
                                        throw new Exception(insideE.Message);
                                    } finally {
                                        //FileStreamを閉じる
                                        fs.Close();
                                    }
                                    // Imageは削除してからファイル名を書き込む
                                    dic.Remove("binaryData");
                                }

                                // 日付
                                if (dic.ContainsKey("CreatedTime")) {
                                    // CreatedTime is always rebuilt: it copies UploadedTime when
                                    // present and otherwise uses the null date from DateTimeUtl.
                                    dic.Remove("CreatedTime");
                                }
                                if (dic.ContainsKey("UploadedTime")) {
                                    dic.Add("CreatedTime", dic["UploadedTime"]);
                                } else {
                                    dic.Add("CreatedTime", DateTimeUtl.CreateNullDateTime());
                                }

                                // Guarantees the OwnerId key exists for the new row, with an empty
                                // owner as the default.
                                if (!dic.ContainsKey("OwnerId")) {
                                    dic.Add("OwnerId", "");
                                }

                                // データ入力
                                backgroundWorker.ReportProgress(BackgroundWorkerCommands.CreateNewData, dic);

                                // Blocks this worker thread in 100 ms steps until the row added by
                                // the CreateNewData handler can be found by ID; the loop ends only
                                // once that row exists.
                                while (row == null) {
                                    System.Threading.Thread.Sleep(100);
                                    row = BcsData.Instance.GetRowById(ID);

                                }
                            }
                            // Marks the ID as handled by creation so the refresh request below is
                            // not sent for it as well.
                            createFlag = true;
                        }
                        // Reached when creation is off or no image was returned; the ID is neither
                        // counted nor deleted from the server.
                        if (row == null) {
                            continue;
                        }
                    }

                    // Existing rows are refreshed with the server's data, fetched with the flag
                    // value false, through ReplaceDataByDownload.
                    if (!createFlag) {
                        if (!Diesel.Instance.GetFileData(
                            Properties.Settings.Default.MailAddress,
                            Properties.Settings.Default.Password,
                            ID,
                            false,
                            dic)) {
                            throw new Exception(Diesel.Instance.ErrorMessage);
                        }

                        // データ入力
                        backgroundWorker.ReportProgress(BackgroundWorkerCommands.ReplaceDataByDownload, dic);
                    }

                    // Server-side deletion happens only after the local create or replace has been
                    // requested.
                    if (Properties.Settings.Default.DeleteFromServer)
                    {
                        Diesel.Instance.Delete(
                            Properties.Settings.Default.MailAddress,
                            Properties.Settings.Default.Password,
                            ID);
                    }

                    // ダウンロード済み印
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.DownloadedOneData, ID);

                    // Incremented after the DownloadedOneData report, so the count matches the IDs
                    // reported as downloaded.
                    _downloadedCount++;
                }

                // 拒否の印をつける
                if (!Diesel.Instance.GetFileIDList(
                    Properties.Settings.Default.MailAddress,
                    Properties.Settings.Default.Password,
                    Diesel.StatusFilter.DATAFILESTATUS_STRING_REJECTED))
                {
                    // Reuses Diesel.Instance.FileIDList, so the committed list is no longer
                    // available after this call.
                    throw new Exception(Diesel.Instance.ErrorMessage);
                }

                // Rejected pass: no progress messages and no cancellation check, and these IDs do
                // not change DownloadedCount.
                foreach (string ID in Diesel.Instance.FileIDList) {
                    DataRow row = BcsData.Instance.GetRowById(ID);
                    // フィルターチェック
                    if ((row != null) && (BcsData.Instance.OwnerIdMask != "")) {
                        string OwnerID = (string)row["OwnerId"];
                        if (OwnerID != BcsData.Instance.OwnerIdMask) {
                            continue;
                        }
                    }

                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    // Same create path as the committed pass, except that CreatedTime is always
                    // the null date and no OwnerId default is added.
                    if (row == null) {
                        if (Properties.Settings.Default.CreateDataFromDiesel) {
                            if (!Diesel.Instance.GetFileData(
                                Properties.Settings.Default.MailAddress,
                                Properties.Settings.Default.Password,
                                ID,
                                true,
                                dic)) {
                                throw new Exception(Diesel.Instance.ErrorMessage);
                            }

                            if (dic.ContainsKey("binaryData")) {
                                // 画像データ作成
                                string fileName = BcsData.Instance.CreateNewFileFullPath();

                                if (dic.ContainsKey("FileName")) {
                                    dic.Remove("FileName");
                                }
                                dic.Add("FileName", fileName);

                                // データ受信
                                if (dic.ContainsKey("binaryData")) {
                                    if (!Directory.Exists(Path.GetDirectoryName(fileName))) {
                                        Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                                    }
                                    //Imageを保存ファイルに変換して保存。
                                    byte[] bin = Convert.FromBase64String((string)dic["binaryData"]);
                                    FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                                    try {
                                        //バイナリデータを保存
                                        fs.Write(bin, 0, bin.Length);
                                    } catch (Exception insideE) {
                                        throw new Exception(insideE.Message);
                                    } finally {
                                        //FileStreamを閉じる
                                        fs.Close();
                                    }
                                    // Imageは削除してからファイル名を書き込む
                                    dic.Remove("binaryData");
                                }

                                // 日付
                                dic.Add("CreatedTime", DateTimeUtl.CreateNullDateTime());

                                // データ入力
                                backgroundWorker.ReportProgress(BackgroundWorkerCommands.CreateNewData, dic);

                                // Waits for the new row exactly as the committed pass does, so the
                                // rejection flag below has a row to attach to.
                                while (row == null) {
                                    System.Threading.Thread.Sleep(100);
                                    row = BcsData.Instance.GetRowById(ID);

                                }
                            }
                        }
                        if (row == null) {
                            continue;
                        }
                    }

                    //拒否理由をゲット
                    Diesel.RejectedReasons rejectReason = Diesel.Instance.GetRejectReason(
                        Properties.Settings.Default.MailAddress,
                        Properties.Settings.Default.Password,
                        ID);

                    // The dictionary is cleared and reused to carry only the ID and the rejection
                    // reason, cast to its integer value.
                    dic.Clear();
                    dic.Add("ID", ID);
                    dic.Add("RejectedReason", (int)rejectReason);
                    backgroundWorker.ReportProgress(BackgroundWorkerCommands.SetRejectedFlag, dic);

                    // Deletion follows the SetRejectedFlag request, as in the committed pass.
                    if (Properties.Settings.Default.DeleteFromServer) {
                        Diesel.Instance.Delete(
                           Properties.Settings.Default.MailAddress,
                           Properties.Settings.Default.Password,
                           ID);
                    }
                }
            }
            catch (Exception exception)
            {
                // The message reaches both e.Result and ErrorMessage. Items already processed
                // before the failure keep their changes.
                e.Result = exception.Message;
                // Items handled before the failure keep their changes, and DownloadedCount still
                // shows how many of them finished.
                _errorMessage = exception.Message;
                return false;
            }
            // Reached only when both passes complete without cancellation or an exception.
            return true;
        }
    }
}
