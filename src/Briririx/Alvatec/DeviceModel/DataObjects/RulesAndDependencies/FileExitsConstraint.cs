using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using PrireLin.Frameworks.DataObjects.Framework;
using Briririx.DataTypes;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.DesignByContract;

using Briririx.DataTypes.TopologyImportType;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    /// <summary>
    /// Validates a file path held in a string data object, but treats the path as satisfied
    /// whenever the topology import source is online, since no file is read then.
    /// </summary>
    public class FileExitsConstraint : PrireLin.Frameworks.DataObjects.RulesAndDependencies.FileExistsAndReadableConstraint
    {
        //Test Arguments Types
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.DataObject is StringDataObject, "This constraint is for StringDataObjects");
            DbC.Require(this, this.Arguments.Length == 1, "This constraint needs 1 argument");
            DbC.Require(this, this.Arguments[0] is GenericNonExtendableEnumerationDataObject<TopologyImportEnumList.TopologyImportEnum>, "First argument needs to be an TopologyImportDataObject");
        }

        public override bool Calculate()
        {
            // With a topology import from another source than a file the file is never opened, so the check passes even
            // for an empty or missing path.
            if((this.Arguments[0] as GenericNonExtendableEnumerationDataObject<TopologyImportEnumList.TopologyImportEnum>).Value != TopologyImportEnumList.TopologyImportEnum.TopologyFromFile)
                return true;
            return base.Calculate();
        }
    }
}
