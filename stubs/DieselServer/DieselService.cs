// 代替: 名刺画像のテキスト化サービス（Diesel.cs が XML を POST する相手）。
// アカウント、テキスト化権の登録コード、アップロードされた画像とその状態を本当に保持する。
// アカウントと登録コードの登録、テキスト化の完了（入力したテキストを付ける）と却下は、
// このサーバ自身の運用者向けの呼び出し（Register*, Commit, Reject）だけが行う。
using System;
using System.Collections.Generic;
using System.Xml;

namespace DieselServer
{
    public class DieselService
    {
        // Diesel.ErrorCodes と同じ値
        public const int ACCOUNT_NOT_READY = 102;
        public const int INVALID_TICKETCODE = 111;
        public const int TICKETCODE_ALREADY_USED = 112;
        public const int FILEID_ALREADY_USED = 121;
        public const int FILEID_NOT_FOUND = 122;
        public const int NO_TICKET_REMAINED = 131;
        public const int DATE_EXPIRED = 132;

        public class Account
        {
            public string Password;
            public int Payed;
            public int Uploaded;
            public DateTime ValidUntil = DateTime.UtcNow;
        }

        public class Ticket
        {
            public int Count;
            public int Days;
            public bool Used;
        }

        public class Upload
        {
            public string MailAddress;
            public string FileName;
            public byte[] Image;
            public string Status = "accepted";
            public int StatusCode;
            public DateTime AcceptedTime = DateTime.UtcNow;
            public DateTime LastModified = DateTime.UtcNow;
            public string Rotation = "0";
            public SortedDictionary<int, string> Text = new SortedDictionary<int, string>();
            public SortedSet<int> ErrorFlags = new SortedSet<int>();
        }

        private class DieselException : Exception
        {
            public int Code;
            public DieselException(int code) { Code = code; }
        }

        private object _lock = new object();
        private Dictionary<string, Account> _accounts = new Dictionary<string, Account>();
        private Dictionary<string, Ticket> _tickets = new Dictionary<string, Ticket>();
        private Dictionary<string, Upload> _uploads = new Dictionary<string, Upload>();

        //------------------------
        // 運用者向け
        //------------------------

        public void RegisterAccount(string mailAddress, string password)
        {
            lock (_lock)
            {
                Account account = new Account();
                account.Password = password;
                _accounts[mailAddress] = account;
            }
        }

        public void RegisterTicket(string ticketCode, int count, int days)
        {
            lock (_lock)
            {
                Ticket ticket = new Ticket();
                ticket.Count = count;
                ticket.Days = days;
                _tickets[ticketCode] = ticket;
            }
        }

        /// <summary>テキスト化を完了する（text は項目の種類番号と値）</summary>
        public bool Commit(string fileID, IDictionary<int, string> text, string rotation)
        {
            lock (_lock)
            {
                Upload upload;
                if (!_uploads.TryGetValue(fileID, out upload))
                {
                    return false;
                }
                upload.Status = "committed";
                upload.StatusCode = 0;
                upload.Text = new SortedDictionary<int, string>(text);
                upload.Rotation = rotation ?? "0";
                upload.LastModified = DateTime.UtcNow;
                return true;
            }
        }

        /// <summary>却下する（reason は却下理由の番号）</summary>
        public bool Reject(string fileID, int reason)
        {
            lock (_lock)
            {
                Upload upload;
                if (!_uploads.TryGetValue(fileID, out upload))
                {
                    return false;
                }
                upload.Status = "rejected";
                upload.StatusCode = reason;
                upload.LastModified = DateTime.UtcNow;
                return true;
            }
        }

        public Upload FindUpload(string fileID)
        {
            lock (_lock)
            {
                Upload upload;
                return _uploads.TryGetValue(fileID, out upload) ? upload : null;
            }
        }

        public Account FindAccount(string mailAddress)
        {
            lock (_lock)
            {
                Account account;
                return _accounts.TryGetValue(mailAddress, out account) ? account : null;
            }
        }

        //------------------------
        // Diesel.cs からの要求
        //------------------------

        public string Handle(string requestXml)
        {
            XmlDocument request = new XmlDocument();
            request.XmlResolver = null;
            XmlDocument response = new XmlDocument();
            response.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><response />");
            XmlElement root = response.DocumentElement;
            try
            {
                request.LoadXml(requestXml);
                lock (_lock)
                {
                    Dispatch(request.DocumentElement, root);
                }
                root.SetAttribute("result", "0");
            }
            catch (DieselException e)
            {
                root.RemoveAll();
                root.SetAttribute("result", e.Code.ToString());
            }
            catch (XmlException)
            {
                root.RemoveAll();
                root.SetAttribute("result", "1");
            }
            return response.OuterXml;
        }

        private static string Child(XmlElement element, string name)
        {
            XmlElement child = element[name];
            return child == null ? "" : child.InnerText;
        }

        private static XmlElement Add(XmlElement parent, string name, string text)
        {
            XmlElement element = parent.OwnerDocument.CreateElement(name);
            element.InnerText = text;
            parent.AppendChild(element);
            return element;
        }

