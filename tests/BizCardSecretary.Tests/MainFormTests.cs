using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using BizCardSecretary.Properties;
using Xunit;

namespace BizCardSecretary.Tests
{
    /// <summary>
    /// メイン画面のメニューから行う仕事（アップロード、自動ダウンロードとGmail直送、やり直し依頼）
    /// </summary>
    public class MainFormTests
    {
        static MainForm Open(bool autoDownload)
        {
            TestData.OpenInstances();
            ScannerFolder.Connect();
            Settings.Default.CheckUpdater = false;
            Settings.Default.AutoScanAtDeviceArrival = false;
            Settings.Default.ScanAuto = false;
            Settings.Default.DieselAuto = autoDownload;
            // 選択が1行でない時に描く画像は exe の隣に置かれる。テストの exe はテストホストなのでその隣に置く
            string placeholder = Path.Combine(Application.StartupPath, "hisyocard_new.jpg");
            if (!File.Exists(placeholder))
            {
                File.Copy(Path.Combine(TestData.BinDir, "hisyocard_new.jpg"), placeholder);
            }
            MainForm form = new MainForm();
            form.Show();
            DataGridView grid = Field<DataGridView>(form, "dataGridView");
            Ui.PumpUntil(() => grid.Rows.Count == BindingSourceBcs.Instance.Count);
            return form;
        }

        static void Select(MainForm form, string id)
        {
            DataGridView grid = Field<DataGridView>(form, "dataGridView");
            grid.ClearSelection();
            foreach (DataGridViewRow row in grid.Rows)
            {
                row.Selected = (string)row.Cells["ColumnId"].Value == id;
            }
        }

        static T Field<T>(MainForm form, string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Menu(MainForm form, string name)
        {
            Field<ToolStripItem>(form, name).PerformClick();
        }

        /// <summary>画像つきの名刺を作り、代替サーバにアップロードしておく（upload が false なら手元だけ）</summary>
        static string Card(string name, BcsData.Status status, bool upload)
        {
            TestData.OpenInstances();
            string file = TestData.NewFile(".jpg");
            File.WriteAllBytes(file, new byte[] { 0xFF, 0xD8, 0xFF, 0xD9 });
            Dictionary<string, object> card = TestData.Card(name, "", "");
            card.Add(BcsData.FILENAME, file);
            string id = BcsData.Instance.CreateData(card, status);
            if (upload)
            {
                Assert.True(Diesel.Instance.Upload(Settings.Default.MailAddress, Settings.Default.Password, id, file));
            }
            return id;
        }

        static BcsData.Status StatusOf(string id)
        {
            return (BcsData.Status)(uint)BcsData.Instance.GetRowById(id)[BcsData.STATUS];
        }

        [Fact]
        public void UploadMenuSendsTheSelectedCardAndReportsTheCount()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                StandIn.AccountWithCredit(5);
                string id = Card("木村四郎", BcsData.Status.Scanned, false);
                MainForm form = Open(false);
                Select(form, id);
                DataGridView g = Field<DataGridView>(form, "dataGridView");
                Menu(form, "menuItemDieselUpload");

                Assert.Contains("1件のアップロードが完了しました。", Ui.Messages);
                Assert.NotNull(server.Diesel.FindUpload(id));
                Assert.Equal(BcsData.Status.Uploaded, StatusOf(id) & BcsData.Status.Uploaded);
                form.Close();
            });
        }

        [Fact]
        public void AutoDownloadFillsTheRowAndSyncsItToGmail()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                StandIn.AccountWithCredit(5);
                StandIn.SignInToGoogle();
                Settings.Default.GmailSync = true;
                string id = Card("", BcsData.Status.Scanned | BcsData.Status.Uploaded, true);
                server.Diesel.Commit(id, new Dictionary<int, string> { { 1, "中村五郎" } }, "0");

                MainForm form = Open(true);
                Ui.PumpUntil(() => (StatusOf(id) & BcsData.Status.GmailExported) != 0);

                Assert.Equal("中村五郎", BcsData.Instance.GetRowById(id)[BcsData.NAME]);
                Assert.Contains(server.Google.Contacts, contact => contact.Contains("中村五郎"));
                Menu(form, "menuItemDieselAuto");
                Settings.Default.GmailSync = false;
                form.Close();
            });
        }

        [Fact]
        public void ReworkRequestSendsTheChosenFieldsAsErrorFlags()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                StandIn.AccountWithCredit(5);
                string id = Card("小林六郎", BcsData.Status.Uploaded | BcsData.Status.Downloaded, true);
                server.Diesel.Commit(id, new Dictionary<int, string> { { 1, "小林六郎" } }, "0");
                MainForm form = Open(false);
                Select(form, id);

                Ui.OnDialog<ReworkRequestForm>(dialog =>
                {
                    Ui.Find<CheckBox>(dialog, "checkBoxReworkItemName").Checked = true;
                    Ui.Find<CheckBox>(dialog, "checkBoxReworkItemEmail").Checked = true;
                    Ui.Click(dialog, "buttonOk");
                });
                Menu(form, "menuItemDieselReport");

                DieselServer.DieselService.Upload upload = server.Diesel.FindUpload(id);
                Assert.Equal("accepted", upload.Status);
                Assert.Equal(new[] { 1, 13 }, upload.ErrorFlags);
                form.Close();
            });
        }
    }
}
