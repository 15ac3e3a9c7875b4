namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// The decoration of a data object tree is finished.
	/// </summary>
	public delegate void DecorationFinishedDelegate();
}
