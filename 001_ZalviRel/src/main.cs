/*
 * Program entry point that sets up shared state and then runs either the Windows Forms interface
 * or an unattended batch analysis. It resets flags in the Globals, Constants, Debugging and MRMC
 * modules, turns debugging on when a marker file is found, and in that case opens unit 1954 as a
 * timestamped log. An INI file, when present, is processed before the command line, whose mode
 * picks the path: the GUI path shows a splash form and then a main form, rebuilt while recycle is
 * set; the batch path computes pseudovalues and runs the ANOVA. Both paths end through the
 * runtime's stop call.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using Pelvitia.Fortran.Intrinsic;
using System.Windows.Forms;

public sealed class main
{
    /// <summary>
    /// Windows Forms needs the entry thread to be a single-threaded apartment before any form is
    /// run.
    /// </summary>
    [STAThread()]
    public static void Main()
    {
        int timeLen;
        int usedLen;
        int restLen;
        int sepLen;
        int freeLen;
        int dateLen;
        byte[] absent = default;
        int debugInqStat = default;
        long debugInqA = default;
        long debugInqB = default;
        bool debugInqFlagA = default;
        long debugInqC = default;
        bool debugInqFlagB = default;
        bool debugFileExists = default;
        long debugInqD = default;
        long debugInqE = default;
        long debugInqF = default;
        int iniInqStat = default;
        long iniInqA = default;
        long iniInqB = default;
        bool iniInqFlagA = default;
        long iniInqC = default;
        bool iniInqFlagB = default;
        bool iniFileExists = default;
        long iniInqD = default;
        long iniInqE = default;
        long iniInqF = default;
        int openStat = default;
        long openStatusLen = default;
        long openA = default;
        bool openFlagA = default;
        long openB = default;
        bool openFlagB = default;
        bool openFlagC = default;
        long openC = default;
        long openD = default;
        long openE = default;
        int closeStat = default;
        long closeStatusLen = default;
        long closeA = default;
        bool closeFlagA = default;
        long closeB = default;
        bool closeFlagB = default;
        bool closeFlagC = default;
        long closeC = default;
        long closeD = default;
        long closeE = default;
        object logUnit;
        byte[] logObj = default;
        int logStat = default;
        long logArg = default;
        long logStatement = default;
        long logPos = default;
        byte[] enteringText;
        object msg1Unit;
        byte[] msg1Obj = default;
        int msg1Stat = default;
        long msg1Arg = default;
        long msg1Statement = default;
        long msg1Pos = default;
        byte[] msg1Text;
        object msg2Unit;
        byte[] msg2Obj = default;
        int msg2Stat = default;
        long msg2Arg = default;
        long msg2Statement = default;
        long msg2Pos = default;
        byte[] msg2Text;
        object msg3Unit;
        byte[] msg3Obj = default;
        int msg3Stat = default;
        long msg3Arg = default;
        long msg3Statement = default;
        long msg3Pos = default;
        byte[] msg3Text;
        object msg4Unit;
        byte[] msg4Obj = default;
        int msg4Stat = default;
        long msg4Arg = default;
        long msg4Statement = default;
        long msg4Pos = default;
        byte[] msg4Text;
        object msg5Unit;
        byte[] msg5Obj = default;
        int msg5Stat = default;
        long msg5Arg = default;
        long msg5Statement = default;
        long msg5Pos = default;
        byte[] msg5Text;
        object msg6Unit;
        byte[] msg6Obj = default;
        int msg6Stat = default;
        long msg6Arg = default;
        long msg6Statement = default;
        long msg6Pos = default;
        byte[] msg6Text;
        object blankUnit;
        byte[] blankObj = default;
        int blankStat = default;
        long blankArg = default;
        long blankStatement = default;
        long blankPos = default;
        object exitUnit;
        byte[] exitObj = default;
        int exitStat = default;
        long exitArg = default;
        long exitStatement = default;
        long exitPos = default;
        byte[] exitText;
        byte[] statusReplace;
        byte[] openFileName;
        byte[] iniName;
        byte[] iniNameCopy;
        int[] dateValuesA = default;
        int[] timeValues = default;
        byte[] dateBuf;
        byte[] timeBuf;
        byte[] debugMarker;
        byte[] fatalText;
        Pelvitia.Fortran.FortranVariableDescriptor fatalDesc;
        byte[] titleText;
        Pelvitia.Fortran.FortranVariableDescriptor titleDesc, messageDesc;
        byte[] messageText, mainFormDesc, splashDesc, guiFileName, guiInputName, batchFileName, batchInputName, suffix, separator, prefix, trimmedTime;
        int trimmedTimeLen = default;
        byte[] trimmedDate;
        int trimmedDateLen = default, commandLineMode = default;
        bool fatalError;
        int[] dateValues;
        byte[] timeText, dateText;
        // Sizes follow DATE_AND_TIME, 8 characters for the date and 10 for the time; the log name
        // gets 64 bytes, of which the fixed prefix takes 16.
        byte[] debugFileName = new byte[64];
        dateText = new byte[8];
        timeText = new byte[10];
        dateValues = new int[8];
        // Defaults are set before the INI file and command line are read: debugging off, expired
        // false, runANOVA on, doRRRC, doFRRC and doRRFC on, showTxC and showORVarComp off, and all
        // three allocation flags cleared.
        Debugging.Debugging.Debug = false;
        Globals.Globals.expired = false;
        Globals.Globals.runANOVA = true;
        Constants.Constants.normalizePseudo = true;
        fatalError = false;
        // recycle starts false, so the main-form loop below runs a single form unless it is set
        // during that form's run.
        Globals.Globals.recycle = false;
        MRMC_ANOVA.MRMC_ANOVA.doRRRC = true;
        MRMC_ANOVA.MRMC_ANOVA.doFRRC = true;
        MRMC_ANOVA.MRMC_ANOVA.doRRFC = true;
        MRMC_ANOVA.MRMC_ANOVA.showTxC = false;
        MRMC_Input.MRMC_Input.inputAllocated = false;
        MRMC_ANOVA.MRMC_ANOVA.anovaAllocated = false;
        MRMC_ALMEVIK_Input.MRMC_ALMEVIK_Input.almevikAllocated = false;
        MRMC_ANOVA.MRMC_ANOVA.showORVarComp = false;
        debugMarker = Pelvitia.Fortran.Character.GetBytes("debug.zalriro");
        // Inquires by file name on the marker; only the existence result written to
        // debugFileExists turns debugging on.
        Pelvitia.Fortran.IO.Inquire.jwe_iinq((byte)6, 0, 61, 16, 0, ref debugInqStat, absent, absent, ref debugInqA, absent, debugMarker, absent, absent, absent, absent, absent, absent, ref debugInqB, absent, absent, ref debugInqFlagA, ref debugInqC, ref debugInqFlagB, absent, absent, ref debugFileExists, ref debugInqD, absent, absent, ref debugInqE, absent, absent, absent, ref debugInqF, absent, (byte)104);
        if (debugFileExists)
        {
            Debugging.Debugging.Debug = true;
        }
        // With debugging off every per-area debug switch is cleared; with it on they keep whatever
        // values they already had.
        if (!Debugging.Debugging.Debug)
        {
            Debugging.Debugging.DebugInput = false;
            Debugging.Debugging.DebugJackknife = false;
            Debugging.Debugging.DebugRSCORE = false;
            Debugging.Debugging.DebugSens = false;
            Debugging.Debugging.DebugPSV = false;
            Debugging.Debugging.DebugCollapse = false;
            Debugging.Debugging.DebugPROPROC = false;
            Debugging.Debugging.DebugBIGAMMA = false;
            Debugging.Debugging.DebugCBM = false;
            Debugging.Debugging.DebugANOVA = false;
        }
        dateBuf = new byte[8];
        // Three separate DATE_AND_TIME calls fill the date text, the time text and the
        // eight-element value array; only the two texts feed the log name.
        Pelvitia.Fortran.Intrinsic.IntrinsicSubroutines.Date_And_Time(dateBuf, absent, absent, dateValuesA, 0L, 0L, 0L);
        Pelvitia.Fortran.Character.CopyOverlapping(dateText, 0, 8, dateBuf, 0, 8);
        timeBuf = new byte[10];
        Pelvitia.Fortran.Intrinsic.IntrinsicSubroutines.Date_And_Time(absent, timeBuf, absent, timeValues, 0L, 0L, 0L);
        Pelvitia.Fortran.Character.CopyOverlapping(timeText, 0, 10, timeBuf, 0, 10);
        Pelvitia.Fortran.Intrinsic.IntrinsicSubroutines.Date_And_Time(absent, absent, absent, dateValues, 0L, 8L, 1L);
        trimmedDate = new byte[8];
        // Trim drops trailing blanks and returns each text's used length, which bounds how much is
        // copied into the name.
        Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedDate, ref trimmedDateLen, dateText, 0, 8);
        trimmedTime = new byte[10];
        Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedTime, ref trimmedTimeLen, timeText, 0, 10);
        // The name is built in fixed slots: prefix at bytes 0 to 15, then date, underscore, time
        // and suffix, all clipped to the 48 bytes after the prefix. With an 8-character date and a
        // 10-character time: dateLen 8, freeLen 40, sepLen 1, restLen 39, usedLen 9, timeLen 10,
        // and the suffix starts at byte 35.
        prefix = Pelvitia.Fortran.Character.GetBytes("IXVENIX_Windows_");
        Pelvitia.Fortran.Character.CopyOverlapping(debugFileName, 0, 16, prefix, 0, 16);
        dateLen = Pelvitia.Fortran.Intrinsic.Numeric.Min(48, trimmedDateLen);
        Pelvitia.Fortran.Character.CopyOverlapping(debugFileName, 16, dateLen, trimmedDate, 0, dateLen);
        freeLen = 48 - dateLen;
        // Min keeps each piece inside the 48-byte area; sepLen falls to 0 when a long date has
        // already filled it.
        sepLen = Pelvitia.Fortran.Intrinsic.Numeric.Min(freeLen, 1);
        separator = Pelvitia.Fortran.Character.GetBytes("_");
        Pelvitia.Fortran.Character.CopyOverlapping(debugFileName, 16 + dateLen, sepLen, separator, 0, sepLen);
        restLen = freeLen - sepLen;
        usedLen = dateLen + sepLen;
        timeLen = Pelvitia.Fortran.Intrinsic.Numeric.Min(restLen, trimmedTimeLen);
        Pelvitia.Fortran.Character.CopyOverlapping(debugFileName, 16 + usedLen, timeLen, trimmedTime, 0, timeLen);
        suffix = Pelvitia.Fortran.Character.GetBytes(".debug.txt");
        // The suffix field is whatever room is left, restLen - timeLen bytes (29 in the example),
        // while 10 bytes are read from the suffix text.
        Pelvitia.Fortran.Character.CopyOverlapping(debugFileName, 16 + (timeLen + usedLen), restLen - timeLen, suffix, 0, 10);
        // Unit 1954 is opened with status REPLACE only in debug mode; the closing block at the end
        // tests the same flag and writes to this unit, so both conditions must stay in step.
        if (Debugging.Debugging.Debug)
        {
            statusReplace = Pelvitia.Fortran.Character.GetBytes("REPLACE");
            openFileName = new byte[64];
            Pelvitia.Fortran.Character.CopyOverlapping(openFileName, 0, 64, debugFileName, 0, 64);
            Pelvitia.Fortran.IO.OpenClose.jwe_iocf((byte)0, 0, 102, 0, 1954, ref openStat, statusReplace, absent, ref openStatusLen, absent, openFileName, absent, absent, absent, absent, absent, absent, ref openA, absent, absent, ref openFlagA, ref openB, ref openFlagB, absent, absent, ref openFlagC, ref openC, absent, absent, ref openD, absent, absent, absent, ref openE, absent, (byte)104);
            logUnit = 1954;
            // Each message takes three calls: one naming the unit, one passing the text with its
            // exact byte count (39 for this banner), and one with only the status and position
            // references.
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, logUnit, (byte)1, logObj, 0, 103, 0, ref logStat, logArg, ref logStatement, absent, ref logPos, 0L, 0L, 0, 0L, 0);
            enteringText = Pelvitia.Fortran.Character.GetBytes("***** Entering IXVENIX Shell .NET *****");
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, enteringText, 0L, 0L, 39, ref logStat, ref logStatement, ref logPos);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref logStat, ref logStatement, ref logPos);
        }
        // The INI name is copied into an 11-byte buffer and inquired about like the debug marker;
        // ProcessINI runs only when the inquiry reports the file present.
        iniName = INI_Handler_NET.INI_Handler_NET.INI_NAME;
        iniNameCopy = new byte[11];
        Pelvitia.Fortran.Character.CopyOverlapping(iniNameCopy, 0, 11, iniName, 0, 11);
        Pelvitia.Fortran.IO.Inquire.jwe_iinq((byte)6, 0, 107, 16, 0, ref iniInqStat, absent, absent, ref iniInqA, absent, iniNameCopy, absent, absent, absent, absent, absent, absent, ref iniInqB, absent, absent, ref iniInqFlagA, ref iniInqC, ref iniInqFlagB, absent, absent, ref iniFileExists, ref iniInqD, absent, absent, ref iniInqE, absent, absent, absent, ref iniInqF, absent, (byte)104);
        if (iniFileExists)
        {
            INI_Handler_NET.INI_Handler_NET.ProcessINI();
        }
        // The mode set here chooses the path: 2 hides the GUI and disables file opening, 1 keeps
        // the GUI but disables file opening, and any other value gives a normal interactive start
        // with opening enabled.
        CL_Parser_NET.CL_Parser_NET.ProcessCommandLine(ref commandLineMode);
        if (commandLineMode == 2)
        {
            Globals.Globals.displayMainGUI = false;
            FileNameData.FileNameData.disableFileMenuOpen = true;
            // batchInputName refers to the same array as Globals.inputName, so the copy writes the
            // 64-byte fileName into the global 256-byte input name itself, not into a local copy.
            batchInputName = Globals.Globals.inputName;
            batchFileName = ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName;
            Pelvitia.Fortran.Character.CopyOverlapping(batchInputName, 0, 256, batchFileName, 0, 64);
        }
        else if (commandLineMode == 1)
        {
            Globals.Globals.displayMainGUI = true;
            FileNameData.FileNameData.disableFileMenuOpen = true;
            // Same in-place fill of the shared input name as in mode 2, but the main form is still
            // shown.
            guiInputName = Globals.Globals.inputName;
            guiFileName = ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName;
            Pelvitia.Fortran.Character.CopyOverlapping(guiInputName, 0, 256, guiFileName, 0, 64);
        }
        else
        {
            Globals.Globals.displayMainGUI = true;
            FileNameData.FileNameData.disableFileMenuOpen = false;
        }
        // Application.Run blocks until its form closes, so the splash is dismissed before the main
        // form is created.
        if (Globals.Globals.displayMainGUI)
        {
            ZalviRel.Splash splash;
            splash = new ZalviRel.Splash();
            System.Windows.Forms.Application.Run(splash);
            if ((splash == null))
            {
                splashDesc = Pelvitia.Fortran.Character.GetBytes("\u0006\0splash");
                Pelvitia.Fortran.IO.AllocateDeallocate.jwe_xald(1004, 0, 134, 1, splashDesc);
            }
            splash = null;
            ZalviRel.MainForm mainForm;
            mainForm = new ZalviRel.MainForm();
            System.Windows.Forms.Application.Run(mainForm);
            // After each main form closes, a new one is built and run only while Globals.recycle
            // is true; since it starts false, the loop ends after one form unless it is set during
            // that form's run.
            while ((true))
            {
                if ((!(Globals.Globals.recycle)))
                {
                    break;
                }
                if ((mainForm == null))
                {
                    mainFormDesc = Pelvitia.Fortran.Character.GetBytes("\u0008\0mainForm");
                    Pelvitia.Fortran.IO.AllocateDeallocate.jwe_xald(1004, 0, 153, 1, mainFormDesc);
                }
                mainForm = null;
                mainForm = new ZalviRel.MainForm();
                System.Windows.Forms.Application.Run(mainForm);
            }
        }
        else
        {
            // Batch path: the 256-byte input name is shown in an information box titled with the
            // 15-character Specified file: text; the descriptor lengths must match these buffers.
            messageText = Globals.Globals.inputName;
            messageDesc = new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 256);
            titleDesc = new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 15);
            titleText = Pelvitia.Fortran.Character.GetBytes("Specified file:");
            FortranMessageBox.FortranMessageBox.DisplayInfoMessageBox(messageText, titleText, messageDesc, titleDesc);
            // The expiry warning is six lines to unit 2, each passed with its exact byte count
            // (49, 49, 49, 47, 31, 49); it does not stop the run, which goes on to the analysis
            // below.
            if (Globals.Globals.expired)
            {
                msg1Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg1Unit, (byte)1, msg1Obj, 0, 167, 0, ref msg1Stat, msg1Arg, ref msg1Statement, absent, ref msg1Pos, 0L, 0L, 0, 0L, 0);
                msg1Text = Pelvitia.Fortran.Character.GetBytes(" ************************************************");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg1Text, 0L, 0L, 49, ref msg1Stat, ref msg1Statement, ref msg1Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg1Stat, ref msg1Statement, ref msg1Pos);
                msg2Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg2Unit, (byte)1, msg2Obj, 0, 168, 0, ref msg2Stat, msg2Arg, ref msg2Statement, absent, ref msg2Pos, 0L, 0L, 0, 0L, 0);
                msg2Text = Pelvitia.Fortran.Character.GetBytes("            BETA VERSION HAS EXPIRED!            ");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg2Text, 0L, 0L, 49, ref msg2Stat, ref msg2Statement, ref msg2Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg2Stat, ref msg2Statement, ref msg2Pos);
                msg3Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg3Unit, (byte)1, msg3Obj, 0, 169, 0, ref msg3Stat, msg3Arg, ref msg3Statement, absent, ref msg3Pos, 0L, 0L, 0, 0L, 0);
                msg3Text = Pelvitia.Fortran.Character.GetBytes(" ================================================");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg3Text, 0L, 0L, 49, ref msg3Stat, ref msg3Statement, ref msg3Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg3Stat, ref msg3Statement, ref msg3Pos);
                msg4Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg4Unit, (byte)1, msg4Obj, 0, 170, 0, ref msg4Stat, msg4Arg, ref msg4Statement, absent, ref msg4Pos, 0L, 0L, 0, 0L, 0);
                msg4Text = Pelvitia.Fortran.Character.GetBytes(" Run the program without command-line arguments");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg4Text, 0L, 0L, 47, ref msg4Stat, ref msg4Statement, ref msg4Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg4Stat, ref msg4Statement, ref msg4Pos);
                msg5Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg5Unit, (byte)1, msg5Obj, 0, 171, 0, ref msg5Stat, msg5Arg, ref msg5Statement, absent, ref msg5Pos, 0L, 0L, 0, 0L, 0);
                msg5Text = Pelvitia.Fortran.Character.GetBytes(" to receive update information.");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg5Text, 0L, 0L, 31, ref msg5Stat, ref msg5Statement, ref msg5Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg5Stat, ref msg5Statement, ref msg5Pos);
                msg6Unit = 2;
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)1, msg6Unit, (byte)1, msg6Obj, 0, 172, 0, ref msg6Stat, msg6Arg, ref msg6Statement, absent, ref msg6Pos, 0L, 0L, 0, 0L, 0);
                msg6Text = Pelvitia.Fortran.Character.GetBytes(" ************************************************");
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, msg6Text, 0L, 0L, 49, ref msg6Stat, ref msg6Statement, ref msg6Pos);
                Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref msg6Stat, ref msg6Statement, ref msg6Pos);
            }
            // Recategorization is initialized before pseudovalues are computed; GetPseudovalues
            // reports failure through fatalError, which starts false, and ExecuteANOVA runs only
            // when it stays false.
            Recategorization.Recategorization.InitializeRecategorization();
            GetPseudovalues.Run(ref fatalError);
            if ((!(fatalError)))
            {
                ExecuteANOVA.Run();
            }
            else if (Debugging.Debugging.Debug)
            {
                // A failure is reported only in debug mode, as a 31-character state message;
                // otherwise nothing is shown.
                fatalDesc = new Pelvitia.Fortran.FortranVariableDescriptor(0, 0, 31);
                fatalText = Pelvitia.Fortran.Character.GetBytes("fatalError - ANOVA not executed");
                Debugging.Debugging.DisplayStateMsg(fatalText, fatalDesc);
            }
        }
        // Log output ends as it began: a write with no text item gives a blank line, then the
        // 38-byte exit banner, then the last jwe_iocf call on unit 1954, which the local names
        // mark as the close.
        if (Debugging.Debugging.Debug)
        {
            blankUnit = 1954;
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)1, (byte)0, blankUnit, (byte)1, blankObj, 0, 195, 0, ref blankStat, blankArg, ref blankStatement, absent, ref blankPos, 0L, 0L, 0, 0L, 0);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref blankStat, ref blankStatement, ref blankPos);
            exitUnit = 1954;
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)32, (byte)1, (byte)0, exitUnit, (byte)1, exitObj, 0, 196, 0, ref exitStat, exitArg, ref exitStatement, absent, ref exitPos, 0L, 0L, 0, 0L, 0);
            exitText = Pelvitia.Fortran.Character.GetBytes("***** Exiting IXVENIX Shell .NET *****");
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)96, (byte)17, false, exitText, 0L, 0L, 38, ref exitStat, ref exitStatement, ref exitPos);
            Pelvitia.Fortran.IO.ListDirected.jwe_ilst((byte)0, ref exitStat, ref exitStatement, ref exitPos);
            Pelvitia.Fortran.IO.OpenClose.jwe_iocf((byte)2, 0, 197, 0, 1954, ref closeStat, absent, absent, ref closeStatusLen, absent, absent, absent, absent, absent, absent, absent, absent, ref closeA, absent, absent, ref closeFlagA, ref closeB, ref closeFlagB, absent, absent, ref closeFlagC, ref closeC, absent, absent, ref closeD, absent, absent, absent, ref closeE, absent, (byte)104);
        }
        // Both the GUI and batch paths reach this point, which initializes the runtime's stop
        // handling, sets its info and then calls Stop.jwe_xstp.
        Pelvitia.Fortran.IO.StopPause.Initialization();
        Pelvitia.Fortran.IO.StopPause.SetInfo_fix((byte)1, 0, 200);
        Pelvitia.Fortran.IO.Stop.jwe_xstp();
    }
}
