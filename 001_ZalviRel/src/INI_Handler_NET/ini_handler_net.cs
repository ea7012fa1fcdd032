/*
 * Loads and saves a settings file holding two values: a data directory and a default file type.
 * ProcessINI calls GetOptions, which reads the file line by line and passes each line to
 * ParseOptionString. That method splits the line on EntryDelimiter and stores the pieces in the
 * shared EntryStrings and its descriptor. For a line of exactly two pieces it then calls
 * ParseOptionEntry, which reads those stored pieces back and sets Globals.defaultDirectory or
 * Globals.defaultFileType. SetOptions does the reverse, writing both globals back as a datadir
 * line followed by a filetype line, with text handled as fixed-length byte buffers through the
 * Character helpers.
 */
namespace INI_Handler_NET
{
    using System;
    using System.IO;
    using Pelvitia.Fortran;

    /// <summary>
    /// All members are static, so the split line held in EntryStrings is a single shared slot that
    /// each parsed line replaces before the next one is handled.
    /// </summary>
    public sealed class INI_Handler_NET
    {
        /// <summary>
        /// Field names are compared in a buffer of this many bytes; the known names datadir (7
        /// bytes) and filetype (8 bytes) fit, and a longer name is cut to its first 10 bytes before
        /// the comparison.
        /// </summary>
        public const int MaxFieldNameLength = 10;

        public const bool INI_Debug = true;

        /// <summary>
        /// The name is relative, so File.OpenText and File.CreateText both resolve it against the
        /// process's current directory, and reading and writing reach the same file.
        /// </summary>
        public static readonly byte[] INI_NAME;

        /// <summary>
        /// ParseOptionString turns this into a char array for Split, so each of its characters acts
        /// as a separator.
        /// </summary>
        internal static string EntryDelimiter;

        /// <summary>
        /// Pieces of the most recently split line, written by ParseOptionString and read by
        /// ParseOptionEntry; each new line overwrites them, so ParseOptionEntry only sees the line
        /// being processed.
        /// </summary>
        internal static string[] EntryStrings;

        internal static FortranVariableDescriptor _FVD_for_EntryDelimiter;

        /// <summary>
        /// Describes EntryStrings as a one-dimensional array; ParseOptionEntry combines its start
        /// subscript, stride factor and lower bound to find zero-based indexes into EntryStrings.
        /// </summary>
        internal static FortranVariableDescriptor _FVD_for_EntryStrings;

        /// <summary>
        /// Runs from the static constructor, so EntryDelimiter is set before any parsing method can
        /// be called.
        /// </summary>
        private static void _set_DATA()
        {
            EntryDelimiter = "=";
        }

        static INI_Handler_NET()
        {
            // The file name is held as an 11-byte Fortran-style character value; 11 is the length
            // of "ixvenix.ini". Both GetOptions and SetOptions rebuild the string from exactly
            // these 11 bytes.
            INI_NAME = new byte[11];
            Character.CopyOverlapping(INI_NAME, 0, 11, Character.GetBytes("ixvenix.ini"), 0, 11);
            _set_DATA();
        }

