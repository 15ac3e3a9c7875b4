/*
 * Binds the topology source rule to TopologyFromFile, so the owning data object is writable only
 * while that import source is selected.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes.TopologyImportType;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    public class TopologyImportFileRule : TopologyImportSourceRule
    {
        public TopologyImportFileRule()
            : base(TopologyImportEnumList.TopologyImportEnum.TopologyFromFile)
        {
        }
    }
}
