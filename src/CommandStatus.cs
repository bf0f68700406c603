/*
 * Holds a set of bool flags named after menu and toolbar commands, plus two status texts, as
 * properties that raise change notifications. Every setter compares the new value with its backing
 * field. Only when they differ does it store the value and call the inherited OnPropertyChanged
 * with the matching name constant, so assigning the same value twice raises nothing. The
 * constructor writes the backing fields directly, so the starting values go out with no change
 * calls at all.
 */
namespace BizCardSecretary
{
    /// <summary>
    /// トグルボタン、メニュー項目のチェック状態バインディング用クラス
    /// </summary>
    public class CommandStatus: NotifyPropertyChanged
    {
        #region プロパティ変更イベントで使われる定数
        /// <summary>
        /// Each constant's text is exactly the name of the property whose setter passes it, so a
        /// listener that compares the reported name with a property name gets a match. Renaming a
        /// property without changing its constant, or the reverse, breaks that match silently,
        /// because the compiler cannot link the two.
        /// </summary>
        public const string FILE_EXPORT= "FileExport";
        public const string FILE_SYSTEMPREFERENCE = "FileSystemPreference";
        public const string FILE_SCANNERPREFERENCE = "FileScannerPreference";
        public const string FILE_OWNER = "FileOwner";
        public const string FILE_OWNERPREFERENCE = "FileOwnerPreference";
        public const string FILE_GMAILSYNC = "FileGmailSync";
        public const string FILE_EXIT = "FileExit";
        public const string EDIT_COPY = "EditCopy";
        public const string EDIT_ROTATE = "EditRotate";
        public const string EDIT_ROTATELEFT = "EditRotateLeft";
        public const string EDIT_ROTATERIGHT = "EditRotateRight";
        public const string EDIT_DELETE = "EditDelete";
        public const string EDIT_SELECTALL = "EditSelectAll";
        /// <summary>
        /// SCAN_AUTO and AUTOSCANMODE name two separate properties, ScanAuto and AutoScanMode. Each
        /// has its own field and its own notification, and setting one never touches the other.
        /// </summary>
        public const string SCAN_AUTO = "ScanAuto";
        public const string SCAN_MANUAL = "ScanManual";
        public const string SCAN_CALIBRATE = "ScanCalibrate";
        public const string SCAN_CLEANING = "ScanCleaning";
        public const string DIESEL_AUTO = "DieselAuto";
        public const string DIESEL_MANUAL = "DieselManual";
        public const string DIESEL_UPLOAD = "DieselUpload";
        public const string DIESEL_REPORT = "DieselReport";
        public const string DIESEL_ADDTICKET = "DieselAddTicket";
        public const string HELP_SITE = "HelpSite";
        public const string HELP_UPDATE = "HelpUpdate";
        public const string HELP_ABOUT = "HelpAbout";
        public const string STATUSCOUNT = "StatusCount";
        public const string LASTDOWNLOADEDTIME = "LastDownloadedTime";
        /// <summary>
        /// The three mode names belong to flags kept apart from the command flags. AutoDownloadMode
        /// is independent of DieselAuto, and GmailSyncMode is independent of FileGmailSync.
        /// </summary>
        public const string AUTOSCANMODE = "AutoScanMode";
        public const string AUTODOWNLOADMODE = "AutoDownloadMode";
        public const string GMAILSYNCMODE = "GmailSyncMode";
        #endregion
        #region プロパティバインディング用プロパティ
        /// <summary>
        /// Backing field, written only by the FileExport setter and by the constructor, which
        /// starts it at false.
        /// </summary>
        private bool _fileExport;
        public bool FileExport
        {
            get { return _fileExport; }
            set
            {
                // Equality guard. With false stored, setting false again returns without a call;
                // setting true stores it and raises exactly one FILE_EXPORT notification.
                if ( _fileExport!=value )
                {
                    _fileExport = value;
                    OnPropertyChanged(FILE_EXPORT);
                }
            }
        }

        private bool _fileSystemPreference;
        public bool FileSystemPreference
        {
            get { return _fileSystemPreference; }
            set
            {
                // Same compare, store, notify order as FileExport. The field is assigned before
                // the notification, so a listener that reads the property during the call already
                // sees the new value.
                if ( _fileSystemPreference!=value )
                {
                    _fileSystemPreference = value;
                    OnPropertyChanged(FILE_SYSTEMPREFERENCE);
                }
            }
        }

        private bool _fileScannerPreference;
        public bool FileScannerPreference
        {
            get { return _fileScannerPreference; }
            set
            {
                if ( _fileScannerPreference!=value )
                {
                    _fileScannerPreference = value;
                    OnPropertyChanged(FILE_SCANNERPREFERENCE);
                }
            }
        }

        private bool _fileOwner;
        public bool FileOwner
        {
            get { return _fileOwner; }
            set
            {
                if ( _fileOwner!=value )
                {
                    _fileOwner = value;
                    OnPropertyChanged(FILE_OWNER);
                }
            }
        }

