namespace PrireLin.Frameworks.DataObjects
{
	/// <summary>
	/// Options of ProcessClassAttributesAttribute; None applies the class's attributes as they stand.
	/// </summary>
	public enum ProcessClassAttributes
	{
		None
	}
}
