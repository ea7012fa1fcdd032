/*
 * Reads the process's command-line arguments, splits each one into a name and a value at "=", and
 * writes the settings it recognises into the shared ParamsMRMC.ParamsMRMC.ParamRecMRMC record.
 * ProcessCommandLine is the entry point. GetCommandLine stores the raw arguments in the static
 * CL_Array. ParseCommandLineParams then resets the record, walks CL_Array from index 1, and hands
 * each name/value pair to ParseParamEntry through the static EntryStrings field. After a clean
 * parse, VerifyCommandLineParams checks that the named file exists in the current directory. Once
 * parsing runs, the caller gets clParamStatus as 1 for a clean parse with an existing file, and -1
 * otherwise.
 */
using System;
using System.Globalization;
using Pelvitia.Fortran.Attributes;
using Pelvitia.Fortran;
using Pelvitia.Fortran.IO;
using Pelvitia.Fortran.Intrinsic;
namespace CL_Parser_NET
{
    /// <summary>
    /// All state here is static, so each field holds whatever the latest call left in it.
    /// EntryStrings is the only path from ParseCommandLineParams to ParseParamEntry.
    /// ParseParamEntry reads its elements 0 and 1, so it must not run before EntryStrings holds at
    /// least two elements.
    /// </summary>
    public sealed class CL_Parser_NET
    {
        [OriginalType(OriginalTypeAttribute.FortranType.Character,256)]
        	public static byte[]    CommandLineString;
        /*	---------------------------------	*/
        [PointerAttribute	]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1)]
        public static string[] CL_Array	;
        /*	--------------------------------------------	*/
        [PointerAttribute	]
        public static string CL_String	;
        /*	-----------------------------------------	*/
        [PointerAttribute	]
        internal static string EntryDelimiter	;
        /*	---------------------------------------------	*/
        [PointerAttribute	]
        [Array(ArrayAttribute.ArrayShape.Explicitshape, 1)]
        internal static string[] EntryStrings	;
        /*	-------------------------------------------	*/
        public const  int MaxFieldNameLength	=	10;
        /*	--------------------------------	*/
        public const  bool CLP_Debug	=	false;
        /*	-----------------------------	*/
    [OriginalType(OriginalTypeAttribute.FortranType.Other)]
    public static FortranVariableDescriptor _FVD_for_CL_Array;
    [OriginalType(OriginalTypeAttribute.FortranType.Other)]
    public static FortranVariableDescriptor _FVD_for_CL_String;
    [OriginalType(OriginalTypeAttribute.FortranType.Other)]
    internal static FortranVariableDescriptor _FVD_for_EntryDelimiter;
    /// <summary>
    /// ParseCommandLineParams rebuilds this descriptor for every argument, so its bounds follow the
    /// length of the current EntryStrings.
    /// </summary>
    [OriginalType(OriginalTypeAttribute.FortranType.Other)]
    internal static FortranVariableDescriptor _FVD_for_EntryStrings;
        
        [Procedure(false,false,false,true)]
        static CL_Parser_NET()
        {
            CommandLineString = new byte[256];
            // The static constructor runs once before the class is first used, so EntryDelimiter
            // is already "=" when ParseCommandLineParams splits the arguments.
            _set_DATA();

            return;
        }
        private static void _set_DATA()
        {
            // Split treats each character of this string as a separator. With "=", an argument
            // such as "type=area" becomes the two parts "type" and "area".
            EntryDelimiter	=	 "=";
            return;
        }
        
        
        /// <summary>
        /// Runs GetCommandLine and then, only when it reports arguments, ParseCommandLineParams.
        /// When no arguments are reported, clParamStatus is not written, so the value the caller
        /// passed in is the result.
        /// </summary>
        [Procedure(false,false,false,true)]
        public static void ProcessCommandLine(
  	ref   int clParamStatus
		)
{bool haveCLParams = false;
	GetCommandLine(ref haveCLParams);
	if (haveCLParams == true) 
	{
		ParseCommandLineParams(ref  clParamStatus);
	}
	return;
} /* ProcessCommandLine */
	
	
        /// <summary>
        /// Fills CL_String with the full command text and CL_Array with the split arguments, where
        /// element 0 is the program itself. haveCLParams is true whenever CL_Array has any element.
        /// A run with no user arguments therefore still reports true (Length 1), and
        /// ParseCommandLineParams then loops zero times.
        /// </summary>
        [Procedure(false,false,false,true)]
        public static void GetCommandLine(
  	ref   bool haveCLParams
		)
{int loopParamCount;
haveCLParams = false;

	CL_String = System.Environment.CommandLine;
	_FVD_for_CL_String = new FortranVariableDescriptor(0, 0, 0);
	CL_Array = System.Environment.GetCommandLineArgs();
	_FVD_for_CL_Array = new FortranVariableDescriptor(1, 0, 0);
	// For three arguments this records 0, 2, 3 and 1, all taken from CL_Array.Length, so the
	// descriptor matches the array just read.
	_FVD_for_CL_Array.SetInfoDirect(0, CL_Array.Length - 1, CL_Array.Length, 1);
	loopParamCount = CL_Array.Length;
	if (loopParamCount > 0) 
	{
		haveCLParams = true;
	}
	return;
} /* GetCommandLine */
	
        /// <summary>
        /// Matches EntryStrings[0] against a fixed list of names and stores the converted
        /// EntryStrings[1] in the matching field of ParamRecMRMC. parseError is cleared on entry.
        /// It is set only by an unlisted value for a known name or by a number that fails to parse.
        /// A name that matches nothing is ignored without an error, because the last branch has no
        /// else.
        /// </summary>
        [Procedure(false,false,false,true)]
        public static void ParseParamEntry(
  	ref   bool parseError
		)
{byte[] entryName = new byte[MaxFieldNameLength];
byte[] entryValue = new byte[MaxFieldNameLength];
	parseError = false;

	// Only the first MaxFieldNameLength bytes of the name and the value take part in the
	// comparisons below, since both buffers hold 10 bytes and each Compare reads 10 bytes from
	// them.
	Character.CopyOverlapping(entryName, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[0]), 0, EntryStrings[0].Length);
	Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
	
	// Names are tested in this order and the first match wins. Each test compares the 10-byte name
	// buffer with a literal of that literal's own length, such as 4 for "file".
	if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("file"), 0, 4) == 0) 
	{
		Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
		// The file value is copied from the full EntryStrings[1], not from the 10-byte entryValue,
		// so names longer than 10 characters reach fileName. The destination field is 64 bytes.
		Character.CopyOverlapping(ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName, 0, 64, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
		if (Debugging.Debugging.Debug)
		{
			// The two descriptors carry the label length, 8 for "fileName", and the shown value's
			// length, 64. Later branches follow the same pattern, for example 25 for
			// "ParamRecMRMC%analysisType", counted as 12 + 1 + 12.
			Debugging.Debugging.DisplayStateText(Character.GetBytes("fileName"), ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName, new FortranVariableDescriptor (0,0,8), new FortranVariableDescriptor (0,0,64));
		}
	}
	else 
	{
		if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("type"), 0, 4) == 0) 
		{
			Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
			
			// Value literals are padded with blanks to MaxFieldNameLength so that both sides of
			// each compare span 10 bytes. For example, "type=sens" matches "sens      " and sets
			// analysisType to 1, while an unlisted value such as "type=roc" sets parseError.
			if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("area      "), 0, MaxFieldNameLength) == 0) 
			{
				ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 0;
			}
			else 
			{
				if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("sens      "), 0, MaxFieldNameLength) == 0) 
				{
					ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 1;
				}
				else 
				{
					if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("spec      "), 0, MaxFieldNameLength) == 0) 
					{
						ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 2;
					}
					else 
					{
						if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("pa_fp     "), 0, MaxFieldNameLength) == 0) 
						{
							ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 3;
						}
						else 
						{
							if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("pa_tp     "), 0, MaxFieldNameLength) == 0) 
							{
								ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 4;
							}
							else 
							{
								if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("thresh    "), 0, MaxFieldNameLength) == 0) 
								{
									ParamsMRMC.ParamsMRMC.ParamRecMRMC.analysisType = 5;
								}
								else 
								{
									parseError = true;
								}
							}
						}
					}
				}
			}
			// The debug line shows the value text, not the number stored in analysisType.
			if (Debugging.Debugging.Debug)
			Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%analysisType"), entryValue, new FortranVariableDescriptor (0,0,25), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
		}
		else 
		{
			if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("method"), 0, 6) == 0) 
			{
				Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
			
				// The codes do not follow the order of the tests: proproc is 1, cbm 2, rscore 3,
				// bigamma 4 and trap 0. Adding a method therefore means choosing its number
				// explicitly, not by position.
				if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("proproc   "), 0, MaxFieldNameLength) == 0) 
				{
					ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = 1;
				}
				else 
				{
					if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("cbm       "), 0, MaxFieldNameLength) == 0) 
					{
						ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = 2;
					}
					else 
					{
						if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("bigamma   "), 0, MaxFieldNameLength) == 0) 
						{
							ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = 4;
						}
						else 
						{
							if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("rscore    "), 0, MaxFieldNameLength) == 0) 
							{
								ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = 3;
							}
							else 
							{
								if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("trap      "), 0, MaxFieldNameLength) == 0) 
								{
									ParamsMRMC.ParamsMRMC.ParamRecMRMC.methodology = 0;
								}
								else 
								{
									parseError = true;
								}
							}
						}
					}
				}
				if (Debugging.Debugging.Debug)
				Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%methodology"), entryValue, new FortranVariableDescriptor (0,0,24), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
			}
			else 
			{
				// This "spec" is a setting name and is separate from the "spec" value accepted by
				// "type". The two are told apart by which buffer is compared, entryName here and
				// entryValue there.
				if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("spec"), 0, 4) == 0) 
				{
					Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
					// This parses the full value text, not the 10-byte copy, so long numbers keep
					// all their digits. The decimal mark is a point in any culture. A malformed
					// number sets parseError and leaves the setting as it was. The same holds for
					// the other numeric settings below.
					if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double specificityValue))
						ParamsMRMC.ParamsMRMC.ParamRecMRMC.specificity = specificityValue;
					else
						parseError = true;
					// The debug line prints entryValue, so it shows at most 10 bytes of the
					// number's text even when more digits were parsed.
					if (Debugging.Debugging.Debug)
					Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%specificity"), entryValue, new FortranVariableDescriptor (0,0,24), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
				}
				else 
				{
					if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("sens"), 0, 4) == 0) 
					{
						Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
						if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double sensitivityValue))
							ParamsMRMC.ParamsMRMC.ParamRecMRMC.sensitivity = sensitivityValue;
						else
							parseError = true;
						if (Debugging.Debugging.Debug)
						Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%sensitivity"), entryValue, new FortranVariableDescriptor (0,0,24), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
					}
					else 
					{
						if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("when1p"), 0, 6) == 0) 
						{
							Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
			
							// when1p accepts three words, mapped to 0, 1 and 2 in the order
							// tested. Any other word sets parseError.
							if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("never     "), 0, MaxFieldNameLength) == 0) 
							{
								ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter = 0;
							}
							else 
							{
								if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("always    "), 0, MaxFieldNameLength) == 0) 
								{
									ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter = 1;
								}
								else 
								{
									if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("needed    "), 0, MaxFieldNameLength) == 0) 
									{
										ParamsMRMC.ParamsMRMC.ParamRecMRMC.whenOneParameter = 2;
									}
									else 
									{
										parseError = true;
									}
								}
							}
							if (Debugging.Debugging.Debug)
							Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%whenOneParameter"), entryValue, new FortranVariableDescriptor (0,0,29), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
						}
						else 
						{
							if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("ccthresh"), 0, 8) == 0) 
							{
								Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
								if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double chanceCrossingThresholdValue))
									ParamsMRMC.ParamsMRMC.ParamRecMRMC.chanceCrossingThreshold = chanceCrossingThresholdValue;
								else
									parseError = true;
								if (Debugging.Debugging.Debug)
								Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%chanceCrossingThreshold"), entryValue, new FortranVariableDescriptor (0,0,36), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
							}
							else 
							{
								// Names may begin with a digit. For example, "1pdelta=0.05" stores
								// 0.05 in desiredDeltaRatio.
								if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("1pdelta"), 0, 7) == 0) 
								{
									Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
									if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double desiredDeltaRatioValue))
										ParamsMRMC.ParamsMRMC.ParamRecMRMC.desiredDeltaRatio = desiredDeltaRatioValue;
									else
										parseError = true;
									if (Debugging.Debugging.Debug)
									Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%desiredDeltaRatio"), entryValue, new FortranVariableDescriptor (0,0,30), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
								}
								else 
								{
									if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("patype"), 0, 6) == 0) 
									{
										Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
										// This is read as an integer. A decimal value such as
										// "1.5" is a parse error.
										if (int.TryParse(EntryStrings[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out int partialAreaTypeValue))
											ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaType = partialAreaTypeValue;
										else
											parseError = true;
										if (Debugging.Debugging.Debug)
										Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%partialAreaType"), entryValue, new FortranVariableDescriptor (0,0,28), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
									}
									else 
									{
										if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("palowb"), 0, 6) == 0) 
										{
											Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
											// For example, "palowb=0.1" stores 0.1. "palowb=0,1"
											// fails under the invariant culture, because
											// NumberStyles.Float does not allow a comma, and so it
											// sets parseError.
											if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double partialAreaLowerBoundaryValue))
												ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaLowerBoundary = partialAreaLowerBoundaryValue;
											else
												parseError = true;
											if (Debugging.Debugging.Debug)
											Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%partialAreaLowerBoundary"), entryValue, new FortranVariableDescriptor (0,0,37), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
										}
										else 
										{
											if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("pahighb"), 0, 7) == 0) 
											{
												Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
												if (double.TryParse(EntryStrings[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double partialAreaUpperBoundaryValue))
													ParamsMRMC.ParamsMRMC.ParamRecMRMC.partialAreaUpperBoundary = partialAreaUpperBoundaryValue;
												else
													parseError = true;
												if (Debugging.Debugging.Debug)
												Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%partialAreaUpperBoundary"), entryValue, new FortranVariableDescriptor (0,0,37), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
											}
											else 
											{
												if (Character.Compare(entryName, 0, MaxFieldNameLength, Character.GetBytes("pseudo"), 0, 6) == 0) 
												{
													Character.CopyOverlapping(entryValue, 0, MaxFieldNameLength, Character.GetBytes(EntryStrings[1]), 0, EntryStrings[1].Length);
													// raw maps to 0 and norm to 1. Any other value sets
													// parseError.
													if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("raw       "), 0, MaxFieldNameLength) == 0) 
													{
														ParamsMRMC.ParamsMRMC.ParamRecMRMC.pseudoMethod = 0;
													}
													else 
													{
														if (Character.Compare(entryValue, 0, MaxFieldNameLength, Character.GetBytes("norm      "), 0, MaxFieldNameLength) == 0) 
														{
															ParamsMRMC.ParamsMRMC.ParamRecMRMC.pseudoMethod = 1;
														}
														else 
														{
															parseError = true;
														}
													}
													if (Debugging.Debugging.Debug)
													Debugging.Debugging.DisplayStateText(Character.GetBytes("ParamRecMRMC%pseudoMethod"), entryValue, new FortranVariableDescriptor (0,0,25), new FortranVariableDescriptor (0,0,MaxFieldNameLength));
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
	}
	return;
} /* ParseParamEntry */
	
	
        /// <summary>
        /// Sets clParamStatus to -1 first and raises it to 1 only when fileName differs from
        /// DEFAULT_CHAR_80 and a file of that name exists under the current directory. If fileName
        /// still equals that default, the file check is skipped and the status stays -1.
        /// </summary>
        [Procedure(false,false,false,true)]
        public static void VerifyCommandLineParams
