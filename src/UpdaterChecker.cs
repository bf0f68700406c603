/*
 * Checks for and fetches a newer installer. Check downloads a text file and compares its first
 * line, read as a Version, with the running version. When the remote version is newer, it builds
 * an Updater from the second line. Updater.Download then streams that URL into a temp file and
 * checks the worker's cancel flag between reads. Both classes use CreateWebClient for the proxy
 * settings and report failure by returning false, with the reason in ErrorMessage.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// 更新版の確認。更新情報（1行目が版、2行目がインストーラのURL）を読み、
    /// 今の版より新しければ Updater を用意する。
    /// </summary>
    public class UpdaterChecker : BcsObject
    {
        private Updater _updater;

        public Updater Updater
        {
            get { return _updater; }
        }

        public bool Check()
        {
            // Reset first, so a failed or up-to-date check leaves Updater null and carries no
            // stale message.
            _errorMessage = "";
            _updater = null;
            try
            {
                // Splitting on both CR and LF with empty entries removed handles either line
                // ending and skips blank lines.
                string[] lines = CreateWebClient().DownloadString(Resource.URL_UPDATERINFO).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                // Too few lines or unparsable version text throws into the catch, so Check returns
                // false. An equal or older version returns true with Updater null. Versions
                // compare part by part: 1.2.10 is newer than 1.2.9.
                if (new Version(lines[0].Trim()) > VERSION.Instance.Version)
                {
                    _updater = new Updater(lines[1].Trim());
                }
            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Diesel.DoPost と同じくプロキシ設定を使う WebClient
        /// </summary>
        internal static WebClient CreateWebClient()
        {
            WebClient client = new WebClient();
            if (Settings.Default.UseProxy)
            {
                int port = 0;
                // An unparsable port leaves port at 0.
                int.TryParse(Settings.Default.ProxyPort, out port);
                client.Proxy = new WebProxy(Settings.Default.ProxyAddress, port);
                client.Proxy.Credentials = new NetworkCredential(Settings.Default.ProxyUserId, Settings.Default.ProxyPassword);
            }
            return client;
        }
    }

    /// <summary>
    /// 更新版のインストーラを一時フォルダにダウンロードする
    /// </summary>
    public class Updater : BcsObject
    {
        private string _url;
        private string _tempFileName;

        public Updater(string url)
        {
            _url = url;
            // The temp file takes the last segment of the URL path, so a path ending in /setup.exe
            // becomes setup.exe in the temp folder. A URL that Uri cannot parse throws here, which
            // happens inside Check's try.
            _tempFileName = Path.Combine(Path.GetTempPath(), Path.GetFileName(new Uri(url).LocalPath));
        }

        public string TempFileName
        {
            get { return _tempFileName; }
        }

        public bool Download(BackgroundWorker backgroundWorker, DoWorkEventArgs e)
        {
            _errorMessage = "";
            try
            {
                using (Stream input = UpdaterChecker.CreateWebClient().OpenRead(_url))
                using (FileStream output = File.Create(_tempFileName))
                {
                    byte[] buffer = new byte[65536];
                    int length;
                    while ((length = input.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        // Cancel is checked after each read of up to 64 KB. A cancel sets e.Cancel
                        // and returns false, leaving the partly written file in place.
                        if (backgroundWorker.CancellationPending)
                        {
                            e.Cancel = true;
                            return false;
                        }
                        output.Write(buffer, 0, length);
                    }
                }
            }
            catch (Exception exception)
            {
                _errorMessage = exception.Message;
                return false;
            }
            return true;
        }
    }
}
