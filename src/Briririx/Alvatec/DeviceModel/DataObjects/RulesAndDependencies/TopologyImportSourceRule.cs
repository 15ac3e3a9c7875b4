/*
 * Base for rules that make the owning data object writable only while an enumeration argument
 * equals a source chosen by the subclass. PerformDbCChecks requires exactly one argument of the
 * generic topology-import enumeration data object type, and Calculate compares its current value
 * with the stored source.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

using Briririx.DataTypes.TopologyImportType;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    public abstract class TopologyImportSourceRule : ArgumentListeningDependencyBase
    {
        private readonly TopologyImportEnumList.TopologyImportEnum _source;

        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 1,"TopologyImportSourceRule requires exactly one argument - the source object");
            DbC.Require(this, Arguments[0] is GenericNonExtendableEnumerationDataObject<TopologyImportEnumList.TopologyImportEnum> , "Source data object must be of type TopologyImportDataObject");
        }

        protected TopologyImportSourceRule(TopologyImportEnumList.TopologyImportEnum source)
        {
            _source = source;
        }

        /// <summary>
        /// Any other selected source sets the flag false, so a file rule turns the object read-only
        /// as soon as another source is chosen.
        /// </summary>
        public override void Calculate(object sender)
        {
            (DataObject as IDataObjectStateWritable).IsDAWritable = (Arguments[0] as GenericNonExtendableEnumerationDataObject<TopologyImportEnumList.TopologyImportEnum>).Value == _source;
        }
    }
}
