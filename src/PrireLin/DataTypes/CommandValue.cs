using System;
using System.ComponentModel;
using BrinoLin.BasicDataTypes;

namespace PrireLin.DataTypes
{
	/// <summary>
	/// Datatype wrapper for return values of services. 
	/// </summary>
	[Serializable]
	public sealed class CommandValue : GenericValueBase<Command>
	{
		/// <summary>
		/// Default value of this class.
		/// </summary>
		public static readonly CommandValue DefaultInstance = new CommandValue(ECommandState.Inactive);

		/// <summary>
		/// Marked as an error so that compiled code cannot use it, while serializers that need a
		/// parameterless constructor can still reach it.
		/// </summary>
		[Obsolete("Use static DefaultInstance property to get an empty class instance insead of parameterless constructor!", true)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CommandValue() : this(ECommandState.Inactive)
		{
			// 	Nothing to do.
		}

		/// <summary>
		/// The default value is Inactive, which IsReady treats as ready.
		/// </summary>
		const ECommandState DefaultValue = ECommandState.Inactive;
		public CommandValue(ECommandState state, params string[] arguments)
			: this(new Command(state, arguments))
		{
			// Nothing to do.
		}

		public CommandValue(Command initial)
			: base(initial)
		{
			// Nothing to do.
		}

		public ECommandState State
		{
			get { return Value.State; }
		}

		public string Argument
		{
			get { return Value.Argument; }
		}

		public string[] Arguments
		{
			get { return Value.Arguments; }
		}

		public bool IsReady
		{
			get { return Value.IsReady; }
		}

        public override object Clone()
        {
            // Wraps a cloned command so the copy does not share the wrapper with the original.
            return new CommandValue(this.CloneInternal());
        }
    }
}
