using System;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Attributes;

namespace MRMC_ALMEVIK_Input
{
    public sealed partial class MRMC_ALMEVIK_Input
    {
        /// <summary>
        /// Parses one line of a data file. Blank lines and lines starting with # are comments. A line
        /// whose first token is a number is a data line: one case, normal cases first, holding the
        /// ratings of every reader for every treatment, treatment fastest. Any other line is a
        /// string line; a first token naming a count (NumberOfTreatments, NumberOfReaders,
        /// NumberOfNormalCases, NumberOfAbnormalCases, NumberOfCategories,
        /// ReverseConfidencePolarity) sets it from the second token, other string lines are
        /// skipped. The first data line allocates InputData, every rating unset (-1), and reports
        /// an input error when a length codeword was not given.
        /// </summary>
        [Procedure(false, false, false, true)]
        public static void ParseData(
            [Argument(ArgumentAttribute.Intent.In)][Pointer] ref string input,
            [Argument(ArgumentAttribute.Intent.In)] ref int parseLine,
            [Argument(ArgumentAttribute.Intent.In)] ref int fileLine,
            [Argument(ArgumentAttribute.Intent.In)] ref int dataLine,
            [Argument(ArgumentAttribute.Intent.In)] ref FortranVariableDescriptor inputDescriptor)
        {
            string line = input.Trim();
            int lineType = line.Length == 0 || line[0] == '#' ? COMMENT_LINE : char.IsDigit(line[0]) || line[0] == '-' || line[0] == '.' ? DATA_LINE : STRING_LINE;
            fileLine = fileLine + 1;
            if (lineType == COMMENT_LINE)
            {
                return;
            }
            parseLine = fileLine - 1;
            TokenStrings = line.Split(new[] { DelimiterString[0], ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (lineType == STRING_LINE)
            {
                int value;
                if (TokenStrings.Length < 2 || !int.TryParse(TokenStrings[1], out value))
                {
                    return;
                }
                switch (TokenStrings[0].ToUpperInvariant())
                {
                    case "NUMBEROFTREATMENTS": NumberOfTreatments = value; break;
                    case "NUMBEROFREADERS": NumberOfReaders = value; break;
                    case "NUMBEROFNORMALCASES": NumberOfNormalCases = value; break;
                    case "NUMBEROFABNORMALCASES": NumberOfAbnormalCases = value; break;
                    case "NUMBEROFCATEGORIES": NumberOfCategories = value; break;
                    case "REVERSECONFIDENCEPOLARITY": ReverseConfidencePolarity = value; break;
                }
                return;
            }
            if (!almevikAllocated)
            {
                if (NumberOfTreatments <= 0 || NumberOfReaders <= 0 || NumberOfNormalCases <= 0 || NumberOfAbnormalCases <= 0)
                {
                    NumberOfTreatments = Math.Max(NumberOfTreatments, 0);
                    NumberOfReaders = Math.Max(NumberOfReaders, 0);
                    NumberOfNormalCases = Math.Max(NumberOfNormalCases, 0);
                    NumberOfAbnormalCases = Math.Max(NumberOfAbnormalCases, 0);
                    inputError = true;
                    inputFileError = 1;
                    FortranMessageBox.FortranMessageBox.DisplayErrorMessageBox(Character.GetBytes("Number of treatments, readers or cases not given before the data!"), Character.GetBytes("Input File Error"), new FortranVariableDescriptor(0, 0, 65), new FortranVariableDescriptor(0, 0, 16));
                }
                NumberOfCases = NumberOfNormalCases + NumberOfAbnormalCases;
                HighValue = LowValue + NumberOfCategories - 1;
                AllocateMIPLarrays();
                for (int i = 0; i < InputData.Length; i++)
                {
                    InputData[i] = -1d;
                }
            }
            if (dataLine <= NumberOfCases)
            {
                for (int i = 0; i < TokenStrings.Length && i < NumberOfTreatments * NumberOfReaders; i++)
                {
                    double rating;
                    if (double.TryParse(TokenStrings[i], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out rating))
                    {
                        InputData[_FVD_for_InputData.GetElementPosition(i % NumberOfTreatments + 1, i / NumberOfTreatments + 1, dataLine)] = rating;
                    }
                }
            }
            dataLine = dataLine + 1;
        }
    }
}
