namespace ALVATEC
{
	/// <summary>
	/// Where the ALVATEC executable lies.
	/// </summary>
	public interface IAlvatecInformation
	{
		/// <summary>
		/// Get the file name of the ALVATEC executable
		/// </summary>
		string GetExeName();

		/// <summary>
		/// Get the complete path of the ALVATEC executable
		/// </summary>
		string GetExePath();

		/// <summary>
		/// Get the default path of the ALVATEC executable
		/// </summary>
		string GetDefaultExePath();
	}
}
