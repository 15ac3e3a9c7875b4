using PrireLin.Frameworks.DataObjects;
using PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService;

namespace Briririx.Fdh1.DeviceModel.Structure
{
    /// <summary>
    /// Container to store all field bus communication related data, like the PA master configuration.
    /// </summary>
    [DeviceModelOnlyContainer]
    public class FieldbusCommunicationDeviceModelContainer : DataObjectContainerBase
    {
        /// <summary>
        /// Master configuration.
        /// </summary>
        [DeviceParameterWritable]
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.ValueBased)]
        public PACommunicationConfigRecordDataObject C_H1_PA_MASTER_CONFIG;

        /// <summary>
        /// Master configuration.
        /// </summary>
        [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.ValueBased)]
        [DeviceParameterWritable]
        public FFCommunicationConfigRecordDataObject C_H1_FF_MASTER_CONFIG;
    }
}
