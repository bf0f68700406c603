// 代替サーバの土台: 127.0.0.1 だけで待ち受ける小さな HTTP/1.1 サーバ。
// 直接の要求（GET /path）とプロキシ形式の要求（GET http://host/path）のどちらもパスで振り分ける。
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DieselServer
{
    public class HttpRequest
    {
        public string Method;
        public string Host;
        public string Path;
        public Dictionary<string, string> Query = new Dictionary<string, string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public string BodyText
        {
            get { return Encoding.UTF8.GetString(Body); }
        }

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>application/x-www-form-urlencoded と同じ形の文字列を解く</summary>
        public static Dictionary<string, string> ParseForm(string text)
        {
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in text.Split('&'))
            {
                if (pair == "")
                {
                    continue;
                }
                int eq = pair.IndexOf('=');
                string key = eq < 0 ? pair : pair.Substring(0, eq);
                string value = eq < 0 ? "" : pair.Substring(eq + 1);
                form[Uri.UnescapeDataString(key.Replace('+', ' '))] = Uri.UnescapeDataString(value.Replace('+', ' '));
            }
            return form;
        }
    }

    public class HttpResponse
    {
        public int Status = 200;
        public string ContentType = "text/plain; charset=utf-8";
        public byte[] Body = new byte[0];

        public static HttpResponse Text(int status, string contentType, string text)
        {
            HttpResponse response = new HttpResponse();
            response.Status = status;
            response.ContentType = contentType;
            response.Body = Encoding.UTF8.GetBytes(text);
            return response;
        }
    }

    public class HttpServer
    {
        private TcpListener _listener;
        private Func<HttpRequest, HttpResponse> _handler;

        public HttpServer(int port, Func<HttpRequest, HttpResponse> handler)
        {
            _handler = handler;
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public int Port
        {
            get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            _listener.Start();
            Thread thread = new Thread(AcceptLoop);
            thread.IsBackground = true;
            thread.Start();
        }

        public void Stop()
        {
            _listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = _listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Serve(client));
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    HttpRequest request = Read(stream);
                    HttpResponse response = request == null ? HttpResponse.Text(400, "text/plain", "bad request") : _handler(request);
                    // Every response closes the connection and uses a reason phrase of just OK or
                    // Error. A full HTTP/1.1 server sends the phrase for each status and keeps
                    // connections open by default.
                    string head = string.Format("HTTP/1.1 {0} {1}\r\nContent-Type: {2}\r\nContent-Length: {3}\r\nConnection: close\r\n\r\n",
                        response.Status, response.Status < 400 ? "OK" : "Error", response.ContentType, response.Body.Length);
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(response.Body, 0, response.Body.Length);
                }
                catch (IOException)
                {
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n')
            {
                if (c != '\r')
                {
                    line.Append((char)c);
                }
            }
            return c < 0 && line.Length == 0 ? null : line.ToString();
        }

        private static HttpRequest Read(NetworkStream stream)
        {
            string first = ReadLine(stream);
            string[] parts = first == null ? new string[0] : first.Split(' ');
            if (parts.Length < 3)
            {
                return null;
            }
            HttpRequest request = new HttpRequest();
            request.Method = parts[0];
            string line;
            while (!string.IsNullOrEmpty(line = ReadLine(stream)))
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    // A repeated header keeps only its last value, whereas HTTP treats repeated
                    // fields as one comma-separated list.
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }
            request.Host = request.Header("Host");

            // プロキシ形式ならスキームとホストを外してパスだけにする
            string target = parts[1];
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
            {
                int slash = target.IndexOf('/', 7);
                target = slash < 0 ? "/" : target.Substring(slash);
            }
            int question = target.IndexOf('?');
            request.Path = question < 0 ? target : target.Substring(0, question);
            if (question >= 0)
            {
                request.Query = HttpRequest.ParseForm(target.Substring(question + 1));
            }

            if (request.Header("Expect").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] proceed = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(proceed, 0, proceed.Length);
            }
            int length;
            // Only bodies with a Content-Length are read. A body sent with Transfer-Encoding:
            // chunked, which HTTP/1.1 servers must accept, is left empty here.
            if (int.TryParse(request.Header("Content-Length"), out length) && length > 0)
            {
                request.Body = new byte[length];
                int read = 0;
                while (read < length)
                {
                    int n = stream.Read(request.Body, read, length - read);
                    if (n <= 0)
                    {
                        return null;
                    }
                    read += n;
                }
            }
            return request;
        }
    }
}
