/*
 * Tests the I/O runtime against files in a temporary folder. They cover opening and closing units,
 * compiled and text formats, non-advancing and list-directed writes, formatted and internal reads,
 * rewind and inquire. The calls of one statement share status, handle and record by reference, so
 * each statement must end before the next one starts.
 */
using System;
using System.IO;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using Xunit;

/// <summary>
/// The I/O runtime called as the program calls it: a start call, item calls (32 more, 96 last),
/// then the end call (0) or 224.
/// </summary>
public class IOTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets its own folder, and Dispose
    /// removes it with its contents.
    /// </summary>
    private readonly string dir = Path.Combine(Path.GetTempPath(), "iotests-" + Guid.NewGuid().ToString("N"));
    /// <summary>
    /// Null fills every optional argument that a call leaves unused.
    /// </summary>
    private byte[] none = null;
    private int status;
    /// <summary>
    /// status keeps the result of the last call, and the end-of-file check reads it after ReadLine
    /// returns.
    /// </summary>
    private long handle, record;

    public IOTests()
    {
        Directory.CreateDirectory(dir);
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    private string PathOf(string name)
    {
        return Path.Combine(dir, name);
    }

    /// <summary>
    /// The tests expect iostat to be zero on success. A null openStatus passes no status at all.
    /// </summary>
    private int Open(int unit, string name, string openStatus, int options = 0)
    {
        int iostat = 0;
        long a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;
        bool g = false, h = false, i = false;
        byte[] statusBytes = openStatus == null ? null : Character.GetBytes(openStatus);
        OpenClose.jwe_iocf(0, 0, 1, options, unit, ref iostat, statusBytes, none, ref a, none, Character.GetBytes(name), none, Character.GetBytes("formatted"), none, none, none, none, ref b, none, none, ref g, ref c, ref h, none, none, ref i, ref d, none, none, ref e, none, none, none, ref f, none, 104);
        return iostat;
    }

    private string CloseAndRead(int unit, string name)
    {
        int iostat = 0;
        long a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;
        bool g = false, h = false, i = false;
        OpenClose.jwe_iocf(2, 0, 2, 0, unit, ref iostat, none, none, ref a, none, none, none, none, none, none, none, none, ref b, none, none, ref g, ref c, ref h, none, none, ref i, ref d, none, none, ref e, none, none, none, ref f, none, 104);
        return File.ReadAllText(PathOf(name));
    }

    private void StartWrite(int unit, byte flags, string format, string advance = null)
    {
        // The format goes in as bytes with its length, in either compiled form or as parenthesised
        // text. Passing advance "no" leaves the record open.
        FormattedSequential.jwe_isfm(flags, 1, 0, unit, 0, Character.GetBytes(format), 0, 10, 0, ref status, 0L, ref handle, advance == null ? null : Character.GetBytes(advance), ref record, 0L, 0L, 0, 0L, format.Length);
    }

    private void Put(byte flags, int value)
    {
        // Each overload passes its own type code and the item's size in bytes: 3 with 4, 10 with
        // 8, and 17 with the text length.
        FormattedSequential.jwe_isfm(flags, 3, false, ref value, 0L, 0L, 4, ref status, ref handle, ref record);
    }

    private void Put(byte flags, double value)
    {
        FormattedSequential.jwe_isfm(flags, 10, false, ref value, 0L, 0L, 8, ref status, ref handle, ref record);
    }

    private void Put(byte flags, string text)
    {
        FormattedSequential.jwe_isfm(flags, 17, false, Character.GetBytes(text), 0L, 0L, text.Length, ref status, ref handle, ref record);
    }

    private void End()
    {
        FormattedSequential.jwe_isfm(0, ref status, ref handle, ref record);
    }

    [Fact]
    public void CompiledFormatWritesLiteralsSkipsIntegersAndReals()
    {
        Open(31, PathOf("a.txt"), "REPLACE");
        // ("Reader ", I3, 2X, F7.5, " end")
        StartWrite(31, 32, "\u0001 \0\u0007Reader \u0006\u0003)\0\u0002\u0008\u0007\u0005 \0\u0004 end\u0004");
        // I3 writes 12 as " 12" and F7.5 writes 0.25 as "0.25000", which gives "Reader  12
        // 0.25000 end".
        Put(32, 12);
        Put(96, 0.25);
        End();
        // A hidden (empty) format writes no item, only the end of its record.
        StartWrite(31, 32, "");
        Put(32, 1);
        // Ending with 224 adds the second, empty line that the expected text shows.
        FormattedSequential.jwe_isfm(224, ref status, ref handle, ref record);
        Assert.Equal("Reader  12  0.25000 end\n\n", CloseAndRead(31, "a.txt"));
    }

    [Fact]
    public void TextFormatRevertsForItemsBeyondIt()
    {
        Open(32, PathOf("b.txt"), null);
        // A2 keeps "cd", the leftmost two characters of "cdef". With no descriptor left for it,
        // the format writes "|", ends the record and starts again, so "cd" lands on a new line
        // after " x=".
        StartWrite(32, 32, "(1X, 'x=', A2, \"|\")");
        Put(32, "ab");
        Put(96, "cdef");
        End();
        Assert.Equal(" x=ab|\n x=cd|\n", CloseAndRead(32, "b.txt"));
    }

    [Fact]
    public void NonAdvancingWriteLeavesTheRecordOpen()
    {
        Open(33, PathOf("c.txt"), "NEW");
        // The "  7" stays on the open record. The next statement has no items, so its start call
        // already carries 96 and appends " done".
        StartWrite(33, 32, "(I3)", "no");
        Put(96, 7);
        End();
        StartWrite(33, 96, "(' done')");
        End();
        Assert.Equal("  7 done\n", CloseAndRead(33, "c.txt"));
    }

    [Fact]
    public void ListDirectedWritesMixedItems()
    {
        Open(34, PathOf("d.txt"), "REPLACE");
        // The unit number is passed boxed as an object.
        object unit = 34;
        ListDirected.jwe_ilst(32, 1, 0, unit, 1, none, 0, 20, 0, ref status, 0L, ref handle, none, ref record, 0L, 0L, 0, 0L, 0);
        ListDirected.jwe_ilst(32, 17, false, Character.GetBytes("N ="), 0L, 0L, 3, ref status, ref handle, ref record);
        int n = 5;
        ListDirected.jwe_ilst(32, 3, false, ref n, 0L, 0L, 4, ref status, ref handle, ref record);
        double x = 0.5;
        ListDirected.jwe_ilst(32, 10, false, ref x, 0L, 0L, 8, ref status, ref handle, ref record);
        ListDirected.jwe_ilst(96, 17, false, Character.GetBytes("end"), 0L, 0L, 3, ref status, ref handle, ref record);
        ListDirected.jwe_ilst(0, ref status, ref handle, ref record);
        // The output is one record: a leading blank, the integer right-aligned in a fixed width,
        // and the double with fifteen decimals.
        Assert.Equal(" N =           5       0.500000000000000 end\n", CloseAndRead(34, "d.txt"));
    }

    private string ReadLine(int unit)
    {
        byte[] line = new byte[80];
        // Each read takes one record into an 80-character item. Afterwards status is 0 for a line
        // and -1 at end of file.
        FormattedSequential.jwe_isfm(32, 0, 0, unit, 2, Character.GetBytes("(80a) "), 0, 30, 32768, ref status, 0L, ref handle, none, ref record, 0L, 0L, 0, 0L, 6);
        FormattedSequential.jwe_isfm(96, 17, false, line, 0L, 0L, 80, ref status, ref handle, ref record);
        FormattedSequential.jwe_isfm(0, ref status, ref handle, ref record);
        // TrimEnd drops the trailing padding left in the 80 bytes.
        return status == 0 ? Character.GetString(line, 0, 80).TrimEnd() : null;
    }

    [Fact]
    public void FormattedReadGivesLinesThenEndOfFileAndRewindStartsAgain()
    {
        File.WriteAllText(PathOf("e.lrc"), "first\r\nsecond\n");
        Assert.Equal(0, Open(5, PathOf("e.lrc"), "old"));
        Assert.Equal("first", ReadLine(5));
        Assert.Equal("second", ReadLine(5));
        Assert.Null(ReadLine(5));
        Assert.Equal(-1, status);
        int rewindStatus = 0;
        // Rewind makes the next read start again at the first record.
        Positioning.jwe_ipsf(4, 0, 40, 0, 5, ref rewindStatus);
        Assert.Equal("first", ReadLine(5));
        // The returned text is ignored; this call only releases unit 5.
        CloseAndRead(5, "e.lrc");
    }

    private double ReadReal(string text, out int ierr)
    {
        byte[] word = new byte[80];
        // The text is blank-padded to 80 bytes, so an empty string becomes an all-blank record.
        Character.CopyOverlapping(word, 0, 80, Character.GetBytes(text), 0, text.Length);
        double value = 0.0;
        ierr = 0;
        InternalFile.jwe_iinf(32, 0, 2, word, 1, none, 0, 50, 32768, ref ierr, 0L, ref handle, none, ref record, 0L, 0L, 80, 0L, 0);
        InternalFile.jwe_iinf(96, 10, false, ref value, 0L, 0L, 8, ref ierr, ref handle, ref record);
        InternalFile.jwe_iinf(0, ref ierr, ref handle, ref record);
        return value;
    }

    [Fact]
    public void InternalFilesReadARealAndTakeAWrite()
    {
        int ierr;
        // Leading blanks are skipped and the D exponent is accepted: 1.5 × 10² = 150.
        Assert.Equal(150.0, ReadReal("  1.5d2", out ierr));
        Assert.Equal(0, ierr);
        // A stray character gives a positive ierr and leaves value at 0.0. The all-blank record
        // gives -1.
        Assert.Equal(0.0, ReadReal("1.5x", out ierr));
        Assert.True(ierr > 0);
        ReadReal("", out ierr);
        Assert.Equal(-1, ierr);

        byte[] message = new byte[20];
        const string format = "\u0001 \0\u0005code \u0006\u0002\u0004";
        // The 20-byte buffer is the internal file, and the part after "code  7" is filled with
        // blanks.
        InternalFile.jwe_iinf(32, 1, 2, message, 0, Character.GetBytes(format), 0, 60, 0, ref status, 0L, ref handle, none, ref record, 0L, 0L, 20, 0L, format.Length);
        int code = 7;
        InternalFile.jwe_iinf(96, 3, false, ref code, 0L, 0L, 4, ref status, ref handle, ref record);
        InternalFile.jwe_iinf(0, ref status, ref handle, ref record);
        Assert.Equal("code  7             ", Character.GetString(message, 0, 20));
    }

    [Fact]
    public void OpenReportsAMissingOldFileAndAnExistingNewOne()
    {
        Assert.NotEqual(0, Open(35, PathOf("missing.lrc"), "old"));
        File.WriteAllText(PathOf("there.csv"), "x");
        Assert.NotEqual(0, Open(35, PathOf("there.csv"), "NEW", 32768));
    }

    [Fact]
    public void InquireTellsWhetherTheFileExists()
    {
        File.WriteAllText(PathOf("ixvenix.ini"), "");
        Assert.True(Exists(PathOf("ixvenix.ini")));
        Assert.False(Exists(PathOf("debug.zalriro")));
    }

    private bool Exists(string name)
    {
        int iostat = 0;
        long a = 0, b = 0, c = 0, d = 0, e = 0, f = 0;
        bool g = false, h = false, exists = false;
        // The answer comes back in exists, and iostat is not checked.
        Inquire.jwe_iinq(6, 0, 61, 16, 0, ref iostat, none, none, ref a, none, Character.GetBytes(name), none, none, none, none, none, none, ref b, none, none, ref g, ref c, ref h, none, none, ref exists, ref d, none, none, ref e, none, none, none, ref f, none, 104);
        return exists;
    }
}
