/*
 * A Windows Forms control that shows one business card's fields as labelled text boxes, plus a
 * drop-down for the card's category. The constructor builds the layout and fills the drop-down's
 * choices from BindingSourceOwner.Instance. Init then binds every box and the drop-down to the
 * current item of BindingSourceBcs.Instance, so the view follows that source's position. Init
 * should run once, because a second call would add a second binding to the same property, which
 * WinForms rejects with an ArgumentException. UpdateDetailView switches editing on or off.
 */
using System.Windows.Forms;
using System.Drawing;

namespace BizCardSecretary
{
  /// <summary>
  /// 名刺詳細表示用のユーザーコントロール
  /// </summary>
  public class DetailView : UserControl
  {
    private System.ComponentModel.IContainer components = null;
    private Label    labelName;
    private TextBox  textBoxName;
    private TextBox  textBoxNameYomi;
    private Label    labelName_Kana;
    private TextBox  textBoxCompany;
    private Label    labelCompanyName;
    private TextBox  textBoxCompanyYomi;
    private Label    labelCompanyName_Kana;
    private TextBox  textBoxDepartment;
    private Label    labelDepartment;
    private TextBox  textBoxTitle;
    private Label    labelPosition;
    private TextBox  textBoxPhone;
    private Label    labelPhoneNumber;
    private TextBox  textBoxFax;
    private Label    labelFax;
    private TextBox  textBoxEmail;
    private Label    labelEmail;
    private TextBox  textBoxUrl;
    private Label    labelUrl;
    private TextBox  textBoxPostCode;
    private Label    labelPostalCode;
    private TextBox  textBoxAddress;
    private Label    labelAddress;
    private TextBox  textBoxAddressBuilding;
    private Label    labelBuilding;
    private TextBox  textBoxMobile;
    private Label    labelCellular;
    private TextBox  textBoxNote;
    private Label    labelNote;
    private Label    labelOwner;
    /// <summary>
    /// Set to DropDownList style, so the user can only pick an existing category and cannot type a
    /// new one.
    /// </summary>
    private ComboBox comboBoxOwner;

    public DetailView()
    {
      InitializeComponent();

      // Both members are set before DataSource, so the list shows each item's "name" from the
      // start. SelectedValue then yields the item's "id", which is the value Init binds.
      this.comboBoxOwner.DisplayMember = "name";
      this.comboBoxOwner.ValueMember   = "id";
      // Only the list of choices is bound here. Init binds the selected value to the card's
      // OwnerId, so the chosen category is written back to the card record.
      this.comboBoxOwner.DataSource    = BindingSourceOwner.Instance;
    }

