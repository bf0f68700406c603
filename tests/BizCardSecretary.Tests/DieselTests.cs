/*
 * Runs the client classes Diesel, Downloader and GmailExporter against the server from StandIn.
 * Errors come back as resource messages in ErrorMessage. Uploads need credit from a registered
 * ticket and refuse a repeated file ID. Download reports committed, unknown and rejected uploads
 * through progress codes, and the Gmail export creates its group and contact on the server's
 * Google side. CardImage writes a new seven-byte .jpg file for the uploads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class DieselTests
    {
        static string CardImage()
        {
            string file = TestData.NewFile(".jpg");
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 1, 2, 3, 0xFF, 0xD9 });
            return file;
        }

        [Fact]
        public void CheckAccountOfAnUnknownAccountFails()
        {
            DieselServer.Server server = StandIn.Server;
            int payed, uploaded;
            DateTime expiration;
            Assert.False(Diesel.Instance.CheckAccount("nobody@example.com", "x", out payed, out uploaded, out expiration));
            Assert.Equal(Resource.ERR_DIESEL_ACCOUNTNOTFOUND, Diesel.Instance.ErrorMessage);
            // The server did answer, so the failure is not flagged as a network error.
            Assert.False(Diesel.Instance.NetworkError);
        }

        [Fact]
        public void UploadNeedsCreditFromATicketAndCountsIt()
        {
            DieselServer.Server server = StandIn.Server;
            server.Diesel.RegisterAccount("hanako@example.com", "pw");
            string image = CardImage();
            // A registered account without a ticket has no credit, so the upload is refused.
            Assert.False(Diesel.Instance.Upload("hanako@example.com", "pw", Guid.NewGuid().ToString(), image));
            Assert.Equal(Resource.ERR_DIESEL_NOTICKET, Diesel.Instance.ErrorMessage);

            int payed, uploaded;
            DateTime expiration;
            Assert.False(Diesel.Instance.AddTicket("hanako@example.com", "pw", "NO-SUCH-CODE", out payed, out uploaded, out expiration));
            Assert.Equal(Resource.ERR_DIESEL_INVALIDTICKETCODE, Diesel.Instance.ErrorMessage);
            server.Diesel.RegisterTicket("HANAKO-1", 2, 30);
            Assert.True(Diesel.Instance.AddTicket("hanako@example.com", "pw", "HANAKO-1", out payed, out uploaded, out expiration));
            Assert.Equal(2, payed);
            // The 2-credit, 30-day ticket must give an expiration more than 28 days ahead.
            Assert.True(expiration > DateTime.UtcNow.AddDays(28));

            string id = Guid.NewGuid().ToString();
            Assert.True(Diesel.Instance.Upload("hanako@example.com", "pw", id, image), Diesel.Instance.ErrorMessage);
            // Uploading the same file ID a second time is refused.
            Assert.False(Diesel.Instance.Upload("hanako@example.com", "pw", id, image));
            Assert.Equal(Resource.ERR_DIESEL_FILEIDALREADYEXISTS, Diesel.Instance.ErrorMessage);
            Assert.True(Diesel.Instance.CheckAccount("hanako@example.com", "pw", out payed, out uploaded, out expiration));
            Assert.Equal(2, payed);
            // The refused repeat is not counted: one upload, and the credit is still 2.
            Assert.Equal(1, uploaded);
        }

        [Fact]
        public void DownloadReportsCommittedAndRejectedUploads()
        {
            // 名刺一覧は画面にもバインドされるので UI スレッドで扱う
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                DieselServer.Server server = StandIn.Server;
                // Three credits, one for each of the three uploads below.
                StandIn.AccountWithCredit(3);
                // With CreateDataFromDiesel on, B, which has no local row, is expected to be
                // reported with code 20.
                Settings.Default.CreateDataFromDiesel = true;
                Settings.Default.DeleteFromServer = false;

                // 手元にある名刺（A: テキスト化済み、C: 却下）と、手元に無い名刺（B）
                string a = BcsData.Instance.CreateData(TestData.Card("", "", ""), BcsData.Status.Uploaded);
                string b = Guid.NewGuid().ToString();
                string c = BcsData.Instance.CreateData(TestData.Card("", "", ""), BcsData.Status.Uploaded);
                foreach (string id in new[] { a, b, c })
                {
                    Assert.True(Diesel.Instance.Upload(Settings.Default.MailAddress, Settings.Default.Password, id, CardImage()), Diesel.Instance.ErrorMessage);
                }
                // Rotation "90" is expected back as Rotate90FlipNone, and field 16 as language.
                server.Diesel.Commit(a, new Dictionary<int, string> { { 1, "山田太郎" }, { 3, "テルサ商事" }, { 16, "ja" } }, "90");
                server.Diesel.Commit(b, new Dictionary<int, string> { { 1, "佐藤花子" } }, "0");
                server.Diesel.Reject(c, (int)Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_DIRTY);

                List<int> codes = new List<int>();
                Dictionary<string, Dictionary<string, object>> data = new Dictionary<string, Dictionary<string, object>>();
                BackgroundWorker worker = new BackgroundWorker();
                // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
                // true.
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += (s, e) =>
                {
                    codes.Add(e.ProgressPercentage);
                    Dictionary<string, object> dic = e.UserState as Dictionary<string, object>;
                    if (dic != null)
                    {
                        // Entries are keyed by code and ID, and the copy keeps the values as they
                        // were reported.
                        data[e.ProgressPercentage + ":" + dic["ID"]] = new Dictionary<string, object>(dic);
                    }
                    if (e.ProgressPercentage == 20)
                    {
                        // Code 20 comes for B, the card with no local row, so the handler creates
                        // that row as Downloaded.
                        BcsData.Instance.CreateData(dic, BcsData.Status.Downloaded);
                    }
                };

                Downloader downloader = new Downloader();
                // Download is called directly rather than through RunWorkerAsync, so
                // ReportProgress raises ProgressChanged synchronously on this thread, and codes
                // and data are complete when it returns.
                Assert.True(downloader.Download(worker, new DoWorkEventArgs(null)), downloader.ErrorMessage);

                // A and B count as downloaded; the rejected C does not.
                Assert.Equal(2, downloader.DownloadedCount);
                // A, which already has a local row, is reported with 21, B with 20 and the
                // rejected C with 15.
                Assert.Equal("山田太郎", data["21:" + a]["Name"]);
                Assert.Equal("テルサ商事", data["21:" + a]["Company"]);
                Assert.Equal("ja", data["21:" + a]["language"]);
                Assert.Equal(System.Drawing.RotateFlipType.Rotate90FlipNone, data["21:" + a]["Rotation"]);
                Assert.Equal("佐藤花子", data["20:" + b]["Name"]);
                // B's image is saved locally and its path is reported as FileName.
                Assert.True(File.Exists((string)data["20:" + b]["FileName"]));
                Assert.Equal((int)Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_DIRTY, data["15:" + c]["RejectedReason"]);
                // Code 23 is expected exactly twice.
                Assert.Equal(2, codes.FindAll(code => code == 23).Count);
            });
        }

        [Fact]
        public void AFailedDownloadGivesItsReasonInErrorMessage()
        {
            DieselServer.Server server = StandIn.Server;
            Settings.Default.MailAddress = "nobody@example.com";
            BackgroundWorker worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            DoWorkEventArgs e = new DoWorkEventArgs(null);

            Downloader downloader = new Downloader();
            // An unknown account makes the download fail, and its message goes to both
            // ErrorMessage and e.Result.
            Assert.False(downloader.Download(worker, e));
            Assert.Equal(Resource.ERR_DIESEL_ACCOUNTNOTFOUND, downloader.ErrorMessage);
            Assert.Equal(Resource.ERR_DIESEL_ACCOUNTNOTFOUND, e.Result);
        }

        [Fact]
        public void GmailExportCreatesTheGroupAndTheContact()
        {
            // 名刺一覧は画面にもバインドされるので UI スレッドで扱う
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                DieselServer.Server server = StandIn.Server;
                StandIn.SignInToGoogle();
                Settings.Default.GmailGroupName = "名刺";

                string id = BcsData.Instance.CreateData(TestData.Card("山田太郎", "テルサ商事", ""), BcsData.Status.Downloaded);
                List<int> codes = new List<int>();
                BackgroundWorker worker = new BackgroundWorker();
                worker.WorkerReportsProgress = true;
                worker.ProgressChanged += (s, e) => codes.Add(e.ProgressPercentage);

                GmailExporter exporter = new GmailExporter();
                Assert.True(exporter.OpenStream(), exporter.ErrorMessage);
                Assert.True(exporter.ExportOneLine(worker, BcsData.Instance.GetRowById(id)), exporter.ErrorMessage);

                // The group named by GmailGroupName is created on the server, and the contact
                // carries the card's name and the group ID from exporter.GroupId.
                Assert.Contains("名刺", server.Google.Groups.Values);
                Assert.Contains(server.Google.Contacts, contact => contact.Contains("山田太郎") && contact.Contains(exporter.GroupId));
                // A single progress report, AddFlag, is expected for the one row.
                Assert.Equal(new List<int> { BackgroundWorkerCommands.AddFlag }, codes);
            });
        }

        [Fact]
        public void ARefusedRefreshTokenIsForgotten()
        {
            DieselServer.Server server = StandIn.Server;
            Settings.Default.GoogleRefreshToken = "refresh-not-issued";
            GmailExporter exporter = new GmailExporter();
            // The server refuses this refresh token, so OpenStream fails and the setting is
            // cleared to an empty string.
            Assert.False(exporter.OpenStream());
            Assert.Equal("", Settings.Default.GoogleRefreshToken);
        }
    }
}
