/*
 * Computes one ENamurStatus entry from two bitfields: a supervised signal and an enabling map.
 * Calculate finds the boolean named after the destination's parent record in each bitfield. A
 * cleared map bit yields Disabled; otherwise the signal bit chooses between the configured failure
 * status and OK. BinaryInputRecord attaches this dependency to its MRActive and OOSActive fields.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;

    public class BinaryFdActiveDependency : ParameterDependencyBase
    {
        #region ParameterDependencyBase

        /// <summary>
        /// Both arguments must be bitfield records, first the supervised signal and then the map.
        /// Calculate relies on that order.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DataObject.Require(this, this.Arguments.Length == 2, "BinaryFdActiveDependency requires  two arguments");
            DataObject.Require(this, this.Arguments[0] is VirtualBitfieldRecord, "argument shall be from type VirtualBitfieldRecord");
            DataObject.Require(this, this.Arguments[1] is VirtualBitfieldRecord, "argument shall be from type VirtualBitfieldRecord");
            DataObject.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            DataObject.Require(this, this.DataObject is GenericNonExtendableEnumerationDataObject<ENamurStatus>,"destination shall be from type GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>");
        }

        public override bool Calculatable()
        {
            return true;
        }
        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<ENamurStatus> status = (GenericNonExtendableEnumerationDataObject<ENamurStatus>)this.DataObject;
            VirtualBitfieldRecord supervisioned_signal = (VirtualBitfieldRecord)this.Arguments[0];
            VirtualBitfieldRecord signalmap = (VirtualBitfieldRecord)this.Arguments[1];
            // The first additional parameter is the ENamurStatus written while the signal bit is
            // set.
            ENamurStatus failure = (ENamurStatus)((object[])this.AdditionalParameters)[0];

            string elementName = ((IDataObjectName) status.Parent).Name;
            BooleanDataObject  thresholdField= (BooleanDataObject)((supervisioned_signal.Treenode as IDataObjectNavigation).FindDataObject(
                elementName));
            BooleanDataObject  mapField      = (BooleanDataObject)((signalmap.Treenode as IDataObjectNavigation).FindDataObject(
                elementName));
            // The map bit is tested first. Example: map false with signal true gives Disabled, and
            // map true with signal true gives the failure status.
            if( !mapField.Value )
                status.Value = ENamurStatus.Disabled;
            else if (thresholdField.Value)
                status.Value = failure;
            else status.Value = ENamurStatus.OK;
            // Only the two bitfield records decide synchronization; the looked-up booleans are not
            // consulted.
            status.IsSourceSynchronized = signalmap.IsSourceSynchronized && supervisioned_signal.IsSourceSynchronized; 
        }

        #endregion ParameterDependencyBase
    }
}
