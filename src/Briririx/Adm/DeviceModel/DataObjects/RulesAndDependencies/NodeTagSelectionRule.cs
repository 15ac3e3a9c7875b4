/*
 * Fills a string destination with one of three strings chosen by an enumeration argument: TAG,
 * DeviceID or DeviceType, in the argument order that PerformDbCChecks requires.
 */
using BrinoLin.Infrastructure.DesignByContract;
using PrireLin.Frameworks.DataObjects;
using PrireLin.Frameworks.DataObjects.Framework;
using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

namespace Briririx.Adm.DeviceModel.DataObjects.RulesAndDependencies
{
    public class NodeTagSelectionRule : ArgumentListeningDependencyBase
    {
        public override void PerformDbCChecks()
        {
            DbC.Require(this, Arguments.Length == 4, 
                "NodeTagSelectionRule requires exactly four argument - NodeTagSelection, TAG, DeviceID, DeviceType");
            DbC.Require(this, Arguments[0] is EnumerationDataObjectBase, "argument shall be from type EnumerationDataObjectBase");
            DbC.Require(this, Arguments[1] is StringDataObject, "argument shall be from type StringDataObject");
            DbC.Require(this, Arguments[2] is StringDataObject, "argument shall be from type StringDataObject");
            DbC.Require(this, Arguments[3] is StringDataObject, "argument shall be from type StringDataObject");
            DbC.Require(this, DataObject.Writable, "Destination data object must be writable");
            DbC.Require(this, DataObject is StringDataObject, "Destination data object must from type StringDataObject");
        }

        public override bool Calculatable()
        {
            return true;
        }

        public override void Calculate(object sender)
        {
            EnumerationDataObjectBase enumData = Arguments[0] as EnumerationDataObjectBase;
            StringDataObject strDataObject = DataObject as StringDataObject;
            // The destination's not-applicable state always follows TAG, whichever string is
            // copied afterwards.
            strDataObject.IsNotApplicable = (Arguments[1] as IDataObjectStateWritable).IsNotApplicable;

            // A not-applicable selection first copies TAG, but the switch below still runs and may
            // overwrite it.
            if (enumData.IsNotApplicable)
                strDataObject.Value = (Arguments[1] as StringDataObject).Value;

            // The selection must also be an I32DataObject, or the as-cast yields null and this
            // throws. 0 copies TAG, 1 DeviceID, 2 DeviceType, and any other value leaves the
            // destination as it was.
            switch ((enumData as I32DataObject).Value)
            {
                case 0: strDataObject.Value = (Arguments[1] as StringDataObject).Value;
                    break;
                case 1: strDataObject.Value = (Arguments[2] as StringDataObject).Value;
                    break;
                case 2: strDataObject.Value = (Arguments[3] as StringDataObject).Value;
                    break;
            }
            
        }

    }
}
