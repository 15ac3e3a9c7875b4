namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// What a device model tells its environment about itself (the help file it ships).
	/// </summary>
	public class EnvironmentInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public LocalizedStringDataObject HelpFileName;
	}
}
