/*
 * Keeps a single in-memory table of owners, each row a string id and a display name, loaded from
 * and saved to an XML file. Open must run first: it defines the columns, reads the file if it
 * exists and remembers the file name that Save later writes to. Add, Edit and Delete commit each
 * change in memory at once, but nothing reaches disk until Save is called. Every operation catches
 * its exceptions, stores the message in _errorMessage and reports failure by its return value.
 */
using System;
using System.Data;

namespace BizCardSecretary
{
    public class OwnerData : BcsDataTable
    {
        public const string TABLENAME = "ownerData";
        public const string ID = "id";
        public const string NAME = "name";

        /// <summary>
        /// Created once when the type loads; the private constructor keeps other code from creating
        /// more instances.
        /// </summary>
        static OwnerData _instance = new OwnerData();
        public static OwnerData Instance
        {
            get { return _instance; }
        }

        private OwnerData()
            : base()
        { }

        public bool Open(string fileName)
        {
            try
            {
                _fileName = fileName;
                this.TableName = TABLENAME;
                // Columns are added on every call, so Open is meant to run once per instance; a
                // second call would hit duplicate column names, be caught and return false.
                this.Columns.Add(ID, typeof(string));
                this.Columns.Add(NAME, typeof(string));

                if (System.IO.File.Exists(_fileName))
                {
                    this.ReadXml(_fileName);
                }

                // An empty table, whether or not a file was read, gets one row with an empty id
                // and a fixed placeholder name, so the table never opens empty.
                if (this.Rows.Count == 0)
                {
                    DataRow row = this.NewRow();
                    row[ID] = "";
                    row[NAME] = "設定なし";
                    this.Rows.Add(row);
                }

                this.AcceptChanges();
            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool Save()
        {
            try
            {
                this.AcceptChanges();
                if (_fileName != "")
                {
                    this.WriteXml(_fileName);
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool Add(string name)
        {
            DataRow row;

            try
            {
                row = this.NewRow();
                row[ID] = System.Guid.NewGuid().ToString();
                row[NAME] = name;
                this.Rows.Add(row);
                // The id is a new GUID string, so it cannot clash with other owners or with the
                // placeholder's empty id.
                this.AcceptChanges();
            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }

            return true;
        }

        public bool Edit(string id, string name)
        {
            try
            {
                // Only the first match is renamed; an unknown id changes nothing and still returns
                // true.
                DataRow[] rows = this.Select(string.Format("{0}='{1}'", ID, EscapeFilterValue(id)));
                if (rows.Length > 0)
                {
                    rows[0][NAME] = name;
                    this.AcceptChanges();
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        public bool Delete(string id)
        {
            try
            {
                DataRow[] rows = this.Select(string.Format("{0}='{1}'", ID, EscapeFilterValue(id)));
                if (rows.Length > 0)
                {
                    rows[0].Delete();
                    // Delete followed by AcceptChanges removes the row from Rows rather than
                    // leaving it marked as deleted.
                    this.AcceptChanges();
                }

            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        public DataRow GetRowById(string id)
        {
            try
            {
                DataRow[] rows = this.Select(string.Format("{0}='{1}'", ID, EscapeFilterValue(id)));
                if (rows.Length > 0)
                {
                    return rows[0];
                }
            }
            catch (Exception e)
            {
                // A failure returns null just like an unknown id; only _errorMessage tells the two
                // apart.
                _errorMessage = e.Message;
            }
            return null;
        }

        private static string EscapeFilterValue(string value)
        {
            // Doubling single quotes keeps the value inside the quoted filter literal, e.g. a'b
            // becomes a''b and the filter reads id='a''b'.
            return value == null ? null : value.Replace("'", "''");
        }

    }
}
