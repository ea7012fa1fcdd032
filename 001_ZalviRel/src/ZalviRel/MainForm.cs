/*
 * Main window that steps a user through loading a data file, setting analysis options, computing
 * pseudovalues and ANOVA, and opening the results in outside programs. Each handler enables or
 * disables menu items, so the Enabled flags decide which step may come next. The form's fileSet
 * and optionsSet flags, together with static buffers in Globals, FileNameData and
 * Recategorization, carry the state from one step to the next. File names are held as fixed
 * 256-byte buffers and are turned into .NET strings only when shown or passed to a process. Reset
 * puts the menus back to their no-file state and clears the analysis arrays.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using FortranMessageBox;
using FileNameData;
using MRMC_Input;
using Globals;
using Recategorization;
using Constants;
using Debugging;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;

namespace ZalviRel
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// True only when the most recent AnalysisOptionsForm closed with OK.
        /// runOptionsMenuItem_Click sets it, Reset clears it, and it must be true together with
        /// fileSet before the run items are enabled.
        /// </summary>
        public bool optionsSet;
        /// <summary>
        /// Set in the constructor from ProcessFile's error code, and set to true by
        /// openFileDialog1_FileOk before the file is processed. Reset clears it.
        /// </summary>
        public bool fileSet;
        /// <summary>
        /// Text of Globals.defaultDirectory with its trailing blanks removed. The Open handler
        /// rebuilds it on every click, so a change to the global between openings is picked up.
        /// </summary>
        internal string defaultDirString;

        public MainForm()
        {
            {
                InitializeComponent();
                // With this flag set, File > Open is turned off and Run is turned on. Run >
                // Options becomes usable only if ProcessFile returns ierr 0.
                if (FileNameData.FileNameData.disableFileMenuOpen)
                {
                    
                    fileOpenMenuItem.Enabled = false;
                    runMenuItem.Enabled = true;
                    // The file named on the command line is loaded as File > Open loads it.
                    int ierr = 0;
                    // Copies the whole 256-byte name into Globals.inputName. View > Input later
                    // passes that same buffer to Notepad.
                    Character.CopyOverlapping(FileNameData.FileNameData.fileName, 0, 256, Globals.Globals.inputName, 0, 256);
                    MRMC_Input.MRMC_Input.ProcessFile(ref ierr);
                    fileSet = ierr == 0;
                    runOptionsMenuItem.Enabled = fileSet;
                }
                
                // Picks the dialog's file-type filter from the stored default. The Open handler
                // sets it again before each ShowDialog.
                openFileDialog1.FilterIndex = Globals.Globals.defaultFileType;
                byte[] trimmedDirectory = new byte[256];
                int trimmedLength = 0;
                // Trim writes the directory without its trailing padding into trimmedDirectory and
                // reports the kept length in trimmedLength. Only that many bytes become the
                // string, so the padding never reaches InitialDirectory.
                Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedDirectory, ref trimmedLength, Globals.Globals.defaultDirectory, 0, 256);
                defaultDirString = Character.GetString(trimmedDirectory, 0, trimmedLength);
                // The two descriptors give the lengths of the label ("defaultDirectory" is 16
                // characters) and of the 256-byte value.
                if (Debugging.Debugging.Debug)
                    Debugging.Debugging.DisplayStateText(Character.GetBytes("defaultDirectory"), Globals.Globals.defaultDirectory, new FortranVariableDescriptor(0, 0, 16), new FortranVariableDescriptor(0, 0, 256));
                
                openFileDialog1.InitialDirectory = defaultDirString;

            }
        }

        protected override void Dispose(bool disposing)
        {
            {
                // Designer containers are disposed only on an explicit Dispose, not on the
                // finalizer path. The base class runs in both cases.
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Designer-created controls. The Enabled states of the menu items act as the workflow's
        /// state: Open, then Options, then Pseudovalues, then ANOVA, with Reset returning to the
        /// start.
        /// </summary>
        internal System.Windows.Forms.MainMenu mainMenu1;
        internal System.Windows.Forms.MenuItem menuItem3;
        internal System.Windows.Forms.MenuItem menuItem6;
        internal System.Windows.Forms.MenuItem menuItem8;
        internal System.Windows.Forms.MenuItem menuItem10;
        internal System.Windows.Forms.OpenFileDialog openFileDialog1;
        internal System.Windows.Forms.Label label1;
        internal System.Windows.Forms.Label label4;
        internal System.Windows.Forms.Label label5;
        internal System.Windows.Forms.MenuItem fileMenuItem;
        internal System.Windows.Forms.MenuItem fileOpenMenuItem;
        internal System.Windows.Forms.MenuItem fileOptionsMenuItem;
        internal System.Windows.Forms.MenuItem runMenuItem;
        internal System.Windows.Forms.MenuItem runAnovaMenuItem;
        internal System.Windows.Forms.MenuItem runPseudovaluesMenuItem;
        internal System.Windows.Forms.MenuItem viewMenuItem;
        internal System.Windows.Forms.MenuItem viewInputMenuItem;
        internal System.Windows.Forms.MenuItem viewPooledMenuItem;
        internal System.Windows.Forms.MenuItem viewPseudovaluesMenuItem;
        internal System.Windows.Forms.MenuItem viewAnovaMenuItem;
        internal System.Windows.Forms.MenuItem viewPlotMenuItem;
        internal System.Windows.Forms.MenuItem runOptionsMenuItem;
        internal System.Windows.Forms.MenuItem helpMenuItem;
        internal System.Windows.Forms.MenuItem helpAboutMenuItem;
        internal System.Windows.Forms.MenuItem runAllMenuItem;
        internal System.Windows.Forms.Label label6;
        internal System.ComponentModel.IContainer components;
        internal System.Windows.Forms.MenuItem menuItem1;
        internal System.Windows.Forms.MenuItem menuItem2;
        internal System.Windows.Forms.Label label8;
        internal System.Windows.Forms.MenuItem recatOptionsMenuItem;
        internal System.Windows.Forms.MenuItem helpUserGuideMenuItem;
        internal System.Windows.Forms.StatusBar mainFormStatusBar;
        internal System.Windows.Forms.MenuItem fileExitMenuItem;
        internal System.Windows.Forms.MenuItem resetMenuItem;
        internal System.Windows.Forms.MenuItem closeMenuItem;
        internal System.Windows.Forms.MenuItem saveMenuItem;
        internal System.Windows.Forms.MenuItem saveAsMenuItem;
        internal System.Windows.Forms.MenuItem printMenuItem;

        virtual internal void fileOpenMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                byte[] trimmedDirectory = new byte[256];
                int trimmedLength = 0;
                Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedDirectory, ref trimmedLength, Globals.Globals.defaultDirectory, 0, 256);
                defaultDirString = Character.GetString(trimmedDirectory, 0, trimmedLength);
                openFileDialog1.InitialDirectory = defaultDirString;
                openFileDialog1.FilterIndex = Globals.Globals.defaultFileType;
                // ShowDialog raises FileOk before it returns OK, so by this point fileSet is
                // already true and FileNameData.fileName already holds the chosen path.
                DialogResult result = openFileDialog1.ShowDialog();
                int ierr = 0;
                // ProcessFile reads the name that openFileDialog1_FileOk stored in
                // FileNameData.fileName, so it must run after the dialog has closed, and only when
                // a file was chosen in it.
                if (result == DialogResult.OK && this.fileSet)
                {
                    MRMC_Input.MRMC_Input.ProcessFile(ref ierr);
                    if (ierr == 0)
                    {
                        // After a successful load, Open stays off until Reset, so a session works
                        // on one file. Run All stays off until options are accepted, because
                        // runOptionsMenuItem_Click is what enables it.
                        fileOpenMenuItem.Enabled = false;
                        viewMenuItem.Enabled = true;
                        viewInputMenuItem.Enabled = true;
                        runMenuItem.Enabled = true;
                        runOptionsMenuItem.Enabled = true;
                        runAllMenuItem.Enabled = false;
                        resetMenuItem.Enabled = true;
                        // The status bar gets all 256 bytes of the buffer, padding included, not a
                        // trimmed name.
                        mainFormStatusBar.Text = "Current input file: " + Character.GetString(FileNameData.FileNameData.fileName, 0, 256);
                    }
                    else
                    {
                        // The descriptor lengths 68 and 11 match the character counts of the
                        // message and title texts. Change them along with the texts.
                        FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(Character.GetBytes("Unable to process data file.  Please exit and correct the data file."), Character.GetBytes("Input Error"), new FortranVariableDescriptor(0, 0, 68), new FortranVariableDescriptor(0, 0, 11));
                        mainFormStatusBar.Text = "*** INPUT FILE ERROR! ***";
                    } 
                } 
            }
        }

        virtual internal void fileOptionsMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                DialogResult result;
                UserOptionsForm optionsForm = new UserOptionsForm();
                // The dialog result is not read, and no menu state changes here.
                result = optionsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Runs inside ShowDialog when the user accepts a file. It stores the path for ProcessFile,
        /// which the Open click handler calls after the dialog returns.
        /// </summary>
        virtual internal void openFileDialog1_FileOk(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            {
                byte[] fileBytes = new byte[256];
                int fileNameLength = this.openFileDialog1.FileName.Length;
                byte[] fileNameBytes = Character.GetBytes(this.openFileDialog1.FileName);
                byte[] paddedFileNameBytes = new byte[256];
                int offset = (0);
                // Places the path bytes at offset 0 of a 256-byte buffer. The next two copies pass
                // that buffer through fileBytes into the shared FileNameData.fileName.
                Character.CopyOverlapping( paddedFileNameBytes, offset, (256), fileNameBytes, (0), fileNameLength);
                Character.CopyOverlapping( fileBytes, (0), (256), paddedFileNameBytes, (offset), (256));
                Character.CopyOverlapping( FileNameData.FileNameData.fileName, (0), (256), fileBytes, (0), (256));
                string asString = Character.GetString(fileBytes, 0, fileBytes.Length);
                // Setting this here is what lets fileOpenMenuItem_Click go on to ProcessFile. If
                // the dialog is cancelled, the handler never runs and the flag keeps its old
                // value.
                fileSet = true;
                // The data file is read by its name in the folder the dialog chose.
                System.IO.Directory.SetCurrentDirectory(System.IO.Path.GetDirectoryName(this.openFileDialog1.FileName));
                fileBytes = null;
            }
        }

        virtual internal void MainForm_Load(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label1_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label2_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label5_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void runAnovaMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                // This item is only enabled after a pseudovalue run succeeds. It turns itself off
                // afterward, so ANOVA runs at most once per loaded file.
                ExecuteANOVA.Run();
                FortranMessageBox.FortranMessageBox.DisplayInfoMessageBox(Character.GetBytes("ANOVA computations completed."), Character.GetBytes("ANOVA completed"), new FortranVariableDescriptor(0, 0, 29), new FortranVariableDescriptor(0, 0, 15));
                runAnovaMenuItem.Enabled = false;
                viewAnovaMenuItem.Enabled = true;
                runAllMenuItem.Enabled = false;
            }
        }

        virtual internal void runMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        internal virtual void runProcessDataMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void runPseudovaluesMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                bool exitedOnError = false;
                // GetPseudovalues.Run reports failure through the ref flag. On failure the whole
                // application quits instead of returning to a recoverable menu state.
                GetPseudovalues.Run(ref exitedOnError);
                if (exitedOnError)
                {
                    this.Close();
                    Application.Exit();
                }
                else
                {
                    // On success, Options and Recategorization are locked, so neither can change
                    // after the pseudovalues exist. Only ANOVA and the view items are left to use.
                    runPseudovaluesMenuItem.Enabled = false;
                    runAnovaMenuItem.Enabled = true;
                    this.viewPseudovaluesMenuItem.Enabled = true;
                    this.viewPooledMenuItem.Enabled = true;
                    this.viewPlotMenuItem.Enabled = true;
                    runAllMenuItem.Enabled = false;
                    this.runOptionsMenuItem.Enabled = false;
                    this.recatOptionsMenuItem.Enabled = false;
                }
            }
        }

        virtual internal void viewPooledMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                // Each of the three Excel viewers first tries Excel.exe. If Process.Start throws,
                // for example because Excel cannot be found, it opens the same file in Notepad. A
                // failure of that second start is not caught.
                System.Diagnostics.Process excelProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "Excel.exe";
                // Quotes keep a path that contains spaces as one argument. The string is built
                // from all 256 bytes, so any padding sits inside the quotes.
                startInfo.Arguments = "\"" + Character.GetString(Globals.Globals.pooledName, 0, 256) + "\"";
                try
                {
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception)
                {
                    startInfo.FileName = "Notepad.exe";
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
            }
        }

        virtual internal void viewPseudovaluesMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                System.Diagnostics.Process excelProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "Excel.exe";
                startInfo.Arguments = "\"" + Character.GetString(Globals.Globals.pseudoName, 0, 256) + "\"";
                try
                {
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception)
                {
                    startInfo.FileName = "Notepad.exe";
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
            }
        }

        virtual internal void viewAnovaMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                // Opens the ANOVA output in Notepad with no fallback. An exception from
                // Process.Start propagates out of the handler.
                System.Diagnostics.Process notepadProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "Notepad.exe";
                startInfo.Arguments = Character.GetString(Globals.Globals.anovaName, 0, 256);
                notepadProc = System.Diagnostics.Process.Start(startInfo);
            }
        }

        virtual internal void viewInputMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                System.Diagnostics.Process notepadProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "Notepad.exe";
                // Opens Globals.inputName, the buffer the constructor fills from the command-line
                // name.
                startInfo.Arguments = Character.GetString(Globals.Globals.inputName, 0, 256);
                notepadProc = System.Diagnostics.Process.Start(startInfo);
            }
        }

        virtual internal void runOptionsMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                DialogResult result;
                AnalysisOptionsForm optionsForm = new AnalysisOptionsForm();
                result = optionsForm.ShowDialog();
                // optionsSet follows only the latest dialog. A Cancel clears the flag but leaves
                // enabled any items an earlier OK turned on.
                if (result == DialogResult.OK)
                {
                    this.optionsSet = true;
                }
                else
                {
                    this.optionsSet = false;
                }
                
                // The single & evaluates both operands. With two bools the result is the same as
                // &&.
                if (this.fileSet & this.optionsSet)
                {
                    runPseudovaluesMenuItem.Enabled = true;
                    runAllMenuItem.Enabled = true;
                    recatOptionsMenuItem.Enabled = true;
                    
                    // Runs on every accepted options dialog while a file is loaded. It always runs
                    // before the recategorization menu item can be used, because this same branch
                    // enables that item.
                    Recategorization.Recategorization.InitializeRecategorization();

                }
            }
        }

        virtual internal void helpAboutMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                AboutForm frmAbout = new AboutForm();
                // Shown without blocking, so the main form stays usable and several About windows
                // can be open at once.
                frmAbout.Show();
            }
        }

        virtual internal void runAllMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                bool exitedOnError = false;
                // Does the same work as Pseudovalues followed by ANOVA in one step. Unlike the
                // separate ANOVA item, it shows no completion message.
                GetPseudovalues.Run(ref exitedOnError);
                if (exitedOnError)
                {
                    this.Close();
                    Application.Exit();
                }
                else
                {
                    ExecuteANOVA.Run();
                    // Afterward every run and options item is off and every view item is on. Only
                    // Reset or Exit remain as further actions.
                    fileOpenMenuItem.Enabled = false;
                    runPseudovaluesMenuItem.Enabled = false;
                    runAnovaMenuItem.Enabled = false;
                    runAllMenuItem.Enabled = false;
                    this.runOptionsMenuItem.Enabled = false;
                    this.recatOptionsMenuItem.Enabled = false;
                    viewMenuItem.Enabled = true;
                    viewInputMenuItem.Enabled = true;
                    viewPseudovaluesMenuItem.Enabled = true;
                    viewPooledMenuItem.Enabled = true;
                    viewAnovaMenuItem.Enabled = true;
                    viewPlotMenuItem.Enabled = true;
                }
            }
        }

        virtual internal void label6_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label4_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label3_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label8_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void label7_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void viewPlotMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                System.Diagnostics.Process excelProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                startInfo.FileName = "Excel.exe";
                startInfo.Arguments = "\"" + Character.GetString(Globals.Globals.plotName, 0, 256) + "\"";
                try
                {
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
                catch (Exception)
                {
                    startInfo.FileName = "Notepad.exe";
                    excelProc = System.Diagnostics.Process.Start(startInfo);
                }
            }
        }

        virtual internal void fileExitMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                // Close ends the form, and Application.Exit then stops the message loop for any
                // other open forms, such as an About window.
                this.Close();
                Application.Exit();
            }
        }

        virtual internal void recatOptionsMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                DialogResult result;
                RecategorizationOptionsForm recatForm = new RecategorizationOptionsForm();
                result = recatForm.ShowDialog();
                // Accepting the dialog turns this item off, so recategorization is offered once
                // per loaded file. The data changes only if the form left recatDesired set to
                // true.
                if (result == DialogResult.OK)
                {
                    recatOptionsMenuItem.Enabled = false;
                    if (Recategorization.Recategorization.recatDesired)
                    {
                        Recategorization.Recategorization.RecategorizeData();
                    }
                }
            }
        }

        virtual internal void helpUserGuideMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                System.Diagnostics.Process readerProc;
                System.Diagnostics.ProcessStartInfo startInfo;
                startInfo = new System.Diagnostics.ProcessStartInfo();
                try
                {
                    // First attempt: Process.Start with a bare name lets the shell open the guide
                    // with whatever program is associated with its file type. The name is the
                    // first 29 bytes of the stored constant.
                    readerProc = System.Diagnostics.Process.Start("\"" + Character.GetString(Constants.Constants.USER_GUIDE_NAME, 0, 29) + "\"");
                }
                catch (Exception)
                {
                    // Second and third attempts start the two Acrobat executables by name. If all
                    // three attempts throw, an error box is shown; its descriptor lengths 54 and
                    // 21 match the texts.
                    startInfo.FileName = "AcroRd32.exe";
                    startInfo.Arguments = "\"" + Character.GetString(Constants.Constants.USER_GUIDE_NAME, 0, 29) + "\"";
                    try
                    {
                        readerProc = System.Diagnostics.Process.Start(startInfo);
                    }
                    catch (Exception)
                    {
                        startInfo.FileName = "Acrobat.exe";
                        startInfo.Arguments = "\"" + Character.GetString(Constants.Constants.USER_GUIDE_NAME, 0, 29) + "\"";
                        try
                        {
                            readerProc = System.Diagnostics.Process.Start(startInfo);
                        }
                        catch (Exception)
                        {
                            FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(Character.GetBytes("Acrobat Reader must be installed to view User's Manual"), Character.GetBytes("Acrobat Reader needed"), new FortranVariableDescriptor(0, 0, 54), new FortranVariableDescriptor(0, 0, 21));
                        }
                        
                    }
                    
                }
            }
        }

        virtual internal void resetMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            {
                // Returns to the state before any file was opened. Open and File Options are on;
                // every run, view and reset item is off.
                fileOpenMenuItem.Enabled = true;
                fileOptionsMenuItem.Enabled = true;
                runMenuItem.Enabled = false;
                this.runPseudovaluesMenuItem.Enabled = false;
                this.runAnovaMenuItem.Enabled = false;
                this.runAllMenuItem.Enabled = false;
                // Run > Options stays off after Reset until a new file loads successfully, so
                // options and recategorization must be chosen again for each file.
                this.runOptionsMenuItem.Enabled = false;
                this.recatOptionsMenuItem.Enabled = false;
                viewMenuItem.Enabled = false;
                viewInputMenuItem.Enabled = false;
                viewPseudovaluesMenuItem.Enabled = false;
                viewPooledMenuItem.Enabled = false;
                this.viewAnovaMenuItem.Enabled = false;
                this.viewPlotMenuItem.Enabled = false;
                resetMenuItem.Enabled = false;
                this.mainFormStatusBar.Text = "Selected input file will be displayed here.";
                fileSet = false;
                optionsSet = false;
                // Clears the analysis arrays after both flags are cleared. A new Open starts
                // without data from the previous run.
                Reset.Reset.ResetArrays();
            }
        }

        virtual internal void mainFormStatusBar_PanelClick(System.Object sender, System.Windows.Forms.StatusBarPanelClickEventArgs e)
        {
        }

        virtual internal void printMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void closeMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void saveMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }

        virtual internal void saveAsMenuItem_Click(System.Object sender, System.EventArgs e)
        {
        }
    }
}
