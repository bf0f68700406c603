/*
 * Contract shared by every export target. It covers identification and filter text, options such
 * as selected-only and skipping already exported items, counters for exported and skipped rows, a
 * write-only cancel flag, and the error text. It also covers the stream lifecycle: OpenStream,
 * then ExportOneLine per row, then CloseStream, with Export as the overall entry point.
 */
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// エクスポート処理のインターフェース
    /// </summary>
    public interface IExporter
    {
        string Ext
        {
            get;
        }
        BcsData.Status Flag
        {
            get;
            set;
        }
        bool SelectedOnly
        {
            get;
            set;
        }
        bool IgnoreExportedItem
        {
            get;
            set;
        }
        string Filter
        {
            get;
        }
        string FileName
        {
            get;
            set;
        }
        int ExportedCount
        {
            get;
            set;
        }
        int IgnoredByStatusCount
        {
            get;
            set;
        }
        int IgnoredByFilterCount
        {
            get;
            set;
        }
        /// <summary>
        /// Write-only: callers can request cancellation but cannot read the flag through this
        /// interface.
        /// </summary>
        bool CancelFlag
        {
            set;
        }
        string ErrorMessage
        {
            get;
            set;
        }
        bool OpenStream();
        void CloseStream();
        bool Export();
        /// <summary>
        /// Takes the BackgroundWorker so an implementation can report commands such as AddFlag back
        /// to the UI while it exports.
        /// </summary>
        bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row);
    }
}
