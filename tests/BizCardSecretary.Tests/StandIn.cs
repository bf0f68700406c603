/*
 * Runs the DieselServer stub inside the test process and points the Diesel and Google URLs in
 * Settings at it. Helpers register a fresh account with credit, or walk the stub's Google
 * authorization page and token endpoint to store a refresh token.
 */
using System.Net;
using System.Text.RegularExpressions;
using BizCardSecretary.Properties;

namespace BizCardSecretary.Tests
{
    /// <summary>
    /// 代替サーバ（stubs/DieselServer）をテストの中で空いたポートに起動し、設定をそこへ向ける
    /// </summary>
    static class StandIn
    {
        static DieselServer.Server _server;
        static int _tickets;

        public static DieselServer.Server Server
        {
            get
            {
                // The stub is created and started on first access only, then reused; port 0 lets a
                // free port be chosen.
                if (_server == null)
                {
                    _server = new DieselServer.Server(0);
                    _server.Start();
                }
                // The URLs and proxy flag are rewritten on every access, so a test that changed
                // them gets the stub's values back.
                string root = "http://127.0.0.1:" + _server.Port;
                Settings.Default.DieselUrl = root + "/diesel";
                Settings.Default.GoogleOAuthUrl = root + "/o/oauth2";
                Settings.Default.GoogleFeedsUrl = root + "/m8/feeds";
                Settings.Default.UseProxy = false;
                return _server;
            }
        }

        /// <summary>運用者が新しいアカウントを登録してテキスト化権を付け、設定をそのアカウントにする</summary>
        public static void AccountWithCredit(int count)
        {
            string mail = "user" + (++_tickets) + "@example.com";
            Server.Diesel.RegisterAccount(mail, "secret");
            Settings.Default.MailAddress = mail;
            Settings.Default.Password = "secret";
            Server.Diesel.RegisterTicket("TEST-" + _tickets, count, 30);
            int payed, uploaded;
            System.DateTime expiration;
            // The ticket registered on the stub is redeemed through the application's Diesel
            // singleton; the out values are not used.
            Diesel.Instance.AddTicket(mail, "secret", "TEST-" + _tickets, out payed, out uploaded, out expiration);
        }

        /// <summary>Google に認証済みにする（リフレッシュトークンを設定に保存）</summary>
        public static void SignInToGoogle()
        {
            string code = AuthorizationCode();
            // The code is posted as a form-encoded authorization_code grant, and the JSON reply is
            // read as a Hashtable for its refresh_token.
            string json = new WebClient().UploadString(Settings.Default.GoogleOAuthUrl + "/token", "code=" + code + "&grant_type=authorization_code");
            Settings.Default.GoogleRefreshToken = (string)((System.Collections.Hashtable)JSON.JsonDecode(json))["refresh_token"];
        }

        /// <summary>ユーザーが認可ページで許可したときに表示されるコード</summary>
        public static string AuthorizationCode()
        {
            // Reading Server starts the stub and sets GoogleOAuthUrl before the next line uses it.
            DieselServer.Server server = Server;
            string page = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Settings.Default.GoogleOAuthUrl + "/auth?client_id=x");
            return Regex.Match(page, "code-[0-9a-f]+").Value;
        }
    }
}
