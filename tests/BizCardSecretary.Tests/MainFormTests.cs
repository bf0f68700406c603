/*
 * Drives MainForm through its menu items against the shared BcsData.Instance, OwnerData.Instance
 * and BindingSourceBcs.Instance. ScannerFolder supplies scanned images, and the server from
 * StandIn.Server answers uploads, downloads and Google calls. Open resets settings, the search
 * mask and the shared list position, then waits until the grid holds every row. Close unbinds
 * every control before closing. Private controls are reached by reflection through Field, and
 * Select mimics a click by setting the current cell and the row selection. Several tests switch
 * settings or masks back at the end so later tests start from the usual state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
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
        static MainForm Open(bool autoDownload, bool checkUpdater = false)
        {
            TestData.OpenInstances();
            // Connect empties the scanner folder and sets BCS_SCANNER_DIR before the form exists.
            ScannerFolder.Connect();
            Settings.Default.CheckUpdater = checkUpdater;
            Settings.Default.AutoScanAtDeviceArrival = false;
            // Automatic scanning, both on device arrival and ScanAuto, is off, so only the menu
            // items start scans; DieselAuto follows the argument.
            Settings.Default.ScanAuto = false;
            Settings.Default.DieselAuto = autoDownload;
            // 選択が1行でない時に描く画像は exe の隣に置かれる。テストの exe はテストホストなのでその隣に置く
            string placeholder = Path.Combine(Application.StartupPath, "hisyocard_new.jpg");
            // The copy happens only once, because File.Copy without overwrite throws when the
            // target already exists.
            if (!File.Exists(placeholder))
            {
                File.Copy(Path.Combine(TestData.BinDir, "hisyocard_new.jpg"), placeholder);
            }
            // 前のテストの検索条件と一覧の位置を残さない（一覧の位置は全画面で共有）
            BcsData.Instance.TextMask = "";
            BcsData.Instance.SelectData();
            BindingSourceBcs.Instance.Position = 0;
            MainForm form = new MainForm();
            form.Show();
            DataGridView grid = Field<DataGridView>(form, "dataGridView");
            // Waits until the grid has as many rows as the shared binding source, so tests can
            // walk grid.Rows straight away.
            Ui.PumpUntil(() => grid.Rows.Count == BindingSourceBcs.Instance.Count);
            return form;
        }

        /// <summary>閉じる（一覧の位置は全画面で共有されるので、先に画面のバインディングを外す）</summary>
        static void Close(MainForm form)
        {
            Unbind(form);
            form.Close();
        }

        /// <summary>
        /// Recurses through every child control, clearing its simple bindings and the DataSource of
        /// grids and combo boxes, so none of them keeps tracking the shared list after the form is
        /// gone.
        /// </summary>
        static void Unbind(Control control)
        {
            control.DataBindings.Clear();
            if (control is DataGridView)
            {
                ((DataGridView)control).DataSource = null;
            }
            if (control is ComboBox)
            {
                ((ComboBox)control).DataSource = null;
            }
            foreach (Control child in control.Controls)
            {
                Unbind(child);
            }
        }

        /// <summary>名刺をクリックしたときと同じく、その行を現在行にして選択する</summary>
        static void Select(MainForm form, params string[] ids)
        {
            DataGridView grid = Field<DataGridView>(form, "dataGridView");
            foreach (DataGridViewRow row in grid.Rows)
            {
                // The row of ids[0] becomes the current row, as a click would make it. With no IDs
                // and a non-empty grid, ids[0] throws.
                if ((string)row.Cells["ColumnId"].Value == ids[0])
                {
                    grid.CurrentCell = row.Cells["ColumnId"];
                }
                row.Selected = Array.IndexOf(ids, row.Cells["ColumnId"].Value) >= 0;
            }
        }

        static T Field<T>(MainForm form, string name)
        {
            // Reads a non-public instance field of MainForm. A misspelled name makes GetField
            // return null, and GetValue then throws NullReferenceException.
            return (T)typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static void Menu(MainForm form, string name)
        {
            // PerformClick runs the item's Click handlers just as a user click would.
            Field<ToolStripItem>(form, name).PerformClick();
        }

        /// <summary>画像つきの名刺を作り、代替サーバにアップロードしておく（upload が false なら手元だけ）</summary>
        static string Card(string name, BcsData.Status status, bool upload)
        {
            TestData.OpenInstances();
            string file = TestData.NewFile(".jpg");
            // A blank 40×24 JPEG is enough to serve as the card image, and its path is stored in
            // FILENAME.
            using (Bitmap image = new Bitmap(40, 24))
            {
                image.Save(file, ImageFormat.Jpeg);
            }
            Dictionary<string, object> card = TestData.Card(name, "", "");
            card.Add(BcsData.FILENAME, file);
            string id = BcsData.Instance.CreateData(card, status);
            if (upload)
            {
                // The upload uses the saved MailAddress and Password and must succeed; with upload
                // false the card exists only locally.
                Assert.True(Diesel.Instance.Upload(Settings.Default.MailAddress, Settings.Default.Password, id, file));
            }
            return id;
        }

        static BcsData.Status StatusOf(string id)
        {
            // Same unboxing as in ExportWizardTests: the stored value is taken as uint before it
            // becomes Status flags.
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

                // The message counts one upload because exactly one card is selected.
                Assert.Contains("1件のアップロードが完了しました。", Ui.Messages);
                Assert.NotNull(server.Diesel.FindUpload(id));
                // Only the Uploaded bit is checked; Scanned stays set as well.
                Assert.Equal(BcsData.Status.Uploaded, StatusOf(id) & BcsData.Status.Uploaded);
                Close(form);
            });
        }

        [Fact]
        public void ManualScanThenDownloadShowsTheTextInTheDetailView()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                StandIn.AccountWithCredit(5);
                // With UploadImmediately off, the scanned card is only added locally and not sent.
                Settings.Default.UploadImmediately = false;
                Settings.Default.ScanSettingCrop = true;
                string id = Card("", BcsData.Status.Scanned | BcsData.Status.Uploaded, true);
                // Commit stores text for this upload with field 1 holding the name; the download
                // is expected to write it into NAME.
                server.Diesel.Commit(id, new Dictionary<int, string> { { 1, "渡辺九郎" } }, "0");
                MainForm form = Open(false);
                int before = BcsData.Instance.Rows.Count;

                ScannerFolder.Drop("card", 200, 120, ScannerFolder.CardOnDarkMargin);
                Menu(form, "menuItemScanManual");
                // A single manual scan of the one dropped image adds exactly one row.
                Assert.Equal(before + 1, BcsData.Instance.Rows.Count);

                // The download runs for the uploaded card, not for the card just scanned.
                Select(form, id);
                Menu(form, "menuItemDieselManual");
                Assert.Equal("渡辺九郎", Ui.Find<TextBox>(Field<Control>(form, "detailView"), "textBoxName").Text);
                // The name is first checked in the detail view. EndEdit then commits any pending
                // edit on the shared binding source before the row itself is read.
                BindingSourceBcs.Instance.EndEdit();
                Assert.Equal("渡辺九郎", BcsData.Instance.GetRowById(id)[BcsData.NAME]);
                Close(form);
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
                // GmailSync is turned on so a downloaded card is also sent to Google; it is
                // switched back off before the form closes.
                Settings.Default.GmailSync = true;
                string id = Card("", BcsData.Status.Scanned | BcsData.Status.Uploaded, true);
                server.Diesel.Commit(id, new Dictionary<int, string> { { 1, "中村五郎" } }, "0");

                MainForm form = Open(true);
                // With automatic download on, the work goes on while events are pumped, so the
                // test waits for the GmailExported bit before checking the name and the contact.
                Ui.PumpUntil(() => (StatusOf(id) & BcsData.Status.GmailExported) != 0);

                Assert.Equal("中村五郎", BcsData.Instance.GetRowById(id)[BcsData.NAME]);
                Assert.Contains(server.Google.Contacts, contact => contact.Contains("中村五郎"));
                // The automatic download item is clicked once more before closing, just as the
                // scan test clicks menuItemScanAuto a second time to stop scanning.
                Menu(form, "menuItemDieselAuto");
                Settings.Default.GmailSync = false;
                Close(form);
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

                // The dialog handler is registered before the menu click that opens
                // ReworkRequestForm.
                Ui.OnDialog<ReworkRequestForm>(dialog =>
                {
                    Ui.Find<CheckBox>(dialog, "checkBoxReworkItemName").Checked = true;
                    Ui.Find<CheckBox>(dialog, "checkBoxReworkItemEmail").Checked = true;
                    Ui.Click(dialog, "buttonOk");
                });
                Menu(form, "menuItemDieselReport");

                DieselServer.DieselService.Upload upload = server.Diesel.FindUpload(id);
                Assert.Equal("accepted", upload.Status);
                // Ticking name and email yields error flags 1 and 13, in that order; field 1 is
                // also the name in Commit.
                Assert.Equal(new[] { 1, 13 }, upload.ErrorFlags);
                Close(form);
            });
        }
    
        [Fact]
        public void AutoScanAddsEachDroppedCardUntilStopped()
        {
            Ui.Run(() =>
            {
                Settings.Default.UploadImmediately = false;
                Settings.Default.ScanSettingCrop = true;
                MainForm form = Open(false);
                int before = BcsData.Instance.Rows.Count;

                // The first click starts automatic scanning; each card dropped afterwards must add
                // one row.
                Menu(form, "menuItemScanAuto");
                ScannerFolder.Drop("card1", 200, 120, ScannerFolder.CardOnDarkMargin);
                Ui.PumpUntil(() => BcsData.Instance.Rows.Count == before + 1);
                ScannerFolder.Drop("card2", 200, 120, ScannerFolder.CardOnDarkMargin);
                Ui.PumpUntil(() => BcsData.Instance.Rows.Count == before + 2);
                // The second click stops scanning, so the menu item ends up unchecked.
                Menu(form, "menuItemScanAuto");
                // The status label begins with the total row count followed by 件中.
                Assert.StartsWith(BcsData.Instance.Rows.Count + "件中 ", Field<ToolStripStatusLabel>(form, "statusLabelCount").Text);

                Assert.False(Field<ToolStripMenuItem>(form, "menuItemScanAuto").Checked);
                Close(form);
            });
        }

        [Fact]
        public void EditMenuRotatesAndDeletesTheSelectedCard()
        {
            Ui.Run(() =>
            {
                string other = Card("", BcsData.Status.Scanned, false);
                string id = Card("松本七郎", BcsData.Status.Scanned, false);
                // ファイルから読んだ名刺と同じく、変更のない行にしておく
                BcsData.Instance.AcceptChanges();
                string file = (string)BcsData.Instance.GetRowById(id)[BcsData.FILENAME];
                MainForm form = Open(false);
                Select(form, id);

                Menu(form, "menuItemEditRotateRight");
                // One right rotation is stored as Rotate90FlipNone.
                Assert.Equal(RotateFlipType.Rotate90FlipNone, (RotateFlipType)BcsData.Instance.GetRowById(id)[BcsData.ROTATION]);
                // 縦長になった画像は枠の高さに合わせて縮め、左右は余白になる
                PictureBox pictureBox = Field<PictureBox>(form, "pictureBox");
                using (Bitmap shown = new Bitmap(pictureBox.Width, pictureBox.Height))
                {
                    pictureBox.DrawToBitmap(shown, new Rectangle(0, 0, shown.Width, shown.Height));
                    // Column 2 at half height lies in the left margin, so it must show the plain
                    // Control background color.
                    Assert.Equal(SystemColors.Control.ToArgb(), shown.GetPixel(2, shown.Height / 2).ToArgb());
                }
                Menu(form, "menuItemEditRotateLeft");
                Menu(form, "menuItemEditRotateLeft");
                // From 90 degrees, two left turns of 90 give minus 90, stored as
                // Rotate270FlipNone.
                Assert.Equal(RotateFlipType.Rotate270FlipNone, (RotateFlipType)BcsData.Instance.GetRowById(id)[BcsData.ROTATION]);

                // Mono では選ばれている行の氏名をもう一度クリックするとセルが編集中になる
                DataGridView grid = Field<DataGridView>(form, "dataGridView");
                grid.CurrentCell = grid.CurrentRow.Cells["ColumnName"];
                // A cell is left in edit mode so the delete must still succeed while the grid is
                // editing.
                Assert.True(grid.BeginEdit(false));
                Menu(form, "menuItemEditDelete");
                // Exactly one message is shown, the delete warning.
                Assert.Equal(new[] { Resource.MSG_DELETE_WARNING }, Ui.Messages.ToArray());
                Assert.Null(BcsData.Instance.GetRowById(id));
                // The card's image file is removed together with its row.
                Assert.False(File.Exists(file));
                // After the delete, the label shows all remaining rows as displayed, N out of N.
                Assert.StartsWith(BcsData.Instance.Rows.Count + "件中 " + BcsData.Instance.Rows.Count + "件を表示", Field<ToolStripStatusLabel>(form, "statusLabelCount").Text);

                // 最後の行を消した後も、別の行を選んでもう一度消せる。この実行でスキャンした（追加状態の）名刺も一緒に消せる
                string scanned = Card("", BcsData.Status.Scanned, false);
                // Two rows are deleted together, with other as the current row.
                Select(form, other, scanned);
                Menu(form, "menuItemEditDelete");
                Assert.Null(BcsData.Instance.GetRowById(other));
                Assert.Null(BcsData.Instance.GetRowById(scanned));
                Assert.StartsWith(BcsData.Instance.Rows.Count + "件中 " + BcsData.Instance.Rows.Count + "件を表示", Field<ToolStripStatusLabel>(form, "statusLabelCount").Text);
                Close(form);
            });
        }

        [Fact]
        public void OwnerPickedInTheListIsStoredAsItsIdAndTheOwnerMenuListsTheCard()
        {
            Ui.Run(() =>
            {
                string id = Card("山本十郎", BcsData.Status.Scanned, false);
                OwnerData.Instance.Add("大阪支店");
                // Add returns only a bool, so the new owner's ID is looked up by name.
                string owner = (string)OwnerData.Instance.Select("name = '大阪支店'")[0][OwnerData.ID];
                MainForm form = Open(false);
                Select(form, id);

                // 一覧の仕分けの欄で選ぶ
                DataGridView grid = Field<DataGridView>(form, "dataGridView");
                grid.CurrentCell = grid.CurrentRow.Cells["ColumnOwner"];
                Assert.True(grid.BeginEdit(false));
                ((ComboBox)grid.EditingControl).SelectedValue = owner;

                // そのままファイル→仕分け→大阪支店
                ToolStripMenuItem ownerMenu = Field<ToolStripMenuItem>(form, "menuItemFileOwner");
                ownerMenu.ShowDropDown();
                foreach (ToolStripItem item in ownerMenu.DropDownItems)
                {
                    // Menu items are matched by Tag, which holds the owner ID.
                    if (owner.Equals(item.Tag))
                    {
                        item.PerformClick();
                    }
                }
                // Filtering by this owner leaves exactly one row shown out of the total.
                Assert.StartsWith(BcsData.Instance.Rows.Count + "件中 1件を表示", Field<ToolStripStatusLabel>(form, "statusLabelCount").Text);
                Assert.Equal(owner, BcsData.Instance.GetRowById(id)[BcsData.OWNERID]);
                // The row stores the ID in OWNERID, while the cell still displays the owner's
                // name.
                Assert.Equal("大阪支店", grid.Rows[0].Cells["ColumnOwner"].FormattedValue);

                // 詳細表示の仕分けはこの名刺の仕分けを示し、選び直すと名刺に残る
                Control detailView = Field<Control>(form, "detailView");
                ComboBox detailOwner = Ui.Find<ComboBox>(detailView, "comboBoxOwner");
                Assert.Equal(owner, detailOwner.SelectedValue);
                // The empty string is the ID of the 設定なし row (see OwnerDataTests), so this clears
                // the card's owner.
                detailOwner.SelectedValue = "";
                // ValidateChildren pushes the combo box's new value into the bound row.
                form.ValidateChildren();
                Assert.Equal("", BcsData.Instance.GetRowById(id)[BcsData.OWNERID]);
                // The owner filter set by the menu choice is cleared so later tests see every row.
                BcsData.Instance.OwnerIdMask = "";
                Close(form);
            });
        }

        [Fact]
        public void SearchBoxNarrowsTheList()
        {
            Ui.Run(() =>
            {
                Card("検索用八郎", BcsData.Status.Scanned, false);
                string last = Card("", BcsData.Status.Scanned, false);
                MainForm form = Open(false);
                // 絞り込むと消える最後の行を選んでおく
                Select(form, last);

                Field<ToolStripTextBox>(form, "textBoxSearch").Text = "検索用八郎";
                // Only the card whose name matches the search text stays in DefaultView, and the
                // grid shows just that one row.
                Assert.Single(BcsData.Instance.DefaultView);
                Assert.Equal(1, Field<DataGridView>(form, "dataGridView").Rows.Count);
                Assert.StartsWith(BcsData.Instance.Rows.Count + "件中 1件を表示", Field<ToolStripStatusLabel>(form, "statusLabelCount").Text);

                Field<ToolStripTextBox>(form, "textBoxSearch").Text = "";
                // Clearing the search text brings DefaultView back to every row.
                Assert.Equal(BcsData.Instance.Rows.Count, BcsData.Instance.DefaultView.Count);
                Close(form);
            });
        }

        [Fact]
        public void CancelledPreferencesAreRolledBack()
        {
            Ui.Run(() =>
            {
                Settings.Default.UseProxy = false;
                Settings.Default.ScanSettingBrightness = 10;
                MainForm form = Open(false);
                bool edited = false;
                int defaulted = 0;

                Ui.OnDialog<SystemPreferenceForm>(dialog =>
                {
                    Ui.Find<TabControl>(dialog, "tabControl").SelectedIndex = 2;
                    Ui.Find<CheckBox>(dialog, "checkBoxUseProxy").Checked = true;
                    // UseProxy is read while the dialog is still open, which shows that the
                    // checkbox writes to Settings straight away; Cancel must undo that.
                    edited = Settings.Default.UseProxy;
                    Ui.Click(dialog, "buttonCancel");
                });
                Menu(form, "menuItemFileSystemPreference");
                Assert.True(edited);
                Assert.False(Settings.Default.UseProxy);

                Ui.OnDialog<ScannerPreferenceForm>(dialog =>
                {
                    // 読み取りテストの前の回転ボタンは何もしない
                    Ui.Click(dialog, "buttonRotateLeft");
                    Ui.Click(dialog, "buttonDefault");
                    defaulted = Settings.Default.ScanSettingBrightness;
                    Ui.Click(dialog, "buttonCancel");
                });
                Menu(form, "menuItemFileScanPreference");
                // buttonDefault set the brightness to 40 inside the dialog, and Cancel restored
                // the earlier 10.
                Assert.Equal(40, defaulted);
                Assert.Equal(10, Settings.Default.ScanSettingBrightness);
                Close(form);
            });
        }

        [Fact]
        public void StartupUpdateCheckSpeaksOnlyOfANewerVersion()
        {
            Ui.Run(() =>
            {
                DieselServer.Server server = StandIn.Server;
                Settings.Default.UseProxy = true;
                Settings.Default.ProxyAddress = "127.0.0.1";
                Settings.Default.ProxyPort = server.Port.ToString();

                // An offered version equal to the running one must produce no message.
                server.SetUpdate(VERSION.Instance.VersionString, "BizCardSecretarySetup.exe", new byte[10]);
                Close(Open(false, true));
                Assert.Empty(Ui.Messages);

                server.SetUpdate("9.0.0.0", "BizCardSecretarySetup.exe", new byte[10]);
                Ui.Affirm = false;
                Close(Open(false, true));
                Assert.Equal(new[] { Resource.MSG_UPDATER_AVAILABLE }, Ui.Messages.ToArray());
                // The proxy is switched off again so later tests connect without it.
                Settings.Default.UseProxy = false;
            });
        }
    }
}
