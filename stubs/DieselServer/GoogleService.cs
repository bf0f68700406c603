// 代替: Google の OAuth（認可ページとトークン発行）と連絡先・グループのフィード（GmailExporter.cs が呼ぶもの）。
// サインインの代わり: 認可ページが渡したコードだけがリフレッシュトークンになり、発行したリフレッシュトークン
// だけがアクセストークンになる。それ以外は拒否する。受け取ったグループと連絡先は保持し、読み返せる。
using System;
using System.Collections.Generic;
using System.Xml;

namespace DieselServer
{
    public class GoogleService
    {
        private const string ATOM = "http://www.w3.org/2005/Atom";

        private object _lock = new object();
        private HashSet<string> _codes = new HashSet<string>();
        private HashSet<string> _refreshTokens = new HashSet<string>();
        private HashSet<string> _accessTokens = new HashSet<string>();
        private Dictionary<string, string> _groups = new Dictionary<string, string>();
        private List<string> _contacts = new List<string>();

        /// <summary>作成されたグループ（id → 名前）</summary>
        public Dictionary<string, string> Groups
        {
            get { lock (_lock) { return new Dictionary<string, string>(_groups); } }
        }

        /// <summary>受け取った連絡先（Atom の entry）</summary>
        public List<string> Contacts
        {
            get { lock (_lock) { return new List<string>(_contacts); } }
        }

        /// <summary>認可ページ: ユーザーが許可したものとして、コードを 1 つ発行して表示する</summary>
        public HttpResponse Authorize(HttpRequest request)
        {
            string code = "code-" + Guid.NewGuid().ToString("N");
            lock (_lock)
            {
                _codes.Add(code);
            }
            return HttpResponse.Text(200, "text/html; charset=utf-8",
                "<html><body><p>アクセスを許可しました。このコードをアプリケーションに入力してください。</p><p><b>" + code + "</b></p></body></html>");
        }

        public HttpResponse Token(HttpRequest request)
        {
            // Google's token endpoint rejects requests without a valid client_id and
            // client_secret. This stub ignores them and checks only grant_type together with the
            // code or refresh token.
            Dictionary<string, string> form = HttpRequest.ParseForm(request.BodyText);
            string grant, value;
            form.TryGetValue("grant_type", out grant);
            lock (_lock)
            {
                if (grant == "authorization_code" && form.TryGetValue("code", out value) && _codes.Remove(value))
                {
                    string refresh = "refresh-" + Guid.NewGuid().ToString("N");
                    _refreshTokens.Add(refresh);
                    return Json("{\"access_token\":\"" + NewAccessToken() + "\",\"refresh_token\":\"" + refresh + "\",\"expires_in\":3600,\"token_type\":\"Bearer\"}");
                }
                if (grant == "refresh_token" && form.TryGetValue("refresh_token", out value) && _refreshTokens.Contains(value))
                {
                    return Json("{\"access_token\":\"" + NewAccessToken() + "\",\"expires_in\":3600,\"token_type\":\"Bearer\"}");
                }
            }
            return HttpResponse.Text(400, "application/json", "{\"error\":\"invalid_grant\"}");
        }

        private string NewAccessToken()
        {
            string token = "access-" + Guid.NewGuid().ToString("N");
            // Access tokens here never expire, even though expires_in of 3600 is sent to the
            // client. Google's access tokens expire after that time.
            _accessTokens.Add(token);
            return token;
        }

        private static HttpResponse Json(string json)
        {
            return HttpResponse.Text(200, "application/json", json);
        }

        private bool Authorized(HttpRequest request)
        {
            string token;
            if (!request.Query.TryGetValue("access_token", out token))
            {
                token = request.Header("Authorization").Replace("Bearer ", "");
            }
            lock (_lock)
            {
                return _accessTokens.Contains(token);
            }
        }

        /// <summary>グループ一覧（GET）とグループ作成（POST）</summary>
        public HttpResponse HandleGroups(HttpRequest request)
        {
            if (!Authorized(request))
            {
                return HttpResponse.Text(401, "text/plain", "Unauthorized");
            }
            lock (_lock)
            {
                if (request.Method == "POST")
                {
                    string title = ReadEntry(request.BodyText)["title"];
                    string id = "http://www.google.com/m8/feeds/groups/default/base/" + (_groups.Count + 1);
                    _groups[id] = title;
                    // A created group gets status 200 here, whereas Google answers a successful
                    // insert with 201 Created.
                    return Atom("<entry xmlns='" + ATOM + "'><id>" + id + "</id><title>" + Escape(title) + "</title></entry>");
                }
                string feed = "<feed xmlns='" + ATOM + "'>";
                foreach (KeyValuePair<string, string> group in _groups)
                {
                    feed += "<entry><id>" + group.Key + "</id><title>" + Escape(group.Value) + "</title></entry>";
                }
                return Atom(feed + "</feed>");
            }
        }

        /// <summary>連絡先の作成（POST）</summary>
        public HttpResponse HandleContacts(HttpRequest request)
        {
            if (!Authorized(request))
            {
                return HttpResponse.Text(401, "text/plain", "Unauthorized");
            }
            ReadEntry(request.BodyText);
            lock (_lock)
            {
                _contacts.Add(request.BodyText);
            }
            HttpResponse response = Atom(request.BodyText);
            response.Status = 201;
            return response;
        }

        /// <summary>Atom の entry の子要素（名前 → 文字列）。entry でなければ例外</summary>
        private static Dictionary<string, string> ReadEntry(string xml)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.LoadXml(xml);
            if (doc.DocumentElement.LocalName != "entry")
            {
                throw new XmlException("not an entry");
            }
            Dictionary<string, string> children = new Dictionary<string, string>();
            foreach (XmlNode child in doc.DocumentElement.ChildNodes)
            {
                children[child.LocalName] = child.InnerText;
            }
            return children;
        }

        private static string Escape(string text)
        {
            return System.Security.SecurityElement.Escape(text);
        }

        private static HttpResponse Atom(string xml)
        {
            return HttpResponse.Text(200, "application/atom+xml; charset=UTF-8", xml);
        }
    }
}
