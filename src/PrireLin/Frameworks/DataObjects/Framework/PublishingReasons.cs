namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// The reasons a data object publishes a change with: a new value, new flags (state), a subscriber
	/// that wants the value refreshed from its source or no longer, or a new communication context.
	/// </summary>
	public sealed class PublishingReasons : IPublishingReasons
	{
		public static readonly PublishingReasons ValueChange = new PublishingReasons { ValueChanged = true };
		public static readonly PublishingReasons ValueWrite = new PublishingReasons { ValueWritten = true };
		public static readonly PublishingReasons FlagsChange = new PublishingReasons { FlagsChanged = true };
		public static readonly PublishingReasons AddRefresh = new PublishingReasons { RefreshDesired = true, PropagateAddRootRefreshCause = true };
		public static readonly PublishingReasons RemoveRefresh = new PublishingReasons { NoRefreshDesired = true, PropagateRemoveRootRefreshCause = true };
		public static readonly PublishingReasons CreateContextChanged = new PublishingReasons();
		public static readonly PublishingReasons CreateValueChanged = ValueChange;

		private PublishingReasons()
		{
		}

		public bool ValueChanged { get; private set; }

		public bool ValueWritten { get; private set; }

		public bool FlagsChanged { get; private set; }

		public bool RefreshDesired { get; private set; }

		public bool NoRefreshDesired { get; private set; }

		public bool PropagateAddRootRefreshCause { get; private set; }

		public bool PropagateRemoveRootRefreshCause { get; private set; }
	}
}
