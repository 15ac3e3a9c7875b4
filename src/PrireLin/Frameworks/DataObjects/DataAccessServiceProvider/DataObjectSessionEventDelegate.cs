namespace PrireLin.Frameworks.DataObjects.DataAccessServiceProvider
{
	/// <summary>
	/// A step (apply, freeze, revert) of a data object session.
	/// </summary>
	public delegate void DataObjectSessionEventDelegate(IDataObjectSession sender);
}
