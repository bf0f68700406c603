/*
 * Writes business cards as CSV. OpenStream adds the header line after the base class opens the
 * writer. ExportOneLine is then called once per row: it writes the quoted values and reports an
 * AddFlag step, so the caller marks that row as CSV-exported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace BizCardSecretary
{
    /// <summary>
    /// 1行に1枚の名刺を書くCSV形式のエクスポート。項目はVCARD形式と同じで、先頭に見出し行を書く。
    /// 文字コードは基底クラスと同じShift_JIS。
    /// </summary>
    public class CsvExporter : Exporter
    {
        /// <summary>
        /// Column order must match HEADERS position by position; both arrays hold 15 entries.
        /// </summary>
        private static readonly string[] COLUMNS = {
            BcsData.NAME, BcsData.NAME_YOMI, BcsData.COMPANY, BcsData.COMPANY_YOMI, BcsData.DEPARTMENT, BcsData.TITLE,
            BcsData.PHONE, BcsData.FAX, BcsData.MOBILE, BcsData.EMAIL, BcsData.URL,
            BcsData.POSTCODE, BcsData.ADDRESS, BcsData.ADDRESS_BUILDING, BcsData.NOTE };

        private static readonly string[] HEADERS = {
            "氏名", "氏名（カナ）", "会社名", "会社名（カナ）", "所属", "役職",
            "電話番号", "FAX", "携帯電話", "メールアドレス", "URL",
            "郵便番号", "住所", "建物名", "備考" };

        public CsvExporter()
        {
            _ext = "csv";
            _flag = BcsData.Status.CsvExported;
            _filter = Resource.FILE_FILTER_CSV;
        }

        /// <summary>
        /// ファイルを開いて見出し行を書く。
        /// </summary>
        public override bool OpenStream()
        {
            base.OpenStream();
            _streamWriter.WriteLine(string.Join(",", HEADERS));
            return true;
        }

        /// <summary>
        /// 1行処理する。
        /// </summary>
        public override bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row)
        {
            try
            {
                string[] values = new string[COLUMNS.Length];
                for (int i = 0; i < COLUMNS.Length; i++)
                {
                    // Null cells become empty fields. A non-string value makes the cast throw, and
                    // the catch turns that into a false return with the message kept in
                    // _errorMessage.
                    values[i] = Quote(row.IsNull(COLUMNS[i]) ? "" : (string)row[COLUMNS[i]]);
                }
                _streamWriter.WriteLine(string.Join(",", values));

                IDictionary<string, object> dic = new Dictionary<string, object>();
                dic.Add("ID", row["ID"]);
                dic.Add("InternalStatus", BcsData.Status.CsvExported);
                // The dictionary goes to the worker's ProgressChanged handler, where the wizard
                // passes it to ReplaceData to set the flag on the row with this ID.
                backgroundWorker.ReportProgress(BackgroundWorkerCommands.AddFlag, dic);
            }
            catch (Exception exception)
            {
                _errorMessage = exception.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// カンマ、引用符、改行を含む値は引用符で囲み、中の引用符は二重にする。
        /// </summary>
        private static string Quote(string value)
        {
            // Example: the value a,b"c contains a comma, so it becomes "a,b""c"; a value with none
            // of these four characters is returned unchanged.
            if (value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }
            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
