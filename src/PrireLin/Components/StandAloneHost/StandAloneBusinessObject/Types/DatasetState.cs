/*
 * Dataset states; Default, being zero, is what an unset field holds.
 */
namespace PrireLin.Components.StandAloneHost.StandAloneBusinessObject.Types
{
	public enum DatasetState
	{
		Default,
		InvalidModified,
		ValidModified,
		AllDataLoaded,
		Zombie
	}
}
