/*
 * Exports rows as a ContactXML document that is built in memory. OpenStream creates the root
 * element. Each ExportOneLine call appends one ContactXMLItem for a row, and CloseStream writes
 * the whole document to _fileName, so nothing reaches disk before then. OpenStream must run before
 * ExportOneLine, which otherwise fails with an error message. Null columns count as empty, and a
 * group whose fields are all empty is left out. After appending each item, the row's ID and the
 * XmlExported status are reported through the BackgroundWorker.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.ComponentModel;
using System.Xml;

namespace BizCardSecretary
{
    public class XmlExporter : Exporter
    {
        /// <summary>
        /// Every element is created in this namespace, which matches the root's default namespace,
        /// so the items serialize without a prefix.
        /// </summary>
        private const string XMLNS = "http://www.xmlns.org/2002/ContactXML";

        /// <summary>
        /// Null until OpenStream; CloseStream saves only when it is set.
        /// </summary>
        private XmlDocument _xml;

        public XmlExporter()
        {
            _ext = "xml";
            _flag = BcsData.Status.XmlExported;
            _filter = Resource.FILE_FILTER_XML;
            _xml = null;
        }

        public override bool OpenStream()
        {
            _xml = new XmlDocument();
            // Each call replaces any earlier document, so items from a previous export are
            // discarded.
            _xml.LoadXml(string.Format(@"<?xml version=""1.0"" encoding=""utf-8"" ?><ContactXML xmlns=""{0}"" version=""1.1"" creator=""http://www.vendor.example/windows/BizCardSecretary/1.0/"" />", XMLNS));
            // Always returns true; a failure in LoadXml surfaces as an exception instead.
            return true;
        }

        public override void CloseStream()
        {
            if (_xml != null)
            {
                // Writes the whole document at once; if OpenStream never ran, no file is written.
                _xml.Save(_fileName);
            }
        }

        public override bool ExportOneLine(BackgroundWorker backgroundWorker, DataRow row)
        {
            try
            {
                // Guards against ExportOneLine being called before OpenStream.
                if (_xml == null)
                {
                    throw new Exception("プログラムエラー");
                }

                // The item is built detached and attached only at the end, so a failure partway
                // leaves no partial item in the document.
                XmlElement XmlItem = _xml.CreateElement("ContactXMLItem", XMLNS);

                // Mapping null to empty lets one comparison cover both cases.
                String name = row.IsNull("Name") ? "" : (string)row["Name"];
                String nameYomi = row.IsNull("NameYomi") ? "" : (string)row["NameYomi"];
                if (name != "")
                {
                    XmlElement xmlPersonName = _xml.CreateElement("PersonName", XMLNS);
                    XmlElement xmlPersonNameItem = _xml.CreateElement("PersonNameItem", XMLNS);
                    // The reserved xml prefix puts this lang attribute in the XML namespace.
                    XmlAttribute xmlPersonNameLangAtt = _xml.CreateAttribute("xml:lang");
                    xmlPersonNameLangAtt.Value = "ja-JP";
                    xmlPersonNameItem.Attributes.Append(xmlPersonNameLangAtt);
                    XmlElement xmlFullName = _xml.CreateElement("FullName", XMLNS);
                    // A reading is written only as an attribute of the name, so a reading without
                    // a name is dropped.
                    if (nameYomi != "")
                    {
                        XmlAttribute xmlPronunciationAtt = _xml.CreateAttribute("pronunciation");
                        xmlPronunciationAtt.Value = (string)row["NameYomi"];
                        xmlFullName.Attributes.Append(xmlPronunciationAtt);
                    }
                    xmlFullName.InnerText = (string)row["Name"];
                    xmlPersonNameItem.AppendChild(xmlFullName);
                    xmlPersonName.AppendChild(xmlPersonNameItem);
                    XmlItem.AppendChild(xmlPersonName);
                }

                String address = row.IsNull("Address") ? "" : (string)row["Address"];
                String addressBuilding = row.IsNull("AddressBuilding") ? "" : (string)row["AddressBuilding"];
                String postCode = row.IsNull("PostCode") ? "" : (string)row["PostCode"];
                // Any one of the three fields is enough to emit the address block.
                if (address != "" || addressBuilding != "" || postCode != "")
                {
                    XmlElement xmlAddress = _xml.CreateElement("Address", XMLNS);
                    XmlElement xmlAddressItem = _xml.CreateElement("AddressItem", XMLNS);
                    XmlAttribute xmlAddressLang = _xml.CreateAttribute("xml:lang");
                    xmlAddressLang.Value = "ja-JP";
                    xmlAddressItem.Attributes.Append(xmlAddressLang);
                    XmlAttribute xmlAddressLocationType = _xml.CreateAttribute("locationType");
                    xmlAddressLocationType.Value = "Office";
                    xmlAddressItem.Attributes.Append(xmlAddressLocationType);

                    XmlElement xmlFullAddress = _xml.CreateElement("FullAddress", XMLNS);
                    // Joins the post code and the address with a space, and the address and the
                    // building without one: "P", "A" and "B" give "P AB"; with no post code the
                    // text starts with a space, as " AB".
                    xmlFullAddress.InnerText = string.Format("{0} {1}{2}", postCode, address, addressBuilding);
                    xmlAddressItem.AppendChild(xmlFullAddress);
                    if (postCode != "")
                    {
                        XmlElement xmlAddressCode = _xml.CreateElement("AddressCode", XMLNS);
                        XmlAttribute xmlAddressCodeDomain = _xml.CreateAttribute("codeDomain");
                        // The code domain is always ZIP7, whatever the post code's format.
                        xmlAddressCodeDomain.Value = "ZIP7";
                        xmlAddressCode.Attributes.Append(xmlAddressCodeDomain);
                        xmlAddressCode.InnerText = (string)row["PostCode"];
                        xmlAddressItem.AppendChild(xmlAddressCode);

                    }
                    if (address != "")
                    {
                        XmlElement xmlAddressLine = _xml.CreateElement("AddressLine", XMLNS);
                        XmlAttribute xmlAddressLineType = _xml.CreateAttribute("addressLineType");
                        // The whole address field is written as one line of type Prefecture; the
                        // building gets its own Building line.
                        xmlAddressLineType.Value = "Prefecture";
                        xmlAddressLine.Attributes.Append(xmlAddressLineType);
                        xmlAddressLine.InnerText = address;
                        xmlAddressItem.AppendChild(xmlAddressLine);
                    }
                    if (addressBuilding != "")
                    {
                        XmlElement xmlAddressLine = _xml.CreateElement("AddressLine", XMLNS);
                        XmlAttribute xmlAddressLineType = _xml.CreateAttribute("addressLineType");
                        xmlAddressLineType.Value = "Building";
                        xmlAddressLine.Attributes.Append(xmlAddressLineType);
                        xmlAddressLine.InnerText = addressBuilding;
                        xmlAddressItem.AppendChild(xmlAddressLine);
                    }
                    xmlAddress.AppendChild(xmlAddressItem);
                    XmlItem.AppendChild(xmlAddress);
                }

                String company = row.IsNull("Company") ? "" : (string)row["Company"];
                String companyYomi = row.IsNull("CompanyYomi") ? "" : (string)row["CompanyYomi"];
                String department = row.IsNull("Department") ? "" : (string)row["Department"];
                String title = row.IsNull("Title") ? "" : (string)row["Title"];
                // Only the company takes a reading, so a row with just a company reading yields an
                // OccupationItem holding only its lang attribute.
                if (company != "" || companyYomi != "" || department != "" || title != "")
                {
                    XmlElement xmlOccupation = _xml.CreateElement("Occupation", XMLNS);
                    XmlElement xmlOccupationItem = _xml.CreateElement("OccupationItem", XMLNS);
                    XmlAttribute xmlOccupationItemLang = _xml.CreateAttribute("xml:lang");
                    xmlOccupationItemLang.Value = "ja-JP";
                    xmlOccupationItem.Attributes.Append(xmlOccupationItemLang);
                    if (company != "")
                    {
                        XmlElement xmlOrganizationName = _xml.CreateElement("OrganizationName", XMLNS);
                        if (companyYomi != "")
                        {
                            XmlAttribute xmlOrganizationPronunciation = _xml.CreateAttribute("pronunciation");
                            xmlOrganizationPronunciation.Value = companyYomi;
                            xmlOrganizationName.Attributes.Append(xmlOrganizationPronunciation);
                        }
                        xmlOrganizationName.InnerText = company;
                        xmlOccupationItem.AppendChild(xmlOrganizationName);
                    }
                    if (department != "")
                    {
                        XmlElement xmlDepartment = _xml.CreateElement("Department", XMLNS);
                        xmlDepartment.InnerText = department;
                        xmlOccupationItem.AppendChild(xmlDepartment);
                    }
                    if (title != "")
                    {
                        XmlElement xmlJobTitle = _xml.CreateElement("JobTitle", XMLNS);
                        xmlJobTitle.InnerText = title;
                        xmlOccupationItem.AppendChild(xmlJobTitle);
                    }
                    xmlOccupation.AppendChild(xmlOccupationItem);
                    XmlItem.AppendChild(xmlOccupation);
                }

                String phone = row.IsNull("Phone") ? "" : (string)row["Phone"];
                String fax = row.IsNull("Fax") ? "" : (string)row["Fax"];
                String mobile = row.IsNull("Mobile") ? "" : (string)row["Mobile"];
                // Each filled number gets its own PhoneItem, marked Phone, Fax or Cellular, always
                // with usage Official.
                if (phone != "" || fax != "" || mobile != "")
                {
                    XmlElement xmlPhone = _xml.CreateElement("Phone", XMLNS);
                    if (phone != "")
                    {
                        XmlElement xmlPhoneItem = _xml.CreateElement("PhoneItem", XMLNS);
                        XmlAttribute xmlPhoneDevice = _xml.CreateAttribute("phoneDevice");
                        xmlPhoneDevice.Value = "Phone";
                        xmlPhoneItem.Attributes.Append(xmlPhoneDevice);
                        XmlAttribute xmlPhoneUsage = _xml.CreateAttribute("usage");
                        xmlPhoneUsage.Value = "Official";
                        xmlPhoneItem.Attributes.Append(xmlPhoneUsage);
                        xmlPhoneItem.InnerText = phone;
                        xmlPhone.AppendChild(xmlPhoneItem);
                    }

                    if (fax != "")
                    {
                        XmlElement xmlPhoneItem = _xml.CreateElement("PhoneItem", XMLNS);
                        XmlAttribute xmlPhoneDevice = _xml.CreateAttribute("phoneDevice");
                        xmlPhoneDevice.Value = "Fax";
                        xmlPhoneItem.Attributes.Append(xmlPhoneDevice);
                        XmlAttribute xmlPhoneUsage = _xml.CreateAttribute("usage");
                        xmlPhoneUsage.Value = "Official";
                        xmlPhoneItem.Attributes.Append(xmlPhoneUsage);
                        xmlPhoneItem.InnerText = fax;
                        xmlPhone.AppendChild(xmlPhoneItem);
                    }
                    if (mobile != "")
                    {
                        XmlElement xmlPhoneItem = _xml.CreateElement("PhoneItem", XMLNS);
                        XmlAttribute xmlPhoneDevice = _xml.CreateAttribute("phoneDevice");
                        xmlPhoneDevice.Value = "Cellular";
                        xmlPhoneItem.Attributes.Append(xmlPhoneDevice);
                        XmlAttribute xmlPhoneUsage = _xml.CreateAttribute("usage");
                        xmlPhoneUsage.Value = "Official";
                        xmlPhoneItem.Attributes.Append(xmlPhoneUsage);
                        xmlPhoneItem.InnerText = mobile;
                        xmlPhone.AppendChild(xmlPhoneItem);
                    }
                    XmlItem.AppendChild(xmlPhone);
                }

                String email = row.IsNull("Email") ? "" : (string)row["Email"];
                if (email != "")
                {
                    XmlElement xmlEmail = _xml.CreateElement("Email", XMLNS);
                    XmlElement xmlEmailItem = _xml.CreateElement("EmailItem", XMLNS);
                    XmlAttribute xmlDevice = _xml.CreateAttribute("emailDevice");
                    // The email device is always Unknown and the usage always Official.
                    xmlDevice.Value = "Unknown";
                    xmlEmailItem.Attributes.Append(xmlDevice);
                    XmlAttribute xmlUsage = _xml.CreateAttribute("usage");
                    xmlUsage.Value = "Official";
                    xmlEmailItem.Attributes.Append(xmlUsage);
                    xmlEmailItem.InnerText = email;
                    xmlEmail.AppendChild(xmlEmailItem);
                    XmlItem.AppendChild(xmlEmail);
                }

                String url = row.IsNull("Url") ? "" : (string)row["Url"];
                if (url != "")
                {
                    XmlElement xmlWeb = _xml.CreateElement("Web", XMLNS);
                    XmlElement xmlWebItem = _xml.CreateElement("WebItem", XMLNS);
                    // Despite the variable's name, this sets the usage attribute; no device
                    // attribute is written for web items.
                    XmlAttribute xmlDevice = _xml.CreateAttribute("usage");
                    xmlDevice.Value = "Official";
                    xmlWebItem.Attributes.Append(xmlDevice);
                    xmlWebItem.InnerText = url;
                    xmlWeb.AppendChild(xmlWebItem);
                    XmlItem.AppendChild(xmlWeb);
                }

                // Items are appended to the root in the order the rows arrive.
                _xml.DocumentElement.AppendChild(XmlItem);

                // The UI thread receives the row's ID and the XmlExported status as an AddFlag
                // command, sent only after the item is in the document.
                Dictionary<String, Object> data = new Dictionary<String, Object>();
                data.Add("ID", row["ID"]);
                data.Add("InternalStatus", BcsData.Status.XmlExported);
                // ReportProgress throws if the worker does not report progress; that exception is
                // caught below, after the item has already been appended.
                backgroundWorker.ReportProgress(BackgroundWorkerCommands.AddFlag, data);
            }
            catch (Exception ex)
            {
                // Any exception's message is kept in _errorMessage, and the caller gets false.
                _errorMessage = ex.Message;
                return false;
            }

            return true;
        }
    }
}
