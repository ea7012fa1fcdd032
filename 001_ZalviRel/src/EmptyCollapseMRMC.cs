/*
 * Removes every category whose noise and signal-plus-noise frequencies are both zero from three
 * parallel category arrays, keeping the remaining categories at the front in their original order.
 * The Run overload that takes descriptors does the work: it reads each array's start subscript and
 * uses it to turn 1-based category numbers into array positions. The shorter overload builds
 * descriptors and forwards to it. The freed tail slots are filled with -1, NumberOfCategories and
 * NumberOfCutpoints are updated through ref, and zeroPoint reports whether one or no category
 * remains. When TempDebug is set, the private helpers write the arrays to DebugUnit before and
 * after the collapse.
 */
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;

public sealed class EmptyCollapseMRMC
{
  private const int DebugUnit = 1954;

  private const string Separator = "--------------------------------------------------";

  private const string ZeroPointFormat = "\u0001*)\0\u0001 \0\u001FTHIS IS A ZERO-POINT ROC CURVE;*)\0\u0001 \0;IT CANNOT BE FITTED BY THE UNEQUAL-VARIANCE GAUSSIAN MODEL.\u0004";

  /// <summary>
  /// FreqNoise, FreqSignalNoise and CategoryNames must each hold NumberOfCategories entries from
  /// their start subscript, because every access computes the position as category - 1 + base.
  /// </summary>
  public static void Run(double[] FreqNoise, double[] FreqSignalNoise, ref int NumberOfCutpoints, ref int NumberOfCategories, double[] Rating, ref int NumberOfCases, int[] CategoryNames, ref bool TempDebug, ref bool zeroPoint, FortranVariableDescriptor freqNoiseDescriptor, FortranVariableDescriptor freqSignalNoiseDescriptor, FortranVariableDescriptor ratingDescriptor, FortranVariableDescriptor categoryNamesDescriptor)
  {
    int noiseBase = freqNoiseDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
    int signalNoiseBase = freqSignalNoiseDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
    int categoryBase = categoryNamesDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
    // zeroPoint is cleared first, so on return it is true only when the collapse leaves one or no
    // category.
    zeroPoint = false;
    if (TempDebug)
    {
      WriteListText(3763, Separator);
      WriteListText(3764, "Start Empty Collapse ...");
      WriteListEmpty(3765);
      WriteFormattedIntegers(3766, 7, CategoryNames, categoryBase, NumberOfCategories);
      WriteFormattedReals(3767, 8, FreqNoise, noiseBase, NumberOfCategories);
      WriteFormattedReals(3768, 8, FreqSignalNoise, signalNoiseBase, NumberOfCategories);
    }

    int removed = 0;
    int originalCount = NumberOfCategories;
    // Walking from the last category down means a removal shifts only entries above the current
    // one, so the categories still to be checked keep their positions. Example with 4 categories,
    // noise 2,0,3,0 and signal 1,0,4,0: category 4 is removed with no shift, and category 2 is
    // removed by moving category 3 down. That leaves 2,3 and 1,4 at the front and removed = 2.
    for (int category = originalCount; category >= 1; category--)
    {
      if (FreqSignalNoise[-1 + (category + signalNoiseBase)] == 0.0 && FreqNoise[-1 + (category + noiseBase)] == 0.0)
      {
        // The shift runs up to the original count, not the shrinking one, so copies of moved
        // entries remain past the survivors; the fill loop below overwrites them.
        int last = NumberOfCategories - 1;
        for (int k = category; k <= last; k++)
        {
          FreqNoise[-1 + (k + noiseBase)] = FreqNoise[k + noiseBase];
          FreqSignalNoise[-1 + (k + signalNoiseBase)] = FreqSignalNoise[k + signalNoiseBase];
          CategoryNames[-1 + (k + categoryBase)] = CategoryNames[k + categoryBase];
        }
        removed++;
      }
    }

    // Slots from count - removed + 1 up to the original count are marked -1, which is slots 3 and
    // 4 in the example above. When nothing was removed, firstFreed exceeds lastFreed and the loop
    // does nothing.
    int firstFreed = 1 + (NumberOfCategories - removed);
    int lastFreed = NumberOfCategories;
    for (int k = firstFreed; k <= lastFreed; k++)
    {
      FreqNoise[-1 + (k + noiseBase)] = -1.0;
      FreqSignalNoise[-1 + (k + signalNoiseBase)] = -1.0;
      CategoryNames[-1 + (k + categoryBase)] = -1;
    }
    NumberOfCategories = NumberOfCategories - removed;

    if (TempDebug)
    {
      WriteListText(3826, Separator);
      WriteFormattedIntegers(3827, 7, CategoryNames, categoryBase, NumberOfCategories);
      WriteFormattedReals(3828, 8, FreqNoise, noiseBase, NumberOfCategories);
      WriteFormattedReals(3829, 8, FreqSignalNoise, signalNoiseBase, NumberOfCategories);
      WriteListText(3830, Separator);
    }
    // One cutpoint lies between each adjacent pair of remaining categories, so zero categories
    // give -1 here.
    NumberOfCutpoints = NumberOfCategories - 1;
    if (TempDebug)
    {
      WriteFormattedIntegers(3840, 7, CategoryNames, categoryBase, NumberOfCategories);
      WriteFormattedReals(3841, 8, FreqNoise, noiseBase, NumberOfCategories);
      WriteFormattedReals(3842, 8, FreqSignalNoise, signalNoiseBase, NumberOfCategories);
      WriteListEmpty(3843);
      WriteListText(3844, "...end Empty Collapse");
      WriteListText(3845, Separator);
    }
    // One or no category left raises the flag and clears the shared Globals runANOVA switch. This
    // includes an empty input, where both loops above do nothing.
    if (NumberOfCategories <= 1)
    {
      if (TempDebug)
        WriteFormattedEmpty(3854, ZeroPointFormat, 106);
      zeroPoint = true;
      Globals.Globals.runANOVA = false;
    }
  }

