/*
 * The version dialog shows the app's version and, once a mail address is saved in settings, its
 * account details. On load it fills the account label with the address, the uploaded count, the
 * remaining count (paid minus uploaded) and the expiry date as yyyy/MM/dd. With no saved address
 * the label keeps its designer text. Clicking the link starts whatever the link label displays.
 */
using System;
using System.Windows.Forms;

namespace BizCardSecretary
{
  /// <summary>
  /// バージョン情報ダイアログ
  /// </summary>
  public partial class AboutForm : Form
  {
    public AboutForm()
    {
      // This must run first, since it creates the labels that AboutForm_Load writes to.
      InitializeComponent();
    }

    /// <summary>
    /// フォームのロード時に実行
    /// </summary>
    private void AboutForm_Load(object sender, EventArgs e)
    {
        // アカウント情報
        if (Properties.Settings.Default.MailAddress != "")
        {
            //有効期限
            labelAccount.Text = string.Format(Resource.MSG_ABOUT_ACCOUNTINFO,
                                            Properties.Settings.Default.MailAddress,
                                            Properties.Settings.Default.DieselUploaded,
                                            Properties.Settings.Default.DieselPayed - Properties.Settings.Default.DieselUploaded,
                                            Properties.Settings.Default.DieselExpirationDate.ToString("yyyy/MM/dd"));
        }
        // バージョン情報
        labelVersion.Text = string.Format("VERSION : {0}", VERSION.Instance.VersionString);
    }

    /// <summary>
    /// WebTelsanix リンククリック時処理
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void linkLabelWebTelsanix_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
    {
      // The label's own text is the target, so changing the displayed text changes what is opened.
      System.Diagnostics.Process.Start(this.linkLabelWebTelsanix.Text);
    }
  }
}
