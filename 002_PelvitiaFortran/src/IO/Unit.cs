using System;
using System.Collections.Generic;
using System.IO;

namespace Pelvitia.Fortran.IO {

	/// <summary>
	/// One connected external unit. Records are lines of ASCII bytes ending in '\n' (a '\r' before
	/// it is dropped on input). Unit 6 is standard output. A unit used without OPEN is connected to
	/// the file "fort.N" (N the unit number) in the working directory: created for a write, read
	/// only when it exists. Files stay buffered until CLOSE, a re-OPEN of the unit or STOP.
	/// </summary>
	internal sealed class Unit {

		internal const int StandardOutput = 6;

		// IOSTAT values: end of file is negative, errors positive.
		internal const int EndOfFile = -1;
		internal const int OpenFailed = 9;
		internal const int FileExists = 10;
		internal const int FileNotFound = 29;
		internal const int BadInput = 59;
		internal const int FormatError = 62;

		private static readonly Dictionary<int, Unit> connected = new Dictionary<int, Unit>();

		// null for standard output
		private readonly FileStream stream;

		/// <summary>
		/// The record a non-advancing WRITE left unfinished; the next statement on the unit goes on
		/// with it.
		/// </summary>
		internal List<byte> Pending = new List<byte>();

		private Unit(FileStream stream) {
			this.stream = stream;
		}

		/// <summary>
		/// OPEN: a unit already connected is closed first. STATUS is OLD, NEW, REPLACE or (absent)
		/// UNKNOWN. Returns 0 or the IOSTAT of the failure.
		/// </summary>
		internal static int Open(int number, string name, string status) {
			Close(number);
			FileMode mode = FileMode.OpenOrCreate;
			switch (status) {
				case "OLD":
					if (!File.Exists(name)) { return FileNotFound; }
					mode = FileMode.Open;
					break;
				case "NEW":
					if (File.Exists(name)) { return FileExists; }
					mode = FileMode.CreateNew;
					break;
				case "REPLACE":
					mode = FileMode.Create;
					break;
			}
			try {
				connected[number] = new Unit(new FileStream(name, mode, FileAccess.ReadWrite, FileShare.ReadWrite));
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException) {
				return OpenFailed;
			}
			return 0;
		}

		/// <summary>
		/// The unit for a READ or WRITE, connected on first use when no OPEN was made (see the
		/// class summary). error is 0 or the IOSTAT when it cannot be connected.
		/// </summary>
		internal static Unit Get(int number, bool reading, out int error) {
			Unit unit;
			error = 0;
			if (!connected.TryGetValue(number, out unit)) {
				if (number == StandardOutput) {
					unit = new Unit(null);
					connected[number] = unit;
				}
				else {
					error = Open(number, "fort." + number, reading ? "OLD" : "UNKNOWN");
					connected.TryGetValue(number, out unit);
				}
			}
			return unit;
		}

		/// <summary>
		/// The unit if it is connected, else null.
		/// </summary>
		internal static Unit Connected(int number) {
			Unit unit;
			connected.TryGetValue(number, out unit);
			return unit;
		}

		/// <summary>
		/// CLOSE: ends a record left open by a non-advancing write, flushes and releases the file.
		/// A unit that is not connected is left as it is.
		/// </summary>
		internal static void Close(int number) {
			Unit unit;
			if (!connected.TryGetValue(number, out unit)) { return; }
			connected.Remove(number);
			if (unit.Pending.Count > 0) { unit.WriteRecord(unit.Pending); }
			if (unit.stream != null) { unit.stream.Dispose(); }
			else { Console.Out.Flush(); }
		}

		internal static void CloseAll() {
			foreach (int number in new List<int>(connected.Keys)) {
				Close(number);
			}
		}

		internal void WriteRecord(List<byte> record) {
			byte[] bytes = new byte[record.Count + 1];
			record.CopyTo(bytes);
			bytes[record.Count] = (byte)'\n';
			if (stream == null) {
				Console.Out.Write(Character.GetString(bytes, 0, bytes.Length));
				Console.Out.Flush();
				return;
			}
			// A sequential write makes this record the file's last, so the rest of an older file
			// opened with status unknown goes.
			if (stream.Position < stream.Length) { stream.SetLength(stream.Position); }
			stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// The next line without its line end, or null at end of file.
		/// </summary>
		internal byte[] ReadRecord() {
			List<byte> line = new List<byte>();
			int b;
			while ((b = stream.ReadByte()) >= 0 && b != '\n') {
				line.Add((byte)b);
			}
			if (b < 0 && line.Count == 0) { return null; }
			if (line.Count > 0 && line[line.Count - 1] == '\r') { line.RemoveAt(line.Count - 1); }
			return line.ToArray();
		}

		/// <summary>
		/// REWIND: the next READ starts again at the first record.
		/// </summary>
		internal void Rewind() {
			stream.Position = 0;
		}
	}
}
