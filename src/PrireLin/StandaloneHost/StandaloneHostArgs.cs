#region Using directives

using System;

#endregion
namespace PrireLin.StandaloneHost {
	/// <summary>
	/// All possible command line parameters of the standalone host.
	/// </summary>
	public sealed class StandaloneHostArgs {
		/// <summary>
		/// Switch names are compared as they appear on the command line.
		/// </summary>
		public const String Persistency = "-persistency";
		public const String Gui = "-gui";
		public const String NoPrivateDialogs = "-noprivatedialogs";
		public const String Maximize = "-maximize";
		public const String Remoting = "-remoting";
		/// <summary>
		/// The private constructor stops instances from being created; this class only holds
		/// constants.
		/// </summary>
		private StandaloneHostArgs() {}
	}
}