  /// <summary>
  /// Builds a default descriptor for each array and forwards to the full overload, for callers that
  /// pass plain arrays.
  /// </summary>
  public static void Run(double[] FreqNoise, double[] FreqSignalNoise, ref int NumberOfCutpoints, ref int NumberOfCategories, double[] Rating, ref int NumberOfCases, int[] CategoryNames, ref bool TempDebug, ref bool zeroPoint)
  {
    FortranVariableDescriptor freqNoiseDescriptor = new FortranVariableDescriptor(1, 0, 0);
    FortranVariableDescriptor freqSignalNoiseDescriptor = new FortranVariableDescriptor(1, 0, 0);
    FortranVariableDescriptor ratingDescriptor = new FortranVariableDescriptor(1, 0, 0);
    FortranVariableDescriptor categoryNamesDescriptor = new FortranVariableDescriptor(1, 0, 0);
    Run(FreqNoise, FreqSignalNoise, ref NumberOfCutpoints, ref NumberOfCategories, Rating, ref NumberOfCases, CategoryNames, ref TempDebug, ref zeroPoint, freqNoiseDescriptor, freqSignalNoiseDescriptor, ratingDescriptor, categoryNamesDescriptor);
  }

  /// <summary>
  /// Writes one list-directed record with a single text item to DebugUnit. The first call opens the
  /// statement, the second transfers the bytes of text with its length, and the third ends it. All
  /// three share status, state and position by reference, so they must run in this order.
  /// </summary>
  private static void WriteListText(int line, string text)
  {
    object unit = DebugUnit;
    int status = default;
    long mode = default, state = default, position = default;
    byte[] format = default;
    byte[] errorTarget = default;
    byte[] bytes = Pelvitia.Fortran.Character.GetBytes(text);
    Pelvitia.Fortran.IO.ListDirected.jwe_ilst(32, 1, 0, unit, 1, format, 0, line, 0, ref status, mode, ref state, errorTarget, ref position, 0L, 0L, 0, 0L, 0);
    Pelvitia.Fortran.IO.ListDirected.jwe_ilst(96, 17, false, bytes, 0L, 0L, text.Length, ref status, ref state, ref position);
    Pelvitia.Fortran.IO.ListDirected.jwe_ilst(0, ref status, ref state, ref position);
  }

