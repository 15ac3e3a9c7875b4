using System.Xml.Serialization;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Attributes;
using PrireLin.Frameworks.BaseModules.Session;
using PrireLin.Frameworks.BaseModules.Session.Attributes;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    /// <summary>
    /// Online session whose only added content is the OnlineHelperSessionOnly parameter container.
    /// </summary>
    public class AlvatecOnlineHelperSession : AlvatecOnlineSession
    {
		#region persistent members
        public AlvatecParametersContainer OnlineHelperSessionOnly;
        #endregion
	}
}
