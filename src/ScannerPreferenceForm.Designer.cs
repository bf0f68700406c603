namespace BizCardSecretary
{
    partial class ScannerPreferenceForm : System.Windows.Forms.Form
    {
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
            this.labelBrightness = new System.Windows.Forms.Label();
            this.labelContrast = new System.Windows.Forms.Label();
            this.labelGamma = new System.Windows.Forms.Label();
            this.labelHighlight = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.buttonRotateLeft = new System.Windows.Forms.Button();
            this.buttonRotateRight = new System.Windows.Forms.Button();
            this.backgroundWorkerScan = new System.ComponentModel.BackgroundWorker();
            this.buttonScan = new System.Windows.Forms.Button();
            this.labelMessage = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCalibrate = new System.Windows.Forms.Button();
            this.backgroundWorkerCalibrate = new System.ComponentModel.BackgroundWorker();
            this.groupBoxRotate = new System.Windows.Forms.GroupBox();
            this.radioButtonRight = new System.Windows.Forms.RadioButton();
            this.radioButtonLeft = new System.Windows.Forms.RadioButton();
            this.radioButtonNone = new System.Windows.Forms.RadioButton();
            this.buttonCancelScan = new System.Windows.Forms.Button();
            this.labelLeft = new System.Windows.Forms.Label();
            this.labelTop = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonDefault = new System.Windows.Forms.Button();
            this.numericUpDown3 = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownTop = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownLeft = new System.Windows.Forms.NumericUpDown();
            this.checkBoxTrimOutsideBlack = new System.Windows.Forms.CheckBox();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHighlight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownGamma = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownContrast = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownBrightness = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.groupBoxRotate.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).BeginInit();
            this.SuspendLayout();
            // 
            // labelBrightness
            // 
            this.labelBrightness.AutoSize = true;
            this.labelBrightness.Location = new System.Drawing.Point(56, 121);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(56, 18);
            this.labelBrightness.TabIndex = 8;
            this.labelBrightness.Text = "明るさ：";
            this.labelBrightness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelContrast
            // 
            this.labelContrast.AutoSize = true;
            this.labelContrast.Location = new System.Drawing.Point(20, 149);
            this.labelContrast.Name = "labelContrast";
            this.labelContrast.Size = new System.Drawing.Size(92, 18);
            this.labelContrast.TabIndex = 10;
            this.labelContrast.Text = "コントラスト：";
            this.labelContrast.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelGamma
            // 
            this.labelGamma.AutoSize = true;
            this.labelGamma.Location = new System.Drawing.Point(56, 177);
            this.labelGamma.Name = "labelGamma";
            this.labelGamma.Size = new System.Drawing.Size(56, 18);
            this.labelGamma.TabIndex = 14;
            this.labelGamma.Text = "ガンマ：";
            this.labelGamma.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHighlight
            // 
            this.labelHighlight.AutoSize = true;
            this.labelHighlight.Enabled = false;
            this.labelHighlight.Location = new System.Drawing.Point(32, 205);
            this.labelHighlight.Name = "labelHighlight";
            this.labelHighlight.Size = new System.Drawing.Size(80, 18);
            this.labelHighlight.TabIndex = 12;
            this.labelHighlight.Text = "ハイライト：";
            this.labelHighlight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelHighlight.Visible = false;
            // 
            // labelHeight
            // 
            this.labelHeight.AutoSize = true;
            this.labelHeight.Location = new System.Drawing.Point(68, 37);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(44, 18);
            this.labelHeight.TabIndex = 2;
            this.labelHeight.Text = "高さ：";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelWidth
            // 
            this.labelWidth.AutoSize = true;
            this.labelWidth.Location = new System.Drawing.Point(80, 9);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.Size = new System.Drawing.Size(32, 18);
            this.labelWidth.TabIndex = 0;
            this.labelWidth.Text = "幅：";
            this.labelWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBox
            // 
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(184, 7);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(398, 251);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 16;
            this.pictureBox.TabStop = false;
            // 
            // buttonRotateLeft
            // 
            this.buttonRotateLeft.Image = global::BizCardSecretary.Properties.Resources.RotateLeft;
            this.buttonRotateLeft.Location = new System.Drawing.Point(280, 264);
            this.buttonRotateLeft.Name = "buttonRotateLeft";
            this.buttonRotateLeft.Size = new System.Drawing.Size(32, 25);
            this.buttonRotateLeft.TabIndex = 22;
            this.buttonRotateLeft.UseVisualStyleBackColor = true;
            this.buttonRotateLeft.Click += new System.EventHandler(this.buttonRotateLeft_Click);
            // 
            // buttonRotateRight
            // 
            this.buttonRotateRight.Image = global::BizCardSecretary.Properties.Resources.RotateRight;
            this.buttonRotateRight.Location = new System.Drawing.Point(318, 264);
            this.buttonRotateRight.Name = "buttonRotateRight";
            this.buttonRotateRight.Size = new System.Drawing.Size(32, 25);
            this.buttonRotateRight.TabIndex = 23;
            this.buttonRotateRight.UseVisualStyleBackColor = true;
            this.buttonRotateRight.Click += new System.EventHandler(this.buttonRotateRight_Click);
            // 
            // backgroundWorkerScan
            // 
            this.backgroundWorkerScan.WorkerReportsProgress = true;
            this.backgroundWorkerScan.WorkerSupportsCancellation = true;
            this.backgroundWorkerScan.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerScan_DoWork);
            this.backgroundWorkerScan.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerScan_ProgressChanged);
            this.backgroundWorkerScan.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerScan_RunWorkerCompleted);
            // 
            // buttonScan
            // 
            this.buttonScan.Location = new System.Drawing.Point(472, 264);
            this.buttonScan.Name = "buttonScan";
            this.buttonScan.Size = new System.Drawing.Size(110, 25);
            this.buttonScan.TabIndex = 25;
            this.buttonScan.Text = "読み取りテスト";
            this.buttonScan.UseVisualStyleBackColor = true;
            this.buttonScan.Click += new System.EventHandler(this.buttonScan_Click);
            // 
            // labelMessage
            // 
            this.labelMessage.Location = new System.Drawing.Point(185, 10);
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Size = new System.Drawing.Size(396, 245);
            this.labelMessage.TabIndex = 20;
            this.labelMessage.Text = "名刺をスキャントレイにセットしてください";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(497, 360);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(85, 25);
            this.buttonCancel.TabIndex = 28;
            this.buttonCancel.Text = "キャンセル";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(406, 360);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(85, 25);
            this.buttonOK.TabIndex = 27;
            this.buttonOK.Text = "OK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCalibrate
            // 
            this.buttonCalibrate.Location = new System.Drawing.Point(356, 264);
            this.buttonCalibrate.Name = "buttonCalibrate";
            this.buttonCalibrate.Size = new System.Drawing.Size(110, 25);
            this.buttonCalibrate.TabIndex = 24;
            this.buttonCalibrate.Text = "校正";
            this.buttonCalibrate.UseVisualStyleBackColor = true;
            this.buttonCalibrate.Click += new System.EventHandler(this.buttonCalibrate_Click);
            // 
            // backgroundWorkerCalibrate
            // 
            this.backgroundWorkerCalibrate.WorkerReportsProgress = true;
            this.backgroundWorkerCalibrate.WorkerSupportsCancellation = true;
            this.backgroundWorkerCalibrate.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerCalibrate_DoWork);
            this.backgroundWorkerCalibrate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerCalibrate_ProgressChanged);
            this.backgroundWorkerCalibrate.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerCalibrate_RunWorkerCompleted);
            // 
            // groupBoxRotate
            // 
            this.groupBoxRotate.Controls.Add(this.radioButtonRight);
            this.groupBoxRotate.Controls.Add(this.radioButtonLeft);
            this.groupBoxRotate.Controls.Add(this.radioButtonNone);
            this.groupBoxRotate.Location = new System.Drawing.Point(12, 264);
            this.groupBoxRotate.Name = "groupBoxRotate";
            this.groupBoxRotate.Size = new System.Drawing.Size(245, 59);
            this.groupBoxRotate.TabIndex = 18;
            this.groupBoxRotate.TabStop = false;
            this.groupBoxRotate.Text = "画像を回転表示する";
            // 
            // radioButtonRight
            // 
            this.radioButtonRight.AutoSize = true;
            this.radioButtonRight.Location = new System.Drawing.Point(151, 21);
            this.radioButtonRight.Name = "radioButtonRight";
            this.radioButtonRight.Size = new System.Drawing.Size(69, 16);
            this.radioButtonRight.TabIndex = 2;
            this.radioButtonRight.TabStop = true;
            this.radioButtonRight.Text = "右へ90°";
            this.radioButtonRight.UseVisualStyleBackColor = true;
            // 
            // radioButtonLeft
            // 
            this.radioButtonLeft.AutoSize = true;
            this.radioButtonLeft.Location = new System.Drawing.Point(75, 24);
            this.radioButtonLeft.Name = "radioButtonLeft";
            this.radioButtonLeft.Size = new System.Drawing.Size(69, 16);
            this.radioButtonLeft.TabIndex = 1;
            this.radioButtonLeft.TabStop = true;
            this.radioButtonLeft.Text = "左へ90°";
            this.radioButtonLeft.UseVisualStyleBackColor = true;
            // 
            // radioButtonNone
            // 
            this.radioButtonNone.AutoSize = true;
            this.radioButtonNone.Location = new System.Drawing.Point(19, 24);
            this.radioButtonNone.Name = "radioButtonNone";
            this.radioButtonNone.Size = new System.Drawing.Size(42, 16);
            this.radioButtonNone.TabIndex = 0;
            this.radioButtonNone.TabStop = true;
            this.radioButtonNone.Text = "なし";
            this.radioButtonNone.UseVisualStyleBackColor = true;
            // 
            // buttonCancelScan
            // 
            this.buttonCancelScan.Location = new System.Drawing.Point(482, 226);
            this.buttonCancelScan.Name = "buttonCancelScan";
            this.buttonCancelScan.Size = new System.Drawing.Size(85, 25);
            this.buttonCancelScan.TabIndex = 21;
            this.buttonCancelScan.Text = "キャンセル";
            this.buttonCancelScan.UseVisualStyleBackColor = true;
            this.buttonCancelScan.Visible = false;
            this.buttonCancelScan.Click += new System.EventHandler(this.buttonCancelScan_Click);
            // 
            // labelLeft
            // 
            this.labelLeft.AutoSize = true;
            this.labelLeft.Location = new System.Drawing.Point(80, 65);
            this.labelLeft.Name = "labelLeft";
            this.labelLeft.Size = new System.Drawing.Size(32, 18);
            this.labelLeft.TabIndex = 4;
            this.labelLeft.Text = "左：";
            this.labelLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelTop
            // 
            this.labelTop.AutoSize = true;
            this.labelTop.Location = new System.Drawing.Point(80, 93);
            this.labelTop.Name = "labelTop";
            this.labelTop.Size = new System.Drawing.Size(32, 18);
            this.labelTop.TabIndex = 6;
            this.labelTop.Text = "上：";
            this.labelTop.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(44, 233);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(68, 18);
            this.label1.TabIndex = 16;
            this.label1.Text = "シャドウ：";
            this.label1.Visible = false;
            // 
            // buttonDefault
            // 
            this.buttonDefault.Location = new System.Drawing.Point(12, 360);
            this.buttonDefault.Name = "buttonDefault";
            this.buttonDefault.Size = new System.Drawing.Size(100, 25);
            this.buttonDefault.TabIndex = 26;
            this.buttonDefault.Text = "初期値に戻す";
            this.buttonDefault.UseVisualStyleBackColor = true;
            this.buttonDefault.Click += new System.EventHandler(this.buttonDefault_Click);
            // 
            // numericUpDown3
            // 
            this.numericUpDown3.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingShadow", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDown3.Enabled = false;
            this.numericUpDown3.Location = new System.Drawing.Point(118, 231);
            this.numericUpDown3.Maximum = new decimal(new int[] {
            254,
            0,
            0,
            0});
            this.numericUpDown3.Name = "numericUpDown3";
            this.numericUpDown3.Size = new System.Drawing.Size(56, 25);
            this.numericUpDown3.TabIndex = 17;
            this.numericUpDown3.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingShadow;
            this.numericUpDown3.Visible = false;
            // 
            // numericUpDownTop
            // 
            this.numericUpDownTop.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingTop", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownTop.Location = new System.Drawing.Point(118, 91);
            this.numericUpDownTop.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDownTop.Name = "numericUpDownTop";
            this.numericUpDownTop.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownTop.TabIndex = 7;
            this.numericUpDownTop.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingTop;
            // 
            // numericUpDownLeft
            // 
            this.numericUpDownLeft.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingLeft", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownLeft.Location = new System.Drawing.Point(118, 63);
            this.numericUpDownLeft.Maximum = new decimal(new int[] {
            220,
            0,
            0,
            0});
            this.numericUpDownLeft.Name = "numericUpDownLeft";
            this.numericUpDownLeft.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownLeft.TabIndex = 5;
            this.numericUpDownLeft.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingLeft;
            //
            // checkBoxTrimOutsideBlack
            // 
            this.checkBoxTrimOutsideBlack.AutoSize = true;
            this.checkBoxTrimOutsideBlack.Checked = global::BizCardSecretary.Properties.Settings.Default.ScanSettingCrop;
            this.checkBoxTrimOutsideBlack.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxTrimOutsideBlack.DataBindings.Add(new System.Windows.Forms.Binding("Checked", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingCrop", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxTrimOutsideBlack.Location = new System.Drawing.Point(15, 329);
            this.checkBoxTrimOutsideBlack.Name = "checkBoxTrimOutsideBlack";
            this.checkBoxTrimOutsideBlack.Size = new System.Drawing.Size(159, 22);
            this.checkBoxTrimOutsideBlack.TabIndex = 19;
            this.checkBoxTrimOutsideBlack.Text = "外側の黒部分を除去する";
            this.checkBoxTrimOutsideBlack.UseVisualStyleBackColor = true;
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingRight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownWidth.Location = new System.Drawing.Point(118, 7);
            this.numericUpDownWidth.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownWidth.TabIndex = 1;
            this.numericUpDownWidth.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingRight;
            // 
            // numericUpDownHeight
            // 
            this.numericUpDownHeight.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingBottom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownHeight.Location = new System.Drawing.Point(118, 35);
            this.numericUpDownHeight.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.numericUpDownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownHeight.TabIndex = 3;
            this.numericUpDownHeight.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingBottom;
            // 
            // numericUpDownHighlight
            // 
            this.numericUpDownHighlight.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingHighlight", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownHighlight.Enabled = false;
            this.numericUpDownHighlight.Location = new System.Drawing.Point(118, 203);
            this.numericUpDownHighlight.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.numericUpDownHighlight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownHighlight.Name = "numericUpDownHighlight";
            this.numericUpDownHighlight.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownHighlight.TabIndex = 13;
            this.numericUpDownHighlight.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingHighlight;
            this.numericUpDownHighlight.Visible = false;
            // 
            // numericUpDownGamma
            // 
            this.numericUpDownGamma.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingGamma", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownGamma.Location = new System.Drawing.Point(118, 175);
            this.numericUpDownGamma.Maximum = new decimal(new int[] {
            99,
            0,
            0,
            0});
            this.numericUpDownGamma.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownGamma.Name = "numericUpDownGamma";
            this.numericUpDownGamma.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownGamma.TabIndex = 15;
            this.numericUpDownGamma.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingGamma;
            // 
            // numericUpDownContrast
            // 
            this.numericUpDownContrast.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingContrast", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownContrast.Location = new System.Drawing.Point(118, 147);
            this.numericUpDownContrast.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownContrast.Name = "numericUpDownContrast";
            this.numericUpDownContrast.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownContrast.TabIndex = 11;
            this.numericUpDownContrast.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingContrast;
            // 
            // numericUpDownBrightness
            // 
            this.numericUpDownBrightness.DataBindings.Add(new System.Windows.Forms.Binding("Value", global::BizCardSecretary.Properties.Settings.Default, "ScanSettingBrightness", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numericUpDownBrightness.Location = new System.Drawing.Point(118, 119);
            this.numericUpDownBrightness.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.numericUpDownBrightness.Name = "numericUpDownBrightness";
            this.numericUpDownBrightness.Size = new System.Drawing.Size(56, 25);
            this.numericUpDownBrightness.TabIndex = 9;
            this.numericUpDownBrightness.Value = global::BizCardSecretary.Properties.Settings.Default.ScanSettingBrightness;
            // 
            // ScannerPreferenceForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(594, 397);
            this.Controls.Add(this.buttonDefault);
            this.Controls.Add(this.numericUpDown3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.numericUpDownTop);
            this.Controls.Add(this.numericUpDownLeft);
            this.Controls.Add(this.labelTop);
            this.Controls.Add(this.labelLeft);
            this.Controls.Add(this.buttonCancelScan);
            this.Controls.Add(this.groupBoxRotate);
            this.Controls.Add(this.buttonCalibrate);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.checkBoxTrimOutsideBlack);
            this.Controls.Add(this.labelMessage);
            this.Controls.Add(this.buttonScan);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.numericUpDownWidth);
            this.Controls.Add(this.labelWidth);
            this.Controls.Add(this.numericUpDownHeight);
            this.Controls.Add(this.labelHeight);
            this.Controls.Add(this.numericUpDownHighlight);
            this.Controls.Add(this.labelHighlight);
            this.Controls.Add(this.numericUpDownGamma);
            this.Controls.Add(this.labelGamma);
            this.Controls.Add(this.numericUpDownContrast);
            this.Controls.Add(this.labelContrast);
            this.Controls.Add(this.numericUpDownBrightness);
            this.Controls.Add(this.labelBrightness);
            this.Controls.Add(this.buttonRotateRight);
            this.Controls.Add(this.buttonRotateLeft);
            this.Font = new System.Drawing.Font("メイリオ", 9F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScannerPreferenceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "スキャナ設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScanPreferenceForm_FormClosing);
            this.Load += new System.EventHandler(this.ScanPreferenceForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.groupBoxRotate.ResumeLayout(false);
            this.groupBoxRotate.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownLeft)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHighlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownGamma)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownContrast)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBrightness)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownBrightness;
        private System.Windows.Forms.NumericUpDown numericUpDownContrast;
        private System.Windows.Forms.Label labelContrast;
        private System.Windows.Forms.NumericUpDown numericUpDownGamma;
        private System.Windows.Forms.Label labelGamma;
        private System.Windows.Forms.NumericUpDown numericUpDownHighlight;
        private System.Windows.Forms.Label labelHighlight;
        private System.Windows.Forms.NumericUpDown numericUpDownHeight;
        private System.Windows.Forms.Label labelHeight;
        private System.Windows.Forms.NumericUpDown numericUpDownWidth;
        private System.Windows.Forms.Label labelWidth;
        private System.Windows.Forms.PictureBox pictureBox;
        private System.Windows.Forms.Button buttonRotateLeft;
        private System.Windows.Forms.Button buttonRotateRight;
        private System.ComponentModel.BackgroundWorker backgroundWorkerScan;
        private System.Windows.Forms.Button buttonScan;
        private System.Windows.Forms.Label labelMessage;
        private System.Windows.Forms.CheckBox checkBoxTrimOutsideBlack;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCalibrate;
        private System.ComponentModel.BackgroundWorker backgroundWorkerCalibrate;
        private System.Windows.Forms.GroupBox groupBoxRotate;
        private System.Windows.Forms.RadioButton radioButtonRight;
        private System.Windows.Forms.RadioButton radioButtonLeft;
        private System.Windows.Forms.RadioButton radioButtonNone;
        private System.Windows.Forms.Button buttonCancelScan;
        private System.Windows.Forms.Label labelLeft;
        private System.Windows.Forms.Label labelTop;
        private System.Windows.Forms.NumericUpDown numericUpDownLeft;
        private System.Windows.Forms.NumericUpDown numericUpDownTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown numericUpDown3;
        private System.Windows.Forms.Button buttonDefault;
    }
}
