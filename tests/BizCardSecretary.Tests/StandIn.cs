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
        public const string MAIL = "taro@example.com";
        public const string PASSWORD = "secret";
        static DieselServer.Server _server;
        static int _tickets;

        public static DieselServer.Server Server
        {
            get
            {
                if (_server == null)
                {
                    _server = new DieselServer.Server(0);
                    _server.Start();
                }
                string root = "http://127.0.0.1:" + _server.Port;
                Settings.Default.DieselUrl = root + "/diesel";
                Settings.Default.GoogleOAuthUrl = root + "/o/oauth2";
                Settings.Default.GoogleFeedsUrl = root + "/m8/feeds";
                Settings.Default.UseProxy = false;
                return _server;
            }
        }

        /// <summary>運用者がアカウントを登録し、テキスト化権を付ける</summary>
        public static void AccountWithCredit(int count)
        {
            Server.Diesel.RegisterAccount(MAIL, PASSWORD);
            Settings.Default.MailAddress = MAIL;
            Settings.Default.Password = PASSWORD;
            string code = "TEST-" + (++_tickets);
            Server.Diesel.RegisterTicket(code, count, 30);
            int payed, uploaded;
            System.DateTime expiration;
            Diesel.Instance.AddTicket(MAIL, PASSWORD, code, out payed, out uploaded, out expiration);
        }

        /// <summary>Google に認証済みにする（リフレッシュトークンを設定に保存）</summary>
        public static void SignInToGoogle()
        {
            string code = AuthorizationCode();
            string json = new WebClient().UploadString(Settings.Default.GoogleOAuthUrl + "/token", "code=" + code + "&grant_type=authorization_code");
            Settings.Default.GoogleRefreshToken = (string)((System.Collections.Hashtable)JSON.JsonDecode(json))["refresh_token"];
        }

        /// <summary>ユーザーが認可ページで許可したときに表示されるコード</summary>
        public static string AuthorizationCode()
        {
            DieselServer.Server server = Server;
            string page = new WebClient { Encoding = System.Text.Encoding.UTF8 }.DownloadString(Settings.Default.GoogleOAuthUrl + "/auth?client_id=x");
            return Regex.Match(page, "code-[0-9a-f]+").Value;
        }
    }
}
