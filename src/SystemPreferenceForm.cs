/*
 * Settings dialog whose tabs edit values in Settings.Default. Every check box and text box is
 * data-bound with OnPropertyChanged, so each edit is written into Settings.Default at once, before
 * OK is pressed. Nothing in this form undoes those edits on Cancel or calls Save. The
 * download-interval combo box is the one exception: Load fills it from DownloadInterval.Instance,
 * and only the OK click copies it back. The proxy check box switches the four proxy text boxes on
 * or off, and Load runs the same handler once to set their starting state.
 */
using System;
using System.Windows.Forms;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// システム設定画面
    /// </summary>
    public class SystemPreferenceForm : System.Windows.Forms.Form
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.CheckBox checkBoxUpload;
        private System.Windows.Forms.Label labelDownloadInterval;
        /// <summary>
        /// Not data-bound; PreferenceForm_Load fills it and buttonOK_Click writes it back.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxDownloadInterval;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        /// <summary>
        /// Its CheckedChanged handler sets the Enabled state of the address, port, user ID and
        /// password text boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUseProxy;
        private System.Windows.Forms.Label labelProxyAddress;
        private System.Windows.Forms.Label labelProxyPort;
        private System.Windows.Forms.TextBox textBoxProxyAddress;
        private System.Windows.Forms.TextBox textBoxProxyPort;
        /// <summary>
        /// Bound to ProxyPassword and masked with PasswordChar, so the stored value is the typed
        /// text.
        /// </summary>
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.TextBox textBoxProxyUserId;
        private System.Windows.Forms.Label labelProxyPassword;
        private System.Windows.Forms.Label labelProxyUserId;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.TabPage tabPageNetwork;
        private System.Windows.Forms.TabPage tabPageListItem;
        private System.Windows.Forms.CheckBox checkBoxAddress;
        private System.Windows.Forms.CheckBox checkBoxPostCode;
        private System.Windows.Forms.CheckBox checkBoxUrl;
        private System.Windows.Forms.CheckBox checkBoxFileName;
        private System.Windows.Forms.CheckBox checkBoxEmail;
        private System.Windows.Forms.CheckBox checkBoxFax;
        private System.Windows.Forms.CheckBox checkBoxPhone;
        private System.Windows.Forms.CheckBox checkBoxTitle;
        private System.Windows.Forms.CheckBox checkBoxDepartment;
        private System.Windows.Forms.CheckBox checkBoxCompany_Yomi;
        private System.Windows.Forms.CheckBox checkBoxCompany;
        private System.Windows.Forms.CheckBox checkBoxName_Yomi;
        private System.Windows.Forms.CheckBox checkBoxName;
        private System.Windows.Forms.CheckBox checkBoxDigitizedTime;
        private System.Windows.Forms.CheckBox checkBoxUploadedTime;
        private System.Windows.Forms.CheckBox checkBoxCreatedTime;
        private System.Windows.Forms.CheckBox checkBoxNote;
        private System.Windows.Forms.CheckBox checkBoxMobile;
        private System.Windows.Forms.CheckBox checkBoxCheckUpdater;
        private System.Windows.Forms.CheckBox checkBoxAddressBuilding;
        private System.Windows.Forms.CheckBox checkBoxOwner;
        private System.Windows.Forms.TabPage tabPageGoogle;
        private System.Windows.Forms.TextBox textBoxGoogleExportGroupName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox checkBoxSaveGoogleRefreshToken;
        /// <summary>
        /// Like checkBoxRejectReason and checkBoxRotation, it is hidden (Visible = false), but its
        /// binding still reads and writes its setting.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxLanguage;
        private System.Windows.Forms.CheckBox checkBoxRejectReason;
        private System.Windows.Forms.CheckBox checkBoxRotation;
        /// <summary>
        /// Bound to AutoScanAtDeviceArrival on the general tab.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBox1;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, and only then are managed
            // components skipped.
            if (disposing)
            {
                // InitializeComponent never assigns components, so this check is what keeps the
                // call from failing.
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows Form デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDownloadInterval = new System.Windows.Forms.Label();
            this.comboBoxDownloadInterval = new System.Windows.Forms.ComboBox();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelProxyAddress = new System.Windows.Forms.Label();
            this.labelProxyPort = new System.Windows.Forms.Label();
            this.labelProxyPassword = new System.Windows.Forms.Label();
            this.labelProxyUserId = new System.Windows.Forms.Label();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBoxCheckUpdater = new System.Windows.Forms.CheckBox();
            this.checkBoxUpload = new System.Windows.Forms.CheckBox();
            this.tabPageGoogle = new System.Windows.Forms.TabPage();
            this.textBoxGoogleExportGroupName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxSaveGoogleRefreshToken = new System.Windows.Forms.CheckBox();
            this.tabPageNetwork = new System.Windows.Forms.TabPage();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.textBoxProxyUserId = new System.Windows.Forms.TextBox();
            this.textBoxProxyAddress = new System.Windows.Forms.TextBox();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.tabPageListItem = new System.Windows.Forms.TabPage();
            this.checkBoxLanguage = new System.Windows.Forms.CheckBox();
            this.checkBoxRejectReason = new System.Windows.Forms.CheckBox();
            this.checkBoxRotation = new System.Windows.Forms.CheckBox();
            this.checkBoxAddressBuilding = new System.Windows.Forms.CheckBox();
            this.checkBoxOwner = new System.Windows.Forms.CheckBox();
            this.checkBoxNote = new System.Windows.Forms.CheckBox();
            this.checkBoxMobile = new System.Windows.Forms.CheckBox();
            this.checkBoxAddress = new System.Windows.Forms.CheckBox();
            this.checkBoxPostCode = new System.Windows.Forms.CheckBox();
            this.checkBoxUrl = new System.Windows.Forms.CheckBox();
            this.checkBoxFileName = new System.Windows.Forms.CheckBox();
            this.checkBoxEmail = new System.Windows.Forms.CheckBox();
            this.checkBoxFax = new System.Windows.Forms.CheckBox();
            this.checkBoxPhone = new System.Windows.Forms.CheckBox();
            this.checkBoxTitle = new System.Windows.Forms.CheckBox();
            this.checkBoxDepartment = new System.Windows.Forms.CheckBox();
            this.checkBoxCompany_Yomi = new System.Windows.Forms.CheckBox();
            this.checkBoxCompany = new System.Windows.Forms.CheckBox();
            this.checkBoxName_Yomi = new System.Windows.Forms.CheckBox();
            this.checkBoxName = new System.Windows.Forms.CheckBox();
            this.checkBoxDigitizedTime = new System.Windows.Forms.CheckBox();
            this.checkBoxUploadedTime = new System.Windows.Forms.CheckBox();
            this.checkBoxCreatedTime = new System.Windows.Forms.CheckBox();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.tabPageGoogle.SuspendLayout();
            this.tabPageNetwork.SuspendLayout();
            this.tabPageListItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelDownloadInterval
            // 
            this.labelDownloadInterval.AutoSize = true;
            this.labelDownloadInterval.Location = new System.Drawing.Point(9, 71);
            this.labelDownloadInterval.Name = "labelDownloadInterval";
            this.labelDownloadInterval.Size = new System.Drawing.Size(152, 18);
            this.labelDownloadInterval.TabIndex = 2;
            this.labelDownloadInterval.Text = "自動ダウンロードの間隔：";
            // 
            // comboBoxDownloadInterval
            // 
            this.comboBoxDownloadInterval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDownloadInterval.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxDownloadInterval.FormattingEnabled = true;//アイテムを定数ではなく動的に読み込んで追加します
            this.comboBoxDownloadInterval.Location = new System.Drawing.Point(167, 68);
            this.comboBoxDownloadInterval.Name = "comboBoxDownloadInterval";
            this.comboBoxDownloadInterval.Size = new System.Drawing.Size(132, 26);
            this.comboBoxDownloadInterval.TabIndex = 3;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(286, 333);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 27);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(377, 333);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 27);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // labelProxyAddress
            // 
            this.labelProxyAddress.AutoSize = true;
            this.labelProxyAddress.Location = new System.Drawing.Point(38, 43);
            this.labelProxyAddress.Name = "labelProxyAddress";
            this.labelProxyAddress.Size = new System.Drawing.Size(68, 18);
            this.labelProxyAddress.TabIndex = 2;
            this.labelProxyAddress.Text = "アドレス：";
            // 
            // labelProxyPort
            // 
            this.labelProxyPort.AutoSize = true;
            this.labelProxyPort.Location = new System.Drawing.Point(50, 74);
            this.labelProxyPort.Name = "labelProxyPort";
            this.labelProxyPort.Size = new System.Drawing.Size(56, 18);
            this.labelProxyPort.TabIndex = 4;
            this.labelProxyPort.Text = "ポート：";
            // 
            // labelProxyPassword
            // 
            this.labelProxyPassword.AutoSize = true;
            this.labelProxyPassword.Location = new System.Drawing.Point(26, 136);
            this.labelProxyPassword.Name = "labelProxyPassword";
            this.labelProxyPassword.Size = new System.Drawing.Size(80, 18);
            this.labelProxyPassword.TabIndex = 8;
            this.labelProxyPassword.Text = "パスワード：";
            // 
            // labelProxyUserId
            // 
            this.labelProxyUserId.AutoSize = true;
            this.labelProxyUserId.Location = new System.Drawing.Point(24, 105);
            this.labelProxyUserId.Name = "labelProxyUserId";
            this.labelProxyUserId.Size = new System.Drawing.Size(82, 18);
            this.labelProxyUserId.TabIndex = 6;
            this.labelProxyUserId.Text = "ユーザーID：";
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageGoogle);
            this.tabControl.Controls.Add(this.tabPageNetwork);
            this.tabControl.Controls.Add(this.tabPageListItem);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(474, 327);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.checkBox1);
            this.tabPageGeneral.Controls.Add(this.checkBoxCheckUpdater);
            this.tabPageGeneral.Controls.Add(this.checkBoxUpload);
            this.tabPageGeneral.Controls.Add(this.labelDownloadInterval);
            this.tabPageGeneral.Controls.Add(this.comboBoxDownloadInterval);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 27);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(466, 296);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "一般";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Checked = global::BizCardSecretary.Properties.Settings.Default.AutoScanAtDeviceArrival;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "AutoScanAtDeviceArrival", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBox1.Location = new System.Drawing.Point(12, 12);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(291, 22);
            this.checkBox1.TabIndex = 0;
            this.checkBox1.Text = "スキャナが接続されたら自動スキャンを開始する";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // checkBoxCheckUpdater
            // 
            this.checkBoxCheckUpdater.AutoSize = true;
            this.checkBoxCheckUpdater.Checked = global::BizCardSecretary.Properties.Settings.Default.CheckUpdater;
            this.checkBoxCheckUpdater.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCheckUpdater.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "CheckUpdater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxCheckUpdater.Location = new System.Drawing.Point(12, 100);
            this.checkBoxCheckUpdater.Name = "checkBoxCheckUpdater";
            this.checkBoxCheckUpdater.Size = new System.Drawing.Size(207, 22);
            this.checkBoxCheckUpdater.TabIndex = 4;
            this.checkBoxCheckUpdater.Text = "起動時に更新版の有無を確認する";
            this.checkBoxCheckUpdater.UseVisualStyleBackColor = true;
            // 
            // checkBoxUpload
            // 
            this.checkBoxUpload.AutoSize = true;
            this.checkBoxUpload.Checked = global::BizCardSecretary.Properties.Settings.Default.UploadImmediately;
            this.checkBoxUpload.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUpload.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "UploadImmediately", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUpload.Location = new System.Drawing.Point(12, 40);
            this.checkBoxUpload.Name = "checkBoxUpload";
            this.checkBoxUpload.Size = new System.Drawing.Size(231, 22);
            this.checkBoxUpload.TabIndex = 1;
            this.checkBoxUpload.Text = "スキャン後、直ちにアップロードする";
            this.checkBoxUpload.UseVisualStyleBackColor = true;
            // 
            // tabPageGoogle
            // 
            this.tabPageGoogle.Controls.Add(this.textBoxGoogleExportGroupName);
            this.tabPageGoogle.Controls.Add(this.label1);
            this.tabPageGoogle.Controls.Add(this.checkBoxSaveGoogleRefreshToken);
            this.tabPageGoogle.Location = new System.Drawing.Point(4, 27);
            this.tabPageGoogle.Name = "tabPageGoogle";
            this.tabPageGoogle.Size = new System.Drawing.Size(466, 296);
            this.tabPageGoogle.TabIndex = 3;
            this.tabPageGoogle.Text = "Google連絡先連携";
            this.tabPageGoogle.UseVisualStyleBackColor = true;
            // 
            // textBoxGoogleExportGroupName
            // 
            this.textBoxGoogleExportGroupName.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "GmailGroupName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxGoogleExportGroupName.Location = new System.Drawing.Point(167, 40);
            this.textBoxGoogleExportGroupName.Name = "textBoxGoogleExportGroupName";
            this.textBoxGoogleExportGroupName.Size = new System.Drawing.Size(291, 25);
            this.textBoxGoogleExportGroupName.TabIndex = 4;
            this.textBoxGoogleExportGroupName.Text = global::BizCardSecretary.Properties.Settings.Default.GmailGroupName;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 43);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(152, 18);
            this.label1.TabIndex = 3;
            this.label1.Text = "エクスポート先グループ：";
            // 
            // checkBoxSaveGoogleRefreshToken
            // 
            this.checkBoxSaveGoogleRefreshToken.AutoSize = true;
            this.checkBoxSaveGoogleRefreshToken.Checked = global::BizCardSecretary.Properties.Settings.Default.SaveGoogleRefreshToken;
            this.checkBoxSaveGoogleRefreshToken.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxSaveGoogleRefreshToken.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "SaveGoogleRefreshToken", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxSaveGoogleRefreshToken.Location = new System.Drawing.Point(12, 12);
            this.checkBoxSaveGoogleRefreshToken.Name = "checkBoxSaveGoogleRefreshToken";
            this.checkBoxSaveGoogleRefreshToken.Size = new System.Drawing.Size(169, 16);
            this.checkBoxSaveGoogleRefreshToken.TabIndex = 2;
            this.checkBoxSaveGoogleRefreshToken.Text = "Googleの認証情報を保持する";
            this.checkBoxSaveGoogleRefreshToken.UseVisualStyleBackColor = true;
            // 
            // tabPageNetwork
            // 
            this.tabPageNetwork.Controls.Add(this.checkBoxUseProxy);
            this.tabPageNetwork.Controls.Add(this.textBoxProxyPassword);
            this.tabPageNetwork.Controls.Add(this.labelProxyAddress);
            this.tabPageNetwork.Controls.Add(this.labelProxyPort);
            this.tabPageNetwork.Controls.Add(this.labelProxyPassword);
            this.tabPageNetwork.Controls.Add(this.labelProxyUserId);
            this.tabPageNetwork.Controls.Add(this.textBoxProxyUserId);
            this.tabPageNetwork.Controls.Add(this.textBoxProxyAddress);
            this.tabPageNetwork.Controls.Add(this.textBoxProxyPort);
            this.tabPageNetwork.Location = new System.Drawing.Point(4, 27);
            this.tabPageNetwork.Name = "tabPageNetwork";
            this.tabPageNetwork.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNetwork.Size = new System.Drawing.Size(466, 296);
            this.tabPageNetwork.TabIndex = 1;
            this.tabPageNetwork.Text = "ネットワーク";
            this.tabPageNetwork.UseVisualStyleBackColor = true;
            // 
            // checkBoxUseProxy
            // 
            this.checkBoxUseProxy.AutoSize = true;
            this.checkBoxUseProxy.Checked = global::BizCardSecretary.Properties.Settings.Default.UseProxy;
            this.checkBoxUseProxy.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUseProxy.Location = new System.Drawing.Point(12, 12);
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            this.checkBoxUseProxy.Size = new System.Drawing.Size(120, 16);
            this.checkBoxUseProxy.TabIndex = 0;
            this.checkBoxUseProxy.Text = "プロキシサーバを使う";
            this.checkBoxUseProxy.UseVisualStyleBackColor = true;
            this.checkBoxUseProxy.CheckedChanged += new System.EventHandler(this.checkBoxUseProxy_CheckedChanged);
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyPassword.Location = new System.Drawing.Point(112, 133);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            this.textBoxProxyPassword.PasswordChar = '●';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(189, 25);
            this.textBoxProxyPassword.TabIndex = 9;
            this.textBoxProxyPassword.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyPassword;
            // 
            // textBoxProxyUserId
            // 
            this.textBoxProxyUserId.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyUserId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyUserId.Location = new System.Drawing.Point(112, 102);
            this.textBoxProxyUserId.Name = "textBoxProxyUserId";
            this.textBoxProxyUserId.Size = new System.Drawing.Size(189, 25);
            this.textBoxProxyUserId.TabIndex = 7;
            this.textBoxProxyUserId.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyUserId;
            // 
            // textBoxProxyAddress
            // 
            this.textBoxProxyAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyAddress.Location = new System.Drawing.Point(112, 40);
            this.textBoxProxyAddress.Name = "textBoxProxyAddress";
            this.textBoxProxyAddress.Size = new System.Drawing.Size(189, 25);
            this.textBoxProxyAddress.TabIndex = 3;
            this.textBoxProxyAddress.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyAddress;
            // 
            // textBoxProxyPort
            // 
            this.textBoxProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyPort.Location = new System.Drawing.Point(112, 71);
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.Size = new System.Drawing.Size(189, 25);
            this.textBoxProxyPort.TabIndex = 5;
            this.textBoxProxyPort.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyPort;
            // 
            // tabPageListItem
            // 
            this.tabPageListItem.Controls.Add(this.checkBoxLanguage);
            this.tabPageListItem.Controls.Add(this.checkBoxRejectReason);
            this.tabPageListItem.Controls.Add(this.checkBoxRotation);
            this.tabPageListItem.Controls.Add(this.checkBoxAddressBuilding);
            this.tabPageListItem.Controls.Add(this.checkBoxOwner);
            this.tabPageListItem.Controls.Add(this.checkBoxNote);
            this.tabPageListItem.Controls.Add(this.checkBoxMobile);
            this.tabPageListItem.Controls.Add(this.checkBoxAddress);
            this.tabPageListItem.Controls.Add(this.checkBoxPostCode);
            this.tabPageListItem.Controls.Add(this.checkBoxUrl);
            this.tabPageListItem.Controls.Add(this.checkBoxFileName);
            this.tabPageListItem.Controls.Add(this.checkBoxEmail);
            this.tabPageListItem.Controls.Add(this.checkBoxFax);
            this.tabPageListItem.Controls.Add(this.checkBoxPhone);
            this.tabPageListItem.Controls.Add(this.checkBoxTitle);
            this.tabPageListItem.Controls.Add(this.checkBoxDepartment);
            this.tabPageListItem.Controls.Add(this.checkBoxCompany_Yomi);
            this.tabPageListItem.Controls.Add(this.checkBoxCompany);
            this.tabPageListItem.Controls.Add(this.checkBoxName_Yomi);
            this.tabPageListItem.Controls.Add(this.checkBoxName);
            this.tabPageListItem.Controls.Add(this.checkBoxDigitizedTime);
            this.tabPageListItem.Controls.Add(this.checkBoxUploadedTime);
            this.tabPageListItem.Controls.Add(this.checkBoxCreatedTime);
            this.tabPageListItem.Location = new System.Drawing.Point(4, 27);
            this.tabPageListItem.Name = "tabPageListItem";
            this.tabPageListItem.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageListItem.Size = new System.Drawing.Size(466, 296);
            this.tabPageListItem.TabIndex = 2;
            this.tabPageListItem.Text = "リスト項目";
            this.tabPageListItem.UseVisualStyleBackColor = true;
            // 
            // checkBoxLanguage
            // 
            this.checkBoxLanguage.AutoSize = true;
            this.checkBoxLanguage.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowLanguage;
            this.checkBoxLanguage.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowLanguage", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxLanguage.Location = new System.Drawing.Point(241, 68);
            this.checkBoxLanguage.Name = "checkBoxLanguage";
            this.checkBoxLanguage.Size = new System.Drawing.Size(48, 16);
            this.checkBoxLanguage.TabIndex = 22;
            this.checkBoxLanguage.Text = "言語";
            this.checkBoxLanguage.UseVisualStyleBackColor = true;
            this.checkBoxLanguage.Visible = false;
            // 
            // checkBoxRejectReason
            // 
            this.checkBoxRejectReason.AutoSize = true;
            this.checkBoxRejectReason.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowRejectReason;
            this.checkBoxRejectReason.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowRejectReason", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxRejectReason.Location = new System.Drawing.Point(241, 40);
            this.checkBoxRejectReason.Name = "checkBoxRejectReason";
            this.checkBoxRejectReason.Size = new System.Drawing.Size(72, 16);
            this.checkBoxRejectReason.TabIndex = 21;
            this.checkBoxRejectReason.Text = "破棄理由";
            this.checkBoxRejectReason.UseVisualStyleBackColor = true;
            this.checkBoxRejectReason.Visible = false;
            // 
            // checkBoxRotation
            // 
            this.checkBoxRotation.AutoSize = true;
            this.checkBoxRotation.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowRotation;
            this.checkBoxRotation.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowRotation", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxRotation.Location = new System.Drawing.Point(241, 12);
            this.checkBoxRotation.Name = "checkBoxRotation";
            this.checkBoxRotation.Size = new System.Drawing.Size(72, 16);
            this.checkBoxRotation.TabIndex = 20;
            this.checkBoxRotation.Text = "回転情報";
            this.checkBoxRotation.UseVisualStyleBackColor = true;
            this.checkBoxRotation.Visible = false;
            // 
            // checkBoxAddressBuilding
            // 
            this.checkBoxAddressBuilding.AutoSize = true;
            this.checkBoxAddressBuilding.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowAddressBuilding;
            this.checkBoxAddressBuilding.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAddressBuilding.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowAddressBuilding", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxAddressBuilding.Location = new System.Drawing.Point(148, 180);
            this.checkBoxAddressBuilding.Name = "checkBoxAddressBuilding";
            this.checkBoxAddressBuilding.Size = new System.Drawing.Size(48, 16);
            this.checkBoxAddressBuilding.TabIndex = 16;
            this.checkBoxAddressBuilding.Text = "建物";
            this.checkBoxAddressBuilding.UseVisualStyleBackColor = true;
            // 
            // checkBoxOwner
            // 
            this.checkBoxOwner.AutoSize = true;
            this.checkBoxOwner.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowOwner;
            this.checkBoxOwner.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxOwner.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowOwner", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxOwner.Location = new System.Drawing.Point(12, 208);
            this.checkBoxOwner.Name = "checkBoxOwner";
            this.checkBoxOwner.Size = new System.Drawing.Size(58, 16);
            this.checkBoxOwner.TabIndex = 7;
            this.checkBoxOwner.Text = "仕分け";
            this.checkBoxOwner.UseVisualStyleBackColor = true;
            // 
            // checkBoxNote
            // 
            this.checkBoxNote.AutoSize = true;
            this.checkBoxNote.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowNote;
            this.checkBoxNote.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxNote.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowNote", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxNote.Location = new System.Drawing.Point(148, 236);
            this.checkBoxNote.Name = "checkBoxNote";
            this.checkBoxNote.Size = new System.Drawing.Size(41, 16);
            this.checkBoxNote.TabIndex = 18;
            this.checkBoxNote.Text = "メモ";
            this.checkBoxNote.UseVisualStyleBackColor = true;
            // 
            // checkBoxMobile
            // 
            this.checkBoxMobile.AutoSize = true;
            this.checkBoxMobile.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowMobile;
            this.checkBoxMobile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxMobile.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowMobile", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxMobile.Location = new System.Drawing.Point(148, 208);
            this.checkBoxMobile.Name = "checkBoxMobile";
            this.checkBoxMobile.Size = new System.Drawing.Size(72, 16);
            this.checkBoxMobile.TabIndex = 17;
            this.checkBoxMobile.Text = "携帯番号";
            this.checkBoxMobile.UseVisualStyleBackColor = true;
            // 
            // checkBoxAddress
            // 
            this.checkBoxAddress.AutoSize = true;
            this.checkBoxAddress.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowAddress;
            this.checkBoxAddress.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxAddress.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxAddress.Location = new System.Drawing.Point(148, 152);
            this.checkBoxAddress.Name = "checkBoxAddress";
            this.checkBoxAddress.Size = new System.Drawing.Size(48, 16);
            this.checkBoxAddress.TabIndex = 15;
            this.checkBoxAddress.Text = "住所";
            this.checkBoxAddress.UseVisualStyleBackColor = true;
            // 
            // checkBoxPostCode
            // 
            this.checkBoxPostCode.AutoSize = true;
            this.checkBoxPostCode.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowPostCode;
            this.checkBoxPostCode.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPostCode.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowPostCode", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxPostCode.Location = new System.Drawing.Point(148, 124);
            this.checkBoxPostCode.Name = "checkBoxPostCode";
            this.checkBoxPostCode.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPostCode.TabIndex = 14;
            this.checkBoxPostCode.Text = "郵便番号";
            this.checkBoxPostCode.UseVisualStyleBackColor = true;
            // 
            // checkBoxUrl
            // 
            this.checkBoxUrl.AutoSize = true;
            this.checkBoxUrl.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowUrl;
            this.checkBoxUrl.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUrl.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowUrl", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUrl.Location = new System.Drawing.Point(148, 96);
            this.checkBoxUrl.Name = "checkBoxUrl";
            this.checkBoxUrl.Size = new System.Drawing.Size(46, 16);
            this.checkBoxUrl.TabIndex = 13;
            this.checkBoxUrl.Text = "URL";
            this.checkBoxUrl.UseVisualStyleBackColor = true;
            // 
            // checkBoxFileName
            // 
            this.checkBoxFileName.AutoSize = true;
            this.checkBoxFileName.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowFileName;
            this.checkBoxFileName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFileName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowFileName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxFileName.Location = new System.Drawing.Point(148, 264);
            this.checkBoxFileName.Name = "checkBoxFileName";
            this.checkBoxFileName.Size = new System.Drawing.Size(70, 16);
            this.checkBoxFileName.TabIndex = 19;
            this.checkBoxFileName.Text = "ファイル名";
            this.checkBoxFileName.UseVisualStyleBackColor = true;
            // 
            // checkBoxEmail
            // 
            this.checkBoxEmail.AutoSize = true;
            this.checkBoxEmail.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowEmail;
            this.checkBoxEmail.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxEmail.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowEmail", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxEmail.Location = new System.Drawing.Point(148, 68);
            this.checkBoxEmail.Name = "checkBoxEmail";
            this.checkBoxEmail.Size = new System.Drawing.Size(52, 16);
            this.checkBoxEmail.TabIndex = 12;
            this.checkBoxEmail.Text = "Email";
            this.checkBoxEmail.UseVisualStyleBackColor = true;
            // 
            // checkBoxFax
            // 
            this.checkBoxFax.AutoSize = true;
            this.checkBoxFax.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowFax;
            this.checkBoxFax.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFax.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowFax", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxFax.Location = new System.Drawing.Point(148, 40);
            this.checkBoxFax.Name = "checkBoxFax";
            this.checkBoxFax.Size = new System.Drawing.Size(46, 16);
            this.checkBoxFax.TabIndex = 11;
            this.checkBoxFax.Text = "FAX";
            this.checkBoxFax.UseVisualStyleBackColor = true;
            // 
            // checkBoxPhone
            // 
            this.checkBoxPhone.AutoSize = true;
            this.checkBoxPhone.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowPhone;
            this.checkBoxPhone.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPhone.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowPhone", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxPhone.Location = new System.Drawing.Point(148, 12);
            this.checkBoxPhone.Name = "checkBoxPhone";
            this.checkBoxPhone.Size = new System.Drawing.Size(72, 16);
            this.checkBoxPhone.TabIndex = 10;
            this.checkBoxPhone.Text = "電話番号";
            this.checkBoxPhone.UseVisualStyleBackColor = true;
            // 
            // checkBoxTitle
            // 
            this.checkBoxTitle.AutoSize = true;
            this.checkBoxTitle.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowTitle;
            this.checkBoxTitle.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTitle.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowTitle", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxTitle.Location = new System.Drawing.Point(12, 264);
            this.checkBoxTitle.Name = "checkBoxTitle";
            this.checkBoxTitle.Size = new System.Drawing.Size(48, 16);
            this.checkBoxTitle.TabIndex = 9;
            this.checkBoxTitle.Text = "役職";
            this.checkBoxTitle.UseVisualStyleBackColor = true;
            // 
            // checkBoxDepartment
            // 
            this.checkBoxDepartment.AutoSize = true;
            this.checkBoxDepartment.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowDepartment;
            this.checkBoxDepartment.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDepartment.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowDepartment", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxDepartment.Location = new System.Drawing.Point(12, 236);
            this.checkBoxDepartment.Name = "checkBoxDepartment";
            this.checkBoxDepartment.Size = new System.Drawing.Size(48, 16);
            this.checkBoxDepartment.TabIndex = 8;
            this.checkBoxDepartment.Text = "所属";
            this.checkBoxDepartment.UseVisualStyleBackColor = true;
            // 
            // checkBoxCompany_Yomi
            // 
            this.checkBoxCompany_Yomi.AutoSize = true;
            this.checkBoxCompany_Yomi.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowCompanyYomi;
            this.checkBoxCompany_Yomi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCompany_Yomi.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowCompanyYomi", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxCompany_Yomi.Location = new System.Drawing.Point(12, 180);
            this.checkBoxCompany_Yomi.Name = "checkBoxCompany_Yomi";
            this.checkBoxCompany_Yomi.Size = new System.Drawing.Size(91, 16);
            this.checkBoxCompany_Yomi.TabIndex = 6;
            this.checkBoxCompany_Yomi.Text = "会社名（カナ）";
            this.checkBoxCompany_Yomi.UseVisualStyleBackColor = true;
            // 
            // checkBoxCompany
            // 
            this.checkBoxCompany.AutoSize = true;
            this.checkBoxCompany.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowCompany;
            this.checkBoxCompany.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCompany.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowCompany", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxCompany.Location = new System.Drawing.Point(12, 152);
            this.checkBoxCompany.Name = "checkBoxCompany";
            this.checkBoxCompany.Size = new System.Drawing.Size(60, 16);
            this.checkBoxCompany.TabIndex = 5;
            this.checkBoxCompany.Text = "会社名";
            this.checkBoxCompany.UseVisualStyleBackColor = true;
            // 
            // checkBoxName_Yomi
            // 
            this.checkBoxName_Yomi.AutoSize = true;
            this.checkBoxName_Yomi.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowNameYomi;
            this.checkBoxName_Yomi.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxName_Yomi.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowNameYomi", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxName_Yomi.Location = new System.Drawing.Point(12, 124);
            this.checkBoxName_Yomi.Name = "checkBoxName_Yomi";
            this.checkBoxName_Yomi.Size = new System.Drawing.Size(79, 16);
            this.checkBoxName_Yomi.TabIndex = 4;
            this.checkBoxName_Yomi.Text = "氏名（カナ）";
            this.checkBoxName_Yomi.UseVisualStyleBackColor = true;
            // 
            // checkBoxName
            // 
            this.checkBoxName.AutoSize = true;
            this.checkBoxName.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowName;
            this.checkBoxName.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxName.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxName.Location = new System.Drawing.Point(12, 96);
            this.checkBoxName.Name = "checkBoxName";
            this.checkBoxName.Size = new System.Drawing.Size(48, 16);
            this.checkBoxName.TabIndex = 3;
            this.checkBoxName.Text = "氏名";
            this.checkBoxName.UseVisualStyleBackColor = true;
            // 
            // checkBoxDigitizedTime
            // 
            this.checkBoxDigitizedTime.AutoSize = true;
            this.checkBoxDigitizedTime.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowDigitizedTime;
            this.checkBoxDigitizedTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxDigitizedTime.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowDigitizedTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxDigitizedTime.Location = new System.Drawing.Point(12, 68);
            this.checkBoxDigitizedTime.Name = "checkBoxDigitizedTime";
            this.checkBoxDigitizedTime.Size = new System.Drawing.Size(96, 16);
            this.checkBoxDigitizedTime.TabIndex = 2;
            this.checkBoxDigitizedTime.Text = "テキスト化日時";
            this.checkBoxDigitizedTime.UseVisualStyleBackColor = true;
            // 
            // checkBoxUploadedTime
            // 
            this.checkBoxUploadedTime.AutoSize = true;
            this.checkBoxUploadedTime.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowUploadedTime;
            this.checkBoxUploadedTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxUploadedTime.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowUploadedTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUploadedTime.Location = new System.Drawing.Point(12, 40);
            this.checkBoxUploadedTime.Name = "checkBoxUploadedTime";
            this.checkBoxUploadedTime.Size = new System.Drawing.Size(101, 16);
            this.checkBoxUploadedTime.TabIndex = 1;
            this.checkBoxUploadedTime.Text = "アップロード日時";
            this.checkBoxUploadedTime.UseVisualStyleBackColor = true;
            // 
            // checkBoxCreatedTime
            // 
            this.checkBoxCreatedTime.AutoSize = true;
            this.checkBoxCreatedTime.Checked = global::BizCardSecretary.Properties.Settings.Default.ShowCreatedTime;
            this.checkBoxCreatedTime.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCreatedTime.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ShowCreatedTime", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxCreatedTime.Location = new System.Drawing.Point(12, 12);
            this.checkBoxCreatedTime.Name = "checkBoxCreatedTime";
            this.checkBoxCreatedTime.Size = new System.Drawing.Size(84, 16);
            this.checkBoxCreatedTime.TabIndex = 0;
            this.checkBoxCreatedTime.Text = "スキャン日時";
            this.checkBoxCreatedTime.UseVisualStyleBackColor = true;
            // 
            // SystemPreferenceForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(474, 372);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SystemPreferenceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "システム設定";
            this.Load += new System.EventHandler(this.PreferenceForm_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.tabPageGoogle.ResumeLayout(false);
            this.tabPageGoogle.PerformLayout();
            this.tabPageNetwork.ResumeLayout(false);
            this.tabPageNetwork.PerformLayout();
            this.tabPageListItem.ResumeLayout(false);
            this.tabPageListItem.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 初期化
        /// </summary>
        public SystemPreferenceForm()
        {
            // この呼び出しは、Windows Form デザイナで必要です。
            InitializeComponent();
        }

        /// <summary>
        /// 画面読み込み時
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void PreferenceForm_Load(object sender, System.EventArgs e)
        {
            //自動ダウンロードの間隔
            comboBoxDownloadInterval.DataSource = DownloadInterval.Instance;
            // These are member names looked up at run time on the items of
            // DownloadInterval.Instance. A renamed member is not caught when compiling.
            comboBoxDownloadInterval.DisplayMember = "displayName";
            comboBoxDownloadInterval.ValueMember = "value";
            // This is set after ValueMember so the stored interval is matched against each item's
            // value member.
            comboBoxDownloadInterval.SelectedValue = Settings.Default.DownloadInterval;

            // The handler is attached only after Checked is already set from the settings, so
            // CheckedChanged never fired for the starting value. This call brings the text boxes
            // into line with it.
            checkBoxUseProxy_CheckedChanged(sender, e);
        }

        /// <summary>
        /// プロキシ使用チェック状態変更時
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void checkBoxUseProxy_CheckedChanged(object sender, System.EventArgs e)
        {
            textBoxProxyAddress.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyPort.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyUserId.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyPassword.Enabled = checkBoxUseProxy.Checked;
        }

        /// <summary>
        /// OKボタン押下時
        /// </summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベントデータ</param>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // The click handler runs before the dialog closes with DialogResult.OK. The cast
            // expects a selected item whose value member holds an int.
            Settings.Default.DownloadInterval = (int)comboBoxDownloadInterval.SelectedValue;
        }
    }
}
