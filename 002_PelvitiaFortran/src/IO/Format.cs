using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pelvitia.Fortran.IO {

	internal enum EditKind { Literal, X, T, Slash, I, F, A }

	/// <summary>
	/// One edit descriptor of a format. Width is n for nX and Tn; for A, 0 means the item's length.
	/// </summary>
	internal sealed class Edit {
		internal EditKind Kind;
		internal int Width;
		internal int Digits;
		internal byte[] Text;

		internal Edit(EditKind kind, int width, int digits, byte[] text) {
			Kind = kind; Width = width; Digits = digits; Text = text;
		}

		internal bool IsData {
			get { return Kind >= EditKind.I; }
		}
	}

	/// <summary>
	/// Formats as the program gives them: compiled bytes (first byte 0x01) or text such as
	/// "(1X, A4, F7.5)"; "*" stands for list-directed. Also the output forms of the items.
	/// </summary>
	internal static class Format {

		private const byte Blank = 32;

		/// <summary>
		/// The edit descriptors of a format, or null for "*". An empty format (the program's
		/// hidden strings) gives none. Throws FormatException for what cannot be read.
		/// </summary>
		internal static Edit[] Parse(byte[] format) {
			if (format == null) { return new Edit[0]; }
			if (format.Length > 0 && format[0] == 0x01) { return ParseCompiled(format); }
			string text = Character.GetString(format, 0, format.Length).Trim();
			if (text == "*") { return null; }
			return ParseText(text);
		}

		// Compiled codes: 0x01 opens and 0x04 closes; 0x20 n text is a literal of n bytes, 0x29 n
		// is nX, 0x24 n is Tn, 0x2A is '/', 0x06 w is Iw, 0x08 w d is Fw.d, 0x3B w is Aw. n and the
		// width of A take two bytes (high byte first), the widths of I and F one.
		private static Edit[] ParseCompiled(byte[] f) {
			List<Edit> edits = new List<Edit>();
			int i = 1;
			while (f[i] != 0x04) {
				switch (f[i]) {
					case 0x20:
						int length = Word(f, i + 1);
						byte[] text = new byte[length];
						Array.Copy(f, i + 3, text, 0, length);
						edits.Add(new Edit(EditKind.Literal, 0, 0, text));
						i += 3 + length;
						break;
					case 0x29:
						edits.Add(new Edit(EditKind.X, Word(f, i + 1), 0, null));
						i += 3;
						break;
					case 0x24:
						edits.Add(new Edit(EditKind.T, Word(f, i + 1), 0, null));
						i += 3;
						break;
					case 0x2A:
						edits.Add(new Edit(EditKind.Slash, 0, 0, null));
						i += 1;
						break;
					case 0x06:
						edits.Add(new Edit(EditKind.I, f[i + 1], 0, null));
						i += 2;
						break;
					case 0x08:
						edits.Add(new Edit(EditKind.F, f[i + 1], f[i + 2], null));
						i += 3;
						break;
					case 0x3B:
						edits.Add(new Edit(EditKind.A, Word(f, i + 1), 0, null));
						i += 3;
						break;
					default:
						throw new FormatException("unknown compiled format code " + f[i]);
				}
			}
			return edits.ToArray();
		}

		private static int Word(byte[] f, int i) {
			return f[i] * 256 + f[i + 1];
		}

		// Text: literals in ' or " (a doubled quote is one), nX, [r]A[w], [r]Iw, [r]Fw.d and '/',
		// with or without commas between them. The outer parentheses are optional.
		private static Edit[] ParseText(string s) {
			if (s.StartsWith("(") && s.EndsWith(")")) { s = s.Substring(1, s.Length - 2); }
			List<Edit> edits = new List<Edit>();
			int i = 0;
			while (i < s.Length) {
				char c = s[i];
				if (c == ' ' || c == ',') { i++; continue; }
				if (c == '/') { edits.Add(new Edit(EditKind.Slash, 0, 0, null)); i++; continue; }
				if (c == '\'' || c == '"') { edits.Add(new Edit(EditKind.Literal, 0, 0, Literal(s, ref i))); continue; }
				int count = Number(s, ref i);
				c = i < s.Length ? char.ToUpperInvariant(s[i++]) : ' ';
				if (c == 'X') { edits.Add(new Edit(EditKind.X, count < 0 ? 1 : count, 0, null)); continue; }
				Edit edit;
				if (c == 'A') {
					edit = new Edit(EditKind.A, Math.Max(Number(s, ref i), 0), 0, null);
				}
				else if (c == 'I') {
					edit = new Edit(EditKind.I, Width(s, ref i), 0, null);
				}
				else if (c == 'F') {
					int width = Width(s, ref i);
					if (i >= s.Length || s[i] != '.') { throw new FormatException("F needs w.d in " + s); }
					i++;
					edit = new Edit(EditKind.F, width, Width(s, ref i), null);
				}
				else {
					throw new FormatException("unknown edit descriptor '" + c + "' in " + s);
				}
				for (int r = 0; r < Math.Max(count, 1); r++) {
					edits.Add(edit);
				}
			}
			return edits.ToArray();
		}

		private static byte[] Literal(string s, ref int i) {
			char quote = s[i++];
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			while (i < s.Length) {
				if (s[i] == quote) {
					if (i + 1 < s.Length && s[i + 1] == quote) { text.Append(quote); i += 2; continue; }
					i++;
					return Character.GetBytes(text.ToString());
				}
				text.Append(s[i++]);
			}
			throw new FormatException("unterminated literal in " + s);
		}

		// The digits at i, or -1 when there are none.
		private static int Number(string s, ref int i) {
			int value = -1;
			while (i < s.Length && s[i] >= '0' && s[i] <= '9') {
				value = (value < 0 ? 0 : value * 10) + (s[i++] - '0');
			}
			return value;
		}

		private static int Width(string s, ref int i) {
			int value = Number(s, ref i);
			if (value < 0) { throw new FormatException("missing width in " + s); }
			return value;
		}

		/// <summary>
		/// Iw: right-justified, w asterisks when the value does not fit.
		/// </summary>
		internal static byte[] Integer(int value, int width) {
			return Field(value.ToString(CultureInfo.InvariantCulture), width);
		}

		/// <summary>
		/// Fw.d: d decimals and always a point ("12." for F4.0); the leading zero of a value below
		/// one goes when the field is one short of it.
		/// </summary>
		internal static byte[] Fixed(double value, int width, int digits) {
			string text;
			if (double.IsNaN(value)) {
				text = "NaN";
			}
			else if (double.IsInfinity(value)) {
				text = (value < 0 ? "-" : "") + (width >= (value < 0 ? 9 : 8) ? "Infinity" : "Inf");
			}
			else {
				string sign = value < 0 ? "-" : "";
				string number = Math.Abs(value).ToString("F" + digits, CultureInfo.InvariantCulture) + (digits == 0 ? "." : "");
				if (number.StartsWith("0.") && sign.Length + number.Length == width + 1) { number = number.Substring(1); }
				text = sign + number;
			}
			return Field(text, width);
		}

		private static byte[] Field(string text, int width) {
			return Character.GetBytes(text.Length > width ? new string('*', width) : text.PadLeft(width));
		}

		/// <summary>
		/// Aw on output: the item right-justified in w, or its first w characters.
		/// </summary>
		internal static byte[] Text(byte[] value, int offset, int length, int width) {
			int w = width == 0 ? length : width;
			byte[] field = new byte[w];
			for (int k = 0; k < w; k++) {
				int source = w > length ? k - (w - length) : k;
				field[k] = source < 0 ? Blank : value[offset + source];
			}
			return field;
		}

		// List-directed output forms: an integer in 12 columns, a real(8) in 24 columns with 15
		// significant digits (fixed from 0.1 up to 1e15, else with an exponent).
		internal static byte[] ListInteger(int value) {
			return Character.GetBytes(value.ToString(CultureInfo.InvariantCulture).PadLeft(12));
		}

		internal static byte[] ListReal(double value) {
			string text;
			double size = Math.Abs(value);
			if (double.IsNaN(value)) {
				text = "NaN";
			}
			else if (double.IsInfinity(value)) {
				text = value < 0 ? "-Infinity" : "Infinity";
			}
			else if (size == 0 || (size >= 0.1 && size < 1e15)) {
				int before = size < 1 ? 0 : (int)Math.Floor(Math.Log10(size)) + 1;
				text = value.ToString("F" + (15 - before), CultureInfo.InvariantCulture);
			}
			else {
				text = value.ToString("E14", CultureInfo.InvariantCulture);
			}
			return Character.GetBytes(text.PadLeft(24));
		}
	}
}
