/*
 * Dialog for registering a code. The mail address and password boxes are bound to settings and
 * write to them as they are edited; the code is typed in or read from a QR code through
 * QRCodeScanningForm. OK is enabled only while all three boxes are filled. On OK, TicketAddingForm
 * does the registration; success shows the remaining upload count and expiration date and closes
 * this dialog.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BizCardSecretary
{
    public class TicketAddForm : Form
    {
        private IContainer components = null;
        private Label label1;
        private TextBox textBoxMailAddress;
        private TextBox textBoxPassword;
        private Label label2;
        private TextBox textBoxTicketCode;
        private Label label3;
        private Button buttonOk;
        private Button buttonCancel;
        private Button buttonScan;

        public TicketAddForm()
        {
            InitializeComponent();
        }

        private void TicketAddForm_Load(object sender, EventArgs e)
        {
            // Runs the enable check once, since the bound settings may fill the boxes before any
            // TextChanged is handled.
            textBox_TextChanged(sender, e);
        }

        private void textBox_TextChanged(object sender, EventArgs e)
        {
            // Text made only of spaces counts as filled.
            buttonOk.Enabled = textBoxMailAddress.Text != "" && textBoxPassword.Text != "" && textBoxTicketCode.Text != "";
        }

        private void buttonScan_Click(object sender, EventArgs e)
        {
            if (!Scanner.HasScanner())
            {
                MsgBox.ShowError(this, Scanner.ErrorMessage);
                return;
            }

            QRCodeScanningForm qRCodeScanningForm = new QRCodeScanningForm();
            // Only an OK result copies the code, and that change re-runs the enable check.
            if (qRCodeScanningForm.ShowDialog() == DialogResult.OK)
            {
                textBoxTicketCode.Text = qRCodeScanningForm.TicketCode;
            }

        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            TicketAddingForm ticketAddingForm = new TicketAddingForm(textBoxTicketCode.Text);
            // Any result other than OK is shown as an error, and this dialog stays open.
            if (ticketAddingForm.ShowDialog() != DialogResult.OK)
            {
                MsgBox.ShowError(this, ticketAddingForm.ErrorMessage);
            }
            else
            {
                // Remaining uploads are paid minus uploaded, both read from settings; for example
                // 100 paid and 30 uploaded shows 70.
                int done = Properties.Settings.Default.DieselPayed - Properties.Settings.Default.DieselUploaded;
                String message = string.Format("{0}\n\n残りアップロード件数：{1}\n消費期限：{2}", Resource.MSG_TICKETCODEADDED, done, ticketAddingForm.ExpirationDate.ToLocalTime().ToString("yyyy/MM/dd"));
                MsgBox.ShowInfo(this, message);
                DialogResult = DialogResult.OK;
            }
            // Disposed on both the success path and the failure path.
            ticketAddingForm.Dispose();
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxMailAddress = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxTicketCode = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonScan = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(36, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 18);
            this.label1.TabIndex = 0;
            this.label1.Text = "登録メールアドレス：";
            // 
            // textBoxMailAddress
            // 
            this.textBoxMailAddress.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "MailAddress", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxMailAddress.Location = new System.Drawing.Point(170, 12);
            this.textBoxMailAddress.Name = "textBoxMailAddress";
            this.textBoxMailAddress.Size = new System.Drawing.Size(212, 25);
            this.textBoxMailAddress.TabIndex = 1;
            this.textBoxMailAddress.Text = global::BizCardSecretary.Properties.Settings.Default.MailAddress;
            this.textBoxMailAddress.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", global::BizCardSecretary.Properties.Settings.Default, "Password", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.textBoxPassword.Location = new System.Drawing.Point(170, 43);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '●';
            this.textBoxPassword.Size = new System.Drawing.Size(212, 25);
            this.textBoxPassword.TabIndex = 3;
            this.textBoxPassword.Text = global::BizCardSecretary.Properties.Settings.Default.Password;
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(84, 46);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(80, 18);
            this.label2.TabIndex = 2;
            this.label2.Text = "パスワード：";
            // 
            // textBoxTicketCode
            // 
            this.textBoxTicketCode.Location = new System.Drawing.Point(170, 74);
            this.textBoxTicketCode.Name = "textBoxTicketCode";
            this.textBoxTicketCode.Size = new System.Drawing.Size(212, 25);
            this.textBoxTicketCode.TabIndex = 5;
            this.textBoxTicketCode.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 77);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(152, 18);
            this.label3.TabIndex = 4;
            this.label3.Text = "テキスト化権登録コード：";
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(206, 145);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 7;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 145);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 8;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonScan
            // 
            this.buttonScan.Location = new System.Drawing.Point(170, 105);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(212, 25);
            this.buttonScan.TabIndex = 9;
            this.buttonScan.Text = "QRコードをスキャナで読み取る";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // TicketAddForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 182);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.textBoxTicketCode);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxMailAddress);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TicketAddForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "テキスト化権追加";
            this.Load += new System.EventHandler(this.TicketAddForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
