namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// Whether a data object is to be kept refreshed from its source: each who wants it says so and
	/// takes it back; its subscribers hear when the first asks and the last stops.
	/// </summary>
	public interface IRefreshRelation
	{
		bool RefreshEnabled { get; }

		void RefreshDesired();

		void NoRefreshDesired();
	}
}
