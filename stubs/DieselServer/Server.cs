// 代替サーバの入口: 秘書サービス（POST /diesel）、Google の OAuth（/o/oauth2/auth, /o/oauth2/token）と
// 連絡先フィード（/m8/feeds/...）、更新情報サーバ（/updater/...）、運用者向けの呼び出し（/operator/...）を
// 127.0.0.1 の 1 つのポートで受ける。更新情報と更新版のファイルは起動時に運用者が渡す。
//   mono DieselServer.exe [--port N] [--update-version V --update-file PATH]
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace DieselServer
{
    /// <summary>
    /// Only POST is routed for the contacts feed; a GET, which Google's Contacts API answers with
    /// the contact list, gets 404 here.
    /// </summary>
    public class Server
    {
        public readonly DieselService Diesel = new DieselService();
        public readonly GoogleService Google = new GoogleService();
        private HttpServer _server;
        private string _updateVersion;
        private string _updateFileName;
        private byte[] _updateFile;

        public Server(int port)
        {
            _server = new HttpServer(port, Route);
        }

        public int Port
        {
            get { return _server.Port; }
        }

        public void Start()
        {
            _server.Start();
        }

        public void Stop()
        {
            _server.Stop();
        }

        /// <summary>更新情報サーバが配る版とインストーラ</summary>
        public void SetUpdate(string version, string fileName, byte[] file)
        {
            _updateVersion = version;
            _updateFileName = fileName;
            _updateFile = file;
        }

        private HttpResponse Route(HttpRequest request)
        {
            try
            {
                if (request.Path == "/diesel" && request.Method == "POST")
                {
                    return HttpResponse.Text(200, "text/xml; charset=utf-8", Diesel.Handle(request.BodyText));
                }
                if (request.Path == "/o/oauth2/auth")
                {
                    return Google.Authorize(request);
                }
                if (request.Path == "/o/oauth2/token")
                {
                    return Google.Token(request);
                }
                if (request.Path == "/m8/feeds/groups/default/full")
                {
                    return Google.HandleGroups(request);
                }
                if (request.Path == "/m8/feeds/contacts/default/full" && request.Method == "POST")
                {
                    return Google.HandleContacts(request);
                }
                if (request.Path.StartsWith("/updater/") && _updateVersion != null)
                {
                    return Update(request);
                }
                if (request.Path.StartsWith("/operator/"))
                {
                    return Operate(request);
                }
                return HttpResponse.Text(404, "text/plain", "not found");
            }
            catch (Exception e)
            {
                // Any handler's exception becomes a plain-text 400 carrying its message, whereas
                // Google's OAuth token endpoint reports its errors in a JSON body.
                return HttpResponse.Text(400, "text/plain", e.Message);
            }
        }

        /// <summary>更新情報: 1 行目が版、2 行目がインストーラの URL（要求と同じホスト）</summary>
        private HttpResponse Update(HttpRequest request)
        {
            if (request.Path == "/updater/updaterinfo.txt")
            {
                return HttpResponse.Text(200, "text/plain; charset=utf-8",
                    _updateVersion + "\n" + "http://" + request.Host + "/updater/" + _updateFileName + "\n");
            }
            if (request.Path == "/updater/" + _updateFileName)
            {
                HttpResponse response = new HttpResponse();
                response.ContentType = "application/octet-stream";
                response.Body = _updateFile;
                return response;
            }
            return HttpResponse.Text(404, "text/plain", "not found");
        }

        /// <summary>
        /// 運用者向け（アプリケーションは呼ばない）:
        ///   /operator/account?mail=&amp;password=            アカウントを登録
        ///   /operator/ticket?code=&amp;count=&amp;days=          テキスト化権の登録コードを登録
        ///   /operator/commit?fileID=&amp;rotation=  本文 1=氏名&amp;3=会社名...  テキスト化を完了
        ///   /operator/reject?fileID=&amp;reason=             却下
        ///   /operator/contacts                           受け取った Google 連絡先
        /// </summary>
        private HttpResponse Operate(HttpRequest request)
        {
            Dictionary<string, string> q = request.Query;
            bool done = true;
            switch (request.Path)
            {
                case "/operator/account":
                    Diesel.RegisterAccount(q["mail"], q["password"]);
                    break;
                case "/operator/ticket":
                    Diesel.RegisterTicket(q["code"], int.Parse(q["count"]), int.Parse(q["days"]));
                    break;
                case "/operator/commit":
                    Dictionary<int, string> text = new Dictionary<int, string>();
                    foreach (KeyValuePair<string, string> field in HttpRequest.ParseForm(request.BodyText))
                    {
                        text[int.Parse(field.Key)] = field.Value;
                    }
                    string rotation;
                    q.TryGetValue("rotation", out rotation);
                    done = Diesel.Commit(q["fileID"], text, rotation);
                    break;
                case "/operator/reject":
                    done = Diesel.Reject(q["fileID"], int.Parse(q["reason"]));
                    break;
                case "/operator/contacts":
                    return HttpResponse.Text(200, "text/plain; charset=utf-8", string.Join("\n", Google.Contacts) + "\n");
                default:
                    return HttpResponse.Text(404, "text/plain", "not found");
            }
            return done ? HttpResponse.Text(200, "text/plain", "ok\n") : HttpResponse.Text(404, "text/plain", "unknown fileID\n");
        }

        public static void Main(string[] args)
        {
            int port = 0;
            string version = null, file = null;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--update-version": version = args[i + 1]; break;
                    case "--update-file": file = args[i + 1]; break;
                }
            }
            Server program = new Server(port);
            if (version != null && file != null)
            {
                program.SetUpdate(version, Path.GetFileName(file), File.ReadAllBytes(file));
            }
            program.Start();
            Console.WriteLine("listening on http://127.0.0.1:{0}/", program.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
