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
    using PrireLin.Services.Implementation.Application.Communication;

    /// <summary>
    /// Offline Class for setting Segment connected indicating parameter
    /// </summary>
    public class DmaSegmentOffline_H1_LL_NODE_UNKNOWN : DataObjectContainerBase
    {
       /// <summary>
       /// Identifies if the AD_H1_LL_NODE_UNKNOWN configuration is valid
       /// </summary>
       [RequiredCapabilities(0x01)]
       [DeviceParameterWritable("AC_H1_LL_NODE_UNKNOWN")]
       [ProcessClassAttributes]
        public ParameterTemplates.Segment.A_H1_LL_NODE_UNKNOWN.AlarmConfigLabeledOffline AlarmConfig;
    }
}
