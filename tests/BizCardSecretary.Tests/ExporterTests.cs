/*
 * Tests each file exporter directly, without the wizard. ExportTwoCards fills a private BcsData
 * table with two cards, then calls FileName, OpenStream, ExportOneLine per row and CloseStream, in
 * that order. A BackgroundWorker that is never run serves only as the channel for ExportOneLine's
 * progress reports, which are collected in a list. Each test parses the output and, through
 * AssertAddFlagReports, checks for one AddFlag report per row carrying the format's exported
 * status. The second card's company holds a comma and double quotes to exercise CSV quoting.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Text;
using System.Xml;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class ExporterTests
    {
        /// <summary>2件の名刺を書き出し、ReportProgress の報告を集める</summary>
        static List<KeyValuePair<int, object>> ExportTwoCards(IExporter exporter, string file, string department = null, string note = null)
        {
            // NewTable gives a fresh table instead of BcsData.Instance, so these tests leave the
            // shared data untouched.
            BcsData data = TestData.NewTable<BcsData>();
            data.Open(TestData.NewFile("bcsdata.xml"));
            Dictionary<string, object> first = TestData.Card("山田太郎", "テルサ商事", "");
            first.Add(BcsData.EMAIL, "taro@example.com");
            // Department and note are added together, and only when a department is given; the VCF
            // test uses them for the ORG and NOTE lines.
            if (department != null)
            {
                first.Add(BcsData.DEPARTMENT, department);
                first.Add(BcsData.NOTE, note);
            }
            data.CreateData(first, BcsData.Status.Downloaded);
            data.CreateData(TestData.Card("佐藤花子", "ABC, \"Japan\"", ""), BcsData.Status.Downloaded);

            List<KeyValuePair<int, object>> reports = new List<KeyValuePair<int, object>>();
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.ProgressChanged += (s, e) => reports.Add(new KeyValuePair<int, object>(e.ProgressPercentage, e.UserState));

            exporter.FileName = file;
            // OpenStream must succeed before any row is written, and a failing row shows the
            // exporter's ErrorMessage as the assertion message.
            Assert.True(exporter.OpenStream());
            foreach (DataRow row in data.Rows)
            {
                Assert.True(exporter.ExportOneLine(worker, row), exporter.ErrorMessage);
            }
            exporter.CloseStream();
            return reports;
        }

        static void AssertAddFlagReports(List<KeyValuePair<int, object>> reports, BcsData.Status flag)
        {
            // Exactly two reports are expected, one per exported row, and none from opening or
            // closing the stream.
            Assert.Equal(2, reports.Count);
            foreach (KeyValuePair<int, object> report in reports)
            {
                Assert.Equal(BackgroundWorkerCommands.AddFlag, report.Key);
                // UserState is a dictionary whose InternalStatus entry holds the status flag the
                // exporter asks to be added to the row.
                Assert.Equal(flag, ((IDictionary<string, object>)report.Value)["InternalStatus"]);
            }
        }

        [Fact]
        public void VcfExportWritesOneCardPerRowInShiftJis()
        {
            string file = TestData.NewFile(".vcf");
            // The note holds a CR LF pair and an equals sign, the characters that force
            // Quoted-Printable encoding.
            List<KeyValuePair<int, object>> reports = ExportTwoCards(new VcfExporter(), file, "営業部", "1st\r\n2nd=");

            List<string> lines = new List<string>(File.ReadAllLines(file, Encoding.GetEncoding("shift_jis")));
            Assert.Equal(2, lines.FindAll(line => line == "BEGIN:VCARD").Count);
            Assert.Equal(2, lines.FindAll(line => line == "END:VCARD").Count);
            Assert.Contains("N;CHARSET=SHIFT_JIS:山田太郎", lines);
            Assert.Contains("ORG;CHARSET=SHIFT_JIS:テルサ商事;営業部", lines);
            // 改行を含むメモは Quoted-Printable で 1 行に収まる
            Assert.Contains("NOTE;CHARSET=SHIFT_JIS;ENCODING=QUOTED-PRINTABLE:1st=0D=0A2nd=3D", lines);
            // A bare 2nd= line would mean the note's line break had been written raw.
            Assert.DoesNotContain("2nd=", lines);
            // The email line carries TYPE=INTERNAT and no charset parameter.
            Assert.Contains("EMAIL;TYPE=INTERNAT:taro@example.com", lines);
            Assert.Contains("N;CHARSET=SHIFT_JIS:佐藤花子", lines);
            AssertAddFlagReports(reports, BcsData.Status.VcfExported);
        }

        [Fact]
        public void CsvExportWritesAHeaderAndQuotesCommasAndQuotes()
        {
            string file = TestData.NewFile(".csv");
            List<KeyValuePair<int, object>> reports = ExportTwoCards(new CsvExporter(), file);

            string[] lines = File.ReadAllLines(file, Encoding.GetEncoding("shift_jis"));
            // Three lines: the header plus one line per card.
            Assert.Equal(3, lines.Length);
            Assert.StartsWith("氏名,氏名（カナ）,会社名,", lines[0]);
            // There are fifteen columns; the first card fills the name, the company and the tenth
            // column (email), and the rest stay empty.
            Assert.Equal(string.Join(",", new[] { "山田太郎", "", "テルサ商事", "", "", "", "", "", "", "taro@example.com", "", "", "", "", "" }), lines[1]);
            // The company field is wrapped in quotes with each inner quote doubled. That gives
            // three fields, and the twelve trailing commas add the twelve empty ones to reach
            // fifteen.
            Assert.Equal("佐藤花子,,\"ABC, \"\"Japan\"\"\"" + new string(',', 12), lines[2]);
            AssertAddFlagReports(reports, BcsData.Status.CsvExported);
        }

        [Fact]
        public void ContactXmlExportWritesOneItemPerRow()
        {
            string file = TestData.NewFile(".xml");
            List<KeyValuePair<int, object>> reports = ExportTwoCards(new XmlExporter(), file);

            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            XmlNamespaceManager ns = new XmlNamespaceManager(doc.NameTable);
            // The items live in the ContactXML namespace, so the XPath needs a prefix bound to
            // that namespace.
            ns.AddNamespace("c", "http://www.xmlns.org/2002/ContactXML");
            // One ContactXMLItem per exported row, directly under the ContactXML root.
            Assert.Equal(2, doc.SelectNodes("/c:ContactXML/c:ContactXMLItem", ns).Count);
            Assert.Contains("山田太郎", doc.DocumentElement.InnerText);
            Assert.Contains("taro@example.com", doc.DocumentElement.InnerText);
            AssertAddFlagReports(reports, BcsData.Status.XmlExported);
        }
    }
}
