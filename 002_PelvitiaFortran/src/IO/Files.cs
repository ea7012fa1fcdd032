namespace Pelvitia.Fortran.IO {

	/// <summary>
	/// OPEN (operation 0) and CLOSE (operation 2). OPEN connects unit to file (trailing blanks
	/// dropped) with status OLD, NEW, REPLACE or, when absent, UNKNOWN; a unit already connected is
	/// closed first. Every form is formatted sequential. A failed OPEN (OLD of a missing file, NEW
	/// of an existing one) sets iostat non-zero and returns. CLOSE flushes and releases the file.
	/// </summary>
	public sealed class OpenClose {

		private const byte OpenStatement = 0;

		public static void jwe_iocf(byte operation, int unused1, int sourceLine, int options, int unit, ref int iostat, byte[] status, byte[] p8, ref long p9, byte[] p10, byte[] file, byte[] p12, byte[] form, byte[] p14, byte[] p15, byte[] p16, byte[] p17, ref long p18, byte[] p19, byte[] p20, ref bool p21, ref long p22, ref bool p23, byte[] p24, byte[] p25, ref bool p26, ref long p27, byte[] p28, byte[] p29, ref long p30, byte[] p31, byte[] p32, byte[] p33, ref long p34, byte[] p35, byte terminator) {
			if (operation == OpenStatement) {
				iostat = Unit.Open(unit, Name(file), status == null ? "UNKNOWN" : Name(status).ToUpperInvariant());
			}
			else {
				Unit.Close(unit);
				iostat = 0;
			}
		}

		internal static string Name(byte[] text) {
			return Character.GetString(text, 0, text.Length).TrimEnd(' ', '\0');
		}
	}

	/// <summary>
	/// INQUIRE by file name: exist tells whether the file is there. Arguments as for OPEN.
	/// </summary>
	public sealed class Inquire {

		public static void jwe_iinq(byte operation, int unused1, int sourceLine, int options, int unit, ref int iostat, byte[] p7, byte[] p8, ref long p9, byte[] p10, byte[] file, byte[] p12, byte[] p13, byte[] p14, byte[] p15, byte[] p16, byte[] p17, ref long p18, byte[] p19, byte[] p20, ref bool p21, ref long p22, ref bool p23, byte[] p24, byte[] p25, ref bool exist, ref long p27, byte[] p28, byte[] p29, ref long p30, byte[] p31, byte[] p32, byte[] p33, ref long p34, byte[] p35, byte terminator) {
			exist = System.IO.File.Exists(OpenClose.Name(file));
			iostat = 0;
		}
	}

	/// <summary>
	/// REWIND (operation 4) of a connected unit; a unit not connected is left alone.
	/// </summary>
	public sealed class Positioning {

		public static void jwe_ipsf(byte operation, int unused1, int sourceLine, int options, int unit, ref int iostat) {
			Unit connected = Unit.Connected(unit);
			if (connected != null) { connected.Rewind(); }
			iostat = 0;
		}
	}
}
