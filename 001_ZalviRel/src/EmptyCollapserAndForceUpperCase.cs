/*
 * Empty_Collapser.Convert drops every category whose noise and signal-plus-noise frequencies are
 * both exactly zero. It compacts the three parallel arrays in place, marks the freed tail with -1
 * and lowers NumberOfCategories. When DebugCollapse is set, it dumps the arrays to unit 1954
 * before and after the change. The overloads without descriptors build default ones and delegate,
 * so each routine has one body. ForceUpperCase.To_UpperCase upper-cases ASCII letters in a
 * four-character field in place, from the second character up to its trimmed length.
 */
using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran.IO;

[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class Empty_Collapser {
    /// <summary>
    /// Every array is 1-based, and element k lives at k + off - 1, where off is that array's
    /// descriptor start subscript. The three arrays must stay index-aligned, because entry k of
    /// each describes the same category.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void Convert([Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] [Argument(ArgumentAttribute.Intent.InOut)] double[] FreqNoise, [Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] [Argument(ArgumentAttribute.Intent.InOut)] double[] FreqSignalNoise, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] int[] CategoryNames, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints, [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor FreqNoiseDesc, [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor FreqSignalNoiseDesc, [OriginalType(OriginalTypeAttribute.FortranType.Integer)] [Argument(ArgumentAttribute.Intent.InOut)] FortranVariableDescriptor CategoryNamesDesc) {
        int i;
        int j;
        int removed;
        int categoryName;
        double frequency;
        object unit;
        byte[] text;
        byte[] format;
        byte[] noBuffer = null;
        // Each group of state, size, statement and rec holds the I/O state of one write statement.
        // The suffix matches the statement number passed in its open call.
        int state69 = 0; long size69 = 0, statement69 = 0, rec69 = 0; byte[] work69 = null;
        int state70 = 0; long size70 = 0, statement70 = 0, rec70 = 0; byte[] work70 = null;
        int state71 = 0; long size71 = 0, statement71 = 0, rec71 = 0; byte[] work71 = null;
        int state72 = 0; long size72 = 0, statement72 = 0, rec72 = 0;
        int state73 = 0; long size73 = 0, statement73 = 0, rec73 = 0;
        int state74 = 0; long size74 = 0, statement74 = 0, rec74 = 0;
        int state135 = 0; long size135 = 0, statement135 = 0, rec135 = 0; byte[] work135 = null;
        int state136 = 0; long size136 = 0, statement136 = 0, rec136 = 0;
        int state137 = 0; long size137 = 0, statement137 = 0, rec137 = 0;
        int state138 = 0; long size138 = 0, statement138 = 0, rec138 = 0;
        int state139 = 0; long size139 = 0, statement139 = 0, rec139 = 0; byte[] work139 = null;
        int state140 = 0; long size140 = 0, statement140 = 0, rec140 = 0; byte[] work140 = null;
        int state141 = 0; long size141 = 0, statement141 = 0, rec141 = 0; byte[] work141 = null;
        // Offsets are read once; every index below adds them.
        int Freq_Noise_off = FreqNoiseDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int Freq_Signal_Noise_off = FreqSignalNoiseDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        int Cat_Name_off = CategoryNamesDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        // Before dump: a separator, a start message and an empty line. Then come three formatted
        // records holding the category names, the noise frequencies and the signal-plus-noise
        // frequencies over the current count.
        if (Debugging.Debugging.DebugCollapse) {
            unit = 1954;
            ListDirected.jwe_ilst(32, 1, 0, unit, 1, work69, 0, 69, 0, ref state69, size69, ref statement69, noBuffer, ref rec69, 0L, 0L, 0, 0L, 0);
            text = Character.GetBytes("--------------------------------------------------");
            ListDirected.jwe_ilst(96, 17, false, text, 0L, 0L, 50, ref state69, ref statement69, ref rec69);
            ListDirected.jwe_ilst(0, ref state69, ref statement69, ref rec69);
            unit = 1954;
            ListDirected.jwe_ilst(32, 1, 0, unit, 1, work70, 0, 70, 0, ref state70, size70, ref statement70, noBuffer, ref rec70, 0L, 0L, 0, 0L, 0);
            text = Character.GetBytes("Start Empty_Collapser ...");
            ListDirected.jwe_ilst(96, 17, false, text, 0L, 0L, 25, ref state70, ref statement70, ref rec70);
            ListDirected.jwe_ilst(0, ref state70, ref statement70, ref rec70);
            unit = 1954;
            // Opening with 96 and closing with no items in between writes an empty record.
            ListDirected.jwe_ilst(96, 1, 0, unit, 1, work71, 0, 71, 0, ref state71, size71, ref statement71, noBuffer, ref rec71, 0L, 0L, 0, 0L, 0);
            ListDirected.jwe_ilst(0, ref state71, ref statement71, ref rec71);
            unit = 1954;
            format = Character.GetBytes("");
            // The format is empty. Items are added with 32 and the record is closed with 224. With
            // zero categories the record holds no items.
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 72, 0, ref state72, size72, ref statement72, noBuffer, ref rec72, 0L, 0L, 0, 0L, 7);
            for (i = 1; i <= NumberOfCategories; i++) {
                categoryName = CategoryNames[i + Cat_Name_off - 1];
                FormattedSequential.jwe_isfm(32, 3, false, ref categoryName, 0L, 0L, 4, ref state72, ref statement72, ref rec72);
            }
            FormattedSequential.jwe_isfm(224, ref state72, ref statement72, ref rec72);
            unit = 1954;
            format = Character.GetBytes("");
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 73, 0, ref state73, size73, ref statement73, noBuffer, ref rec73, 0L, 0L, 0, 0L, 8);
            for (i = 1; i <= NumberOfCategories; i++) {
                frequency = FreqNoise[i + Freq_Noise_off - 1];
                FormattedSequential.jwe_isfm(32, 10, false, ref frequency, 0L, 0L, 8, ref state73, ref statement73, ref rec73);
            }
            FormattedSequential.jwe_isfm(224, ref state73, ref statement73, ref rec73);
            unit = 1954;
            format = Character.GetBytes("");
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 74, 0, ref state74, size74, ref statement74, noBuffer, ref rec74, 0L, 0L, 0, 0L, 8);
            for (i = 1; i <= NumberOfCategories; i++) {
                frequency = FreqSignalNoise[i + Freq_Signal_Noise_off - 1];
                FormattedSequential.jwe_isfm(32, 10, false, ref frequency, 0L, 0L, 8, ref state74, ref statement74, ref rec74);
            }
            FormattedSequential.jwe_isfm(224, ref state74, ref statement74, ref rec74);
        }
        removed = 0;
        // Walks from the last category to the first, so shifting the tail left never moves an
        // unexamined entry into a slot still to be checked. For example, with N 4 and categories 2
        // and 4 empty, i=4 matches but has nothing to shift. i=2 then shifts 3 to 2 and 4 to 3,
        // giving c1,c3,c4,c4 with removed 2.
        for (i = NumberOfCategories; i >= 1; i--) {
            // Both frequencies must compare equal to zero; a category with only one zero frequency
            // is kept.
            if (FreqSignalNoise[i + Freq_Signal_Noise_off - 1] == 0D && FreqNoise[i + Freq_Noise_off - 1] == 0D) {
                // The shift always runs up to the original count, so copies of the last entry
                // remain beyond the kept range; the tail fill below overwrites them. All three
                // arrays move together to keep names aligned with frequencies.
                for (j = i; j <= NumberOfCategories - 1; j++) {
                    FreqNoise[j + Freq_Noise_off - 1] = FreqNoise[j + Freq_Noise_off];
                    FreqSignalNoise[j + Freq_Signal_Noise_off - 1] = FreqSignalNoise[j + Freq_Signal_Noise_off];
                    CategoryNames[j + Cat_Name_off - 1] = CategoryNames[j + Cat_Name_off];
                }
                ++removed;
            }
        }
        // Sets slots from N - removed + 1 through N to -1. In the example above, slots 3 and 4
        // become -1, leaving c1,c3,-1,-1.
        for (i = 1 + (NumberOfCategories - removed); i <= NumberOfCategories; i++) {
            FreqNoise[i + Freq_Noise_off - 1] = -1D;
            FreqSignalNoise[i + Freq_Signal_Noise_off - 1] = -1D;
            CategoryNames[i + Cat_Name_off - 1] = -1;
        }
        // Callers now see the shortened count. Entries past it hold -1.
        NumberOfCategories = NumberOfCategories - removed;
        // After dump: a separator, then the names and both frequency lists over the new count. An
        // empty line, the end message and a closing separator follow.
        if (Debugging.Debugging.DebugCollapse) {
            unit = 1954;
            ListDirected.jwe_ilst(32, 1, 0, unit, 1, work135, 0, 135, 0, ref state135, size135, ref statement135, noBuffer, ref rec135, 0L, 0L, 0, 0L, 0);
            text = Character.GetBytes("--------------------------------------------------");
            ListDirected.jwe_ilst(96, 17, false, text, 0L, 0L, 50, ref state135, ref statement135, ref rec135);
            ListDirected.jwe_ilst(0, ref state135, ref statement135, ref rec135);
            unit = 1954;
            format = Character.GetBytes("");
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 136, 0, ref state136, size136, ref statement136, noBuffer, ref rec136, 0L, 0L, 0, 0L, 7);
            for (i = 1; i <= NumberOfCategories; i++) {
                categoryName = CategoryNames[i + Cat_Name_off - 1];
                FormattedSequential.jwe_isfm(32, 3, false, ref categoryName, 0L, 0L, 4, ref state136, ref statement136, ref rec136);
            }
            FormattedSequential.jwe_isfm(224, ref state136, ref statement136, ref rec136);
            unit = 1954;
            format = Character.GetBytes("");
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 137, 0, ref state137, size137, ref statement137, noBuffer, ref rec137, 0L, 0L, 0, 0L, 8);
            for (i = 1; i <= NumberOfCategories; i++) {
                frequency = FreqNoise[i + Freq_Noise_off - 1];
                FormattedSequential.jwe_isfm(32, 10, false, ref frequency, 0L, 0L, 8, ref state137, ref statement137, ref rec137);
            }
            FormattedSequential.jwe_isfm(224, ref state137, ref statement137, ref rec137);
            unit = 1954;
            format = Character.GetBytes("");
            FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, 138, 0, ref state138, size138, ref statement138, noBuffer, ref rec138, 0L, 0L, 0, 0L, 8);
            for (i = 1; i <= NumberOfCategories; i++) {
                frequency = FreqSignalNoise[i + Freq_Signal_Noise_off - 1];
                FormattedSequential.jwe_isfm(32, 10, false, ref frequency, 0L, 0L, 8, ref state138, ref statement138, ref rec138);
            }
            FormattedSequential.jwe_isfm(224, ref state138, ref statement138, ref rec138);
            unit = 1954;
            ListDirected.jwe_ilst(96, 1, 0, unit, 1, work139, 0, 139, 0, ref state139, size139, ref statement139, noBuffer, ref rec139, 0L, 0L, 0, 0L, 0);
            ListDirected.jwe_ilst(0, ref state139, ref statement139, ref rec139);
            unit = 1954;
            ListDirected.jwe_ilst(32, 1, 0, unit, 1, work140, 0, 140, 0, ref state140, size140, ref statement140, noBuffer, ref rec140, 0L, 0L, 0, 0L, 0);
            text = Character.GetBytes("...end Empty_Collapser");
            ListDirected.jwe_ilst(96, 17, false, text, 0L, 0L, 22, ref state140, ref statement140, ref rec140);
            ListDirected.jwe_ilst(0, ref state140, ref statement140, ref rec140);
            unit = 1954;
            ListDirected.jwe_ilst(32, 1, 0, unit, 1, work141, 0, 141, 0, ref state141, size141, ref statement141, noBuffer, ref rec141, 0L, 0L, 0, 0L, 0);
            text = Character.GetBytes("--------------------------------------------------");
            ListDirected.jwe_ilst(96, 17, false, text, 0L, 0L, 50, ref state141, ref statement141, ref rec141);
            ListDirected.jwe_ilst(0, ref state141, ref statement141, ref rec141);
        }
    }
    [Procedure(false, false, false, true)]
    public Empty_Collapser() {
    }
    /// <summary>
    /// Builds a descriptor for each array and calls the descriptor form, so offsets and collapsing
    /// are handled in one place.
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void Convert([Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] double[] FreqNoise, [Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] double[] FreqSignalNoise, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCategories, [Argument(ArgumentAttribute.Intent.InOut)] [Array(ArrayAttribute.ArrayShape.Assumedsize, 1, lower = new int[] {1}, upper = new int[] {0}, lowerKind = new int[] {1}, upperKind = new int[] {3})] int[] CategoryNames, [Argument(ArgumentAttribute.Intent.InOut)] ref int NumberOfCutpoints) {
        FortranVariableDescriptor FreqNoiseDesc = new FortranVariableDescriptor(1, 0, 0);
        FortranVariableDescriptor FreqSignalNoiseDesc = new FortranVariableDescriptor(1, 0, 0);
        FortranVariableDescriptor CategoryNamesDesc = new FortranVariableDescriptor(1, 0, 0);
        Convert(FreqNoise, FreqSignalNoise, ref NumberOfCategories, CategoryNames, ref NumberOfCutpoints, FreqNoiseDesc, FreqSignalNoiseDesc, CategoryNamesDesc);
    }
}
[Class(ClassAttribute.ClassKind.ExternalSubroutine)]
public sealed class ForceUpperCase {
    /// <summary>
    /// Len_Trim over four characters sets the upper limit, so trailing blanks are never visited.
    /// The loop starts at the second character, leaving the first unchanged. For example, "abc "
    /// trims to 3, and positions 2 and 3 change, giving "aBC ".
    /// </summary>
    [Procedure(false, false, false, false)]
    public static void To_UpperCase([Argument(ArgumentAttribute.Intent.InOut)] [OriginalType(OriginalTypeAttribute.FortranType.Character, 4)] byte[] Ext, [Argument(ArgumentAttribute.Intent.InOut)] [OriginalType(OriginalTypeAttribute.FortranType.Integer)] FortranVariableDescriptor ExtDesc) {
        byte[] upperChar;
        int ExtLength;
        int Ext_Len_Trim;
        int j;
        int Cint;
        byte[] Schar;
        int Ext_off = ExtDesc.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
        // One-character buffer used to read and write each position.
        Schar = new byte[1];
        Ext_Len_Trim = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(Ext, Ext_off, 4);
        ExtLength = Ext_Len_Trim;
        for (j = 2; j <= ExtLength; j++) {
            Character.CopyOverlapping(Schar, 0, 1, Ext, j + Ext_off - 1, 1);
            Cint = Pelvitia.Fortran.Intrinsic.Character.Ichar(Schar, 0, 1);
            // 97..122 are the ASCII codes of a..z, and subtracting 32 gives the matching capital.
            // Other characters are left unchanged.
            if (Cint >= 97 && Cint <= 122) {
                Cint -= 32;
                upperChar = Pelvitia.Fortran.Intrinsic.Character.Char(Cint);
                Character.CopyOverlapping(Schar, 0, 1, upperChar, 0, 1);
                Character.CopyOverlapping(Ext, j + Ext_off - 1, 1, Schar, 0, 1);
            }
        }
        Schar = null;
    }
    [Procedure(false, false, false, true)]
    public ForceUpperCase() {
    }
    [Procedure(false, false, false, false)]
    public static void To_UpperCase([OriginalType(OriginalTypeAttribute.FortranType.Character, 4)] [Argument(ArgumentAttribute.Intent.InOut)] byte[] Ext) {
        // Builds a descriptor for Ext and delegates to the descriptor form.
        FortranVariableDescriptor ExtDesc = new FortranVariableDescriptor(0, 0, 0);
        To_UpperCase(Ext, ExtDesc);
    }
}
