/*
 * Exports business card rows as contacts to Google Contacts over its Atom-based feed API.
 * OpenStream must succeed first. CheckToken trades the stored OAuth refresh token for an access
 * token, and CreateDieselFolder then finds or creates the contact group named in the settings and
 * keeps its id. ExportOneLine builds one Atom contact entry per DataRow, posts it using that token
 * and group, and on success reports an AddFlag command through the BackgroundWorker so the row
 * gains the GmailExported status. Errors from the web requests and XML handling are caught, and
 * the method returns false instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Net;

using System.Collections;
using System.ComponentModel;

namespace BizCardSecretary
{
    /// <summary>
    /// Google Contactsのエクスポート
    /// </summary>
    public class GmailExporter : Exporter
    {
        //// Get OAuth client_id, client_secret from https://code.google.com/apis/console
        //// Select "Create an OAuth 2.0 client ID", specify type as "Installed Application", and "Other"
        public const string CLIENT_ID = "YOUR_CLIENT_ID.apps.googleusercontent.com";
        /// <summary>
        /// Sent together with CLIENT_ID in the form body that CheckToken posts to the token
        /// endpoint.
        /// </summary>
        public const string CLIENT_SECRET = "YOUR_CLIENT_SECRET";

        /// <summary>
        /// エクスポートを開始して宜しいか返却する
        /// </summary>
        private bool _isOpened;
        /// <summary>
        /// Becomes true only at the end of a fully successful OpenStream; CloseStream sets it back
        /// to false.
        /// </summary>
        public bool IsOpened
        {
            get
            {
                return _isOpened;
            }
        }

        /// <summary>
        /// Authorization Token
        /// </summary>
        private string _authToken;
        /// <summary>
        /// The OAuth access token filled in by CheckToken, or empty when none is held.
        /// CreateDieselFolder passes it as a query parameter, and the group creation and contact
        /// uploads send it as a Bearer header.
        /// </summary>
        public string AuthToken
        {
            get
            {
                return _authToken;
            }
            set
            {
                _authToken = value;
            }
        }
        private string _groupId;
        /// <summary>
        /// Id of the target contact group, taken from the feed's "id" element. Empty means contacts
        /// are posted with no group membership element.
        /// </summary>
        public string GroupId
        {
            get
            {
                return _groupId;
            }
            set
            {
                _groupId = value;
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GmailExporter()
            : base()
        {
            // Sets the base-class extension tag and status flag; ExportOneLine reports the same
            // GmailExported status for each row it uploads.
            _ext = "gmail";
            _flag = BcsData.Status.GmailExported;
            _isOpened = false;
            _authToken = "";
            _groupId = "";
        }

        /// <summary>
        /// エクスポート操作で必要になる全ての操作手続き
        /// ここ↓でエクスポートを行うソフトとの通信処理（メモリ的または実際の開き方処理／ファイルオープン・接続処理等を行う
        /// </summary>
        /// <returns></returns>
        public override bool OpenStream()
        {
            // A second call after success returns at once, without a new token request or group
            // lookup.
            if (_isOpened)
            {
                return true;
            }

            // The order matters: the group lookup below needs the access token that CheckToken
            // stores in _authToken.
            if (!CheckToken())
            {
                return false;
            }

            // The group name comes from application settings; an empty name makes
            // CreateDieselFolder succeed without choosing a group.
            if (!CreateDieselFolder(BizCardSecretary.Properties.Settings.Default.GmailGroupName))
            {
                return false;
            }
            _isOpened = true;
            return true;
        }

        /// <summary>
        /// エクスポート操作で最後に行うべき処理
        /// ここ↓でエクスポートを行うソフトの終了処理（メモリ的または実際の開き方処理／ファイルオープン・接続処理等を行う
        /// </summary>
        public override void CloseStream()
        {
            // No connection is kept open, so this only clears the flag; the next OpenStream
            // requests a fresh access token.
            _isOpened = false;
            /// 現在の接続を終了する
        }

        /// <summary>
        /// Authorization Tokenの確保
        /// </summary>
		/// <returns>true if there is a available token</returns>
        public bool CheckToken()
        {
            // With no stored refresh token there is nothing to exchange, so the method fails at
            // once without a network call.
            if (Properties.Settings.Default.GoogleRefreshToken == "")
            {
                return false;
            }

            try
            {
                WebClient webclient = new WebClient();
                webclient.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                webclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                // Form-encoded body for the OAuth 2.0 refresh_token grant, which trades the
                // long-lived refresh token for a short-lived access token.
                string     httpBody = string.Format("client_id={0}&client_secret={1}&refresh_token={2}&grant_type=refresh_token", CLIENT_ID, CLIENT_SECRET, Properties.Settings.Default.GoogleRefreshToken);
                // WebClient throws a WebException for an error HTTP status, so a rejected refresh
                // token ends up in the catch below.
                string     jsonBody = webclient.UploadString(Properties.Settings.Default.GoogleOAuthUrl + "/token", httpBody);
                Hashtable  jsonhash = (Hashtable)JSON.JsonDecode(jsonBody);

                if (jsonhash == null)
                {
                    throw new Exception(Resource.ERR_GOOGLE_ACCESS_DENIED);
                }

                // Cleared before the keys are read, so the check below catches a response that has
                // no access_token.
                _authToken = "";

                // Only the "access_token" entry is used; other keys in the response, and null
                // values, are ignored.
                foreach (string key in jsonhash.Keys)
                {
                    object val = jsonhash[key];
                    if (val != null)
                    {
                        switch (key)
                        {
                            case "access_token":
                                _authToken = (string)val;
                                break;
                        }
                    }
                }

                if (_authToken == "")
                {
                    throw new Exception(Resource.ERR_GOOGLE_ACCESS_DENIED);
                }
            }
            catch (Exception)
            {
                // Any failure clears both the access token and the stored refresh token. Later
                // calls then return false at the first check until a new refresh token is put into
                // the settings.
                _authToken = "";
                Properties.Settings.Default.GoogleRefreshToken = "";
                return false;
            }
            return true;
        }

        /// <summary>
        /// ダイゼルのエクスポート用のフォルダの作成
        /// </summary>
        /// <returns></returns>
        public bool CreateDieselFolder(string exportGroupName)
        {
            // Reset first so that a group id left from an earlier run is not reused when the name
            // is empty or the lookup fails.
            _groupId = "";

            /// グループ名が指定されていない場合はすべての文書で
            if (exportGroupName == "")
            {
                return true;
            }

            try
            {
                WebClient webclient = new WebClient();
                webclient.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                webclient.Headers.Add("GData-Version: 3.0");
                // Lists the user's contact groups; the access token goes in the query string of
                // this GET request.
                string      uri          = string.Format("{0}/groups/default/full?access_token={1}", Properties.Settings.Default.GoogleFeedsUrl, _authToken);
                string      responseBody = webclient.DownloadString(uri);
                XmlDocument doc          = new XmlDocument();
                // With no resolver, parsing does not fetch any external DTDs or entities named in
                // the response.
                doc.XmlResolver = null;
                doc.LoadXml(responseBody);
                // Only the root's direct children are scanned, and LocalName is used, so the
                // namespace prefix on "entry", "id" and "title" makes no difference.
                foreach (XmlNode node in doc.DocumentElement.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element && node.LocalName == "entry")
                    {
                        string groupName = "";
                        string groupId   = "";

                        foreach (XmlNode child in node.ChildNodes)
                        {
                            switch (child.LocalName)
                            {
                                case "id":
                                    groupId = child.InnerText;
                                    break;
                                case "title":
                                    groupName = child.InnerText;
                                    break;
                                default:
                                    break;
                            }
                        }

                        // The match is exact and case-sensitive, and the first matching entry
                        // wins; for example a title of "Cards " does not match "Cards".
                        if (groupName == exportGroupName)
                        {
                            _groupId = groupId;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The lookup error goes to _errorMessage for the caller, and OpenStream fails. No
                // group is created in this case.
                _errorMessage = e.Message;
                return false;
            }

            // Reached when no existing group has the wanted title, so a new group is created under
            // that name.
            if (_groupId == "")
            {
                try
                {
                    // create group
                    XmlDocument doc = new XmlDocument();
                    // Skeleton of an Atom entry whose category marks it as a contact group. The
                    // title element is added below with the group name as plain text.
                    doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" +
                                "<atom:entry " +
                                "   xmlns:atom='http://www.w3.org/2005/Atom' " +
                                "   xmlns:gd='http://schemas.google.com/g/2005' " +
                                "   xmlns:gContact='http://schemas.google.com/contact/2008'>" +
                                "  <atom:category scheme='http://schemas.google.com/g/2005#kind' " +
                                "    term='http://schemas.google.com/contact/2008#group'/>" +
                                "</atom:entry>"
                                );

                    // Create title element
                    XmlElement titleElement = doc.CreateElement("atom", "title", "http://www.w3.org/2005/Atom");

                    // Create type attribute
                    XmlAttribute titleElementTypeAttr = doc.CreateAttribute("type");

                    // Assign the value to type attribute.
                    titleElementTypeAttr.Value = "text";

                    // Append the type attribute to title element
                    titleElement.Attributes.Append(titleElementTypeAttr);

                    // Assign the value to title element.
                    titleElement.InnerText = exportGroupName;

                    // Append the title element to the created xml document.
                    doc.DocumentElement.AppendChild(titleElement);
                
                    
                    WebClient webclient = new WebClient();
                    webclient.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                    webclient.Headers.Add("GData-Version", "3.0");
                    webclient.Headers.Add("Authorization", string.Format("Bearer {0}", _authToken));
                    webclient.Headers.Add("Content-Type", "application/atom+xml; charset=UTF-8; type=feed");
                    // Posts the new group. The response body is the created entry, which carries
                    // the server-assigned id.
                    string      responseBody = webclient.UploadString(Properties.Settings.Default.GoogleFeedsUrl + "/groups/default/full", doc.OuterXml);
                    XmlDocument responseXml  = new XmlDocument();
                    responseXml.XmlResolver = null;
                    responseXml.LoadXml(responseBody);
                    // The first direct child named exactly "id" becomes the group id. If the
                    // response has none, _groupId stays empty, the method still returns true, and
                    // contacts are exported without a group.
                    foreach (XmlNode node in responseXml.DocumentElement.ChildNodes)
                    {
                        if (node.NodeType == XmlNodeType.Element && node.Name == "id")
                        {
                            _groupId = node.InnerText;
                            break;
                        }
                    }
                }
                catch (Exception e)
                {
                    _errorMessage = e.Message;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 一行分のエクスポート処理を行う
        /// </summary>
        /// <param name="row">G-mailに出力したいデータ</param>
        /// <returns></returns>
        public override bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row)
        {
            // A row without a non-empty Name is refused before any XML is built or request sent,
            // with a message from ERR_GOOGLE_NONAME.
            if (row.IsNull("Name") || string.IsNullOrEmpty((string)row["Name"]))
            {
                _errorMessage = Resource.ERR_GOOGLE_NONAME;
                return false;
            }

            StreamWriter sw = null;
            try
            {
                XmlDocument doc = new XmlDocument();
                // Skeleton Atom entry whose category marks it as a contact. Each non-empty column
                // below appends its own element to this root.
                doc.LoadXml("<?xml version='1.0' encoding='UTF-8'?>" +
                            "<atom:entry " +
                            "   xmlns:atom='http://www.w3.org/2005/Atom' " +
                            "   xmlns:gd='http://schemas.google.com/g/2005' " +
                            "   xmlns:gContact='http://schemas.google.com/contact/2008'>" +
                            "  <atom:category scheme='http://schemas.google.com/g/2005#kind' " +
                            "    term='http://schemas.google.com/contact/2008#contact'/>" +
                            "</atom:entry>"
                            );
                // Links the contact to the group found or created by CreateDieselFolder; the href
                // is that group's id.
                if (_groupId != "")
                {
                    // Create atom:entry and append it.
                    XmlElement entryElement = doc.CreateElement("gContact:groupMembershipInfo", "http://schemas.google.com/contact/2008");
                    XmlAttribute entryAttribute = doc.CreateAttribute("href");
                    entryAttribute.Value = _groupId;
                    entryElement.Attributes.Append(entryAttribute);
                    doc.DocumentElement.AppendChild(entryElement);
                }

                if (!row.IsNull("Name") && !string.IsNullOrEmpty((string)row["Name"]))
                {
                    XmlElement name = doc.CreateElement("gd:name", "http://schemas.google.com/g/2005");
                    XmlElement fullName = doc.CreateElement("gd:fullName", "http://schemas.google.com/g/2005");
                    fullName.InnerText = (string)row["Name"];
                    name.AppendChild(fullName);
                    doc.DocumentElement.AppendChild(name);

                    // The NameYomi reading goes into a "yomi" attribute on a familyName element
                    // inside gd:name, and only when NameYomi is non-empty.
                    if (!row.IsNull("NameYomi") && !string.IsNullOrEmpty((string)row["NameYomi"]))
                    {
                        XmlElement familyName = doc.CreateElement("gd:familyName", "http://schemas.google.com/g/2005");
                        XmlAttribute yomi = doc.CreateAttribute("yomi");
                        yomi.Value = (string)row["NameYomi"];
                        familyName.Attributes.Append(yomi);
                        familyName.InnerText = (string)row["Name"];
                        name.AppendChild(familyName);
                    }
                }

                // Company, Department and Title have no matching standard element here, so each is
                // sent as a userDefinedField key/value pair with a fixed Japanese key label.
                if (!row.IsNull("Company") && !string.IsNullOrEmpty((string)row["Company"]))
                {
                    XmlElement userDefined = doc.CreateElement("gContact:userDefinedField", "http://schemas.google.com/contact/2008");
                    XmlAttribute key = doc.CreateAttribute("key");
                    key.Value = "会社名";
                    userDefined.Attributes.Append(key);
                    XmlAttribute value = doc.CreateAttribute("value");
                    value.Value = (string)row["Company"];
                    userDefined.Attributes.Append(value);
                    doc.DocumentElement.AppendChild(userDefined);
                }

                if (!row.IsNull("Department") && !string.IsNullOrEmpty((string)row["Department"]))
                {
                    XmlElement userDefined = doc.CreateElement("gContact:userDefinedField", "http://schemas.google.com/contact/2008");
                    XmlAttribute key = doc.CreateAttribute("key");
                    key.Value = "所属";
                    userDefined.Attributes.Append(key);
                    XmlAttribute value = doc.CreateAttribute("value");
                    value.Value = (string)row["Department"];
                    userDefined.Attributes.Append(value);
                    doc.DocumentElement.AppendChild(userDefined);
                }

                if (!row.IsNull("Title") && !string.IsNullOrEmpty((string)row["Title"]))
                {
                    XmlElement userDefined = doc.CreateElement("gContact:userDefinedField", "http://schemas.google.com/contact/2008");
                    XmlAttribute key = doc.CreateAttribute("key");
                    key.Value = "役職";
                    userDefined.Attributes.Append(key);
                    XmlAttribute value = doc.CreateAttribute("value");
                    value.Value = (string)row["Title"];
                    userDefined.Attributes.Append(value);
                    doc.DocumentElement.AppendChild(userDefined);
                }

                // A postal address is written when either Address or AddressBuilding is non-empty,
                // and it is tagged as a work address.
                if ((!row.IsNull("Address") && !string.IsNullOrEmpty((string)row["Address"]))
                 || (!row.IsNull("AddressBuilding") && !string.IsNullOrEmpty((string)row["AddressBuilding"])))
                {
                    XmlElement postAddress = doc.CreateElement("gd:structuredPostalAddress", "http://schemas.google.com/g/2005");
                    XmlAttribute rel = doc.CreateAttribute("rel");
                    rel.Value = "http://schemas.google.com/g/2005#work";
                    postAddress.Attributes.Append(rel);

                    // Convert.IsDBNull tests the same thing as row.IsNull here, so a null or empty
                    // PostCode adds no postcode element.
                    if (!Convert.IsDBNull(row["PostCode"]) && !string.IsNullOrEmpty((string)row["PostCode"]))
                    {
                        XmlElement pcElement = doc.CreateElement("gd:postcode", "http://schemas.google.com/g/2005");
                        pcElement.InnerText = (string)row["PostCode"];
                        postAddress.AppendChild(pcElement);
                    }

                    XmlElement street = doc.CreateElement("gd:street", "http://schemas.google.com/g/2005");
                    // Null columns become "" and the two parts are joined with no separator, e.g.
                    // Address "A" and AddressBuilding "B" give the street "AB", and a
                    // building-only row gives "B".
                    string address = (row.IsNull("Address") ? "" : (string)row["Address"]);
                    string building = (row.IsNull("AddressBuilding") ? "" : (string)row["AddressBuilding"]);
                    street.InnerText = address + building;
                    postAddress.AppendChild(street);

                    doc.DocumentElement.AppendChild(postAddress);
                }

                // The email is tagged with the home rel, unlike the phone and address, which use
                // work.
                if (!row.IsNull("Email") && !string.IsNullOrEmpty((string)row["Email"]))
                {
                    XmlElement email = doc.CreateElement("gd:email", "http://schemas.google.com/g/2005");
                    XmlAttribute rel = doc.CreateAttribute("rel");
                    rel.Value = "http://schemas.google.com/g/2005#home";
                    email.Attributes.Append(rel);
                    XmlAttribute address = doc.CreateAttribute("address");
                    address.Value = (string)row["Email"];
                    email.Attributes.Append(address);
                    doc.DocumentElement.AppendChild(email);
                }

                if (!row.IsNull("Phone") && !string.IsNullOrEmpty((string)row["Phone"]))
                {
                    // Phone uses the standard work rel, while Fax and Mobile below use a free-text
                    // label attribute instead, so those numbers show with custom labels.
                    XmlElement tel = doc.CreateElement("gd:phoneNumber", "http://schemas.google.com/g/2005");
                    XmlAttribute rel = doc.CreateAttribute("rel");
                    rel.Value = "http://schemas.google.com/g/2005#work";
                    tel.Attributes.Append(rel);
                    tel.InnerText = (string)row["Phone"];
                    doc.DocumentElement.AppendChild(tel);
                }

                if (!row.IsNull("Fax") && !string.IsNullOrEmpty((string)row["Fax"]))
                {
                    XmlElement tel = doc.CreateElement("gd:phoneNumber", "http://schemas.google.com/g/2005");
                    XmlAttribute label = doc.CreateAttribute("label");
                    label.Value = "FAX";
                    tel.Attributes.Append(label);
                    tel.InnerText = (string)row["Fax"];
                    doc.DocumentElement.AppendChild(tel);
                }

                if (!row.IsNull("Mobile") && !string.IsNullOrEmpty((string)row["Mobile"]))
                {
                    XmlElement tel = doc.CreateElement("gd:phoneNumber", "http://schemas.google.com/g/2005");
                    XmlAttribute rel = doc.CreateAttribute("label");
                    rel.Value = "携帯";
                    tel.Attributes.Append(rel);
                    tel.InnerText = (string)row["Mobile"];
                    doc.DocumentElement.AppendChild(tel);
                }

                // Posts the contact entry. An HTTP error throws, so the catch returns false and no
                // status flag is reported for this row.
                WebClient webclient = new WebClient();
                webclient.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                webclient.Headers.Add("GData-Version", "3.0");
                webclient.Headers.Add("Authorization", string.Format("Bearer {0}", _authToken));
                webclient.Headers.Add("Content-Type", "application/atom+xml; charset=UTF-8; type=feed");
                webclient.UploadString(Properties.Settings.Default.GoogleFeedsUrl + "/contacts/default/full", doc.OuterXml);

                // Runs only after a successful upload. It sends AddFlag with the row's ID and the
                // GmailExported status so the ProgressChanged handler can update the row outside
                // this worker method.
                Dictionary<string, object> r = new Dictionary<string, object>();
                r.Add("ID", row["ID"]);
                r.Add("InternalStatus", BcsData.Status.GmailExported);
                backgroundWorker.ReportProgress(BackgroundWorkerCommands.AddFlag, r);
            }
            catch (Exception e)
            {
                // The caller reads the failure text from _errorMessage; returning false here does
                // not stop the other rows by itself.
                _errorMessage = e.Message;
                return false;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }

            return true;
        }
    }
}
