using System.Windows.Forms;
using Pelvitia.Fortran;

namespace ZalviRel
{
    partial class UserOptionsForm
    {
        /// <summary>
        /// The dialog starts from the shared settings: current* keep them for Reset, and temp* hold
        /// them until a new folder or file type is picked, so OK with no change stores them again.
        /// </summary>
        public UserOptionsForm()
        {
            InitializeComponent();
            InitializeDirectoryBuffers();
            Character.CopyOverlapping(currentDefaultDirectory, 0, 256, Globals.Globals.defaultDirectory, 0, 256);
            Character.CopyOverlapping(tempDefaultDirectory, 0, 256, Globals.Globals.defaultDirectory, 0, 256);
            currentDefaultFileType = Globals.Globals.defaultFileType;
            tempDefaultFileType = Globals.Globals.defaultFileType;
            byte[] trimmedDirectory = new byte[256];
            int trimmedLength = 0;
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedDirectory, ref trimmedLength, currentDefaultDirectory, 0, 256);
            favFolderTextBox.Text = Character.GetString(trimmedDirectory, 0, trimmedLength);
            // The buttons are in file-type code order; code 0 (no type set) checks none.
            RadioButton[] typeButtons = { lrcButton, txtButton, inButton, fspButton, csvButton, allButton };
            if (currentDefaultFileType >= 1 && currentDefaultFileType <= 6)
                typeButtons[currentDefaultFileType - 1].Checked = true;
        }

