using System;

namespace Pelvitia.Fortran.IO {

	/// <summary>
	/// What a STOP statement says: SetInfo_fix gives its kind (1 plain, 4 with a message) and
	/// source line, SetInfo_variable the message.
	/// </summary>
	public sealed class StopPause {

		internal static byte[] Message;

		public static void Initialization() {
			Message = null;
		}

		public static void SetInfo_fix(byte kind, int code, int sourceLine) {
		}

		public static void SetInfo_variable(byte[] message) {
			Message = message;
		}
	}

	/// <summary>
	/// STOP: ends the record of every unit, flushes and closes them, writes the message (if any)
	/// to standard error and ends the process with exit code 0.
	/// </summary>
	public sealed class Stop {

		public static void jwe_xstp() {
			Unit.CloseAll();
			if (StopPause.Message != null) {
				Console.Error.WriteLine(Character.GetString(StopPause.Message, 0, StopPause.Message.Length));
			}
			Console.Out.Flush();
			Environment.Exit(0);
		}
	}

	/// <summary>
	/// Runtime errors of ALLOCATE and DEALLOCATE. The callers report code 1004, deallocating an
	/// object that is not allocated; name holds the object's name after a two-byte length (low
	/// byte first).
	/// </summary>
	public sealed class AllocateDeallocate {

		public static void jwe_xald(int error, int unused1, int sourceLine, int count, byte[] name) {
			string objectName = Character.GetString(name, 2, name[0] + 256 * name[1]);
			throw new InvalidOperationException("Fortran runtime error " + error + " at line " + sourceLine + ": " + objectName + " is not allocated");
		}
	}
}
