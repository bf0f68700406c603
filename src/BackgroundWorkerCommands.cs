/*
 * Integer command codes that a BackgroundWorker passes as the first argument of ReportProgress, so
 * that one progress channel carries several kinds of request. The handler reads the code to tell a
 * real bar move (Progress, -1) from commands such as showing messages, setting status flags or
 * replacing data.
 */
using System;

namespace BizCardSecretary
{
    public class BackgroundWorkerCommands
    {
        /// <summary>
        /// Worker連携コマンド
        /// </summary>
        public const int Progress           = -1; // バーの移動
        public const int Message            = 0;  // メッセージ表示
        public const int ShowError          = 1;  // エラー表示
        public const int SelectData         = 2;  // あるデータを選択する
        public const int SetMaximum         = 3;  // バーの最大値
        public const int EnableCancel       = 4;  // キャンセルボタンの操作可否
        /// <summary>
        /// GmailExporter sends this code with a dictionary holding the row's "ID" and an
        /// "InternalStatus" value to add to that row.
        /// </summary>
        public const int AddFlag            = 10; // ステータスの追加
        public const int SetCreatedFlag     = 11; // 作成
        public const int SetUploadingFlag   = 12; // 送信準備
        public const int SetUploadedFlag    = 13; // 送信済み
        public const int SetDownloadedFlag  = 14; // 受信済み
        public const int SetRejectedFlag    = 15; // 却下
        public const int CreateNewData      = 20; // アプリケーション内の新データの作成
        public const int ReplaceDataByDownload = 21; // ダウンロードしたデータで現在のデータを置き換える
        public const int DownloadedOneData  = 23; // ひとつダウンロードしたのでそのデータを反映する
    }
}