        private bool _fileOwnerPreference;
        public bool FileOwnerPreference
        {
            get { return _fileOwnerPreference; }
            set
            {
                if ( _fileOwnerPreference!=value )
                {
                    _fileOwnerPreference = value;
                    OnPropertyChanged(FILE_OWNERPREFERENCE);
                }
            }
        }

        /// <summary>
        /// FileGmailSync starts true and is independent of GmailSyncMode further down, which starts
        /// false.
        /// </summary>
        private bool _fileGmailSync;
        public bool FileGmailSync
        {
            get { return _fileGmailSync; }
            set 
            {
                if ( _fileGmailSync!=value )
                {
                    _fileGmailSync = value;
                    OnPropertyChanged(FILE_GMAILSYNC);
                }
            }
        }

        private bool _fileExit;
        public bool FileExit
        {
            get { return _fileExit; }
            set
            {
                if ( _fileExit!=value )
                {
                    _fileExit = value;
                    OnPropertyChanged(FILE_EXIT);
                }
            }
        }

        private bool _editCopy;
        public bool EditCopy
        {
            get { return _editCopy; }
            set
            {
                if ( _editCopy!=value )
                {
                    _editCopy = value;
                    OnPropertyChanged(EDIT_COPY);
                }
            }
        }

        private bool _editRotate;
        public bool EditRotate
        {
            get { return _editRotate; }
            set
            {
                // The three rotate flags are separate: EditRotate, EditRotateLeft and
                // EditRotateRight each notify under their own name. None of them sets the others,
                // and all three start false.
                if ( _editRotate!=value )
                {
                    _editRotate = value;
                    OnPropertyChanged(EDIT_ROTATE);
                }
            }
        }

        private bool _editRotateLeft;
        public bool EditRotateLeft
        {
            get { return _editRotateLeft; }
            set
            {
                if ( _editRotateLeft!=value )
                {
                    _editRotateLeft = value;
                    OnPropertyChanged(EDIT_ROTATELEFT);
                }
            }
        }

        private bool _editRotateRight;
        public bool EditRotateRight
        {
            get { return _editRotateRight; }
            set
            {
                if ( _editRotateRight!=value )
                {
                    _editRotateRight = value;
                    OnPropertyChanged(EDIT_ROTATERIGHT);
                }
            }
        }

        private bool _editDelete;
        public bool EditDelete
        {
            get { return _editDelete; }
            set
            {
                if ( _editDelete!=value )
                {
                    _editDelete = value;
                    OnPropertyChanged(EDIT_DELETE);
                }
            }
        }

        /// <summary>
        /// EditSelectAll is the only flag in the Edit group that the constructor starts at true.
        /// </summary>
        private bool _editSelectAll;
        public bool EditSelectAll
        {
            get { return _editSelectAll; }
            set
            {
                if ( _editSelectAll!=value )
                {
                    _editSelectAll = value;
                    OnPropertyChanged(EDIT_SELECTALL);
                }
            }
        }

        private bool _scanAuto;
        public bool ScanAuto
        {
            get { return _scanAuto; }
            set
            {
                if ( _scanAuto!=value )
                {
                    _scanAuto = value;
                    OnPropertyChanged(SCAN_AUTO);
                }
            }
        }

        private bool _scanManual;
        public bool ScanManual
        {
            get { return _scanManual; }
            set
            {
                if ( _scanManual!=value )
                {
                    _scanManual = value;
                    OnPropertyChanged(SCAN_MANUAL);
                }
            }
        }

        private bool _scanCalibrate;
        public bool ScanCalibrate
        {
            get { return _scanCalibrate; }
            set
            {
                if ( _scanCalibrate!=value )
                {
                    _scanCalibrate = value;
                    OnPropertyChanged(SCAN_CALIBRATE);
                }
            }
        }

        private bool _scanCleaning;
        public bool ScanCleaning
        {
            get { return _scanCleaning; }
            set
            {
                if ( _scanCleaning!=value )
                {
                    _scanCleaning = value;
                    OnPropertyChanged(SCAN_CLEANING);
                }
            }
        }

        private bool _dieselAuto;
        public bool DieselAuto
        {
            get { return _dieselAuto; }
            set
            {
                // Of the Diesel group, only DieselAuto and DieselAddTicket start true; the manual,
                // upload and report flags start false.
                if ( _dieselAuto!=value )
                {
                    _dieselAuto = value;
                    OnPropertyChanged(DIESEL_AUTO);
                }
            }
        }

        private bool _dieselManual;
        public bool DieselManual
        {
            get { return _dieselManual; }
            set
            {
                if ( _dieselManual!=value )
                {
                    _dieselManual = value;
                    OnPropertyChanged(DIESEL_MANUAL);
                }
            }
        }

        private bool _dieselUpload;
        public bool DieselUpload
        {
            get { return _dieselUpload; }
            set
            {
                if ( _dieselUpload!=value )
                {
                    _dieselUpload = value;
                    OnPropertyChanged(DIESEL_UPLOAD);
                }
            }
        }