        /// <summary>
        /// Creates the folder and file-type panels and the OK, Cancel and Reset buttons. The radio
        /// buttons follow the file-type codes (1 lrc, 2 txt, 3 in/inp, 4 fsp, 5 csv, 6 all).
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.favFolderPanel = new System.Windows.Forms.Panel();
            this.favFolderLabel = new System.Windows.Forms.Label();
            this.favFolderTextBox = new System.Windows.Forms.TextBox();
            this.favFolderButton = new System.Windows.Forms.Button();
            this.favFileTypePanel = new System.Windows.Forms.Panel();
            this.favFileTypeLabel = new System.Windows.Forms.Label();
            this.favFileTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.lrcButton = new System.Windows.Forms.RadioButton();
            this.txtButton = new System.Windows.Forms.RadioButton();
            this.inButton = new System.Windows.Forms.RadioButton();
            this.fspButton = new System.Windows.Forms.RadioButton();
            this.csvButton = new System.Windows.Forms.RadioButton();
            this.allButton = new System.Windows.Forms.RadioButton();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.favFolderPanel.SuspendLayout();
            this.favFileTypePanel.SuspendLayout();
            this.favFileTypeGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Choose the default data folder.";
            this.folderBrowserDialog1.HelpRequest += new System.EventHandler(this.folderBrowserDialog1_HelpRequest);
            // 
            // favFolderPanel
            // 
            this.favFolderPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.favFolderPanel.Controls.Add(this.favFolderButton);
            this.favFolderPanel.Controls.Add(this.favFolderTextBox);
            this.favFolderPanel.Controls.Add(this.favFolderLabel);
            this.favFolderPanel.Location = new System.Drawing.Point(12, 12);
            this.favFolderPanel.Name = "favFolderPanel";
            this.favFolderPanel.Size = new System.Drawing.Size(416, 68);
            this.favFolderPanel.TabIndex = 0;
            // 
            // favFolderLabel
            // 
            this.favFolderLabel.AutoSize = true;
            this.favFolderLabel.Location = new System.Drawing.Point(8, 8);
            this.favFolderLabel.Name = "favFolderLabel";
            this.favFolderLabel.TabIndex = 0;
            this.favFolderLabel.Text = "Default data folder:";
            // 
            // favFolderTextBox
            // 
            this.favFolderTextBox.Location = new System.Drawing.Point(8, 32);
            this.favFolderTextBox.Name = "favFolderTextBox";
            this.favFolderTextBox.ReadOnly = true;
            this.favFolderTextBox.Size = new System.Drawing.Size(306, 20);
            this.favFolderTextBox.TabIndex = 1;
            // 
            // favFolderButton
            // 
            this.favFolderButton.Location = new System.Drawing.Point(322, 30);
            this.favFolderButton.Name = "favFolderButton";
            this.favFolderButton.Size = new System.Drawing.Size(84, 24);
            this.favFolderButton.TabIndex = 2;
            this.favFolderButton.Text = "Browse...";
            this.toolTip1.SetToolTip(this.favFolderButton, "Choose the folder File > Open starts in.");
            this.favFolderButton.Click += new System.EventHandler(this.favFolderButton_Click);
            // 
            // favFileTypePanel
            // 
            this.favFileTypePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.favFileTypePanel.Controls.Add(this.favFileTypeGroupBox);
            this.favFileTypePanel.Controls.Add(this.favFileTypeLabel);
            this.favFileTypePanel.Location = new System.Drawing.Point(12, 88);
            this.favFileTypePanel.Name = "favFileTypePanel";
            this.favFileTypePanel.Size = new System.Drawing.Size(416, 140);
            this.favFileTypePanel.TabIndex = 1;
            // 
            // favFileTypeLabel
            // 
            this.favFileTypeLabel.AutoSize = true;
            this.favFileTypeLabel.Location = new System.Drawing.Point(8, 8);
            this.favFileTypeLabel.Name = "favFileTypeLabel";
            this.favFileTypeLabel.TabIndex = 0;
            this.favFileTypeLabel.Text = "Default input file type:";
            // 
            // favFileTypeGroupBox
            // 
            this.favFileTypeGroupBox.Controls.Add(this.allButton);
            this.favFileTypeGroupBox.Controls.Add(this.csvButton);
            this.favFileTypeGroupBox.Controls.Add(this.fspButton);
            this.favFileTypeGroupBox.Controls.Add(this.inButton);
            this.favFileTypeGroupBox.Controls.Add(this.txtButton);
            this.favFileTypeGroupBox.Controls.Add(this.lrcButton);
            this.favFileTypeGroupBox.Location = new System.Drawing.Point(8, 28);
            this.favFileTypeGroupBox.Name = "favFileTypeGroupBox";
            this.favFileTypeGroupBox.Size = new System.Drawing.Size(398, 102);
            this.favFileTypeGroupBox.TabIndex = 1;
            this.favFileTypeGroupBox.TabStop = false;
            this.favFileTypeGroupBox.Text = "File type";
            // 
            // lrcButton
            // 
            this.lrcButton.AutoSize = true;
            this.lrcButton.Location = new System.Drawing.Point(12, 20);
            this.lrcButton.Name = "lrcButton";
            this.lrcButton.TabIndex = 0;
            this.lrcButton.Text = "lrc files (*.lrc)";
            this.lrcButton.CheckedChanged += new System.EventHandler(this.lrcButton_CheckedChanged);
            // 
            // txtButton
            // 
            this.txtButton.AutoSize = true;
            this.txtButton.Location = new System.Drawing.Point(12, 46);
            this.txtButton.Name = "txtButton";
            this.txtButton.TabIndex = 1;
            this.txtButton.Text = "txt files (*.txt)";
            this.txtButton.CheckedChanged += new System.EventHandler(this.txtButton_CheckedChanged);
            // 
            // inButton
            // 
            this.inButton.AutoSize = true;
            this.inButton.Location = new System.Drawing.Point(12, 72);
            this.inButton.Name = "inButton";
            this.inButton.TabIndex = 2;
            this.inButton.Text = "in files (*.in, *.inp)";
            this.inButton.CheckedChanged += new System.EventHandler(this.inButton_CheckedChanged);
            // 
            // fspButton
            // 
            this.fspButton.AutoSize = true;
            this.fspButton.Location = new System.Drawing.Point(206, 20);
            this.fspButton.Name = "fspButton";
            this.fspButton.TabIndex = 3;
            this.fspButton.Text = "fsp files (*.fsp)";
            this.fspButton.CheckedChanged += new System.EventHandler(this.fspButton_CheckedChanged);
            // 
            // csvButton
            // 
            this.csvButton.AutoSize = true;
            this.csvButton.Location = new System.Drawing.Point(206, 46);
            this.csvButton.Name = "csvButton";
            this.csvButton.TabIndex = 4;
            this.csvButton.Text = "csv files (*.csv)";
            this.csvButton.CheckedChanged += new System.EventHandler(this.csvButton_CheckedChanged);
            // 
            // allButton
            // 
            this.allButton.AutoSize = true;
            this.allButton.Location = new System.Drawing.Point(206, 72);
            this.allButton.Name = "allButton";
            this.allButton.TabIndex = 5;
            this.allButton.Text = "All files (*.*)";
            this.allButton.CheckedChanged += new System.EventHandler(this.allButton_CheckedChanged);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(184, 240);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(78, 25);
            this.okButton.TabIndex = 2;
            this.okButton.Text = "OK";
            this.toolTip1.SetToolTip(this.okButton, "Keep these settings and save them in ixvenix.ini.");
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(267, 240);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(78, 25);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // resetButton
            // 
            this.resetButton.Location = new System.Drawing.Point(350, 240);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(78, 25);
            this.resetButton.TabIndex = 4;
            this.resetButton.Text = "Reset";
            this.toolTip1.SetToolTip(this.resetButton, "Put back the folder and file type the dialog started with.");
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            // 
            // UserOptionsForm
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(440, 277);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.favFileTypePanel);
            this.Controls.Add(this.favFolderPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserOptionsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "User Options";
            this.favFolderPanel.ResumeLayout(false);
            this.favFolderPanel.PerformLayout();
            this.favFileTypePanel.ResumeLayout(false);
            this.favFileTypePanel.PerformLayout();
            this.favFileTypeGroupBox.ResumeLayout(false);
            this.favFileTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
