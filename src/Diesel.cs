/*
 * Wraps an XML-over-HTTP service for business-card data in one shared object. Each public request
 * builds a <request command="..." version="1"> document with CreateXmlDocument and adds its own
 * child elements. It sends the document through DoPost to the URL in the application settings,
 * loads the reply text that DoPost left in _httpResponse, and hands the reply root to
 * CheckResponse before reading any field. A failure at any of these steps becomes an exception
 * that the request method catches: it stores the message in _errorMessage and returns false,
 * except GetRejectReason, which returns a default reason instead. The reply text, error text,
 * network-error flag and file ID list all live in fields of the single instance, so callers read
 * ErrorMessage, NetworkError or FileIDList after the call that set them and before starting the
 * next request.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using System.Xml;

namespace BizCardSecretary
{
    public class Diesel
    {
        /// <summary>
        /// Created once, when the class is first used. The constructor is private, so Instance is
        /// the only way to reach the object, and every caller shares the fields below.
        /// </summary>
        private static Diesel _instance = new Diesel();
        /// <summary>
        /// Starts with an empty message, an empty list and an empty reply. _networkError is not set
        /// here and keeps the default false until DoPost runs.
        /// </summary>
        private Diesel()
        {
            _errorMessage = "";
            _fileIdList = new List<string>();
            _httpResponse = "";
            _cancelFlag = false;
        }

        /// <summary>
        /// Status names sent as the statusFilter text of GetFileIDList. These are static fields
        /// rather than constants, so code can reassign them at run time and they cannot be used as
        /// switch case labels.
        /// </summary>
        public struct StatusFilter
        {
            public static string DATAFILESTATUS_STRING_ALL = "";
            public static string DATAFILESTATUS_STRING_ACCEPTED = "accepted";
            public static string DATAFILESTATUS_STRING_OCRING = "ocring";
            public static string DATAFILESTATUS_STRING_COMMITTED = "committed";
            public static string DATAFILESTATUS_STRING_REJECTED = "rejected";
        
        }

        /// <summary>
        /// Language codes held as string constants, so unlike the StatusFilter values they can
        /// serve as case labels.
        /// </summary>
        public class Languages
        {
            public const string JAPANESE = "ja"; /* 日本語 */
            public const string ENGLISH = "en"; /* 英語 */
        }
        /// <summary>
        /// Values of the result attribute on a reply root. CheckResponse casts any nonzero integer
        /// result to this type and GetErrorString turns it into text; numbers not listed here fall
        /// to GetErrorString's default branch.
        /// </summary>
        public enum ErrorCodes
        {
            RESULT_SUCCESS = 0,
            RESULT_ACCOUNT_ALREADY_EXISTS = 101,
            RESULT_ACCOUNT_NOT_READY = 102,
            RESULT_INVALID_TICKETCODE = 111,
            RESULT_TICKETCODE_ALREADY_USED = 112,
            RESULT_FILEID_ALREADY_USED = 121,
            RESULT_FILEID_NOT_FOUND = 122,
            RESULT_NO_TICKET_REMAINED = 131,
            RESULT_DATE_EXPIRED = 132,
        }

        /// <summary>
        /// Values GetRejectReason produces by casting the reply's statusCode. The cast accepts any
        /// integer, so a code outside 110 to 118 becomes an unnamed enum value rather than an
        /// error. 110 is also what that method returns when it learns nothing.
        /// </summary>
        public enum RejectedReasons
        {
            DATAFILESTATUS_REJECTED_UNKNOWN = 110,
            DATAFILESTATUS_REJECTED_TOO_LIGHT = 111,
            DATAFILESTATUS_REJECTED_DIRTY = 112,
            DATAFILESTATUS_REJECTED_LOSS = 113,
            DATAFILESTATUS_REJECTED_HAS_GAP = 114,
            DATAFILESTATUS_REJECTED_ALL_BLACK = 115,
            DATAFILESTATUS_REJECTED_ALL_WHITE = 116,
            DATAFILESTATUS_REJECTED_NOT_NAME_CARD = 117,
            DATAFILESTATUS_REJECTED_UNSUPPORTED_LANG = 118,
        }
        /// <summary>
        /// Command names that CreateXmlDocument writes into the command attribute of each request
        /// root. Both GetFileData overloads and GetRejectReason send GETFILEDATA.
        /// </summary>
        private struct Requests
        {
            public const string ACTIVATION = "Activation";
            public const string CHECKACCOUNT = "CheckAccount";
            public const string ADDTICKET = "AddTicket";
            public const string CHECKCLIENT = "CheckClient";
            public const string GETFILEIDLIST = "GetFileIDList";
            public const string UPLOAD = "Upload";
            public const string GETFILEDATA = "GetFileData";
            public const string DELETE = "Delete";
            public const string REUPLOAD = "ReUpload";
        }

        /// <summary>
        /// Text of the last failure. Each public request clears it first; DoPost or CheckResponse
        /// set it, and the request method then rethrows it as an exception message and copies it
        /// back in its catch.
        /// </summary>
        private string _errorMessage;
        /// <summary>
        /// Filled only by GetFileIDList and exposed directly through FileIDList.
        /// </summary>
        private List<string> _fileIdList;
        /// <summary>
        /// Raw reply body from the most recent successful DoPost. Each request parses it right
        /// after posting, so it only ever reflects the latest call.
        /// </summary>
        private string _httpResponse;
        private bool _cancelFlag;
        /// <summary>
        /// True only when the latest DoPost threw. This lets callers tell a transport failure apart
        /// from a service-reported error, since both make the request method return false.
        /// </summary>
        private bool _networkError;

        public static Diesel Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Callers may set this, but every public request resets it to empty at its start, so it
        /// describes only the latest call.
        /// </summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            set { _errorMessage = value; }
        }

        /// <summary>
        /// Returns the live list, not a copy. The next GetFileIDList clears and refills this same
        /// object, so a caller that keeps the reference sees its contents change.
        /// </summary>
        public List<string> FileIDList
        {
            get { return _fileIdList; }
        }

        public bool CancelFlag
        {
            get
            { 
                return _cancelFlag; 
            }
            set
            { 
                _cancelFlag = value; 
            }
        }

        /// <summary>
        /// Reset at the start of every DoPost, so it describes only the request made most recently.
        /// </summary>
        public bool NetworkError
        {
            get { return _networkError; }
        }

        /// <summary>
        /// アカウントチェック
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool CheckAccount(string mailAddress, string password, out int payed, out int uploaded, out DateTime expirationDate)
        {
            // The outputs get sentinel values first so that they are defined on every return path.
            // The -1 counts and the DateTimeUtl null date remain when the reply does not supply
            // them.
            _errorMessage = "";
            payed = -1;
            uploaded = -1;
            expirationDate = DateTimeUtl.CreateNullDateTime();

            try
            {
                // Builds the CheckAccount root and appends mailaddress and then password as its
                // children.
                XmlDocument requestDoc = CreateXmlDocument(Requests.CHECKACCOUNT);
                XmlElement rootElement = requestDoc.DocumentElement;
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                rootElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                rootElement.AppendChild(passwordElement);

                // On failure DoPost has already stored a message in _errorMessage. Throwing it
                // sends control to the single catch below, which copies the same text back.
                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                // Clearing the resolver stops LoadXml from fetching external DTDs or entities
                // named in the reply. Malformed reply text still throws XmlException, and that
                // parser message ends up in ErrorMessage.
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement1 = responseDoc.DocumentElement;
                // CheckResponse rejects any reply whose root lacks result="0", and it has already
                // written the reason to _errorMessage.
                if (!CheckResponse(rootElement1))
                {
                    throw new Exception(_errorMessage);
                }

                long time;
                // Child names other than the three below are ignored, and a repeated name
                // overwrites the earlier value.
                foreach (XmlElement childElement in rootElement1.ChildNodes)
                {
                    switch (childElement.Name)
                    {
                        case "payed":
                            // TryParse writes 0 into the out parameter when parsing fails. A payed
                            // element that is present but not numeric therefore turns the -1
                            // default into 0, while a missing element leaves -1. The same holds
                            // for uploaded.
                            int.TryParse(childElement.InnerText, out payed);
                            break;
                        case "uploaded":
                            int.TryParse(childElement.InnerText, out uploaded);
                            break;
                        case "validUntil":
                            // "Java'/'C'のcurrentTimeMillisのミリ秒を1000で''除算した表現"
                            if (long.TryParse(childElement.InnerText, out time))
                            {
                                // The parsed number minus 86,400,000 goes to
                                // GetDateTimeFromUnixTime, which divides by 1000 and counts
                                // seconds from the epoch. For example, 1,086,400,000 becomes
                                // 1,000,000,000, then 1,000,000 seconds, which is 11 days 13:46:40
                                // UTC after the epoch.
                                time -= (long)24 * 60 * 60 * 1000; //1日分だけ差し引いて、24:00に
                                expirationDate = GetDateTimeFromUnixTime(time);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Catches the rethrown DoPost and CheckResponse messages as well as XML parse
                // errors and out-of-range dates. The outputs keep whatever values they had
                // reached, and a false return means ErrorMessage holds the reason.
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// チケットコードアップロード
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="ticketCode"></param>
        /// <returns></returns>
        public bool AddTicket(string mailAddress, string password, string ticketCode, out int payed, out int uploaded, out DateTime expirationDate)
        {
            // Same flow as CheckAccount, with a ticketcode element added after mailaddress and
            // password. Here the counters default to 0, so a missing element and a non-numeric one
            // both read as 0.
            _errorMessage = "";
            payed = 0;
            uploaded = 0;
            expirationDate = DateTimeUtl.CreateNullDateTime();

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.ADDTICKET);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement ticketCodeElement = requestDoc.CreateElement("ticketcode");
                ticketCodeElement.InnerText = ticketCode;
                requestDoc.DocumentElement.AppendChild(ticketCodeElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }

                long time;
                foreach (XmlElement childElement in rootElement.ChildNodes)
                {
                    switch (childElement.Name)
                    {
                        case "payed":
                            int.TryParse(childElement.InnerText, out payed);
                            break;
                        case "uploaded":
                            int.TryParse(childElement.InnerText, out uploaded);
                            break;
                        case "validUntil":
                            if (long.TryParse(childElement.InnerText, out time))
                            {
                                // Same shift and conversion as in CheckAccount. A value below
                                // 86,400,000 goes negative and gives a time before the epoch; for
                                // example 0 becomes -86,400 seconds, one day before it.
                                time -= (long)24 * 60 * 60 * 1000; //1日分だけ差し引いて、24:00に
                                expirationDate = GetDateTimeFromUnixTime(time);
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // When the caught exception has an empty message, the text already in
                // _errorMessage stays instead of being replaced.
                if (e.Message != "")
                {
                    _errorMessage = e.Message;
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// クライアントチェック
        /// </summary>
        /// <param name="client"></param>
        /// <param name="clientVersion"></param>
        /// <returns></returns>
        public bool CheckClient(string client, string clientVersion)
        {
            // Sends client and clientversion and reports only whether the service accepted them.
            // Nothing in the reply beyond the result attribute is read.
            _errorMessage = "";

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.CHECKCLIENT);
                XmlElement clientElement = requestDoc.CreateElement("client");
                clientElement.InnerText = client;
                requestDoc.DocumentElement.AppendChild(clientElement);
                XmlElement clientVersionElement = requestDoc.CreateElement("clientversion");
                clientVersionElement.InnerText = clientVersion;
                requestDoc.DocumentElement.AppendChild(clientVersionElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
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
        /// ファイルID一覧取得
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool GetFileIDList(string mailAddress, string password, string statusFilter)
        {
            // The list is emptied before the request so that IDs from an earlier call never carry
            // over into this call's result.
            _errorMessage = "";
            _fileIdList.Clear();

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.GETFILEIDLIST);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement statusFilterElement = requestDoc.CreateElement("statusFilter");
                // The filter text goes out exactly as passed in; StatusFilter holds named values
                // for it.
                statusFilterElement.InnerText = statusFilter;
                requestDoc.DocumentElement.AppendChild(statusFilterElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;

                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }

                // Collects only fileID elements nested inside fileIDList, in document order and
                // with duplicates kept. Other top-level children, and other names inside the list,
                // are skipped.
                foreach (XmlElement childElement1 in rootElement.ChildNodes)
                {
                    switch (childElement1.Name)
                    {
                        case "fileIDList":
                            foreach (XmlElement childElement2 in childElement1.ChildNodes)
                            {
                                if (childElement2.Name == "fileID")
                                {
                                    _fileIdList.Add(childElement2.InnerText);
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // Clearing again on failure means a partly filled list is never left behind: after
                // this method, FileIDList is either the full result or empty.
                _fileIdList.Clear();
                _errorMessage = e.Message;

                return false;
            }
            return true;
        }

        /// <summary>
        /// データアップロード
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool Upload(string mailAddress, string password, string fileID, string fileName)
        {
            // Request children go out in the order mailaddress, password, fileID, fileName,
            // createTime, binaryData and then, optionally, selector.
            _errorMessage = "";

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.UPLOAD);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);
                XmlElement fileNameElement = requestDoc.CreateElement("fileName");
                // Only the last path segment is sent; for example, a path ending in cards\a.jpg
                // sends a.jpg. The full path is still used below to read the bytes.
                fileNameElement.InnerText = System.IO.Path.GetFileName(fileName);
                requestDoc.DocumentElement.AppendChild(fileNameElement);
                XmlElement createTimeElement = requestDoc.CreateElement("createTime");
                // Formats the current UTC time. T and Z are not format specifiers, so they are
                // copied literally, and the fraction is written as the fixed text .0000000, which
                // drops any sub-second part.
                createTimeElement.InnerText = DateTime.UtcNow.ToString("yyyy-MM-ddTHH:mm:ss.0000000Z");
                requestDoc.DocumentElement.AppendChild(createTimeElement);
                // The whole file is read into memory and Base64-encoded into one string, and every
                // 3 bytes become 4 characters, so a 300,000-byte file adds 400,000 characters to
                // the request. A missing or unreadable file throws here, before anything is
                // posted.
                byte[] data = File.ReadAllBytes(fileName);
                XmlElement binaryDataElement = requestDoc.CreateElement("binaryData");
                binaryDataElement.InnerText = System.Convert.ToBase64String(data);
                requestDoc.DocumentElement.AppendChild(binaryDataElement);

                // <selector>
                if (Properties.Settings.Default.Selector.Length > 0)
                {
                    XmlElement selectorElement = requestDoc.CreateElement("selector");
                    selectorElement.InnerText = Properties.Settings.Default.Selector;
                    requestDoc.DocumentElement.AppendChild(selectorElement);
                }

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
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
        /// ファイルデータ取得
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <param name="fileID"></param>
        /// <param name="blockAttribute"></param>
        /// <param name="rotation"></param>
        /// <param name="digitizedTime"></param>
        /// <returns></returns>
        public bool GetFileData(string mailAddress, string password, string fileID, TextAttribute blockAttribute, out string rotation, out DateTime digitizedTime, bool withImage, out string imageBase64)
        {
            // The outputs get defaults that survive when the reply omits their elements: empty
            // image text, rotation "0", and the epoch with unspecified kind. The epoch default
            // differs from the Utc-kind values that GetDateTimeFromUnixTime returns.
            _errorMessage = "";
            imageBase64 = "";
            digitizedTime = new DateTime(1970, 1, 1);
            rotation = "0";

            try
            {
                // The request matches the one built by the other overload and by GetRejectReason:
                // mailaddress, password and fileID, plus withImage when asked.
                XmlDocument requestDoc = CreateXmlDocument(Requests.GETFILEDATA);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);

                // withImage="1" is added only on request. The parse loop reads binaryData whether
                // or not it was asked for.
                if (withImage)
                {
                    // <withImage>
                    XmlElement withImageElement = requestDoc.CreateElement("withImage");
                    withImageElement.InnerText = "1";
                    requestDoc.DocumentElement.AppendChild(withImageElement);
                }

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }

                // Iterating XmlNode rather than XmlElement means text or comment children just
                // fall through the switch under names such as #text.
                foreach(XmlNode childElement1 in responseDoc.DocumentElement.ChildNodes)
                {
                    switch (childElement1.Name)
                    {
                        case "fileID":
                        case "status":
                        case "statusCode":
                            break;
                        case "lastModified":
                            // "Java'/'C'のcurrentTimeMillisのミリ秒を1000で''除算した表現"
                            long time;
                            if (long.TryParse(childElement1.InnerText, out time))
                            {
                                // Unlike validUntil, lastModified is converted without subtracting
                                // 86,400,000. For example, 1,500,000 becomes 1,500 seconds, which
                                // is 00:25:00 after the epoch.
                                digitizedTime = GetDateTimeFromUnixTime(time);
                            }
                            break;
                        case "textAttributeList":
                            foreach (XmlNode childElement2 in childElement1.ChildNodes)
                            {
                                // Each textAttribute is read as a type and value pair. If either
                                // child is missing, its string stays empty, and an empty or
                                // unlisted type matches no case below and is dropped.
                                if (childElement2.Name != "textAttribute")
                                {
                                    continue;
                                }

                                string sType = "";
                                string sValue = "";
                                foreach (XmlNode childElement3 in childElement2.ChildNodes)
                                {
                                    switch (childElement3.Name)
                                    {
                                        case "type":
                                            sType = childElement3.InnerText;
                                            break;
                                        case "value":
                                            sValue = childElement3.InnerText;
                                            break;
                                    }
                                }


                                // Types 1 to 16 each set one property of the caller's
                                // blockAttribute, which is changed in place and never reset. A
                                // later entry with the same type overwrites an earlier one, and
                                // properties whose type never appears keep their previous values.
                                switch (sType)
                                {
                                    case "1": // 名前
                                        blockAttribute.Name = sValue;
                                        break;
                                    case "2": // 名前読み
                                        blockAttribute.NameYomi = sValue;
                                        break;
                                    case "3": // 会社名
                                        blockAttribute.Company = sValue;
                                        break;
                                    case "4": // 会社名読み
                                        blockAttribute.CompanyYomi = sValue;
                                        break;
                                    case "5": // 部署
                                        blockAttribute.Department = sValue;
                                        break;
                                    case "6": // 役職
                                        blockAttribute.Title = sValue;
                                        break;
                                    case "7": // 郵便番号
                                        blockAttribute.PostCode = sValue;
                                        break;
                                    case "8": // 住所
                                        blockAttribute.Address = sValue;
                                        break;
                                    case "9": // 部屋番号ビル名
                                        blockAttribute.AddressBuilding = sValue;
                                        break;
                                    case "10": // 電話番号
                                        blockAttribute.Phone = sValue;
                                        break;
                                    case "11": // FAX
                                        blockAttribute.Fax = sValue;
                                        break;
                                    case "12": // 携帯
                                        blockAttribute.Mobile = sValue;
                                        break;
                                    case "13": // メール
                                        blockAttribute.Email = sValue;
                                        break;
                                    case "14": // URL
                                        blockAttribute.Url = sValue;
                                        break;
                                    case "15": // 備考
                                        blockAttribute.Note = sValue;
                                        break;
                                    case "16": // 言語
                                        blockAttribute.Language = sValue;
                                        break;
                                }
                            }
                            break;
                        // The image text is handed back as received, still Base64-encoded.
                        case "binaryData":
                            // Base64表現の生データ
                            imageBase64 = childElement1.InnerText;
                            break;
                        // Of the extra properties, only rotation is kept, copied as raw text;
                        // committedTime and acceptedTime are passed over.
                        case "extraProperties":
                            foreach (XmlNode childElement2 in childElement1.ChildNodes)
                            {
                                switch (childElement2.Name)
                                {
                                    case "committedTime":
                                        break;
                                    case "acceptedTime": //secretaryでは使用しない
                                        break;
                                    case "rotation":
                                        rotation = childElement2.InnerText;
                                        break;
                                }
                            }
                            break;
                    }
                }
            }
            catch (Exception e)
            {
                // On failure, the outputs and blockAttribute keep whatever was set before the
                // exception, so a false return can come with partly filled values.
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// ファイルデータ取得
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <param name="fileID"></param>
        /// <param name="withImage"></param>
        /// <param name="dict"></param>
        /// <returns></returns>
        public bool GetFileData(string mailAddress, string password, string fileID, bool withImage, Dictionary<string, object> dict)
        {
            // Reads the same reply as the other overload, but stores it as named entries in the
            // caller's dictionary. Here rotation becomes a RotateFlipType and acceptedTime is kept
            // as UploadedTime.
            _errorMessage = "";

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.GETFILEDATA);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);

                if (withImage)
                {
                    // <withImage>
                    XmlElement withImageElement = requestDoc.CreateElement("withImage");
                    withImageElement.InnerText = "1";
                    requestDoc.DocumentElement.AppendChild(withImageElement);
                }

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }

                // The dictionary is cleared only after the reply passes CheckResponse, so a
                // network or service failure leaves the caller's previous contents untouched.
                dict.Clear();

                foreach (XmlNode childElement1 in responseDoc.DocumentElement.ChildNodes)
                {
                    switch (childElement1.Name)
                    {
                        case "fileID":
                            // Dictionary.Add throws ArgumentException on a repeated key. A reply
                            // that carries fileID, lastModified or the same attribute type twice
                            // therefore ends in the catch, with the entries added so far still in
                            // dict.
                            dict.Add("ID", childElement1.InnerText);
                            break;
                        case "status":
                        case "statusCode":
                            break;
                        case "lastModified":
                            // "Java'/'C'のcurrentTimeMillisのミリ秒を1000で''除算した表現"
                            long time;
                            // DigitizedTime is added only when lastModified parses, so callers
                            // check for the key rather than assume it is there.
                            if (long.TryParse(childElement1.InnerText, out time))
                            {
                                DateTime t = GetDateTimeFromUnixTime(time);
                                dict.Add("DigitizedTime", t);
                            }
                            break;
                        case "textAttributeList":
                            foreach (XmlNode childElement2 in childElement1.ChildNodes)
                            {
                                if (childElement2.Name != "textAttribute")
                                {
                                    continue;
                                }

                                string sType = "";
                                string sValue = "";
                                foreach (XmlNode childElement3 in childElement2.ChildNodes)
                                {
                                    switch (childElement3.Name)
                                    {
                                        case "type":
                                            sType = childElement3.InnerText;
                                            break;
                                        case "value":
                                            sValue = childElement3.InnerText;
                                            break;
                                    }
                                }


                                // Keys mirror the TextAttribute property names, except type 16,
                                // which goes in as lowercase language. Unlisted types add nothing.
                                switch (sType)
                                {
                                    case "1": // 名前
                                        dict.Add("Name", sValue);
                                        break;
                                    case "2": // 名前読み
                                        dict.Add("NameYomi", sValue);
                                        break;
                                    case "3": // 会社名
                                        dict.Add("Company", sValue);
                                        break;
                                    case "4": // 会社名読み
                                        dict.Add("CompanyYomi", sValue);
                                        break;
                                    case "5": // 部署
                                        dict.Add("Department", sValue);
                                        break;
                                    case "6": // 役職
                                        dict.Add("Title", sValue);
                                        break;
                                    case "7": // 郵便番号
                                        dict.Add("PostCode", sValue);
                                        break;
                                    case "8": // 住所
                                        dict.Add("Address", sValue);
                                        break;
                                    case "9": // 部屋番号ビル名
                                        dict.Add("AddressBuilding", sValue);
                                        break;
                                    case "10": // 電話番号
                                        dict.Add("Phone", sValue);
                                        break;
                                    case "11": // FAX
                                        dict.Add("Fax", sValue);
                                        break;
                                    case "12": // 携帯
                                        dict.Add("Mobile", sValue);
                                        break;
                                    case "13": // メール
                                        dict.Add("Email", sValue);
                                        break;
                                    case "14": // URL
                                        dict.Add("Url", sValue);
                                        break;
                                    case "15": // 備考
                                        dict.Add("Note", sValue);
                                        break;
                                    case "16": // 言語
                                        dict.Add("language", sValue);
                                        break;
                                }
                            }
                            break;
                        case "binaryData":
                            // Base64表現の画像データ
                            dict.Add("binaryData", childElement1.InnerText);
                            break;
                        case "extraProperties":
                            foreach (XmlNode childElement2 in childElement1.ChildNodes)
                            {
                                switch (childElement2.Name)
                                {
                                    case "committedTime":
                                        break;
                                    case "acceptedTime":
                                        long uploadedTime;
                                        // acceptedTime goes through the same millisecond
                                        // conversion as lastModified and is stored as UploadedTime
                                        // only when it parses.
                                        if(long.TryParse(childElement2.InnerText, out uploadedTime))
                                        {
                                            DateTime tt = GetDateTimeFromUnixTime(uploadedTime);
                                            dict.Add("UploadedTime", tt);
                                        }
                                        break;
                                    case "rotation":
                                        var rotation = System.Drawing.RotateFlipType.RotateNoneFlipNone;
                                        // Only the exact strings 0, 90, 180 and 270 map to
                                        // rotations. Anything else, such as -90 or 90.0, keeps the
                                        // RotateNoneFlipNone default, and the Rotation entry is
                                        // added either way.
                                        switch(childElement2.InnerText)
                                        {
                                            case "0":
                                                rotation = System.Drawing.RotateFlipType.RotateNoneFlipNone;
                                                break;
                                            case "90":
                                                rotation = System.Drawing.RotateFlipType.Rotate90FlipNone;
                                                break;
                                            case "180":
                                                rotation = System.Drawing.RotateFlipType.Rotate180FlipNone;
                                                break;
                                            case "270":
                                                rotation = System.Drawing.RotateFlipType.Rotate270FlipNone;
                                                break;
                                        }
                                        dict.Add("Rotation", rotation);
                                        break;
                                }
                            }
                            break;
                    }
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
        /// OCR処理が特定のエラー理由でリジェクトされたかを調べる
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public RejectedReasons GetRejectReason(string mailAddress, string password, string fileID)
        {
            // Sends the GetFileData command without withImage and reads only statusCode. Any
            // failure returns 110 (DATAFILESTATUS_REJECTED_UNKNOWN), so callers tell a failed call
            // from an unknown reason by checking ErrorMessage.
            _errorMessage = "";
            RejectedReasons ret = RejectedReasons.DATAFILESTATUS_REJECTED_UNKNOWN;

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.GETFILEDATA);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }

                // break inside the switch leaves only the switch, not the loop. loopEnd is
                // therefore checked at the top of the next iteration, which stops the scan after
                // the first statusCode.
                bool loopEnd = false;
                foreach (XmlNode childElement1 in responseDoc.DocumentElement.ChildNodes)
                {
                    if (loopEnd)
                        break;
                    switch (childElement1.Name)
                    {
                        case "fileID":
                        case "status":
                            continue;
                        case "statusCode":
                            loopEnd = true;
                            int i;
                            // For example, statusCode 113 casts to DATAFILESTATUS_REJECTED_LOSS,
                            // while a non-numeric value keeps 110.
                            if (int.TryParse(childElement1.InnerText, out i))
                            {
                                ret = (RejectedReasons)i;
                            }
                            break;
                        case "lastModified":
                        case "textAttributeList":
                        case "binaryData":
                        case "extraProperties":
                            continue;
                    }
                }
            }
            catch (Exception e)
            {
                // Nothing is returned early here: the message is recorded, and ret still holds 110
                // because statusCode was not reached.
                _errorMessage = e.Message;
            }
            return ret;
        }

        /// <summary>
        /// データ削除
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <param name="fileID"></param>
        /// <returns></returns>
        public bool Delete(string mailAddress, string password, string fileID)
        {
            // Sends mailaddress, password and fileID and treats a zero result as success. The rest
            // of the reply is not read.
            _errorMessage = "";

            try
            {
                XmlDocument requestDoc = CreateXmlDocument(Requests.DELETE);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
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
        /// データ再アップロード
        /// </summary>
        /// <param name="mailAddress"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public bool ReUpload(string mailAddress, string password, string fileID, string fileName, TextAttribute textAttribute)
        {
            _errorMessage = "";

            try
            {
                // Resends a file under an existing fileID, together with text fields each flagged
                // by its matching NeedRework property. Order: mailaddress, password, fileID,
                // fileName, textAttributeList, binaryData.
                XmlDocument requestDoc = CreateXmlDocument(Requests.REUPLOAD);
                XmlElement mailAddressElement = requestDoc.CreateElement("mailaddress");
                mailAddressElement.InnerText = mailAddress;
                requestDoc.DocumentElement.AppendChild(mailAddressElement);
                XmlElement passwordElement = requestDoc.CreateElement("password");
                passwordElement.InnerText = password;
                requestDoc.DocumentElement.AppendChild(passwordElement);
                XmlElement fileIdElement = requestDoc.CreateElement("fileID");
                fileIdElement.InnerText = fileID;
                requestDoc.DocumentElement.AppendChild(fileIdElement);
                XmlElement fileNameElement = requestDoc.CreateElement("fileName");
                fileNameElement.InnerText = System.IO.Path.GetFileName(fileName);
                requestDoc.DocumentElement.AppendChild(fileNameElement);
                XmlElement textAttributeListElement = requestDoc.CreateElement("textAttributeList");
                // Builds exactly 14 textAttribute elements for types 1 to 14, so the Note (15) and
                // Language (16) values that GetFileData reads are not sent. Each element carries
                // error="1" only when its rework flag is true.
                for (int i = 1; i <= 14; i++)
                {
                    XmlElement textAttributeElement = requestDoc.CreateElement("textAttribute");
                    XmlElement typeElement = requestDoc.CreateElement("type");
                    XmlElement valueElement = requestDoc.CreateElement("value");
                    // The switch only fills in type, value and the optional attribute. Appending
                    // happens after it, so every pass of the loop produces one element.
                    switch (i)
                    {
                        case 1: // 名前
                            if (textAttribute.NeedReworkName)
                            {
                                XmlAttribute errorAttribute1 = requestDoc.CreateAttribute("error");
                                errorAttribute1.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute1);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Name;
                            break;
                        case 2: // 名前読み
                            if (textAttribute.NeedReworkSound)
                            {
                                XmlAttribute errorAttribute2 = requestDoc.CreateAttribute("error");
                                errorAttribute2.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute2);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.NameYomi;
                            break;
                        case 3: // 会社名
                            if (textAttribute.NeedReworkCompanyName)
                            {
                                XmlAttribute errorAttribute3 = requestDoc.CreateAttribute("error");
                                errorAttribute3.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute3);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Company;
                            break;
                        case 4: // 会社名読み
                            if (textAttribute.NeedReworkCompanySound)
                            {
                                XmlAttribute errorAttribute4 = requestDoc.CreateAttribute("error");
                                errorAttribute4.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute4);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.CompanyYomi;
                            break;
                        case 5: // 部署
                            if (textAttribute.NeedReworkDepartment)
                            {
                                XmlAttribute errorAttribute5 = requestDoc.CreateAttribute("error");
                                errorAttribute5.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute5);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Department;
                            break;
                        case 6: // 役職
                            if (textAttribute.NeedReworkTitle)
                            {
                                XmlAttribute errorAttribute6 = requestDoc.CreateAttribute("error");
                                errorAttribute6.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute6);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Title;
                            break;
                        case 7: // 郵便番号
                            if (textAttribute.NeedReworkPostCode)
                            {
                                XmlAttribute errorAttribute7 = requestDoc.CreateAttribute("error");
                                errorAttribute7.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute7);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.PostCode;
                            break;
                        case 8: // 住所
                            if (textAttribute.NeedReworkAddress)
                            {
                                XmlAttribute errorAttribute8 = requestDoc.CreateAttribute("error");
                                errorAttribute8.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute8);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Address;
                            break;
                        case 9: // 部屋番号ビル名
                            if (textAttribute.NeedReworkBuilding)
                            {
                                XmlAttribute errorAttribute9 = requestDoc.CreateAttribute("error");
                                errorAttribute9.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute9);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.AddressBuilding;
                            break;
                        case 10: // 電話番号
                            if (textAttribute.NeedReworkPhone)
                            {
                                XmlAttribute errorAttribute10 = requestDoc.CreateAttribute("error");
                                errorAttribute10.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute10);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Phone;
                            break;
                        case 11: // FAX
                            if (textAttribute.NeedReworkFax)
                            {
                                XmlAttribute errorAttribute11 = requestDoc.CreateAttribute("error");
                                errorAttribute11.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute11);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Fax;
                            break;
                        case 12: // 携帯
                            if (textAttribute.NeedReworkMobile)
                            {
                                XmlAttribute errorAttribute12 = requestDoc.CreateAttribute("error");
                                errorAttribute12.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute12);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Mobile;
                            break;
                        case 13: // メール
                            if (textAttribute.NeedReworkMailAddress)
                            {
                                XmlAttribute errorAttribute13 = requestDoc.CreateAttribute("error");
                                errorAttribute13.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute13);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Email;
                            break;
                        case 14: // URL
                            if (textAttribute.NeedReworkUrl)
                            {
                                XmlAttribute errorAttribute14 = requestDoc.CreateAttribute("error");
                                errorAttribute14.Value = "1";
                                textAttributeElement.Attributes.Append(errorAttribute14);
                            }
                            typeElement.InnerText = i.ToString();
                            valueElement.InnerText = textAttribute.Url;
                            break;
                    }
                    // Type comes before value inside each textAttribute, and elements are appended
                    // in loop order, so the list reads type 1 through 14.
                    textAttributeElement.AppendChild(typeElement);
                    textAttributeElement.AppendChild(valueElement);
                    textAttributeListElement.AppendChild(textAttributeElement);
                }
                requestDoc.DocumentElement.AppendChild(textAttributeListElement);
                // The binary data follows the attribute list. The full path is read here, while
                // only the file name was sent above.
                byte[] data = File.ReadAllBytes(fileName);
                XmlElement binaryDataElement = requestDoc.CreateElement("binaryData");
                binaryDataElement.InnerText = System.Convert.ToBase64String(data);
                requestDoc.DocumentElement.AppendChild(binaryDataElement);

                if (!DoPost(Properties.Settings.Default.DieselUrl, requestDoc.OuterXml))
                {
                    throw new Exception(_errorMessage);
                }

                XmlDocument responseDoc = new XmlDocument();
                responseDoc.XmlResolver = null;
                responseDoc.LoadXml(_httpResponse);
                XmlElement rootElement = responseDoc.DocumentElement;
                if (!CheckResponse(rootElement))
                {
                    throw new Exception(_errorMessage);
                }
            }
            catch (Exception e)
            {
                // As in AddTicket, an exception with an empty message keeps the text recorded
                // earlier.
                if (e.Message != "")
                {
                    _errorMessage = e.Message;
                }
                return false;
            }
            return true;

        }

        /// <summary>
        /// ディーゼルエラーコードを文字列に変換する
        /// </summary>
        /// <param name="errorCode"></param>
        /// <returns></returns>
        public string GetErrorString(ErrorCodes errorCode)
        {
            // Maps each listed code to a localized resource string; RESULT_SUCCESS yields an empty
            // string.
            string s = "";
            switch (errorCode)
            {
                case ErrorCodes.RESULT_SUCCESS:
                    break;
                case ErrorCodes.RESULT_ACCOUNT_ALREADY_EXISTS:
                    s = Resource.ERR_DIESEL_ACCOUNTALREADYEXISTS;
                    break;
                case ErrorCodes.RESULT_ACCOUNT_NOT_READY:
                    // This code uses the resource named for a missing account.
                    s = Resource.ERR_DIESEL_ACCOUNTNOTFOUND;
                    break;
                case ErrorCodes.RESULT_INVALID_TICKETCODE:
                    s = Resource.ERR_DIESEL_INVALIDTICKETCODE;
                    break;
                case ErrorCodes.RESULT_TICKETCODE_ALREADY_USED:
                    s = Resource.ERR_DIESEL_TICKETCODEALREADYUSED;
                    break;
                case ErrorCodes.RESULT_FILEID_ALREADY_USED:
                    s = Resource.ERR_DIESEL_FILEIDALREADYEXISTS;
                    break;
                case ErrorCodes.RESULT_FILEID_NOT_FOUND:
                    s = Resource.ERR_DIESEL_FILEIDNOTFOUND;
                    break;
                case ErrorCodes.RESULT_NO_TICKET_REMAINED:
                    s = Resource.ERR_DIESEL_NOTICKET;
                    break;
                case ErrorCodes.RESULT_DATE_EXPIRED:
                    s = Resource.ERR_DIESEL_TICKETCODEEXPIRED;
                    break;
                default:
                    // Any other value, including a reply number that is not in ErrorCodes, is
                    // passed as the format argument. An undefined enum value formats as its
                    // number, so 999 prints as 999.
                    s = string.Format(Resource.ERR_DIESEL_UNKNOWN, errorCode);
                    break;
            }
            return s;
        }

        //------------------------
        // Private function
        //------------------------

        // 要求XMLドキュメントひな形作成
        private XmlDocument CreateXmlDocument(string command)
        {
            // Every request starts from this root, and callers append their children to
            // DocumentElement. The document's OuterXml then begins with the UTF-8 declaration
            // loaded here.
            XmlDocument document = new XmlDocument();
            document.LoadXml("<?xml version=\"1.0\" encoding=\"UTF-8\"?><request />");
            XmlAttribute attribute = document.CreateAttribute("command");
            attribute.Value = command;
            // command is appended before version, so the root serializes with the attributes in
            // that order.
            document.DocumentElement.Attributes.Append(attribute);
            attribute = document.CreateAttribute("version");
            attribute.Value = "1";
            document.DocumentElement.Attributes.Append(attribute);

            return document;
        }


        // POST
        private bool DoPost(string url, string xml)
        {
            // Cleared first so that NetworkError reflects only this post.
            _networkError = false;

            WebClient client = new WebClient();
            try
            {
                // UTF-8 encodes the outgoing string, matching the charset stated in the
                // Content-Type header added next.
                client.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                client.Headers.Clear();
                client.Headers.Add("Content-Type", "text/xml; charset=utf-8");

                // A proxy is set only when enabled in the settings. A port that fails to parse
                // becomes 0, and the stored user ID and password are attached as proxy
                // credentials.
                if (Properties.Settings.Default.UseProxy == true)
                {
                    int port = 0;
                    int.TryParse(Properties.Settings.Default.ProxyPort, out port);
                    client.Proxy = new WebProxy(Properties.Settings.Default.ProxyAddress, port);
                    client.Proxy.Credentials = new NetworkCredential(Properties.Settings.Default.ProxyUserId, Properties.Settings.Default.ProxyPassword);
                }

                // UploadString sends the body with POST and blocks until the reply arrives. The
                // reply replaces _httpResponse only on success, so after a failure the field still
                // holds the previous reply, which callers do not parse because they stop on false.
                _httpResponse = client.UploadString(url, xml);
            }
            catch (Exception e)
            {
                // Any exception counts as a network error, including a WebException for an HTTP
                // error status. The message joins the resource text and the exception text with a
                // blank line between them.
                _networkError = true;
                _errorMessage = string.Format("{0}\n\n{1}", Resource.ERR_DIESEL_NETWORK, e.Message);
                return false;
            }

            return true;
        }

       

        // レスポンスチェック
        private bool CheckResponse(XmlElement root)
        {
            // Success requires a result attribute exactly equal to "0". Anything else records a
            // reason in _errorMessage and returns false.
            try
            {
                // ルートのresult属性が無い場合も、レスポンスエラー
                if (root.Attributes["result"] == null)
                {
                    throw new Exception(Resource.ERR_DIESEL_RESPONSE);
                }
                // <3つのエラー以外のエラー（正しいフォーマットの応答ではない等）
                if(root.Attributes["result"].Value != "0")
                {
                    // A numeric result becomes the GetErrorString text; for example, 131 gives the
                    // no-ticket message. A value such as 00 differs from "0" as text but parses to
                    // 0, so the message is GetErrorString's empty success text and the check still
                    // fails.
                    int result = 0;
                    if(int.TryParse(root.Attributes["result"].Value, out result))
                    {
                        throw new Exception(GetErrorString((ErrorCodes)result));
                    }
                    // Non-numeric result values get the generic response error.
                    throw new Exception(Resource.ERR_DIESEL_RESPONSE);
                }

            }
            catch (Exception e)
            {
                _errorMessage = e.Message;
                return false;
            }
            return true;
        }

        private DateTime GetDateTimeFromUnixTime(long unixTimeMS)
        {
            // The input is divided by 1000 with integer division, which drops the remainder toward
            // zero, so 1,999 gives 1 second and -1,999 gives -1. The Utc-kind result is not
            // converted to local time. A value outside DateTime's range makes AddSeconds throw
            // ArgumentOutOfRangeException, which the calling method's catch turns into a false
            // return.
            DateTime dt = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            return dt.AddSeconds((double)(unixTimeMS / 1000));
        }

    }
}
