using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Runtime.InteropServices;

namespace BizCardSecretary
{
    partial class MainForm
    {

        #region DEVIL: デバイス監視機能

        private const int WM_DEVICECHANGE = 0x219;
        private const int DBT_DEVTYP_DEVICEINTERFACE = 5;

        [StructLayout( LayoutKind.Sequential, CharSet = CharSet.Auto )]
        public class DEV_BROADCAST_DEVICEINTERFACE
        {
            public uint dbcc_size;
            public uint dbcc_devicetype;
            public uint dbcc_reserved;

            public Guid dbcc_classguid;

            [ MarshalAs( UnmanagedType.ByValTStr, SizeConst = 1024 ) ]
            public string dbcc_name;
        }

        private enum DBT : int
        {
            DBT_DEVICEARRIVAL = 0x8000,
            DBT_DEVICEQUERYREMOVE = 0x8001,
            DBT_DEVICEQUERYREMOVEFAILED = 0x8002,
            DBT_DEVICEREMOVEPENDING = 0x8003,
            DBT_DEVICEREMOVECOMPLETE = 0x8004,
        }

        [ DllImport( "DeviceRegister.dll", CallingConvention = CallingConvention.StdCall ) ]
        static extern IntPtr RegisterDeviceInterfaceToHwnd( IntPtr hWnd, ref IntPtr deviceNotify );

        [ DllImport( "DeviceRegister.dll", CallingConvention = CallingConvention.StdCall ) ]
        static extern void UnRegisterHwndFromDeviceInterface( IntPtr deviceNotify );

        protected override void WndProc( ref Message m )
        {
            base.WndProc( ref m );

            switch ( m.Msg )
            {
                case WM_DEVICECHANGE:
                    // ボリュームやポートの通知は別の短い構造体なので、デバイスインターフェースの通知だけを読む
                    if ( m.LParam != IntPtr.Zero && Marshal.ReadInt32( m.LParam, 4 ) == DBT_DEVTYP_DEVICEINTERFACE )
                    {
                        DEV_BROADCAST_DEVICEINTERFACE dbdi = new DEV_BROADCAST_DEVICEINTERFACE();
                        dbdi = (DEV_BROADCAST_DEVICEINTERFACE)Marshal.PtrToStructure( m.LParam, dbdi.GetType() );

                        if ( !string.IsNullOrEmpty( dbdi.dbcc_name ) && dbdi.dbcc_name.ToLower().Contains( "VID_0A82&PID_8111".ToLower() ) )
                        {
                            switch ( (DBT)(int)m.WParam )
                            {
                                case DBT.DBT_DEVICEARRIVAL:
                                    if ( Properties.Settings.Default.AutoScanAtDeviceArrival )
                                    {
                                        menuItemScanAuto_Click( null, null );
                                    }
                                    break;
                                case DBT.DBT_DEVICEREMOVECOMPLETE:
                                    break;
                            }
                        }
                    }
                    break;
            }
        }

