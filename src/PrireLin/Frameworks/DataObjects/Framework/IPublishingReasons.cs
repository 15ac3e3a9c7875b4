namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Why a data object tells its subscribers of a change.
	/// </summary>
	public interface IPublishingReasons
	{
		bool ValueChanged { get; }

		/// <summary>
		/// The value was written again unchanged (a data object marked FireEventOnEveryWriteAccess).
		/// </summary>
		bool ValueWritten { get; }

		bool FlagsChanged { get; }

		bool RefreshDesired { get; }

		bool NoRefreshDesired { get; }

		bool PropagateAddRootRefreshCause { get; }

		bool PropagateRemoveRootRefreshCause { get; }
	}
}
