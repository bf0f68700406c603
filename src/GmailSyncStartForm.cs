/*
 * Lets the user authorize Google access by hand. The constructor builds an authorization URL from
 * the configured OAuth base URL, client id, out-of-band redirect URI and contacts scope, and the
 * user opens it in a browser. Pasting the returned code enables OK. Clicking OK posts the code to
 * the token endpoint. If the JSON reply holds a refresh_token string, the form stores it in
 * settings and closes with DialogResult.OK. Otherwise it stays open and shows the access-denied
 * message.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// Googleの認証（認証ページで得たコードをリフレッシュトークンに換えて保存する）
    /// </summary>
    public class GmailSyncStartForm : Form
    {
        /// <summary>
        /// The authorization URL and the token request must send the same redirect URI, so both
        /// read this constant.
        /// </summary>
        private const string REDIRECT_URI = "urn:ietf:wg:oauth:2.0:oob";
        private const string SCOPE = "https://www.google.com/m8/feeds";

        private IContainer components = null;
        private Label labelPrompt;
        private TextBox textBoxUrl;
        private Button buttonOpen;
        private Label labelCode;
        private TextBox textBoxCode;
        private Button buttonOk;
        private Button buttonCancel;

        private String _errorMessage;
        public String ErrorMessage
        {
            get { return _errorMessage; }
        }

        public GmailSyncStartForm()
        {
            _errorMessage = "";
            InitializeComponent();
            // The redirect URI and scope are percent-escaped, while the base URL and client id go
            // in as they are.
            textBoxUrl.Text = string.Format("{0}/auth?response_type=code&client_id={1}&redirect_uri={2}&scope={3}",
                Properties.Settings.Default.GoogleOAuthUrl, GmailExporter.CLIENT_ID, Uri.EscapeDataString(REDIRECT_URI), Uri.EscapeDataString(SCOPE));
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            Process.Start(textBoxUrl.Text);
        }

        private void textBoxCode_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only input keeps OK disabled, which matches the trimmed code that
            // buttonOk_Click sends.
            buttonOk.Enabled = textBoxCode.Text.Trim() != "";
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!ExchangeCode(textBoxCode.Text.Trim()))
            {
                MsgBox.ShowError(this, _errorMessage);
                return;
            }
            // Setting DialogResult closes the modal dialog; on failure it stays unset so the user
            // can retry.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 認証コードをリフレッシュトークンに換えて設定に保存する
        /// </summary>
        private bool ExchangeCode(string code)
        {
            try
            {
                WebClient webclient = new WebClient();
                webclient.Encoding = System.Text.Encoding.GetEncoding("utf-8");
                webclient.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                string httpBody = string.Format("code={0}&client_id={1}&client_secret={2}&redirect_uri={3}&grant_type=authorization_code",
                    Uri.EscapeDataString(code), GmailExporter.CLIENT_ID, GmailExporter.CLIENT_SECRET, Uri.EscapeDataString(REDIRECT_URI));
                Hashtable jsonhash = JSON.JsonDecode(webclient.UploadString(Properties.Settings.Default.GoogleOAuthUrl + "/token", httpBody)) as Hashtable;
                // A reply that is not a JSON object, or whose refresh_token is missing or not a
                // string, is treated as a denial.
                if (jsonhash == null || !(jsonhash["refresh_token"] is string))
                {
                    throw new Exception(Resource.ERR_GOOGLE_ACCESS_DENIED);
                }
                Properties.Settings.Default.GoogleRefreshToken = (string)jsonhash["refresh_token"];
            }
            catch (Exception)
            {
                // Network errors, HTTP errors and parse failures all end in this same message.
                _errorMessage = Resource.ERR_GOOGLE_ACCESS_DENIED;
                return false;
            }
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelPrompt = new System.Windows.Forms.Label();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.labelCode = new System.Windows.Forms.Label();
            this.textBoxCode = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPrompt
            // 
            this.labelPrompt.Location = new System.Drawing.Point(12, 12);
            this.labelPrompt.Name = "labelPrompt";
            this.labelPrompt.Size = new System.Drawing.Size(420, 54);
            this.labelPrompt.TabIndex = 0;
            this.labelPrompt.Text = Resource.MSG_GOOGLEOAUTHPROMPT;
            // 
            // textBoxUrl
            // 
            this.textBoxUrl.Location = new System.Drawing.Point(12, 72);
            this.textBoxUrl.Name = "textBoxUrl";
            this.textBoxUrl.ReadOnly = true;
            this.textBoxUrl.Size = new System.Drawing.Size(290, 25);
            this.textBoxUrl.TabIndex = 1;
            // 
            // buttonOpen
            // 
            this.buttonOpen.Location = new System.Drawing.Point(308, 72);
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.Size = new System.Drawing.Size(124, 25);
            this.buttonOpen.TabIndex = 2;
            this.buttonOpen.Text = "認証ページを開く";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // labelCode
            // 
            this.labelCode.AutoSize = true;
            this.labelCode.Location = new System.Drawing.Point(12, 112);
            this.labelCode.Name = "labelCode";
            this.labelCode.TabIndex = 3;
            this.labelCode.Text = Resource.MSG_OAUTH;
            // 
            // textBoxCode
            // 
            this.textBoxCode.Location = new System.Drawing.Point(12, 134);
            this.textBoxCode.Name = "textBoxCode";
            this.textBoxCode.Size = new System.Drawing.Size(420, 25);
            this.textBoxCode.TabIndex = 4;
            this.textBoxCode.TextChanged += new System.EventHandler(this.textBoxCode_TextChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Enabled = false;
            this.buttonOk.Location = new System.Drawing.Point(256, 175);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 5;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(347, 175);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 6;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // GmailSyncStartForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(444, 212);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxCode);
            this.Controls.Add(this.labelCode);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.textBoxUrl);
            this.Controls.Add(this.labelPrompt);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "GmailSyncStartForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Googleの認証";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