        private static string Millis(DateTime time)
        {
            return ((long)(time - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds).ToString();
        }

        private Account Authenticate(XmlElement request)
        {
            Account account;
            if (!_accounts.TryGetValue(Child(request, "mailaddress"), out account) || account.Password != Child(request, "password"))
            {
                throw new DieselException(ACCOUNT_NOT_READY);
            }
            return account;
        }

        private Upload FindOwnUpload(XmlElement request)
        {
            Upload upload;
            if (!_uploads.TryGetValue(Child(request, "fileID"), out upload) || upload.MailAddress != Child(request, "mailaddress"))
            {
                throw new DieselException(FILEID_NOT_FOUND);
            }
            return upload;
        }

        private static void AddAccountInfo(XmlElement root, Account account)
        {
            Add(root, "payed", account.Payed.ToString());
            Add(root, "uploaded", account.Uploaded.ToString());
            Add(root, "validUntil", Millis(account.ValidUntil));
        }

        private void Dispatch(XmlElement request, XmlElement root)
        {
            string command = request.GetAttribute("command");
            if (command == "CheckClient")
            {
                return;
            }
            Account account = Authenticate(request);
            switch (command)
            {
                case "CheckAccount":
                    AddAccountInfo(root, account);
                    break;

                case "AddTicket":
                    Ticket ticket;
                    if (!_tickets.TryGetValue(Child(request, "ticketcode"), out ticket))
                    {
                        throw new DieselException(INVALID_TICKETCODE);
                    }
                    if (ticket.Used)
                    {
                        throw new DieselException(TICKETCODE_ALREADY_USED);
                    }
                    ticket.Used = true;
                    account.Payed += ticket.Count;
                    account.ValidUntil = (account.ValidUntil > DateTime.UtcNow ? account.ValidUntil : DateTime.UtcNow).AddDays(ticket.Days);
                    AddAccountInfo(root, account);
                    break;

                case "GetFileIDList":
                    string filter = Child(request, "statusFilter");
                    XmlElement list = Add(root, "fileIDList", "");
                    foreach (KeyValuePair<string, Upload> pair in _uploads)
                    {
                        if (pair.Value.MailAddress == Child(request, "mailaddress") && (filter == "" || pair.Value.Status == filter))
                        {
                            Add(list, "fileID", pair.Key);
                        }
                    }
                    break;

                case "Upload":
                    string fileID = Child(request, "fileID");
                    if (_uploads.ContainsKey(fileID))
                    {
                        throw new DieselException(FILEID_ALREADY_USED);
                    }
                    if (account.Payed - account.Uploaded <= 0)
                    {
                        throw new DieselException(NO_TICKET_REMAINED);
                    }
                    if (account.ValidUntil < DateTime.UtcNow)
                    {
                        throw new DieselException(DATE_EXPIRED);
                    }
                    Upload upload = new Upload();
                    upload.MailAddress = Child(request, "mailaddress");
                    upload.FileName = Child(request, "fileName");
                    upload.Image = Convert.FromBase64String(Child(request, "binaryData"));
                    _uploads[fileID] = upload;
                    account.Uploaded++;
                    break;

                case "GetFileData":
                    Upload data = FindOwnUpload(request);
                    Add(root, "fileID", Child(request, "fileID"));
                    Add(root, "status", data.Status);
                    Add(root, "statusCode", data.StatusCode.ToString());
                    Add(root, "lastModified", Millis(data.LastModified));
                    XmlElement attributes = Add(root, "textAttributeList", "");
                    foreach (KeyValuePair<int, string> text in data.Text)
                    {
                        XmlElement attribute = Add(attributes, "textAttribute", "");
                        Add(attribute, "type", text.Key.ToString());
                        Add(attribute, "value", text.Value);
                    }
                    if (Child(request, "withImage") == "1")
                    {
                        Add(root, "binaryData", Convert.ToBase64String(data.Image));
                    }
                    XmlElement extra = Add(root, "extraProperties", "");
                    Add(extra, "acceptedTime", Millis(data.AcceptedTime));
                    Add(extra, "rotation", data.Rotation);
                    break;

                case "Delete":
                    FindOwnUpload(request);
                    _uploads.Remove(Child(request, "fileID"));
                    break;

                case "ReUpload":
                    // やり直しの依頼: 受付済みに戻し、error="1" の項目を覚えておく
                    Upload rework = FindOwnUpload(request);
                    rework.Status = "accepted";
                    rework.StatusCode = 0;
                    rework.Image = Convert.FromBase64String(Child(request, "binaryData"));
                    rework.LastModified = DateTime.UtcNow;
                    rework.ErrorFlags.Clear();
                    foreach (XmlElement attribute in request.GetElementsByTagName("textAttribute"))
                    {
                        int type = int.Parse(Child(attribute, "type"));
                        rework.Text[type] = Child(attribute, "value");
                        if (attribute.GetAttribute("error") == "1")
                        {
                            rework.ErrorFlags.Add(type);
                        }
                    }
                    break;

                default:
                    throw new DieselException(1);
            }
        }
    }
}
