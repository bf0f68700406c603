/*
 * Runs the main window: a scan worker reads cards from the scanner, and a download worker, started
 * by a timer or by hand, fetches digitized results from the service. Both workers send table
 * changes to the UI thread as ReportProgress command codes, so only UI handlers write to BcsData.
 * The grid, detail view and picture box are bound to BindingSourceBcs. While a scan or download
 * changes the table, the picture box's ImageLocation binding is removed, and it is restored
 * afterwards. Menu and toolbar states are bound to a CommandStatus object that UpdateCommandStatus
 * recomputes after most actions, and modes, window placement and column widths go back into
 * Settings when the form closes.
 */
using System;
using System.IO;
using System.Text;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    public partial class MainForm : Form
    {
        #region DEVIL: フィールド変数

        /// <summary>
        /// Carries the ID of a newly created row from the UI thread back to the scan worker. The
        /// worker sets it to "" before it reports CreateNewData. The scan ProgressChanged handler
        /// stores the ID returned by CreateData, and the worker polls until the value is non-empty.
        /// The upload and the final grid selection both use this ID.
        /// </summary>
        private string _id;

        /// <summary>
        /// Created on the first Gmail sync request in the download progress handler and then reused
        /// for every later downloaded row, instead of one exporter per row.
        /// </summary>
        private GmailExporter _gmailExporter;

        /// <summary>
        /// Skips cropping once. It is set on the UI thread when the user agrees to retry after a
        /// crop failure. It is consumed and reset by the next scan pass that would crop, and it is
        /// cleared at the start of every DoWork run.
        /// </summary>
        private bool _temporaryCropOff = false;

        /// <summary>
        /// Refers to the form itself; MainForm_Load registers device notifications against its
        /// window handle.
        /// </summary>
        private MainForm _handle;

        /// <summary>
        /// RegisterDeviceInterfaceToHwnd fills this through its ref argument, and FormClosing
        /// passes it back to UnRegisterHwndFromDeviceInterface. The constructor sets it to zero
        /// before registration.
        /// </summary>
        private IntPtr _deviceNotifyPtr;

        /// <summary>
        /// Holds the enabled and checked flags, the scan and download modes and the two status-bar
        /// texts. MainForm_Load binds menu items, toolbar buttons and status labels to these
        /// properties, and the code changes those controls only through this object.
        /// </summary>
        private CommandStatus _commandStatus;

        #endregion


        #region DEVIL: スキャン

        /// <summary>
        /// Runs on the worker thread for as long as auto scan is on. Each pass waits for a card,
        /// scans it with the stored scan settings, crops it if cropping is enabled, and writes a
        /// JPEG. It then asks the UI thread to add the row, uploads it and refreshes the account
        /// counts when immediate upload is on, and finally asks the UI thread to select the row. A
        /// failure in any step is reported as an error and the loop moves on to the next card; only
        /// cancellation or a missing scanner ends the worker.
        /// </summary>
        private void backgroundWorkerScan_DoWork( object sender, DoWorkEventArgs e )
        {
            // Drops any retry request left from an earlier run, so the first card of this run is
            // cropped normally.
            _temporaryCropOff = false;

            // The loop has no exit condition of its own. It ends only through the returns and the
            // break on cancellation below, after which backgroundWorkerScan_RunWorkerCompleted
            // turns auto scan mode off.
            while ( true )
            {
                // 中止要求フラグが立っていないか確認します。
                if ( backgroundWorkerScan.CancellationPending )
                {
                    // 中止要求を検出した場合は処理をキャンセル
                    e.Cancel = true;

                    return;
                }

                // recovered becomes true only if the loop had to wait for paper. A card that was
                // already present is scanned at once, while a card that was just inserted gets the
                // settling delay below.
                bool recovered = false;

                // Polls the paper sensor every 100 ms. Each poll checks cancellation first and
                // scanner presence second, so a stop request or an unplugged scanner ends the
                // worker even while no card is inserted.
                while ( !Scanner.IsPaperOn() )
                {
                    // 中止要求フラグが立っていないか確認します。
                    if ( backgroundWorkerScan.CancellationPending )
                    {
                        // 中止要求を検出した場合は処理をキャンセル
                        e.Cancel = true;

                        return;
                    }

                    // スキャナが外れていないか確認します。
                    if ( !Scanner.HasScanner() )
                    {
                        // A vanished scanner is treated as cancellation, so the completion handler
                        // clears auto scan mode and the status button shows the scanner as
                        // stopped.
                        e.Cancel = true;

                        return;
                    }

                    recovered = true;

                    // 名刺がセットされるまで待機します。
                    Thread.Sleep( 100 );
                }

                if ( recovered )
                {
                    // 名刺がセットされてからしばらく経ってからスキャンを開始（回転待ち）
                    Thread.Sleep( 800 );
                }

                // A fresh image object is made for each pass, and the finally block closes it
                // whether the pass succeeds, throws or is cancelled.
                BcsImage bcsImage = new BcsImage();

                try
                {
                    // The picture box binding is removed while the table changes so that it does
                    // not try to load an image file that is still being written. The finally block
                    // always rebinds it. Both run on the UI thread, which owns the control.
                    Invoke( (MethodInvoker)delegate { pictureBox.DataBindings.Clear(); } );

                    // スキャンを実行します。
                    if ( !Scanner.Scan( bcsImage, (short)Settings.Default.ScanSettingResolution, (short)Settings.Default.ScanSettingLeft, (short)Settings.Default.ScanSettingTop, (short)Settings.Default.ScanSettingRight, (short)Settings.Default.ScanSettingBottom, (short)Settings.Default.ScanSettingBrightness, (short)Settings.Default.ScanSettingContrast, (short)Settings.Default.ScanSettingGamma, (short)Settings.Default.ScanSettingHighlight, (short)Settings.Default.ScanSettingShadow ) )
                    {
                        // Throwing sends a failed scan to the catch block. The catch reports the
                        // scanner's message through ShowError and the outer loop keeps running.
                        throw new Exception( Scanner.ErrorMessage );
                    }

                    // 中止要求フラグが立っていないか確認します。
                    if ( backgroundWorkerScan.CancellationPending )
                    {
                        // 中止要求を検出した場合は処理をキャンセル
                        e.Cancel = true;

                        // The break leaves the while loop from inside try, so the finally block
                        // still closes the image and restores the picture binding. DoWork then
                        // returns with e.Cancel set, and the card just scanned is neither written
                        // to disk nor added to the table.
                        break;
                    }

                    if ( Settings.Default.ScanSettingCrop )
                    {
                        // トリミング処理を実行します。
                        if ( !_temporaryCropOff )
                        {
                            // When cropping fails with the crop-too-match message, the UI handler
                            // can offer a retry with cropping skipped once.
                            if ( !bcsImage.CropBitmap() )
                            {
                                string msg = bcsImage.ErrorMessage;
                                throw new Exception( msg );
                            }
                        }
                        else
                        {
                            // Uses up the one-shot flag, so only the first card after the retry
                            // question is kept uncropped and later cards are cropped again.
                            _temporaryCropOff = false;
                        }
                    }

                    // 画像ファイルに出力します。
                    string jpgFileName = BcsData.Instance.CreateNewFileFullPath();

                    // The path comes from BcsData before the file is written. The row built below
                    // takes its FileName from the image object's JpegFileName after writing.
                    if ( !bcsImage.CreateJpgFile( jpgFileName ) )
                    {
                        throw new Exception( bcsImage.ErrorMessage );
                    }

                    // Holds the column values for the new row. The table itself changes only on
                    // the UI thread, where the progress handler passes this dictionary to
                    // CreateData with the Scanned status.
                    Dictionary<string, object> row = new Dictionary<string, object>();

                    row.Add( "FileName", bcsImage.JpegFileName );
                    // Stored in UTC; the grid's cell formatting converts it to local time for
                    // display.
                    row.Add( "CreatedTime", DateTime.UtcNow );
                    // Upload and digitize times start as the placeholder from DateTimeUtl. Cell
                    // formatting shows any value that DateTimeUtl.IsNullValue accepts as an empty
                    // cell.
                    row.Add( "UploadedTime", DateTimeUtl.CreateNullDateTime() );
                    row.Add( "DigitizedTime", DateTimeUtl.CreateNullDateTime() );
                    // The stored rotation starts from the scan setting. pictureBox_Paint applies
                    // it when drawing, and the rotate commands cycle it later.
                    row.Add( "Rotation", Settings.Default.ScanSettingRotateFlipType );
                    // A new card takes the owner filter currently chosen in the owner menu as its
                    // owner.
                    row.Add( "OwnerId", BcsData.Instance.OwnerIdMask );

                    // Cleared before reporting, so the wait loop below cannot pick up the ID of
                    // the previous card.
                    _id = "";
                    // ReportProgress posts to the UI thread, so CreateData runs there and the
                    // worker never writes to the table itself.
                    this.backgroundWorkerScan.ReportProgress( BackgroundWorkerCommands.CreateNewData, row );

                    // Waits in 100 ms steps until the UI handler stores the new ID. The UI thread
                    // must keep processing messages while the worker runs; this is why FormClosing
                    // and menuItemScanAuto_Click call DoEvents while they wait for the worker.
                    while ( _id == "" )
                    {
                        Thread.Sleep( 100 );
                    }

                    // With immediate upload on, the image is sent as soon as its row exists, using
                    // the stored account. If the upload fails, the exception ends processing for
                    // this card, and the row keeps the Scanned status.
                    if ( Settings.Default.UploadImmediately )
                    {
                        // Reads back the row created on the UI thread to get its ID and its stored
                        // file name.
                        DataRow r = BcsData.Instance.GetRowById( _id );

                        if ( !Diesel.Instance.Upload( Settings.Default.MailAddress, Settings.Default.Password, (string)r["ID"], (string)r["FileName"] ) )
                        {
                            string msg = Diesel.Instance.ErrorMessage;
                            throw new Exception( msg );
                        }

                        // Reusing the dictionary works because the UI handler has already consumed
                        // it by the time _id is set. The second message carries only the key and
                        // the new upload time, which ReplaceData applies with the Uploaded status.
                        row.Clear();

                        row.Add( "ID", _id );
                        row.Add( "UploadedTime", DateTime.UtcNow );

                        this.backgroundWorkerScan.ReportProgress( BackgroundWorkerCommands.SetUploadedFlag, row );

                        // チケット購入後であればテキスト権数などもチェックしておく
                        int dieselPayed;
                        int dieselUploaded;
                        DateTime dieselExpirationDate;

                        // The account counts are refreshed after each upload, so the
                        // remaining-ticket check in menuItemScanAuto_Click and the account info
                        // dialog see current numbers. If the check fails, the old values stay.
                        if ( Diesel.Instance.CheckAccount( Settings.Default.MailAddress, Settings.Default.Password, out dieselPayed, out dieselUploaded, out dieselExpirationDate ) )
                        {
                            Settings.Default.DieselPayed = dieselPayed;
                            Settings.Default.DieselUploaded = dieselUploaded;
                            Settings.Default.DieselExpirationDate = dieselExpirationDate;
                        }
                    }

                    // Sent only when the whole pass succeeded; the UI handler then saves the table
                    // and moves the grid to the new row.
                    this.backgroundWorkerScan.ReportProgress( BackgroundWorkerCommands.SelectData, _id );
                }
                catch ( Exception ex )
                {
                    // Any exception from scanning, cropping, writing or uploading arrives here as
                    // a message string for the UI thread to show. The loop then continues with the
                    // next card.
                    this.backgroundWorkerScan.ReportProgress( BackgroundWorkerCommands.ShowError, ex.Message );
                }
                finally
                {
                    // Closing the image here covers the cancel break and every exception path, as
                    // well as normal completion.
                    bcsImage.Close();

                    // The binding is restored on every pass, including failures, so the image view
                    // follows the grid selection again. A download that ended meanwhile may have
                    // bound it already, so it is cleared first.
                    Invoke( (MethodInvoker)delegate
                    {
                        pictureBox.DataBindings.Clear();
                        pictureBox.DataBindings.Add(
                            "ImageLocation",
                            BindingSourceBcs.Instance,
                            "FileName"
                        );
                    } );
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread for each report from the scan worker. ProgressPercentage carries a
        /// command code rather than a percentage, and UserState carries that command's data.
        /// </summary>
        private void backgroundWorkerScan_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            switch ( e.ProgressPercentage )
            {
                case BackgroundWorkerCommands.ShowError: // エラーメッセージ
                    // The strings are compared by content, so the retry question appears only when
                    // the crop error text equals Resource.ERR_SCAN_CROPTOOMATCH exactly.
                    if ( (string)e.UserState == Resource.ERR_SCAN_CROPTOOMATCH )
                    {
                        if ( MsgBox.ShowYesNo( this, Resource.ERR_SCAN_CROPTOOMATCH_RETRY, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes )
                        {
                            // The worker reads this on its next card. A No answer leaves cropping
                            // on for that card.
                            _temporaryCropOff = true;
                        }
                    }
                    else
                    {
                        MsgBox.ShowError( this, (string)e.UserState );
                    }
                    break;

                case BackgroundWorkerCommands.SelectData: // データグリッドビューの位置を調整
                    // The table is saved after every scanned card, not only when the form closes.
                    BcsData.Instance.Save();
                    UpdateStatusText();

                    // Searches for the new row by ID in grid order, because its position depends
                    // on the current sort and filter. If the filter hides the row, nothing matches
                    // and the position does not change.
                    for ( int i = 0; i < dataGridView.RowCount; i++ )
                    {
                        string id = (string)dataGridView.Rows[i].Cells[ColumnId.Name].Value;

                        if ( id == (string)e.UserState )
                        {
                            BindingSourceBcs.Instance.Position = i;

                            break;
                        }
                    }
                    break;

                case BackgroundWorkerCommands.CreateNewData:
                    // Storing the returned ID in _id is what releases the worker's wait loop.
                    _id = BcsData.Instance.CreateData( (Dictionary<string, object>)e.UserState, BcsData.Status.Scanned );
                    break;

                case BackgroundWorkerCommands.SetUploadedFlag:
                    // The dictionary holds only ID and UploadedTime, and Uploaded becomes the
                    // row's status.
                    BcsData.Instance.ReplaceData( (Dictionary<string, object>)e.UserState, BcsData.Status.Uploaded );
                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread however the worker ended: a user stop, a missing scanner or form
        /// closing. Clearing the mode here keeps the menus, toolbar and status button in step with
        /// a worker that is no longer running.
        /// </summary>
        private void backgroundWorkerScan_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            Console.WriteLine( "backgroundWorkerScan_RunWorkerCompleted e.Canceled={0}", e.Cancelled );

            _commandStatus.AutoScanMode = false;

            UpdateCommandStatus();
        }

        #endregion


        #region DEVIL: ダウンロード

        /// <summary>
        /// Runs a whole download on the worker thread. Downloader receives the worker to send its
        /// progress codes, and it also receives the DoWork arguments.
        /// </summary>
        private void backgroundWorkerDownload_DoWork( object sender, DoWorkEventArgs e )
        {
            // A null result means success; backgroundWorkerDownload_RunWorkerCompleted shows any
            // string left here as an error.
            e.Result = null;

            try
            {
                Downloader downloader = new Downloader();

                if ( !downloader.Download( backgroundWorkerDownload, e ) )
                {
                    throw new Exception( downloader.ErrorMessage );
                }
            }
            catch ( Exception ex )
            {
                // Exceptions become the result instead of escaping DoWork, so the completion
                // handler can read e.Result without it throwing for a faulted run.
                e.Result = ex.Message;
            }
        }

        private void backgroundWorkerDownload_ProgressChanged( object sender, ProgressChangedEventArgs e )
        {
            // These codes come from Downloader.Download and must match it: 1 is an error, 15 is a
            // rejected item, 20 is new data, 21 is a replacement, 22 is ignored, and 23 is a Gmail
            // sync for a row ID. 10 comes from GmailExporter during that sync and marks the row.
            switch ( e.ProgressPercentage )
            {
                // Arrives during Gmail export. The dictionary carries its own InternalStatus,
                // which ReplaceData applies as the row's new status.
                case BackgroundWorkerCommands.AddFlag: // Gmail直送済みの印
                    Dictionary<string, object> flag = (Dictionary<string, object>)e.UserState;
                    BcsData.Instance.ReplaceData( flag, (BcsData.Status)flag["InternalStatus"] );
                    break;

                case BackgroundWorkerCommands.ShowError: // エラーメッセージ
                    MsgBox.ShowError( this, (string)e.UserState );
                    break;

                case BackgroundWorkerCommands.SetRejectedFlag: // 破棄されたデータの置き換え
                    // Both flags are set. The Rejected test comes last in both the icon formatting
                    // and the tooltip, so such a row shows as rejected rather than downloaded.
                    BcsData.Status internalStatus = BcsData.Status.Downloaded | BcsData.Status.Rejected;
                    BcsData.Instance.ReplaceData( (Dictionary<string, object>)e.UserState, internalStatus );
                    break;

                case 22:
                    break;

                case BackgroundWorkerCommands.CreateNewData: // データの作成
                    // Rows that first appear through a download get the Downloaded status only.
                    BcsData.Instance.CreateData( (Dictionary<string, object>)e.UserState, BcsData.Status.Downloaded );
                    break;

                case BackgroundWorkerCommands.ReplaceDataByDownload: // データの置き換え
                    BcsData.Instance.ReplaceData( (Dictionary<string, object>)e.UserState, BcsData.Status.Downloaded );
                    break;

                case BackgroundWorkerCommands.DownloadedOneData: // Gmail直送
                    // Nothing is exported unless Gmail sync is on in settings; otherwise the
                    // downloaded row is only stored.
                    if ( Settings.Default.GmailSync )
                    {
                        if ( _gmailExporter == null )
                        {
                            _gmailExporter = new GmailExporter();
                        }

                        // If the stream cannot be opened, this row is skipped without a message.
                        if ( _gmailExporter.OpenStream() )
                        {
                            DataRow row = BcsData.Instance.GetRowById( (string)e.UserState );

                            // The download worker may have finished already and can no longer
                            // report, so the exported flag (10) goes through an idle worker, which
                            // calls this handler at once.
                            BackgroundWorker flagReporter = new BackgroundWorker();
                            flagReporter.WorkerReportsProgress = true;
                            flagReporter.ProgressChanged += backgroundWorkerDownload_ProgressChanged;

                            _gmailExporter.ExportOneLine( flagReporter, row );
                        }
                    }

                    break;
            }
        }

        /// <summary>
        /// Runs on the UI thread after every download run, whether the timer tick or
        /// StartDownloadTimer started it.
        /// </summary>
        private void backgroundWorkerDownload_RunWorkerCompleted( object sender, RunWorkerCompletedEventArgs e )
        {
            if ( e.Result != null )
            {
                MsgBox.ShowError( this, (string)e.Result );
            }
            else
            {
                // The last download time moves only on success, so a failed run leaves the earlier
                // time in the status bar.
                Settings.Default.LastDownloadedTime = DateTime.Now;
            }

            // Saved after errors too, so rows that earlier progress reports added or replaced are
            // kept.
            BcsData.Instance.Save();

            // データバインドを初期化して表示しなおす（スキャン中に戻されていれば一度外す）
            pictureBox.DataBindings.Clear();
            pictureBox.DataBindings.Add(
                "ImageLocation",
                BindingSourceBcs.Instance,
                "FileName"
            );

            UpdateStatusText();
            UpdateCommandStatus();
        }

        #endregion


        #region DEVIL: 起動・終了

        /// <summary>
        /// InitializeComponent must run first because it creates the controls that MainForm_Load
        /// binds. _commandStatus must exist before Load binds to it.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();

            _handle = this;

            _deviceNotifyPtr = IntPtr.Zero;

            _commandStatus = new CommandStatus();
        }

        /// <summary>
        /// Binds everything and restores the layout. Starting the workers is left to
        /// MainForm_Shown.
        /// </summary>
        private void MainForm_Load( object sender, EventArgs e )
        {
            // Reading Handle creates the window handle if it does not exist yet. Notifications
            // registered here arrive as WM_DEVICECHANGE in WndProc, which calls
            // menuItemScanAuto_Click when the matching device arrives and AutoScanAtDeviceArrival
            // is set.
            RegisterDeviceInterfaceToHwnd( _handle.Handle, ref _deviceNotifyPtr );

            Text = Resources.APP_TITLE;

            // Just Bind This Form's Size and Location
            if ( Settings.Default.WindowState == FormWindowState.Normal )
            {
                // Location and size are applied only when the saved state was Normal; otherwise
                // the designer's values stay.
                this.Location = Settings.Default.Location;
                this.ClientSize = Settings.Default.ClientSize;
            }

            // These are the initial modes from the last session. MainForm_Shown may still switch
            // auto scan on or off depending on the scanner and the device-arrival option.
            _commandStatus.AutoScanMode = Settings.Default.ScanAuto;
            _commandStatus.AutoDownloadMode = Settings.Default.DieselAuto;
            _commandStatus.GmailSyncMode = Settings.Default.GmailSync;

            // Each item takes its Enabled or Checked state from the named CommandStatus property.
            // The names are plain strings, so the compiler does not check them against
            // CommandStatus.
            menuItemFileExport.BindBoolean( "Enabled", _commandStatus, "FileExport", false );
            menuItemFileSystemPreference.BindBoolean( "Enabled", _commandStatus, "FileSystemPreference", false );
            menuItemFileScanPreference.BindBoolean( "Enabled", _commandStatus, "FileScannerPreference", false );
            menuItemFileOwner.BindBoolean( "Enabled", _commandStatus, "FileOwner", false );
            menuItemFileOwnerPreference.BindBoolean( "Enabled", _commandStatus, "FileOwnerPreference", false );
            menuItemFileGmailSync.BindBoolean( "Enabled", _commandStatus, "FileGmailSync", false );
            menuItemFileGmailSync.BindBoolean( "Checked", _commandStatus, "GmailSyncMode", false );
            menuItemFileExit.BindBoolean( "Enabled", _commandStatus, "FileExit", false );

            menuItemEditCopy.BindBoolean( "Enabled", _commandStatus, "EditCopy", false );
            menuItemEditRotate.BindBoolean( "Enabled", _commandStatus, "EditRotate", false );
            menuItemEditRotateLeft.BindBoolean( "Enabled", _commandStatus, "EditRotateLeft", false );
            menuItemEditRotateRight.BindBoolean( "Enabled", _commandStatus, "EditRotateRight", false );
            menuItemEditDelete.BindBoolean( "Enabled", _commandStatus, "EditDelete", false );
            menuItemEditSelectAll.BindBoolean( "Enabled", _commandStatus, "EditSelectAll", false );

            menuItemScanAuto.BindBoolean( "Enabled", _commandStatus, "DieselAuto", false );
            menuItemScanAuto.BindBoolean( "Checked", _commandStatus, "AutoScanMode", false );
            menuItemScanManual.BindBoolean( "Enabled", _commandStatus, "ScanManual", false );
            menuItemScanCalibrate.BindBoolean( "Enabled", _commandStatus, "ScanCalibrate", false );
            menuItemScanCleaning.BindBoolean( "Enabled", _commandStatus, "ScanCleaning", false );

            menuItemDieselAuto.BindBoolean( "Enabled", _commandStatus, "DieselAuto", false );
            menuItemDieselAuto.BindBoolean( "Checked", _commandStatus, "AutoDownloadMode", false );
            menuItemDieselManual.BindBoolean( "Enabled", _commandStatus, "DieselManual", false );
            menuItemDieselUpload.BindBoolean( "Enabled", _commandStatus, "DieselUpload", false );
            menuItemDieselReport.BindBoolean( "Enabled", _commandStatus, "DieselReport", false );
            menuItemDieselAddTicket.BindBoolean( "Enabled", _commandStatus, "DieselAddTicket", false );

            menuItemHelpSite.BindBoolean( "Enabled", _commandStatus, "HelpSite", false );
            menuItemHelpUpdate.BindBoolean( "Enabled", _commandStatus, "HelpUpdate", false );
            menuItemHelpAbout.BindBoolean( "Enabled", _commandStatus, "HelpAbout", false );

            buttonScanAuto.BindBoolean( "Enabled", _commandStatus, "ScanAuto", false );
            buttonScanAuto.BindBoolean( "Checked", _commandStatus, "AutoScanMode", false );
            buttonScanManual.BindBoolean( "Enabled", _commandStatus, "ScanManual", false );

            buttonDieselAuto.BindBoolean( "Enabled", _commandStatus, "DieselAuto", false );
            buttonDieselAuto.BindBoolean( "Checked", _commandStatus, "AutoDownloadMode", false );
            buttonDieselManual.BindBoolean( "Enabled", _commandStatus, "DieselManual", false );

            buttonGmailSync.BindBoolean( "Enabled", _commandStatus, "FileGmailSync", false );
            buttonGmailSync.BindBoolean( "Checked", _commandStatus, "GmailSyncMode", false );

            // Both status labels show text that UpdateStatusText writes into CommandStatus.
            statusLabelCount.BindText( "Text", _commandStatus, "StatusCount" );
            statusLabelLastDownloadTime.BindText( "Text", _commandStatus, "LastDownloadedTime" );

            // Turned off before DataSource is set, so the grid keeps only the designer columns and
            // does not add one for every table column.
            dataGridView.AutoGenerateColumns = false;

            // Each DataPropertyName must match a column name in the BcsData table. Widths come
            // from settings and are written back in FormClosing.
            dataGridView.Columns[ColumnId.Name].DataPropertyName = "ID";
            dataGridView.Columns[ColumnId.Name].Width = Settings.Default.ColumnWidthID;
            dataGridView.Columns[ColumnStatus.Name].DataPropertyName = "InternalStatus";
            dataGridView.Columns[ColumnStatus.Name].Width = Settings.Default.ColumnWidthStatus;
            dataGridView.Columns[ColumnCreatedTime.Name].DataPropertyName = "CreatedTime";
            dataGridView.Columns[ColumnCreatedTime.Name].Width = Settings.Default.ColumnWidthCreated;
            dataGridView.Columns[ColumnUploadedTime.Name].DataPropertyName = "UploadedTime";
            dataGridView.Columns[ColumnUploadedTime.Name].Width = Settings.Default.ColumnWidthUploaded;
            dataGridView.Columns[ColumnDigitizedTime.Name].DataPropertyName = "DigitizedTime";
            dataGridView.Columns[ColumnDigitizedTime.Name].Width = Settings.Default.ColumnWidthDigitized;

            dataGridView.Columns[ColumnName.Name].DataPropertyName = "Name";
            dataGridView.Columns[ColumnName.Name].Width = Settings.Default.ColumnWidhName;
            dataGridView.Columns[ColumnNameYomi.Name].DataPropertyName = "NameYomi";
            dataGridView.Columns[ColumnNameYomi.Name].Width = Settings.Default.ColumnWidthNameYomi;
            dataGridView.Columns[ColumnCompany.Name].DataPropertyName = "Company";
            dataGridView.Columns[ColumnCompany.Name].Width = Settings.Default.ColumnWidthCompany;
            dataGridView.Columns[ColumnCompanyYomi.Name].DataPropertyName = "CompanyYomi";
            dataGridView.Columns[ColumnCompanyYomi.Name].Width = Settings.Default.ColumnWidthCompanyYomi;
            dataGridView.Columns[ColumnDepartment.Name].DataPropertyName = "Department";
            dataGridView.Columns[ColumnDepartment.Name].Width = Settings.Default.ColumnWidthDepartment;
            dataGridView.Columns[ColumnTitle.Name].DataPropertyName = "Title";
            dataGridView.Columns[ColumnTitle.Name].Width = Settings.Default.ColumnWidthTitle;

            dataGridView.Columns[ColumnPhone.Name].DataPropertyName = "Phone";
            dataGridView.Columns[ColumnPhone.Name].Width = Settings.Default.ColumnWidthPhone;
            dataGridView.Columns[ColumnFax.Name].DataPropertyName = "Fax";
            dataGridView.Columns[ColumnFax.Name].Width = Settings.Default.ColumnWidthFax;
            dataGridView.Columns[ColumnEmail.Name].DataPropertyName = "Email";
            dataGridView.Columns[ColumnEmail.Name].Width = Settings.Default.ColumnWidthEmail;
            dataGridView.Columns[ColumnUrl.Name].DataPropertyName = "Url";
            dataGridView.Columns[ColumnUrl.Name].Width = Settings.Default.ColumnWidthUrl;

            dataGridView.Columns[ColumnPostCode.Name].DataPropertyName = "PostCode";
            dataGridView.Columns[ColumnPostCode.Name].Width = Settings.Default.ColumnWidthPostCode;
            dataGridView.Columns[ColumnAddress.Name].DataPropertyName = "Address";
            dataGridView.Columns[ColumnAddress.Name].Width = Settings.Default.ColumnWidthAddress;
            dataGridView.Columns[ColumnAddressBuilding.Name].DataPropertyName = "AddressBuilding";
            dataGridView.Columns[ColumnAddressBuilding.Name].Width = Settings.Default.ColumnWidthAddressBuilding;

            dataGridView.Columns[ColumnMobile.Name].DataPropertyName = "Mobile";
            dataGridView.Columns[ColumnMobile.Name].Width = Settings.Default.ColumnWidthMobile;

            dataGridView.Columns[ColumnNote.Name].DataPropertyName = "Note";
            dataGridView.Columns[ColumnNote.Name].Width = Settings.Default.ColumnWidthNote;

            dataGridView.Columns[ColumnOwner.Name].DataPropertyName = "OwnerId";
            dataGridView.Columns[ColumnOwner.Name].Width = Settings.Default.ColumnWidthOwner;
            // The owner combo shows the owner's name while the cell stores its id. Mono's combo
            // cell does not fully honour this, which is why CellFormatting and CellValueChanged
            // also handle this column.
            ColumnOwner.DisplayMember = "name";
            ColumnOwner.ValueMember = "id";
            ColumnOwner.DataSource = BindingSourceOwner.Instance;

            dataGridView.Columns[ColumnFileName.Name].DataPropertyName = "FileName";
            dataGridView.Columns[ColumnFileName.Name].Width = Settings.Default.ColumnWidthFileName;

            dataGridView.Columns[ColumnRotation.Name].DataPropertyName = "Rotation";
            dataGridView.Columns[ColumnRotation.Name].Width = Settings.Default.ColumnWidthRotation;

            dataGridView.Columns[ColumnRejectedReason.Name].DataPropertyName = "RejectedReason";
            dataGridView.Columns[ColumnRejectedReason.Name].Width = Settings.Default.ColumnWidthRejectReason;

            // The lowercase name matches the "language" column that cell formatting reads.
            dataGridView.Columns[ColumnLanguage.Name].DataPropertyName = "language";
            dataGridView.Columns[ColumnLanguage.Name].Width = Settings.Default.ColumnWidthLanguage;

            // The picture box shows the file of the current row. The scan, download and
            // manual-scan paths remove this binding while they work and add it back afterwards.
            pictureBox.DataBindings.Add(
                "ImageLocation",
                BindingSourceBcs.Instance,
                "FileName"
            );

            dataGridView.DataSource = BindingSourceBcs.Instance;

            detailView.Init();
            // Unsubscribed in FormClosing.
            BcsData.Instance.RowChanged += BcsData_RowChanged;

            SelectDataGridViewColumnHeader();

            // The designer creates the grid with header resizing disabled; header height becomes
            // automatic only here, once the columns are configured.
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        }

        /// <summary>
        /// Fires once for each changed row, so a download that touches many rows rereads the detail
        /// view bindings many times.
        /// </summary>
        private void BcsData_RowChanged( object sender, DataRowChangeEventArgs e )
        {
            // Mono can leave the detail view on the old values of a row that code changed (a
            // download, for example) and write those back on the next edit, so the bound controls
            // read the row again whenever a row changes. The owner combo is left out: it shares its
            // list position with the grid's owner column, which may hold a pick not yet stored.
            foreach ( Control control in detailView.Controls )
            {
                if ( control is ComboBox ) { continue; }
                foreach ( Binding binding in control.DataBindings )
                {
                    binding.ReadValue();
                }
            }
        }

        /// <summary>
        /// Runs once the window is visible, so the calibration question and the update check have
        /// an owner window.
        /// </summary>
        private void MainForm_Shown( object sender, EventArgs e )
        {
            if ( Scanner.HasScanner() )
            {
                if ( Scanner.IsCalibrationNeeded() && MsgBox.ShowYesNo( this, Resource.MSG_SCANNER_CALIBRATIONNEEDED, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes )
                {
                    this.menuItemScanCalibrate_Click( sender, e );
                }

                // The device-arrival option overrides the saved mode whenever a scanner is present
                // at startup.
                if ( Settings.Default.AutoScanAtDeviceArrival )
                {
                    // デバイス挿入時の動作オプションを見て自動スキャンを開始する
                    _commandStatus.AutoScanMode = true;
                }

                if ( _commandStatus.AutoScanMode )
                {
                    // 自動スキャン開始
                    this.backgroundWorkerScan.RunWorkerAsync();
                }
            }
            else
            {
                // Without a scanner, auto scan is off for this session, and FormClosing saves it
                // as off.
                _commandStatus.AutoScanMode = false;
            }

            // Stopping first lets StartDownloadTimer begin from a stopped timer.
            this.timerDownloadInterval.Stop();

            if ( _commandStatus.AutoDownloadMode )
            {
                // ダウンロードインターバルタイマーが有効な場合は自動ダウンロード開始
                this.StartDownloadTimer();
            }

            UpdateStatusText();
            UpdateCommandStatus();

            // 起動時の更新確認
            if ( Settings.Default.CheckUpdater )
            {
                // Passing false keeps the check quiet unless an update exists.
                CheckUpdater( false );
            }
        }

        private void MainForm_FormClosing( object sender, FormClosingEventArgs e )
        {
            // The modes are written first. The scan worker's completion handler, which can run
            // during the wait below, sets AutoScanMode to false, so reading it afterwards would
            // always save auto scan as off.
            Settings.Default.ScanAuto = _commandStatus.AutoScanMode;
            Settings.Default.DieselAuto = _commandStatus.AutoDownloadMode;
            Settings.Default.GmailSync = _commandStatus.GmailSyncMode;

            // バックグラウンドスキャンが実行中なら停止させます
            if ( backgroundWorkerScan.IsBusy )
            {
                // Requests the stop, then waits while pumping messages until the worker has ended.
                backgroundWorkerScan.CancelAsync();

                while ( backgroundWorkerScan.IsBusy )
                {
                    // DoEvents keeps the UI thread processing messages. The scan worker's Invoke
                    // calls and its wait for a new row ID both depend on the UI thread, and the
                    // completion handler also runs there.
                    Application.DoEvents();
                    Thread.Sleep( 100 );
                }
            }

            // バックグラウンドダウンロードが実行中なら停止させます
            if ( backgroundWorkerDownload.IsBusy )
            {
                // Waits the same way for the download worker, whose progress reports also run on
                // the UI thread.
                backgroundWorkerDownload.CancelAsync();

                while ( backgroundWorkerDownload.IsBusy )
                {
                    Application.DoEvents();
                    Thread.Sleep( 100 );
                }
            }

            // デバイス監視を停止させます
            UnRegisterHwndFromDeviceInterface( _deviceNotifyPtr );

            // After this, row changes no longer refresh the detail view.
            BcsData.Instance.RowChanged -= BcsData_RowChanged;

            // Just Bind This Form's Size and Location
            Settings.Default.WindowState = this.WindowState;
            // Location and size are stored whatever the window state; MainForm_Load applies them
            // only when the stored state is Normal.
            Settings.Default.Location = this.Location;
            Settings.Default.ClientSize = this.ClientSize;

            // Current column widths go back to the same settings that MainForm_Load read them
            // from.
            Settings.Default.ColumnWidthID = dataGridView.Columns[ColumnId.Name].Width;
            Settings.Default.ColumnWidthStatus = dataGridView.Columns[ColumnStatus.Name].Width;
            Settings.Default.ColumnWidthCreated = dataGridView.Columns[ColumnCreatedTime.Name].Width;
            Settings.Default.ColumnWidthUploaded = dataGridView.Columns[ColumnUploadedTime.Name].Width;
            Settings.Default.ColumnWidthDigitized = dataGridView.Columns[ColumnDigitizedTime.Name].Width;

            Settings.Default.ColumnWidhName = dataGridView.Columns[ColumnName.Name].Width;
            Settings.Default.ColumnWidthNameYomi = dataGridView.Columns[ColumnNameYomi.Name].Width;
            Settings.Default.ColumnWidthCompany = dataGridView.Columns[ColumnCompany.Name].Width;
            Settings.Default.ColumnWidthCompanyYomi = dataGridView.Columns[ColumnCompanyYomi.Name].Width;
            Settings.Default.ColumnWidthDepartment = dataGridView.Columns[ColumnDepartment.Name].Width;
            Settings.Default.ColumnWidthTitle = dataGridView.Columns[ColumnTitle.Name].Width;

            Settings.Default.ColumnWidthPhone = dataGridView.Columns[ColumnPhone.Name].Width;
            Settings.Default.ColumnWidthFax = dataGridView.Columns[ColumnFax.Name].Width;
            Settings.Default.ColumnWidthEmail = dataGridView.Columns[ColumnEmail.Name].Width;
            Settings.Default.ColumnWidthUrl = dataGridView.Columns[ColumnUrl.Name].Width;

            Settings.Default.ColumnWidthPostCode = dataGridView.Columns[ColumnPostCode.Name].Width;
            Settings.Default.ColumnWidthAddress = dataGridView.Columns[ColumnAddress.Name].Width;
            Settings.Default.ColumnWidthAddressBuilding = dataGridView.Columns[ColumnAddressBuilding.Name].Width;
            Settings.Default.ColumnWidthMobile = dataGridView.Columns[ColumnMobile.Name].Width;
            Settings.Default.ColumnWidthNote = dataGridView.Columns[ColumnNote.Name].Width;
            Settings.Default.ColumnWidthOwner = dataGridView.Columns[ColumnOwner.Name].Width;

            Settings.Default.ColumnWidthFileName = dataGridView.Columns[ColumnFileName.Name].Width;
            Settings.Default.ColumnWidthRotation = dataGridView.Columns[ColumnRotation.Name].Width;
            Settings.Default.ColumnWidthRejectReason = dataGridView.Columns[ColumnRejectedReason.Name].Width;
            Settings.Default.ColumnWidthLanguage = dataGridView.Columns[ColumnLanguage.Name].Width;
        }

        #endregion


        #region DEVIL: メニューの状態改称・メニューコマンドイベント・ユーザーコントロールイベント

        /// <summary>
        /// Re-adds the same item objects each time the menu opens. The grid's context menu borrows
        /// some of them, and a tool strip item belongs to only one strip at a time, so adding it to
        /// the context menu removes it from this drop-down.
        /// </summary>
        private void menuItemFile_DropDownOpening( object sender, EventArgs e )
        {
            menuItemFile.DropDownItems.Clear();

            menuItemFile.DropDownItems.Add( menuItemFileExport );
            menuItemFile.DropDownItems.Add( separatorFile1 );
            menuItemFile.DropDownItems.Add( menuItemFileSystemPreference );
            menuItemFile.DropDownItems.Add( menuItemFileScanPreference );
            menuItemFile.DropDownItems.Add( separatorFile2 );
            menuItemFile.DropDownItems.Add( menuItemFileOwner );
            menuItemFile.DropDownItems.Add( separatorFile3 );
            menuItemFile.DropDownItems.Add( menuItemFileGmailSync );
            menuItemFile.DropDownItems.Add( separatorFile4 );
            menuItemFile.DropDownItems.Add( menuItemFileExit );
        }

        /// <summary>
        /// Rebuilt on every opening from OwnerData, so owners added or renamed since the last
        /// opening appear. The preference item and its separator stay at the top.
        /// </summary>
        private void menuItemFileOwner_DropDownOpening( object sender, EventArgs e )
        {
            menuItemFileOwner.DropDownItems.Clear();

            menuItemFileOwner.DropDownItems.Add( menuItemFileOwnerPreference );
            menuItemFileOwner.DropDownItems.Add( separatorFileOwner1 );

            foreach ( DataRow owner in OwnerData.Instance.Rows )
            {
                // Owners without an id or a name cannot be filtered on, so they are left out of
                // the menu.
                if ( owner.IsNull( "id" ) || owner.IsNull( "name" ) )
                {
                    continue;
                }

                ToolStripMenuItem item = new ToolStripMenuItem( (string)owner["name"], null, menuItemFileOwner_Click );

                // menuItemFileOwner_Click reads the owner id back from Tag.
                item.Tag = owner["id"];

                // Ticks the owner whose id equals the current filter.
                if ( BcsData.Instance.OwnerIdMask == (string)owner["id"] )
                {
                    item.Checked = true;
                }

                menuItemFileOwner.DropDownItems.Add( item );
            }
        }

        /// <summary>
        /// Same rebuild as the File menu, because the context menu borrows the copy, delete and
        /// select-all items.
        /// </summary>
        private void menuItemEdit_DropDownOpening( object sender, EventArgs e )
        {
            menuItemEdit.DropDownItems.Clear();

            menuItemEdit.DropDownItems.Add( menuItemEditCopy );
            menuItemEdit.DropDownItems.Add( separatorEdit1 );
            menuItemEdit.DropDownItems.Add( menuItemEditRotate );
            menuItemEdit.DropDownItems.Add( separatorEdit2 );
            menuItemEdit.DropDownItems.Add( menuItemEditDelete );
            menuItemEdit.DropDownItems.Add( separatorEdit3 );
            menuItemEdit.DropDownItems.Add( menuItemEditSelectAll );
        }

        /// <summary>
        /// Same rebuild, because the context menu borrows the upload and report items.
        /// </summary>
        private void menuItemDiesel_DropDownOpening( object sender, EventArgs e )
        {
            menuItemDiesel.DropDownItems.Clear();

            menuItemDiesel.DropDownItems.Add( menuItemDieselAuto );
            menuItemDiesel.DropDownItems.Add( separatorDiesel1 );
            menuItemDiesel.DropDownItems.Add( menuItemDieselManual );
            menuItemDiesel.DropDownItems.Add( separatorDiesel2 );
            menuItemDiesel.DropDownItems.Add( menuItemDieselUpload );
            menuItemDiesel.DropDownItems.Add( separatorDiesel3 );
            menuItemDiesel.DropDownItems.Add( menuItemDieselReport );
            menuItemDiesel.DropDownItems.Add( separatorDiesel4 );
            menuItemDiesel.DropDownItems.Add( menuItemDieselAddTicket );
            menuItemDiesel.DropDownItems.Add( separatorDiesel5 );
            menuItemDiesel.DropDownItems.Add( menuItemDieselUserInfo );
        }

        /// <summary>
        /// Borrows items from the main menus, which take them back when their own drop-downs open.
        /// This menu therefore has the same item objects and the same bound enabled states.
        /// </summary>
        private void contextMenuStripDataGrid_Opening( object sender, CancelEventArgs e )
        {
            contextMenuStripDataGrid.Items.Clear();

            contextMenuStripDataGrid.Items.Add( menuItemFileExport );
            contextMenuStripDataGrid.Items.Add( separatorFile1 );
            contextMenuStripDataGrid.Items.Add( menuItemEditCopy );
            contextMenuStripDataGrid.Items.Add( separatorEdit1 );
            contextMenuStripDataGrid.Items.Add( menuItemDieselUpload );
            contextMenuStripDataGrid.Items.Add( menuItemDieselReport );
            contextMenuStripDataGrid.Items.Add( separatorEdit2 );
            contextMenuStripDataGrid.Items.Add( menuItemEditDelete );
            contextMenuStripDataGrid.Items.Add( separatorEdit3 );
            contextMenuStripDataGrid.Items.Add( menuItemEditSelectAll );
        }

        /// <summary>
        /// Applies column visibility from settings. It is called at load and again after the system
        /// preference dialog closes with OK.
        /// </summary>
        public void SelectDataGridViewColumnHeader()
        {
            dataGridView.Columns[ColumnId.Name].Visible = Settings.Default.ShowID;
            dataGridView.Columns[ColumnStatus.Name].Visible = Settings.Default.ShowStatus;
            dataGridView.Columns[ColumnCreatedTime.Name].Visible = Settings.Default.ShowCreatedTime;
            dataGridView.Columns[ColumnUploadedTime.Name].Visible = Settings.Default.ShowUploadedTime;
            dataGridView.Columns[ColumnDigitizedTime.Name].Visible = Settings.Default.ShowDigitizedTime;

            dataGridView.Columns[ColumnName.Name].Visible = Settings.Default.ShowName;
            dataGridView.Columns[ColumnNameYomi.Name].Visible = Settings.Default.ShowNameYomi;
            dataGridView.Columns[ColumnCompany.Name].Visible = Settings.Default.ShowCompany;
            dataGridView.Columns[ColumnCompanyYomi.Name].Visible = Settings.Default.ShowCompanyYomi;
            dataGridView.Columns[ColumnDepartment.Name].Visible = Settings.Default.ShowDepartment;
            dataGridView.Columns[ColumnTitle.Name].Visible = Settings.Default.ShowTitle;

            dataGridView.Columns[ColumnPhone.Name].Visible = Settings.Default.ShowPhone;
            dataGridView.Columns[ColumnFax.Name].Visible = Settings.Default.ShowFax;
            dataGridView.Columns[ColumnEmail.Name].Visible = Settings.Default.ShowEmail;
            dataGridView.Columns[ColumnUrl.Name].Visible = Settings.Default.ShowUrl;

            dataGridView.Columns[ColumnPostCode.Name].Visible = Settings.Default.ShowPostCode;
            dataGridView.Columns[ColumnAddress.Name].Visible = Settings.Default.ShowAddress;
            dataGridView.Columns[ColumnAddressBuilding.Name].Visible = Settings.Default.ShowAddressBuilding;
            dataGridView.Columns[ColumnMobile.Name].Visible = Settings.Default.ShowMobile;
            dataGridView.Columns[ColumnNote.Name].Visible = Settings.Default.ShowNote;
            dataGridView.Columns[ColumnOwner.Name].Visible = Settings.Default.ShowOwner;

            dataGridView.Columns[ColumnFileName.Name].Visible = Settings.Default.ShowFileName;
            dataGridView.Columns[ColumnRotation.Name].Visible = Settings.Default.ShowRotation;
            dataGridView.Columns[ColumnRejectedReason.Name].Visible = Settings.Default.ShowRejectReason;
            dataGridView.Columns[ColumnLanguage.Name].Visible = Settings.Default.ShowLanguage;
        }

        private void pictureBox_Paint( object sender, PaintEventArgs e )
        {
            // With no row or several rows selected, the placeholder image from the application
            // folder is drawn without rotation.
            int selectedRowsCount = dataGridView.SelectedRows.Count;

            // image
            string resourcePath = Path.Combine( Application.StartupPath, "hisyocard_new.jpg" );

            RotateFlipType rotateFlipType = RotateFlipType.RotateNoneFlipNone;

            if ( selectedRowsCount == 1 )
            {
                DataRowView row = (DataRowView)BindingSourceBcs.Instance.Current;

                // Each early return below leaves the picture box's own drawing of its bound
                // ImageLocation in place. This handler repaints only when a rotation has to be
                // applied.
                if ( row == null ) { return; }

                if ( row.Row.IsNull( "FileName" ) ) { return; }

                resourcePath = (string)row.Row["FileName"];

                if ( !File.Exists( resourcePath ) ) { return; }

                if ( row.Row.IsNull( "Rotation" ) ) { return; }

                rotateFlipType = (RotateFlipType)row.Row["Rotation"];

                // An unrotated image is left to the control, which draws it with its Zoom size
                // mode.
                if ( rotateFlipType == RotateFlipType.RotateNoneFlipNone ) { return; }
            }

            // color
            Graphics graph = e.Graphics;
            // Clearing erases the control's unrotated drawing before the rotated copy is painted.
            graph.Clear( SystemColors.Control );

            // The image is loaded for every paint and disposed at the end, so the file is not held
            // open between paints.
            Image image = Image.FromFile( resourcePath );

            // Rotates only the copy in memory; the file on disk is not changed.
            image.RotateFlip( rotateFlipType );

            // size
            double orgWidth = (double)image.Width;
            double orgHeight = (double)image.Height;

            double maxWidth = (double)this.pictureBox.ClientSize.Width;
            double maxHeight = (double)this.pictureBox.ClientSize.Height;

            double ratioWidth = maxWidth / orgWidth;
            double ratioHeight = maxHeight / orgHeight;

            // Whether or not an axis fits, the smaller ratio is used, so the whole image fits the
            // box without clipping. Example: a 1000×600 image in a 500×400 box gives ratios of
            // 0.5 and 0.67, so the image becomes 500×300 at a top offset of 50.
            double ratioRate = Math.Min( ratioWidth, ratioHeight );

            double newWidth = orgWidth * ratioRate;
            double newHeight = orgHeight * ratioRate;

            // location
            double newLeft = ( maxWidth - newWidth ) / 2;
            double newTop = ( maxHeight - newHeight ) / 2;

            graph.DrawImage(
                image,
                new Rectangle( (int)newLeft, (int)newTop, (int)newWidth, (int)newHeight )
            );

            image.Dispose();
        }

        /// <summary>
        /// Moves the owner list to the selected card's owner, turns the detail view on for exactly
        /// one selected row, and repaints the image for the new selection.
        /// </summary>
        private void dataGridView_SelectionChanged( object sender, EventArgs e )
        {
            DataRowView row = (DataRowView)BindingSourceBcs.Instance.Current;

            if ( row != null && !row.Row.IsNull( "OwnerId" ) )
            {
                string OwnerId = (string)row.Row["OwnerId"];

                for ( int i = 0; i < BindingSourceOwner.Instance.List.Count; i++ )
                {
                    DataRowView ownerDataRow = (DataRowView)BindingSourceOwner.Instance.List[i];

                    // The search stops at the first owner entry without an id and selects position
                    // 0, so only entries before that one can match.
                    if ( ownerDataRow.Row.IsNull( "id" ) )
                    {
                        // 仕分け未設定データは「全て」を表示
                        BindingSourceOwner.Instance.Position = 0;

                        break;
                    }

                    if ( OwnerId.Equals( (string)ownerDataRow.Row["id"] ) )
                    {
                        BindingSourceOwner.Instance.Position = i;

                        break;
                    }
                }
            }

            // Editing in the detail view is possible only with a single selection, which matches
            // the single-row rule of the rotate and report commands.
            detailView.Enabled = ( dataGridView.SelectedRows.Count == 1 );
            // Refresh calls pictureBox_Paint again, so the new row's rotation is applied.
            pictureBox.Refresh();

            UpdateCommandStatus();
        }

        /// <summary>
        /// The case numbers are column indices in the order of Columns.AddRange in
        /// InitializeComponent: 0 is ID, 1 status, 2 to 4 the times, 5 name, up to 24 language.
        /// Reordering the columns there changes which case formats which column. Each row is looked
        /// up through its hidden ID cell rather than by position.
        /// </summary>
        private void dataGridView_CellFormatting( object sender, DataGridViewCellFormattingEventArgs e )
        {
            if ( e.RowIndex < 0 || e.ColumnIndex < 0 )
            {
                return;
            }

            try
            {
                // Cells of the sorted column get a highlight colour, found by a substring test on
                // this sort text. For example, "NameYomi ASC" also contains "Name", which is why
                // some cases exclude the longer name.
                string sortExpression = BcsData.Instance.SortDescriptor;

                string id = (string)dataGridView.Rows[e.RowIndex].Cells[ColumnId.Name].Value;
                DataRow row = BcsData.Instance.GetRowById( id );

                switch ( e.ColumnIndex )
                {
                    case 1: // InternalStatus をアイコンに変換する
                        if ( !row.IsNull( "InternalStatus" ) )
                        {
                            // Later tests override earlier ones: Scanned, then Uploaded, then
                            // Downloaded, then Rejected. A row with Uploaded and Downloaded shows
                            // the downloaded icon.
                            BcsData.Status status = (BcsData.Status)(uint)row["InternalStatus"];

                            e.Value = Resources.Scanned;

                            if ( ( status & BcsData.Status.Uploaded ) == BcsData.Status.Uploaded )
                            {
                                e.Value = Resources.Uploaded;
                            }

                            if ( ( status & BcsData.Status.Downloaded ) == BcsData.Status.Downloaded )
                            {
                                e.Value = Resources.Downloaded;
                            }

                            if ( ( status & BcsData.Status.Rejected ) == BcsData.Status.Rejected )
                            {
                                e.Value = Resources.Rejected;
                            }

                            e.FormattingApplied = true;
                        }

                        // The highlight is applied even when the status value is null.
                        if ( sortExpression.Contains( "InternalStatus" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 2: // CreatedTime をローカル時刻で表示する
                        // Each time column is formatted only while it is shown, which avoids the
                        // work for hidden columns.
                        if ( Settings.Default.ShowCreatedTime )
                        {
                            if ( !row.IsNull( "CreatedTime" ) )
                            {
                                DateTime dt = (DateTime)row["CreatedTime"];

                                // The DateTimeUtl placeholder shows as an empty cell.
                                if ( DateTimeUtl.IsNullValue( dt ) )
                                {
                                    e.Value = "";
                                }
                                else
                                {
                                    // Stored values are UTC; ToLocalTime converts them for display
                                    // with the default format.
                                    e.Value = dt.ToLocalTime().ToString();
                                }

                                e.FormattingApplied = true;
                            }

                            if ( sortExpression.Contains( "CreatedTime" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 3: // UploadedTime をローカル時刻で表示する
                        if ( Settings.Default.ShowUploadedTime )
                        {
                            if ( !row.IsNull( "UploadedTime" ) )
                            {
                                DateTime dt = (DateTime)row["UploadedTime"];

                                if ( DateTimeUtl.IsNullValue( dt ) )
                                {
                                    e.Value = "";
                                }
                                else
                                {
                                    e.Value = dt.ToLocalTime().ToString();
                                }

                                if ( sortExpression.Contains( "UploadedTime" ) )
                                {
                                    e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                                }

                                e.FormattingApplied = true;
                            }

                            if ( sortExpression.Contains( "UploadedTime" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 4: // DigitizedTime をローカル時刻で表示する
                        if ( Settings.Default.ShowDigitizedTime )
                        {
                            if ( !row.IsNull( "DigitizedTime" ) )
                            {
                                DateTime dt = (DateTime)row["DigitizedTime"];

                                if ( DateTimeUtl.IsNullValue( dt ) )
                                {
                                    e.Value = "";
                                }
                                else
                                {
                                    e.Value = dt.ToLocalTime().ToString();
                                }

                                if ( sortExpression.Contains( "DigitizedTime" ) )
                                {
                                    e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                                }

                                e.FormattingApplied = true;
                            }

                            if ( sortExpression.Contains( "DigitizedTime" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 5: // Name フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowName )
                        {
                            // Example: with the sort "NameYomi DESC", Contains("Name") is true, so
                            // the NameYomi test keeps this column unhighlighted.
                            if ( sortExpression.Contains( "Name" ) && !sortExpression.Contains( "NameYomi" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 6: // NameYomi フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowNameYomi && sortExpression.Contains( "NameYomi" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 7: // Company フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowCompany )
                        {
                            // Same test as the name column: "CompanyYomi" contains "Company" and
                            // must not highlight this column.
                            if ( sortExpression.Contains( "Company" ) && !sortExpression.Contains( "CompanyYomi" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 8: // CompanyYomi フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowCompanyYomi && sortExpression.Contains( "CompanyYomi" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 9: // Department フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowDepartment && sortExpression.Contains( "Department" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 10: // Title フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowTitle && sortExpression.Contains( "Title" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 11: // Phone フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowPhone && sortExpression.Contains( "Phone" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 12: // Fax フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowFax && sortExpression.Contains( "Fax" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 13: // Email フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowEmail && sortExpression.Contains( "Email" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 14: // URL フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowUrl && sortExpression.Contains( "Url" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 15: // PostCode フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowPostCode && sortExpression.Contains( "PostCode" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 16: // Address フィールドのソートキーインジケータを表示
                        // "AddressBuilding" contains "Address", so the second test keeps the
                        // address column unhighlighted when sorting by building.
                        if ( Settings.Default.ShowAddress && sortExpression.Contains( "Address" ) && !sortExpression.Contains( "AddressBuilding" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 17: // AddressBuilding フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowAddressBuilding && sortExpression.Contains( "AddressBuilding" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 18: // Mobile フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowMobile && sortExpression.Contains( "Mobile" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 19: // Note フィールドのソートキーインジケータを表示
                        if ( Settings.Default.ShowNote && sortExpression.Contains( "Note" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 20: // OwnerId フィールドのソートキーインジケータを表示
                        // Mono の DataGridViewComboBoxCell は id をそのまま表示するので、仕分け名にする
                        DataRow owner = row.IsNull( "OwnerId" ) ? null : OwnerData.Instance.GetRowById( (string)row["OwnerId"] );

                        // A null or unknown owner id leaves the stored value as the cell text.
                        if ( owner != null )
                        {
                            e.Value = owner[OwnerData.NAME];
                            e.FormattingApplied = true;
                        }

                        if ( Settings.Default.ShowOwner && sortExpression.Contains( "OwnerId" ) )
                        {
                            e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                        }
                        break;

                    case 21: // FileName から不要なパス情報を取り除く
                        if ( Settings.Default.ShowFileName )
                        {
                            if ( !row.IsNull( "FileName" ) )
                            {
                                string fullpath = (string)row["FileName"];

                                // Only the file part of the stored full path is shown; for
                                // example, a path ending in "\data\card.jpg" shows as "card.jpg".
                                e.Value = Path.GetFileName( fullpath );
                                e.FormattingApplied = true;
                            }

                            if ( sortExpression.Contains( "FileName" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 22: // Rotation を角度で表示する
                        if ( Settings.Default.ShowRotation )
                        {
                            if ( !row.IsNull( "Rotation" ) )
                            {
                                RotateFlipType rf = (RotateFlipType)row["Rotation"];

                                string text = "";

                                switch ( rf )
                                {
                                    case RotateFlipType.RotateNoneFlipNone:
                                        text = "なし";
                                        break;

                                    case RotateFlipType.Rotate90FlipNone:
                                        text = "90";
                                        break;

                                    case RotateFlipType.Rotate180FlipNone:
                                        text = "180";
                                        break;

                                    case RotateFlipType.Rotate270FlipNone:
                                        text = "270";
                                        break;
                                }

                                // Only the four unflipped rotations get a label; any other stored
                                // value keeps its raw display.
                                if ( text != "" )
                                {
                                    e.Value = text;

                                    e.FormattingApplied = true;
                                }
                            }

                            if ( sortExpression.Contains( "Rotation" ) )
                            {
                                e.CellStyle.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
                            }
                        }
                        break;

                    case 23: // RejectedReason を文字列に変換する
                        if ( Settings.Default.ShowRejectReason && !row.IsNull( "RejectedReason" ) )
                        {
                            // Any reason value without a case of its own, including the unknown
                            // one, shows the generic unknown message.
                            Diesel.RejectedReasons rejectedReason = (Diesel.RejectedReasons)row["RejectedReason"];

                            switch ( rejectedReason )
                            {
                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_TOO_LIGHT:
                                    e.Value = Resource.MSG_REJECTED_TOOLIGHT;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_DIRTY:
                                    e.Value = Resource.MSG_REJECTED_DIRTY;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_LOSS:
                                    e.Value = Resource.MSG_REJECTED_LOSS;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_HAS_GAP:
                                    e.Value = Resource.MSG_REJECTED_HAS_GAP;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_ALL_BLACK:
                                    e.Value = Resource.MSG_REJECTED_ALLBLACK;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_ALL_WHITE:
                                    e.Value = Resource.MSG_REJECTED_ALLWHITE;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_NOT_NAME_CARD:
                                    e.Value = Resource.MSG_REJECTED_NOTNAMECARD;
                                    break;

                                case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_UNSUPPORTED_LANG:
                                    e.Value = Resource.MSG_REJECTED_UNSUPPORTEDLANG;
                                    break;

                                default:
                                    e.Value = Resource.MSG_REJECTED_UNKNOWN;
                                    break;
                            }

                            e.FormattingApplied = true;
                        }
                        break;

                    case 24: // language を言語名に変換する
                        if ( Settings.Default.ShowLanguage )
                        {
                            if ( !row.IsNull( "language" ) )
                            {
                                switch ( (string)row["language"] )
                                {
                                    case "ja":
                                        e.Value = "日本語";
                                        break;
                                    case "en":
                                        e.Value = "英語";
                                        break;
                                }

                                // Codes other than "ja" and "en" keep their raw value, which is
                                // still marked as formatted.
                                e.FormattingApplied = true;
                            }
                        }
                        break;
                }
            }
            catch ( Exception ex )
            {
                // A failure in one cell goes only to the console, and that cell keeps its
                // unformatted value.
                Console.WriteLine( string.Format( "{0} at dataGridView_CellFormatting", ex.Message ) );
            }
        }

        private void dataGridView_CellValueChanged( object sender, DataGridViewCellEventArgs e )
        {
            // Mono の DataGridViewComboBoxCell は選んだ仕分けの表示名を書き込むので、選んだ項目の id に置き換える
            ComboBox combo = dataGridView.EditingControl as ComboBox;

            // The Equals test stops the repeat: setting Value raises CellValueChanged again, and
            // on that pass the cell already holds the selected id, so nothing is written.
            if ( e.ColumnIndex == ColumnOwner.Index && combo != null && combo.SelectedValue != null && !combo.SelectedValue.Equals( dataGridView[e.ColumnIndex, e.RowIndex].Value ) )
            {
                dataGridView[e.ColumnIndex, e.RowIndex].Value = combo.SelectedValue;
            }
        }

        private void dataGridView_CellToolTipTextNeeded( object sender, DataGridViewCellToolTipTextNeededEventArgs e )
        {
            if ( e.RowIndex < 0 )
            {
                return;
            }

            try
            {
                // Copies the current view into a new table on every tooltip request and indexes it
                // by the grid row index. This assumes the grid shows rows in DefaultView order,
                // and the copy grows with the row count.
                DataTable dt = BcsData.Instance.DefaultView.ToTable();
                DataRow row = dt.Rows[e.RowIndex];

                // Builds the text with the same order of tests as the status icon, so a rejected
                // row's tooltip adds the reason in brackets.
                BcsData.Status internalStatus = (BcsData.Status)(uint)row["InternalStatus"];
                string statusText = Resource.MSG_SCANNED;

                if ( ( internalStatus & BcsData.Status.Uploaded ) == BcsData.Status.Uploaded )
                {
                    statusText = Resource.MSG_UPLOADED;
                }

                if ( ( internalStatus & BcsData.Status.Downloaded ) == BcsData.Status.Downloaded )
                {
                    statusText = Resource.MSG_DOWNLOADED;
                }

                if ( ( internalStatus & BcsData.Status.Rejected ) == BcsData.Status.Rejected )
                {
                    statusText = Resource.MSG_REJECTED;

                    if ( !row.IsNull( "RejectedReason" ) )
                    {
                        Diesel.RejectedReasons rejectedReason = (Diesel.RejectedReasons)row["RejectedReason"];

                        switch ( rejectedReason )
                        {
                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_UNKNOWN:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_UNKNOWN );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_TOO_LIGHT:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_TOOLIGHT );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_DIRTY:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_DIRTY );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_LOSS:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_LOSS );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_HAS_GAP:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_HAS_GAP );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_ALL_BLACK:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_ALLBLACK );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_ALL_WHITE:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_ALLWHITE );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_NOT_NAME_CARD:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_NOTNAMECARD );
                                break;

                            case Diesel.RejectedReasons.DATAFILESTATUS_REJECTED_UNSUPPORTED_LANG:
                                statusText += string.Format( "({0})", Resource.MSG_REJECTED_UNSUPPORTEDLANG );
                                break;
                        }
                    }
                }

                e.ToolTipText = statusText;
            }
            catch ( Exception ex )
            {
                // A failure here is shown in a dialog as well as written to the console.
                MsgBox.ShowError( this, string.Format( "{0} at dataGridView_CellToolTipTextNeeded", ex.Message ) );
                Console.WriteLine( string.Format( "{0} at dataGridView_CellToolTipTextNeeded", ex.Message ) );
            }
        }

        /// <summary>
        /// Fires every DownloadInterval milliseconds while auto download is on. A tick that comes
        /// while a download is still running is skipped.
        /// </summary>
        private void timerDownloadInterval_Tick( object sender, EventArgs e )
        {
            if ( !backgroundWorkerDownload.IsBusy )
            {
                // データバインドを初期化して表示しなおす
                pictureBox.DataBindings.Clear();

                backgroundWorkerDownload.RunWorkerAsync();
            }
        }

        private void UpdateStatusText()
        {
            // Example: 120 rows in the table with 8 matching the current search and owner filter
            // gives "120件中 8件を表示".
            _commandStatus.StatusCount = string.Format( "{0}件中 {1}件を表示　", BcsData.Instance.Rows.Count, BcsData.Instance.DefaultView.Count );

            DateTime downloadedTime = Settings.Default.LastDownloadedTime;

            // A stored time whose year is below the cutoff counts as never downloaded and leaves
            // the label empty. A default DateTime, whose year is 1, is one such value.
            if ( downloadedTime.Year < 2013 )
            {
                _commandStatus.LastDownloadedTime = "";
            }
            else
            {
                _commandStatus.LastDownloadedTime = string.Format(
                    "最終ダウンロード日時：{0}",
                    Settings.Default.LastDownloadedTime.ToString( "yyyy/MM/dd HH:mm:ss" )
                );
            }
        }

        /// <summary>
        /// Recomputes every command flag from the grid selection and the two modes. The bindings
        /// set up in MainForm_Load carry the flags to the menus and buttons.
        /// </summary>
        private void UpdateCommandStatus()
        {
            _commandStatus.FileExport = ( dataGridView.Rows.Count > 0 );

            _commandStatus.EditCopy = ( dataGridView.SelectedRows.Count > 0 );
            _commandStatus.EditRotate = ( dataGridView.SelectedRows.Count == 1 );
            _commandStatus.EditRotateLeft = ( dataGridView.SelectedRows.Count == 1 );
            _commandStatus.EditRotateRight = ( dataGridView.SelectedRows.Count == 1 );
            _commandStatus.EditDelete = ( dataGridView.SelectedRows.Count > 0 );

            // The manual scan, calibration and cleaning commands are enabled only while the auto
            // scan worker is off, because they use the same scanner.
            _commandStatus.ScanManual = !_commandStatus.AutoScanMode;
            _commandStatus.ScanCalibrate = !_commandStatus.AutoScanMode;
            _commandStatus.ScanCleaning = !_commandStatus.AutoScanMode;

            _commandStatus.DieselManual = !_commandStatus.AutoDownloadMode;
            _commandStatus.DieselUpload = ( dataGridView.SelectedRows.Count > 0 );
            _commandStatus.DieselReport = ( dataGridView.SelectedRows.Count == 1 );

            buttonGmailSync.Image = _commandStatus.GmailSyncMode ? Resources.GmailOn_24 : Resources.GmailOff_24;
            buttonGmailSync.ToolTipText = _commandStatus.GmailSyncMode ? Resource.MSG_GMAILSYNC_ON : Resource.MSG_GMAILSYNC_OFF;

            // Status level: 0 when auto scan is off, 1 when it is on, 2 when it is on and
            // immediate upload is also set. buttonStatus_Click computes the same level and must
            // stay in step with this.
            int scanner = _commandStatus.AutoScanMode ? 1 : 0;

            if ( scanner == 1 && Settings.Default.UploadImmediately )
            {
                scanner = 2;
            }

            switch ( scanner )
            {
                case 0:
                    buttonStatus.Image = Resources.StatusStop;
                    buttonStatus.ToolTipText = @"スキャナ停止中";
                    break;

                case 1:
                    buttonStatus.Image = Resources.StatusBetter;
                    buttonStatus.ToolTipText = @"スキャナ稼働中・自動アップロード停止中";
                    break;

                case 2:
                    buttonStatus.Image = Resources.StatusBest;
                    buttonStatus.ToolTipText = @"スキャナ稼働中・自動アップロード稼働中";
                    break;
            }
        }

        /// <summary>
        /// Filters the table by the search text. It also refreshes the counts, because the visible
        /// row count changes.
        /// </summary>
        private void textBoxSearch_TextChanged( object sender, EventArgs e )
        {
            BcsData.Instance.TextMask = this.textBoxSearch.Text;
            // Mono の CurrencyManager は絞り込みで一覧が縮んでも位置を直さず、一覧の表示が古いまま残るので、先頭に戻してから絞り込む
            BindingSourceBcs.Instance.Position = 0;
            BcsData.Instance.SelectData();

            UpdateStatusText();
            UpdateCommandStatus();
        }

        /// <summary>
        /// Runs one tick at once, so a download starts straight away instead of after the first
        /// full interval.
        /// </summary>
        private void StartDownloadTimer()
        {
            this.timerDownloadInterval_Tick( null, null );

            this.timerDownloadInterval.Start();
        }

        /// <summary>
        /// Shows a longer explanation of the current level, using the same 0, 1 or 2 rule as
        /// UpdateCommandStatus.
        /// </summary>
        private void buttonStatus_Click( object sender, EventArgs e )
        {
            int scanner = _commandStatus.AutoScanMode ? 1 : 0;

            if ( scanner == 1 && Settings.Default.UploadImmediately )
            {
                scanner = 2;
            }

            string message = "スキャナ停止中";

            switch ( scanner )
            {
                case 0:
                    message = "スキャナ停止中" + "\n\n名刺をスキャンするには「自動スキャン」あるいは「スキャン」ボタンを押下してください。";
                    break;

                case 1:
                    message = "スキャナ稼働中・自動アップロード停止中" + "\n\n名刺のスキャンはできますが秘書サービスへのアップロードは行われません。\n自動的に秘書サービスへアップロードするには「システム設定」で「スキャン後、直ちにアップロードする」をオンにしてください。";
                    break;

                case 2:
                    message = "スキャナ稼働中・自動アップロード稼働中" + "\n\n名刺をスキャンすると自動的に秘書サービスへアップロードされます。";
                    break;
            }

            MsgBox.ShowInfo( this, message );
        }

        #endregion


        #region DEVIL: メニューコマンド

        /// <summary>
        /// The wizard receives the current selection; with the grid's full-row selection these are
        /// whole card rows.
        /// </summary>
        private void menuItemFileExport_Click( object sender, EventArgs e )
        {
            ExportWizard.ExportWizardForm form = new ExportWizard.ExportWizardForm( dataGridView.SelectedRows );

            form.ShowDialog();
        }

        private void menuItemFileSystemPreference_Click( object sender, EventArgs e )
        {
            // Backs up every settings group the dialog can change, so a cancel can restore all of
            // them.
            Settings.Default.BackupGeneralSettings();
            Settings.Default.BackupGoogleSettings();
            Settings.Default.BackupNetworkSettings();
            Settings.Default.BackupListViewSettings();

            SystemPreferenceForm form = new SystemPreferenceForm();

            if ( form.ShowDialog() != DialogResult.OK )
            {
                // キャンセルされた場合は設定を元に戻す
                Settings.Default.RestoreGeneralSettings();
                Settings.Default.RestoreGoogleSettings();
                Settings.Default.RestoreNetworkSettings();
                Settings.Default.RestoreListViewSettings();

                return;
            }

            // The timer took its interval once in InitializeComponent, so a changed setting has to
            // be copied here.
            timerDownloadInterval.Interval = Settings.Default.DownloadInterval;

            SelectDataGridViewColumnHeader();

            // When the user turned off keeping the Google token, the stored one is cleared after
            // the dialog.
            if ( !Settings.Default.SaveGoogleRefreshToken )
            {
                Settings.Default.GoogleRefreshToken = "";
            }

            UpdateCommandStatus();
        }

        private void menuItemFileScanPreference_Click( object sender, EventArgs e )
        {
            // Auto scan is paused around the dialog by calling the toggle twice. The first call
            // cancels the worker and waits for it to end.
            bool autoScanMode = _commandStatus.AutoScanMode;

            // 自動スキャン中は一旦停止する
            if ( autoScanMode )
            {
                menuItemScanAuto_Click( sender, e );
            }

            Settings.Default.BackupScanSettings();

            ScannerPreferenceForm form = new ScannerPreferenceForm();

            if ( form.ShowDialog() != DialogResult.OK )
            {
                Settings.Default.RestoreScanSettings();
            }

            if ( autoScanMode )
            {
                // The second toggle runs the start checks again (scanner, calibration, tickets),
                // so auto scan may stay off after the dialog.
                menuItemScanAuto_Click( sender, e );
            }
        }

        private void menuItemFileOwnerPreference_Click( object sender, EventArgs e )
        {
            // Pending grid edits are committed and both tables accepted before the owner dialog
            // opens, so it works on stored values.
            BindingSourceBcs.Instance.EndEdit();
            BcsData.Instance.AcceptChanges();
            OwnerData.Instance.AcceptChanges();

            OwnerSummaryForm form = new OwnerSummaryForm();

            form.ShowDialog();
        }

        private void menuItemFileOwner_Click( object sender, EventArgs e )
        {
            ToolStripMenuItem item = (ToolStripMenuItem)sender;

            // 一覧で選んだばかりの仕分けなど、編集中の値を確定してから絞り込む
            dataGridView.EndEdit();
            BindingSourceBcs.Instance.EndEdit();
            // 検索と同じく、先頭に戻してから絞り込む（Mono）
            BindingSourceBcs.Instance.Position = 0;

            // The id placed in Tag by menuItemFileOwner_DropDownOpening becomes the filter;
            // SelectData then applies it.
            BcsData.Instance.OwnerIdMask = (string)item.Tag;
            BcsData.Instance.SelectData();

            UpdateStatusText();
            UpdateCommandStatus();
        }

        /// <summary>
        /// Flips the mode first, then asks for confirmation, and flips it back if the dialog is not
        /// confirmed. Example: off, click, start dialog cancelled, back to off.
        /// </summary>
        private void menuItemFileGmailSync_Click( object sender, EventArgs e )
        {
            _commandStatus.GmailSyncMode = !_commandStatus.GmailSyncMode;

            if ( _commandStatus.GmailSyncMode )
            {
                GmailSyncStartForm startForm = new GmailSyncStartForm();

                if ( startForm.ShowDialog() != DialogResult.OK )
                {
                    _commandStatus.GmailSyncMode = false;
                }
            }
            else
            {
                GmailSyncEndForm endForm = new GmailSyncEndForm();

                if ( endForm.ShowDialog() != DialogResult.OK )
                {
                    _commandStatus.GmailSyncMode = true;
                }

                // When sync ends and keeping the token is off, the stored Google token is cleared.
                if ( !Settings.Default.SaveGoogleRefreshToken )
                {
                    Settings.Default.GoogleRefreshToken = "";
                }
            }

            UpdateCommandStatus();
        }

        private void menuItemFileExit_Click( object sender, EventArgs e )
        {
            Close();
        }

        /// <summary>
        /// Copies the text fields of each selected card to the clipboard. Each non-empty field goes
        /// on its own line and each card ends with a blank line, so a card with only a name and an
        /// email gives "name\r\nemail\r\n\r\n".
        /// </summary>
        private void menuItemEditCopy_Click( object sender, EventArgs e )
        {
            string[] fields = new string[] {
                "Name", "NameYomi", "Company", "CompanyYomi", "Department", "Title",
                "Phone", "Fax", "Email", "Url", "PostCode", "Address", "AddressBuilding",
                "Mobile", "Note"
            };

            StringBuilder text = new StringBuilder( "" );

            // Walks the selection from the last entry to the first.
            for ( int i = dataGridView.SelectedRows.Count - 1; i >= 0; i-- )
            {
                string id = (string)dataGridView.SelectedRows[i].Cells["ColumnId"].Value;
                DataRow row = BcsData.Instance.GetRowById( id );

                if ( row == null )
                {
                    continue;
                }

                // 空でない項目を 1 行ずつ連結する
                foreach ( string field in fields )
                {
                    // Null fields count as empty and are skipped.
                    string value = row.IsNull( field ) ? "" : (string)row[field];

                    if ( value != "" )
                    {
                        text.Append( value + "\r\n" );
                    }
                }

                text.Append( "\r\n" );
            }

            // Passing true keeps the text on the clipboard after the application exits.
            Clipboard.SetDataObject( text.ToString(), true );
        }

        /// <summary>
        /// Cycles the current row counter-clockwise: none, 270, 180, 90, then none again. Any other
        /// stored value, such as a flipped one, is written back unchanged.
        /// </summary>
        private void menuItemEditRotateLeft_Click( object sender, EventArgs e )
        {
            try
            {
                DataRowView row = (DataRowView)BindingSourceBcs.Instance.Current;

                RotateFlipType rotation = RotateFlipType.RotateNoneFlipNone;

                if ( !row.Row.IsNull( "Rotation" ) )
                {
                    rotation = (RotateFlipType)row["Rotation"];
                }

                switch ( rotation )
                {
                    case RotateFlipType.RotateNoneFlipNone:
                        rotation = RotateFlipType.Rotate270FlipNone;
                        break;

                    case RotateFlipType.Rotate270FlipNone:
                        rotation = RotateFlipType.Rotate180FlipNone;
                        break;

                    case RotateFlipType.Rotate180FlipNone:
                        rotation = RotateFlipType.Rotate90FlipNone;
                        break;

                    case RotateFlipType.Rotate90FlipNone:
                        rotation = RotateFlipType.RotateNoneFlipNone;
                        break;
                }

                // Writes through the row view, so the grid's rotation column and pictureBox_Paint
                // both see the new value.
                row["Rotation"] = rotation;
            }
            catch ( Exception ex )
            {
                MsgBox.ShowError( this, ex.Message );
            }

            // Repaints even when the update failed, so the view matches whatever is now stored.
            pictureBox.Refresh();
        }

        /// <summary>
        /// Cycles clockwise: none, 90, 180, 270, then none again.
        /// </summary>
        private void menuItemEditRotateRight_Click( object sender, EventArgs e )
        {
            try
            {
                DataRowView row = (DataRowView)BindingSourceBcs.Instance.Current;

                RotateFlipType rotation = RotateFlipType.RotateNoneFlipNone;

                if ( !row.Row.IsNull( "Rotation" ) )
                {
                    rotation = (RotateFlipType)row["Rotation"];
                }

                switch ( rotation )
                {
                    case RotateFlipType.RotateNoneFlipNone:
                        rotation = RotateFlipType.Rotate90FlipNone;
                        break;

                    case RotateFlipType.Rotate270FlipNone:
                        rotation = RotateFlipType.RotateNoneFlipNone;
                        break;

                    case RotateFlipType.Rotate180FlipNone:
                        rotation = RotateFlipType.Rotate270FlipNone;
                        break;

                    case RotateFlipType.Rotate90FlipNone:
                        rotation = RotateFlipType.Rotate180FlipNone;
                        break;
                }

                row["Rotation"] = rotation;
            }
            catch ( Exception ex )
            {
                MsgBox.ShowError( this, ex.Message );
            }

            pictureBox.Refresh();
        }

        private void menuItemEditDelete_Click( object sender, EventArgs e )
        {
            // Proceeds only when the warning returns OK.
            if ( MsgBox.ShowWarning( this, Resource.MSG_DELETE_WARNING ) != DialogResult.OK )
            {
                return;
            }

            // Mono では編集中のセルの行を消すと、その行が現在のセルのまま残り、次のクリックで落ちるため、先に編集を終える
            dataGridView.EndEdit();

            // Walks the selection from the last entry to the first, looking each row up by its ID
            // cell.
            for ( int i = dataGridView.SelectedRows.Count - 1; i >= 0; i-- )
            {
                string id = (string)dataGridView.SelectedRows[i].Cells[ColumnId.Name].Value;
                DataRow row = BcsData.Instance.GetRowById( id );

                if ( row == null )
                {
                    continue;
                }

                // With DeleteFromServer set, a card that was uploaded but not yet downloaded is
                // also deleted on the server. Cards that were never uploaded, or already
                // downloaded, are deleted only locally.
                if ( Settings.Default.DeleteFromServer )
                {
                    BcsData.Status status = (BcsData.Status)(uint)row["InternalStatus"];

                    // アップロード済みでまだダウンロードしていないデータはサーバからも削除する
                    if ( ( status & BcsData.Status.Uploaded ) == BcsData.Status.Uploaded && ( status & BcsData.Status.Downloaded ) == 0 )
                    {
                        Diesel.Instance.Delete( Settings.Default.MailAddress, Settings.Default.Password, id );
                    }
                }

                // The image file is deleted as well when it still exists.
                if ( !row.IsNull( "FileName" ) )
                {
                    string fileName = (string)row["FileName"];

                    if ( File.Exists( fileName ) )
                    {
                        File.Delete( fileName );
                    }
                }

                // Delete takes a row added in this run out of the table at once and marks a loaded
                // row for removal.
                row.Delete();
            }

            // AcceptChanges takes the marked rows out of the table too (Save only writes the
            // file), so the count and the list follow.
            BcsData.Instance.AcceptChanges();
            BcsData.Instance.Save();

            UpdateStatusText();
            UpdateCommandStatus();
        }

        /// <summary>
        /// Selects every grid row, then refreshes the commands, since copy, upload and delete
        /// depend on the selection.
        /// </summary>
        private void menuItemEditSelectAll_Click( object sender, EventArgs e )
        {
            for ( int i = 0; i < dataGridView.Rows.Count; i++ )
            {
                dataGridView.Rows[i].Selected = true;
            }

            UpdateCommandStatus();
        }

        /// <summary>
        /// Flips the mode first. Each failed check below flips it back and returns before the
        /// worker starts.
        /// </summary>
        private void menuItemScanAuto_Click( object sender, EventArgs e )
        {
            _commandStatus.AutoScanMode = !_commandStatus.AutoScanMode;

            if ( _commandStatus.AutoScanMode )
            {
                if ( !Scanner.HasScanner() )
                {
                    MsgBox.ShowError( this, Scanner.ErrorMessage );
                    _commandStatus.AutoScanMode = false;

                    return;
                }

                if ( Scanner.IsCalibrationNeeded() && MsgBox.ShowYesNo( this, Resource.MSG_SCANNER_CALIBRATIONNEEDED, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes )
                {
                    _commandStatus.AutoScanMode = false;
                    menuItemScanCalibrate_Click( sender, e );

                    return;
                }

                if ( Settings.Default.UploadImmediately )
                {
                    // テキスト化権の残数を確認する
                    int remaining = Settings.Default.DieselPayed - Settings.Default.DieselUploaded;

                    if ( remaining <= 0 )
                    {
                        MsgBox.ShowError( this, Resource.MSG_REMOVEUPLOADFLAGFIRST );
                        _commandStatus.AutoScanMode = false;

                        return;
                    }
                }

                // Guards against a second start while a worker is still running.
                if ( !backgroundWorkerScan.IsBusy )
                {
                    backgroundWorkerScan.RunWorkerAsync();
                }
            }
            else if ( backgroundWorkerScan.IsBusy )
            {
                // Turning the mode off cancels the worker and waits, pumping messages, until its
                // completion handler has run.
                backgroundWorkerScan.CancelAsync();

                while ( backgroundWorkerScan.IsBusy )
                {
                    Application.DoEvents();
                    Thread.Sleep( 100 );
                }
            }

            UpdateCommandStatus();
        }

        /// <summary>
        /// Runs one scan through a modal dialog. The picture binding is removed for the whole call
        /// and restored in finally on every path, including the early return after calibration.
        /// </summary>
        private void menuItemScanManual_Click( object sender, EventArgs e )
        {
            try
            {
                pictureBox.DataBindings.Clear();

                if ( !Scanner.HasScanner() )
                {
                    throw new Exception( Scanner.ErrorMessage );
                }

                if ( Scanner.IsCalibrationNeeded() && MsgBox.ShowYesNo( this, Resource.MSG_SCANNER_CALIBRATIONNEEDED, MessageBoxDefaultButton.Button1 ) == DialogResult.Yes )
                {
                    menuItemScanCalibrate_Click( sender, e );

                    return;
                }

                ScanningForm form = new ScanningForm();

                switch ( form.ShowDialog() )
                {
                    // A cancelled dialog returns at once; the finally block still restores the
                    // binding and refreshes the view.
                    case DialogResult.Cancel:
                        return;

                    case DialogResult.No:
                        throw new Exception( form.ErrorMessage );

                    // Any other result counts as success: the table is saved, and the grid moves
                    // to the ID the dialog reports.
                    default:
                        BcsData.Instance.Save();

                        // スキャンしたデータを選択する
                        string scannedId = form.ID;

                        for ( int i = 0; i < dataGridView.RowCount; i++ )
                        {
                            string id = (string)dataGridView.Rows[i].Cells[ColumnId.Name].Value;

                            if ( id == scannedId )
                            {
                                BindingSourceBcs.Instance.Position = i;

                                break;
                            }
                        }
                        break;
                }
            }
            catch ( Exception ex )
            {
                MsgBox.ShowError( this, ex.Message );
            }
            finally
            {
                // 自動ダウンロードの終了で戻されていれば一度外す
                pictureBox.DataBindings.Clear();
                pictureBox.DataBindings.Add(
                    "ImageLocation",
                    BindingSourceBcs.Instance,
                    "FileName"
                );

                pictureBox.Refresh();

                UpdateStatusText();
                UpdateCommandStatus();
            }
        }

        private void menuItemScanCalibrate_Click( object sender, EventArgs e )
        {
            CalibratingForm form = new CalibratingForm();

            // Only No counts as failure; the form then supplies the error text.
            if ( form.ShowDialog() == DialogResult.No )
            {
                MsgBox.ShowError( this, form.ErrorMessage );
            }
        }

        private void menuItemScanCleaning_Click( object sender, EventArgs e )
        {
            CleaningForm form = new CleaningForm();

            if ( form.ShowDialog() == DialogResult.No )
            {
                MsgBox.ShowError( this, form.ErrorMessage );
            }
        }

        /// <summary>
        /// Turning the mode on downloads once at once and then starts the timer. Turning it off
        /// only stops the timer, and a download already running finishes.
        /// </summary>
        private void menuItemDieselAutoDownload_Click( object sender, EventArgs e )
        {
            _commandStatus.AutoDownloadMode = !_commandStatus.AutoDownloadMode;

            if ( _commandStatus.AutoDownloadMode )
            {
                StartDownloadTimer();
            }
            else
            {
                timerDownloadInterval.Stop();
            }

            UpdateCommandStatus();
        }

        /// <summary>
        /// Runs a download in a modal dialog with the picture binding removed, then saves the table
        /// and restores the binding whatever the result.
        /// </summary>
        private void menuItemDieselManualDownload_Click( object sender, EventArgs e )
        {
            pictureBox.DataBindings.Clear();

            DownloadingForm form = new DownloadingForm();

            DialogResult result = form.ShowDialog();

            if ( result == DialogResult.OK )
            {
                Settings.Default.LastDownloadedTime = DateTime.Now;

                // A zero count gets its own message saying no digitized data was found.
                if ( form.Downloader.DownloadedCount > 0 )
                {
                    MsgBox.ShowInfo( this, string.Format( Resource.MSG_DOWNLOADCOMPLETED, form.Downloader.DownloadedCount ) );
                }
                else
                {
                    MsgBox.ShowInfo( this, Resource.MSG_NO_DIGITIZED_DATA );
                }

                _commandStatus.LastDownloadedTime = string.Format( "最終ダウンロード日時:{0}", DateTime.Now.ToString( "yyyy/MM/dd HH:mm:ss" ) );
            }
            else if ( result == DialogResult.No )
            {
                MsgBox.ShowError( this, form.ErrorMessage );
            }

            // Saved for every dialog result, so rows already changed before a cancel or error are
            // kept.
            BcsData.Instance.Save();

            // 自動ダウンロードの終了で戻されていれば一度外す
            pictureBox.DataBindings.Clear();
            pictureBox.DataBindings.Add(
                "ImageLocation",
                BindingSourceBcs.Instance,
                "FileName"
            );

            UpdateStatusText();
            UpdateCommandStatus();
        }

        private void menuItemDieselUpload_Click( object sender, EventArgs e )
        {
            UploadingForm form = new UploadingForm( dataGridView.SelectedRows );

            switch ( form.ShowDialog() )
            {
                case DialogResult.OK:
                    // Only the count of completed uploads is shown; a No result shows the form's
                    // error text instead.
                    MsgBox.ShowInfo( this, string.Format( "{0}件のアップロードが完了しました。", form.UploadedCount ) );
                    break;

                case DialogResult.No:
                    MsgBox.ShowError( this, form.ErrorMessage );
                    break;
            }

            BcsData.Instance.Save();

            UpdateCommandStatus();
        }

        /// <summary>
        /// Asks the service to redo a digitized card. It accepts exactly one selected row that has
        /// an existing image and the Downloaded status.
        /// </summary>
        private void menuItemDieselReport_Click( object sender, EventArgs e )
        {
            if ( dataGridView.SelectedRows.Count != 1 )
            {
                return;
            }

            string id = (string)dataGridView.SelectedRows[0].Cells[ColumnId.Name].Value;
            DataRow row = BcsData.Instance.GetRowById( id );

            if ( row == null )
            {
                return;
            }

            if ( row.IsNull( "FileName" ) || !File.Exists( (string)row["FileName"] ) )
            {
                MsgBox.ShowError( this, "元画像がないデータを報告することはできません。" );

                return;
            }

            BcsData.Status status = (BcsData.Status)row["InternalStatus"];

            if ( ( status & BcsData.Status.Downloaded ) != BcsData.Status.Downloaded )
            {
                MsgBox.ShowError( this, "テキスト化が完了していないデータを報告することはできません。" );

                return;
            }

            // Every rework flag is cleared before the dialog, so the form starts with nothing
            // ticked. The dialog sets the flags for the fields the user marks.
            Settings.Default.ReworkItemName = false;
            Settings.Default.ReworkItemNameYomi = false;
            Settings.Default.ReworkItemCompany = false;
            Settings.Default.ReworkItemCompanyYomi = false;
            Settings.Default.ReworkItemDepartment = false;
            Settings.Default.ReworkItemTitle = false;
            Settings.Default.ReworkItemPostCode = false;
            Settings.Default.ReworkItemAddress = false;
            Settings.Default.ReworkItemAddressBuilding = false;
            Settings.Default.ReworkItemPhone = false;
            Settings.Default.ReworkItemFax = false;
            Settings.Default.ReworkItemMobile = false;
            Settings.Default.ReworkItemEmail = false;
            Settings.Default.ReworkItemUrl = false;
            Settings.Default.ReworkItemNote = false;

            ReworkRequestForm form = new ReworkRequestForm();

            if ( form.ShowDialog() != DialogResult.OK )
            {
                return;
            }

            string fileName = (string)row["FileName"];

            TextAttribute attribute = new TextAttribute();

            // Null fields are sent as empty strings, together with the current text of each field.
            attribute.Name = row.IsNull( "Name" ) ? "" : (string)row["Name"];
            attribute.NameYomi = row.IsNull( "NameYomi" ) ? "" : (string)row["NameYomi"];
            attribute.Company = row.IsNull( "Company" ) ? "" : (string)row["Company"];
            attribute.CompanyYomi = row.IsNull( "CompanyYomi" ) ? "" : (string)row["CompanyYomi"];
            attribute.Department = row.IsNull( "Department" ) ? "" : (string)row["Department"];
            attribute.Title = row.IsNull( "Title" ) ? "" : (string)row["Title"];
            attribute.PostCode = row.IsNull( "PostCode" ) ? "" : (string)row["PostCode"];
            attribute.Address = row.IsNull( "Address" ) ? "" : (string)row["Address"];
            attribute.AddressBuilding = row.IsNull( "AddressBuilding" ) ? "" : (string)row["AddressBuilding"];
            attribute.Phone = row.IsNull( "Phone" ) ? "" : (string)row["Phone"];
            attribute.Fax = row.IsNull( "Fax" ) ? "" : (string)row["Fax"];
            attribute.Mobile = row.IsNull( "Mobile" ) ? "" : (string)row["Mobile"];
            attribute.Email = row.IsNull( "Email" ) ? "" : (string)row["Email"];
            attribute.Url = row.IsNull( "Url" ) ? "" : (string)row["Url"];
            attribute.Note = row.IsNull( "Note" ) ? "" : (string)row["Note"];

            // The flags ticked in the dialog are copied into the request field by field.
            attribute.NeedReworkName = Settings.Default.ReworkItemName;
            attribute.NeedReworkSound = Settings.Default.ReworkItemNameYomi;
            attribute.NeedReworkCompanyName = Settings.Default.ReworkItemCompany;
            attribute.NeedReworkCompanySound = Settings.Default.ReworkItemCompanyYomi;
            attribute.NeedReworkDepartment = Settings.Default.ReworkItemDepartment;
            attribute.NeedReworkTitle = Settings.Default.ReworkItemTitle;
            attribute.NeedReworkPostCode = Settings.Default.ReworkItemPostCode;
            attribute.NeedReworkAddress = Settings.Default.ReworkItemAddress;
            attribute.NeedReworkBuilding = Settings.Default.ReworkItemAddressBuilding;
            attribute.NeedReworkPhone = Settings.Default.ReworkItemPhone;
            attribute.NeedReworkFax = Settings.Default.ReworkItemFax;
            attribute.NeedReworkMobile = Settings.Default.ReworkItemMobile;
            attribute.NeedReworkMailAddress = Settings.Default.ReworkItemEmail;
            attribute.NeedReworkUrl = Settings.Default.ReworkItemUrl;
            attribute.NeedReworkNote = Settings.Default.ReworkItemNote;

            Diesel.Instance.ReUpload( Settings.Default.MailAddress, Settings.Default.Password, id, fileName, attribute );
        }

        /// <summary>
        /// Auto scan is paused around the ticket dialog with the same double toggle as the scanner
        /// preference command. The restart can therefore fail its checks and leave auto scan off.
        /// </summary>
        private void menuItemDieselAddTicket_Click( object sender, EventArgs e )
        {
            bool autoScanMode = _commandStatus.AutoScanMode;

            // 自動スキャン中は一旦停止する
            if ( autoScanMode )
            {
                menuItemScanAuto_Click( sender, e );
            }

            TicketAddForm form = new TicketAddForm();

            form.ShowDialog();

            if ( autoScanMode )
            {
                menuItemScanAuto_Click( sender, e );
            }
        }

        private void menuItemDieselUserInfo_Click( object sender, EventArgs e )
        {
            // Remaining tickets are paid minus uploaded; for example, 100 paid and 37 uploaded
            // shows 63.
            string message = string.Format(
                Resource.MSG_ACCOUNTINFO,
                Settings.Default.MailAddress,
                Settings.Default.DieselUploaded,
                Settings.Default.DieselPayed - Settings.Default.DieselUploaded,
                Settings.Default.DieselExpirationDate.ToString( "yyyy/MM/dd" )
            );

            MsgBox.ShowInfo( this, message );
        }

        private void menuItemHelpSite_Click( object sender, EventArgs e )
        {
            Process.Start( Resource.URL_SUPPORT );
        }

        private void menuItemHelpCheckUpdater_Click( object sender, EventArgs e )
        {
            CheckUpdater( true );
        }

        // 更新版を確認する。notify が false（起動時）なら更新版がある時だけ知らせる
        private void CheckUpdater( bool notify )
        {
            // Checks for an update in a modal dialog, asks the user, downloads the installer in a
            // second dialog, then starts it and closes this form. With notify false, only an
            // available update produces a message.
            UpdaterChecker checker = new UpdaterChecker();
            UpdaterCheckingForm checkingForm = new UpdaterCheckingForm( checker );

            if ( checkingForm.ShowDialog() != DialogResult.OK )
            {
                if ( notify )
                {
                    MsgBox.ShowError( this, checker.ErrorMessage );
                }

                return;
            }

            // A successful check with no updater object means no newer version exists.
            if ( checker.Updater == null )
            {
                if ( notify )
                {
                    MsgBox.ShowInfo( this, Resource.MSG_NO_UPDATER );
                }

                return;
            }

            if ( MsgBox.ShowYesNo( this, Resource.MSG_UPDATER_AVAILABLE, MessageBoxDefaultButton.Button1 ) != DialogResult.Yes )
            {
                return;
            }

            UpdaterDownloadForm downloadForm = new UpdaterDownloadForm( checker.Updater );

            DialogResult result = downloadForm.ShowDialog();

            // Cancel returns quietly; any other result that is not OK shows the updater's error
            // text.
            if ( result == DialogResult.Cancel )
            {
                return;
            }

            if ( result != DialogResult.OK )
            {
                MsgBox.ShowError( this, checker.Updater.ErrorMessage );

                return;
            }

            // 更新版のインストーラを起動して終了する
            Process.Start( checker.Updater.TempFileName );

            // The form closes only after the installer process has been started, so FormClosing
            // saves settings and stops the workers as on a normal exit.
            Close();
        }

        private void menuItemHelpAbout_Click( object sender, EventArgs e )
        {
            AboutForm form = new AboutForm();

            form.ShowDialog();
        }

        #endregion
    }
}
