/*
 * Computes one ENamurStatus entry from a shared bitfield of active flags and a pair of double
 * thresholds. PerformDbCChecks validates the argument shape and the writable destination.
 * Calculate then looks up the boolean whose name matches the destination's parent record and picks
 * Disabled, the configured failure status, or OK. Calculatable always returns true.
 */
namespace Briririx.ZenraFen.DeviceModel.Structure.Container
{
    using PrireLin.DataTypes;
    using PrireLin.Frameworks.DataObjects;
    using PrireLin.Frameworks.DataObjects.Framework;
    using PrireLin.Frameworks.DataObjects.RulesAndDependencies;
 
    public class AnalogFdActiveDependency : ParameterDependencyBase
    {
        #region ParameterDependencyBase

        /// <summary>
        /// Calculate casts the arguments by position: first the bitfield record, then lolo, then
        /// hihi. Reordering the attribute arguments breaks those casts.
        /// </summary>
        public override void PerformDbCChecks()
        {
            DataObject.Require(this, this.Arguments.Length == 3, "AnalogFdActiveDependency requires three arguments");
            DataObject.Require(this, this.Arguments[0] is VirtualBitfieldRecord, "argument shall be from type VirtualBitfieldRecord");
            DataObject.Require(this, this.Arguments[1] is DoubleDataObject, "argument shall be from type VirtualBitfieldRecord");
            DataObject.Require(this, this.Arguments[2] is DoubleDataObject, "argument shall be from type VirtualBitfieldRecord");
            DataObject.Require(this, this.DataObject.Writable, "Destination data object must be writeable");
            DataObject.Require(this, this.DataObject is GenericNonExtendableEnumerationDataObject<ENamurStatus>, "destination shall be from type GenericLabeledNonExtendableEnumerationDataObject<ENamurStatus>");
        }

        public override bool Calculatable()
        {
            return true;
        }
        public override void Calculate(object sender)
        {
            GenericNonExtendableEnumerationDataObject<ENamurStatus> status = (GenericNonExtendableEnumerationDataObject<ENamurStatus>)this.DataObject;
            VirtualBitfieldRecord activeList = (VirtualBitfieldRecord)this.Arguments[0];
            DoubleDataObject lolo = (DoubleDataObject)this.Arguments[1];
            DoubleDataObject hihi = (DoubleDataObject)this.Arguments[2];
            // AdditionalParameters must be an object array whose first element is an ENamurStatus.
            // That value is written while the bit is set.
            ENamurStatus failure = (ENamurStatus)((object[])this.AdditionalParameters)[0];

            // The bit is matched by name, so the bitfield's tree must hold a boolean named exactly
            // like the parent record of this status.
            string elementName = ((IDataObjectName)status.Parent).Name;
            BooleanDataObject thresholdField = (BooleanDataObject)((activeList.Treenode as IDataObjectNavigation).FindDataObject(
                elementName));
            // double.IsInfinity is true for both signs. Example: lolo = -∞ and hihi = +∞ gives
            // Disabled whatever the bit says, while lolo = 5 and hihi = +∞ lets the bit decide.
            if (double.IsInfinity(lolo.Value) && double.IsInfinity(hihi.Value))
                status.Value = ENamurStatus.Disabled;
            else
                if (thresholdField.Value)
                    status.Value = failure;
                else status.Value = ENamurStatus.OK;
            // The status counts as synchronized only when the bitfield and both thresholds are
            // synchronized.
            status.IsSourceSynchronized = activeList.IsSourceSynchronized && lolo.IsSourceSynchronized && hihi.IsSourceSynchronized;
        }

        #endregion ParameterDependencyBase
    }
}
