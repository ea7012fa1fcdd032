using System;
using System.Collections.Generic;
using System.Globalization;

namespace Pelvitia.Fortran.IO {

	/// <summary>
	/// One READ or WRITE statement, from its start call to its end. The first argument of each
	/// call carries the flags: 32 an item follows, 96 no item follows, 224 the statement ends
	/// here (no end call comes), 0 the end call. The start call stores a handle in the statement
	/// variable that the item and end calls pass back.
	/// </summary>
	internal sealed class Statement {

		private const byte LastItem = 64;
		internal const byte Finish = 128;
		private const byte WriteDirection = 1;
		private const byte ListDirectedFormat = 1;
		private const int IostatGiven = 32768;
		private const byte Blank = 32;

		private static readonly Dictionary<long, Statement> active = new Dictionary<long, Statement>();
		private static long lastHandle;

		private readonly long handle;
		private readonly bool reading;
		private readonly bool advancing;
		private readonly bool iostatGiven;
		private readonly int sourceLine;

		// An external unit, or the record target[targetOffset, targetOffset + recordLength) of an
		// internal file.
		private Unit unit;
		private readonly byte[] target;
		private readonly int targetOffset;
		private readonly int recordLength;
		private bool internalRecordUsed;

		// null: list-directed
		private Edit[] edits;
		private bool hasDataEdit;
		private int next;

		private List<byte> record;
		private byte[] input;
		private int column;
		private int leftTab;
		private bool listStarted;
		private bool lastWasCharacter;

		internal int Status;

		private Statement(long handle, byte direction, int sourceLine, int options, byte[] advance, byte[] target, int targetOffset, int recordLength) {
			this.handle = handle;
			reading = direction != WriteDirection;
			advancing = advance == null || Character.GetString(advance, 0, advance.Length).Trim().ToUpperInvariant() != "NO";
			iostatGiven = (options & IostatGiven) != 0;
			this.sourceLine = sourceLine;
			this.target = target;
			this.targetOffset = targetOffset;
			this.recordLength = recordLength;
		}

		/// <summary>
		/// The start call. unit is a unit number, or the byte[] of an internal file when
		/// isInternal.
		/// </summary>
		internal static void Start(byte flags, byte direction, object unit, bool isInternal, byte formatKind, byte[] format, int sourceLine, int options, ref int iostat, ref long handle, byte[] advance, long recordOffset, int recordLength) {
			handle = ++lastHandle;
			Statement statement = new Statement(handle, direction, sourceLine, options, advance, isInternal ? (byte[])unit : null, (int)recordOffset, recordLength);
			active[handle] = statement;
			statement.Begin(isInternal ? 0 : Convert.ToInt32(unit), formatKind, format);
			statement.After(flags, ref iostat);
		}

		internal static Statement Find(long handle) {
			return active[handle];
		}

		private void Begin(int number, byte formatKind, byte[] format) {
			if (formatKind != ListDirectedFormat) {
				try {
					edits = Format.Parse(format);
				}
				catch (FormatException e) {
					Fail(Unit.FormatError, e.Message);
					return;
				}
				hasDataEdit = edits != null && Array.Exists(edits, e => e.IsData);
			}
			if (target == null) {
				int error;
				unit = Unit.Get(number, reading, out error);
				if (error != 0) {
					Fail(error, "cannot connect unit " + number);
					return;
				}
			}
			if (reading) {
				NextInput();
			}
			else {
				record = unit != null ? unit.Pending : new List<byte>();
				column = leftTab = record.Count;
			}
		}

		/// <summary>
		/// An error: with IOSTAT= it goes to the caller's status and the rest of the statement is
		/// skipped; without, it is the runtime error.
		/// </summary>
		private void Fail(int code, string message) {
			Status = code;
			if (!iostatGiven) {
				active.Remove(handle);
				throw new System.IO.IOException("Fortran I/O error " + code + " at line " + sourceLine + ": " + message);
			}
		}

		/// <summary>
		/// Handles the flags after a call: after the last item the format runs on to its next data
		/// edit or its end; 224 also ends the statement.
		/// </summary>
		internal void After(byte flags, ref int iostat) {
			if ((flags & LastItem) != 0 && Status == 0 && edits != null) {
				while (next < edits.Length && !edits[next].IsData) {
					Control(edits[next++]);
				}
			}
			if ((flags & Finish) != 0) { End(); }
			iostat = Status;
		}

		/// <summary>
		/// The end call: a WRITE ends its record unless ADVANCE='NO' left it open for the next
		/// statement; an internal WRITE fills its record, blank-padded or cut to the record length.
		/// </summary>
		private void End() {
			active.Remove(handle);
			if (reading || Status != 0) { return; }
			if (unit == null || advancing) { EndRecord(); }
		}