        #endregion


        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm ) );
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuItemFile = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemFileExport = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileSystemPreference = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemFileScanPreference = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileOwner = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemFileOwnerPreference = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorFileOwner1 = new System.Windows.Forms.ToolStripSeparator();
            this.separatorFile3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileGmailSync = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorFile4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemFileExit = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemEdit = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemEditCopy = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorEdit1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditRotate = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemEditRotateLeft = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemEditRotateRight = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorEdit2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditDelete = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorEdit3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemEditSelectAll = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemScan = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemScanAuto = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorScan1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemScanManual = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorScan2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemScanCalibrate = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorScan3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemScanCleaning = new BizCardSecretary.BindableToolStripMenuItem();
            this.menuItemDiesel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDieselAuto = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorDiesel1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDieselManual = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorDiesel2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDieselUpload = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorDiesel3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDieselReport = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorDiesel4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDieselAddTicket = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorDiesel5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemDieselUserInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemHelpSite = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorHelp1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemHelpUpdate = new BizCardSecretary.BindableToolStripMenuItem();
            this.separatorHelp2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuItemHelpAbout = new BizCardSecretary.BindableToolStripMenuItem();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.buttonStatus = new BizCardSecretary.BindableToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonScanAuto = new BizCardSecretary.BindableToolStripButton();
            this.buttonScanManual = new BizCardSecretary.BindableToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonDieselAuto = new BizCardSecretary.BindableToolStripButton();
            this.buttonDieselManual = new BizCardSecretary.BindableToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.buttonGmailSync = new BizCardSecretary.BindableToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.labelSearch = new System.Windows.Forms.ToolStripLabel();
            this.textBoxSearch = new System.Windows.Forms.ToolStripTextBox();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.statusLabelCount = new BizCardSecretary.BindableToolStripStatusLabel();
            this.statusLabelLastDownloadTime = new BizCardSecretary.BindableToolStripStatusLabel();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.backgroundWorkerScan = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerDownload = new System.ComponentModel.BackgroundWorker();
            this.timerDownloadInterval = new System.Windows.Forms.Timer(this.components);
            this.panelImage = new System.Windows.Forms.Panel();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.panelImageButtons = new System.Windows.Forms.Panel();
            this.buttonRotateLeft = new System.Windows.Forms.Button();
            this.buttonRotateRight = new System.Windows.Forms.Button();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.ColumnId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnStatus = new System.Windows.Forms.DataGridViewImageColumn();
            this.ColumnCreatedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUploadedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDigitizedTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNameYomi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCompany = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnCompanyYomi = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnDepartment = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPhone = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnFax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnEmail = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnUrl = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnPostCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddress = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnAddressBuilding = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnMobile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnNote = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnOwner = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.ColumnFileName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRotation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnRejectedReason = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnLanguage = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStripDataGrid = new System.Windows.Forms.ContextMenuStrip( this.components );
            this.detailView = new BizCardSecretary.DetailView();
            this.menuStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.panelImage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox ) ).BeginInit();
            this.panelImageButtons.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.dataGridView ) ).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFile,
            this.menuItemEdit,
            this.menuItemScan,
            this.menuItemDiesel,
            this.menuItemHelp} );
            this.menuStrip.Location = new System.Drawing.Point( 0, 0 );
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.menuStrip.Size = new System.Drawing.Size( 850, 26 );
            this.menuStrip.TabIndex = 0;
            // 
            // menuItemFile
            // 
            this.menuItemFile.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileExport,
            this.separatorFile1,
            this.menuItemFileSystemPreference,
            this.menuItemFileScanPreference,
            this.separatorFile2,
            this.menuItemFileOwner,
            this.separatorFile3,
            this.menuItemFileGmailSync,
            this.separatorFile4,
            this.menuItemFileExit} );
            this.menuItemFile.Name = "menuItemFile";
            this.menuItemFile.Size = new System.Drawing.Size( 85, 22 );
            this.menuItemFile.Text = "ファイル(&F)";
            this.menuItemFile.DropDownOpening += new System.EventHandler( this.menuItemFile_DropDownOpening );
            // 
            // menuItemFileExport
            // 
            this.menuItemFileExport.Name = "menuItemFileExport";
            this.menuItemFileExport.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileExport.Text = "エクスポート(&E)";
            this.menuItemFileExport.Click += new System.EventHandler( this.menuItemFileExport_Click );
            // 
            // separatorFile1
            // 
            this.separatorFile1.Name = "separatorFile1";
            this.separatorFile1.Size = new System.Drawing.Size( 163, 6 );
            // 
            // menuItemFileSystemPreference
            // 
            this.menuItemFileSystemPreference.Name = "menuItemFileSystemPreference";
            this.menuItemFileSystemPreference.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileSystemPreference.Text = "システム設定(&P)";
            this.menuItemFileSystemPreference.Click += new System.EventHandler( this.menuItemFileSystemPreference_Click );
            // 
            // menuItemFileScanPreference
            // 
            this.menuItemFileScanPreference.Name = "menuItemFileScanPreference";
            this.menuItemFileScanPreference.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileScanPreference.Text = "スキャナ設定(&S)";
            this.menuItemFileScanPreference.Click += new System.EventHandler( this.menuItemFileScanPreference_Click );
            // 
            // separatorFile2
            // 
            this.separatorFile2.Name = "separatorFile2";
            this.separatorFile2.Size = new System.Drawing.Size( 163, 6 );
            // 
            // menuItemFileOwner
            // 
            this.menuItemFileOwner.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemFileOwnerPreference,
            this.separatorFileOwner1} );
            this.menuItemFileOwner.Name = "menuItemFileOwner";
            this.menuItemFileOwner.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileOwner.Text = "仕分け(&O)";
            this.menuItemFileOwner.DropDownOpening += new System.EventHandler( this.menuItemFileOwner_DropDownOpening );
            // 
            // menuItemFileOwnerPreference
            // 
            this.menuItemFileOwnerPreference.Name = "menuItemFileOwnerPreference";
            this.menuItemFileOwnerPreference.Size = new System.Drawing.Size( 118, 22 );
            this.menuItemFileOwnerPreference.Text = "設定(&S)";
            this.menuItemFileOwnerPreference.Click += new System.EventHandler( this.menuItemFileOwnerPreference_Click );
            // 
            // separatorFileOwner1
            // 
            this.separatorFileOwner1.Name = "separatorFileOwner1";
            this.separatorFileOwner1.Size = new System.Drawing.Size( 115, 6 );
            // 
            // separatorFile3
            // 
            this.separatorFile3.Name = "separatorFile3";
            this.separatorFile3.Size = new System.Drawing.Size( 163, 6 );
            // 
            // menuItemFileGmailSync
            // 
            this.menuItemFileGmailSync.Name = "menuItemFileGmailSync";
            this.menuItemFileGmailSync.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileGmailSync.Text = "Gmail直送(&G)";
            this.menuItemFileGmailSync.Click += new System.EventHandler( this.menuItemFileGmailSync_Click );
            // 
            // separatorFile4
            // 
            this.separatorFile4.Name = "separatorFile4";
            this.separatorFile4.Size = new System.Drawing.Size( 163, 6 );
            // 
            // menuItemFileExit
            // 
            this.menuItemFileExit.Name = "menuItemFileExit";
            this.menuItemFileExit.Size = new System.Drawing.Size( 166, 22 );
            this.menuItemFileExit.Text = "終了(&X)";
            this.menuItemFileExit.Click += new System.EventHandler( this.menuItemFileExit_Click );
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditCopy,
            this.separatorEdit1,
            this.menuItemEditRotate,
            this.separatorEdit2,
            this.menuItemEditDelete,
            this.separatorEdit3,
            this.menuItemEditSelectAll} );
            this.menuItemEdit.Name = "menuItemEdit";
            this.menuItemEdit.Size = new System.Drawing.Size( 61, 22 );
            this.menuItemEdit.Text = "編集(&E)";
            this.menuItemEdit.DropDownOpening += new System.EventHandler( this.menuItemEdit_DropDownOpening );
            // 
            // menuItemEditCopy
            // 
            this.menuItemEditCopy.Name = "menuItemEditCopy";
            this.menuItemEditCopy.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C ) ) );
            this.menuItemEditCopy.Size = new System.Drawing.Size( 201, 22 );
            this.menuItemEditCopy.Text = "コピー(&C)";
            this.menuItemEditCopy.Click += new System.EventHandler( this.menuItemEditCopy_Click );
            // 
            // separatorEdit1
            // 
            this.separatorEdit1.Name = "separatorEdit1";
            this.separatorEdit1.Size = new System.Drawing.Size( 198, 6 );
            // 
            // menuItemEditRotate
            // 
            this.menuItemEditRotate.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemEditRotateLeft,
            this.menuItemEditRotateRight} );
            this.menuItemEditRotate.Name = "menuItemEditRotate";
            this.menuItemEditRotate.Size = new System.Drawing.Size( 201, 22 );
            this.menuItemEditRotate.Text = "画像を回転(&R)";
            // 
            // menuItemEditRotateLeft
            // 
            this.menuItemEditRotateLeft.Name = "menuItemEditRotateLeft";
            this.menuItemEditRotateLeft.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( ( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift )
                        | System.Windows.Forms.Keys.Space )
                        | System.Windows.Forms.Keys.MButton )
                        | System.Windows.Forms.Keys.LButton ) );
            this.menuItemEditRotateLeft.Size = new System.Drawing.Size( 244, 22 );
            this.menuItemEditRotateLeft.Text = "左へ90°(&L)";
            this.menuItemEditRotateLeft.Click += new System.EventHandler( this.menuItemEditRotateLeft_Click );
            // 
            // menuItemEditRotateRight
            // 
            this.menuItemEditRotateRight.Name = "menuItemEditRotateRight";
            this.menuItemEditRotateRight.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( ( ( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift )
                        | System.Windows.Forms.Keys.Space )
                        | System.Windows.Forms.Keys.MButton )
                        | System.Windows.Forms.Keys.RButton )
                        | System.Windows.Forms.Keys.LButton ) );
            this.menuItemEditRotateRight.Size = new System.Drawing.Size( 244, 22 );
            this.menuItemEditRotateRight.Text = "右へ90°(&R)";
            this.menuItemEditRotateRight.Click += new System.EventHandler( this.menuItemEditRotateRight_Click );
            // 
            // separatorEdit2
            // 
            this.separatorEdit2.Name = "separatorEdit2";
            this.separatorEdit2.Size = new System.Drawing.Size( 198, 6 );
            // 
            // menuItemEditDelete
            // 
            this.menuItemEditDelete.Name = "menuItemEditDelete";
            this.menuItemEditDelete.Size = new System.Drawing.Size( 201, 22 );
            this.menuItemEditDelete.Text = "削除(&D)";
            this.menuItemEditDelete.Click += new System.EventHandler( this.menuItemEditDelete_Click );
            // 
            // separatorEdit3
            // 
            this.separatorEdit3.Name = "separatorEdit3";
            this.separatorEdit3.Size = new System.Drawing.Size( 198, 6 );
            // 
            // menuItemEditSelectAll
            // 
            this.menuItemEditSelectAll.Name = "menuItemEditSelectAll";
            this.menuItemEditSelectAll.ShortcutKeys = ( (System.Windows.Forms.Keys)( ( System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.A ) ) );
            this.menuItemEditSelectAll.Size = new System.Drawing.Size( 201, 22 );
            this.menuItemEditSelectAll.Text = "すべて選択(&A)";
            this.menuItemEditSelectAll.Click += new System.EventHandler( this.menuItemEditSelectAll_Click );
            // 
            // menuItemScan
            // 
            this.menuItemScan.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemScanAuto,
            this.separatorScan1,
            this.menuItemScanManual,
            this.separatorScan2,
            this.menuItemScanCalibrate,
            this.separatorScan3,
            this.menuItemScanCleaning} );
            this.menuItemScan.Name = "menuItemScan";
            this.menuItemScan.Size = new System.Drawing.Size( 86, 22 );
            this.menuItemScan.Text = "スキャン(&S)";
            // 
            // menuItemScanAuto
            // 
            this.menuItemScanAuto.Name = "menuItemScanAuto";
            this.menuItemScanAuto.Size = new System.Drawing.Size( 214, 22 );
            this.menuItemScanAuto.Text = "自動スキャン(&A)";
            this.menuItemScanAuto.Click += new System.EventHandler( this.menuItemScanAuto_Click );
            // 
            // separatorScan1
            // 
            this.separatorScan1.Name = "separatorScan1";
            this.separatorScan1.Size = new System.Drawing.Size( 211, 6 );
            // 
            // menuItemScanManual
            // 
            this.menuItemScanManual.Name = "menuItemScanManual";
            this.menuItemScanManual.Size = new System.Drawing.Size( 214, 22 );
            this.menuItemScanManual.Text = "スキャン(&M)";
            this.menuItemScanManual.Click += new System.EventHandler( this.menuItemScanManual_Click );
            // 
            // separatorScan2
            // 
            this.separatorScan2.Name = "separatorScan2";
            this.separatorScan2.Size = new System.Drawing.Size( 211, 6 );
            // 
            // menuItemScanCalibrate
            // 
            this.menuItemScanCalibrate.Name = "menuItemScanCalibrate";
            this.menuItemScanCalibrate.Size = new System.Drawing.Size( 214, 22 );
            this.menuItemScanCalibrate.Text = "スキャナ校正(&K)";
            this.menuItemScanCalibrate.Click += new System.EventHandler( this.menuItemScanCalibrate_Click );
            // 
            // separatorScan3
            // 
            this.separatorScan3.Name = "separatorScan3";
            this.separatorScan3.Size = new System.Drawing.Size( 211, 6 );
            // 
            // menuItemScanCleaning
            // 
            this.menuItemScanCleaning.Name = "menuItemScanCleaning";
            this.menuItemScanCleaning.Size = new System.Drawing.Size( 214, 22 );
            this.menuItemScanCleaning.Text = "スキャナクリーニング(&C)";
            this.menuItemScanCleaning.Click += new System.EventHandler( this.menuItemScanCleaning_Click );
            // 
            // menuItemDiesel
            // 
            this.menuItemDiesel.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemDieselAuto,
            this.separatorDiesel1,
            this.menuItemDieselManual,
            this.separatorDiesel2,
            this.menuItemDieselUpload,
            this.separatorDiesel3,
            this.menuItemDieselReport,
            this.separatorDiesel4,
            this.menuItemDieselAddTicket,
            this.separatorDiesel5,
            this.menuItemDieselUserInfo} );
            this.menuItemDiesel.Name = "menuItemDiesel";
            this.menuItemDiesel.Size = new System.Drawing.Size( 111, 22 );
            this.menuItemDiesel.Text = "秘書サービス(&D)";
            this.menuItemDiesel.DropDownOpening += new System.EventHandler( this.menuItemDiesel_DropDownOpening );
            // 
            // menuItemDieselAuto
            // 
            this.menuItemDieselAuto.Name = "menuItemDieselAuto";
            this.menuItemDieselAuto.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselAuto.Text = "自動ダウンロード(&A)";
            this.menuItemDieselAuto.Click += new System.EventHandler( this.menuItemDieselAutoDownload_Click );
            // 
            // separatorDiesel1
            // 
            this.separatorDiesel1.Name = "separatorDiesel1";
            this.separatorDiesel1.Size = new System.Drawing.Size( 235, 6 );
            // 
            // menuItemDieselManual
            // 
            this.menuItemDieselManual.Name = "menuItemDieselManual";
            this.menuItemDieselManual.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselManual.Text = "ダウンロード(&M)";
            this.menuItemDieselManual.Click += new System.EventHandler( this.menuItemDieselManualDownload_Click );
            // 
            // separatorDiesel2
            // 
            this.separatorDiesel2.Name = "separatorDiesel2";
            this.separatorDiesel2.Size = new System.Drawing.Size( 235, 6 );
            // 
            // menuItemDieselUpload
            // 
            this.menuItemDieselUpload.Name = "menuItemDieselUpload";
            this.menuItemDieselUpload.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselUpload.Text = "アップロード(&U)";
            this.menuItemDieselUpload.Click += new System.EventHandler( this.menuItemDieselUpload_Click );
            // 
            // separatorDiesel3
            // 
            this.separatorDiesel3.Name = "separatorDiesel3";
            this.separatorDiesel3.Size = new System.Drawing.Size( 235, 6 );
            // 
            // menuItemDieselReport
            // 
            this.menuItemDieselReport.Name = "menuItemDieselReport";
            this.menuItemDieselReport.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselReport.Text = "秘書サービスへ誤りを報告(&R)";
            this.menuItemDieselReport.Click += new System.EventHandler( this.menuItemDieselReport_Click );
            // 
            // separatorDiesel4
            // 
            this.separatorDiesel4.Name = "separatorDiesel4";
            this.separatorDiesel4.Size = new System.Drawing.Size( 235, 6 );
            // 
            // menuItemDieselAddTicket
            // 
            this.menuItemDieselAddTicket.Name = "menuItemDieselAddTicket";
            this.menuItemDieselAddTicket.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselAddTicket.Text = "テキスト化権の追加(&T)";
            this.menuItemDieselAddTicket.Click += new System.EventHandler( this.menuItemDieselAddTicket_Click );
            // 
            // separatorDiesel5
            // 
            this.separatorDiesel5.Name = "separatorDiesel5";
            this.separatorDiesel5.Size = new System.Drawing.Size( 235, 6 );
            // 
            // menuItemDieselUserInfo
            // 
            this.menuItemDieselUserInfo.Name = "menuItemDieselUserInfo";
            this.menuItemDieselUserInfo.Size = new System.Drawing.Size( 238, 22 );
            this.menuItemDieselUserInfo.Text = "登録情報(&I)";
            this.menuItemDieselUserInfo.Click += new System.EventHandler( this.menuItemDieselUserInfo_Click );
            // 
            // menuItemHelp
            // 
            this.menuItemHelp.DropDownItems.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.menuItemHelpSite,
            this.separatorHelp1,
            this.menuItemHelpUpdate,
            this.separatorHelp2,
            this.menuItemHelpAbout} );
            this.menuItemHelp.Name = "menuItemHelp";
            this.menuItemHelp.Size = new System.Drawing.Size( 75, 22 );
            this.menuItemHelp.Text = "ヘルプ(&H)";
            // 
            // menuItemHelpSite
            // 
            this.menuItemHelpSite.Name = "menuItemHelpSite";
            this.menuItemHelpSite.Size = new System.Drawing.Size( 203, 22 );
            this.menuItemHelpSite.Text = "サポートサイト(&W)";
            this.menuItemHelpSite.Click += new System.EventHandler( this.menuItemHelpSite_Click );
            // 
            // separatorHelp1
            // 
            this.separatorHelp1.Name = "separatorHelp1";
            this.separatorHelp1.Size = new System.Drawing.Size( 200, 6 );
            // 
            // menuItemHelpUpdate
            // 
            this.menuItemHelpUpdate.Name = "menuItemHelpUpdate";
            this.menuItemHelpUpdate.Size = new System.Drawing.Size( 203, 22 );
            this.menuItemHelpUpdate.Text = "更新版の有無を確認(&U)";
            this.menuItemHelpUpdate.Click += new System.EventHandler( this.menuItemHelpCheckUpdater_Click );
            // 
            // separatorHelp2
            // 
            this.separatorHelp2.Name = "separatorHelp2";
            this.separatorHelp2.Size = new System.Drawing.Size( 200, 6 );
            // 
            // menuItemHelpAbout
            // 
            this.menuItemHelpAbout.Name = "menuItemHelpAbout";
            this.menuItemHelpAbout.Size = new System.Drawing.Size( 203, 22 );
            this.menuItemHelpAbout.Text = "バージョン情報(&A)";
            this.menuItemHelpAbout.Click += new System.EventHandler( this.menuItemHelpAbout_Click );
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.buttonStatus,
            this.toolStripSeparator1,
            this.buttonScanAuto,
            this.buttonScanManual,
            this.toolStripSeparator2,
            this.buttonDieselAuto,
            this.buttonDieselManual,
            this.toolStripSeparator3,
            this.buttonGmailSync,
            this.toolStripSeparator4,
            this.labelSearch,
            this.textBoxSearch} );
            this.toolStrip.Location = new System.Drawing.Point( 0, 26 );
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size( 850, 51 );
            this.toolStrip.TabIndex = 1;
            // 
            // buttonStatus
            // 
            this.buttonStatus.AutoSize = false;
            this.buttonStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttonStatus.Font = new System.Drawing.Font( "メイリオ", 6.25F );
            this.buttonStatus.Image = global::BizCardSecretary.Properties.Resources.StatusBest;
            this.buttonStatus.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonStatus.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonStatus.Name = "buttonStatus";
            this.buttonStatus.Size = new System.Drawing.Size( 48, 48 );
            this.buttonStatus.Text = "状態確認";
            this.buttonStatus.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonStatus.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonStatus.Click += new System.EventHandler( this.buttonStatus_Click );
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 51 );
            // 
            // buttonScanAuto
            // 
            this.buttonScanAuto.AutoSize = false;
            this.buttonScanAuto.Font = new System.Drawing.Font( "メイリオ", 7.25F );
            this.buttonScanAuto.Image = global::BizCardSecretary.Properties.Resources.ScanAuto;
            this.buttonScanAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonScanAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonScanAuto.Name = "buttonScanAuto";
            this.buttonScanAuto.Size = new System.Drawing.Size( 110, 48 );
            this.buttonScanAuto.Text = "自動スキャン";
            this.buttonScanAuto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonScanAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonScanAuto.ToolTipText = "名刺をスキャナにセットするだけで自動的にスキャンを開始します。";
            this.buttonScanAuto.Click += new System.EventHandler( this.menuItemScanAuto_Click );
            // 
            // buttonScanManual
            // 
            this.buttonScanManual.AutoSize = false;
            this.buttonScanManual.Font = new System.Drawing.Font( "メイリオ", 7.25F );
            this.buttonScanManual.Image = global::BizCardSecretary.Properties.Resources.Scan;
            this.buttonScanManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonScanManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonScanManual.Name = "buttonScanManual";
            this.buttonScanManual.Size = new System.Drawing.Size( 110, 48 );
            this.buttonScanManual.Text = "スキャン";
            this.buttonScanManual.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonScanManual.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonScanManual.ToolTipText = "名刺を手動で１枚づつスキャンするダイアログを表示します。";
            this.buttonScanManual.Click += new System.EventHandler( this.menuItemScanManual_Click );
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size( 6, 51 );
            // 
            // buttonDieselAuto
            // 
            this.buttonDieselAuto.AutoSize = false;
            this.buttonDieselAuto.Font = new System.Drawing.Font( "メイリオ", 7.25F );
            this.buttonDieselAuto.Image = global::BizCardSecretary.Properties.Resources.DieselAuto;
            this.buttonDieselAuto.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonDieselAuto.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDieselAuto.Name = "buttonDieselAuto";
            this.buttonDieselAuto.Size = new System.Drawing.Size( 110, 48 );
            this.buttonDieselAuto.Text = "自動ダウンロード";
            this.buttonDieselAuto.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDieselAuto.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDieselAuto.ToolTipText = "テキスト化が完了したデータを定期的に自動でダウンロードします。";
            this.buttonDieselAuto.Click += new System.EventHandler( this.menuItemDieselAutoDownload_Click );
            // 
            // buttonDieselManual
            // 
            this.buttonDieselManual.AutoSize = false;
            this.buttonDieselManual.Font = new System.Drawing.Font( "メイリオ", 7.25F );
            this.buttonDieselManual.Image = global::BizCardSecretary.Properties.Resources.Download;
            this.buttonDieselManual.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonDieselManual.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonDieselManual.Name = "buttonDieselManual";
            this.buttonDieselManual.Size = new System.Drawing.Size( 110, 48 );
            this.buttonDieselManual.Text = "ダウンロード";
            this.buttonDieselManual.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonDieselManual.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonDieselManual.ToolTipText = "テキスト化が完了したデータをダウンロードします。";
            this.buttonDieselManual.Click += new System.EventHandler( this.menuItemDieselManualDownload_Click );
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size( 6, 51 );
            // 
            // buttonGmailSync
            // 
            this.buttonGmailSync.AutoSize = false;
            this.buttonGmailSync.Font = new System.Drawing.Font( "メイリオ", 6.25F );
            this.buttonGmailSync.Image = global::BizCardSecretary.Properties.Resources.GmailOff_24;
            this.buttonGmailSync.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.buttonGmailSync.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttonGmailSync.Name = "buttonGmailSync";
            this.buttonGmailSync.Size = new System.Drawing.Size( 48, 48 );
            this.buttonGmailSync.Text = "Gmail直送";
            this.buttonGmailSync.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.buttonGmailSync.TextImageRelation = System.Windows.Forms.TextImageRelation.Overlay;
            this.buttonGmailSync.Click += new System.EventHandler( this.menuItemFileGmailSync_Click );
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size( 6, 51 );
            // 
            // labelSearch
            // 
            this.labelSearch.Name = "labelSearch";
            this.labelSearch.Size = new System.Drawing.Size( 44, 48 );
            this.labelSearch.Text = "検索：";
            // 
            // textBoxSearch
            // 
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.Size = new System.Drawing.Size( 150, 51 );
            this.textBoxSearch.TextBox.MinimumSize = new System.Drawing.Size( 150, 0 );
            this.textBoxSearch.TextChanged += new System.EventHandler( this.textBoxSearch_TextChanged );
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.statusLabelCount,
            this.statusLabelLastDownloadTime} );
            this.statusStrip.Location = new System.Drawing.Point( 0, 360 );
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size( 850, 22 );
            this.statusStrip.TabIndex = 2;
            // 
            // statusLabelCount
            // 
            this.statusLabelCount.Name = "statusLabelCount";
            this.statusLabelCount.Size = new System.Drawing.Size( 0, 17 );
            this.statusLabelCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // statusLabelLastDownloadTime
            // 
            this.statusLabelLastDownloadTime.Name = "statusLabelLastDownloadTime";
            this.statusLabelLastDownloadTime.Size = new System.Drawing.Size( 0, 17 );
            this.statusLabelLastDownloadTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter1.Location = new System.Drawing.Point( 0, 130 );
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size( 850, 3 );
            this.splitter1.TabIndex = 4;
            this.splitter1.TabStop = false;
            // 
            // splitter2
            // 
            this.splitter2.Location = new System.Drawing.Point( 500, 77 );
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size( 3, 53 );
            this.splitter2.TabIndex = 6;
            this.splitter2.TabStop = false;
            // 
            // backgroundWorkerScan
            // 
            this.backgroundWorkerScan.WorkerReportsProgress = true;
            this.backgroundWorkerScan.WorkerSupportsCancellation = true;
            this.backgroundWorkerScan.DoWork += new System.ComponentModel.DoWorkEventHandler( this.backgroundWorkerScan_DoWork );
            this.backgroundWorkerScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.backgroundWorkerScan_ProgressChanged );
            this.backgroundWorkerScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.backgroundWorkerScan_RunWorkerCompleted );
            // 
            // backgroundWorkerDownload
            // 
            this.backgroundWorkerDownload.WorkerReportsProgress = true;
            this.backgroundWorkerDownload.WorkerSupportsCancellation = true;
            this.backgroundWorkerDownload.DoWork += new System.ComponentModel.DoWorkEventHandler( this.backgroundWorkerDownload_DoWork );
            this.backgroundWorkerDownload.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler( this.backgroundWorkerDownload_ProgressChanged );
            this.backgroundWorkerDownload.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler( this.backgroundWorkerDownload_RunWorkerCompleted );
            // 
            // timerDownloadInterval
            // 
            this.timerDownloadInterval.Interval = Properties.Settings.Default.DownloadInterval;
            this.timerDownloadInterval.Tick += new System.EventHandler( this.timerDownloadInterval_Tick );
            // 
            // panelImage
            // 
            this.panelImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelImage.Controls.Add( this.pictureBox );
            this.panelImage.Controls.Add( this.panelImageButtons );
            this.panelImage.DataBindings.Add( new System.Windows.Forms.Binding( "Size", global::BizCardSecretary.Properties.Settings.Default, "ImageViewSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.panelImage.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelImage.Location = new System.Drawing.Point( 0, 77 );
            this.panelImage.Name = "panelImage";
            this.panelImage.Size = global::BizCardSecretary.Properties.Settings.Default.ImageViewSize;
            this.panelImage.TabIndex = 8;
            // 
            // pictureBox
            // 
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point( 0, 0 );
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size( 498, 21 );
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 11;
            this.pictureBox.TabStop = false;
            this.pictureBox.WaitOnLoad = true;
            this.pictureBox.Paint += new System.Windows.Forms.PaintEventHandler( this.pictureBox_Paint );
            // 
            // panelImageButtons
            // 
            this.panelImageButtons.Controls.Add( this.buttonRotateLeft );
            this.panelImageButtons.Controls.Add( this.buttonRotateRight );
            this.panelImageButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelImageButtons.Location = new System.Drawing.Point( 0, 21 );
            this.panelImageButtons.Name = "panelImageButtons";
            this.panelImageButtons.Size = new System.Drawing.Size( 498, 30 );
            this.panelImageButtons.TabIndex = 8;
            // 
            // buttonRotateLeft
            // 
            this.buttonRotateLeft.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonRotateLeft.Image = global::BizCardSecretary.Properties.Resources.RotateLeft;
            this.buttonRotateLeft.Location = new System.Drawing.Point( 391, 5 );
            this.buttonRotateLeft.Name = "buttonRotateLeft";
            this.buttonRotateLeft.Size = new System.Drawing.Size( 48, 23 );
            this.buttonRotateLeft.TabIndex = 6;
            this.buttonRotateLeft.UseVisualStyleBackColor = true;
            this.buttonRotateLeft.Click += new System.EventHandler( this.menuItemEditRotateLeft_Click );
            // 
            // buttonRotateRight
            // 
            this.buttonRotateRight.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.buttonRotateRight.Image = global::BizCardSecretary.Properties.Resources.RotateRight;
            this.buttonRotateRight.Location = new System.Drawing.Point( 445, 5 );
            this.buttonRotateRight.Name = "buttonRotateRight";
            this.buttonRotateRight.Size = new System.Drawing.Size( 48, 23 );
            this.buttonRotateRight.TabIndex = 7;
            this.buttonRotateRight.UseVisualStyleBackColor = true;
            this.buttonRotateRight.Click += new System.EventHandler( this.menuItemEditRotateRight_Click );
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridView.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dataGridView.Columns.AddRange( new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnId,
            this.ColumnStatus,
            this.ColumnCreatedTime,
            this.ColumnUploadedTime,
            this.ColumnDigitizedTime,
            this.ColumnName,
            this.ColumnNameYomi,
            this.ColumnCompany,
            this.ColumnCompanyYomi,
            this.ColumnDepartment,
            this.ColumnTitle,
            this.ColumnPhone,
            this.ColumnFax,
            this.ColumnEmail,
            this.ColumnUrl,
            this.ColumnPostCode,
            this.ColumnAddress,
            this.ColumnAddressBuilding,
            this.ColumnMobile,
            this.ColumnNote,
            this.ColumnOwner,
            this.ColumnFileName,
            this.ColumnRotation,
            this.ColumnRejectedReason,
            this.ColumnLanguage} );
            this.dataGridView.ContextMenuStrip = this.contextMenuStripDataGrid;
            this.dataGridView.DataBindings.Add( new System.Windows.Forms.Binding( "Size", global::BizCardSecretary.Properties.Settings.Default, "DataGridViewSize", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dataGridView.GridColor = System.Drawing.SystemColors.Control;
            this.dataGridView.Location = new System.Drawing.Point( 0, 133 );
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 21;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = global::BizCardSecretary.Properties.Settings.Default.DataGridViewSize;
            this.dataGridView.TabIndex = 9;
            this.dataGridView.VirtualMode = true;
            this.dataGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler( this.dataGridView_CellFormatting );
            this.dataGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler( this.dataGridView_CellValueChanged );
            this.dataGridView.CellToolTipTextNeeded += new System.Windows.Forms.DataGridViewCellToolTipTextNeededEventHandler( this.dataGridView_CellToolTipTextNeeded );
            this.dataGridView.SelectionChanged += new System.EventHandler( this.dataGridView_SelectionChanged );
            // 
            // ColumnId
            // 
            this.ColumnId.HeaderText = "ID";
            this.ColumnId.Name = "ColumnId";
            this.ColumnId.ReadOnly = true;
            this.ColumnId.Visible = false;
            // 
            // ColumnStatus
            // 
            this.ColumnStatus.HeaderText = "状態";
            this.ColumnStatus.Name = "ColumnStatus";
            this.ColumnStatus.ReadOnly = true;
            this.ColumnStatus.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.ColumnStatus.Width = 74;
            // 
            // ColumnCreatedTime
            // 
            this.ColumnCreatedTime.HeaderText = "スキャン日時";
            this.ColumnCreatedTime.Name = "ColumnCreatedTime";
            this.ColumnCreatedTime.ReadOnly = true;
            this.ColumnCreatedTime.Width = 200;
            // 
            // ColumnUploadedTime
            // 
            this.ColumnUploadedTime.HeaderText = "アップロード日時";
            this.ColumnUploadedTime.Name = "ColumnUploadedTime";
            this.ColumnUploadedTime.ReadOnly = true;
            this.ColumnUploadedTime.Width = 200;
            // 
            // ColumnDigitizedTime
            // 
            this.ColumnDigitizedTime.HeaderText = "テキスト化日時";
            this.ColumnDigitizedTime.Name = "ColumnDigitizedTime";
            this.ColumnDigitizedTime.ReadOnly = true;
            this.ColumnDigitizedTime.Visible = false;
            this.ColumnDigitizedTime.Width = 200;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "氏名";
            this.ColumnName.Name = "ColumnName";
            // 
            // ColumnNameYomi
            // 
            this.ColumnNameYomi.HeaderText = "氏名(ヨミ)";
            this.ColumnNameYomi.Name = "ColumnNameYomi";
            this.ColumnNameYomi.Visible = false;
            // 
            // ColumnCompany
            // 
            this.ColumnCompany.HeaderText = "会社名";
            this.ColumnCompany.Name = "ColumnCompany";
            // 
            // ColumnCompanyYomi
            // 
            this.ColumnCompanyYomi.HeaderText = "会社名(ヨミ)";
            this.ColumnCompanyYomi.Name = "ColumnCompanyYomi";
            this.ColumnCompanyYomi.Visible = false;
            // 
            // ColumnDepartment
            // 
            this.ColumnDepartment.HeaderText = "所属";
            this.ColumnDepartment.Name = "ColumnDepartment";
            this.ColumnDepartment.Visible = false;
            // 
            // ColumnTitle
            // 
            this.ColumnTitle.HeaderText = "役職";
            this.ColumnTitle.Name = "ColumnTitle";
            this.ColumnTitle.Visible = false;
            // 
            // ColumnPhone
            // 
            this.ColumnPhone.HeaderText = "電話番号";
            this.ColumnPhone.Name = "ColumnPhone";
            this.ColumnPhone.Visible = false;
            // 
            // ColumnFax
            // 
            this.ColumnFax.HeaderText = "FAX";
            this.ColumnFax.Name = "ColumnFax";
            this.ColumnFax.Visible = false;
            // 
            // ColumnEmail
            // 
            this.ColumnEmail.HeaderText = "Email";
            this.ColumnEmail.Name = "ColumnEmail";
            this.ColumnEmail.Visible = false;
            // 
            // ColumnUrl
            // 
            this.ColumnUrl.HeaderText = "URL";
            this.ColumnUrl.Name = "ColumnUrl";
            this.ColumnUrl.Visible = false;
            // 
            // ColumnPostCode
            // 
            this.ColumnPostCode.HeaderText = "郵便番号";
            this.ColumnPostCode.Name = "ColumnPostCode";
            this.ColumnPostCode.Visible = false;
            // 
            // ColumnAddress
            // 
            this.ColumnAddress.HeaderText = "住所";
            this.ColumnAddress.Name = "ColumnAddress";
            this.ColumnAddress.Visible = false;
            // 
            // ColumnAddressBuilding
            // 
            this.ColumnAddressBuilding.HeaderText = "建物名";
            this.ColumnAddressBuilding.Name = "ColumnAddressBuilding";
            this.ColumnAddressBuilding.Visible = false;
            // 
            // ColumnMobile
            // 
            this.ColumnMobile.HeaderText = "携帯電話";
            this.ColumnMobile.Name = "ColumnMobile";
            this.ColumnMobile.Visible = false;
            // 
            // ColumnNote
            // 
            this.ColumnNote.HeaderText = "メモ";
            this.ColumnNote.Name = "ColumnNote";
            this.ColumnNote.ReadOnly = true;
            this.ColumnNote.Visible = false;
            // 
            // ColumnOwner
            // 
            this.ColumnOwner.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.ColumnOwner.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ColumnOwner.HeaderText = "仕分け";
            this.ColumnOwner.Name = "ColumnOwner";
            this.ColumnOwner.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // ColumnFileName
            // 
            this.ColumnFileName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.ColumnFileName.HeaderText = "ファイル名";
            this.ColumnFileName.Name = "ColumnFileName";
            this.ColumnFileName.ReadOnly = true;
            // 
            // ColumnRotation
            // 
            this.ColumnRotation.HeaderText = "回転情報";
            this.ColumnRotation.Name = "ColumnRotation";
            this.ColumnRotation.ReadOnly = true;
            this.ColumnRotation.Visible = false;
            // 
            // ColumnRejectedReason
            // 
            this.ColumnRejectedReason.HeaderText = "破棄理由";
            this.ColumnRejectedReason.Name = "ColumnRejectedReason";
            this.ColumnRejectedReason.ReadOnly = true;
            this.ColumnRejectedReason.Visible = false;
            // 
            // ColumnLanguage
            // 
            this.ColumnLanguage.HeaderText = "言語";
            this.ColumnLanguage.Name = "ColumnLanguage";
            this.ColumnLanguage.ReadOnly = true;
            this.ColumnLanguage.Visible = false;
            // 
            // contextMenuStripDataGrid
            // 
            this.contextMenuStripDataGrid.Name = "contextMenuStripDataGrid";
            this.contextMenuStripDataGrid.Size = new System.Drawing.Size( 61, 4 );
            this.contextMenuStripDataGrid.Opening += new System.ComponentModel.CancelEventHandler( this.contextMenuStripDataGrid_Opening );
            // 
            // detailView
            // 
            this.detailView.AutoScroll = true;
            this.detailView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.detailView.Font = new System.Drawing.Font( "メイリオ", 9F );
            this.detailView.Location = new System.Drawing.Point( 503, 77 );
            this.detailView.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.detailView.Name = "detailView";
            this.detailView.Size = new System.Drawing.Size( 347, 53 );
            this.detailView.TabIndex = 7;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 96F, 96F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size( 850, 382 );
            this.Controls.Add( this.detailView );
            this.Controls.Add( this.splitter2 );
            this.Controls.Add( this.panelImage );
            this.Controls.Add( this.splitter1 );
            this.Controls.Add( this.dataGridView );
            this.Controls.Add( this.statusStrip );
            this.Controls.Add( this.toolStrip );
            this.Controls.Add( this.menuStrip );
            this.Font = new System.Drawing.Font( "メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 128 ) ) );
            this.Icon = ( (System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ) );
            this.MainMenuStrip = this.menuStrip;
            this.Margin = new System.Windows.Forms.Padding( 3, 4, 3, 4 );
            this.Name = "MainForm";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.MainForm_FormClosing );
            this.Load += new System.EventHandler( this.MainForm_Load );
            this.Shown += new System.EventHandler( this.MainForm_Shown );
            this.menuStrip.ResumeLayout( false );
            this.menuStrip.PerformLayout();
            this.toolStrip.ResumeLayout( false );
            this.toolStrip.PerformLayout();
            this.statusStrip.ResumeLayout( false );
            this.statusStrip.PerformLayout();
            this.panelImage.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.pictureBox ) ).EndInit();
            this.panelImageButtons.ResumeLayout( false );
            ( (System.ComponentModel.ISupportInitialize)( this.dataGridView ) ).EndInit();
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private BindableToolStripMenuItem menuItemFile;
        private BindableToolStripMenuItem menuItemFileExport;
        private System.Windows.Forms.ToolStripSeparator separatorFile1;
        private BindableToolStripMenuItem menuItemFileSystemPreference;
        private BindableToolStripMenuItem menuItemFileScanPreference;
        private System.Windows.Forms.ToolStripSeparator separatorFile2;
        private BindableToolStripMenuItem menuItemFileOwner;
        private BindableToolStripMenuItem menuItemFileOwnerPreference;
        private System.Windows.Forms.ToolStripSeparator separatorFileOwner1;
        private System.Windows.Forms.ToolStripSeparator separatorFile3;
        private BindableToolStripMenuItem menuItemFileGmailSync;
        private System.Windows.Forms.ToolStripSeparator separatorFile4;
        private BindableToolStripMenuItem menuItemFileExit;
        private BindableToolStripMenuItem menuItemEdit;
        private BindableToolStripMenuItem menuItemEditCopy;
        private System.Windows.Forms.ToolStripSeparator separatorEdit1;
        private BindableToolStripMenuItem menuItemEditRotate;
        private BindableToolStripMenuItem menuItemEditRotateRight;
        private BindableToolStripMenuItem menuItemEditRotateLeft;
        private System.Windows.Forms.ToolStripSeparator separatorEdit2;
        private BindableToolStripMenuItem menuItemEditDelete;
        private System.Windows.Forms.ToolStripSeparator separatorEdit3;
        private BindableToolStripMenuItem menuItemEditSelectAll;
        private BindableToolStripMenuItem menuItemScan;
        private BindableToolStripMenuItem menuItemScanAuto;
        private System.Windows.Forms.ToolStripSeparator separatorScan1;
        private BindableToolStripMenuItem menuItemScanManual;
        private System.Windows.Forms.ToolStripSeparator separatorScan2;
        private BindableToolStripMenuItem menuItemScanCalibrate;
        private System.Windows.Forms.ToolStripSeparator separatorScan3;
        private BindableToolStripMenuItem menuItemScanCleaning;
        private System.Windows.Forms.ToolStripMenuItem menuItemDiesel;
        private BindableToolStripMenuItem menuItemDieselAuto;
        private System.Windows.Forms.ToolStripSeparator separatorDiesel1;
        private BindableToolStripMenuItem menuItemDieselManual;
        private System.Windows.Forms.ToolStripSeparator separatorDiesel2;
        private BindableToolStripMenuItem menuItemDieselUpload;
        private System.Windows.Forms.ToolStripSeparator separatorDiesel3;
        private BindableToolStripMenuItem menuItemDieselReport;
        private System.Windows.Forms.ToolStripSeparator separatorDiesel4;
        private BindableToolStripMenuItem menuItemDieselAddTicket;
        private System.Windows.Forms.ToolStripMenuItem menuItemHelp;
        private BindableToolStripMenuItem menuItemHelpSite;
        private System.Windows.Forms.ToolStripSeparator separatorHelp1;
        private BindableToolStripMenuItem menuItemHelpUpdate;
        private System.Windows.Forms.ToolStripSeparator separatorHelp2;
        private BindableToolStripMenuItem menuItemHelpAbout;

        private System.Windows.Forms.ToolStrip toolStrip;
        private BindableToolStripButton buttonStatus;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private BindableToolStripButton buttonScanAuto;
        private BindableToolStripButton buttonScanManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private BindableToolStripButton buttonDieselAuto;
        private BindableToolStripButton buttonDieselManual;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private BindableToolStripButton buttonGmailSync;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel labelSearch;
        private System.Windows.Forms.ToolStripTextBox textBoxSearch;

        private System.Windows.Forms.StatusStrip statusStrip;
        private BindableToolStripStatusLabel statusLabelCount;
        private BindableToolStripStatusLabel statusLabelLastDownloadTime;
        private System.Windows.Forms.DataGridView dataGridView;

        private System.Windows.Forms.ContextMenuStrip contextMenuStripDataGrid;
        private System.Windows.Forms.Splitter splitter1;

        private System.Windows.Forms.Panel panelImage;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Panel panelImageButtons;
        private System.Windows.Forms.Button buttonRotateRight;
        private System.Windows.Forms.Button buttonRotateLeft;

        private System.Windows.Forms.Splitter splitter2;
        private DetailView detailView;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.Timer timerDownloadInterval;
        private System.ComponentModel.BackgroundWorker backgroundWorkerScan;
        private System.ComponentModel.BackgroundWorker backgroundWorkerDownload;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnId;
        private System.Windows.Forms.DataGridViewImageColumn ColumnStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCreatedTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUploadedTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDigitizedTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNameYomi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCompany;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnCompanyYomi;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnDepartment;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPhone;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFax;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnEmail;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnUrl;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnPostCode;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddress;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnAddressBuilding;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnMobile;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnNote;
        private System.Windows.Forms.DataGridViewComboBoxColumn ColumnOwner;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnFileName;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRotation;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnRejectedReason;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnLanguage;
        private System.Windows.Forms.ToolStripSeparator separatorDiesel5;
        private System.Windows.Forms.ToolStripMenuItem menuItemDieselUserInfo;
    }
}