        /// <summary>
        /// File.OpenText throws FileNotFoundException when the file is absent. Lines are handed to
        /// ParseOptionString in file order. parseError is cleared once at the start and only ever
        /// set to true afterwards, so a single failing line marks the whole read as failed.
        /// </summary>
        public static void GetOptions(ref bool parseError, byte[] errorList, FortranVariableDescriptor errorListDescriptor)
        {
            FortranVariableDescriptor emptyDescriptor;
            string nextLine;
            FortranVariableDescriptor firstDescriptor;
            string firstLine;
            FortranVariableDescriptor fileDescriptor;
            StreamReader reader;
            string fileName;
            bool lineError = false;
            string line;
            FortranVariableDescriptor lineDescriptor;
            FortranVariableDescriptor readerDescriptor;

            errorListDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            parseError = false;
            fileName = Character.GetString(INI_NAME, 0, 11);
            reader = File.OpenText(fileName);
            fileDescriptor = new FortranVariableDescriptor(0, 0, 0);
            readerDescriptor = new FortranVariableDescriptor(0, 0, 0);
            readerDescriptor.CopyFrom(fileDescriptor);
            firstLine = reader.ReadLine();
            firstDescriptor = new FortranVariableDescriptor(0, 0, 0);
            lineDescriptor = new FortranVariableDescriptor(0, 0, 0);
            lineDescriptor.CopyFrom(firstDescriptor);
            // An empty file makes firstLine null, so the loop body never runs and parseError stays
            // false; the loop ends when ReadLine returns null at end of file.
            for (line = firstLine; line != null; line = nextLine)
            {
                ParseOptionString(ref line, ref lineError, ref lineDescriptor);
                if (lineError)
                {
                    parseError = true;
                }
                nextLine = reader.ReadLine();
                emptyDescriptor = new FortranVariableDescriptor(0, 0, 0);
                lineDescriptor = new FortranVariableDescriptor(0, 0, 0);
                lineDescriptor.CopyFrom(emptyDescriptor);
            }
            reader.Close();
        }

        /// <summary>
        /// Overload that supplies an empty descriptor for errorList and otherwise behaves like the
        /// full GetOptions.
        /// </summary>
        public static void GetOptions(ref bool parseError, byte[] errorList)
        {
            FortranVariableDescriptor errorListDescriptor = new FortranVariableDescriptor(0, 0, 0);
            GetOptions(ref parseError, errorList, errorListDescriptor);
        }

        /// <summary>
        /// Interprets the name and value left in EntryStrings by the last ParseOptionString call,
        /// so it must run after that call. The name is matched against datadir and then filetype;
        /// any other name is ignored and leaves optionError false. Only an unrecognised filetype
        /// value sets optionError.
        /// </summary>
        public static void ParseOptionEntry(ref bool optionError)
        {
            byte[] fieldName;
            byte[] fieldValue;
            string[] entries;
            FortranVariableDescriptor entriesDescriptor;
            int multiplier;
            string entry;
            byte[] entryBytes;
            byte[] paddedName;
            byte[] paddedValue;
            byte[] keyword;
            byte[] extension;
            string directory;
            byte[] directoryBytes;
            FortranVariableDescriptor directoryDescriptor;
            FortranVariableDescriptor stringDescriptor;
            FortranVariableDescriptor nameDescriptor;
            FortranVariableDescriptor valueDescriptor;

            fieldName = new byte[MaxFieldNameLength];
            fieldValue = new byte[0xff];
            optionError = false;

            entries = EntryStrings;
            entriesDescriptor = _FVD_for_EntryStrings;
            entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            multiplier = entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            // The descriptor's start subscript, stride and lower bound are combined into a
            // zero-based index of the first piece, which is the field name.
            entry = entries[entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) - (multiplier * entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1))];
            entryBytes = Character.GetBytes(entry);
            paddedName = new byte[MaxFieldNameLength];
            // Copying into a 10-byte buffer first fits a name of any length to MaxFieldNameLength
            // before it is compared.
            Character.CopyOverlapping(paddedName, 0, MaxFieldNameLength, entryBytes, 0, entry.Length);
            Character.CopyOverlapping(fieldName, 0, MaxFieldNameLength, paddedName, 0, MaxFieldNameLength);

