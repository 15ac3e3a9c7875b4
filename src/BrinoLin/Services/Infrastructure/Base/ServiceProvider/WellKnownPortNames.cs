namespace BrinoLin.Services.Infrastructure.Base.ServiceProvider
{
	/// <summary>
	/// Holds only constants and is never instantiated.
	/// </summary>
	public abstract class WellKnownPortNames
	{
		#region Constants

		/// <summary>
		/// Name of control port regarding the Extension Service
		/// </summary>
		public const string ControlPort = "ControlPort";

		#endregion
	}
}
