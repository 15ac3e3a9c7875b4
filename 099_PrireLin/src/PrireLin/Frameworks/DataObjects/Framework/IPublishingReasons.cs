namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Why a data object tells its subscribers of a change.
	/// </summary>
	public interface IPublishingReasons
	{
		bool ValueChanged { get; }

		bool FlagsChanged { get; }

		bool RefreshDesired { get; }

		bool NoRefreshDesired { get; }

		bool PropagateAddRootRefreshCause { get; }

		bool PropagateRemoveRootRefreshCause { get; }
	}
}
