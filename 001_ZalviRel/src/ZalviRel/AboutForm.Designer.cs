namespace ZalviRel
{
    partial class AboutForm
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Creates the labels and the two link labels; each link shows the page its handler opens.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buildLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.obvovioObmevexLinkLabel = new System.Windows.Forms.LinkLabel();
            this.almevikLinkLabel = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "IXVENIX";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.TabIndex = 1;
            this.label2.Text = "Multireader-multicase ROC analysis of variance";
            this.label2.Click += new System.EventHandler(this.label2_Click);
            // 
            // buildLabel
            // 
            this.buildLabel.AutoSize = true;
            this.buildLabel.Location = new System.Drawing.Point(16, 68);
            this.buildLabel.Name = "buildLabel";
            this.buildLabel.TabIndex = 2;
            this.buildLabel.Text = "Version 1.0";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 104);
            this.label3.Name = "label3";
            this.label3.TabIndex = 3;
            this.label3.Text = "Software and information:";
            // 
            // obvovioObmevexLinkLabel
            // 
            this.obvovioObmevexLinkLabel.AutoSize = true;
            this.obvovioObmevexLinkLabel.Location = new System.Drawing.Point(32, 128);
            this.obvovioObmevexLinkLabel.Name = "obvovioObmevexLinkLabel";
            this.obvovioObmevexLinkLabel.TabIndex = 4;
            this.obvovioObmevexLinkLabel.TabStop = true;
            this.obvovioObmevexLinkLabel.Text = "http://roc-lab.example/software.htm";
            this.obvovioObmevexLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.obvovioObmevexLinkLabel_LinkClicked);
            // 
            // almevikLinkLabel
            // 
            this.almevikLinkLabel.AutoSize = true;
            this.almevikLinkLabel.Location = new System.Drawing.Point(32, 152);
            this.almevikLinkLabel.Name = "almevikLinkLabel";
            this.almevikLinkLabel.TabIndex = 5;
            this.almevikLinkLabel.TabStop = true;
            this.almevikLinkLabel.Text = "http://imaging-lab.example";
            this.almevikLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.almevikLinkLabel_LinkClicked);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(400, 192);
            this.Controls.Add(this.almevikLinkLabel);
            this.Controls.Add(this.obvovioObmevexLinkLabel);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.buildLabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About IXVENIX";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
