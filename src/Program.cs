/*
 * Starts the application. It loads the owner and card data from the document folder, runs the main
 * form, and then saves both data sets and the settings once the message loop ends. If either file
 * fails to open, an error is shown and the program exits before any window appears. While the loop
 * runs, an Idle handler clears Owner on hidden forms.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Windows.Forms;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    static class Program
    {
        private const string BCSDATA_FILENAME = "bcsdata.xml";
        private const string OWNERDATA_FILENAME = "ownerdata.xml";

        // 表示中に見たフォーム（閉じたら所有関係を外す）
        private static readonly List<Form> _shownForms = new List<Form>();

        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (!OpenData())
            {
                return;
            }
            // The handler runs on each idle pass of the message loop, so a dialog is detached soon
            // after it closes.
            Application.Idle += ReleaseClosedDialogs;
            Application.Run(new MainForm());
            SaveData();
        }

        /// <summary>
        /// 閉じたダイアログの所有関係を外す（Mono では所有者のあるフォームがファイナライズされると落ちるため）。
        /// 所有者が何であっても外せるように、表示されたフォームを覚えておき、閉じたものと、閉じた所有フォームを外す。
        /// </summary>
        internal static void ReleaseClosedDialogs(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                // Forms are recorded while they are open because a closed form drops out of
                // Application.OpenForms, yet it may still be an owner or an owned form.
                if (!_shownForms.Contains(form))
                {
                    _shownForms.Add(form);
                }
            }
            // The loop iterates over a copy because forms are removed from the list inside it.
            foreach (Form form in _shownForms.ToArray())
            {
                foreach (Form owned in form.OwnedForms)
                {
                    if (!owned.Visible)
                    {
                        owned.Owner = null;
                    }
                }
                // A hidden form is detached and forgotten; if it is shown again, the first loop
                // adds it back.
                if (!form.Visible)
                {
                    form.Owner = null;
                    _shownForms.Remove(form);
                }
            }
        }

        /// <summary>
        /// 名刺データと仕分けを開く。保存先が未設定ならユーザーのドキュメントフォルダの下にする。
        /// </summary>
        internal static bool OpenData()
        {
            if (Settings.Default.DocumentPath == "")
            {
                // On first run the empty default path becomes a BizCardSecretary folder under My
                // Documents, and SaveData later stores that path.
                Settings.Default.DocumentPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "BizCardSecretary");
            }
            // CreateDirectory does nothing if the folder already exists.
            Directory.CreateDirectory(Settings.Default.DocumentPath);

            if (!OwnerData.Instance.Open(Path.Combine(Settings.Default.DocumentPath, OWNERDATA_FILENAME)))
            {
                MsgBox.ShowError(null, OwnerData.Instance.ErrorMessage);
                return false;
            }
            if (!BcsData.Instance.Open(Path.Combine(Settings.Default.DocumentPath, BCSDATA_FILENAME)))
            {
                MsgBox.ShowError(null, BcsData.Instance.ErrorMessage);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 終了時に名刺データ、仕分け、設定を保存する
        /// </summary>
        internal static void SaveData()
        {
            BcsData.Instance.Save();
            OwnerData.Instance.Save();

            // Mono は一度も書き換えていない設定を空の値で保存するため、保存前にすべて書き直す
            foreach (SettingsProperty property in Settings.Default.Properties)
            {
                Settings.Default[property.Name] = Settings.Default[property.Name];
            }
            Settings.Default.Save();
        }
    }
}
