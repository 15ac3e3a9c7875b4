namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// What a device model tells its environment about itself (the help file it ships) and where
	/// its resources are (the report templates beside the program).
	/// </summary>
	public class EnvironmentInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public LocalizedStringDataObject HelpFileName;

		[NoConstraints]
		public StringDataObject ResourcesPath;
	}
}
