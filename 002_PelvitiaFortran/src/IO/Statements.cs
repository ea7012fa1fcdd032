namespace Pelvitia.Fortran.IO {

	/// <summary>
	/// List-directed WRITE on external units: a start call, one call per item and the end call
	/// (see Statement). Start: direction 1 writes, 0 reads; options 32768 means IOSTAT= is given
	/// (errors go to iostat instead of an IOException). Items: character (length bytes of value
	/// from offset), integer, real(8).
	/// </summary>
	public sealed class ListDirected {

		public static void jwe_ilst(byte flags, byte direction, byte unused1, object unit, byte formatKind, byte[] format, int formatOffset, int sourceLine, int options, ref int iostat, long unused2, ref long statement, byte[] advance, ref long unused3, long recordOffset, long unused4, int recordLength, long unused5, int formatLength) {
			Statement.Start(flags, direction, unit, false, formatKind, format, sourceLine, options, ref iostat, ref statement, advance, recordOffset, recordLength);
		}

		public static void jwe_ilst(byte flags, byte type, bool unused1, byte[] value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Text(value, (int)offset, length);
			item.After(flags, ref iostat);
		}

		public static void jwe_ilst(byte flags, byte type, bool unused1, ref int value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Integer(value);
			item.After(flags, ref iostat);
		}

		public static void jwe_ilst(byte flags, byte type, bool unused1, ref double value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Real(ref value);
			item.After(flags, ref iostat);
		}

		public static void jwe_ilst(byte flags, ref int iostat, ref long statement, ref long unused) {
			Statement.Find(statement).After((byte)(flags | Statement.Finish), ref iostat);
		}
	}

	/// <summary>
	/// Formatted sequential READ and WRITE on external units. The format is compiled bytes or text
	/// (formatKind 0, 2 and 3 alike; "*" is list-directed), read to the end of the array
	/// (formatLength is not needed); advance "no" leaves the record open. Items: character (A,
	/// read or written), integer (I) and real(8) (F) written.
	/// </summary>
	public sealed class FormattedSequential {

		public static void jwe_isfm(byte flags, byte direction, byte unused1, object unit, byte formatKind, byte[] format, int formatOffset, int sourceLine, int options, ref int iostat, long unused2, ref long statement, byte[] advance, ref long unused3, long recordOffset, long unused4, int recordLength, long unused5, int formatLength) {
			Statement.Start(flags, direction, unit, false, formatKind, format, sourceLine, options, ref iostat, ref statement, advance, recordOffset, recordLength);
		}

		public static void jwe_isfm(byte flags, byte type, bool unused1, byte[] value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Text(value, (int)offset, length);
			item.After(flags, ref iostat);
		}

		public static void jwe_isfm(byte flags, byte type, bool unused1, ref int value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Integer(value);
			item.After(flags, ref iostat);
		}

		public static void jwe_isfm(byte flags, byte type, bool unused1, ref double value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Real(ref value);
			item.After(flags, ref iostat);
		}

		public static void jwe_isfm(byte flags, ref int iostat, ref long statement, ref long unused) {
			Statement.Find(statement).After((byte)(flags | Statement.Finish), ref iostat);
		}
	}

	/// <summary>
	/// READ and WRITE on an internal file: the record of recordLength bytes at recordOffset in the
	/// byte[] given as unit. formatKind 1 is list-directed, else as FormattedSequential. A WRITE
	/// fills the record, blank-padded or cut to its length; a READ past it is end of file.
	/// </summary>
	public sealed class InternalFile {

		public static void jwe_iinf(byte flags, byte direction, byte unused1, object unit, byte formatKind, byte[] format, int formatOffset, int sourceLine, int options, ref int iostat, long unused2, ref long statement, byte[] advance, ref long unused3, long recordOffset, long unused4, int recordLength, long unused5, int formatLength) {
			Statement.Start(flags, direction, unit, true, formatKind, format, sourceLine, options, ref iostat, ref statement, advance, recordOffset, recordLength);
		}

		public static void jwe_iinf(byte flags, byte type, bool unused1, byte[] value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Text(value, (int)offset, length);
			item.After(flags, ref iostat);
		}

		public static void jwe_iinf(byte flags, byte type, bool unused1, ref int value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Integer(value);
			item.After(flags, ref iostat);
		}

		public static void jwe_iinf(byte flags, byte type, bool unused1, ref double value, long offset, long unused2, int length, ref int iostat, ref long statement, ref long unused3) {
			Statement item = Statement.Find(statement);
			item.Real(ref value);
			item.After(flags, ref iostat);
		}

		public static void jwe_iinf(byte flags, ref int iostat, ref long statement, ref long unused) {
			Statement.Find(statement).After((byte)(flags | Statement.Finish), ref iostat);
		}
	}
}
