/*
 * Modal dialog for editing the proxy host, port, user ID and password plus a use-proxy switch.
 * Each text box and the check box is data-bound to Settings.Default with OnPropertyChanged
 * updates, so every edit writes into the settings immediately. Undoing edits therefore works by
 * taking a backup on Load and restoring it in FormClosing whenever the dialog ends with
 * DialogResult.Cancel. OK only sets DialogResult.OK, which leaves the edited values in place. The
 * check box also enables or disables the four text boxes so the fields follow the proxy switch.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BizCardSecretary.Properties;

namespace BizCardSecretary
{
    /// <summary>
    /// Opens centred on its parent as a fixed-size dialog without an icon or a taskbar entry.
    /// </summary>
    public class ProxyForm : Form
    {
        /// <summary>
        /// Designer container disposed in Dispose; nothing in this form adds components to it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxProxyAddress;
        private System.Windows.Forms.TextBox textBoxProxyPort;
        private System.Windows.Forms.TextBox textBoxProxyUserId;
        private System.Windows.Forms.TextBox textBoxProxyPassword;
        private System.Windows.Forms.CheckBox checkBoxUseProxy;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button buttonCancel;

        #region 後始末
        /// <summary>
        /// 使用されているリソースに後始末をします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose (bool disposing)
        {
            // Components are released only on explicit disposal, not when called from a finalizer,
            // and base.Dispose runs in both cases.
            if (disposing && (components != null)) {
                components.Dispose ();
            }
            base.Dispose (disposing);
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent ()
        {
            // All child controls are created first so that the property assignments below can
            // refer to any of them.
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxProxyAddress = new System.Windows.Forms.TextBox();
            this.textBoxProxyPort = new System.Windows.Forms.TextBox();
            this.textBoxProxyUserId = new System.Windows.Forms.TextBox();
            this.textBoxProxyPassword = new System.Windows.Forms.TextBox();
            this.checkBoxUseProxy = new System.Windows.Forms.CheckBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            // Layout is suspended while the controls are configured and resumed at the end to
            // avoid repeated layout passes.
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            // Labels are right-aligned by hand against the text box column at x = 105, so their x
            // positions differ with text width.
            this.label1.Location = new System.Drawing.Point(43, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 18);
            this.label1.TabIndex = 1;
            this.label1.Text = "ホスト：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(43, 75);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 18);
            this.label2.TabIndex = 3;
            this.label2.Text = "ポート：";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(17, 106);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 18);
            this.label3.TabIndex = 5;
            this.label3.Text = "ユーザーID：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(80, 18);
            this.label4.TabIndex = 7;
            this.label4.Text = "パスワード：";
            // 
            // textBoxProxyAddress
            // 
            this.textBoxProxyAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            // Each text box sits at x = 105 and 31 pixels below the previous one, matching its
            // label.
            this.textBoxProxyAddress.Location = new System.Drawing.Point(105, 41);
            this.textBoxProxyAddress.Name = "textBoxProxyAddress";
            this.textBoxProxyAddress.Size = new System.Drawing.Size(214, 25);
            this.textBoxProxyAddress.TabIndex = 2;
            // The initial text comes from the setting, and the binding above writes every change
            // back to Settings.Default as the user types.
            this.textBoxProxyAddress.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyAddress;
            // 
            // textBoxProxyPort
            // 
            this.textBoxProxyPort.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyPort", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyPort.Location = new System.Drawing.Point(105, 72);
            this.textBoxProxyPort.Name = "textBoxProxyPort";
            this.textBoxProxyPort.Size = new System.Drawing.Size(214, 25);
            this.textBoxProxyPort.TabIndex = 4;
            // The port is bound as text, so whatever is typed is written to the setting without
            // checking that it is a number.
            this.textBoxProxyPort.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyPort;
            // 
            // textBoxProxyUserId
            // 
            this.textBoxProxyUserId.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyUserId", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyUserId.Location = new System.Drawing.Point(105, 103);
            this.textBoxProxyUserId.Name = "textBoxProxyUserId";
            this.textBoxProxyUserId.Size = new System.Drawing.Size(214, 25);
            this.textBoxProxyUserId.TabIndex = 6;
            // Bound the same way as the host and port boxes, so this value is also live in
            // Settings.Default while editing.
            this.textBoxProxyUserId.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyUserId;
            // 
            // textBoxProxyPassword
            // 
            this.textBoxProxyPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "ProxyPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxProxyPassword.Location = new System.Drawing.Point(105, 134);
            this.textBoxProxyPassword.Name = "textBoxProxyPassword";
            // Masks the typed password on screen; the text is still stored in Settings.Default
            // through the binding.
            this.textBoxProxyPassword.PasswordChar = '●';
            this.textBoxProxyPassword.Size = new System.Drawing.Size(214, 25);
            this.textBoxProxyPassword.TabIndex = 8;
            this.textBoxProxyPassword.Text = global::BizCardSecretary.Properties.Settings.Default.ProxyPassword;
            // 
            // checkBoxUseProxy
            // 
            this.checkBoxUseProxy.AutoSize = true;
            // The check box starts from the saved UseProxy value and writes back through the
            // binding when toggled.
            this.checkBoxUseProxy.Checked = global::BizCardSecretary.Properties.Settings.Default.UseProxy;
            this.checkBoxUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "UseProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxUseProxy.Location = new System.Drawing.Point(13, 13);
            this.checkBoxUseProxy.Name = "checkBoxUseProxy";
            this.checkBoxUseProxy.Size = new System.Drawing.Size(183, 22);
            this.checkBoxUseProxy.TabIndex = 0;
            this.checkBoxUseProxy.Text = "プロキシサーバーを使用する";
            this.checkBoxUseProxy.UseVisualStyleBackColor = true;
            // Toggling the check box enables or disables the four text boxes through
            // checkBoxUseProxy_CheckedChanged.
            this.checkBoxUseProxy.CheckedChanged += new System.EventHandler(this.checkBoxUseProxy_CheckedChanged);
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(143, 175);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 9;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // Clicking OK only sets DialogResult; FormClosing then sees OK and keeps the edited
            // settings.
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            // This button carries DialogResult.Cancel, so clicking it closes the modal form and
            // triggers the restore in FormClosing.
            this.buttonCancel.Location = new System.Drawing.Point(234, 175);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 10;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ProxyForm
            // 
            this.AcceptButton = this.buttonOk;
            // Scales by DPI from a 96 DPI design so the layout stays proportional on other display
            // settings.
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // Escape and the Cancel button end in the same path, and Enter triggers OK through
            // AcceptButton.
            this.CancelButton = this.buttonCancel;
            // Client area sized to fit the buttons at y = 175 and the text box column ending near
            // x = 319.
            this.ClientSize = new System.Drawing.Size(331, 212);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.checkBoxUseProxy);
            this.Controls.Add(this.textBoxProxyPassword);
            this.Controls.Add(this.textBoxProxyUserId);
            this.Controls.Add(this.textBoxProxyPort);
            this.Controls.Add(this.textBoxProxyAddress);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            // A fixed border and no maximize or minimize boxes keep the hand-placed layout from
            // being resized.
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProxyForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "プロキシサーバー設定";
            // Closing goes through ProxyForm_FormClosing so that a cancelled dialog can put the
            // backed-up settings back.
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProxyForm_FormClosing);
            // Load takes the backup before the user can edit anything.
            this.Load += new System.EventHandler(this.ProxyForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion 

        /// <summary>
        /// All setup is done in InitializeComponent; the settings backup waits until Load.
        /// </summary>
        public ProxyForm ()
        {
            InitializeComponent ();
        }

        /// <summary>
        /// Backs up the network settings before any edit, then applies the current check box state
        /// to the text boxes. The CheckedChanged event does not fire for the initial value.
        /// </summary>
        private void ProxyForm_Load (object sender, EventArgs e)
        {
            Settings.Default.BackupNetworkSettings ();
            checkBoxUseProxy_CheckedChanged (sender, e);
        }

        private void ProxyForm_FormClosing (object sender, FormClosingEventArgs e)
        {
            // When the form is shown with ShowDialog, closing it from the title bar also leaves
            // DialogResult as Cancel, so that path restores the backup too.
            if (DialogResult == DialogResult.Cancel) {
                Settings.Default.RestoreNetworkSettings ();
            }
        }

        private void checkBoxUseProxy_CheckedChanged (object sender, EventArgs e)
        {
            // Disabled boxes keep their values, so turning the proxy off does not clear the saved
            // host, port or credentials.
            textBoxProxyAddress.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyPort.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyUserId.Enabled = checkBoxUseProxy.Checked;
            textBoxProxyPassword.Enabled = checkBoxUseProxy.Checked;
        }

        private void buttonOk_Click (object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it; nothing is saved here, because the
            // bindings have already updated the settings.
            DialogResult = DialogResult.OK;
        }
    }
}
