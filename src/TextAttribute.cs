/*
 * Holds the text fields read from one business card (name and company with their readings,
 * department, title, postal data, phone numbers, email, URL, note, language). Each field has a
 * paired flag marking it as needing rework. The string properties call OnPropertyChanged with
 * their own name only when the new value differs, so bound views refresh just on real changes.
 * Language and the rework flags are plain storage that raise no notification. TextAttributeCodes
 * gives a numeric field code to each text field used in post-OCR processing, and the property
 * names match the DataRow column names that GmailExporter reads.
 */
using System;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// 名刺の文字列属性
    /// </summary>
    public class TextAttribute : NotifyPropertyChanged
    {
        /// <summary>
        /// 会社名
        /// </summary>
        private String _company;
        /// <summary>
        /// 部署
        /// </summary>
        private String _department;
        /// <summary>
        /// 役職
        /// </summary>
        private String _title;
        /// <summary>
        /// 郵便番号
        /// </summary>
        private String _postCode;
        /// <summary>
        /// 住所
        /// </summary>
        private String _address;
        /// <summary>
        /// 名称
        /// </summary>
        private String _name;
        /// <summary>
        /// 電話番号
        /// </summary>
        private String _phone;
        /// <summary>
        /// Fax番号
        /// </summary>
        private String _fax;
        /// <summary>
        /// メール
        /// </summary>
        private String _email;

        /// <summary>
        /// 会社名（ふりがな）
        /// </summary>
        private String _companyYomi ;
        /// <summary>
        /// 名称（ふりがな）
        /// </summary>
        private String _nameYomi ;

        /// <summary>
        /// Has no inline initializer, unlike the four fields below it, but the constructor sets it
        /// to "" like the rest.
        /// </summary>
        private String _mobile;
        /// <summary>
        /// These four are initialized inline and again in the constructor; either way they start as
        /// "".
        /// </summary>
        private String _url = "";
        private String _note = "";
        private String _language = "";
        private String _addressBuilding = "";

        /// <summary>
        /// 名称の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkName = false;
        /// <summary>
        /// 名称（ふりがな）の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkNameYomi = false;
        /// <summary>
        /// 会社名の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkCompany = false;
        /// <summary>
        /// 会社名（ふりがな）の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkCompanyYomi = false;
        /// <summary>
        /// 部署名の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkDepartment = false;
        /// <summary>
        /// 役職の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkTitle = false;
        /// <summary>
        /// 郵便番号の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkPostCode = false;
        /// <summary>
        /// 住所の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkAddress = false;
        /// <summary>
        /// 住所の修正（建物名）（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkAddressBuilding = false;
        /// <summary>
        /// 電話番号の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkPhone = false;
        /// <summary>
        /// Fax番号の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkFax = false;
        /// <summary>
        /// 携帯番号の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkMobile = false;
        /// <summary>
        /// メールアドレスの修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkEmail = false;
        /// <summary>
        /// ＵＲＬの修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkUrl = false;
        /// <summary>
        /// メモ項目の修正（ユーザ自身で編集済）
        /// </summary>
        private bool  _needReworkNote = false;

        /// <summary>
        /// Sets every string field to "" so a new object never returns null from a getter, and
        /// clears all rework flags.
        /// </summary>
        public TextAttribute()
        {
            _name         = "";
            _nameYomi     = "";
            _company      = "";
            _companyYomi  = "";
            _department   = "";
            _title        = "";
            _postCode     = "";
            _address      = "";
            _addressBuilding = "";
            _phone        = "";
            _fax          = "";
            _mobile       = "";
            _email        = "";
            _url          = "";
            _note         = "";
            _language     = "";
            _needReworkName        = false;
            _needReworkNameYomi    = false;
            _needReworkCompany     = false;
            _needReworkCompanyYomi = false;
            _needReworkDepartment  = false;
            _needReworkTitle       = false;
            _needReworkPostCode    = false;
            _needReworkAddress     = false;
            _needReworkAddressBuilding = false;
            _needReworkPhone       = false;
            _needReworkFax         = false;
            _needReworkMobile      = false;
            _needReworkEmail       = false;
            _needReworkUrl         = false;
            _needReworkNote        = false;
        }

        /**
         * 名称
         */
        public String Name
        {
            set {
                // String != compares contents, so assigning the same text again raises no
                // notification. Setting null when the field holds "" counts as a change, stores
                // null, and notifies.
                if (value != _name)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
            get {
                return _name;
            }
        }
        /**
         * 名称（ふりがな）
         */
        public String NameYomi
        {
            set {
                // Same change check as Name; the reading is kept separate from Name and has its
                // own rework flag.
                if (value != _nameYomi)
                {
                    _nameYomi = value;
                    OnPropertyChanged("NameYomi");
                }
            }
            get {
                return _nameYomi;
            }
        }
        
        /**
         * 会社名
         */
        public String Company
        {
            set {
                // Notifies with the literal "Company", which has to stay equal to the property
                // name for bindings on it to update.
                if (value != _company)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
            get {
                return _company;
            }
        }
        /**
         * 会社名（ふりがな）
         */
        public String CompanyYomi
        {
            set {
                if (value != _companyYomi)
                {
                    _companyYomi = value;
                    OnPropertyChanged("CompanyYomi");
                }
            }
            get {
                return _companyYomi;
            }
        }
        /**
         * 部署
         */
        public String Department
        {
            set {
                // Same pattern as the other string properties: store and notify only when the text
                // really changes.
                if (value != _department)
                {
                    _department = value;
                    OnPropertyChanged("Department");
                }
            }
            get {
                return _department;
            }
        }
        /**
         * 役職
         */
        public String Title
        {
            set {
                if (value != _title)
                {
                    _title = value;
                    OnPropertyChanged("Title");
                }
            }
            get {
                return _title;
            }
        }
        /**
         * 郵便番号
         */
        public String PostCode
        {
            set {
                if (value != _postCode)
                {
                    _postCode = value;
                    OnPropertyChanged("PostCode");
                }
            }
            get {
                return _postCode;
            }
        }
        /**
         * 住所
         */
        public String Address
        {
            set {
                // Address and AddressBuilding are kept apart here. The Gmail export joins them
                // into one street line with no separator.
                if (value != _address)
                {
                    _address = value;
                    OnPropertyChanged("Address");
                }
            }
            get {
                return _address;
            }
        }
        public String AddressBuilding
        {
            set {
                // Its notification name "AddressBuilding" also matches the DataRow column read by
                // the Gmail export.
                if (value != _addressBuilding)
                {
                    _addressBuilding = value;
                    OnPropertyChanged("AddressBuilding");
                }
            }
            get {
                return _addressBuilding;
            }
        }
        /**
         * 電話番号
         */
        public String Phone
        {
            set {
                // Phone, Fax and Mobile each keep their own value and rework flag, and the Gmail
                // export writes them as separate phone entries.
                if (value != _phone)
                {
                    _phone = value;
                    OnPropertyChanged("Phone");
                }
            }
            get {
                return _phone;
            }
        }
        /**
         * Fax番号
         */
        public String Fax
        {
            set {
                if (value != _fax)
                {
                    _fax = value;
                    OnPropertyChanged("Fax");
                }
            }
            get {
                return _fax;
            }
        }

        /**
         * 携帯番号
         */
        public String Mobile
        {
            set {
                if (value != _mobile)
                {
                    _mobile = value;
                    OnPropertyChanged("Mobile");
                }
            }
            get {
                return _mobile;
            }
        }
        
        /**
         * メールアドレス
         */
        public String Email
        {
            set {
                // Email keeps the same change-then-notify rule. Its rework flag is exposed as
                // NeedReworkMailAddress, not NeedReworkEmail.
                if (value != _email)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
            get {
                return _email;
            }
        }
        /**
         * ＵＲＬ
         */
        public String Url
        {
            set {
                // Url and Note were already "" from their inline initializers, so the first real
                // text assigned always notifies.
                if (value != _url)
                {
                    _url = value;
                    OnPropertyChanged("Url");
                }
            }
            get {
                return _url;
            }
        }
        /**
         * メモ項目
         */
        public String Note
        {
            set {
                // Note, like the other fields, compares before notifying, so repeated identical
                // edits raise no extra events.
                if (value != _note)
                {
                    _note = value;
                    OnPropertyChanged("Note");
                }
            }
            get {
                return _note;
            }
        }
        /**
         * 使われた言語コード
         */
        public String Language
        {
            // Unlike the text fields, this setter has no change check and raises no notification,
            // so bound views do not see language changes.
            set {
                _language = value;
            }
            get {
                return _language;
            }
        }
        /**
         * 名称の修正要否
         */
        public bool NeedReworkName
        {
            // The rework flags are plain storage: setting one raises no notification and triggers
            // no other logic here.
            set {
                _needReworkName = value;
            }
            get {
                return _needReworkName;
            }
        }
        /**
         * 名称（ふりがな）の修正要否
         */
        public bool NeedReworkSound
        {
            // NeedReworkSound reads and writes _needReworkNameYomi, the flag for the name reading.
            set {
                _needReworkNameYomi = value;
            }
            get {
                return _needReworkNameYomi;
            }
        }
        /**
         * 会社名の修正要否
         */
        public bool NeedReworkCompanyName
        {
            // NeedReworkCompanyName backs _needReworkCompany.
            set {
                _needReworkCompany = value;
            }
            get {
                return _needReworkCompany;
            }
        }
        /**
         * 会社名（ふりがな）の修正要否
         */
        public bool NeedReworkCompanySound
        {
            // NeedReworkCompanySound backs _needReworkCompanyYomi, the flag for the company
            // reading.
            set {
                _needReworkCompanyYomi = value;
            }
            get {
                return _needReworkCompanyYomi;
            }
        }
        /**
         * 部署名の修正要否
         */
        public bool NeedReworkDepartment
        {
            set {
                _needReworkDepartment = value;
            }
            get {
                return _needReworkDepartment;
            }
        }
        /**
         * 役職の修正要否
         */
        public bool NeedReworkTitle
        {
            set {
                _needReworkTitle = value;
            }
            get {
                return _needReworkTitle;
            }
        }
        /**
         * 郵便番号の修正要否
         */
        public bool NeedReworkPostCode
        {
            set {
                _needReworkPostCode = value;
            }
            get {
                return _needReworkPostCode;
            }
        }
        /**
         * 住所の修正要否
         */
        public bool NeedReworkAddress
        {
            set {
                _needReworkAddress = value;
            }
            get {
                return _needReworkAddress;
            }
        }
        /**
         * 住所（建物名）の修正要否
         */
        public bool NeedReworkBuilding
        {
            // NeedReworkBuilding backs _needReworkAddressBuilding.
            set {
                _needReworkAddressBuilding = value;
            }
            get {
                return _needReworkAddressBuilding;
            }
        }
        /**
         * 電話番号の修正要否
         */
        public bool NeedReworkPhone
        {
            set {
                _needReworkPhone = value;
            }
            get {
                return _needReworkPhone;
            }
        }
        /**
         * Fax番号の修正要否
         */
        public bool NeedReworkFax
        {
            set {
                _needReworkFax = value;
            }
            get {
                return _needReworkFax;
            }
        }
        /**
         * 携帯番号の修正要否
         */
        public bool NeedReworkMobile
        {
            set {
                _needReworkMobile = value;
            }
            get {
                return _needReworkMobile;
            }
        }
        /**
         * メールアドレスの修正要否
         */
        public bool NeedReworkMailAddress
        {
            // NeedReworkMailAddress backs _needReworkEmail.
            set {
                _needReworkEmail = value;
            }
            get {
                return _needReworkEmail;
            }
        }
        /**
         * ＵＲＬの修正要否
         */
        public bool NeedReworkUrl
        {
            set {
                _needReworkUrl = value;
            }
            get {
                return _needReworkUrl;
            }
        }
        /**
         * メモ項目の修正要否
         */
        public bool NeedReworkNote
        {
            set {
                _needReworkNote = value;
            }
            get {
                return _needReworkNote;
            }
        }
        /// <summary>
        /// リセット
        /// </summary>
        public void Reset()
        {
            // Goes through the setters, so only fields that were not already "" raise a
            // notification. Language and every rework flag are left unchanged by a reset.
            Name           = "";
            NameYomi       = "";
            Company        = "";
            CompanyYomi    = "";
            Department     = "";
            Title          = "";
            Phone          = "";
            Fax            = "";
            Email          = "";
            Mobile         = "";
            Url            = "";
            PostCode       = "";
            Address        = "";
            AddressBuilding = "";
            Note           = "";
        }
            
        /// <summary>
        /// Numeric codes, 1 to 15, one per text field in the order name, reading, company, company
        /// reading, department, title, postcode, address, building, phone, fax, mobile, email, URL,
        /// note. Language has no code.
        /// </summary>
        public struct TextAttributeCodes
        {
            /**
	         * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 名称
             */
            public const int DATAFIELDTYPE_NAME = 1;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 名称（ふりがな）
             */
            public const int DATAFIELDTYPE_NAME_YOMI = 2;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 会社名
             */
            public const int DATAFIELDTYPE_COMPANY = 3;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 会社名（ふりがな）
             */
            public const int DATAFIELDTYPE_COMPANY_YOMI = 4;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 部署
             */
            public const int DATAFIELDTYPE_DEPARTMENT = 5;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 役職
             */
            public const int DATAFIELDTYPE_TITLE = 6;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 郵便番号
             */
            public const int DATAFIELDTYPE_POSTCODE = 7;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 住所
             */
            public const int DATAFIELDTYPE_ADDRESS = 8;
            /// <summary>
            /// Code for AddressBuilding; it fills 9, between ADDRESS (8) and PHONE (10), so the
            /// fifteen codes stay consecutive.
            /// </summary>
            public const int DATAFIELDTYPE_ADDRESS_BUILDING = 9;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 電話番号
             */
            public const int DATAFIELDTYPE_PHONE = 10;

            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * Fax番号
             */
            public const int DATAFIELDTYPE_FAX = 11;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * 携帯番号
             */
            public const int DATAFIELDTYPE_MOBILE = 12;

            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * メールアドレス
             */
            public const int DATAFIELDTYPE_EMAIL = 13;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * ＵＲＬ
             */
            public const int DATAFIELDTYPE_URL = 14;
        
            /**
             * OCR変換後の処理で使用する文字列属性取得コード
             * 
             * メモ項目
             */
            public const int DATAFIELDTYPE_NOTE = 15;
        }
    }
}
