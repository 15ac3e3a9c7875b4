namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// A session that takes the data references its clients name (split at the dots) in a form of
	/// its own: it answers the parts of the path as its tree holds them (e.g. a name the stored
	/// references of an older layout still use).
	/// </summary>
	public interface IDataReferenceFilter
	{
		string[] Filter(string[] references);
	}
}
