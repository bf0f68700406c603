/*
 * Singleton two-column table of export formats, each row holding an extension key and its display
 * label. The private constructor fills the rows from two parallel arrays. GetLabel maps an
 * extension back to its label.
 */
using System;
using System.Data;
using System.Web;
using System.Drawing.Drawing2D;

namespace BizCardSecretary
{
    public class SupportedExts : DataTable
    {
        public const String EXT = "ext";
        public const String LABEL = "label";

        public const String CSV = "csv";
        public const String VCF = "vcf";
        public const String XML = "xml";
        public const String GMAIL = "gmail";
        public String[] exts = {CSV, VCF, XML, GMAIL};

        public String[] labels = { "CSV形式", "VCARD形式", "ContactXML形式", "Gmail連絡先"};

        private static SupportedExts _instance = new SupportedExts();
        public static SupportedExts Instance
        {
            get { return _instance; }
        }

        private SupportedExts()
        {
            Columns.Add(EXT, typeof(String));
            Columns.Add(LABEL, typeof(String));

            // Labels are taken by the same index as exts, so both arrays must keep the same order
            // and length.
            for (int i = 0; i < exts.Length; i++)
            {
                DataRow row = NewRow();
                row[EXT] = exts[i];
                row[LABEL] = labels[i];
                Rows.Add(row);
            }

            // Marks the seeded rows as unchanged, so they do not count as pending edits.
            AcceptChanges();
        }

        public String GetLabel(String ext)
        {
            foreach (DataRow row in Rows)
            {
                if ((String)row[EXT] == ext)
                {
                    return (String)row[LABEL];
                }
            }

            // Null when no row matches; the string == comparison is exact and case-sensitive.
            return null;
        }
    }
}