    /// <summary>
    /// 使用中のリソースを解放する。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
    protected override void Dispose(bool disposing)
    {
      // When disposing is false, the call comes from the finalizer, so only base cleanup runs.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// 画面項目の生成と配置を行う。
    /// </summary>
    private void InitializeComponent()
    {
      this.labelName              = new Label();
      this.textBoxName            = new TextBox();
      this.textBoxNameYomi        = new TextBox();
      this.labelName_Kana         = new Label();
      this.textBoxCompany         = new TextBox();
      this.labelCompanyName       = new Label();
      this.textBoxCompanyYomi     = new TextBox();
      this.labelCompanyName_Kana  = new Label();
      this.textBoxDepartment      = new TextBox();
      this.labelDepartment        = new Label();
      this.textBoxTitle           = new TextBox();
      this.labelPosition          = new Label();
      this.textBoxPhone           = new TextBox();
      this.labelPhoneNumber       = new Label();
      this.textBoxFax             = new TextBox();
      this.labelFax               = new Label();
      this.textBoxEmail           = new TextBox();
      this.labelEmail             = new Label();
      this.textBoxUrl             = new TextBox();
      this.labelUrl               = new Label();
      this.textBoxPostCode        = new TextBox();
      this.labelPostalCode        = new Label();
      this.textBoxAddress         = new TextBox();
      this.labelAddress           = new Label();
      this.textBoxAddressBuilding = new TextBox();
      this.labelBuilding          = new Label();
      this.textBoxMobile          = new TextBox();
      this.labelCellular          = new Label();
      this.textBoxNote            = new TextBox();
      this.labelNote              = new Label();
      this.labelOwner             = new Label();
      this.comboBoxOwner          = new ComboBox();
      this.SuspendLayout();
      //
      // labelName
      //
      this.labelName.AutoSize = true;
      this.labelName.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelName.Location = new Point(52, 6);
      this.labelName.Name = "labelName";
      this.labelName.Size = new Size(44, 18);
      this.labelName.TabIndex = 0;
      this.labelName.Text = "氏名：";
      //
      // textBoxName
      //
      this.textBoxName.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxName.Location = new Point(102, 3);
      this.textBoxName.Name = "textBoxName";
      this.textBoxName.Size = new Size(120, 25);
      this.textBoxName.TabIndex = 1;
      //
      // textBoxNameYomi
      //
      this.textBoxNameYomi.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxNameYomi.Location = new Point(102, 31);
      this.textBoxNameYomi.Name = "textBoxNameYomi";
      this.textBoxNameYomi.Size = new Size(120, 25);
      this.textBoxNameYomi.TabIndex = 3;
      //
      // labelName_Kana
      //
      this.labelName_Kana.AutoSize = true;
      this.labelName_Kana.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelName_Kana.Location = new Point(16, 34);
      this.labelName_Kana.Name = "labelName_Kana";
      this.labelName_Kana.Size = new Size(80, 18);
      this.labelName_Kana.TabIndex = 2;
      this.labelName_Kana.Text = "氏名(ヨミ)：";
      //
      // textBoxCompany
      //
      this.textBoxCompany.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxCompany.Location = new Point(102, 59);
      this.textBoxCompany.Name = "textBoxCompany";
      this.textBoxCompany.Size = new Size(300, 25);
      this.textBoxCompany.TabIndex = 5;
      //
      // labelCompanyName
      //
      this.labelCompanyName.AutoSize = true;
      this.labelCompanyName.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelCompanyName.Location = new Point(40, 62);
      this.labelCompanyName.Name = "labelCompanyName";
      this.labelCompanyName.Size = new Size(56, 18);
      this.labelCompanyName.TabIndex = 4;
      this.labelCompanyName.Text = "会社名：";
      //
      // textBoxCompanyYomi
      //
      this.textBoxCompanyYomi.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxCompanyYomi.Location = new Point(102, 87);
      this.textBoxCompanyYomi.Name = "textBoxCompanyYomi";
      this.textBoxCompanyYomi.Size = new Size(200, 25);
      this.textBoxCompanyYomi.TabIndex = 7;
      //
      // labelCompanyName_Kana
      //
      this.labelCompanyName_Kana.AutoSize = true;
      this.labelCompanyName_Kana.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelCompanyName_Kana.Location = new Point(4, 90);
      this.labelCompanyName_Kana.Name = "labelCompanyName_Kana";
      this.labelCompanyName_Kana.Size = new Size(92, 18);
      this.labelCompanyName_Kana.TabIndex = 6;
      this.labelCompanyName_Kana.Text = "会社名(ヨミ)：";
      //
      // textBoxDepartment
      //
      this.textBoxDepartment.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxDepartment.Location = new Point(102, 115);
      this.textBoxDepartment.Name = "textBoxDepartment";
      this.textBoxDepartment.Size = new Size(300, 25);
      this.textBoxDepartment.TabIndex = 9;
      //
      // labelDepartment
      //
      this.labelDepartment.AutoSize = true;
      this.labelDepartment.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelDepartment.Location = new Point(52, 118);
      this.labelDepartment.Name = "labelDepartment";
      this.labelDepartment.Size = new Size(44, 18);
      this.labelDepartment.TabIndex = 8;
      this.labelDepartment.Text = "所属：";
      //
      // textBoxTitle
      //
      this.textBoxTitle.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxTitle.Location = new Point(102, 143);
      this.textBoxTitle.Name = "textBoxTitle";
      this.textBoxTitle.Size = new Size(200, 25);
      this.textBoxTitle.TabIndex = 11;
      //
      // labelPosition
      //
      this.labelPosition.AutoSize = true;
      this.labelPosition.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelPosition.Location = new Point(52, 146);
      this.labelPosition.Name = "labelPosition";
      this.labelPosition.Size = new Size(44, 18);
      this.labelPosition.TabIndex = 10;
      this.labelPosition.Text = "役職：";
      //
      // textBoxPhone
      //
      this.textBoxPhone.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxPhone.Location = new Point(102, 171);
      this.textBoxPhone.Name = "textBoxPhone";
      this.textBoxPhone.Size = new Size(140, 25);
      this.textBoxPhone.TabIndex = 13;
      //
      // labelPhoneNumber
      //
      this.labelPhoneNumber.AutoSize = true;
      this.labelPhoneNumber.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelPhoneNumber.Location = new Point(28, 174);
      this.labelPhoneNumber.Name = "labelPhoneNumber";
      this.labelPhoneNumber.Size = new Size(68, 18);
      this.labelPhoneNumber.TabIndex = 12;
      this.labelPhoneNumber.Text = "電話番号：";
      //
      // textBoxFax
      //
      this.textBoxFax.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxFax.Location = new Point(102, 199);
      this.textBoxFax.Name = "textBoxFax";
      this.textBoxFax.Size = new Size(140, 25);
      this.textBoxFax.TabIndex = 15;
      //
      // labelFax
      //
      this.labelFax.AutoSize = true;
      this.labelFax.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelFax.Location = new Point(51, 202);
      this.labelFax.Name = "labelFax";
      this.labelFax.Size = new Size(44, 18);
      this.labelFax.TabIndex = 14;
      this.labelFax.Text = "FAX：";
      //
      // textBoxEmail
      //
      this.textBoxEmail.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxEmail.Location = new Point(102, 227);
      this.textBoxEmail.Name = "textBoxEmail";
      this.textBoxEmail.Size = new Size(300, 25);
      this.textBoxEmail.TabIndex = 17;
      //
      // labelEmail
      //
      this.labelEmail.AutoSize = true;
      this.labelEmail.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelEmail.Location = new Point(40, 230);
      this.labelEmail.Name = "labelEmail";
      this.labelEmail.Size = new Size(56, 18);
      this.labelEmail.TabIndex = 16;
      this.labelEmail.Text = "Email：";
      //
      // textBoxUrl
      //
      this.textBoxUrl.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxUrl.Location = new Point(102, 255);
      this.textBoxUrl.Name = "textBoxUrl";
      this.textBoxUrl.Size = new Size(300, 25);
      this.textBoxUrl.TabIndex = 19;
      //
      // labelUrl
      //
      this.labelUrl.AutoSize = true;
      this.labelUrl.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelUrl.Location = new Point(51, 258);
      this.labelUrl.Name = "labelUrl";
      this.labelUrl.Size = new Size(45, 18);
      this.labelUrl.TabIndex = 18;
      this.labelUrl.Text = "URL：";
      //
      // textBoxPostCode
      //
      this.textBoxPostCode.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxPostCode.Location = new Point(102, 283);
      this.textBoxPostCode.Name = "textBoxPostCode";
      this.textBoxPostCode.Size = new Size(75, 25);
      this.textBoxPostCode.TabIndex = 23;
      //
      // labelPostalCode
      //
      this.labelPostalCode.AutoSize = true;
      this.labelPostalCode.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelPostalCode.Location = new Point(28, 286);
      this.labelPostalCode.Name = "labelPostalCode";
      this.labelPostalCode.Size = new Size(68, 18);
      this.labelPostalCode.TabIndex = 22;
      this.labelPostalCode.Text = "郵便番号：";
      //
      // textBoxAddress
      //
      this.textBoxAddress.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxAddress.Location = new Point(102, 311);
      this.textBoxAddress.Name = "textBoxAddress";
      this.textBoxAddress.Size = new Size(400, 25);
      this.textBoxAddress.TabIndex = 25;
      //
      // labelAddress
      //
      this.labelAddress.AutoSize = true;
      this.labelAddress.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelAddress.Location = new Point(52, 314);
      this.labelAddress.Name = "labelAddress";
      this.labelAddress.Size = new Size(44, 18);
      this.labelAddress.TabIndex = 24;
      this.labelAddress.Text = "住所：";
      //
      // textBoxAddressBuilding
      //
      this.textBoxAddressBuilding.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxAddressBuilding.Location = new Point(102, 339);
      this.textBoxAddressBuilding.Name = "textBoxAddressBuilding";
      this.textBoxAddressBuilding.Size = new Size(400, 25);
      this.textBoxAddressBuilding.TabIndex = 27;
      //
      // labelBuilding
      //
      this.labelBuilding.AutoSize = true;
      this.labelBuilding.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelBuilding.Location = new Point(39, 342);
      this.labelBuilding.Name = "labelBuilding";
      this.labelBuilding.Size = new Size(56, 18);
      this.labelBuilding.TabIndex = 26;
      this.labelBuilding.Text = "建物名：";
      //
      // textBoxMobile
      //
      this.textBoxMobile.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxMobile.Location = new Point(102, 367);
      this.textBoxMobile.Name = "textBoxMobile";
      this.textBoxMobile.Size = new Size(140, 25);
      this.textBoxMobile.TabIndex = 31;
      //
      // labelCellular
      //
      this.labelCellular.AutoSize = true;
      this.labelCellular.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelCellular.Location = new Point(27, 370);
      this.labelCellular.Name = "labelCellular";
      this.labelCellular.Size = new Size(68, 18);
      this.labelCellular.TabIndex = 30;
      this.labelCellular.Text = "携帯番号：";
      //
      // textBoxNote
      //
      this.textBoxNote.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.textBoxNote.Location = new Point(102, 395);
      this.textBoxNote.Name = "textBoxNote";
      this.textBoxNote.Size = new Size(300, 25);
      this.textBoxNote.TabIndex = 33;
      //
      // labelNote
      //
      this.labelNote.AutoSize = true;
      this.labelNote.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelNote.Location = new Point(51, 398);
      this.labelNote.Name = "labelNote";
      this.labelNote.Size = new Size(44, 18);
      this.labelNote.TabIndex = 32;
      this.labelNote.Text = "メモ：";
      //
      // labelOwner
      //
      this.labelOwner.AutoSize = true;
      this.labelOwner.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.labelOwner.Location = new Point(40, 426);
      this.labelOwner.Name = "labelOwner";
      this.labelOwner.Size = new Size(56, 18);
      this.labelOwner.TabIndex = 34;
      this.labelOwner.Text = "仕分け：";
      //
      // comboBoxOwner
      //
      this.comboBoxOwner.DropDownStyle = ComboBoxStyle.DropDownList;
      this.comboBoxOwner.Font = new Font("メイリオ", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
      this.comboBoxOwner.FormattingEnabled = true;
      this.comboBoxOwner.Location = new Point(102, 423);
      this.comboBoxOwner.Name = "comboBoxOwner";
      this.comboBoxOwner.Size = new Size(100, 26);
      this.comboBoxOwner.TabIndex = 35;
      //
      // DetailView
      //
      this.AutoScaleDimensions = new SizeF(96F, 96F);
      this.AutoScaleMode = AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.Controls.Add(this.comboBoxOwner);
      this.Controls.Add(this.labelOwner);
      this.Controls.Add(this.textBoxNote);
      this.Controls.Add(this.labelNote);
      this.Controls.Add(this.textBoxMobile);
      this.Controls.Add(this.labelCellular);
      this.Controls.Add(this.textBoxAddressBuilding);
      this.Controls.Add(this.labelBuilding);
      this.Controls.Add(this.textBoxAddress);
      this.Controls.Add(this.labelAddress);
      this.Controls.Add(this.textBoxPostCode);
      this.Controls.Add(this.labelPostalCode);
      this.Controls.Add(this.textBoxUrl);
      this.Controls.Add(this.labelUrl);
      this.Controls.Add(this.textBoxEmail);
      this.Controls.Add(this.labelEmail);
      this.Controls.Add(this.textBoxFax);
      this.Controls.Add(this.labelFax);
      this.Controls.Add(this.textBoxPhone);
      this.Controls.Add(this.labelPhoneNumber);
      this.Controls.Add(this.textBoxTitle);
      this.Controls.Add(this.labelPosition);
      this.Controls.Add(this.textBoxDepartment);
      this.Controls.Add(this.labelDepartment);
      this.Controls.Add(this.textBoxCompanyYomi);
      this.Controls.Add(this.labelCompanyName_Kana);
      this.Controls.Add(this.textBoxCompany);
      this.Controls.Add(this.labelCompanyName);
      this.Controls.Add(this.textBoxNameYomi);
      this.Controls.Add(this.labelName_Kana);
      this.Controls.Add(this.textBoxName);
      this.Controls.Add(this.labelName);
      this.Font = new Font("メイリオ", 9F);
      this.Margin = new Padding(3, 4, 3, 4);
      this.Name = "DetailView";
      this.Size = new Size(535, 452);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    /// <summary>
    /// フィールド項目のデータバインド処理を行う。
    /// </summary>
    public void Init()
    {
      // These bindings use the default update mode, so an edit is written to the current card when
      // the box validates, usually on losing focus, not on each keystroke.
      this.textBoxName.DataBindings.Add           ("Text",     BindingSourceBcs.Instance, "Name");
      this.textBoxNameYomi.DataBindings.Add       ("Text",     BindingSourceBcs.Instance, "NameYomi");
      this.textBoxCompany.DataBindings.Add        ("Text",     BindingSourceBcs.Instance, "Company");
      this.textBoxCompanyYomi.DataBindings.Add    ("Text",     BindingSourceBcs.Instance, "CompanyYomi");
      this.textBoxDepartment.DataBindings.Add     ("Text",     BindingSourceBcs.Instance, "Department");
      this.textBoxTitle.DataBindings.Add          ("Text",     BindingSourceBcs.Instance, "Title");
      this.textBoxPhone.DataBindings.Add          ("Text",     BindingSourceBcs.Instance, "Phone");
      this.textBoxFax.DataBindings.Add            ("Text",     BindingSourceBcs.Instance, "Fax");
      this.textBoxEmail.DataBindings.Add          ("Text",     BindingSourceBcs.Instance, "Email");
      this.textBoxUrl.DataBindings.Add            ("Text",     BindingSourceBcs.Instance, "Url");
      this.textBoxPostCode.DataBindings.Add       ("Text",     BindingSourceBcs.Instance, "PostCode");
      this.textBoxAddress.DataBindings.Add        ("Text",     BindingSourceBcs.Instance, "Address");
      this.textBoxAddressBuilding.DataBindings.Add("Text",     BindingSourceBcs.Instance, "AddressBuilding");
      this.textBoxMobile.DataBindings.Add         ("Text",     BindingSourceBcs.Instance, "Mobile");
      this.textBoxNote.DataBindings.Add           ("Text",     BindingSourceBcs.Instance, "Note");
      this.comboBoxOwner.DataBindings.Add         ("SelectedValue", BindingSourceBcs.Instance, "OwnerId");
    }

    /// <summary>
    /// 詳細情報を更新状態に切り替える
    /// </summary>
    /// <param name="enable">true で更新状態へ遷移</param>
    public void UpdateDetailView(bool enable)
    {
      // Controls holds only the direct children added in InitializeComponent, so labels are greyed
      // along with the inputs. While enable is false, nothing can be edited, so the bound card
      // cannot change through this view.
      foreach(Control c in Controls)
      {
        c.Enabled = enable;
      }
    }
  }
}
