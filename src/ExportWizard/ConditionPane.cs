/*
 * User control in the export wizard that offers two export scopes, all data or the selected items
 * only, and a skip-already-exported check box bound to the IgnoreExportedItem setting. ExportAll
 * reads and writes the scope.
 */
using BizCardSecretary.Properties;

namespace BizCardSecretary.ExportWizard
{
    public class ConditionPane : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton radioButtonAll;
        private System.Windows.Forms.RadioButton radioButtonSelectedOnly;
        private System.Windows.Forms.CheckBox checkBoxIgnoreExportedData;

        //-------- プロパティ --------
        public bool ExportAll {
            // Only the "all" radio button is consulted, so false means selected-only.
            get { return radioButtonAll.Checked; } 
            set {
                radioButtonAll.Checked = value;
                // Sets the partner button explicitly so the two buttons never end up both checked
                // or both cleared.
                radioButtonSelectedOnly.Checked = !radioButtonAll.Checked;
            }
        }

        public ConditionPane()
        {
            InitializeComponent();
            // Starts with "all" selected every time the pane is created.
            radioButtonAll.Checked = true;
            radioButtonSelectedOnly.Checked = false;
        }

        #region Component Designer generated code
        /// <summary> 
        /// 使用されているリソースに後始末をします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.radioButtonAll = new System.Windows.Forms.RadioButton();
            this.radioButtonSelectedOnly = new System.Windows.Forms.RadioButton();
            this.checkBoxIgnoreExportedData = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // radioButtonAll
            // 
            this.radioButtonAll.AutoSize = true;
            this.radioButtonAll.Location = new System.Drawing.Point(15, 21);
            this.radioButtonAll.Name = "radioButtonAll";
            this.radioButtonAll.Size = new System.Drawing.Size(194, 22);
            this.radioButtonAll.TabIndex = 0;
            this.radioButtonAll.TabStop = true;
            this.radioButtonAll.Text = "すべてのデータをエクスポート";
            this.radioButtonAll.UseVisualStyleBackColor = true;
            // 
            // radioButtonSelectedOnly
            // 
            this.radioButtonSelectedOnly.AutoSize = true;
            this.radioButtonSelectedOnly.Location = new System.Drawing.Point(15, 49);
            this.radioButtonSelectedOnly.Name = "radioButtonSelectedOnly";
            this.radioButtonSelectedOnly.Size = new System.Drawing.Size(182, 22);
            this.radioButtonSelectedOnly.TabIndex = 1;
            this.radioButtonSelectedOnly.TabStop = true;
            this.radioButtonSelectedOnly.Text = "選択データのみエクスポート";
            this.radioButtonSelectedOnly.UseVisualStyleBackColor = true;
            // 
            // checkBoxIgnoreExportedData
            // 
            this.checkBoxIgnoreExportedData.AutoSize = true;
            this.checkBoxIgnoreExportedData.Checked = global::BizCardSecretary.Properties.Settings.Default.IgnoreExportedItem;
            this.checkBoxIgnoreExportedData.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxIgnoreExportedData.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "IgnoreExportedItem", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxIgnoreExportedData.Location = new System.Drawing.Point(15, 191);
            this.checkBoxIgnoreExportedData.Name = "checkBoxIgnoreExportedData";
            this.checkBoxIgnoreExportedData.Size = new System.Drawing.Size(255, 22);
            this.checkBoxIgnoreExportedData.TabIndex = 2;
            this.checkBoxIgnoreExportedData.Text = "エクスポート済みアイテムをスキップする";
            this.checkBoxIgnoreExportedData.UseVisualStyleBackColor = true;
            // 
            // ConditionPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.checkBoxIgnoreExportedData);
            this.Controls.Add(this.radioButtonSelectedOnly);
            this.Controls.Add(this.radioButtonAll);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "ConditionPane";
            this.Size = new System.Drawing.Size(474, 226);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
