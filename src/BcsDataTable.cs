/*
 * Base DataTable that starts with an empty file name and error message; subclasses fill
 * _errorMessage, and callers read it through ErrorMessage.
 */
using System.Data;

namespace BizCardSecretary
{
    /// <summary>
    /// XMLファイルに保存するデータテーブルの基底クラス
    /// </summary>
    public class BcsDataTable : DataTable
    {
        protected string _fileName;
        protected string _errorMessage;

        public BcsDataTable()
            : base()
        {
            _fileName = "";
            _errorMessage = "";
        }

        public string ErrorMessage
        {
            get { return _errorMessage; }
        }
    }
}
