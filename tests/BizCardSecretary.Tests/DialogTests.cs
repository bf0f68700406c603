/*
 * Drives the application's dialogs end to end against the scanner prepared through ScannerFolder,
 * the server from StandIn, and the card and owner tables. The tests set up that state, open a form
 * with ShowDialog, and check the DialogResult together with what the form left behind: a new or
 * filled row, a cleared scanner state, credit in Settings or a downloaded installer. Anything that
 * must act inside a nested modal dialog is set up before the call that opens it, because
 * ShowDialog does not return until that dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    public class DialogTests
    {
        [Fact]
        public void ScanningFormTurnsTheWaitingCardIntoARow()
        {
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                // With cropping on, the 200×120 scan has to come out as the 150×90 card checked
                // below.
                Settings.Default.ScanSettingCrop = true;
                // Immediate upload is off because the row is expected to stay exactly Scanned.
                Settings.Default.UploadImmediately = false;
                ScannerFolder.Connect();
                ScannerFolder.Drop("card", 200, 120, ScannerFolder.CardOnDarkMargin);

                ScanningForm form = new ScanningForm();
                Assert.Equal(DialogResult.OK, form.ShowDialog());

                DataRow row = BcsData.Instance.GetRowById(form.ID);
                Assert.Equal((uint)BcsData.Status.Scanned, row[BcsData.STATUS]);
                using (Image card = Image.FromFile((string)row[BcsData.FILENAME]))
                {
                    Assert.Equal(new Size(150, 90), card.Size);
                }
                // The card image is kept under an img folder inside TestData.Dir.
                Assert.StartsWith(Path.Combine(TestData.Dir, "img"), (string)row[BcsData.FILENAME]);
                // No paper may be left on the scanner once the scan is done.
                Assert.False(Scanner.IsPaperOn());
            });
        }

        [Fact]
        public void CalibratingFormClearsTheCalibrationMarker()
        {
            Ui.Run(() =>
            {
                ScannerFolder.Connect();
                // The form is expected to leave IsCalibrationNeeded false even though this marker
                // file exists beforehand; every pixel of the sheet is 255.
                File.WriteAllText(Path.Combine(ScannerFolder.Dir, "calibration-needed"), "");
                ScannerFolder.Drop("sheet", 10, 10, (x, y) => 255);

                CalibratingForm form = new CalibratingForm();
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.False(Scanner.IsCalibrationNeeded());
            });
        }

        [Fact]
        public void CleaningFormFeedsTheCleaningSheet()
        {
            Ui.Run(() =>
            {
                ScannerFolder.Connect();
                ScannerFolder.Drop("cleaning", 10, 10, (x, y) => 255);

                Assert.Equal(DialogResult.OK, new CleaningForm().ShowDialog());
                // The cleaning sheet has to be fed through so that no paper is left on the
                // scanner.
                Assert.False(Scanner.IsPaperOn());
            });
        }

        [Fact]
        public void DownloadingFormFillsTheRowOfACommittedUpload()
        {
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                DieselServer.Server server = StandIn.Server;
                StandIn.AccountWithCredit(1);
                Settings.Default.GmailSync = false;
                string file = TestData.NewFile(".jpg");
                File.WriteAllBytes(file, new byte[] { 1, 2, 3 });
                Dictionary<string, object> card = TestData.Card("", "", "");
                card.Add(BcsData.FILENAME, file);
                string id = BcsData.Instance.CreateData(card, BcsData.Status.Scanned);
                Assert.True(Diesel.Instance.Upload(Settings.Default.MailAddress, Settings.Default.Password, id, file));
                // Committing fields 1 and 13 with rotation "0" gives the form something to
                // download; the assertions expect these values in NAME and EMAIL.
                server.Diesel.Commit(id, new Dictionary<int, string> { { 1, "伊藤三郎" }, { 13, "saburo@example.com" } }, "0");

                DownloadingForm form = new DownloadingForm();
                Assert.Equal(DialogResult.OK, form.ShowDialog());

                DataRow row = BcsData.Instance.GetRowById(id);
                Assert.Equal("伊藤三郎", row[BcsData.NAME]);
                Assert.Equal("saburo@example.com", row[BcsData.EMAIL]);
                // Only the Downloaded bit is tested; the other bits of STATUS are masked out of
                // the check.
                Assert.Equal(BcsData.Status.Downloaded, (BcsData.Status)(uint)row[BcsData.STATUS] & BcsData.Status.Downloaded);
                Assert.True(form.Downloader.DownloadedCount >= 1);
            });
        }

        [Fact]
        public void TicketAddingFormRaisesTheCreditOrEndsWithTheServiceMessage()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                server.Diesel.RegisterAccount("jiro@example.com", "pw");
                Settings.Default.MailAddress = "jiro@example.com";
                Settings.Default.Password = "pw";
                // Credit starts at zero, so a failed code visibly leaves it unchanged and a good
                // code sets it to exactly 100.
                Settings.Default.DieselPayed = 0;

                TicketAddingForm unknown = new TicketAddingForm("NO-SUCH-CODE");
                // An unknown code ends the dialog with No and the service's invalid-code message.
                Assert.Equal(DialogResult.No, unknown.ShowDialog());
                Assert.Equal(Resource.ERR_DIESEL_INVALIDTICKETCODE, unknown.ErrorMessage);
                Assert.Equal(0, Settings.Default.DieselPayed);

                server.Diesel.RegisterTicket("JIRO-100", 100, 365);
                TicketAddingForm form = new TicketAddingForm("JIRO-100");
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal(100, Settings.Default.DieselPayed);
                // A 365-day ticket must expire more than 360 days from now, which leaves five days
                // of slack.
                Assert.True(form.ExpirationDate > DateTime.UtcNow.AddDays(360));
            });
        }

        [Fact]
        public void ADialogWithoutOwnerIsReleasedFromItsMessageBoxBeforeTheFinalizers()
        {
            Ui.Run(() =>
            {
                StandIn.AccountWithCredit(1);
                int owned = TicketAddWithAWrongCode();
                // The forced collection and the wait for finalizers come before the checks, so
                // those checks also cover anything the finalizers might add or change.
                GC.Collect();
                GC.WaitForPendingFinalizers();

                // Exactly one message was shown in all, the invalid-code error.
                Assert.Equal(new[] { Resource.ERR_DIESEL_INVALIDTICKETCODE }, Ui.Messages.ToArray());
                Assert.Equal(0, owned);
                // A later dialog with the same code still ends with No.
                Assert.Equal(DialogResult.No, new TicketAddingForm("NO-SUCH-CODE").ShowDialog());
            });
        }

        /// <summary>所有者なしで開いたテキスト化権の追加に誤ったコードを入れ、メッセージの後にキャンセルする。閉じた時に残っていた所有フォームの数を返す</summary>
        static int TicketAddWithAWrongCode()
        {
            TicketAddForm form = new TicketAddForm();
            // メッセージボックスを閉じるタイマーの中では次のメッセージボックスを閉じられないので、ダイアログの中から操作する
            Ui.OnDialog<TicketAddForm>(dialog => dialog.BeginInvoke((Action)delegate
            {
                Ui.Find<TextBox>(dialog, "textBoxTicketCode").Text = "NO-SUCH-CODE";
                // Pressing OK with the unknown code raises the invalid-code message that the
                // caller checks.
                Ui.Click(dialog, "buttonOk");
                // メッセージの後、キャンセルを押すまでのアイドル
                Program.ReleaseClosedDialogs(null, EventArgs.Empty);
                Ui.Click(dialog, "buttonCancel");
            }));
            form.ShowDialog();
            // OwnedForms is read after ShowDialog returns, so it counts the forms that the closed
            // dialog still owns.
            return form.OwnedForms.Length;
        }

        [Fact]
        public void QRCodeScanningFormReadsTheTicketCodeFromTheActivationCard()
        {
            Ui.Run(() =>
            {
                ScannerFolder.Connect();
                ZXing.BarcodeWriter writer = new ZXing.BarcodeWriter();
                writer.Format = ZXing.BarcodeFormat.QR_CODE;
                writer.Options = new ZXing.Common.EncodingOptions { Width = 240, Height = 240, Margin = 4 };
                using (Bitmap qr = writer.Write("ABCD-EFGH-1234"))
                {
                    ScannerFolder.Drop("activation", qr);
                }

                QRCodeScanningForm form = new QRCodeScanningForm();
                // The form reads the QR code from the dropped activation sheet and exposes its
                // text as TicketCode.
                Assert.Equal(DialogResult.OK, form.ShowDialog());
                Assert.Equal("ABCD-EFGH-1234", form.TicketCode);
            });
        }

        [Fact]
        public void UpdateCheckThroughTheProxyFindsAndDownloadsOnlyANewerVersion()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                Settings.Default.UseProxy = true;
                Settings.Default.ProxyAddress = "127.0.0.1";
                // The proxy is the DieselServer's own port, so the update requests reach it
                // whatever host they name; the installer URL it hands out is built from the
                // request's Host.
                Settings.Default.ProxyPort = server.Port.ToString();
                byte[] installer = new byte[200000];
                // A fixed seed gives 200,000 reproducible bytes for the byte-for-byte comparison
                // after the download.
                new Random(1).NextBytes(installer);

                server.SetUpdate("9.0.0.0", "BizCardSecretarySetup.exe", installer);
                UpdaterChecker checker = new UpdaterChecker();
                Assert.Equal(DialogResult.OK, new UpdaterCheckingForm(checker).ShowDialog());
                Assert.NotNull(checker.Updater);
                Assert.Equal(DialogResult.OK, new UpdaterDownloadForm(checker.Updater).ShowDialog());
                Assert.Equal(installer, File.ReadAllBytes(checker.Updater.TempFileName));

                server.SetUpdate(VERSION.Instance.VersionString, "BizCardSecretarySetup.exe", installer);
                // When the server offers the running version, Check succeeds without setting an
                // Updater.
                Assert.True(checker.Check(), checker.ErrorMessage);
                Assert.Null(checker.Updater);
                // Restores direct connections for the tests that follow.
                Settings.Default.UseProxy = false;
            });
        }

        [Fact]
        public void OwnerSummaryFormAddsAndRenamesAnOwner()
        {
            Ui.Run(() =>
            {
                TestData.OpenInstances();
                OwnerSummaryForm form = new OwnerSummaryForm();
                // Show is used rather than ShowDialog, so the test keeps control and can click the
                // form's buttons.
                form.Show();

                Ui.OnDialog<OwnerForm>(dialog =>
                {
                    // OK stays disabled until a name is entered.
                    Assert.False(Ui.Find<Button>(dialog, "buttonOk").Enabled);
                    dialog.OwnerName = "営業一課";
                    Ui.Click(dialog, "buttonOk");
                });
                Ui.Click(form, "buttonAdd");
                // Exactly one owner row carries the new name.
                DataRow[] added = OwnerData.Instance.Select("name = '営業一課'");
                Assert.Single(added);

                DataGridView grid = Ui.Find<DataGridView>(form, "dataGridView");
                grid.ClearSelection();
                foreach (DataGridViewRow row in grid.Rows)
                {
                    // Only the new owner's row is selected, so Edit opens that owner.
                    row.Selected = (string)row.Cells["ColumnName"].Value == "営業一課";
                }
                Ui.OnDialog<OwnerForm>(dialog =>
                {
                    Assert.Equal("営業一課", dialog.OwnerName);
                    dialog.OwnerName = "営業二課";
                    Ui.Click(dialog, "buttonOk");
                });
                Ui.Click(form, "buttonEdit");
                // The rename keeps the row's ID: the same row now has the second name.
                Assert.Equal("営業二課", OwnerData.Instance.GetRowById((string)added[0][OwnerData.ID])[OwnerData.NAME]);
                form.Close();
            });
        }
    }
}