(
  	ref   int clParamStatus
		)
{byte[] origFlagFileName = new byte[255];
byte[] checkFlagFileName = new byte[255];
int fileStatus;
byte[] fullFlagFileName = new byte[255];
int FullFileLength;
	clParamStatus = -1;
	fileStatus	=	0;
	if (Character.Compare(ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName, 0, 64, Constants.Constants.DEFAULT_CHAR_80, 0, 80) != 0)
	{
		string currentDirectory;
currentDirectory	=	 System.IO.Directory.GetCurrentDirectory();
FullFileLength	=	currentDirectory.Length;
Character.CopyOverlapping(fullFlagFileName, 0, 255, Character.GetBytes(currentDirectory), 0, FullFileLength);
string fileName;
// TrimEnd drops trailing whitespace from the 64-byte field, so a name followed by blank padding is
// reduced to the bare name before it is joined to the directory.
fileName	=	 Character.GetString(ParamsMRMC.ParamsMRMC.ParamRecMRMC.fileName, 0, 64).TrimEnd();
		Character.CopyOverlapping(origFlagFileName, 0, 255, Character.GetBytes(fileName), 0, fileName.Length);
		// The path is built from the current working directory, not from the folder of the
		// executable.
		FullFileLength =	(currentDirectory+"\\"+fileName).Length;
		Character.CopyOverlapping(checkFlagFileName, 0, 255, Character.GetBytes(currentDirectory+"\\"+fileName), 0, FullFileLength);
		// For example, with current directory C:\work and "file=data.txt", the test is on
		// C:\work\data.txt. File.Exists also returns false for a directory or for a path it cannot
		// check, and each of these leaves clParamStatus at -1.
		if (System.IO.File.Exists(currentDirectory+"\\"+fileName))
		{
			fileStatus	=	1;
		}
		
	}
	
	if (fileStatus == 1) 
	{
		clParamStatus = 1;
	}
	return;
} /* VerifyCommandLineParams */
	
	
        /// <summary>
        /// Resets ParamRecMRMC with InitParamRecMRMC before reading any argument, so every setting
        /// this parse does not name keeps whatever InitParamRecMRMC gives it. The walk then stops
        /// at the first entry for which ParseParamEntry reports an error.
        /// </summary>
        [Procedure(false,false,false,true)]
        public static void ParseCommandLineParams(
  	ref   int clParamStatus
		)
{bool haveParamParseError;
int loopParamCount;
int eachIndex;
	haveParamParseError	= 	false;
	loopParamCount	=	CL_Array.Length;
	ParamsMRMC.ParamsMRMC.InitParamRecMRMC();
	// Starts at 1 because element 0 of CL_Array is the program, and ends at Length - 1, the last
	// argument. For example, "prog file=a.txt type=area" gives Length 3 and visits indices 1 and
	// 2.
	for (eachIndex = 1; eachIndex <= loopParamCount - 1; eachIndex++)
	{
		EntryStrings	=	CL_Array[eachIndex].Split(EntryDelimiter.ToCharArray());
		_FVD_for_EntryStrings = new FortranVariableDescriptor(1, 0, 0);
		_FVD_for_EntryStrings.SetInfoDirect(0, EntryStrings.Length - 1, EntryStrings.Length, 1);
		// An argument without "=" or with more than one splits into a count other than 2 and is
		// skipped without an error: "verbose" gives 1 part and "a=b=c" gives 3. "file=" gives 2
		// parts, the second empty, and is parsed.
		if (EntryStrings.Length == 2) 
		{
			ParseParamEntry(ref haveParamParseError);
		}
		// ParseParamEntry clears haveParamParseError on each call, so this test sees only the
		// latest entry's result. The loop ends on the first failure, and later arguments are not
		// read.
		if (haveParamParseError) 
		{
			break;
		}
	}
	// A parse error sets -1 without any file check. Otherwise VerifyCommandLineParams writes the
	// status, so clParamStatus always leaves here as -1 or 1.
	if (haveParamParseError) 
	{
		clParamStatus = -1;
	}
	else 
	{
		VerifyCommandLineParams(ref  clParamStatus);
	}
	return;
} /* ParseCommandLineParams */
	
}
 }
