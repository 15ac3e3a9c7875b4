/*
 * A session-only data object container that holds one alarm configuration field, declared with
 * process-class attributes and a required-capabilities value of 1.
 */
using PrireLin.Frameworks.DataObjects;
using static Briririx.Adm.DeviceModel.ParameterTemplates.Segment;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.Container.Commissioning
{
    [SessionOnlyContainer()]
    public class Commissioning_H1_LL_NODE_MISSING : DataObjectContainerBase
    {
        [ProcessClassAttributes()]
        [RequiredCapabilities(1)]
        public A_H1_LL_NODE_MISSING.AlarmConfigLabeledOffline AlarmConfig;
    }
}
