using Crestron.SimplSharp;

namespace Janus.Debug {
	/// <summary>
	/// Prints debug lines for one class, tagged with its name, while debugging is switched on.
	/// </summary>
	public class Printer {
		private readonly bool _subsystem;

		public string Name { get; private set; }

		internal Printer(string name, bool subsystem) {
			Name = name;
			_subsystem = subsystem;
		}

		public void PrintLine(string text) {
			if (Manager.Enabled && !(_subsystem && Manager.DebugSubMessages == Manager.DebugSubsystemMessages.None)) {
				CrestronConsole.PrintLine("[" + Name + "] " + text);
			}
		}
	}
}
