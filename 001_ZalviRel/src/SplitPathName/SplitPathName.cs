/*
 * Splits a blank-padded byte path into directory, file, base and extension parts. SplitPath1 scans
 * back from the last non-blank byte to the last colon, slash or backslash. It copies everything up
 * to that separator into the path and the rest into the file. SplitFile does the same on a file
 * name, splitting at the last period. SplitPath2 chains the two through a local 128-byte buffer,
 * so a full path goes through SplitPath1 first and then through SplitFile, and each routine has an
 * overload without descriptors that builds zeroed ones and calls the full version.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;
using Pelvitia.Fortran;
using Pelvitia.Fortran.Intrinsic;
using System.Reflection;
using Pelvitia.Fortran.Attributes;
using CharFunc;
namespace SplitPathName
{
/// <summary>
/// Lists the three module subroutines as the procedures of the single generic interface named
/// SplitPath.
/// </summary>
[Interface(0, "SplitPath", 0U, new InterfaceAttribute.ProcedureKind[] { InterfaceAttribute.ProcedureKind.ModuleSubroutine, InterfaceAttribute.ProcedureKind.ModuleSubroutine, InterfaceAttribute.ProcedureKind.ModuleSubroutine }, new string[] { "SplitPathName.SplitPathName::SplitPath1", "SplitPathName.SplitPathName::SplitPath2", "SplitPathName.SplitPathName::SplitFile" })]
[Use("CharFunc", 1, false, new byte[] { }, new string[] { }, new string[] { })]
[Class(ClassAttribute.ClassKind.Module, ClassAttribute.Accessibility.Public, false, new byte[] { 47, 47, 47, 47, 47, 47, 47, 47, 47 }, new string[] { "IsPeriod", "IsForwardSlash", "IsBackSlash", "IsDigit", "IsColon", "IsNull", "IsMinus", "IsSpace", "IsDoubleQuote" }, BaseClassName = "Object")]
public sealed class SplitPathName
{
	[Procedure(false, false, false, true)]
	static SplitPathName()
	{
	}

	#region split_path1
	[Procedure(false, false, false, true)]
	public static void SplitPath1(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] FullString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] PathString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 128), Argument(ArgumentAttribute.Intent.In)] byte[] FileString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor FullStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor PathStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor FileStringDescriptor)
	{
		// Each base is the array index where character 1 of that string sits, so character k of a
		// string is read at index k-1+base.
		int fullBase = FullStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int pathBase = PathStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int fileBase = FileStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int i;
		int j;
		byte[] chr_one;
		// One-byte scratch buffer holding the character currently passed to the CharFunc
		// predicates.
		chr_one = (new byte[1-1+1]);
		// j = len_trim(FullString); find the last non-blank character from FullString
		j = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(FullString, fullBase, 255);

		// The scan starts at the last non-blank position; i is 1-based and ends either on the last
		// separator or at 0 when the string has none.
		i = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(FullString, fullBase, 255);
		while (true)
		{
			if (i <= 0)
			{
				break;
			}
			// Copies character i of FullString into the scratch byte.
			Pelvitia.Fortran.Character.CopyOverlapping(chr_one, 0, 1, FullString, -1+(i+fullBase), 1);
			FortranVariableDescriptor backSlashDesc;
			FortranVariableDescriptor forwardSlashDesc;
			FortranVariableDescriptor colonDesc;
			// Fresh one-character descriptors starting at index 0 describe chr_one for each
			// predicate call.
			backSlashDesc = new FortranVariableDescriptor(0, (-1+1), (1-1+1));
			forwardSlashDesc = new FortranVariableDescriptor(0, (-1+1), (1-1+1));
			colonDesc = new FortranVariableDescriptor(0, (-1+1), (1-1+1));
			// A colon also counts as a separator, so for C:name (j = 6, colon at 2) the path is C:
			// and the file is name.
			if (CharFunc.CharFunc.IsColon(chr_one, colonDesc) | CharFunc.CharFunc.IsForwardSlash(chr_one, forwardSlashDesc) | CharFunc.CharFunc.IsBackSlash(chr_one, backSlashDesc))
			{
				break;
			}
			i = i-1;
		}
		int pathLength;
		pathLength = i;
		// pathLength & ((pathLength >> 31) ^ -1) is max(pathLength, 0): the arithmetic shift gives
		// -1 for a negative value and 0 otherwise, and its complement masks a negative count to
		// zero. The separator stays in the path; for C:\dir\a.txt the last backslash is at 7, so
		// the path is C:\dir\.
		Pelvitia.Fortran.Character.CopyOverlapping(PathString, pathBase, 255, FullString, fullBase, pathLength&((pathLength>>(32-1))^-1));
		int fileLength;
		int fileCount;
		// j - i counts the bytes after the separator: 12 - 7 = 5 gives a.txt. With no separator i
		// is 0 and the whole trimmed string becomes the file; an all-blank input gives j = i = 0
		// and copies nothing to either output.
		fileCount = 1+(j-(i+1));
		fileLength = fileCount&((fileCount>>(32-1))^-1);
		// Source offset i+fullBase is character i+1, the byte just after the separator.
		Pelvitia.Fortran.Character.CopyOverlapping(FileString, fileBase, 128, FullString, i+fullBase, fileLength);
		return;
	}
	/// <remarks>
	/// See the subprogram with the same name in <c>SplitPathName</c>.
	/// </remarks>
	[Procedure(false, false, false, true)]
	public static void SplitPath1(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] FullString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] PathString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 128), Argument(ArgumentAttribute.Intent.In)] byte[] FileString)
	{
		FortranVariableDescriptor FullStringDescriptor;
		FortranVariableDescriptor PathStringDescriptor;
		FortranVariableDescriptor FileStringDescriptor;
		// Zeroed descriptors are handed to the full overload, which reads each string's base index
		// from them.
		FullStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		PathStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		FileStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		SplitPathName.SplitPath1(FullString, PathString, FileString, FullStringDescriptor, PathStringDescriptor, FileStringDescriptor);
		return;
	}
	#endregion

	#region split_path2
	[Procedure(false, false, false, true)]
	public static void SplitPath2(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] FullString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] PathString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 124), Argument(ArgumentAttribute.Intent.In)] byte[] BaseString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 4), Argument(ArgumentAttribute.Intent.In)] byte[] ExtString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor FullStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor PathStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor BaseStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor ExtStringDescriptor)
	{
		int fullBase = FullStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int pathBase = PathStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int baseBase = BaseStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int extBase = ExtStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		byte[] file;
		// Intermediate buffer whose 128 bytes match the FileString length that SplitPath1 writes
		// and SplitFile reads; the 124 base bytes plus the 4 extension bytes also total 128.
		file = (new byte[128]);
		FortranVariableDescriptor fullDesc;
		FortranVariableDescriptor pathDesc;
		FortranVariableDescriptor fileOutDesc;
		FortranVariableDescriptor fileInDesc;
		FortranVariableDescriptor baseDesc;
		// The caller's bases pass through with each string's fixed length, while the local buffer
		// is described as starting at index 0.
		fullDesc = new FortranVariableDescriptor(0, fullBase, 255);
		pathDesc = new FortranVariableDescriptor(0, pathBase, 255);
		fileOutDesc = new FortranVariableDescriptor(0, -1+1, 128);
		SplitPathName.SplitPath1(FullString, PathString, file, fullDesc, pathDesc, fileOutDesc);
		fileInDesc = new FortranVariableDescriptor(0, -1+1, 128);
		baseDesc = new FortranVariableDescriptor(0, baseBase, 124);
		FortranVariableDescriptor extDesc;
		extDesc = new FortranVariableDescriptor(0, extBase, 4);
		// Has to run after SplitPath1 has filled file, because it splits that buffer at its last
		// period.
		SplitPathName.SplitFile(file, BaseString, ExtString, fileInDesc, baseDesc, extDesc);
		return;
	}
	/// <remarks>
	/// See the subprogram with the same name in <c>SplitPathName</c>.
	/// </remarks>
	[Procedure(false, false, false, true)]
	public static void SplitPath2(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] FullString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 255), Argument(ArgumentAttribute.Intent.In)] byte[] PathString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 124), Argument(ArgumentAttribute.Intent.In)] byte[] BaseString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 4), Argument(ArgumentAttribute.Intent.In)] byte[] ExtString)
	{
		FortranVariableDescriptor FullStringDescriptor;
		FortranVariableDescriptor PathStringDescriptor;
		FortranVariableDescriptor BaseStringDescriptor;
		FortranVariableDescriptor ExtStringDescriptor;
		FullStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		PathStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		BaseStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		ExtStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		SplitPathName.SplitPath2(FullString, PathString, BaseString, ExtString, FullStringDescriptor, PathStringDescriptor, BaseStringDescriptor, ExtStringDescriptor);
		return;
	}
	#endregion

	#region split_file
	[Procedure(false, false, false, true)]
	public static void SplitFile(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 128), Argument(ArgumentAttribute.Intent.In)] byte[] FileString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 124), Argument(ArgumentAttribute.Intent.In)] byte[] BaseString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 4), Argument(ArgumentAttribute.Intent.In)] byte[] ExtString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor FileStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor BaseStringDescriptor, 
		[OriginalType(OriginalTypeAttribute.FortranType.Integer), Argument(ArgumentAttribute.Intent.In)] FortranVariableDescriptor ExtStringDescriptor)
	{
		int fileBase = FileStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int baseBase = BaseStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int extBase = ExtStringDescriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
		int i;
		int j;
		byte[] chr_one;
		chr_one = (new byte[1-1+1]);
		// j = len_trim(FileString); find the last non-blank character from FileString
		j = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(FileString, fileBase, 128);
		// Scans back from the last non-blank byte for the last period; reaching 0 means the name
		// has none.
		i = Pelvitia.Fortran.Intrinsic.Character.Len_Trim(FileString, fileBase, 128);
		while (true)
		{
			if (i <= 0)
			{
				break;
			}
			Pelvitia.Fortran.Character.CopyOverlapping(chr_one, 0, 1, FileString, -1+(i+fileBase), 1);
			FortranVariableDescriptor periodDesc;
			periodDesc = new FortranVariableDescriptor(0, (-1+1), (1-1+1));
			if (CharFunc.CharFunc.IsPeriod(chr_one, periodDesc))
			{
				break;
			}
			i = i-1;
		}
		if (i <= 0)
		{
			// With no period, i moves one past the last non-blank byte. The base then takes the
			// whole trimmed name, and extCount = 1 + (j - (j+1)) = 0 leaves the extension empty.
			// For a.txt, j = 5 and the period is at 2, giving base a (length 1) and extension .txt
			// (length 4).
			i = j+1;
		}
		int baseLength;
		// The base stops before the period; a name starting with a period, such as .cfg, gets i =
		// 1 and an empty base. The same sign mask as in SplitPath1 clamps the count at zero.
		baseLength = i+-1;
		Pelvitia.Fortran.Character.CopyOverlapping(BaseString, baseBase, 124, FileString, fileBase, baseLength&((baseLength>>(32-1))^-1));
		int extLength;
		int extCount;
		extCount = 1+(j-i);
		extLength = extCount&((extCount>>(32-1))^-1);
		// The extension copy starts at character i itself, so the period is included in ExtString.
		Pelvitia.Fortran.Character.CopyOverlapping(ExtString, extBase, 4, FileString, -1+(i+fileBase), extLength);
		return;
	}
	/// <remarks>
	/// See the subprogram with the same name in <c>SplitPathName</c>.
	/// </remarks>
	[Procedure(false, false, false, true)]
	public static void SplitFile(
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 128), Argument(ArgumentAttribute.Intent.In)] byte[] FileString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 124), Argument(ArgumentAttribute.Intent.In)] byte[] BaseString, 
		[OriginalType(OriginalTypeAttribute.FortranType.Character, 4), Argument(ArgumentAttribute.Intent.In)] byte[] ExtString)
	{
		FortranVariableDescriptor FileStringDescriptor;
		FortranVariableDescriptor BaseStringDescriptor;
		FortranVariableDescriptor ExtStringDescriptor;
		FileStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		BaseStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		ExtStringDescriptor = new FortranVariableDescriptor(0, 0, 0);
		SplitPathName.SplitFile(FileString, BaseString, ExtString, FileStringDescriptor, BaseStringDescriptor, ExtStringDescriptor);
		return;
	}
	#endregion

}

}
