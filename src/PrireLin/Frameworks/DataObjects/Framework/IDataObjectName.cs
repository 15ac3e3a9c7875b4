namespace PrireLin.Frameworks.DataObjects.Framework
{
	/// <summary>
	/// The own name of a data object or tree node: the name of its field (or array element), not its
	/// path.
	/// </summary>
	public interface IDataObjectName
	{
		string Name { get; }
	}
}
