namespace Briririx.Adm.DeviceModel
{
    using CoDIA;
    using BrinoLin.Services;
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Frameworks.DataObjects.DefaultTrees;
    using BrinoLin.Infrastructure.DesignByContract;
    using BrinoLin.BasicDataTypes;
    using CommunicationContext = PrireLin.Services.Implementation.Application.Communication.DeviceModelCommunicationService.CommunicationContext;

    /// <summary>
    /// Online Class for setting Segment Application unknown-parameter
    /// </summary>
    public class DmaSegmentOnline_H1_LL_NODE_UNKNOWN : DataObjectContainerBase
    {
       /// <summary>
       /// Identifies if the AD_H1_LL_NODE_UNKNOWN configuration is valid
       /// </summary>
       [DeviceParameterWritable("AC_H1_LL_NODE_UNKNOWN", ImplicitReadAfterWrite = true)]
       [ConstantContextEntry("RefreshType", CommunicationContext.RefreshType.DeviceValues)]
       [ProcessClassAttributes]
       [RequiredCapabilities(0x01)]
        public ParameterTemplates.Segment.A_H1_LL_NODE_UNKNOWN.AlarmConfigLabeledOnline AlarmConfig;
        
       /// <summary>
       /// Indicates that one or more online segment devices are unknown
       /// </summary>
       [DeviceParameter("AD_H1_LL_NODE_UNKNOWN")]
       [ProcessClassAttributes]
       [RequiredCapabilities(0x01)]
        public ParameterTemplates.Segment.A_H1_LL_NODE_UNKNOWN.AlarmLabeledOnline Alarm;
    }
}
