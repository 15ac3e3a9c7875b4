/*
 * Two dependencies keep a tag in step in both directions. One copies a string data object's value
 * into the tag of an ALVATEC topology object, and the other copies the topology element's tag back
 * into a string data object. Each writes only when the two values differ, so once both sides match
 * no further write happens.
 */
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
using Briririx.Shared.DataObjects;
using Briririx.DataTypes.ALVATECTopology;
using BrinoLin.Infrastructure.DesignByContract;

namespace Briririx.Alvatec.DeviceModel.DataObjects.RulesAndDependencies
{
    public class AlvatecTagMirroringRule_UpdateAlvatecTopologyObject : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 1, "AlvatecTagMirroringRule_UpdateAlvatecTopologyObject requires exactly one argument - the source object");
            DbC.Require(this, this.Arguments[0] is StringDataObject, "Source data object must be of type StringDataObject");
        }

        public override void Calculate(object sender)
        {
            string TagString = (this.Arguments[0] as StringDataObject).Value;
            AlvatecTopologyObject thisobj = this.DataObject as AlvatecTopologyObject;

            // The comparison reads UnclonedValue, while the edit below works on the element
            // returned by Value.
            if (TagString != thisobj.UnclonedValue.Tag)
            {
                TEAlvatec tfds = thisobj.Value;
                tfds.Tag = TagString;
                // Constraint flags are recomputed after the tag changes and before the element is
                // assigned back, so the stored element carries flags that match its new tag.
                tfds.UpdateConstraintsFlags();
                thisobj.Value = tfds;
            }
        }
    }

    public class TopologyTagMirroringRule_UpdateStringDataObject : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, this.Arguments.Length == 1, "AlvatecTagMirroringRule_UpdateStringDataObject requires exactly one argument - the source object");
            DbC.Require(this, this.Arguments[0] is AlvatecTopologyObject, "Source data object must be of type AlvatecTopologyObject");
        }

        public override void Calculate(object sender)
        {
            TopologyElement te = (this.Arguments[0] as AlvatecTopologyObject).UnclonedValue;
            // The write is skipped when the string already equals the tag.
            if ((this.DataObject as StringDataObject).Value != te.Tag)
                (this.DataObject as StringDataObject).Value = te.Tag;
        }
    }
}