        private bool _dieselReport;
        public bool DieselReport
        {
            get { return _dieselReport; }
            set
            {
                if ( _dieselReport!=value )
                {
                    _dieselReport = value;
                    OnPropertyChanged(DIESEL_REPORT);
                }
            }
        }

        private bool _dieselAddTicket;
        public bool DieselAddTicket
        {
            get { return _dieselAddTicket; }
            set
            {
                if ( _dieselAddTicket!=value )
                {
                    _dieselAddTicket = value;
                    OnPropertyChanged(DIESEL_ADDTICKET);
                }
            }
        }


        /// <summary>
        /// All three Help flags start true and nothing in this class changes them except their own
        /// setters.
        /// </summary>
        private bool _helpSite;
        public bool HelpSite
        {
            get { return _helpSite; }
            set
            {
                if ( _helpSite!=value )
                {
                    _helpSite = value;
                    OnPropertyChanged(HELP_SITE);
                }
            }
        }

        private bool _helpUpdate;
        public bool HelpUpdate
        {
            get { return _helpUpdate; }
            set
            {
                if ( _helpUpdate!=value )
                {
                    _helpUpdate = value;
                    OnPropertyChanged(HELP_UPDATE);
                }
            }
        }

        private bool _helpAbout;
        public bool HelpAbout
        {
            get { return _helpAbout; }
            set
            {
                if ( _helpAbout!=value )
                {
                    _helpAbout = value;
                    OnPropertyChanged(HELP_ABOUT);
                }
            }
        }

        /// <summary>
        /// Text value rather than a flag; nothing here formats or parses it, so the caller supplies
        /// the display string.
        /// </summary>
        private string _statusCount;
        public string StatusCount
        {
            get { return _statusCount; }
            set
            {
                // For strings, != compares text, not references, so assigning an equal string
                // built elsewhere raises nothing. The field starts as the empty string, not null,
                // so assigning null later counts as a change and notifies.
                if ( _statusCount != value )
                {
                    _statusCount =  value;
                    OnPropertyChanged(STATUSCOUNT);
                }
            }
        }

        /// <summary>
        /// Holds the time as ready-made text, so the format is whatever the caller writes. Like
        /// StatusCount, it starts empty rather than null.
        /// </summary>
        private string _lastDownloadedTime;
        public string LastDownloadedTime
        {
            get { return _lastDownloadedTime; }
            set
            {
                if ( _lastDownloadedTime != value )
                {
                    _lastDownloadedTime =  value;
                    OnPropertyChanged(LASTDOWNLOADEDTIME);
                }
            }
        }

        private bool _autoScanMode;
        public bool AutoScanMode
        {
            get { return _autoScanMode; }
            set
            {
                // Same guard as the command flags; the constructor starts this mode, and the other
                // two modes, at false.
                if ( _autoScanMode != value )
                {
                    _autoScanMode = value;
                    OnPropertyChanged(AUTOSCANMODE);
                }
            }
        }

        private bool _autoDownloadMode;
        public bool AutoDownloadMode
        {
            get { return _autoDownloadMode; }
            set
            {
                if ( _autoDownloadMode != value )
                {
                    _autoDownloadMode = value;
                    OnPropertyChanged(AUTODOWNLOADMODE);
                }
            }
        }

        private bool _gmailSyncMode;
        public bool GmailSyncMode
        {
            get { return _gmailSyncMode; }
            set
            {
                if ( _gmailSyncMode != value )
                {
                    _gmailSyncMode = value;
                    OnPropertyChanged(GMAILSYNCMODE);
                }
            }
        }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// Defaults by group: in File, only FileExport starts false; in Edit, only EditSelectAll
        /// starts true; in Scan, only ScanAuto; in Diesel, DieselAuto and DieselAddTicket; all Help
        /// flags true; all three modes false; both texts empty.
        /// </summary>
        public CommandStatus()
        {
            // Assigns the field, not the property, so construction raises no notifications. A view
            // bound afterwards has to read the current values itself.
            _fileExport = false;
            _fileSystemPreference = true;
            _fileScannerPreference = true;
            _fileOwner = true;
            _fileOwnerPreference = true;
            _fileGmailSync = true;
            _fileExit = true;
            _editCopy = false;
            _editRotate = false;
            _editRotateLeft = false;
            _editRotateRight = false;
            _editDelete = false;
            _editSelectAll = true;
            _autoScanMode = false;
            _scanAuto = true;
            _scanManual = false;
            _scanCalibrate = false;
            _scanCleaning = false;
            _autoDownloadMode = false;
            _dieselAuto = true;
            _dieselManual = false;
            _dieselUpload = false;
            _dieselReport = false;
            _dieselAddTicket = true;
            _helpSite = true;
            _helpUpdate = true;
            _helpAbout = true;
            _statusCount = "";
            _lastDownloadedTime = "";
            _autoScanMode = false;
            _autoDownloadMode = false;
            _gmailSyncMode = false;
        }
        #endregion
    }
}