		private void EndRecord() {
			if (unit != null) {
				unit.WriteRecord(record);
			}
			else if (!internalRecordUsed) {
				Character.CopyOverlapping(target, targetOffset, recordLength, record.ToArray(), 0, record.Count);
				internalRecordUsed = true;
			}
			record.Clear();
			column = leftTab = 0;
		}

		private bool NextInput() {
			if (unit != null) {
				input = unit.ReadRecord();
			}
			else if (!internalRecordUsed) {
				input = new byte[recordLength];
				Array.Copy(target, targetOffset, input, 0, recordLength);
				internalRecordUsed = true;
			}
			else {
				input = null;
			}
			column = leftTab = 0;
			if (input == null) {
				Fail(Unit.EndOfFile, "end of file");
				return false;
			}
			return true;
		}

		/// <summary>
		/// The next data edit for an item, doing the control edits before it. At the end of the
		/// format the record ends and the format starts again (reversion). null when the format
		/// has no data edit at all (an empty, hidden format): the item is skipped.
		/// </summary>
		private Edit NextData() {
			while (true) {
				if (next == edits.Length) {
					if (!hasDataEdit) { return null; }
					if (reading) {
						if (!NextInput()) { return null; }
					}
					else {
						EndRecord();
					}
					next = 0;
				}
				Edit edit = edits[next++];
				if (edit.IsData) { return edit; }
				Control(edit);
			}
		}

		private void Control(Edit edit) {
			switch (edit.Kind) {
				case EditKind.Literal:
					if (!reading) { Put(edit.Text); }
					break;
				case EditKind.X:
					column += edit.Width;
					break;
				case EditKind.T:
					column = leftTab + edit.Width - 1;
					break;
				case EditKind.Slash:
					if (reading) { NextInput(); }
					else { EndRecord(); }
					break;
			}
		}

		private void Put(byte[] bytes) {
			while (record.Count < column) {
				record.Add(Blank);
			}
			foreach (byte b in bytes) {
				if (column < record.Count) { record[column] = b; }
				else { record.Add(b); }
				column++;
			}
		}

		// List-directed output: the record starts with a blank, numbers fill their own columns and
		// a character item after a non-character one gets a blank before it.
		private void PutListed(byte[] text, bool isCharacter) {
			if (!listStarted) {
				Put(new byte[] { Blank });
				listStarted = true;
			}
			else if (isCharacter && !lastWasCharacter) {
				Put(new byte[] { Blank });
			}
			Put(text);
			lastWasCharacter = isCharacter;
		}

		private Edit DataEdit(EditKind kind) {
			Edit edit = NextData();
			if (edit != null && edit.Kind != kind) {
				Fail(Unit.FormatError, edit.Kind + " edit for an item that needs " + kind);
				return null;
			}
			return edit;
		}

		internal void Integer(int value) {
			if (Status != 0) { return; }
			if (edits == null) {
				PutListed(Format.ListInteger(value), false);
				return;
			}
			Edit edit = DataEdit(EditKind.I);
			if (edit != null) { Put(Format.Integer(value, edit.Width)); }
		}

		internal void Real(ref double value) {
			if (Status != 0) { return; }
			if (edits == null) {
				if (reading) { ReadListed(ref value); }
				else { PutListed(Format.ListReal(value), false); }
				return;
			}
			Edit edit = DataEdit(EditKind.F);
			if (edit != null) { Put(Format.Fixed(value, edit.Width, edit.Digits)); }
		}

		internal void Text(byte[] value, int offset, int length) {
			if (Status != 0) { return; }
			if (edits == null) {
				byte[] text = new byte[length];
				Array.Copy(value, offset, text, 0, length);
				PutListed(text, true);
				return;
			}
			Edit edit = DataEdit(EditKind.A);
			if (edit == null) { return; }
			if (!reading) {
				Put(Format.Text(value, offset, length, edit.Width));
				return;
			}
			// Aw on input: w characters, blanks past the end of the record; the rightmost length
			// of them when w is wider than the item, else padded with blanks.
			int width = edit.Width == 0 ? length : edit.Width;
			byte[] field = new byte[width];
			for (int k = 0; k < width; k++) {
				field[k] = column + k < input.Length ? input[column + k] : Blank;
			}
			column += width;
			Character.CopyOverlapping(value, offset, length, field, Math.Max(width - length, 0), Math.Min(width, length));
		}

		// List-directed input of a real: the next word, after blanks and blank records; 'd' or 'D'
		// may stand for the exponent letter.
		private void ReadListed(ref double value) {
			while (true) {
				while (column < input.Length && input[column] == Blank) { column++; }
				if (column < input.Length) { break; }
				if (!NextInput()) { return; }
			}
			int start = column;
			while (column < input.Length && input[column] != Blank && input[column] != ',' && input[column] != '/') { column++; }
			string word = Character.GetString(input, start, column - start).Replace('d', 'e').Replace('D', 'E');
			double result;
			if (double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out result)) { value = result; }
			else { Fail(Unit.BadInput, "bad real value '" + word + "'"); }
		}
	}
}
