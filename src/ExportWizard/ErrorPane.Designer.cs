namespace BizCardSecretary.ExportWizard
{
    partial class ErrorPane
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // components is null when the designer added no non-visual components, so it is
            // checked before disposing.
            if (disposing && (components != null))
            {
                // Frees designer components only on an explicit Dispose, not during finalisation.
                components.Dispose();
            }
            // Always reached, so the base control releases its handle and child labels even when
            // components is null.
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.labelMessage = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelMessage
            // 
            this.labelMessage.AutoSize = true;
            this.labelMessage.Location = new System.Drawing.Point(21, 15);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(224, 18);
            this.labelMessage.TabIndex = 0;
            this.labelMessage.Text = "処理中に以下のエラーが発生しました。";
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(42, 45);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Size = new System.Drawing.Size(0, 18);
            this.labelDescription.TabIndex = 1;
            // 
            // ErrorPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelMessage);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ErrorPane";
            this.Size = new System.Drawing.Size(474, 226);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Fixed header text set in the designer; it is never changed at run time.
        /// </summary>
        private System.Windows.Forms.Label labelMessage;
        /// <summary>
        /// Filled only through Description; it is empty until the wizard sets it.
        /// </summary>
        private System.Windows.Forms.Label labelDescription;
    }
}
