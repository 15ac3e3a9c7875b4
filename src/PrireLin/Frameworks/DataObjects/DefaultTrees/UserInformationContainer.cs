using PrireLin.DataTypes;
using PrireLin.Frameworks.DataObjects.Framework;

namespace PrireLin.Frameworks.DataObjects.DefaultTrees
{
	/// <summary>
	/// The capabilities of the session's user ($.UserInformation.UserCapabilities), as the host hands
	/// them to the GUI working on the session (e.g. Service while the DTM's service mode is on).
	/// </summary>
	public class UserInformationContainer : DataObjectContainerBase
	{
		[NoConstraints]
		public GenericEnumDataObject<EUserCapabilities> UserCapabilities;
	}
}
