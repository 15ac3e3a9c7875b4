namespace PrireLin.DataTypes
{
	/// <summary>
	/// DCC CommandState enumeration values
	/// </summary>
	public enum ECommandState
	{
		/// <summary>
		/// No explicit values are given, so numbering follows declaration order; inserting a member
		/// shifts every value after it.
		/// </summary>
		None,
		Start,
		Inactive,
		Active,
		Success,
		Error,
		Canceled,

		/// <summary>Starts the command (as Start).</summary>
		Initiate = Start,

		/// <summary>The command is running (as Active).</summary>
		Executing = Active,

		/// <summary>Starts the command (as Start).</summary>
		Execute = Start
	}
}