  /// <summary>
  /// Uses the same open-and-end sequence as WriteListText, but with no item in between, so an empty
  /// record is written.
  /// </summary>
  private static void WriteListEmpty(int line)
  {
    object unit = DebugUnit;
    int status = default;
    long mode = default, state = default, position = default;
    byte[] format = default;
    byte[] errorTarget = default;
    Pelvitia.Fortran.IO.ListDirected.jwe_ilst(96, 1, 0, unit, 1, format, 0, line, 0, ref status, mode, ref state, errorTarget, ref position, 0L, 0L, 0, 0L, 0);
    Pelvitia.Fortran.IO.ListDirected.jwe_ilst(0, ref status, ref state, ref position);
  }

  /// <summary>
  /// Writes count integers in one formatted record. Element i is read at position i - 1 +
  /// lowerBound, the same indexing Run uses, and each value is transferred in turn before the
  /// closing call.
  /// </summary>
  private static void WriteFormattedIntegers(int line, int formatLength, int[] values, int lowerBound, int count)
  {
    object unit = DebugUnit;
    int status = default;
    long mode = default, state = default, position = default;
    byte[] errorTarget = default;
    byte[] format = Pelvitia.Fortran.Character.GetBytes("");
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, line, 0, ref status, mode, ref state, errorTarget, ref position, 0L, 0L, 0, 0L, formatLength);
    for (int i = 1; i <= count; i++)
    {
      int value = values[-1 + (i + lowerBound)];
      Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(32, 3, false, ref value, 0L, 0L, 4, ref status, ref state, ref position);
    }
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(224, ref status, ref state, ref position);
  }

  /// <summary>
  /// Works like WriteFormattedIntegers but for doubles; with count zero, only the open and close
  /// calls run.
  /// </summary>
  private static void WriteFormattedReals(int line, int formatLength, double[] values, int lowerBound, int count)
  {
    object unit = DebugUnit;
    int status = default;
    long mode = default, state = default, position = default;
    byte[] errorTarget = default;
    byte[] format = Pelvitia.Fortran.Character.GetBytes("");
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(32, 1, 0, unit, 0, format, 0, line, 0, ref status, mode, ref state, errorTarget, ref position, 0L, 0L, 0, 0L, formatLength);
    for (int i = 1; i <= count; i++)
    {
      double value = values[-1 + (i + lowerBound)];
      Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(32, 10, false, ref value, 0L, 0L, 8, ref status, ref state, ref position);
    }
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(224, ref status, ref state, ref position);
  }

  /// <summary>
  /// Opens a formatted statement whose format bytes come from formatText with the given length,
  /// transfers no items and closes it. The output is therefore only what the format itself
  /// produces.
  /// </summary>
  private static void WriteFormattedEmpty(int line, string formatText, int formatLength)
  {
    object unit = DebugUnit;
    int status = default;
    long mode = default, state = default, position = default;
    byte[] errorTarget = default;
    byte[] format = Pelvitia.Fortran.Character.GetBytes(formatText);
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(96, 1, 0, unit, 0, format, 0, line, 0, ref status, mode, ref state, errorTarget, ref position, 0L, 0L, 0, 0L, formatLength);
    Pelvitia.Fortran.IO.FormattedSequential.jwe_isfm(0, ref status, ref state, ref position);
  }
}
