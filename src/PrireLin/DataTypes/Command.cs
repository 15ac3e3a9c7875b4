using System;
using System.Collections;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
	/// <summary>
	/// Immutable value whose hash covers all arguments and the state, so equal commands hash alike.
	/// </summary>
	[Serializable]
	public sealed class Command : CustomHashDataServiceParameterBase, ICloneable
	{
		/// <summary>
		/// Constructs a ready command without any arguments.
		/// </summary>
		public Command()
			: this(ECommandState.Start, null)
		{
			// Nothing to do.
		}

		/// <summary>
		/// Constructs a command with the specified arguments
		/// </summary>
		/// <param name="arguments"></param>
		public Command(params string[] arguments)
			: this(ECommandState.Start, arguments)
		{
			// Nothing to do.
		}

		/// <summary>
		/// Constructs a command with specified state and arguments.
		/// </summary>
		/// <param name="state"></param>
		/// <param name="arguments"></param>
		public Command(ECommandState state, params string[] arguments)
		{
			// A null array becomes empty, so Arguments is never null and Argument returns null for
			// no arguments.
			if (arguments == null)
			{
				arguments = new string[0];
			}
			_state = state;
			_arguments = arguments;
		}

		/// <summary>
		/// Gets the state of the command.
		/// </summary>
		public ECommandState State
		{
			get
			{
				return _state;
			}
		}

		/// <summary>
		/// Gets the first argument of the command.
		/// Useful if the commands requires only one argument.
		/// </summary>
		public string Argument
		{
			get
			{
				if (_arguments.Length > 0)
				{
					return _arguments[0] as string;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Gets the arguments of the command.
		/// </summary>
		public string[] Arguments
		{
			get
			{
				return _arguments;
			}
		}

		/// <summary>
		/// Returns true if the service accepting the command has finished the last command and is ready for the next command.
		/// Commands that can be send to a service to perform an operation on the client side returns always true, because after they are processes and the result object is send back to the client, the service expects a new command.
		/// Commands that can be send to a service to perform an operation on the server side return true if the command has resulted in an error or has been successfully finished.
		/// Commands that can be send to a service to perform an operation on the server side return false if the command is being executed.
		/// </summary>
		public bool IsReady
		{
			get
			{
				// Start and any other state not listed count as not ready, meaning the command is
				// still running.
				return _state == ECommandState.Inactive || _state == ECommandState.Error || _state == ECommandState.Canceled || _state == ECommandState.Success;
			}
		}

		protected override void OnGetHashData(ArrayList customHashFields)
		{
			// Arguments are added before the state, so the order and values of the arguments both
			// affect the hash.
			customHashFields.AddRange(_arguments);
			customHashFields.Add(_state);
		}

		public override string ToString()
		{
			return "State: " + _state + "; Arguments: " + String.Join(", ", _arguments);
		}

		#region Data

		private readonly ECommandState _state;
		private readonly string[] _arguments;

		#endregion Data

		#region ICloneable Members

		public object Clone()
		{
			// A shallow copy is enough because neither field is reassigned, though the clone
			// shares the arguments array with the original.
			return this.MemberwiseClone();	// Immutable class!
		}
		#endregion
	}
}
