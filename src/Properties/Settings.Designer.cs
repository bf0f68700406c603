namespace BizCardSecretary.Properties {
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "11.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String DocumentPath {
            get {
                return ((global::System.String)(this["DocumentPath"]));
            }
            set {
                this["DocumentPath"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String MailAddress {
            get {
                return ((global::System.String)(this["MailAddress"]));
            }
            set {
                this["MailAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Password {
            get {
                return ((global::System.String)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("http://www.telsanix.example/diesel/")]
        public global::System.String DieselUrl {
            get {
                return ((global::System.String)(this["DieselUrl"]));
            }
            set {
                this["DieselUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String Selector {
            get {
                return ((global::System.String)(this["Selector"]));
            }
            set {
                this["Selector"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 DieselPayed {
            get {
                return ((global::System.Int32)(this["DieselPayed"]));
            }
            set {
                this["DieselPayed"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 DieselUploaded {
            get {
                return ((global::System.Int32)(this["DieselUploaded"]));
            }
            set {
                this["DieselUploaded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1970-01-01")]
        public global::System.DateTime DieselExpirationDate {
            get {
                return ((global::System.DateTime)(this["DieselExpirationDate"]));
            }
            set {
                this["DieselExpirationDate"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DieselAuto {
            get {
                return ((global::System.Boolean)(this["DieselAuto"]));
            }
            set {
                this["DieselAuto"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000-01-01")]
        public global::System.DateTime LastDownloadedTime {
            get {
                return ((global::System.DateTime)(this["LastDownloadedTime"]));
            }
            set {
                this["LastDownloadedTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600000")]
        public global::System.Int32 DownloadInterval {
            get {
                return ((global::System.Int32)(this["DownloadInterval"]));
            }
            set {
                this["DownloadInterval"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean CreateDataFromDiesel {
            get {
                return ((global::System.Boolean)(this["CreateDataFromDiesel"]));
            }
            set {
                this["CreateDataFromDiesel"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean DeleteFromServer {
            get {
                return ((global::System.Boolean)(this["DeleteFromServer"]));
            }
            set {
                this["DeleteFromServer"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean UploadImmediately {
            get {
                return ((global::System.Boolean)(this["UploadImmediately"]));
            }
            set {
                this["UploadImmediately"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean AutoScanAtDeviceArrival {
            get {
                return ((global::System.Boolean)(this["AutoScanAtDeviceArrival"]));
            }
            set {
                this["AutoScanAtDeviceArrival"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ScanAuto {
            get {
                return ((global::System.Boolean)(this["ScanAuto"]));
            }
            set {
                this["ScanAuto"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean CheckUpdater {
            get {
                return ((global::System.Boolean)(this["CheckUpdater"]));
            }
            set {
                this["CheckUpdater"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean IgnoreExportedItem {
            get {
                return ((global::System.Boolean)(this["IgnoreExportedItem"]));
            }
            set {
                this["IgnoreExportedItem"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean GmailSync {
            get {
                return ((global::System.Boolean)(this["GmailSync"]));
            }
            set {
                this["GmailSync"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("BizCardSecretary")]
        public global::System.String GmailGroupName {
            get {
                return ((global::System.String)(this["GmailGroupName"]));
            }
            set {
                this["GmailGroupName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean SaveGoogleRefreshToken {
            get {
                return ((global::System.Boolean)(this["SaveGoogleRefreshToken"]));
            }
            set {
                this["SaveGoogleRefreshToken"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String GoogleRefreshToken {
            get {
                return ((global::System.String)(this["GoogleRefreshToken"]));
            }
            set {
                this["GoogleRefreshToken"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://accounts.google.com/o/oauth2")]
        public global::System.String GoogleOAuthUrl {
            get {
                return ((global::System.String)(this["GoogleOAuthUrl"]));
            }
            set {
                this["GoogleOAuthUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("https://www.google.com/m8/feeds")]
        public global::System.String GoogleFeedsUrl {
            get {
                return ((global::System.String)(this["GoogleFeedsUrl"]));
            }
            set {
                this["GoogleFeedsUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean UseProxy {
            get {
                return ((global::System.Boolean)(this["UseProxy"]));
            }
            set {
                this["UseProxy"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProxyAddress {
            get {
                return ((global::System.String)(this["ProxyAddress"]));
            }
            set {
                this["ProxyAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProxyPort {
            get {
                return ((global::System.String)(this["ProxyPort"]));
            }
            set {
                this["ProxyPort"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProxyUserId {
            get {
                return ((global::System.String)(this["ProxyUserId"]));
            }
            set {
                this["ProxyUserId"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public global::System.String ProxyPassword {
            get {
                return ((global::System.String)(this["ProxyPassword"]));
            }
            set {
                this["ProxyPassword"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Normal")]
        public global::System.Windows.Forms.FormWindowState WindowState {
            get {
                return ((global::System.Windows.Forms.FormWindowState)(this["WindowState"]));
            }
            set {
                this["WindowState"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("50, 50")]
        public global::System.Drawing.Point Location {
            get {
                return ((global::System.Drawing.Point)(this["Location"]));
            }
            set {
                this["Location"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000, 700")]
        public global::System.Drawing.Size ClientSize {
            get {
                return ((global::System.Drawing.Size)(this["ClientSize"]));
            }
            set {
                this["ClientSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("600, 400")]
        public global::System.Drawing.Size DataGridViewSize {
            get {
                return ((global::System.Drawing.Size)(this["DataGridViewSize"]));
            }
            set {
                this["DataGridViewSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("360, 220")]
        public global::System.Drawing.Size ImageViewSize {
            get {
                return ((global::System.Drawing.Size)(this["ImageViewSize"]));
            }
            set {
                this["ImageViewSize"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("300")]
        public global::System.Int32 ScanSettingResolution {
            get {
                return ((global::System.Int32)(this["ScanSettingResolution"]));
            }
            set {
                this["ScanSettingResolution"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 ScanSettingLeft {
            get {
                return ((global::System.Int32)(this["ScanSettingLeft"]));
            }
            set {
                this["ScanSettingLeft"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 ScanSettingTop {
            get {
                return ((global::System.Int32)(this["ScanSettingTop"]));
            }
            set {
                this["ScanSettingTop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("217")]
        public global::System.Int32 ScanSettingRight {
            get {
                return ((global::System.Int32)(this["ScanSettingRight"]));
            }
            set {
                this["ScanSettingRight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("370")]
        public global::System.Int32 ScanSettingBottom {
            get {
                return ((global::System.Int32)(this["ScanSettingBottom"]));
            }
            set {
                this["ScanSettingBottom"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("40")]
        public global::System.Int32 ScanSettingBrightness {
            get {
                return ((global::System.Int32)(this["ScanSettingBrightness"]));
            }
            set {
                this["ScanSettingBrightness"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("75")]
        public global::System.Int32 ScanSettingContrast {
            get {
                return ((global::System.Int32)(this["ScanSettingContrast"]));
            }
            set {
                this["ScanSettingContrast"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("20")]
        public global::System.Int32 ScanSettingGamma {
            get {
                return ((global::System.Int32)(this["ScanSettingGamma"]));
            }
            set {
                this["ScanSettingGamma"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("255")]
        public global::System.Int32 ScanSettingHighlight {
            get {
                return ((global::System.Int32)(this["ScanSettingHighlight"]));
            }
            set {
                this["ScanSettingHighlight"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public global::System.Int32 ScanSettingShadow {
            get {
                return ((global::System.Int32)(this["ScanSettingShadow"]));
            }
            set {
                this["ScanSettingShadow"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ScanSettingCrop {
            get {
                return ((global::System.Boolean)(this["ScanSettingCrop"]));
            }
            set {
                this["ScanSettingCrop"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Rotate270FlipNone")]
        public global::System.Drawing.RotateFlipType ScanSettingRotateFlipType {
            get {
                return ((global::System.Drawing.RotateFlipType)(this["ScanSettingRotateFlipType"]));
            }
            set {
                this["ScanSettingRotateFlipType"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidhName {
            get {
                return ((global::System.Int32)(this["ColumnWidhName"]));
            }
            set {
                this["ColumnWidhName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthID {
            get {
                return ((global::System.Int32)(this["ColumnWidthID"]));
            }
            set {
                this["ColumnWidthID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthStatus {
            get {
                return ((global::System.Int32)(this["ColumnWidthStatus"]));
            }
            set {
                this["ColumnWidthStatus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthCreated {
            get {
                return ((global::System.Int32)(this["ColumnWidthCreated"]));
            }
            set {
                this["ColumnWidthCreated"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthUploaded {
            get {
                return ((global::System.Int32)(this["ColumnWidthUploaded"]));
            }
            set {
                this["ColumnWidthUploaded"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthDigitized {
            get {
                return ((global::System.Int32)(this["ColumnWidthDigitized"]));
            }
            set {
                this["ColumnWidthDigitized"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthNameYomi {
            get {
                return ((global::System.Int32)(this["ColumnWidthNameYomi"]));
            }
            set {
                this["ColumnWidthNameYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthCompany {
            get {
                return ((global::System.Int32)(this["ColumnWidthCompany"]));
            }
            set {
                this["ColumnWidthCompany"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthCompanyYomi {
            get {
                return ((global::System.Int32)(this["ColumnWidthCompanyYomi"]));
            }
            set {
                this["ColumnWidthCompanyYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthDepartment {
            get {
                return ((global::System.Int32)(this["ColumnWidthDepartment"]));
            }
            set {
                this["ColumnWidthDepartment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthTitle {
            get {
                return ((global::System.Int32)(this["ColumnWidthTitle"]));
            }
            set {
                this["ColumnWidthTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthPhone {
            get {
                return ((global::System.Int32)(this["ColumnWidthPhone"]));
            }
            set {
                this["ColumnWidthPhone"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthFax {
            get {
                return ((global::System.Int32)(this["ColumnWidthFax"]));
            }
            set {
                this["ColumnWidthFax"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthEmail {
            get {
                return ((global::System.Int32)(this["ColumnWidthEmail"]));
            }
            set {
                this["ColumnWidthEmail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthUrl {
            get {
                return ((global::System.Int32)(this["ColumnWidthUrl"]));
            }
            set {
                this["ColumnWidthUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthPostCode {
            get {
                return ((global::System.Int32)(this["ColumnWidthPostCode"]));
            }
            set {
                this["ColumnWidthPostCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthAddress {
            get {
                return ((global::System.Int32)(this["ColumnWidthAddress"]));
            }
            set {
                this["ColumnWidthAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthAddressBuilding {
            get {
                return ((global::System.Int32)(this["ColumnWidthAddressBuilding"]));
            }
            set {
                this["ColumnWidthAddressBuilding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthMobile {
            get {
                return ((global::System.Int32)(this["ColumnWidthMobile"]));
            }
            set {
                this["ColumnWidthMobile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthNote {
            get {
                return ((global::System.Int32)(this["ColumnWidthNote"]));
            }
            set {
                this["ColumnWidthNote"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthOwner {
            get {
                return ((global::System.Int32)(this["ColumnWidthOwner"]));
            }
            set {
                this["ColumnWidthOwner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthFileName {
            get {
                return ((global::System.Int32)(this["ColumnWidthFileName"]));
            }
            set {
                this["ColumnWidthFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthRotation {
            get {
                return ((global::System.Int32)(this["ColumnWidthRotation"]));
            }
            set {
                this["ColumnWidthRotation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthRejectReason {
            get {
                return ((global::System.Int32)(this["ColumnWidthRejectReason"]));
            }
            set {
                this["ColumnWidthRejectReason"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public global::System.Int32 ColumnWidthLanguage {
            get {
                return ((global::System.Int32)(this["ColumnWidthLanguage"]));
            }
            set {
                this["ColumnWidthLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowID {
            get {
                return ((global::System.Boolean)(this["ShowID"]));
            }
            set {
                this["ShowID"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowStatus {
            get {
                return ((global::System.Boolean)(this["ShowStatus"]));
            }
            set {
                this["ShowStatus"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowCreatedTime {
            get {
                return ((global::System.Boolean)(this["ShowCreatedTime"]));
            }
            set {
                this["ShowCreatedTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowUploadedTime {
            get {
                return ((global::System.Boolean)(this["ShowUploadedTime"]));
            }
            set {
                this["ShowUploadedTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowDigitizedTime {
            get {
                return ((global::System.Boolean)(this["ShowDigitizedTime"]));
            }
            set {
                this["ShowDigitizedTime"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowName {
            get {
                return ((global::System.Boolean)(this["ShowName"]));
            }
            set {
                this["ShowName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowNameYomi {
            get {
                return ((global::System.Boolean)(this["ShowNameYomi"]));
            }
            set {
                this["ShowNameYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowCompany {
            get {
                return ((global::System.Boolean)(this["ShowCompany"]));
            }
            set {
                this["ShowCompany"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowCompanyYomi {
            get {
                return ((global::System.Boolean)(this["ShowCompanyYomi"]));
            }
            set {
                this["ShowCompanyYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowDepartment {
            get {
                return ((global::System.Boolean)(this["ShowDepartment"]));
            }
            set {
                this["ShowDepartment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowTitle {
            get {
                return ((global::System.Boolean)(this["ShowTitle"]));
            }
            set {
                this["ShowTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowPhone {
            get {
                return ((global::System.Boolean)(this["ShowPhone"]));
            }
            set {
                this["ShowPhone"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowFax {
            get {
                return ((global::System.Boolean)(this["ShowFax"]));
            }
            set {
                this["ShowFax"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowEmail {
            get {
                return ((global::System.Boolean)(this["ShowEmail"]));
            }
            set {
                this["ShowEmail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowUrl {
            get {
                return ((global::System.Boolean)(this["ShowUrl"]));
            }
            set {
                this["ShowUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowPostCode {
            get {
                return ((global::System.Boolean)(this["ShowPostCode"]));
            }
            set {
                this["ShowPostCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowAddress {
            get {
                return ((global::System.Boolean)(this["ShowAddress"]));
            }
            set {
                this["ShowAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowAddressBuilding {
            get {
                return ((global::System.Boolean)(this["ShowAddressBuilding"]));
            }
            set {
                this["ShowAddressBuilding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowMobile {
            get {
                return ((global::System.Boolean)(this["ShowMobile"]));
            }
            set {
                this["ShowMobile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowNote {
            get {
                return ((global::System.Boolean)(this["ShowNote"]));
            }
            set {
                this["ShowNote"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowOwner {
            get {
                return ((global::System.Boolean)(this["ShowOwner"]));
            }
            set {
                this["ShowOwner"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowFileName {
            get {
                return ((global::System.Boolean)(this["ShowFileName"]));
            }
            set {
                this["ShowFileName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowRotation {
            get {
                return ((global::System.Boolean)(this["ShowRotation"]));
            }
            set {
                this["ShowRotation"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowRejectReason {
            get {
                return ((global::System.Boolean)(this["ShowRejectReason"]));
            }
            set {
                this["ShowRejectReason"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public global::System.Boolean ShowLanguage {
            get {
                return ((global::System.Boolean)(this["ShowLanguage"]));
            }
            set {
                this["ShowLanguage"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemName {
            get {
                return ((global::System.Boolean)(this["ReworkItemName"]));
            }
            set {
                this["ReworkItemName"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemNameYomi {
            get {
                return ((global::System.Boolean)(this["ReworkItemNameYomi"]));
            }
            set {
                this["ReworkItemNameYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemCompany {
            get {
                return ((global::System.Boolean)(this["ReworkItemCompany"]));
            }
            set {
                this["ReworkItemCompany"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemCompanyYomi {
            get {
                return ((global::System.Boolean)(this["ReworkItemCompanyYomi"]));
            }
            set {
                this["ReworkItemCompanyYomi"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemDepartment {
            get {
                return ((global::System.Boolean)(this["ReworkItemDepartment"]));
            }
            set {
                this["ReworkItemDepartment"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemTitle {
            get {
                return ((global::System.Boolean)(this["ReworkItemTitle"]));
            }
            set {
                this["ReworkItemTitle"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemPostCode {
            get {
                return ((global::System.Boolean)(this["ReworkItemPostCode"]));
            }
            set {
                this["ReworkItemPostCode"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemAddress {
            get {
                return ((global::System.Boolean)(this["ReworkItemAddress"]));
            }
            set {
                this["ReworkItemAddress"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemAddressBuilding {
            get {
                return ((global::System.Boolean)(this["ReworkItemAddressBuilding"]));
            }
            set {
                this["ReworkItemAddressBuilding"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemPhone {
            get {
                return ((global::System.Boolean)(this["ReworkItemPhone"]));
            }
            set {
                this["ReworkItemPhone"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemFax {
            get {
                return ((global::System.Boolean)(this["ReworkItemFax"]));
            }
            set {
                this["ReworkItemFax"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemMobile {
            get {
                return ((global::System.Boolean)(this["ReworkItemMobile"]));
            }
            set {
                this["ReworkItemMobile"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemEmail {
            get {
                return ((global::System.Boolean)(this["ReworkItemEmail"]));
            }
            set {
                this["ReworkItemEmail"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemUrl {
            get {
                return ((global::System.Boolean)(this["ReworkItemUrl"]));
            }
            set {
                this["ReworkItemUrl"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public global::System.Boolean ReworkItemNote {
            get {
                return ((global::System.Boolean)(this["ReworkItemNote"]));
            }
            set {
                this["ReworkItemNote"] = value;
            }
        }
    }
}
