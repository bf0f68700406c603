/*
 * Base exporter that holds the options and counters shared by every export format and writes
 * through a Shift_JIS StreamWriter. A caller sets FileName, calls OpenStream, calls ExportOneLine
 * for each row and then CloseStream. Subclasses set Ext, Flag and Filter and override the export
 * methods; the versions here only report that the format is unsupported.
 */
using System.Text;
using System.ComponentModel;
using System.Data;
using System.IO;

namespace BizCardSecretary
{
    /// <summary>
    /// Every member is virtual or protected so that format subclasses can replace the behaviour.
    /// </summary>
    public class Exporter : IExporter
    {
        /// <summary>
        /// Extension without a dot, for example "vcf"; empty in this base class.
        /// </summary>
        protected string _ext;
        /// <summary>
        /// Status a subclass marks on rows it exports; None here.
        /// </summary>
        protected BcsData.Status _flag;
        protected bool _selectedOnly;
        protected bool _ignoreExportedItem;
        protected string _filter;
        protected string _fileName;

        /// <summary>
        /// These counters are only stored through their properties; nothing in this class
        /// increments them.
        /// </summary>
        protected int _exportedCount;
        protected int _ignoredByStatusCount;
        protected int _ignoredByFilterCount;
        protected bool _cancelFlag;
        protected string _errorMessage;

        /// <summary>
        /// Null until OpenStream is called, and ExportOneLine overrides write through it.
        /// </summary>
        protected StreamWriter _streamWriter;

        #region プロパティ
        public string Ext {
            get {
                return _ext;
            }
        }

        public BcsData.Status Flag {
            get {
                return _flag;
            }
            set {
                _flag = value;
            }
        }
        public bool SelectedOnly {
            get {
                return _selectedOnly;
            }
            set {
                _selectedOnly = value;
            }
        }
        public bool IgnoreExportedItem {
            get {
                return _ignoreExportedItem;
            }
            set {
                _ignoreExportedItem = value;
            }
        }

        public string Filter {
            get {
                return _filter;
            }
        }
        public string FileName {
            get {
                return _fileName;
            }
            set {
                _fileName = value;
            }
        }
        public int ExportedCount {
            get {
                return _exportedCount;
            }
            set {
                _exportedCount = value;
            }
        }
        public int IgnoredByStatusCount {
            get {
                return _ignoredByStatusCount;
            }
            set {
                _ignoredByStatusCount = value;
            }
        }
        public int IgnoredByFilterCount {
            get {
                return _ignoredByFilterCount;
            }
            set {
                _ignoredByFilterCount = value;
            }
        }
        public bool CancelFlag {
            set {
                _cancelFlag = value;
            }
        }
        public string ErrorMessage {
            get {
                return _errorMessage;
            }
            set {
                _errorMessage = value;
            }
        }
        #endregion

        public Exporter()
        {
            _ext = "";
            _flag = BcsData.Status.None;
            _filter = "";
            _fileName = "";

            _exportedCount = 0;
            _ignoredByStatusCount = 0;
            _ignoredByFilterCount = 0;
            _cancelFlag = false;
            _errorMessage = "";

            _streamWriter = null;

        }

        #region 共通メソッド

        /// <summary>
        /// ファイルを開く。
        /// </summary>
        /// <returns>成功？</returns>
        public virtual bool OpenStream()
        {
            // Overwrites any existing file, because append is false. Text is encoded as Shift_JIS.
            _streamWriter = new StreamWriter (_fileName, false, Encoding.GetEncoding ("shift_jis"));
            return true;
        }

        /// <summary>
        /// ファイルを閉じる。
        /// </summary>
        public virtual void CloseStream()
        {
            // Safe to call when OpenStream was never called. The field is not reset to null after
            // closing.
            if (_streamWriter != null) {
                _streamWriter.Close ();
            }
        }

        /// <summary>
        /// エクスポートを実行する。
        /// </summary>
        /// <returns>成功・失敗</returns>
        public virtual bool Export()
        {
            // Fails with an "unsupported format" message unless a subclass overrides it.
            _errorMessage = "この形式には対応していません。";
            return false;
        }

        /// <summary>
        /// 1行処理する。
        /// </summary>
        /// <param name="row">対象の行</param>
        /// <returns>成功・失敗</returns>
        public virtual bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row)
        {
            // Same failure as Export; this base class writes nothing and reports no progress.
            _errorMessage = "この形式には対応していません。";
            return false;
        }
        #endregion

    }
}