            entries = EntryStrings;
            entriesDescriptor = _FVD_for_EntryStrings;
            entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            multiplier = entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            // Subtracting one from the lower bound moves the index forward by one stride, so this
            // picks the piece after the name, which is the value; for "filetype=csv" the name is
            // filetype and the value csv.
            entry = entries[entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) - (multiplier * (entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) - 1))];
            entryBytes = Character.GetBytes(entry);
            paddedValue = new byte[0xff];
            Character.CopyOverlapping(paddedValue, 0, 0xff, entryBytes, 0, entry.Length);
            Character.CopyOverlapping(fieldValue, 0, 0xff, paddedValue, 0, 0xff);

            keyword = Character.GetBytes("datadir");
            // A non-zero result means the 10-byte name differs from datadir, so control moves on
            // to the filetype check.
            if (Character.Compare(fieldName, 0, MaxFieldNameLength, keyword, 0, 7) != 0)
            {
                keyword = Character.GetBytes("filetype");
                if (Character.Compare(fieldName, 0, MaxFieldNameLength, keyword, 0, 8) == 0)
                {
                    entries = EntryStrings;
                    entriesDescriptor = _FVD_for_EntryStrings;
                    entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
                    multiplier = entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                    entry = entries[entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) - (multiplier * (entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) - 1))];
                    entryBytes = Character.GetBytes(entry);
                    paddedValue = new byte[0xff];
                    Character.CopyOverlapping(paddedValue, 0, 0xff, entryBytes, 0, entry.Length);
                    Character.CopyOverlapping(fieldValue, 0, 0xff, paddedValue, 0, 0xff);
                    extension = Character.GetBytes("lrc");
                    // Values map to codes as follows: lrc 1, txt 2, in or inp 3, fsp 4, csv 5, all
                    // 6; anything else sets optionError and resets the code to 0. SetOptions
                    // writes code 3 back as inp, so a file holding filetype=in is saved as
                    // filetype=inp.
                    if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                    {
                        Globals.Globals.defaultFileType = 1;
                    }
                    else
                    {
                        extension = Character.GetBytes("txt");
                        if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                        {
                            Globals.Globals.defaultFileType = 2;
                        }
                        else
                        {
                            extension = Character.GetBytes("in");
                            if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 2) == 0)
                            {
                                Globals.Globals.defaultFileType = 3;
                            }
                            else
                            {
                                extension = Character.GetBytes("inp");
                                if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                                {
                                    Globals.Globals.defaultFileType = 3;
                                }
                                else
                                {
                                    extension = Character.GetBytes("fsp");
                                    if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                                    {
                                        Globals.Globals.defaultFileType = 4;
                                    }
                                    else
                                    {
                                        extension = Character.GetBytes("csv");
                                        if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                                        {
                                            Globals.Globals.defaultFileType = 5;
                                        }
                                        else
                                        {
                                            extension = Character.GetBytes("all");
                                            if (Character.Compare(fieldValue, 0, 0xff, extension, 0, 3) == 0)
                                            {
                                                Globals.Globals.defaultFileType = 6;
                                            }
                                            else
                                            {
                                                optionError = true;
                                                Globals.Globals.defaultFileType = 0;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Echoes the resulting code through the debugging helper, passing a name
                    // descriptor of length 8 to match "filetype".
                    if (Debugging.Debugging.Debug)
                    {
                        nameDescriptor = new FortranVariableDescriptor(0, 0, 8);
                        keyword = Character.GetBytes("filetype");
                        Debugging.Debugging.DisplayStateInt(keyword, ref Globals.Globals.defaultFileType, nameDescriptor);
                    }
                }
            }
            else
            {
                entries = EntryStrings;
                entriesDescriptor = _FVD_for_EntryStrings;
                entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
                multiplier = entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
                entry = entries[entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1) - (multiplier * (entriesDescriptor.GetInfo(FortranVariableDescriptor.Request.Lowers, 1) - 1))];
                // Every double-quote character is removed, so datadir="C:\data" stores C:\data;
                // SetOptions writes the directory back without quotes.
                directory = entry.Replace("\"", "");
                directoryDescriptor = new FortranVariableDescriptor(0, 0, 0);
                stringDescriptor = new FortranVariableDescriptor(0, 0, 0);
                stringDescriptor.CopyFrom(directoryDescriptor);
                directoryBytes = Character.GetBytes(directory);
                Character.CopyOverlapping(fieldValue, 0, 0xff, directoryBytes, 0, directory.Length);
                // The value passes through the 255-byte fieldValue into the 256-byte
                // defaultDirectory, so a directory longer than 255 bytes is cut at that point.
                Character.CopyOverlapping(Globals.Globals.defaultDirectory, 0, 0x100, fieldValue, 0, 0xff);
                if (Debugging.Debugging.Debug)
                {
                    nameDescriptor = new FortranVariableDescriptor(0, 0, 7);
                    keyword = Character.GetBytes("datadir");
                    valueDescriptor = new FortranVariableDescriptor(0, 0, 0x100);
                    Debugging.Debugging.DisplayStateText(keyword, Globals.Globals.defaultDirectory, nameDescriptor, valueDescriptor);
                }
            }

            fieldName = null;
            fieldValue = null;
        }

        /// <summary>
        /// Splits the line on EntryDelimiter and publishes the pieces and a matching descriptor
        /// through EntryStrings and _FVD_for_EntryStrings. Only a line that splits into exactly two
        /// pieces reaches ParseOptionEntry. A blank line gives one piece and a value that itself
        /// contains "=" gives three, so both are skipped and optionError is left as the caller
        /// passed it.
        /// </summary>
        public static void ParseOptionString(ref string input, ref bool optionError, ref FortranVariableDescriptor inputDescriptor)
        {
            char[] delimiters;
            string[] parts;
            int partCount;
            int upperBound;
            FortranVariableDescriptor partsDescriptor;
            FortranVariableDescriptor entryDescriptor;
            FortranVariableDescriptor entries;
            int extent;
            int count;
            FortranVariableDescriptor sizeDescriptor;
            int status;
            int size;

            delimiters = EntryDelimiter.ToCharArray();
            parts = input.Split(delimiters);
            partCount = parts.Length;
            upperBound = partCount - 1;
            partsDescriptor = new FortranVariableDescriptor(1, 0, 0);
            // Records upperBound and partCount for the pieces; "datadir=C:\data" gives two pieces,
            // so upperBound is 1 and partCount is 2.
            partsDescriptor.SetInfoDirect(0, upperBound, partCount, 1);
            entryDescriptor = new FortranVariableDescriptor(1, 0, 0);
            _FVD_for_EntryStrings = entryDescriptor;
            entryDescriptor.CopyFrom(partsDescriptor);
            EntryStrings = parts;
            entries = _FVD_for_EntryStrings;
            entries.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            entries.GetInfo(FortranVariableDescriptor.Request.Lowers, 1);
            entries.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
            entries.GetInfo(FortranVariableDescriptor.Request.Factors, 1);
            extent = entries.GetInfo(FortranVariableDescriptor.Request.Sizes, 1);
            sizeDescriptor = new FortranVariableDescriptor(1, 0, 0);
            // Clamps a negative extent to zero. For a negative value, extent >> 31 is -1 and its
            // complement is 0, so the AND gives 0. For 2, the shift gives 0, its complement is all
            // ones, and count stays 2.
            count = extent & ~(extent >> 0x1f);
            sizeDescriptor.SetInfoDirect(1, extent, count, 1);
            status = 0;
            size = Pelvitia.Fortran.Intrinsic.ArrayInquiry.Size(sizeDescriptor, false, false, ref status);
            // Two pieces means exactly one name and one value.
            if (size == 2)
            {
                ParseOptionEntry(ref optionError);
            }
        }

        /// <summary>
        /// Overload that supplies an empty descriptor for the input line and otherwise behaves like
        /// the full ParseOptionString.
        /// </summary>
        public static void ParseOptionString(ref string input, ref bool optionError)
        {
            FortranVariableDescriptor inputDescriptor = new FortranVariableDescriptor(0, 0, 0);
            ParseOptionString(ref input, ref optionError, ref inputDescriptor);
        }

        /// <summary>
        /// Reads the settings file into the globals, giving GetOptions a 128-byte error list and a
        /// descriptor of the same length.
        /// </summary>
        public static void ProcessINI()
        {
            FortranVariableDescriptor descriptor;
            bool parseError = false;
            byte[] errorList;

            errorList = new byte[0x80];
            descriptor = new FortranVariableDescriptor(0, 0, 0x80);
            GetOptions(ref parseError, errorList, descriptor);
            errorList = null;
        }

        /// <summary>
        /// Creates or overwrites the settings file and writes two lines, datadir first and then
        /// filetype, in the name=value form that ParseOptionString and ParseOptionEntry read back.
        /// Trailing blanks are trimmed from the fixed-length buffers before each write.
        /// </summary>
        public static void SetOptions()
        {
            string fileTypeText;
            byte[] trimmedFileType;
            int fileTypeLength = 0;
            byte[] fileTypeEntry;
            int fileType;
            string directoryText;
            byte[] trimmedLine;
            int lineLength = 0;
            byte[] directoryKey;
            byte[] trimmedDirectory;
            int directoryLength = 0;
            byte[] directory;
            FortranVariableDescriptor descriptor;
            FortranVariableDescriptor writerDescriptor;
            StreamWriter writer;
            string fileName;
            byte[] line;

            line = new byte[0xff];
            fileName = Character.GetString(INI_NAME, 0, 11);
            writer = File.CreateText(fileName);
            descriptor = new FortranVariableDescriptor(0, 0, 0);
            writerDescriptor = new FortranVariableDescriptor(0, 0, 0);
            writerDescriptor.CopyFrom(descriptor);
            directory = Globals.Globals.defaultDirectory;
            trimmedDirectory = new byte[0x100];
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedDirectory, ref directoryLength, directory, 0, 0x100);
            directoryKey = Character.GetBytes("datadir=");
            Character.CopyOverlapping(line, 0, 8, directoryKey, 0, 8);
            // The trimmed directory goes after the 8-byte key, with 247 bytes of room left in
            // line, so a longer directory is cut.
            Character.CopyOverlapping(line, 8, 0xff - 8, trimmedDirectory, 0, directoryLength);
            trimmedLine = new byte[0xff];
            // Trimming the whole line removes the padding after the directory; with an all-blank
            // directory the written line is just "datadir=", which reads back as an empty
            // directory.
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedLine, ref lineLength, line, 0, 0xff);
            directoryText = Character.GetString(trimmedLine, 0, lineLength);
            writer.WriteLine(directoryText);
            fileType = Globals.Globals.defaultFileType;
            // Each case copies into the full 255 bytes of line, which also clears the datadir text
            // still in the buffer from the first write.
            switch (fileType)
            {
                case 1:
                    fileTypeEntry = Character.GetBytes("filetype=lrc");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                case 2:
                    fileTypeEntry = Character.GetBytes("filetype=txt");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                case 3:
                    fileTypeEntry = Character.GetBytes("filetype=inp");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                case 4:
                    fileTypeEntry = Character.GetBytes("filetype=fsp");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                case 5:
                    fileTypeEntry = Character.GetBytes("filetype=csv");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                case 6:
                    fileTypeEntry = Character.GetBytes("filetype=all");
                    Character.CopyOverlapping(line, 0, 0xff, fileTypeEntry, 0, 12);
                    break;

                // No type is set: a blank line is written, which ParseOptionString skips.
                default:
                    Character.CopyOverlapping(line, 0, 0xff, Character.GetBytes(""), 0, 0);
                    break;
            }
            trimmedFileType = new byte[0xff];
            Pelvitia.Fortran.Intrinsic.Character.Trim(trimmedFileType, ref fileTypeLength, line, 0, 0xff);
            fileTypeText = Character.GetString(trimmedFileType, 0, fileTypeLength);
            writer.WriteLine(fileTypeText);
            // Closing flushes the writer, so both lines reach the file only once this call
            // completes.
            writer.Close();
            line = null;
        }
    }
}
