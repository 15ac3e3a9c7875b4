/*
 * An online session that adds one persistent parameters container to its inherited members.
 */
using System.Xml.Serialization;
using PrireLin.Frameworks.DataObjects;
using Briririx.Alvatec.DeviceModel.Structure.Containers;

namespace Briririx.Alvatec.DeviceModel.Structure
{
    public class AlvatecOnlineHelperSession : AlvatecOnlineSession
    {
		#region persistent members
        public AlvatecParametersContainer OnlineHelperSessionOnly;
        #endregion
	}
}
