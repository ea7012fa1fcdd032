/*
 * Runs each job of the program against its real static state: every test gets a fresh temporary
 * working folder and a reset of the shared static fields. It then drives menus, forms,
 * command-line parsing and file readers directly, and checks the globals they leave behind. Open,
 * Copy and Pseudovalues chain the usual steps (copy an example, store its name, process it, run
 * the pseudovalues), and Modal wraps any call that may show dialogs. Modal runs a Windows Forms
 * timer on the same thread, which answers or closes each box. Because all state is static, these
 * helpers only work in the order a real session uses: Fresh or ResetArrays, then Open, then the
 * options and runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using Xunit;
using ZalviRel;
using Input = MRMC_Input.MRMC_Input;
using Params = ParamsMRMC.ParamsMRMC;
using Recat = Recategorization.Recategorization;
using Shared = Globals.Globals;

/// <summary>
/// One test per job of the program (../shared/PROJECT.md), each through the program's own code as
/// its menus join it, in a fresh working folder with the state main.Main sets at start. Modal boxes
/// are answered (or closed) from the test side by a timer.
/// </summary>
[Collection("Program")]
public class JobTests : IDisposable
{
    /// <summary>
    /// Resolved five folders up from the test binaries, so the test project must keep that depth
    /// below the repository root for the examples folder to be found.
    /// </summary>
    static readonly string examples = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../examples"));
    /// <summary>
    /// A new folder name per instance; xUnit builds one instance per test, so no two tests share
    /// files even though they share the static program state.
    /// </summary>
    readonly string dir = Path.Combine(Path.GetTempPath(), "jobs-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Captured before the constructor changes the current directory, so Dispose can put it back.
    /// </summary>
    readonly string home = Environment.CurrentDirectory;
    /// <summary>
    /// Accumulates captions over every Open of one test, so later assertions see all boxes shown so
    /// far, in order.
    /// </summary>
    readonly List<string> boxes = new List<string>();

    /// <summary>
    /// The "Program" collection keeps these tests from running in parallel, which matters because
    /// the working directory and every field reset here are process-wide.
    /// </summary>
    public JobTests()
    {
        Directory.CreateDirectory(dir);
        Environment.CurrentDirectory = dir;
        Fresh();
    }

    /// <summary>The state of a new process, with what main.Main sets before the GUI starts.</summary>
    static void Fresh()
    {
        // Public static fields of both input classes go back to their type defaults. Constants and
        // readonly fields cannot be set, and byte[] fields are skipped so the fixed-size character
        // buffers keep their length for SetText and Text.
        foreach (var type in new[] { typeof(Input), typeof(MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input) })
            foreach (var field in type.GetFields(BindingFlags.Public | BindingFlags.Static).Where(f => !f.IsLiteral && !f.IsInitOnly && f.FieldType != typeof(byte[])))
                field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        // ResetArrays runs after the field sweep, so whatever it sets is not cleared again.
        Reset.Reset.ResetArrays();
        // Every public bool flag of Debugging is switched off, so a test run never writes debug
        // output unless a test turns it on.
        foreach (var flag in typeof(Debugging.Debugging).GetFields().Where(f => f.FieldType == typeof(bool)))
            flag.SetValue(null, false);
        Shared.runANOVA = Shared.displayMainGUI = true;
        MRMC_ANOVA.MRMC_ANOVA.doRRRC = MRMC_ANOVA.MRMC_ANOVA.doFRRC = MRMC_ANOVA.MRMC_ANOVA.doRRFC = true;
        Params.InitParamRecMRMC();
        FileNameData.FileNameData.disableFileMenuOpen = false;
        Shared.defaultFileType = 0;
        // Clears the stored data folder, so a relative file name is not resolved against a folder
        // left by an earlier test.
        SetText(Shared.defaultDirectory, "");
        Recat.recatType = 0;
    }

    /// <summary>
    /// Runs after each test, in the reverse order of the constructor's set-up.
    /// </summary>
    public void Dispose()
    {
        Environment.CurrentDirectory = home;
        // STANDIN_LOG is process-wide, so it is cleared to keep the next test from writing to a
        // log in a folder that is about to be deleted.
        Environment.SetEnvironmentVariable("STANDIN_LOG", null);
        // A file still held open by a form or a child process makes the delete throw IOException;
        // that is ignored so cleanup cannot fail a test that passed.
        try { Directory.Delete(dir, true); } catch (IOException) { }
    }

    /// <summary>
    /// Copies an example into the working folder, overwriting any copy from earlier in the same
    /// test, and returns the full path.
    /// </summary>
    string Copy(string example)
    {
        string path = Path.Combine(dir, example);
        File.Copy(Path.Combine(examples, example), path, true);
        return path;
    }

    /// <summary>
    /// Copies text.Length bytes of the encoded text to the start of the buffer, so text longer than
    /// the buffer is cut to the buffer's length.
    /// </summary>
    static void SetText(byte[] field, string text) => Character.CopyOverlapping(field, 0, field.Length, Character.GetBytes(text), 0, text.Length);

    /// <summary>
    /// Reads the whole buffer and drops trailing whitespace, so a name shorter than its field
    /// compares equal to the plain string.
    /// </summary>
    static string Text(byte[] field) => Character.GetString(field, 0, field.Length).TrimEnd();

    /// <summary>File > Open's work once the dialog has stored the name; its boxes go to boxes.</summary>
    int Open(string path)
    {
        // ProcessFile sets this through ref; the tests read 0 as success, 1 for a broken CSV and 4
        // for a LABMRMC file without its end line.
        int error = 0;
        // ProcessFile reads the name from this shared buffer rather than from a parameter, so it
        // must be stored first.
        SetText(FileNameData.FileNameData.fileName, path);
        // Wrapped in Modal because a failed read shows a box; without a timer, that box would
        // block the test.
        boxes.AddRange(Modal(() => Input.ProcessFile(ref error)));
        return error;
    }

    /// <summary>Element (t, r, c) of a treatment x reader x case array.</summary>
    static double At(double[] data, int t, int r, int c) => data[(t - 1) + Input.NumberOfTreatments * ((r - 1) + Input.NumberOfReaders * (c - 1))];

    /// <summary>
    /// Runs run while a timer hands the modal windows that open to answers, in turn, and closes
    /// every other, and fails a window that stays open; gives the windows' captions. An answer runs
    /// after the tick, in the window's own loop, so a box that it opens is seen too.
    /// </summary>
    static List<string> Modal(Action run, params Action<Form>[] answers)
    {
        // Answers are used in the order the boxes appear; once the queue is empty, every further
        // box is just closed.
        var queue = new Queue<Action<Form>>(answers);
        // Counts the ticks each modal form has been seen on. The form is the key, so each form
        // gets exactly one answer, on its first tick.
        var ticks = new Dictionary<Form, int>();
        var captions = new List<string>();
        Exception failure = null;
        // A Windows Forms timer fires on the UI thread, and does so while run sits in a ShowDialog
        // loop, because that loop pumps messages. A thread timer could not touch the forms.
        var timer = new System.Windows.Forms.Timer { Interval = 150 };
        timer.Tick += (s, e) =>
        {
            // The list is copied first because closing a form inside the loop changes
            // Application.OpenForms while it is being enumerated.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList())
            {
                ticks.TryGetValue(form, out int seen);
                ticks[form] = seen + 1;
                if (seen == 0)
                {
                    captions.Add(form.Text);
                    Action<Form> act = queue.Count > 0 ? queue.Dequeue() : f => f.Close();
                    // BeginInvoke defers the answer until the tick handler returns. The answer
                    // then runs inside the dialog's own message loop, so a box it opens is still
                    // found by later ticks.
                    form.BeginInvoke((Action)(() =>
                    {
                        try { act(form); }
                        catch (Exception x) { Fail(form, x); }
                    }));
                }
                else if (seen > 20) Fail(form, new InvalidOperationException("window stays open: " + form.Text));
            }
        };
        // Only the first failure is kept. Closing the form lets run return, so the test reports
        // the error instead of hanging.
        void Fail(Form form, Exception x) { failure = failure ?? x; form.Close(); }
        timer.Start();
        // The timer is disposed even if run throws, so it cannot fire into a later test.
        try { run(); } finally { timer.Dispose(); }
        // Rethrows with the original stack trace, after run has returned and every form has been
        // closed.
        if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        return captions;
    }

    /// <summary>
    /// Points STANDIN_LOG at a file in the working folder, where the program started by a View or
    /// Help item writes what it was asked to open.
    /// </summary>
    string StandInLog()
    {
        string log = Path.Combine(dir, "standin.log");
        Environment.SetEnvironmentVariable("STANDIN_LOG", log);
        return log;
    }

    static string WaitFor(string log)
    {
        // Polls up to 100 times at 100 ms, about ten seconds. If the log never appears, the read
        // below throws and fails the test.
        for (int i = 0; i < 100 && !(File.Exists(log) && new FileInfo(log).Length > 0); i++) Thread.Sleep(100);
        return File.ReadAllText(log).Trim();
    }

    // Job 1
    [Fact]
    public void StartShowsTheSplashThenTheMainWindow()
    {
        var splash = new Splash();
        // Closes the splash after ten seconds if it does not close itself, so Application.Run
        // cannot hang the run.
        var guard = new System.Windows.Forms.Timer { Interval = 10000 };
        guard.Tick += (s, e) => splash.Close();
        guard.Start();
        var clock = Stopwatch.StartNew();
        Application.Run(splash);
        guard.Dispose();
        // Passes only if the splash closed on its own, after at least a second and before the
        // guard fired.
        Assert.InRange(clock.Elapsed.TotalSeconds, 1, 9);
        using (var form = new MainForm())
        {
            form.Show();
            Application.DoEvents();
            // A freshly shown main window offers only File, File > Open and Help; Run, View and
            // Reset stay disabled until a file is read.
            Assert.Same(form.mainMenu1, form.Menu);
            Assert.True(form.fileMenuItem.Enabled && form.fileOpenMenuItem.Enabled && form.helpMenuItem.Enabled);
            Assert.False(form.runMenuItem.Enabled || form.viewMenuItem.Enabled || form.resetMenuItem.Enabled);
            Assert.Equal("Selected input file will be displayed here.", form.mainFormStatusBar.Text);
        }
    }

    // Job 2
    [Fact]
    public void TheMarkerFileTurnsOnTheDebugLogAtStart()
    {
        // The empty marker file in the working folder is what is checked at start; the program
        // runs as a separate process so its own Main sees it.
        File.WriteAllText("debug.zalriro", "");
        using (var program = Process.Start(new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\"") { WorkingDirectory = dir, UseShellExecute = false }))
        {
            // Polls up to 100 times at 200 ms for the debug file, then kills the program, because
            // the GUI would otherwise keep running.
            for (int i = 0; i < 100 && Directory.GetFiles(dir, "IXVENIX_Windows_*.debug.txt").Length == 0; i++)
                Thread.Sleep(200);
            program.Kill();
        }
        Assert.Single(Directory.GetFiles(dir, "IXVENIX_Windows_*.debug.txt"));
    }

    [Fact]
    public void CommandLineNamesAFileAndOptions()
    {
        Copy("lab_discrete.lrc");
        int status = 0;
        // The first entry is the program name, as in a real argument list; the parser reads its
        // options from this static array.
        CL_Parser_NET.CL_Parser_NET.CL_Array = new[] { "ZalviRel.exe", "file=lab_discrete.lrc", "method=rscore", "type=spec", "spec=0.75" };
        CL_Parser_NET.CL_Parser_NET.ParseCommandLineParams(ref status);
        // Status 1 is success. The text method and type values come back as the codes 3 and 2 set
        // in the shared parameter record.
        Assert.Equal(1, status);
        Assert.Equal("lab_discrete.lrc", Text(Params.ParamRecMRMC.fileName));
        Assert.Equal(3, Params.ParamRecMRMC.methodology);
        Assert.Equal(2, Params.ParamRecMRMC.analysisType);
        Assert.Equal(0.75, Params.ParamRecMRMC.specificity, 6);
        // a decimal point under a culture whose decimal mark is a comma
        CL_Parser_NET.CL_Parser_NET.CL_Array = new[] { "ZalviRel.exe", "file=lab_discrete.lrc", "sens=0.85" };
        var culture = Thread.CurrentThread.CurrentCulture;
        // Under de-DE the decimal mark is a comma, so this checks that "0.85" is still read as
        // 0.85 rather than failing or being misread.
        Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try { CL_Parser_NET.CL_Parser_NET.ParseCommandLineParams(ref status); }
        finally { Thread.CurrentThread.CurrentCulture = culture; }
        Assert.Equal(1, status);
        Assert.Equal(0.85, Params.ParamRecMRMC.sensitivity, 6);
        // a bad value, and a file that is not there
        foreach (string entry in new[] { "method=magic", "file=missing.lrc" })
        {
            CL_Parser_NET.CL_Parser_NET.CL_Array = new[] { "ZalviRel.exe", "file=lab_discrete.lrc", entry };
            CL_Parser_NET.CL_Parser_NET.ParseCommandLineParams(ref status);
            // An unknown method or a file that does not exist both give status -1; the same status
            // variable is reused, and each call overwrites it.
            Assert.Equal(-1, status);
        }
    }

    // Records broadcast into a record array through its descriptor: from the offset to the end
    [Fact]
    public void RecordsFillAnArrayFromItsDescriptor()
    {
        // Each element gets a 64-byte name buffer, so the record's character field has a buffer to
        // receive its value.
        var parameters = Enumerable.Range(0, 3).Select(i => new ParamsMRMC.ParamTypeMRMC { fileName = new byte[64] }).ToArray();
        var record = Params.ParamRecMRMC;
        record.methodology = 3;
        ParamsMRMC.ParamTypeMRMC.Assign(parameters, ref record, new FortranVariableDescriptor(1, 1, 0));
        // Element 0 keeps its default 0, and elements 1 and 2 take the record's 3.
        Assert.Equal(new[] { 0, 3, 3 }, parameters.Select(p => p.methodology));

        var files = new TypeDefsMRMC.DataFileRecTypeMRMC[3];
        var file = new TypeDefsMRMC.DataFileRecTypeMRMC { NumberOfReaders = 4, _FVD_for_InputData = new FortranVariableDescriptor(3, 0, 0) };
        var bounds = new FortranVariableDescriptor(1, 0, 0);
        // With these bounds, all three elements receive the record, so every NumberOfReaders is 4.
        bounds.SetInfoDirect(1, 3, 3, 1);
        TypeDefsMRMC.DataFileRecTypeMRMC.Assign(files, ref file, bounds);
        Assert.Equal(new[] { 4, 4, 4 }, files.Select(f => f.NumberOfReaders));
    }

    // Job 3: a broken file gives an error code and its box; both kinds of file give the same study
    [Fact]
    public void FileOpenReportsABrokenFileAndReadsBothKinds()
    {
        string broken = Path.Combine(dir, "broken.csv");
        // The file declares treatments and both case counts but no readers, categories or
        // polarity, and ProcessFile rejects it with error 1.
        File.WriteAllText(broken, "NumberOfTreatments,1\nNumberOfNormalCases,2\nNumberOfAbnormalCases,2\n1\n2\n3\n4\n");
        Assert.Equal(1, Open(broken));
        Assert.Equal(new[] { "Input File Error" }, boxes);

        Fresh(); // as the box says: exit and start again
        // a LABMRMC file without its end line: its box, and nothing sized from the failed parse
        string unended = Path.Combine(dir, "unended.lrc");
        // Every line equal to "#" is dropped, which removes the LABMRMC end marker.
        File.WriteAllLines(unended, File.ReadAllLines(Copy("lab_discrete.lrc")).Where(l => l != "#"));
        int error = Open(unended);
        Application.DoEvents(); // takes the quit that the reader's Application.Exit posts
        Assert.Equal(4, error);
        Assert.Equal(new[] { "Input File Error", "LABMRMC File Error 3" }, boxes);
        // The failed parse leaves InputData unallocated, so nothing later can read partly filled
        // data.
        Assert.Null(Input.InputData);

        Assert.Equal(0, Open(Copy("lab_discrete.lrc")));
        // lab_discrete holds 2 treatments, 3 readers and 30 cases, of which 15 are normal, with
        // polarity 0.
        Assert.Equal(new[] { 1, 2, 3, 30, 15, 0 }, new[] { Input.TypeOfInput, Input.NumberOfTreatments, Input.NumberOfReaders, Input.NumberOfCases, Input.NumberOfNormalCases, Input.ReverseConfidencePolarity });
        Assert.Equal(new[] { 1.0, 5, 5 }, new[] { At(Input.InputData, 1, 1, 1), At(Input.InputData, 2, 2, 1), At(Input.InputData, 2, 3, 30) });
        // Copied before ResetArrays, because the reset frees the array the next file would
        // otherwise fill.
        double[] lab = Input.InputData.ToArray();

        Reset.Reset.ResetArrays();
        Assert.Equal(0, Open(Copy("record_discrete.csv")));
        Assert.Equal(new[] { 0, 2, 3, 30, 15, 5, 5 }, new[] { Input.TypeOfInput, Input.NumberOfTreatments, Input.NumberOfReaders, Input.NumberOfCases, Input.NumberOfNormalCases, Input.HighValue, Input.NumberOfCategories });
        // The CSV form of the same study must give identical ratings in the same
        // treatment-reader-case order.
        Assert.Equal(lab, Input.InputData);
    }

    // Job 7's output files: one in use is asked about again after Yes; No, then a new name in the
    // save dialog, records that name
    [Fact]
    public void OutputFileInUseIsAskedAboutAgainAndTheNewNameIsKept()
    {
        Assert.Equal(0, Open(Copy("lab_discrete.lrc")));
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", dir); // where the save dialog starts
        string other = Path.Combine(dir, "other.csv");
        List<string> captions;
        // FileShare.None keeps the program from opening this output file, so OpenOutputFiles finds
        // it in use and asks about it.
        using (File.Open(Path.Combine(dir, "lab_discrete trap norm area pseudo.csv"), FileMode.Create, FileAccess.ReadWrite, FileShare.None))
            captions = Modal(Input.OpenOutputFiles,
                box => box.DialogResult = DialogResult.Yes,
                box => box.DialogResult = DialogResult.No,
                save =>
                {
                    // The save dialog's editable combo box holds the file name; the full path is
                    // typed there and the dialog's accept button is pressed.
                    AllControls(save).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = other;
                    save.AcceptButton.PerformClick();
                });
        Environment.SetEnvironmentVariable("XDG_DESKTOP_DIR", null);
        // Three captions: the in-use box answered Yes, the same box shown again and answered No,
        // and the save dialog.
        Assert.Equal(3, captions.Count);
        Assert.Equal(other, Text(Shared.pseudoName));
    }

    // Job 3: File > Open through the dialog (the name typed into it and Open pressed)
    [Fact]
    public void FileOpenThroughTheDialogEnablesRunAndView()
    {
        string path = Copy("lab_discrete.lrc");
        // The dialog is given only a bare name, so the file is found through this default folder.
        SetText(Shared.defaultDirectory, dir); // the default data folder, as File > Options stores it
        using (var form = new MainForm())
        {
            form.Show();
            Modal(() => form.fileOpenMenuItem_Click(null, EventArgs.Empty), dialog =>
            {
                AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = "lab_discrete.lrc";
                dialog.AcceptButton.PerformClick();
            });
            Assert.True(form.fileSet);
            // After a successful open, File > Open and Run > All are disabled, while Run, Options,
            // View, View Input and Reset are enabled.
            Assert.False(form.fileOpenMenuItem.Enabled || form.runAllMenuItem.Enabled);
            Assert.True(form.runMenuItem.Enabled && form.runOptionsMenuItem.Enabled && form.viewMenuItem.Enabled && form.viewInputMenuItem.Enabled && form.resetMenuItem.Enabled);
            Assert.StartsWith("Current input file: " + path, form.mainFormStatusBar.Text);
            Assert.Equal(30, Input.NumberOfCases);
        }
    }

    /// <summary>
    /// Depth first, each control before its children, so the nested combo box inside a dialog is
    /// found.
    /// </summary>
    static IEnumerable<Control> AllControls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));

    // Job 4
    [Fact]
    public void UserOptionsAreWrittenToTheIniFileAndReadBack()
    {
        SetText(Shared.defaultDirectory, dir);
        // Set to 1 before the form runs, so the value read back from the file is known to come
        // from the file and not from memory.
        Shared.defaultFileType = 1;
        using (var form = new UserOptionsForm())
        {
            form.csvButton.Checked = true;
            form.okButton_Click(null, EventArgs.Empty);
        }
        // OK writes exactly two lines to ixvenix.ini in the working folder: the data folder, then
        // the file type.
        Assert.Equal(new[] { "datadir=" + dir, "filetype=csv" }, File.ReadAllLines("ixvenix.ini"));
        SetText(Shared.defaultDirectory, "");
        Shared.defaultFileType = 0;
        INI_Handler_NET.INI_Handler_NET.ProcessINI();
        Assert.Equal(dir, Text(Shared.defaultDirectory));
        // The csv choice is read back as the code 5, not the 1 set before the form was shown.
        Assert.Equal(5, Shared.defaultFileType);
    }

    // Job 5: PROPROC on the partial area: an upper bound of 1.5 is refused through the error
    // provider, 0.2 is taken; OK enables the run items and initialises recategorization
    [Fact]
    public void AnalysisOptionsValidateThePartialAreaBounds()
    {
        Assert.Equal(0, Open(Copy("lab_discrete.lrc")));
        var refused = new List<bool>();
        var errors = new List<string>();
        using (var form = new MainForm())
        {
            // Set by hand so the options item works without a File > Open in this form; the data
            // come from the Open above.
            form.fileSet = true;
            Modal(() => form.runOptionsMenuItem_Click(null, EventArgs.Empty), dialog =>
            {
                var options = (AnalysisOptionsForm)dialog;
                options.proprocButton.Checked = true;
                options.partAreaButton.Checked = true;
                options.paFPrbutton.Checked = true;
                foreach (string bound in new[] { "1.5", "0.2" })
                {
                    options.paHighBoundTextBox.Text = bound;
                    var e = new CancelEventArgs();
                    // Validating is called directly, and Validated only when it did not cancel,
                    // which is the order Windows Forms itself follows.
                    options.paHighBoundTextBox_Validating(options.paHighBoundTextBox, e);
                    refused.Add(e.Cancel);
                    errors.Add(options.errorProvider1.GetError(options.paHighBoundTextBox));
                    if (!e.Cancel) options.paHighBoundTextBox_Validated(options.paHighBoundTextBox, EventArgs.Empty);
                }
                options.okOptionButton.PerformClick();
            });
            Assert.Equal(new[] { true, false }, refused);
            Assert.Equal(new[] { "Value out of range", "" }, errors);
            // PROPROC with partial area gives methodology 1 and analysis type 3; the accepted 0.2
            // is the stored upper bound.
            Assert.Equal(new[] { 1, 3 }, new[] { Params.ParamRecMRMC.methodology, Params.ParamRecMRMC.analysisType });
            Assert.Equal(0.2, Params.ParamRecMRMC.partialAreaUpperBoundary, 6);
            Assert.True(form.optionsSet && form.runPseudovaluesMenuItem.Enabled && form.runAllMenuItem.Enabled && form.recatOptionsMenuItem.Enabled);
            // OK also initialises recategorization, so the category limit is set and the working
            // category count starts at the file's HighValue.
            Assert.Equal(400, Recat.maxAllowedCategories);
            Assert.Equal(Input.HighValue, Recat.recatNumCat);

            // partial area left for area: a click on the other bounds button keeps area
            Modal(() => form.runOptionsMenuItem_Click(null, EventArgs.Empty), dialog =>
            {
                var options = (AnalysisOptionsForm)dialog;
                options.proprocButton.Checked = true;
                options.partAreaButton.Checked = true;
                options.paFPrbutton.Checked = true;
                // Partial area and the FPR bounds are chosen and then replaced by area, so the
                // final choice is what counts: analysis type 0.
                options.areaButton.Checked = true;
                options.paTPrbutton.Checked = true;
                options.okOptionButton.PerformClick();
            });
            Assert.Equal(0, Params.ParamRecMRMC.analysisType);
        }
    }

    // Job 6: ratings 1..10 into 5 even categories through the dialog; continuous ratings through
    // the categorizer
    [Fact]
    public void RecategorizationRebinsAndCategorizes()
    {
        string ten = Path.Combine(dir, "ten.csv");
        // One treatment and one reader; ratings 1, 2, 3, 4 for the normals and 9, 10 for the
        // abnormals, on a ten-category scale.
        File.WriteAllText(ten, "NumberOfTreatments,1\nNumberOfReaders,1\nNumberOfNormalCases,3\nNumberOfAbnormalCases,3\nNumberOfCategories,10\nReverseConfidencePolarity,0\n1\n2\n3\n4\n9\n10\n");
        Assert.Equal(0, Open(ten));
        Recat.InitializeRecategorization();
        using (var form = new MainForm())
        {
            Modal(() => form.recatOptionsMenuItem_Click(null, EventArgs.Empty), dialog =>
            {
                var options = (RecategorizationOptionsForm)dialog;
                options.recatCheckBox.Checked = true;
                options.to5EvenButton.Checked = true;
                options.okButton.PerformClick();
            });
            Assert.False(form.recatOptionsMenuItem.Enabled);
        }
        // Ten categories into five even groups pair them: 1 and 2 become 1, 3 and 4 become 2, 9
        // and 10 become 5.
        Assert.Equal(new double[] { 1, 1, 2, 2, 5, 5 }, Input.RecategorizedData);
        Assert.Equal(new[] { 5, 5 }, new[] { Recat.recatNumCat, Recat.recatHighValue });

        Reset.Reset.ResetArrays();
        Assert.Equal(0, Open(Copy("lab_continuous.lrc")));
        double[] scores = Input.InputData.ToArray();
        Recat.InitializeRecategorization();
        // For continuous input, HighValue and NumberOfCategories are both the count of categories
        // the categorizer made.
        int k = Input.HighValue;
        Assert.True(k > 2 && k == Input.NumberOfCategories);
        for (int t = 1; t <= 2; t++)
            for (int r = 1; r <= 2; r++)
                for (int i = 1; i <= 22; i++)
                {
                    double category = At(Input.InputData, t, r, i);
                    // Each category must be a whole number from 1 to k, and a case scored lower
                    // never lands in a higher category than a case scored higher.
                    Assert.True(category == Math.Floor(category) && category >= 1 && category <= k);
                    for (int j = 1; j <= 22; j++)
                        if (At(scores, t, r, i) < At(scores, t, r, j)) Assert.True(category <= At(Input.InputData, t, r, j));
                }

        // 30 categories where RSCORE permits 20: a scheme picked and the box unticked leaves OK off
        Reset.Reset.ResetArrays();
        // Both the declared category count and the top rating are raised to 30, so HighValue
        // becomes 30.
        File.WriteAllText(ten, File.ReadAllText(ten).Replace("NumberOfCategories,10", "NumberOfCategories,30").Replace("\n10\n", "\n30\n"));
        Assert.Equal(0, Open(ten));
        Params.ParamRecMRMC.methodology = 3;
        Recat.InitializeRecategorization();
        Assert.True(Recat.recatNeeded);
        bool ok = true;
        using (var form = new MainForm())
            Modal(() => form.recatOptionsMenuItem_Click(null, EventArgs.Empty), dialog =>
            {
                var options = (RecategorizationOptionsForm)dialog;
                options.recatCheckBox.Checked = true;
                options.to5EvenButton.Checked = true;
                // Ticking the box, picking a scheme and then unticking leaves no recategorization,
                // which RSCORE cannot accept at 30 categories, so OK must stay disabled.
                options.recatCheckBox.Checked = false;
                ok = options.okButton.Enabled;
                options.cancelButton.PerformClick();
            });
        Assert.False(ok);
    }

    // Job 6: even and fine regrouping keep every rating within the categories they name
    [Fact]
    public void RecategorizationKeepsRatingsWithinTheCategories()
    {
        string file = Path.Combine(dir, "ninetynine.csv");
        File.WriteAllText(file, "NumberOfTreatments,1\nNumberOfReaders,1\nNumberOfNormalCases,2\nNumberOfAbnormalCases,2\nNumberOfCategories,99\nReverseConfidencePolarity,0\n1\n50\n98\n99\n");
        Assert.Equal(0, Open(file));
        Recat.InitializeRecategorization();
        Recat.recatType = Recat.RECAT_TO_20_EVEN;
        Recat.RecategorizeData();
        // Out of 99 categories into 20, ratings 1, 50, 98 and 99 become 1, 10, 20 and 20.
        Assert.Equal(new double[] { 1, 10, 20, 20 }, Input.RecategorizedData);
        // Zeroed so the second routine's result cannot be the first one's left in place.
        Array.Clear(Input.RecategorizedData, 0, 4);
        Recat.RecatRealEvenMRMC(); // the same sizes on real ratings
        Assert.Equal(new double[] { 1, 10, 20, 20 }, Input.RecategorizedData);

        Reset.Reset.ResetArrays();
        File.WriteAllText(file, "NumberOfTreatments,1\nNumberOfReaders,1\nNumberOfNormalCases,2\nNumberOfAbnormalCases,2\nNumberOfCategories,100\nReverseConfidencePolarity,0\n5\n31\n95\n100\n");
        Assert.Equal(0, Open(file));
        Recat.InitializeRecategorization();
        Recat.RecatRealFine20MRMC();
        // Fine regrouping of 100 categories into 20 maps 5, 31, 95 and 100 to 3, 9, 18 and 20; the
        // top rating stays in the top category.
        Assert.Equal(new double[] { 3, 9, 18, 20 }, Input.RecategorizedData);
    }

    // Job 6: a one-sided first category (labels 2, 3, 4 after empty ones went) merges into the
    // next, and its ratings take that category's label
    [Fact]
    public void CollapseRelabelsAMergedFirstCategory()
    {
        // Methodology 3 is set because both collapse routines are checked under RSCORE.
        Params.ParamRecMRMC.methodology = 3;
        foreach (bool labroc in new[] { true, false })
        {
            double[] noise = new double[101], signal = new double[101], ratings = { 2, 3, 4, 3, 4 };
            int[] names = new int[101];
            // Category 0 (label 2) holds a normal and no abnormal, while categories 1 and 2 hold
            // one of each, so only the first category is one-sided.
            noise[0] = noise[1] = noise[2] = signal[1] = signal[2] = 1;
            names[0] = 2; names[1] = 3; names[2] = 4;
            int cutpoints = 2, categories = 3, cases = 5;
            bool debug = false, zeroPoint = false;
            if (labroc) LABROC4CollapseMRMC.Run(noise, signal, ref cutpoints, ref categories, ratings, ref cases, names, ref debug, ref zeroPoint);
            else ValrotecCollapseMRMC.Run(noise, signal, ref cutpoints, ref categories, ratings, ref cases, names, ref debug, ref zeroPoint);
            // Three categories become two with labels 3 and 4, and the rating 2 moves to 3.
            Assert.Equal(new[] { 3, 4 }, names.Take(categories));
            Assert.Equal(new double[] { 3, 3, 4, 3, 4 }, ratings);
        }
    }

    /// <summary>Run > Pseudovalues on a freshly opened file with the given method.</summary>
    double[] Pseudovalues(string path, int methodology, out double[] ratings)
    {
        // Each run starts from freed arrays, then opens, sets the method and initialises
        // recategorization, the order the menus require.
        Reset.Reset.ResetArrays();
        Assert.Equal(0, Open(path));
        // Copied before the run, so later checks compare against ratings the run cannot have
        // changed.
        ratings = Input.InputData.ToArray();
        Params.ParamRecMRMC.methodology = methodology;
        Recat.InitializeRecategorization();
        bool fatal = false;
        // A clean run shows no box; the pooled results are copied out because the next run reuses
        // the array.
        Assert.Empty(Modal(() => GetPseudovalues.Run(ref fatal)));
        Assert.False(fatal);
        return Input.Pool_Results.ToArray();
    }

    // Job 7: trapezoidal areas are the Mann-Whitney statistics; RSCORE's are close to them
    [Fact]
    public void PseudovaluesGiveTheReadersAreas()
    {
        string path = Copy("lab_discrete.lrc");
        double[] trap = Pseudovalues(path, 0, out double[] x);
        foreach (string output in new[] { "pseudo.csv", "pooled.csv", "plot.csv", "anova.txt" })
            Assert.True(File.Exists(Path.Combine(dir, "lab_discrete trap norm area " + output)), output);
        for (int t = 1; t <= 2; t++)
            for (int r = 1; r <= 3; r++)
            {
                double wins = 0;
                for (int i = 1; i <= 15; i++)
                    for (int j = 16; j <= 30; j++)
                        wins += At(x, t, r, j) > At(x, t, r, i) ? 1 : At(x, t, r, j) == At(x, t, r, i) ? 0.5 : 0;
                // Pool_Results is indexed with the treatment varying fastest: treatment 2, reader
                // 3 is at 1 + 2 × 2 = 5.
                Assert.Equal(wins / 225, trap[(t - 1) + 2 * (r - 1)], 10);
            }

        double[] rscore = Pseudovalues(path, 3, out x);
        for (int i = 0; i < 6; i++)
        {
            Assert.InRange(rscore[i], 0.5, 1);
            // RSCORE areas fall between 0.5 and 1 and stay within 0.05 of the trapezoidal area of
            // the same reader.
            Assert.InRange(rscore[i] - trap[i], -0.05, 0.05);
        }

        // the report's header: the run's date and the program's version, then the fit and the analysis
        string[] header = File.ReadAllLines(Path.Combine(dir, "lab_discrete rscore norm area anova.txt"));
        DateTime today = DateTime.Today;
        // The first line starts with the month and day each right-aligned in two columns, then the
        // year.
        Assert.Equal($" {today.Month,2}/{today.Day,2}/{today.Year} FULL-VERSION RUN OF MRMC PROGRAM V1.0", header[0].TrimEnd());
        Assert.Equal("RSCORE AREA ANALYSIS", header[3].Trim());

        // the fitted curve handed back is the pooled fit's (its area is the pooled area), not the last leave-one-out fit's;
        // the last reader's ratings again, with the category names as Run sets them
        double[] curve = new double[400];
        // normals is 15 for the 15 normal cases of this file.
        double pool = 0, raw = 0, adj = 0, p1 = 0, p2 = 0, normals = 15, area = 0;
        int cats = Recat.recatNumCat;
        bool zero = false, failed = false;
        // Labels 0 to HighValue name themselves, as Run sets them before the call.
        for (int c = 0; c <= Input.HighValue; c++) Input.CategoryNames[c] = c;
        // One empty descriptor is passed for each descriptor parameter.
        var none = new FortranVariableDescriptor(0, 0, 0);
        JACKKNIFE.ComputePseudovalues(Input.Ratings, new double[30], ref Input.NumberOfCases, ref cats, ref Input.ReverseConfidencePolarity, ref normals, Input.CategoryNames, ref pool, ref zero, ref raw, ref adj, ref failed, ref Input.TypeOfInput, new double[202], new double[202], curve, ref p1, ref p2, none, none, none, none, none, none);
        for (int i = 1; i < 200; i++)
            area += (curve[2 * i] - curve[2 * i - 2]) * (curve[2 * i + 1] + curve[2 * i - 1]) / 2;
        Assert.Equal(pool, area, 3);

        // PROPROC's error code is shown: treatment 1's ratings separate the cases, so its fit runs off to its limit
        string separated = Path.Combine(dir, "separated.csv");
        // Rows are cases and columns are treatments. In treatment 1 every normal is rated 1 or 2
        // and every abnormal 4 or 5; treatment 2 overlaps.
        File.WriteAllText(separated, "NumberOfTreatments,2\nNumberOfReaders,1\nNumberOfNormalCases,4\nNumberOfAbnormalCases,4\nNumberOfCategories,5\nReverseConfidencePolarity,0\n1,1\n2,1\n2,2\n1,3\n4,2\n5,4\n4,5\n5,5\n");
        Reset.Reset.ResetArrays();
        Assert.Equal(0, Open(separated));
        Params.ParamRecMRMC.methodology = 1;
        Recat.InitializeRecategorization();
        bool fatal = false;
        // Exactly one box, captioned PROPROC error, is shown, and the run still returns.
        Assert.Equal(new[] { "PROPROC error" }, Modal(() => GetPseudovalues.Run(ref fatal)));
    }

    // Jobs 7 and 8: a format code for a value of nine integer digits; a plot array of one row
    [Fact]
    public void ReportsCodeLargeValuesAndPlotEveryColumn()
    {
        double df = 123456789.5;
        int decimals = 2;
        // Nine integer digits, a decimal point and two decimals make a width of 12.
        Assert.Equal("F12.2", Character.GetString(AIF_Format.AIF_Format.FCode(ref df, ref decimals), 0, 5));

        int rows = 1, columns = 3, unit = 71, iostat = 0;
        WriteROCArrays.WriteROCArrays.WritePlotArray(new double[] { 0.25, 0.5, 0.75 }, ref rows, ref columns, ref unit);
        long a = 0;
        bool g = false;
        byte[] none = null;
        // Made on unit 71 before fort.71 is read from the working folder.
        OpenClose.jwe_iocf(2, 0, 2, 0, unit, ref iostat, none, none, ref a, none, none, none, none, none, none, none, none, ref a, none, none, ref g, ref a, ref g, none, none, ref g, ref a, none, none, ref a, none, none, none, ref a, none, 104);
        // The one row's last column is written as its index 3 followed by 0.75.
        Assert.Contains("  3    0.75", File.ReadAllText("fort.71"));
    }

    // Job 9 (after Run > All)
    [Fact]
    public void ViewAnovaShowsTheReport()
    {
        Assert.Equal(0, Open(Copy("lab_discrete.lrc")));
        Recat.InitializeRecategorization();
        string log = StandInLog();
        using (var form = new MainForm())
        {
            // Run > All with the default options shows no box and enables View > ANOVA.
            Assert.Empty(Modal(() => form.runAllMenuItem_Click(null, EventArgs.Empty)));
            Assert.True(form.viewAnovaMenuItem.Enabled);
            form.viewAnovaMenuItem_Click(null, EventArgs.Empty);
        }
        string anova = Path.Combine(dir, "lab_discrete trap norm area anova.txt");
        // The first line of the log must be the fixed prefix followed by the full path of the
        // ANOVA report.
        Assert.Equal("Notepad.exe stand-in: " + anova, WaitFor(log).Split('\n')[0]);
        Assert.Contains("Analysis 1: Random Readers and Random Cases", File.ReadAllText(anova));
    }

    // Job 10
    [Fact]
    public void HelpShowsAboutAndTheUserGuide()
    {
        string log = StandInLog();
        using (var form = new MainForm())
        {
            Assert.Empty(Modal(() => form.helpAboutMenuItem_Click(null, EventArgs.Empty)));
            AboutForm about = Application.OpenForms.OfType<AboutForm>().Single();
            // About is shown modelessly, so Modal records no caption; the form is found among the
            // open forms and closed by hand.
            Assert.True(about.Visible && !about.Modal);
            about.Close();
            Assert.Empty(Modal(() => form.helpUserGuideMenuItem_Click(null, EventArgs.Empty)));
        }
        Assert.Equal("AcroRd32.exe stand-in: MRMC_ANOVA_Users_Guide_v1.pdf", WaitFor(log));
    }

    // Job 11, from the GUI start with a file named on the command line (main.Main's mode 1)
    [Fact]
    public void ResetPutsTheMenusBackAndFreesTheArrays()
    {
        Copy("lab_discrete.lrc");
        // A name stored here with the file menu disabled gives the start path main.Main takes for
        // a file named on the command line.
        SetText(Shared.inputName, "lab_discrete.lrc");
        FileNameData.FileNameData.disableFileMenuOpen = true;
        MainForm form = null;
        // The constructor reads the file, so it runs inside Modal in case a box appears; none is
        // expected.
        Assert.Empty(Modal(() => form = new MainForm()));
        using (form)
        {
            Assert.True(form.fileSet && form.runMenuItem.Enabled && form.runOptionsMenuItem.Enabled);
            Assert.False(form.fileOpenMenuItem.Enabled);
            Assert.Equal(30, Input.NumberOfCases);
            form.resetMenuItem_Click(null, EventArgs.Empty);
            Assert.True(form.fileOpenMenuItem.Enabled && form.fileOptionsMenuItem.Enabled);
            Assert.False(form.runMenuItem.Enabled || form.viewMenuItem.Enabled || form.resetMenuItem.Enabled || form.fileSet);
        }
        // Reset frees the input arrays and clears the allocation flag, as well as putting the
        // menus back.
        Assert.False(Input.inputAllocated);
        Assert.Null(Input.InputData);
        Assert.Null(Input.Pool_Results);
    }
}
