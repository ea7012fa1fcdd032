namespace ZalviRel
{
    partial class RecategorizationOptionsForm
    {
        /// <summary>
        /// Shows the data's category range and the range the chosen methodology permits, as
        /// InitializeRecategorization left them. The check box starts cleared, so OK starts in the
        /// state recatCheckBox_CheckedChanged gives a cleared box: usable only when the data need no
        /// recategorization.
        /// </summary>
        public RecategorizationOptionsForm()
        {
            InitializeComponent();
            minCatValTextBox.Text = Recategorization.Recategorization.recatLowValue.ToString();
            maxCatValTextBox.Text = Recategorization.Recategorization.recatHighValue.ToString();
            numCatTextBox.Text = Recategorization.Recategorization.recatNumCat.ToString();
            minPermitCatValTextBox.Text = Recategorization.Recategorization.minAllowedValue.ToString();
            maxPermitCatValTextBox.Text = Recategorization.Recategorization.maxAllowedValue.ToString();
            maxPermitNumCatTextBox.Text = Recategorization.Recategorization.maxAllowedCategories.ToString();
            okButton.Enabled = !Recategorization.Recategorization.recatNeeded;
        }

        /// <summary>
        /// Creates the information panel, the check box, the scheme group (disabled until the box is
        /// ticked) and OK/Cancel. Custom has no recategorization behind it (RecategorizeData skips
        /// code 7) and its handler never enables OK, so it is shown disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.infoPanel = new System.Windows.Forms.Panel();
            this.minCatValLabel = new System.Windows.Forms.Label();
            this.maxCatValLabel = new System.Windows.Forms.Label();
            this.numCategoriesLabel = new System.Windows.Forms.Label();
            this.minCatValTextBox = new System.Windows.Forms.TextBox();
            this.maxCatValTextBox = new System.Windows.Forms.TextBox();
            this.numCatTextBox = new System.Windows.Forms.TextBox();
            this.minPermitCatValLabel = new System.Windows.Forms.Label();
            this.maxPermitCatValLabel = new System.Windows.Forms.Label();
            this.maxPermitNumCatLabel = new System.Windows.Forms.Label();
            this.minPermitCatValTextBox = new System.Windows.Forms.TextBox();
            this.maxPermitCatValTextBox = new System.Windows.Forms.TextBox();
            this.maxPermitNumCatTextBox = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.recatNeededLabel = new System.Windows.Forms.Label();
            this.recatCheckBox = new System.Windows.Forms.CheckBox();
            this.rebinLabel = new System.Windows.Forms.Label();
            this.rebinGroupBox = new System.Windows.Forms.GroupBox();
            this.to20FineButton = new System.Windows.Forms.RadioButton();
            this.to20EvenButton = new System.Windows.Forms.RadioButton();
            this.to10EvenButton = new System.Windows.Forms.RadioButton();
            this.to5EvenButton = new System.Windows.Forms.RadioButton();
            this.labroc4button = new System.Windows.Forms.RadioButton();
            this.valrotecButton = new System.Windows.Forms.RadioButton();
            this.customButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.infoPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.rebinGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // infoPanel
            // 
            this.infoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.infoPanel.Controls.Add(this.maxPermitNumCatTextBox);
            this.infoPanel.Controls.Add(this.maxPermitCatValTextBox);
            this.infoPanel.Controls.Add(this.minPermitCatValTextBox);
            this.infoPanel.Controls.Add(this.maxPermitNumCatLabel);
            this.infoPanel.Controls.Add(this.maxPermitCatValLabel);
            this.infoPanel.Controls.Add(this.minPermitCatValLabel);
            this.infoPanel.Controls.Add(this.numCatTextBox);
            this.infoPanel.Controls.Add(this.maxCatValTextBox);
            this.infoPanel.Controls.Add(this.minCatValTextBox);
            this.infoPanel.Controls.Add(this.numCategoriesLabel);
            this.infoPanel.Controls.Add(this.maxCatValLabel);
            this.infoPanel.Controls.Add(this.minCatValLabel);
            this.infoPanel.Location = new System.Drawing.Point(12, 12);
            this.infoPanel.Name = "infoPanel";
            this.infoPanel.Size = new System.Drawing.Size(496, 96);
            this.infoPanel.TabIndex = 1;
            // 
            // minCatValLabel
            // 
            this.minCatValLabel.AutoSize = true;
            this.minCatValLabel.Location = new System.Drawing.Point(8, 11);
            this.minCatValLabel.Name = "minCatValLabel";
            this.minCatValLabel.TabIndex = 0;
            this.minCatValLabel.Text = "Lowest data value:";
            // 
            // maxCatValLabel
            // 
            this.maxCatValLabel.AutoSize = true;
            this.maxCatValLabel.Location = new System.Drawing.Point(8, 39);
            this.maxCatValLabel.Name = "maxCatValLabel";
            this.maxCatValLabel.TabIndex = 2;
            this.maxCatValLabel.Text = "Highest data value:";
            // 
            // numCategoriesLabel
            // 
            this.numCategoriesLabel.AutoSize = true;
            this.numCategoriesLabel.Location = new System.Drawing.Point(8, 67);
            this.numCategoriesLabel.Name = "numCategoriesLabel";
            this.numCategoriesLabel.TabIndex = 4;
            this.numCategoriesLabel.Text = "Number of categories:";
            // 
            // minCatValTextBox
            // 
            this.minCatValTextBox.Location = new System.Drawing.Point(160, 8);
            this.minCatValTextBox.Name = "minCatValTextBox";
            this.minCatValTextBox.ReadOnly = true;
            this.minCatValTextBox.Size = new System.Drawing.Size(70, 20);
            this.minCatValTextBox.TabIndex = 1;
            // 
            // maxCatValTextBox
            // 
            this.maxCatValTextBox.Location = new System.Drawing.Point(160, 36);
            this.maxCatValTextBox.Name = "maxCatValTextBox";
            this.maxCatValTextBox.ReadOnly = true;
            this.maxCatValTextBox.Size = new System.Drawing.Size(70, 20);
            this.maxCatValTextBox.TabIndex = 3;
            // 
            // numCatTextBox
            // 
            this.numCatTextBox.Location = new System.Drawing.Point(160, 64);
            this.numCatTextBox.Name = "numCatTextBox";
            this.numCatTextBox.ReadOnly = true;
            this.numCatTextBox.Size = new System.Drawing.Size(70, 20);
            this.numCatTextBox.TabIndex = 5;
            // 
            // minPermitCatValLabel
            // 
            this.minPermitCatValLabel.AutoSize = true;
            this.minPermitCatValLabel.Location = new System.Drawing.Point(250, 11);
            this.minPermitCatValLabel.Name = "minPermitCatValLabel";
            this.minPermitCatValLabel.TabIndex = 6;
            this.minPermitCatValLabel.Text = "Lowest permitted value:";
            // 
            // maxPermitCatValLabel
            // 
            this.maxPermitCatValLabel.AutoSize = true;
            this.maxPermitCatValLabel.Location = new System.Drawing.Point(250, 39);
            this.maxPermitCatValLabel.Name = "maxPermitCatValLabel";
            this.maxPermitCatValLabel.TabIndex = 8;
            this.maxPermitCatValLabel.Text = "Highest permitted value:";
            // 
            // maxPermitNumCatLabel
            // 
            this.maxPermitNumCatLabel.AutoSize = true;
            this.maxPermitNumCatLabel.Location = new System.Drawing.Point(250, 67);
            this.maxPermitNumCatLabel.Name = "maxPermitNumCatLabel";
            this.maxPermitNumCatLabel.TabIndex = 10;
            this.maxPermitNumCatLabel.Text = "Most categories permitted:";
            // 
            // minPermitCatValTextBox
            // 
            this.minPermitCatValTextBox.Location = new System.Drawing.Point(416, 8);
            this.minPermitCatValTextBox.Name = "minPermitCatValTextBox";
            this.minPermitCatValTextBox.ReadOnly = true;
            this.minPermitCatValTextBox.Size = new System.Drawing.Size(70, 20);
            this.minPermitCatValTextBox.TabIndex = 7;
            // 
            // maxPermitCatValTextBox
            // 
            this.maxPermitCatValTextBox.Location = new System.Drawing.Point(416, 36);
            this.maxPermitCatValTextBox.Name = "maxPermitCatValTextBox";
            this.maxPermitCatValTextBox.ReadOnly = true;
            this.maxPermitCatValTextBox.Size = new System.Drawing.Size(70, 20);
            this.maxPermitCatValTextBox.TabIndex = 9;
            // 
            // maxPermitNumCatTextBox
            // 
            this.maxPermitNumCatTextBox.Location = new System.Drawing.Point(416, 64);
            this.maxPermitNumCatTextBox.Name = "maxPermitNumCatTextBox";
            this.maxPermitNumCatTextBox.ReadOnly = true;
            this.maxPermitNumCatTextBox.Size = new System.Drawing.Size(70, 20);
            this.maxPermitNumCatTextBox.TabIndex = 11;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.rebinGroupBox);
            this.panel1.Controls.Add(this.rebinLabel);
            this.panel1.Controls.Add(this.recatCheckBox);
            this.panel1.Controls.Add(this.recatNeededLabel);
            this.panel1.Location = new System.Drawing.Point(12, 116);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(496, 206);
            this.panel1.TabIndex = 0;
            // 
            // recatNeededLabel
            // 
            this.recatNeededLabel.Location = new System.Drawing.Point(8, 8);
            this.recatNeededLabel.Name = "recatNeededLabel";
            this.recatNeededLabel.Size = new System.Drawing.Size(478, 32);
            this.recatNeededLabel.TabIndex = 0;
            this.recatNeededLabel.Text = "Recategorization is needed when the data have more categories, or values outside the range, than the chosen methodology permits.";
            // 
            // recatCheckBox
            // 
            this.recatCheckBox.AutoSize = true;
            this.recatCheckBox.Location = new System.Drawing.Point(8, 44);
            this.recatCheckBox.Name = "recatCheckBox";
            this.recatCheckBox.TabIndex = 1;
            this.recatCheckBox.Text = "Recategorize the data";
            this.recatCheckBox.CheckedChanged += new System.EventHandler(this.recatCheckBox_CheckedChanged);
            // 
            // rebinLabel
            // 
            this.rebinLabel.AutoSize = true;
            this.rebinLabel.Location = new System.Drawing.Point(8, 70);
            this.rebinLabel.Name = "rebinLabel";
            this.rebinLabel.TabIndex = 2;
            this.rebinLabel.Text = "Choose how the data are regrouped:";
            // 
            // rebinGroupBox
            // 
            this.rebinGroupBox.Controls.Add(this.customButton);
            this.rebinGroupBox.Controls.Add(this.valrotecButton);
            this.rebinGroupBox.Controls.Add(this.labroc4button);
            this.rebinGroupBox.Controls.Add(this.to5EvenButton);
            this.rebinGroupBox.Controls.Add(this.to10EvenButton);
            this.rebinGroupBox.Controls.Add(this.to20EvenButton);
            this.rebinGroupBox.Controls.Add(this.to20FineButton);
            this.rebinGroupBox.Enabled = false;
            this.rebinGroupBox.Location = new System.Drawing.Point(8, 90);
            this.rebinGroupBox.Name = "rebinGroupBox";
            this.rebinGroupBox.Size = new System.Drawing.Size(478, 106);
            this.rebinGroupBox.TabIndex = 3;
            this.rebinGroupBox.TabStop = false;
            this.rebinGroupBox.Text = "Recategorization scheme";
            // 
            // to20FineButton
            // 
            this.to20FineButton.AutoSize = true;
            this.to20FineButton.Location = new System.Drawing.Point(12, 20);
            this.to20FineButton.Name = "to20FineButton";
            this.to20FineButton.TabIndex = 0;
            this.to20FineButton.Text = "20 categories (fine)";
            this.to20FineButton.CheckedChanged += new System.EventHandler(this.to20FineButton_CheckedChanged);
            // 
            // to20EvenButton
            // 
            this.to20EvenButton.AutoSize = true;
            this.to20EvenButton.Location = new System.Drawing.Point(12, 46);
            this.to20EvenButton.Name = "to20EvenButton";
            this.to20EvenButton.TabIndex = 1;
            this.to20EvenButton.Text = "20 even categories";
            this.to20EvenButton.CheckedChanged += new System.EventHandler(this.to20EvenButton_CheckedChanged);
            // 
            // to10EvenButton
            // 
            this.to10EvenButton.AutoSize = true;
            this.to10EvenButton.Location = new System.Drawing.Point(12, 72);
            this.to10EvenButton.Name = "to10EvenButton";
            this.to10EvenButton.TabIndex = 2;
            this.to10EvenButton.Text = "10 even categories";
            this.to10EvenButton.CheckedChanged += new System.EventHandler(this.to10EvenButton_CheckedChanged);
            // 
            // to5EvenButton
            // 
            this.to5EvenButton.AutoSize = true;
            this.to5EvenButton.Location = new System.Drawing.Point(170, 20);
            this.to5EvenButton.Name = "to5EvenButton";
            this.to5EvenButton.TabIndex = 3;
            this.to5EvenButton.Text = "5 even categories";
            this.to5EvenButton.CheckedChanged += new System.EventHandler(this.to5EvenButton_CheckedChanged);
            // 
            // labroc4button
            // 
            this.labroc4button.AutoSize = true;
            this.labroc4button.Location = new System.Drawing.Point(170, 46);
            this.labroc4button.Name = "labroc4button";
            this.labroc4button.TabIndex = 4;
            this.labroc4button.Text = "LABROC4 collapse";
            this.labroc4button.CheckedChanged += new System.EventHandler(this.labroc4button_CheckedChanged);
            // 
            // valrotecButton
            // 
            this.valrotecButton.AutoSize = true;
            this.valrotecButton.Location = new System.Drawing.Point(170, 72);
            this.valrotecButton.Name = "valrotecButton";
            this.valrotecButton.TabIndex = 5;
            this.valrotecButton.Text = "Valrotec collapse";
            this.valrotecButton.CheckedChanged += new System.EventHandler(this.valrotecButton_CheckedChanged);
            // 
            // customButton
            // 
            this.customButton.AutoSize = true;
            this.customButton.Enabled = false;
            this.customButton.Location = new System.Drawing.Point(330, 20);
            this.customButton.Name = "customButton";
            this.customButton.TabIndex = 6;
            this.customButton.Text = "Custom";
            this.customButton.CheckedChanged += new System.EventHandler(this.customButton_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(346, 332);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(78, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(430, 332);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(78, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // RecategorizationOptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(520, 369);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.infoPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RecategorizationOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Recategorization Options";
            this.Load += new System.EventHandler(this.RecategorizationOptionsForm_Load);
            this.infoPanel.ResumeLayout(false);
            this.infoPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.rebinGroupBox.ResumeLayout(false);
            this.rebinGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
