using PrireLin.Frameworks.DataObjects;
using Briririx.Adm.DeviceModel.DataObjects;
using PrireLin.Services.Implementation.Application.Communication;
using DeviceModelCommunicationService = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Adm.DeviceModel
{
    /// <summary>
    /// A container that holds the general DMA attributes of a configured node in online sessions, like its address
    /// </summary>
    public class ConfiguredNodeGeneralOnlineSessionContainer : ConfiguredNodeGeneralOnlineContainer
    {
        /// <summary>
        /// Address
        /// </summary>
        [DeviceParameterWritable("C_NODE_ADDRESS")]
        [ConstantContextEntry("RefreshType", DeviceModelCommunicationService.CommunicationContext.RefreshType.Forced)]
        public ConfiguredNodeAddressRecordDataObject Address;

        /// <summary>
        /// Gives the abstract base access to the address field declared in this session subclass.
        /// </summary>
        public override ConfiguredNodeAddressRecordDataObject PropAddress
        {
            get { return Address; }
        }
    }
}
