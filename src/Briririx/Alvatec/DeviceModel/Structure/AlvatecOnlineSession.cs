/*
 * Online session that adds three public containers to OnlineSessionBase: communication settings,
 * device parameters and device information.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;
using Briririx.Alvatec.DeviceModel.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

namespace Briririx.Alvatec.DeviceModel.Structure
{
	/// <summary>
	/// Implements a ALVATEC online session.
	/// </summary>
	public class AlvatecOnlineSession : OnlineSessionBase
	{
		public AlvatecDataObjectContainer CommSettings;
		public AlvatecParametersContainer Parameters;
		public AlvatecDeviceInformationSessionContainer AlvatecDeviceInformation;
	}
}
