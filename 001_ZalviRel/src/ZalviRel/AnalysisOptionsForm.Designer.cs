namespace ZalviRel
{
    partial class AnalysisOptionsForm
    {
        /// <summary>
        /// Cancel writes the saved* copies back and OK commits the temp* ones, so both start from
        /// the parameter record as it is when the dialog opens; the value boxes and the ANOVA check
        /// boxes show the same values. No methodology or analysis button starts checked, so OK
        /// stays disabled until one of each is chosen.
        /// </summary>
        public AnalysisOptionsForm()
        {
            InitializeComponent();
            savedAnalysisType = ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType;
            savedMethodology = ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology;
            savedSpecificity = ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity;
            savedSensitivity = ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity;
            savedWhenOneParameter = ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter;
            savedChanceCrossingThreshold = ParamsMRMC.ParamsMRMC.ParamRecMRMC.chanceCrossingThreshold;
            savedDesiredDeltaRatio = ParamsMRMC.ParamsMRMC.ParamRecMRMC.desiredDeltaRatio;
            savedPartialAreaLowerBoundary = ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary;
            savedPartialAreaUpperBoundary = ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary;
            savedPseudoMethod = ParamsMRMC.ParamsMRMC.ParamRecMRMC.pseudoMethod;
            tempAnalysisType = savedAnalysisType;
            tempMethodology = savedMethodology;
            tempSpecificity = savedSpecificity;
            tempSensitivity = savedSensitivity;
            tempWhenOneParameter = savedWhenOneParameter;
            tempChanceCrossingThreshold = savedChanceCrossingThreshold;
            tempDesiredDeltaRatio = savedDesiredDeltaRatio;
            tempPartialAreaLowerBoundary = savedPartialAreaLowerBoundary;
            tempPartialAreaUpperBoundary = savedPartialAreaUpperBoundary;
            tempPseudoMethod = savedPseudoMethod;
            // The record holds single-precision values (0.90f is 0.8999999761...), so the boxes
            // show them rounded; the Validated handlers store what the box then says.
            specTextBox.Text = tempSpecificity.ToString("0.00##");
            sensTextBox.Text = tempSensitivity.ToString("0.00##");
            paLowBoundTextBox.Text = tempPartialAreaLowerBoundary.ToString("0.00##");
            paHighBoundTextBox.Text = tempPartialAreaUpperBoundary.ToString("0.00##");
            rdrcaseBox.Checked = MRMC_ANOVA.MRMC_ANOVA.doRRRC;
            caseBox.Checked = MRMC_ANOVA.MRMC_ANOVA.doFRRC;
            rdrBox.Checked = MRMC_ANOVA.MRMC_ANOVA.doRRFC;
            orCheckBox.Checked = MRMC_ANOVA.MRMC_ANOVA.showORVarComp;
        }

        /// <summary>
        /// Creates the three groups (methodology, analysis, ANOVA) and OK/Cancel. The value boxes
        /// and the partial-area bounds start disabled; the analysis handlers enable them. BIGAMMA,
        /// one-parameter RSCORE, DCBM and the cut point have handlers that never set their flag (or
        /// do nothing) and no computation behind them, so they are shown disabled. Cancel does not
        /// validate, so it works while a box holds a refused value.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.methodBox = new System.Windows.Forms.GroupBox();
            this.trapButton = new System.Windows.Forms.RadioButton();
            this.proprocButton = new System.Windows.Forms.RadioButton();
            this.cbmButton = new System.Windows.Forms.RadioButton();
            this.rscoreButton = new System.Windows.Forms.RadioButton();
            this.bigammaButton = new System.Windows.Forms.RadioButton();
            this.oneparamRSButton = new System.Windows.Forms.RadioButton();
            this.dcbmButton = new System.Windows.Forms.RadioButton();
            this.analysisBox = new System.Windows.Forms.GroupBox();
            this.areaButton = new System.Windows.Forms.RadioButton();
            this.sensButton = new System.Windows.Forms.RadioButton();
            this.specTextBox = new System.Windows.Forms.TextBox();
            this.specButton = new System.Windows.Forms.RadioButton();
            this.sensTextBox = new System.Windows.Forms.TextBox();
            this.partAreaButton = new System.Windows.Forms.RadioButton();
            this.paButtonGroup = new System.Windows.Forms.GroupBox();
            this.paFPrbutton = new System.Windows.Forms.RadioButton();
            this.paTPrbutton = new System.Windows.Forms.RadioButton();
            this.paLowLabel = new System.Windows.Forms.Label();
            this.paLowBoundTextBox = new System.Windows.Forms.TextBox();
            this.paHighLabel = new System.Windows.Forms.Label();
            this.paHighBoundTextBox = new System.Windows.Forms.TextBox();
            this.cutPointButton = new System.Windows.Forms.RadioButton();
            this.anovaBox = new System.Windows.Forms.GroupBox();
            this.anovaLabel = new System.Windows.Forms.Label();
            this.rdrcaseBox = new System.Windows.Forms.CheckBox();
            this.caseBox = new System.Windows.Forms.CheckBox();
            this.rdrBox = new System.Windows.Forms.CheckBox();
            this.otherANOVALabel = new System.Windows.Forms.Label();
            this.orCheckBox = new System.Windows.Forms.CheckBox();
            this.okOptionButton = new System.Windows.Forms.Button();
            this.cancelOptionButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.methodBox.SuspendLayout();
            this.analysisBox.SuspendLayout();
            this.paButtonGroup.SuspendLayout();
            this.anovaBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // methodBox
            // 
            this.methodBox.Controls.Add(this.dcbmButton);
            this.methodBox.Controls.Add(this.oneparamRSButton);
            this.methodBox.Controls.Add(this.bigammaButton);
            this.methodBox.Controls.Add(this.rscoreButton);
            this.methodBox.Controls.Add(this.cbmButton);
            this.methodBox.Controls.Add(this.proprocButton);
            this.methodBox.Controls.Add(this.trapButton);
            this.methodBox.Location = new System.Drawing.Point(12, 12);
            this.methodBox.Name = "methodBox";
            this.methodBox.Size = new System.Drawing.Size(220, 226);
            this.methodBox.TabIndex = 0;
            this.methodBox.TabStop = false;
            this.methodBox.Text = "Curve fitting methodology";
            // 
            // trapButton
            // 
            this.trapButton.AutoSize = true;
            this.trapButton.Location = new System.Drawing.Point(12, 24);
            this.trapButton.Name = "trapButton";
            this.trapButton.TabIndex = 0;
            this.trapButton.Text = "Trapezoidal / Wilcoxon";
            this.trapButton.CheckedChanged += new System.EventHandler(this.trapButton_CheckedChanged);
            // 
            // proprocButton
            // 
            this.proprocButton.AutoSize = true;
            this.proprocButton.Location = new System.Drawing.Point(12, 52);
            this.proprocButton.Name = "proprocButton";
            this.proprocButton.TabIndex = 1;
            this.proprocButton.Text = "PROPROC";
            this.proprocButton.CheckedChanged += new System.EventHandler(this.proprocButton_CheckedChanged);
            // 
            // cbmButton
            // 
            this.cbmButton.AutoSize = true;
            this.cbmButton.Location = new System.Drawing.Point(12, 80);
            this.cbmButton.Name = "cbmButton";
            this.cbmButton.TabIndex = 2;
            this.cbmButton.Text = "CBM";
            this.cbmButton.CheckedChanged += new System.EventHandler(this.cbmButton_CheckedChanged);
            // 
            // rscoreButton
            // 
            this.rscoreButton.AutoSize = true;
            this.rscoreButton.Location = new System.Drawing.Point(12, 108);
            this.rscoreButton.Name = "rscoreButton";
            this.rscoreButton.TabIndex = 3;
            this.rscoreButton.Text = "RSCORE";
            this.rscoreButton.CheckedChanged += new System.EventHandler(this.rscoreButton_CheckedChanged);
            // 
            // bigammaButton
            // 
            this.bigammaButton.AutoSize = true;
            this.bigammaButton.Enabled = false;
            this.bigammaButton.Location = new System.Drawing.Point(12, 136);
            this.bigammaButton.Name = "bigammaButton";
            this.bigammaButton.TabIndex = 4;
            this.bigammaButton.Text = "BIGAMMA";
            this.bigammaButton.CheckedChanged += new System.EventHandler(this.bigammaButton_CheckedChanged);
            // 
            // oneparamRSButton
            // 
            this.oneparamRSButton.AutoSize = true;
            this.oneparamRSButton.Enabled = false;
            this.oneparamRSButton.Location = new System.Drawing.Point(12, 164);
            this.oneparamRSButton.Name = "oneparamRSButton";
            this.oneparamRSButton.TabIndex = 5;
            this.oneparamRSButton.Text = "One-parameter RSCORE";
            this.oneparamRSButton.CheckedChanged += new System.EventHandler(this.oneparamRSButton_CheckedChanged);
            // 
            // dcbmButton
            // 
            this.dcbmButton.AutoSize = true;
            this.dcbmButton.Enabled = false;
            this.dcbmButton.Location = new System.Drawing.Point(12, 192);
            this.dcbmButton.Name = "dcbmButton";
            this.dcbmButton.TabIndex = 6;
            this.dcbmButton.Text = "DCBM";
            this.dcbmButton.CheckedChanged += new System.EventHandler(this.dcbmButton_CheckedChanged);
            // 
            // analysisBox
            // 
            this.analysisBox.Controls.Add(this.cutPointButton);
            this.analysisBox.Controls.Add(this.paHighBoundTextBox);
            this.analysisBox.Controls.Add(this.paHighLabel);
            this.analysisBox.Controls.Add(this.paLowBoundTextBox);
            this.analysisBox.Controls.Add(this.paLowLabel);
            this.analysisBox.Controls.Add(this.paButtonGroup);
            this.analysisBox.Controls.Add(this.partAreaButton);
            this.analysisBox.Controls.Add(this.sensTextBox);
            this.analysisBox.Controls.Add(this.specButton);
            this.analysisBox.Controls.Add(this.specTextBox);
            this.analysisBox.Controls.Add(this.sensButton);
            this.analysisBox.Controls.Add(this.areaButton);
            this.analysisBox.Location = new System.Drawing.Point(244, 12);
            this.analysisBox.Name = "analysisBox";
            this.analysisBox.Size = new System.Drawing.Size(380, 226);
            this.analysisBox.TabIndex = 1;
            this.analysisBox.TabStop = false;
            this.analysisBox.Text = "Analysis";
            // 
            // areaButton
            // 
            this.areaButton.AutoSize = true;
            this.areaButton.Location = new System.Drawing.Point(12, 24);
            this.areaButton.Name = "areaButton";
            this.areaButton.TabIndex = 0;
            this.areaButton.Text = "Area under the ROC curve";
            this.areaButton.CheckedChanged += new System.EventHandler(this.areaButton_CheckedChanged);
            // 
            // sensButton
            // 
            this.sensButton.AutoSize = true;
            this.sensButton.Location = new System.Drawing.Point(12, 52);
            this.sensButton.Name = "sensButton";
            this.sensButton.TabIndex = 1;
            this.sensButton.Text = "Sensitivity at specificity";
            this.sensButton.CheckedChanged += new System.EventHandler(this.sensButton_CheckedChanged);
            // 
            // specTextBox
            // 
            this.specTextBox.Enabled = false;
            this.specTextBox.Location = new System.Drawing.Point(230, 50);
            this.specTextBox.Name = "specTextBox";
            this.specTextBox.Size = new System.Drawing.Size(60, 20);
            this.specTextBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.specTextBox, "Specificity between 0 and 1.");
            this.specTextBox.TextChanged += new System.EventHandler(this.specTextBox_TextChanged);
            this.specTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.specTextBox_Validating);
            this.specTextBox.Validated += new System.EventHandler(this.specTextBox_Validated);
            // 
            // specButton
            // 
            this.specButton.AutoSize = true;
            this.specButton.Location = new System.Drawing.Point(12, 80);
            this.specButton.Name = "specButton";
            this.specButton.TabIndex = 3;
            this.specButton.Text = "Specificity at sensitivity";
            this.specButton.CheckedChanged += new System.EventHandler(this.specButton_CheckedChanged);
            // 
            // sensTextBox
            // 
            this.sensTextBox.Enabled = false;
            this.sensTextBox.Location = new System.Drawing.Point(230, 78);
            this.sensTextBox.Name = "sensTextBox";
            this.sensTextBox.Size = new System.Drawing.Size(60, 20);
            this.sensTextBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.sensTextBox, "Sensitivity between 0 and 1.");
            this.sensTextBox.TextChanged += new System.EventHandler(this.sensTextBox_TextChanged);
            this.sensTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.sensTextBox_Validating);
            this.sensTextBox.Validated += new System.EventHandler(this.sensTextBox_Validated);
            // 
            // partAreaButton
            // 
            this.partAreaButton.AutoSize = true;
            this.partAreaButton.Location = new System.Drawing.Point(12, 108);
            this.partAreaButton.Name = "partAreaButton";
            this.partAreaButton.TabIndex = 5;
            this.partAreaButton.Text = "Partial area (PROPROC)";
            this.partAreaButton.CheckedChanged += new System.EventHandler(this.partAreaButton_CheckedChanged);
            // 
            // paButtonGroup
            // 
            this.paButtonGroup.Controls.Add(this.paTPrbutton);
            this.paButtonGroup.Controls.Add(this.paFPrbutton);
            this.paButtonGroup.Enabled = false;
            this.paButtonGroup.Location = new System.Drawing.Point(30, 132);
            this.paButtonGroup.Name = "paButtonGroup";
            this.paButtonGroup.Size = new System.Drawing.Size(150, 70);
            this.paButtonGroup.TabIndex = 6;
            this.paButtonGroup.TabStop = false;
            this.paButtonGroup.Text = "Bounds on";
            // 
            // paFPrbutton
            // 
            this.paFPrbutton.AutoSize = true;
            this.paFPrbutton.Location = new System.Drawing.Point(12, 20);
            this.paFPrbutton.Name = "paFPrbutton";
            this.paFPrbutton.TabIndex = 0;
            this.paFPrbutton.Text = "FP fraction";
            this.paFPrbutton.CheckedChanged += new System.EventHandler(this.paFPrbutton_CheckedChanged);
            // 
            // paTPrbutton
            // 
            this.paTPrbutton.AutoSize = true;
            this.paTPrbutton.Location = new System.Drawing.Point(12, 44);
            this.paTPrbutton.Name = "paTPrbutton";
            this.paTPrbutton.TabIndex = 1;
            this.paTPrbutton.Text = "TP fraction";
            this.paTPrbutton.CheckedChanged += new System.EventHandler(this.paTPrbutton_CheckedChanged);
            // 
            // paLowLabel
            // 
            this.paLowLabel.AutoSize = true;
            this.paLowLabel.Location = new System.Drawing.Point(192, 145);
            this.paLowLabel.Name = "paLowLabel";
            this.paLowLabel.TabIndex = 7;
            this.paLowLabel.Text = "Lower bound:";
            // 
            // paLowBoundTextBox
            // 
            this.paLowBoundTextBox.Enabled = false;
            this.paLowBoundTextBox.Location = new System.Drawing.Point(290, 142);
            this.paLowBoundTextBox.Name = "paLowBoundTextBox";
            this.paLowBoundTextBox.Size = new System.Drawing.Size(60, 20);
            this.paLowBoundTextBox.TabIndex = 8;
            this.toolTip1.SetToolTip(this.paLowBoundTextBox, "Lower bound between 0 and 1.");
            this.paLowBoundTextBox.TextChanged += new System.EventHandler(this.paLowBoundTextBox_TextChanged);
            this.paLowBoundTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.paLowBoundTextBox_Validating);
            this.paLowBoundTextBox.Validated += new System.EventHandler(this.paLowBoundTextBox_Validated);
            // 
            // paHighLabel
            // 
            this.paHighLabel.AutoSize = true;
            this.paHighLabel.Location = new System.Drawing.Point(192, 175);
            this.paHighLabel.Name = "paHighLabel";
            this.paHighLabel.TabIndex = 9;
            this.paHighLabel.Text = "Upper bound:";
            // 
            // paHighBoundTextBox
            // 
            this.paHighBoundTextBox.Enabled = false;
            this.paHighBoundTextBox.Location = new System.Drawing.Point(290, 172);
            this.paHighBoundTextBox.Name = "paHighBoundTextBox";
            this.paHighBoundTextBox.Size = new System.Drawing.Size(60, 20);
            this.paHighBoundTextBox.TabIndex = 10;
            this.toolTip1.SetToolTip(this.paHighBoundTextBox, "Upper bound between 0 and 1.");
            this.paHighBoundTextBox.TextChanged += new System.EventHandler(this.paHighBoundTextBox_TextChanged);
            this.paHighBoundTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.paHighBoundTextBox_Validating);
            this.paHighBoundTextBox.Validated += new System.EventHandler(this.paHighBoundTextBox_Validated);
            // 
            // cutPointButton
            // 
            this.cutPointButton.AutoSize = true;
            this.cutPointButton.Enabled = false;
            this.cutPointButton.Location = new System.Drawing.Point(12, 200);
            this.cutPointButton.Name = "cutPointButton";
            this.cutPointButton.TabIndex = 11;
            this.cutPointButton.Text = "Cut point";
            this.cutPointButton.CheckedChanged += new System.EventHandler(this.cutPointButton_CheckedChanged);
            // 
            // anovaBox
            // 
            this.anovaBox.Controls.Add(this.orCheckBox);
            this.anovaBox.Controls.Add(this.otherANOVALabel);
            this.anovaBox.Controls.Add(this.rdrBox);
            this.anovaBox.Controls.Add(this.caseBox);
            this.anovaBox.Controls.Add(this.rdrcaseBox);
            this.anovaBox.Controls.Add(this.anovaLabel);
            this.anovaBox.Location = new System.Drawing.Point(12, 246);
            this.anovaBox.Name = "anovaBox";
            this.anovaBox.Size = new System.Drawing.Size(612, 116);
            this.anovaBox.TabIndex = 2;
            this.anovaBox.TabStop = false;
            this.anovaBox.Text = "ANOVA";
            // 
            // anovaLabel
            // 
            this.anovaLabel.AutoSize = true;
            this.anovaLabel.Location = new System.Drawing.Point(12, 20);
            this.anovaLabel.Name = "anovaLabel";
            this.anovaLabel.TabIndex = 0;
            this.anovaLabel.Text = "Analyses to compute:";
            // 
            // rdrcaseBox
            // 
            this.rdrcaseBox.AutoSize = true;
            this.rdrcaseBox.Checked = true;
            this.rdrcaseBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdrcaseBox.Location = new System.Drawing.Point(24, 40);
            this.rdrcaseBox.Name = "rdrcaseBox";
            this.rdrcaseBox.TabIndex = 1;
            this.rdrcaseBox.Text = "Random readers and random cases";
            this.rdrcaseBox.CheckedChanged += new System.EventHandler(this.rdrcaseBox_CheckedChanged);
            // 
            // caseBox
            // 
            this.caseBox.AutoSize = true;
            this.caseBox.Checked = true;
            this.caseBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.caseBox.Location = new System.Drawing.Point(24, 64);
            this.caseBox.Name = "caseBox";
            this.caseBox.TabIndex = 2;
            this.caseBox.Text = "Fixed readers, random cases";
            this.caseBox.CheckedChanged += new System.EventHandler(this.caseBox_CheckedChanged);
            // 
            // rdrBox
            // 
            this.rdrBox.AutoSize = true;
            this.rdrBox.Checked = true;
            this.rdrBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.rdrBox.Location = new System.Drawing.Point(24, 88);
            this.rdrBox.Name = "rdrBox";
            this.rdrBox.TabIndex = 3;
            this.rdrBox.Text = "Random readers, fixed cases";
            this.rdrBox.CheckedChanged += new System.EventHandler(this.rdrBox_CheckedChanged);
            // 
            // otherANOVALabel
            // 
            this.otherANOVALabel.AutoSize = true;
            this.otherANOVALabel.Location = new System.Drawing.Point(320, 20);
            this.otherANOVALabel.Name = "otherANOVALabel";
            this.otherANOVALabel.TabIndex = 4;
            this.otherANOVALabel.Text = "Other output:";
            // 
            // orCheckBox
            // 
            this.orCheckBox.AutoSize = true;
            this.orCheckBox.Location = new System.Drawing.Point(332, 40);
            this.orCheckBox.Name = "orCheckBox";
            this.orCheckBox.TabIndex = 5;
            this.orCheckBox.Text = "Show OR variance components";
            this.orCheckBox.CheckedChanged += new System.EventHandler(this.orCheckBox_CheckedChanged);
            // 
            // okOptionButton
            // 
            this.okOptionButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okOptionButton.Enabled = false;
            this.okOptionButton.Location = new System.Drawing.Point(462, 374);
            this.okOptionButton.Name = "okOptionButton";
            this.okOptionButton.Size = new System.Drawing.Size(78, 25);
            this.okOptionButton.TabIndex = 3;
            this.okOptionButton.Text = "OK";
            this.okOptionButton.Click += new System.EventHandler(this.okOptionButton_Click);
            // 
            // cancelOptionButton
            // 
            this.cancelOptionButton.CausesValidation = false;
            this.cancelOptionButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelOptionButton.Location = new System.Drawing.Point(546, 374);
            this.cancelOptionButton.Name = "cancelOptionButton";
            this.cancelOptionButton.Size = new System.Drawing.Size(78, 25);
            this.cancelOptionButton.TabIndex = 4;
            this.cancelOptionButton.Text = "Cancel";
            this.cancelOptionButton.Click += new System.EventHandler(this.cancelOptionButton_Click);
            // 
            // AnalysisOptionsForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelOptionButton;
            this.ClientSize = new System.Drawing.Size(636, 411);
            this.Controls.Add(this.cancelOptionButton);
            this.Controls.Add(this.okOptionButton);
            this.Controls.Add(this.anovaBox);
            this.Controls.Add(this.analysisBox);
            this.Controls.Add(this.methodBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AnalysisOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analysis Options";
            this.Load += new System.EventHandler(this.AnalysisOptionsForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.methodBox.ResumeLayout(false);
            this.methodBox.PerformLayout();
            this.analysisBox.ResumeLayout(false);
            this.analysisBox.PerformLayout();
            this.paButtonGroup.ResumeLayout(false);
            this.paButtonGroup.PerformLayout();
            this.anovaBox.ResumeLayout(false);
            this.anovaBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
