/*
 * Tests one character of a byte buffer against a fixed code: digit, period, minus, back slash,
 * forward slash, colon, space, NUL or double quote. Each test has two overloads. The one taking a
 * FortranVariableDescriptor asks the descriptor for the start subscript, reads the character there
 * with Ichar and compares its code. The other builds a FortranVariableDescriptor(0, 0, 0) and
 * forwards to the first. No state is kept between calls.
 */
using Pelvitia.Fortran;

namespace CharFunc
{
	public sealed class CharFunc
	{
		/// <summary>
		/// Only the character at the descriptor's start subscript decides the result, and the rest
		/// of chr is ignored, so "12" and "1x" both return true.
		/// </summary>
		public static bool IsDigit(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;
			int code;

			// The position passed to Ichar is where the descriptor says the character starts.
			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
			code = Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1);

			// 48 through 57 are the ASCII codes of '0' through '9', so only those ten bytes pass,
			// and a sign, period or space gives false.
			if (code >= 48 && code <= 57)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// The index comes from whatever GetInfo reports for a descriptor built with (0, 0, 0);
		/// every single-argument overload in this class works the same way.
		/// </summary>
		public static bool IsDigit(byte[] chr)
		{
			return CharFunc.IsDigit(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsPeriod(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == 46)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsPeriod(byte[] chr)
		{
			return CharFunc.IsPeriod(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsMinus(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);
			// Here the code is compared through a char literal instead of a number; '-' converts
			// to 45.
			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == (int)'-')
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsMinus(byte[] chr)
		{
			return CharFunc.IsMinus(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsBackSlash(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == (int)'\\')
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsBackSlash(byte[] chr)
		{
			return CharFunc.IsBackSlash(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsForwardSlash(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == (int)'/')
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsForwardSlash(byte[] chr)
		{
			return CharFunc.IsForwardSlash(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsColon(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			// 58 is the ASCII code of ':'.
			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == 58)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsColon(byte[] chr)
		{
			return CharFunc.IsColon(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsSpace(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			// Only the ASCII space (32) matches, so a tab or another blank returns false.
			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == 32)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsSpace(byte[] chr)
		{
			return CharFunc.IsSpace(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsNull(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			// Code 0 is the NUL byte, so this checks for a zero byte at the start position, not
			// for a null array reference.
			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == 0)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsNull(byte[] chr)
		{
			return CharFunc.IsNull(chr, new FortranVariableDescriptor(0, 0, 0));
		}

		public static bool IsDoubleQuote(byte[] chr, FortranVariableDescriptor descriptor)
		{
			int ndx;

			ndx = descriptor.GetInfo(FortranVariableDescriptor.Request.StartSubscript, 1);

			// 34 is the ASCII code of the double quote.
			if (Pelvitia.Fortran.Intrinsic.Character.Ichar(chr, ndx, 1) == 34)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public static bool IsDoubleQuote(byte[] chr)
		{
			return CharFunc.IsDoubleQuote(chr, new FortranVariableDescriptor(0, 0, 0));
		}
	}
}
