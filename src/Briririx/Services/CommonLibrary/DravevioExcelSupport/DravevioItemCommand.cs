namespace Briririx.Services.CommonLibrary.DravevioExcelSupport
{
	/// <summary>
	/// This enumeration defines all commands that can be passed
	/// with an DravevioItem to the Excel Client.
	/// </summary>
	public enum DravevioItemCommand
	{
		/// <summary>
		/// Default value for newly created DravevioItem. Specifies that no command
		/// should be sent to Excel at all. The command is set to None after
		/// execution of an command by Minitrend Excel Add-In
		/// </summary>
		None = 0,
		/// <summary>
		/// Not in use for now.
		/// </summary>
		Unknown,

		/// <summary>
		/// The first two commands are obsolete and won't work with
		/// pop-up'ing DravevioItems! They are deprecated as of 3.4.9.69.
		/// </summary>
		Delete,
		/// <summary>
		/// The first two commands are obsolete and won't work with
		/// pop-up'ing DravevioItems! They are deprecated as of 3.4.9.69.
		/// </summary>
		Remove,

		/// <summary>
		/// Indicates no Minitrend Excel Add-In actions: in combination 
		/// with visitor instance a visitor based strategy could be
		/// established.
		/// </summary>
		Ignore,

		/// <summary>
		/// Not in use for now.
		/// </summary>
		New,

		/// <summary>
		/// Not in use for now.
		/// </summary>
		Place,

		/// <summary>
		/// Not in use for now.
		/// </summary>
		Filter
	}
}
