namespace Briririx.Adm.DeviceModel
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using CommunicationContext = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext;

    /// <summary>
    /// Online Class for setting Segment Application Missing-parameter
    /// </summary>
    public class DmaSegmentOnline_H1_LL_NODE_MISSING : DataObjectContainerBase
    {       
       /// <summary>
       /// Identifies if the AD_NODE_MISSING configuration is valid
       /// </summary>
       [DeviceParameterWritable("AC_H1_LL_NODE_MISSING", ImplicitReadAfterWrite = true)]
       [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.DeviceValues)]
       [RequiredCapabilities(0x01)]
       [ProcessClassAttributes]
        public ParameterTemplates.Segment.A_H1_LL_NODE_MISSING.AlarmConfigLabeledOnline AlarmConfig;
       
       /// <summary>
       /// Indicates that one or more online segment devices do not respond
       /// </summary>
       [DeviceParameter("AD_H1_LL_NODE_MISSING")]
       [ProcessClassAttributes]
       [RequiredCapabilities(0x01)]
        public ParameterTemplates.Segment.A_H1_LL_NODE_MISSING.AlarmLabeledOnline Alarm;
    }
}
