using Briririx.Alvatec.DeviceModel.Structure;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.DefaultTrees;

namespace Briririx.AlvatecForPrm.DeviceModel
{	
	/// <summary>
	/// Base class for the file based representation of an ALVATEC online device.
	/// </summary>
	public class AlvatecForPrmOnlineDeviceModel : AlvatecOnlineDeviceModel
	{
        /// <summary>
        /// Container for information added by ADM software, not belonging to PCS7
        /// </summary>
        public AddressInformationContainer AdmInformation;
	}
}
