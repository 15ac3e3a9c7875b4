namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Called when a data object tree has been decorated and its rules are connected.
	/// </summary>
	public delegate void DecorationFinishedHandler(DataObjectContainerBase container);
}
