/*
 * Wraps the node noise level actual value, whose applicability rests on the IsListEntryValid and
 * IsListEntryInRefList flag paths.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.DataTypes;
using Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies;


namespace Briririx.Adm.DeviceModel
{
    public class DmaNodeOnline_NOISE_LEVEL :
        DataObjectContainerBase
    {
        [ProcessClassAttributes]
        [NodeItemApplicable("^.^.IsListEntryValid", "^.^.IsListEntryInRefList")]
        [NoConstraints]
        public ParameterTemplates.Node.NOISE_LEVEL.Actual Actual;
    }
}
