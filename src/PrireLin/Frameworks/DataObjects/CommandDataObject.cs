using System;
using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Data object of a command. Writing a command value in state Start (through VariantValue, as data
	/// access does) starts the command: it turns Active and raises ExecuteCommandEvent; the handler, at
	/// once or later, ends it with ExecutionFinishedWithSuccess or ExecutionFinishedWithError, which set
	/// the state and the results.
	/// </summary>
	public class CommandDataObject : CommandDataObjectBase
	{
		public event EventHandler<CommandExecutionEventArgs> ExecuteCommandEvent;

		public CommandDataObject()
		{
			_value = CommandValue.DefaultInstance;
		}

		/// <summary>
		/// A command data object that starts with the given command.
		/// </summary>
		public CommandDataObject(Command value)
		{
			_value = new CommandValue(value);
		}

		/// <summary>
		/// How many handlers ExecuteCommandEvent has.
		/// </summary>
		internal int ExecuteHandlerCount
		{
			get { return ExecuteCommandEvent == null ? 0 : ExecuteCommandEvent.GetInvocationList().Length; }
		}

		/// <summary>
		/// The argument the command was started with.
		/// </summary>
		public string Argument
		{
			get { return ((CommandValue)_value).Argument; }
		}

		/// <summary>
		/// The arguments of the command's present value (those it was started with while it runs).
		/// </summary>
		public string[] Arguments
		{
			get { return ((CommandValue)_value).Arguments; }
		}

		public CommandValue Value
		{
			get { return (CommandValue)_value; }
		}

		protected override void OnValueChanged()
		{
			CommandValue command = (CommandValue)_value;
			if (command.State != ECommandState.Start)
			{
				return;
			}
			string[] arguments = command.Arguments;
			SetVariantValueAndFlags(new CommandValue(ECommandState.Active, arguments), EDataObjectFlags.None, EDataObjectFlags.None);
			EventHandler<CommandExecutionEventArgs> handler = ExecuteCommandEvent;
			if (handler != null)
			{
				handler(this, new CommandExecutionEventArgs(this, arguments));
			}
		}

		/// <summary>
		/// Starts the command with the arguments: the handlers of ExecuteCommandEvent run it.
		/// </summary>
		public void StartCommand(params string[] arguments)
		{
			SetVariantValueAndFlags(new CommandValue(ECommandState.Start, arguments), EDataObjectFlags.None, EDataObjectFlags.None);
		}

		public void ExecutionFinishedWithSuccess(params string[] results)
		{
			SetVariantValueAndFlags(new CommandValue(ECommandState.Success, results), EDataObjectFlags.None, EDataObjectFlags.None);
		}

		public void ExecutionCanceled(params string[] results)
		{
			SetVariantValueAndFlags(new CommandValue(ECommandState.Canceled, results), EDataObjectFlags.None, EDataObjectFlags.None);
		}

		public void ExecutionFinishedWithError(params string[] results)
		{
			SetVariantValueAndFlags(new CommandValue(ECommandState.Error, results), EDataObjectFlags.None, EDataObjectFlags.None);
		}
	}
}
