namespace ZalviRel
{
    partial class MainForm
    {
        /// <summary>
        /// Creates the menus, the step labels, the status bar and the open-file dialog. The menu
        /// states are those resetMenuItem_Click restores: only File is usable until a file is open.
        /// The filter order follows the file-type codes of Globals.defaultFileType (1 lrc, 2 txt,
        /// 3 in/inp, 4 fsp, 5 csv, 6 all), which the constructor uses as the FilterIndex.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mainMenu1 = new System.Windows.Forms.MainMenu(this.components);
            this.fileMenuItem = new System.Windows.Forms.MenuItem();
            this.fileOpenMenuItem = new System.Windows.Forms.MenuItem();
            this.closeMenuItem = new System.Windows.Forms.MenuItem();
            this.saveMenuItem = new System.Windows.Forms.MenuItem();
            this.saveAsMenuItem = new System.Windows.Forms.MenuItem();
            this.printMenuItem = new System.Windows.Forms.MenuItem();
            this.fileOptionsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.resetMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem2 = new System.Windows.Forms.MenuItem();
            this.fileExitMenuItem = new System.Windows.Forms.MenuItem();
            this.runMenuItem = new System.Windows.Forms.MenuItem();
            this.runOptionsMenuItem = new System.Windows.Forms.MenuItem();
            this.recatOptionsMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem3 = new System.Windows.Forms.MenuItem();
            this.runPseudovaluesMenuItem = new System.Windows.Forms.MenuItem();
            this.runAnovaMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.runAllMenuItem = new System.Windows.Forms.MenuItem();
            this.viewMenuItem = new System.Windows.Forms.MenuItem();
            this.viewInputMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.viewPseudovaluesMenuItem = new System.Windows.Forms.MenuItem();
            this.viewPooledMenuItem = new System.Windows.Forms.MenuItem();
            this.viewAnovaMenuItem = new System.Windows.Forms.MenuItem();
            this.viewPlotMenuItem = new System.Windows.Forms.MenuItem();
            this.helpMenuItem = new System.Windows.Forms.MenuItem();
            this.helpUserGuideMenuItem = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.helpAboutMenuItem = new System.Windows.Forms.MenuItem();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.mainFormStatusBar = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // mainMenu1
            // 
            this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileMenuItem,
            this.runMenuItem,
            this.viewMenuItem,
            this.helpMenuItem});
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.Index = 0;
            this.fileMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.fileOpenMenuItem,
            this.closeMenuItem,
            this.saveMenuItem,
            this.saveAsMenuItem,
            this.printMenuItem,
            this.fileOptionsMenuItem,
            this.menuItem1,
            this.resetMenuItem,
            this.menuItem2,
            this.fileExitMenuItem});
            this.fileMenuItem.Text = "&File";
            // 
            // fileOpenMenuItem
            // 
            this.fileOpenMenuItem.Index = 0;
            this.fileOpenMenuItem.Text = "&Open...";
            this.fileOpenMenuItem.Click += new System.EventHandler(this.fileOpenMenuItem_Click);
            // 
            // closeMenuItem
            // 
            this.closeMenuItem.Index = 1;
            this.closeMenuItem.Text = "&Close";
            this.closeMenuItem.Visible = false;
            this.closeMenuItem.Click += new System.EventHandler(this.closeMenuItem_Click);
            // 
            // saveMenuItem
            // 
            this.saveMenuItem.Index = 2;
            this.saveMenuItem.Text = "&Save";
            this.saveMenuItem.Visible = false;
            this.saveMenuItem.Click += new System.EventHandler(this.saveMenuItem_Click);
            // 
            // saveAsMenuItem
            // 
            this.saveAsMenuItem.Index = 3;
            this.saveAsMenuItem.Text = "Save &As...";
            this.saveAsMenuItem.Visible = false;
            this.saveAsMenuItem.Click += new System.EventHandler(this.saveAsMenuItem_Click);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Index = 4;
            this.printMenuItem.Text = "&Print...";
            this.printMenuItem.Visible = false;
            this.printMenuItem.Click += new System.EventHandler(this.printMenuItem_Click);
            // 
            // fileOptionsMenuItem
            // 
            this.fileOptionsMenuItem.Index = 5;
            this.fileOptionsMenuItem.Text = "O&ptions...";
            this.fileOptionsMenuItem.Click += new System.EventHandler(this.fileOptionsMenuItem_Click);
            // 
            // menuItem1
            // 
            this.menuItem1.Index = 6;
            this.menuItem1.Text = "-";
            // 
            // resetMenuItem
            // 
            this.resetMenuItem.Enabled = false;
            this.resetMenuItem.Index = 7;
            this.resetMenuItem.Text = "&Reset";
            this.resetMenuItem.Click += new System.EventHandler(this.resetMenuItem_Click);
            // 
            // menuItem2
            // 
            this.menuItem2.Index = 8;
            this.menuItem2.Text = "-";
            // 
            // fileExitMenuItem
            // 
            this.fileExitMenuItem.Index = 9;
            this.fileExitMenuItem.Text = "E&xit";
            this.fileExitMenuItem.Click += new System.EventHandler(this.fileExitMenuItem_Click);
            // 
            // runMenuItem
            // 
            this.runMenuItem.Enabled = false;
            this.runMenuItem.Index = 1;
            this.runMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.runOptionsMenuItem,
            this.recatOptionsMenuItem,
            this.menuItem3,
            this.runPseudovaluesMenuItem,
            this.runAnovaMenuItem,
            this.menuItem6,
            this.runAllMenuItem});
            this.runMenuItem.Text = "&Run";
            this.runMenuItem.Click += new System.EventHandler(this.runMenuItem_Click);
            // 
            // runOptionsMenuItem
            // 
            this.runOptionsMenuItem.Enabled = false;
            this.runOptionsMenuItem.Index = 0;
            this.runOptionsMenuItem.Text = "&Options...";
            this.runOptionsMenuItem.Click += new System.EventHandler(this.runOptionsMenuItem_Click);
            // 
            // recatOptionsMenuItem
            // 
            this.recatOptionsMenuItem.Enabled = false;
            this.recatOptionsMenuItem.Index = 1;
            this.recatOptionsMenuItem.Text = "&Recategorization Options...";
            this.recatOptionsMenuItem.Click += new System.EventHandler(this.recatOptionsMenuItem_Click);
            // 
            // menuItem3
            // 
            this.menuItem3.Index = 2;
            this.menuItem3.Text = "-";
            // 
            // runPseudovaluesMenuItem
            // 
            this.runPseudovaluesMenuItem.Enabled = false;
            this.runPseudovaluesMenuItem.Index = 3;
            this.runPseudovaluesMenuItem.Text = "&Pseudovalues";
            this.runPseudovaluesMenuItem.Click += new System.EventHandler(this.runPseudovaluesMenuItem_Click);
            // 
            // runAnovaMenuItem
            // 
            this.runAnovaMenuItem.Enabled = false;
            this.runAnovaMenuItem.Index = 4;
            this.runAnovaMenuItem.Text = "&ANOVA";
            this.runAnovaMenuItem.Click += new System.EventHandler(this.runAnovaMenuItem_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Index = 5;
            this.menuItem6.Text = "-";
            // 
            // runAllMenuItem
            // 
            this.runAllMenuItem.Enabled = false;
            this.runAllMenuItem.Index = 6;
            this.runAllMenuItem.Text = "A&ll";
            this.runAllMenuItem.Click += new System.EventHandler(this.runAllMenuItem_Click);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.Enabled = false;
            this.viewMenuItem.Index = 2;
            this.viewMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.viewInputMenuItem,
            this.menuItem8,
            this.viewPseudovaluesMenuItem,
            this.viewPooledMenuItem,
            this.viewAnovaMenuItem,
            this.viewPlotMenuItem});
            this.viewMenuItem.Text = "&View";
            // 
            // viewInputMenuItem
            // 
            this.viewInputMenuItem.Enabled = false;
            this.viewInputMenuItem.Index = 0;
            this.viewInputMenuItem.Text = "&Input";
            this.viewInputMenuItem.Click += new System.EventHandler(this.viewInputMenuItem_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Index = 1;
            this.menuItem8.Text = "-";
            // 
            // viewPseudovaluesMenuItem
            // 
            this.viewPseudovaluesMenuItem.Enabled = false;
            this.viewPseudovaluesMenuItem.Index = 2;
            this.viewPseudovaluesMenuItem.Text = "&Pseudovalues";
            this.viewPseudovaluesMenuItem.Click += new System.EventHandler(this.viewPseudovaluesMenuItem_Click);
            // 
            // viewPooledMenuItem
            // 
            this.viewPooledMenuItem.Enabled = false;
            this.viewPooledMenuItem.Index = 3;
            this.viewPooledMenuItem.Text = "P&ooled";
            this.viewPooledMenuItem.Click += new System.EventHandler(this.viewPooledMenuItem_Click);
            // 
            // viewAnovaMenuItem
            // 
            this.viewAnovaMenuItem.Enabled = false;
            this.viewAnovaMenuItem.Index = 4;
            this.viewAnovaMenuItem.Text = "&ANOVA";
            this.viewAnovaMenuItem.Click += new System.EventHandler(this.viewAnovaMenuItem_Click);
            // 
            // viewPlotMenuItem
            // 
            this.viewPlotMenuItem.Enabled = false;
            this.viewPlotMenuItem.Index = 5;
            this.viewPlotMenuItem.Text = "P&lot";
            this.viewPlotMenuItem.Click += new System.EventHandler(this.viewPlotMenuItem_Click);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.Index = 3;
            this.helpMenuItem.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.helpUserGuideMenuItem,
            this.menuItem10,
            this.helpAboutMenuItem});
            this.helpMenuItem.Text = "&Help";
            // 
            // helpUserGuideMenuItem
            // 
            this.helpUserGuideMenuItem.Index = 0;
            this.helpUserGuideMenuItem.Text = "&User Guide";
            this.helpUserGuideMenuItem.Click += new System.EventHandler(this.helpUserGuideMenuItem_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Index = 1;
            this.menuItem10.Text = "-";
            // 
            // helpAboutMenuItem
            // 
            this.helpAboutMenuItem.Index = 2;
            this.helpAboutMenuItem.Text = "&About...";
            this.helpAboutMenuItem.Click += new System.EventHandler(this.helpAboutMenuItem_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "lrc files (*.lrc)|*.lrc|txt files (*.txt)|*.txt|in files (*.in;*.inp)|*.in;*.inp|fsp files (*.fsp)|*.fsp|csv files (*.csv)|*.csv|All files (*.*)|*.*";
            this.openFileDialog1.Title = "Open input file";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "Multireader-multicase ROC analysis of variance";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(16, 56);
            this.label4.Name = "label4";
            this.label4.TabIndex = 1;
            this.label4.Text = "1.  File > Open: choose the input data file.";
            this.label4.Click += new System.EventHandler(this.label4_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(16, 84);
            this.label5.Name = "label5";
            this.label5.TabIndex = 2;
            this.label5.Text = "2.  Run > Options: choose the curve fitting methodology and the analysis.";
            this.label5.Click += new System.EventHandler(this.label5_Click);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(16, 112);
            this.label6.Name = "label6";
            this.label6.TabIndex = 3;
            this.label6.Text = "3.  Run > Pseudovalues, then Run > ANOVA (or Run > All for both).";
            this.label6.Click += new System.EventHandler(this.label6_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(16, 140);
            this.label8.Name = "label8";
            this.label8.TabIndex = 4;
            this.label8.Text = "4.  View: open the input, pseudovalue, pooled, ANOVA and plot files.";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // mainFormStatusBar
            // 
            this.mainFormStatusBar.Location = new System.Drawing.Point(0, 178);
            this.mainFormStatusBar.Name = "mainFormStatusBar";
            this.mainFormStatusBar.Size = new System.Drawing.Size(520, 22);
            this.mainFormStatusBar.TabIndex = 5;
            this.mainFormStatusBar.Text = "Selected input file will be displayed here.";
            this.mainFormStatusBar.PanelClick += new System.Windows.Forms.StatusBarPanelClickEventHandler(this.mainFormStatusBar_PanelClick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 200);
            this.Controls.Add(this.mainFormStatusBar);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Menu = this.mainMenu1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IXVENIX";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
