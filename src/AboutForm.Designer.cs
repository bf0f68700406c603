namespace BizCardSecretary
{
  partial class AboutForm
  {
    /// <summary>
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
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
      this.labelCopyright = new System.Windows.Forms.Label();
      this.labelVersion = new System.Windows.Forms.Label();
      this.linkLabelWebTelsanix = new System.Windows.Forms.LinkLabel();
      this.pictureBoxIcon = new System.Windows.Forms.PictureBox();
      this.labelAccount = new System.Windows.Forms.Label();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.SuspendLayout();
      // 
      // labelCopyright
      // 
      this.labelCopyright.AutoSize = true;
      this.labelCopyright.Location = new System.Drawing.Point(171, 101);
      this.labelCopyright.Name = "labelCopyright";
      this.labelCopyright.Size = new System.Drawing.Size(262, 18);
      this.labelCopyright.TabIndex = 5;
      this.labelCopyright.Text = "Ⓒ2013 TelsaNix Co. , Ltd. All rights reserved.";
      this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // labelVersion
      // 
      this.labelVersion.AutoSize = true;
      this.labelVersion.Location = new System.Drawing.Point(288, 68);
      this.labelVersion.Name = "labelVersion";
      this.labelVersion.Size = new System.Drawing.Size(136, 18);
      this.labelVersion.TabIndex = 1;
      this.labelVersion.Text = "VERSION : 1.20.20.20";
      this.labelVersion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // linkLabelWebTelsanix
      // 
      this.linkLabelWebTelsanix.AutoSize = true;
      this.linkLabelWebTelsanix.Location = new System.Drawing.Point(288, 119);
      this.linkLabelWebTelsanix.Name = "linkLabelWebTelsanix";
      this.linkLabelWebTelsanix.Size = new System.Drawing.Size(145, 18);
      this.linkLabelWebTelsanix.TabIndex = 6;
      this.linkLabelWebTelsanix.TabStop = true;
      this.linkLabelWebTelsanix.Text = "http://www.telsanix.example";
      this.linkLabelWebTelsanix.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.linkLabelWebTelsanix.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelWebTelsanix_LinkClicked);
      // 
      // pictureBoxIcon
      // 
      this.pictureBoxIcon.Image = global::BizCardSecretary.Properties.Resources.BizCardSecretary_512;
      this.pictureBoxIcon.Location = new System.Drawing.Point(12, 9);
      this.pictureBoxIcon.Name = "pictureBoxIcon";
      this.pictureBoxIcon.Size = new System.Drawing.Size(128, 128);
      this.pictureBoxIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBoxIcon.TabIndex = 4;
      this.pictureBoxIcon.TabStop = false;
      // 
      // labelAccount
      // 
      this.labelAccount.AutoSize = true;
      this.labelAccount.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.labelAccount.Location = new System.Drawing.Point(148, 150);
      this.labelAccount.Name = "labelAccount";
      this.labelAccount.Size = new System.Drawing.Size(104, 18);
      this.labelAccount.TabIndex = 2;
      this.labelAccount.Text = "未アクティベート";
      this.labelAccount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Location = new System.Drawing.Point(12, 140);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(421, 1);
      this.panel1.TabIndex = 7;
      // 
      // pictureBoxLogo
      // 
      this.pictureBoxLogo.Image = global::BizCardSecretary.Properties.Resources.BizCardSecretary_Logo;
      this.pictureBoxLogo.Location = new System.Drawing.Point(152, 9);
      this.pictureBoxLogo.Name = "pictureBoxLogo";
      this.pictureBoxLogo.Size = new System.Drawing.Size(281, 56);
      this.pictureBoxLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBoxLogo.TabIndex = 8;
      this.pictureBoxLogo.TabStop = false;
      // 
      // pictureBox1
      // 
      this.pictureBox1.Image = global::BizCardSecretary.Properties.Resources.secretary_new;
      this.pictureBox1.Location = new System.Drawing.Point(12, 150);
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.Size = new System.Drawing.Size(130, 87);
      this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBox1.TabIndex = 9;
      this.pictureBox1.TabStop = false;
      // 
      // AboutForm
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.ClientSize = new System.Drawing.Size(445, 245);
      this.Controls.Add(this.pictureBox1);
      this.Controls.Add(this.pictureBoxLogo);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.labelAccount);
      this.Controls.Add(this.pictureBoxIcon);
      this.Controls.Add(this.linkLabelWebTelsanix);
      this.Controls.Add(this.labelVersion);
      this.Controls.Add(this.labelCopyright);
      this.Font = new System.Drawing.Font("メイリオ", 9F);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "AboutForm";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "バージョン情報";
      this.Load += new System.EventHandler(this.AboutForm_Load);
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxIcon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.Windows.Forms.Label labelCopyright;
    private System.Windows.Forms.Label labelVersion;
    private System.Windows.Forms.LinkLabel linkLabelWebTelsanix;
    private System.Windows.Forms.PictureBox pictureBoxIcon;
    private System.Windows.Forms.Label labelAccount;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.PictureBox pictureBoxLogo;
    private System.Windows.Forms.PictureBox pictureBox1;
  }
}
