/*
 * Exposes the configured node's address through the PropAddress override the base container
 * declares. The attributes tie the Address field to the device parameter C_NODE_ADDRESS, add a
 * Full refresh type to its context, and name a configured nodes list path to read again after a
 * write.
 */
using System.ComponentModel;
using PrireLin;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// Device Model Container for the node general data.
    /// </summary>
    public class ConfiguredNodeGeneralOnlineDeviceModelContainer :
        ConfiguredNodeGeneralOnlineContainer
    {
        [DeviceParameterWritable("C_NODE_ADDRESS")]
        [ConstantContextEntry("RefreshType",
            CommunicationContext.RefreshType.Full)]
        [ReadParametersAfterWrite("^.^.^.NodesInternal.CONFIGURED_NODES_LIST_DEVICE")]
        public ConfiguredNodeAddressRecordDataObject Address;

        public override ConfiguredNodeAddressRecordDataObject PropAddress
        {
            get
            {
                // Returns the same field the attributes configure, so base-class code reading
                // PropAddress works on that object.
                return Address;
            }
        }
    }
}
