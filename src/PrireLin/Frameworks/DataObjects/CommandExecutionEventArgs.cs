using System;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The command that was started and the arguments it was started with.
	/// </summary>
	public class CommandExecutionEventArgs : EventArgs
	{
		private readonly CommandDataObject _command;
		private readonly string[] _arguments;

		public CommandExecutionEventArgs(CommandDataObject command, string[] arguments)
		{
			_command = command;
			_arguments = arguments ?? new string[0];
		}

		public CommandDataObject Command
		{
			get { return _command; }
		}

		/// <summary>
		/// The arguments the command was started with (none: empty).
		/// </summary>
		public string[] Arguments
		{
			get { return _arguments; }
		}

		/// <summary>
		/// The first argument, or empty when the command was started without one (the handlers
		/// compare it with String.Empty: the segment commissioning's start then takes segment 1).
		/// </summary>
		public string Argument
		{
			get { return _arguments.Length > 0 ? _arguments[0] : String.Empty; }
		}
	}
}
