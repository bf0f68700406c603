/*
 * Writes each data row as a vCard 2.1 record to the stream opened by the Exporter base, then asks
 * the UI, through ReportProgress, to mark the row as VCF-exported. Fields use Shift_JIS charset
 * tags, and Encode switches multi-line values to Quoted-Printable so that a line break inside a
 * value does not split the record. OpenStream must be called first, because both ExportOneLine and
 * Encode use the base StreamWriter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace BizCardSecretary
{
    /// <summary>
    /// Only ExportOneLine is overridden, so Export still returns the base "unsupported" failure.
    /// </summary>
    public class VcfExporter : Exporter
    {
        public VcfExporter()
        {
            // Sets the extension, the row status and the file-dialog filter that callers read from
            // the base properties.
            _ext = "vcf";
            _flag = BcsData.Status.VcfExported;
            _filter = Resource.FILE_FILTER_VCF;
        }

        /// <summary>
        /// 1行処理する。
        /// </summary>
        /// <param name="row">対象の行</param>
        /// <returns>成功・失敗</returns>
        public override bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row)
        {
            // Any failure, such as a missing column or a closed stream, is caught and returned as
            // false with the message kept.
            try {
                // Null columns become empty strings so that every vCard property line is still
                // written, even when empty.
                string Name = row.IsNull("Name") ? "" : (string)row["Name"];
                string NameYomi = row.IsNull("NameYomi") ? "" : (string)row["NameYomi"];
                string Company = row.IsNull("Company") ? "" : (string)row["Company"];
                string CompanyYomi = row.IsNull("CompanyYomi") ? "" : (string)row["CompanyYomi"];
                string Department = row.IsNull("Department") ? "" : (string)row["Department"];
                string Title = row.IsNull("Title") ? "" : (string)row["Title"];
                string Phone = row.IsNull("Phone") ? "" : (string)row["Phone"];
                string Fax = row.IsNull("Fax") ? "" : (string)row["Fax"];
                string Mobile = row.IsNull("Mobile") ? "" : (string)row["Mobile"];
                string Email = row.IsNull("Email") ? "" : (string)row["Email"];
                string Url = row.IsNull("Url") ? "" : (string)row["Url"];
                string PostCode = row.IsNull("PostCode") ? "" : (string)row["PostCode"];
                string Address = row.IsNull("Address") ? "" : (string)row["Address"];
                string AddressBuilding = row.IsNull("AddressBuilding") ? "" : (string)row["AddressBuilding"];
                string Note = row.IsNull("Note") ? "" : (string)row["Note"];
                // WriteLine appends its own line break, so BEGIN and VERSION end up on separate
                // lines. In the ADR line below, the components are PO box, extended, street,
                // locality, region, postal code and country. For example, building "B1", address
                // "A1" and postcode "100" produce ":;B1;A1;;;100;". ADR and NOTE values with a line
                // break are written as Quoted-Printable instead (see Encode).
                _streamWriter.WriteLine ("BEGIN:VCARD" + "\r\n" +
                            "VERSION:2.1");
                // The name reading is written twice below, as SOUND and as X-PHONETIC-LAST-NAME.
                _streamWriter.WriteLine (string.Format ("N;CHARSET=SHIFT_JIS:{0}", Name));
                _streamWriter.WriteLine (string.Format ("SOUND:{0}", NameYomi));
                //X-PHONETIC-LAST-NAMEがフリガナ
                _streamWriter.WriteLine (string.Format ("X-PHONETIC-LAST-NAME;CHARSET=Shift_JIS:{0}", NameYomi));
                //会社;部署
                _streamWriter.WriteLine (string.Format ("ORG;CHARSET=SHIFT_JIS:{0};{1}", Company, Department));
                //肩書き
                _streamWriter.WriteLine (string.Format ("TITLE;CHARSET=SHIFT_JIS:{0}", Title));
                //電話
                _streamWriter.WriteLine (string.Format ("TEL;WORK:{0}", Phone));
                //携帯
                _streamWriter.WriteLine (string.Format ("TEL;CELL:{0}", Mobile));
                //Fax
                _streamWriter.WriteLine (string.Format ("TEL;FAX;WORK:{0}", Fax));
                //Email
                _streamWriter.WriteLine (string.Format ("EMAIL;TYPE=INTERNAT:{0}", Email));
                //Url
                _streamWriter.WriteLine (string.Format ("URL:{0}", Url));
                //Address
                _streamWriter.WriteLine (string.Format ("ADR;WORK;CHARSET=SHIFT_JIS{0}", Encode (string.Format (";{0};{1};;;{2};", AddressBuilding, Address, PostCode))));
                //Memo
                _streamWriter.WriteLine (string.Format ("NOTE;CHARSET=SHIFT_JIS{0}", Encode (Note)));
                // Each record ends here, so the next call starts a new BEGIN:VCARD directly after
                // it.
                _streamWriter.WriteLine ("END:VCARD");

                // The row is flagged through the progress handler only after the whole record has
                // been written; a write failure skips the flag.
                IDictionary<string, object> dic = new Dictionary<string, object> ();
                dic.Add ("ID", row ["ID"]);
                dic.Add ("InternalStatus", BcsData.Status.VcfExported);

                // AddFlag is sent as the percentage argument and the ID and status pair as the
                // user state.
                backgroundWorker.ReportProgress (BackgroundWorkerCommands.AddFlag, dic);
            }
            catch (Exception exception) {
                // Lines written before the failure remain in the stream, and the row is not
                // flagged.
                _errorMessage = exception.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 値を「:」に続けて返す。改行を含む値は、レコードを壊さないよう Shift_JIS のバイトを
        /// Quoted-Printable にする。
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>パラメータの続きと値</returns>
        private string Encode(string value)
        {
            // Without a CR or LF the value is returned after a plain colon. For example, "note"
            // becomes ":note".
            if (value.IndexOfAny (new char[] { '\r', '\n' }) < 0) {
                return ":" + value;
            }
            // The parameter is placed before the colon, so the caller's "NOTE;CHARSET=SHIFT_JIS"
            // prefix becomes a valid parameter list.
            System.Text.StringBuilder encoded = new System.Text.StringBuilder (";ENCODING=QUOTED-PRINTABLE:");
            // Uses the writer's own encoding, which is Shift_JIS when opened by OpenStream, so the
            // escaped bytes match the file's charset.
            foreach (byte b in _streamWriter.Encoding.GetBytes (value)) {
                // Control bytes, "=" and bytes above 0x7E are written as "=" plus two hex digits.
                // For example, "a\r\nb" becomes "a=0D=0Ab" and "=" becomes "=3D".
                encoded.Append ((b < 0x20 || b == '=' || b > 0x7E) ? string.Format ("={0:X2}", b) : ((char)b).ToString ());
            }
            return encoded.ToString ();
        }
    }
}
