/*
 * Dialog that chooses which card fields to redo. The constructor adds one checkbox per field, each
 * bound to a Boolean ReworkItem* setting that changes as soon as the box is clicked. OK and Cancel
 * only close the dialog with a DialogResult, and the form itself undoes nothing on Cancel.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace BizCardSecretary
{
    /// <summary>
    /// テキスト化のやり直し依頼（やり直す項目を ReworkItem* の設定で選ぶ）
    /// </summary>
    public class ReworkRequestForm : Form
    {
        /// <summary>
        /// Pairs of setting name and label: entry 2i is the name and 2i + 1 is the text, giving 15
        /// checkboxes.
        /// </summary>
        private static readonly string[] ITEMS = {
            "ReworkItemName", "氏名", "ReworkItemNameYomi", "氏名（カナ）", "ReworkItemCompany", "会社名",
            "ReworkItemCompanyYomi", "会社名（カナ）", "ReworkItemDepartment", "所属", "ReworkItemTitle", "役職",
            "ReworkItemPostCode", "郵便番号", "ReworkItemAddress", "住所", "ReworkItemAddressBuilding", "建物名",
            "ReworkItemPhone", "電話番号", "ReworkItemFax", "FAX", "ReworkItemMobile", "携帯電話",
            "ReworkItemEmail", "メールアドレス", "ReworkItemUrl", "URL", "ReworkItemNote", "備考" };

        private IContainer components = null;
        private Label labelMessage;
        private Button buttonOk;
        private Button buttonCancel;

        public ReworkRequestForm()
        {
            InitializeComponent();

            // 項目ごとのチェックボックスを2列に並べ、設定にバインドする
            for (int i = 0; i < ITEMS.Length / 2; i++)
            {
                CheckBox checkBox = new CheckBox();
                checkBox.AutoSize = true;
                // Even i goes in the left column (x = 24) and odd i in the right column (x = 204),
                // with rows 26 pixels apart. The last pair, i = 14, lands at y = 45 + 7 * 26 =
                // 227, above the buttons at 260.
                checkBox.Location = new System.Drawing.Point(24 + (i % 2) * 180, 45 + (i / 2) * 26);
                checkBox.Name = "checkBox" + ITEMS[i * 2];
                checkBox.Text = ITEMS[i * 2 + 1];
                // OnPropertyChanged pushes each click straight into Settings.Default rather than
                // waiting for OK.
                checkBox.DataBindings.Add(new Binding("Checked", Properties.Settings.Default, ITEMS[i * 2], true, DataSourceUpdateMode.OnPropertyChanged));
                Controls.Add(checkBox);
            }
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
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(12, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "テキスト化をやり直す項目を選んでください。";
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(206, 260);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(85, 25);
            this.buttonOk.TabIndex = 1;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(297, 260);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // ReworkRequestForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(394, 297);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.labelMessage);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReworkRequestForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "テキスト化のやり直し依頼";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
