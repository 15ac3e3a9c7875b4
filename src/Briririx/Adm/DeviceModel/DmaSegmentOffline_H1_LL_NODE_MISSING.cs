namespace Briririx.Adm.DeviceModel
{
    using PrireLin.Frameworks.DataObjects;
    using Briririx.Adm.DeviceModel.DataObjects;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
    using PrireLin.Services.Implementation.Application.Communication;

    // <summary>
    // Offline Class for setting H1 Segment Missing node parameter
    // </summary>
    public class DmaSegmentOffline_H1_LL_NODE_MISSING : DataObjectContainerBase
    {
       /// <summary>
       /// Identifies if the AD_NODE_MISSING configuration is valid
       /// </summary>
       [RequiredCapabilities(0x01)]
       [DeviceParameterWritable("AC_H1_LL_NODE_MISSING")]
       [ProcessClassAttributes]
        public ParameterTemplates.Segment.A_H1_LL_NODE_MISSING.AlarmConfigLabeledOffline AlarmConfig;
    }
}
