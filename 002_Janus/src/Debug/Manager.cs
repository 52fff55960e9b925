using System;

namespace Janus.Debug {
	/// <summary>
	/// Creates the printers the classes use for debug text, and switches debug printing on from a
	/// console command. Nothing is printed until a command whose first word contains "debug".
	/// </summary>
	public static class Manager {

		public enum DebugSubsystemMessages {
			None,		/* the library's own classes (Janus.*) print nothing */
			All			/* they print like every other printer */
		}

		/// <summary>
		/// Which messages of the library's own classes are printed once debugging is on.
		/// </summary>
		public static DebugSubsystemMessages DebugSubMessages { get; set; }

		internal static bool Enabled { get; private set; }

		public static Printer CreatePrinter(object owner) {
			Type type = owner.GetType();
			bool subsystem = type.Namespace != null && type.Namespace.StartsWith("Janus", StringComparison.Ordinal);
			return new Printer(type.Name, subsystem);
		}

		/// <summary>
		/// The words of a debug console command (its callers pass only commands whose first word
		/// contains "debug"); it switches printing on.
		/// </summary>
		public static void ConsoleCommand(string[] tokens) {
			Enabled = true;
		}
	}
}
